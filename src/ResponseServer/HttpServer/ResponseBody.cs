/*
 * Describes the reply to a call: a success flag, message and status codes, tool data as a list or
 * as a string, a DeviceInfoData snapshot, and single readings as strings. ToolsInfo holds one tool
 * entry and RunDatasInfo one set of run readings.
 */
using DeviceServer.HttpServer;
using System.Collections.Generic;

namespace ResponseServer.HttpServer
{
    /// <summary>
    /// 返回值
    /// </summary>
    public class ResponseBody
    {
        /// <summary>
        /// A new instance reads as a success with status 200 until these values are changed.
        /// </summary>
        public bool result { get; set; } = true;
        public string msg { get; set; } = "调用成功";
        public int statusCode { get; set; } = 200;

        public int code { get; set; }
        /// <summary>
        /// 刀具信息
        /// </summary>
        public List<ToolsInfo> toolsInfo { get; set; }

        public string toolsData { get; set; }

        public DeviceInfoData deviceData { get; set; }


        public string errorsInfo { get; set; } = "";

        public string mainProg { get; set; }

        public string actFeed { get; set; }

        public string spindleMagnification { get; set; }

        public string feedRateOvr { get; set; }

        public string actSpindle { get; set; }

        public string runDatasInfo { get; set; } = "";

        /// <summary>
        /// deviceState stays "离线" until it is set, and errorsInfo and runDatasInfo start as empty
        /// strings rather than null.
        /// </summary>
        public string deviceState { get; set; } = "离线";

        public string powerOnTime { get; set; }

    }

    public class ToolsInfo
    {
        public string position { get; set; }
        public string number { get; set; }
        public string name { get; set; }
        public string targetLife { get; set; }
        public string warnLife { get; set; }
        public string curTime { get; set; }
    }

    /// <summary>
    /// 运行数据
    /// </summary>
    public class RunDatasInfo
    {
        public string feedRate { get; set; }
        public string spindleMagnification { get; set; }
        public string spindleSpeed { get; set; }
        public string spindleLoad { get; set; }
    }
}
