/*
 * Runs an HttpListener that reads each request body as JSON and deserializes it to a RequestBody.
 * It hands the RequestBody to a new OpcUaServer or FanucServer chosen by deviceType, then writes
 * the returned ResponseBody back as JSON with its statusCode. Start launches one long-running task
 * whose loop serves requests one after another, so a slow driver call holds up every later
 * request. Parse, dispatch and driver errors become failed ResponseBody objects with status 400 or
 * 500, plus a log line. Stop ends the loop by stopping the listener, which makes the blocked
 * GetContext throw.
 */
using System.Net.Http;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using EZSockets;
using HeidenhainDNCLib;
using Common;
using BRARETEC;
using Fanuc_HttpServer.fanucserver;
using Fanuc_HttpServer.opcuaserver;
using ResponseServer.HttpServer;
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace RequestServer.HttpServer
{
    /// <summary>
    /// 设备采集服务：每个POST的请求体是一个RequestBody(JSON)，按deviceType分发给设备驱动，返回ResponseBody(JSON)。
    /// 请求逐个处理，因为FANUC的PMC读写共用一个句柄(FANUC.Fanuc.h)。
    /// </summary>
    public class HttpServer
    {
        private readonly HttpListener listener = new HttpListener();

        /// <param name="url">监听地址，例如 http://127.0.0.1:8090/</param>
        public HttpServer(string url)
        {
            // HttpListener requires the prefix to end with '/'. A malformed prefix throws here
            // rather than at Start.
            listener.Prefixes.Add(url);
        }

        public void Start()
        {
            listener.Start();
            Log.Instance.WriteLogAdd("服务已启动:" + string.Join(",", listener.Prefixes));
            // LongRunning gives the blocking loop its own thread instead of holding a pool thread,
            // and Start returns immediately.
            Task.Factory.StartNew(Listen, TaskCreationOptions.LongRunning);
        }

        public void Stop()
        {
            // Stopping sets IsListening to false and unblocks GetContext with an exception, which
            // Listen then swallows without logging.
            listener.Stop();
            listener.Close();
        }

        private void Listen()
        {
            while (listener.IsListening)
            {
                try
                {
                    // This call blocks until a request arrives. The whole request is handled on
                    // this thread before the next GetContext, so requests never overlap.
                    HttpListenerContext context = listener.GetContext();
                    string text;
                    // The body is decoded as UTF-8 whatever charset the request declares.
                    using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    {
                        text = reader.ReadToEnd();
                    }
                    ResponseBody responseBody = Handle(text);
                    byte[] data = Encoding.UTF8.GetBytes(responseBody.Json_SerializeObject());
                    // The status and content type are set before writing, because headers go out
                    // with the first body bytes.
                    context.Response.StatusCode = responseBody.statusCode;
                    context.Response.ContentType = "application/json; charset=utf-8";
                    context.Response.OutputStream.Write(data, 0, data.Length);
                    // Close flushes and ends the response so the client receives it complete.
                    context.Response.Close();
                }
                catch (Exception ex)
                {
                    // After Stop, the exception from GetContext is expected, so exceptions are
                    // logged only while the listener is still running.
                    if (listener.IsListening)
                    {
                        Log.Instance.WriteLogAdd("服务异常:" + ex.Message);
                    }
                }
            }
        }

        private ResponseBody Handle(string text)
        {
            RequestBody requestBody;
            try
            {
                // Json.NET returns null for an empty body, which is handled below. Malformed JSON
                // throws and becomes a 400.
                requestBody = JsonConvert.DeserializeObject<RequestBody>(text);
            }
            catch (Exception ex)
            {
                return Fail(400, "请求内容不是RequestBody:" + ex.Message);
            }
            if (requestBody == null)
            {
                return Fail(400, "请求内容为空");
            }
            try
            {
                // deviceType is compared with the enum member name exactly and case-sensitively:
                // "Opcua" matches, but "OPCUA" falls through to the 400 below.
                if (requestBody.deviceType == DeviceTypeEnum.Opcua.ToString())
                {
                    // A new driver instance is built for each request, so no driver state carries
                    // over between requests here.
                    return new OpcUaServer().requestHttpServer(requestBody);
                }
                if (requestBody.deviceType == DeviceTypeEnum.Fanuc.ToString())
                {
                    return new FanucServer().requestHttpServer(requestBody);
                }
                // Any other name ends here with 400, including the remaining DeviceTypeEnum
                // values.
                return Fail(400, "设备类型" + requestBody.deviceType + "没有驱动程序");
            }
            catch (Exception ex)
            {
                // Driver exceptions map to 500, kept apart from the 400 used for bad input.
                return Fail(500, "请求处理失败===>" + ex.Message);
            }
        }

        /// <summary>
        /// Every failure path logs its message and returns the same text with result false.
        /// </summary>
        private static ResponseBody Fail(int statusCode, string msg)
        {
            Log.Instance.WriteLogAdd(msg);
            return new ResponseBody { result = false, statusCode = statusCode, msg = msg };
        }
    }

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
        /// Write is 12 and Read is 13 by position.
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
        /// Mazaka is 5 by position, and no branch in Handle matches its name.
        /// </summary>
        Mazaka
    }
}
