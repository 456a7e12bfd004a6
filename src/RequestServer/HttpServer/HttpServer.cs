using System.Net.Http;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using EZSockets;
using HeidenhainDNCLib;
using Common;
using UAClientHelperAPI;

namespace RequestServer.HttpServer
{
    /// <summary>
    /// 机床操作类型
    /// </summary>
    public enum ActionTypeEnum
    {
        /// <summary>
        /// 连接机床
        /// </summary>
        Connect,

        /// <summary>
        /// 采集一台机床
        /// </summary>
        Collect,

        /// <summary>
        /// 获取刀补参数从机床
        /// </summary>
        ToolNoData,

        /// <summary>
        /// 获取所有刀补数据
        /// </summary>
        ToolList,

        /// <summary>
        /// 删除刀补
        /// </summary>
        DeleteTool,

        /// <summary>
        /// 设置刀补
        /// </summary>
        SetTool,

        /// <summary>
        /// 上传
        /// </summary>
        Upload,

        /// <summary>
        /// 下载
        /// </summary>
        DownLoad,

        /// <summary>
        /// 启动程序
        /// </summary>
        StartNcProgram,

        /// <summary>
        /// 选择程序
        /// </summary>
        SelectNcProgram,

        /// <summary>
        /// 删除程序
        /// </summary>
        DeleteNc,

        /// <summary>
        /// 报警信息
        /// </summary>
        AlmInfo,

        /// <summary>
        /// Write and Read are the only members without a summary. Values are implicit from zero, so
        /// inserting a member shifts every later value; add new kinds at the end if the numeric
        /// value is stored or sent.
        /// </summary>
        Write,
        Read
    }

    /// <summary>
    /// 机床类型
    /// </summary>
    public enum DeviceTypeEnum
    {
        /// <summary>
        /// OpcUA
        /// </summary>
        Opcua,

        /// <summary>
        /// Fanuc Focas2
        /// </summary>
        Fanuc,

        /// <summary>
        /// Heidenhain  DNC
        /// </summary>
        Heidenhain,

        /// <summary>
        /// Mitsubishi MC
        /// </summary>
        Mitsubishi,

        /// <summary>
        /// MtConnect
        /// </summary>
        MtConnect,
        /// <summary>
        /// Spelled Mazaka, not Mazak, so name-based parsing must use this exact text. Appending
        /// here keeps the earlier values 0 to 4 unchanged.
        /// </summary>
        Mazaka
    }
}
