/*
 * Serves one HTTP request body against an OPC UA machine controller and returns a response body. A
 * Connect request only pings serverUrl. Every other type first finds or opens a Server for that
 * URL in the static deviceList cache, retrying once when the session is missing or disconnected.
 * It then collects a fixed set of channel values, reads or writes one PLC variable, or uploads an
 * NC program file. Failures are reported through msg and result, and most are also queued to
 * Log.Instance. The opcServer field holds the connection used by the latest request on this
 * instance.
 */
using Opc.Ua;
using OPCUA.Device;
using RequestServer.HttpServer;
using ResponseServer.HttpServer;
using SinumerikOpcUaAPI;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using BRARETEC;

namespace Fanuc_HttpServer.opcuaserver
{
    class OpcUaServer
    {
        /// <summary>
        /// Written to deviceState whenever the ping succeeds or the OPC UA session is connected.
        /// </summary>
        private static string ON_LINE_STATE = "在线";
        /// <summary>
        /// Upload target folder on the controller. TEMP_NC_NAME is the program selected there
        /// before copying, and CHANNEL_NO is converted to uint for both select calls.
        /// </summary>
        public string UPLOAD_NC_PATH = "Sinumerik/FileSystem/Work Pieces/TEST1/";
        public string CHANNEL_NO = "1";
        public string TEMP_NC_NAME = "7999.MPF";
        uint currentToolArea = 1;
        private Server opcServer = null;

        /// <summary>
        /// Static cache shared by every instance, keyed by serverUrl; an entry is added only when a
        /// first connection returns a non-null Session.
        /// </summary>
        public static Dictionary<string, Server> deviceList { get; set; } = new Dictionary<string, Server>();
        public ResponseBody requestHttpServer(RequestBody requestBody)
        {
            string type = requestBody.type;
            ResponseBody responseBody = new ResponseBody();
            //判断网络是否异常
            if (type == ActionTypeEnum.Connect.ToString())
            {
                // serverUrl is pinged as a host; a reply other than Success sets result false with
                // a failure message.
                Ping ping = new Ping();
                PingReply reply = ping.Send(requestBody.serverUrl);
                if (reply.Status != IPStatus.Success)
                {
                    responseBody.msg = "调用失败";
                    responseBody.result = false;
                }
                else
                {
                    responseBody.deviceState = ON_LINE_STATE;
                }
            }
            else
            {
                // URL not cached yet: connect now, and store the server only if it got a session.
                if (deviceList == null || deviceList.Where(m => m.Key.Equals(requestBody.serverUrl)).Count() == 0)
                {
                    opcServer = DeviceOPCUat.OpcUa_Connection1(requestBody.serverUrl, requestBody.userName, requestBody.password);
                    if (opcServer.Session != null)
                    {
                        deviceList.Add(requestBody.serverUrl, opcServer);
                    }
                }
                else
                {
                    opcServer = deviceList.Where(m => m.Key.Equals(requestBody.serverUrl)).FirstOrDefault().Value;

                }
                // A cached server whose session dropped, or a new one without a session, gets one
                // more connection attempt. The fresh object is used for this request only;
                // deviceList keeps the earlier entry.
                if (opcServer == null || opcServer.Session == null || !opcServer.Session.Connected)
                {
                    opcServer = DeviceOPCUat.OpcUa_Connection1(requestBody.serverUrl, requestBody.userName, requestBody.password);
                }

                if (opcServer != null && opcServer.Session != null && opcServer.Session.Connected)
                {
                    responseBody.deviceState = ON_LINE_STATE;
                    if (type == ActionTypeEnum.Connect.ToString())
                    {
                        responseBody.result = true;
                    }
                    else if (type == ActionTypeEnum.Collect.ToString())
                    {
                        //建立连接 查询基本数据信息
                        var nodes = new List<string>();
                        // The results are mapped by their position in this list, so reordering or
                        // inserting nodes requires changing the index branches below.
                        nodes.Add("ns=2;s=/Channel/GeometricAxis/feedRateOvr");//进给倍率
                        nodes.Add("ns=2;s=/Channel/State/acFZ");//位置跟踪滞后反馈
                        nodes.Add("ns=2;s=/Channel/Spindle/speedOvr");//主轴倍率
                        nodes.Add("ns=2;s=/Channel/Spindle/actSpeed");//主轴速度
                        nodes.Add("ns=2;s=/Channel/ProgramInfo/selectedWorkPProg");//主程序
                        nodes.Add("ns=2;s=/Nck/ChannelDiagnose/poweronTime"); //开机时间
                        var results = opcServer.ReadValues(nodes);
                        for (int i = 0; i < results.Count; i++)
                        {
                            if (i == 0)
                            {
                                // Index 0 fills both fields. Index 1 then overwrites actFeed with
                                // acFZ, so actFeed keeps the override value only when fewer than
                                // two results come back.
                                responseBody.feedRateOvr = results[i];//进给倍率
                                responseBody.actFeed = results[i];
                            }
                            else if (i == 1)
                            {
                                //实际进给
                                responseBody.actFeed = results[i];
                            }
                            else if (i == 2)//主轴倍率
                            {
                                responseBody.spindleMagnification = results[i];
                            }
                            else if (i == 3)//主轴速度
                            {
                                responseBody.actSpindle = results[i];
                            }
                            else if (i == 4)//主程序
                            {
                                responseBody.mainProg = results[i];
                            }
                            else if (i == 5)//开机时间
                            {
                                responseBody.powerOnTime = results[i];
                            }
                        }

                    }
                    else if (type == ActionTypeEnum.ToolList.ToString())
                    {
                    }
                    else if (type == ActionTypeEnum.Read.ToString() || type == ActionTypeEnum.Write.ToString())
                    {
                        //PLC变量，与DeviceOPCUat.OpcUa_Read相同的地址
                        var node = new List<string>() { new NodeId("/Plc/" + requestBody.address, 2).ToString() };
                        // Read returns the first value of the single-node list; Write sends
                        // requestBody.value to that node. Any exception sets result false and puts
                        // the exception text in msg.
                        try
                        {
                            if (type == ActionTypeEnum.Read.ToString())
                            {
                                // The PLC value is returned in msg rather than in a data field.
                                responseBody.msg = opcServer.ReadValues(node)[0];
                            }
                            else
                            {
                                opcServer.WriteValues(new List<string>() { requestBody.value }, node);
                            }
                        }
                        catch (Exception ex)
                        {
                            responseBody.result = false;
                            responseBody.msg = ex.Message;
                            Log.Instance.WriteLogAdd(ex.Message);
                        }
                    }
                    else if (type == ActionTypeEnum.Upload.ToString())
                    {
                        var path = requestBody.path;
                        var pathName = "";
                        // Selects the temporary program first, e.g. Sinumerik/FileSystem/Work
                        // Pieces/TEST1/7999.MPF on channel 1. This call is outside the try blocks,
                        // so an exception here reaches the caller.
                        opcServer.MethodCallSelectProgram(UPLOAD_NC_PATH + TEMP_NC_NAME, Convert.ToUInt32(CHANNEL_NO));//执行 选择NC文件
                        try
                        {
                            string extension = Path.GetExtension(path);
                            // A path without an extension, such as PART1, is rejected and returned
                            // early, leaving the temporary program selected.
                            if (string.IsNullOrWhiteSpace(extension))
                            {
                                responseBody.msg = "文件名不合法";
                                responseBody.result = false;
                                return responseBody;
                            }
                            try
                            {
                                var fileData = opcServer.ReadFile(path);
                                // Only the file name is kept: C:\nc\PART1.MPF becomes
                                // Sinumerik/FileSystem/Work Pieces/TEST1/PART1.MPF.
                                pathName = UPLOAD_NC_PATH + Path.GetFileName(path);
                                var resultInfo = opcServer.MethodCallCopyFileToServer("/Methods/CopyFileToServer", pathName, fileData, true);//文件上传
                                // Any status other than GOOD, compared without regard to case,
                                // counts as a failed upload.
                                if (resultInfo.status.ToUpper().Equals("GOOD"))
                                {
                                    responseBody.msg = "上传文件成功";
                                    Log.Instance.WriteLogAdd(path + "上传文件成功");
                                }
                                else
                                {
                                    responseBody.msg = "上传文件失败";
                                    responseBody.result = false;
                                    Log.Instance.WriteLogAdd(path + "上传文件失败");
                                }
                            }
                            catch (Exception ex)
                            {
                                responseBody.msg = "上传文件失败===>" + ex.Message;
                                responseBody.result = false;
                                Log.Instance.WriteLogAdd(ex.Message ?? "");
                            }

                        }
                        catch (Exception ex)
                        {
                            // Catches exceptions raised outside the inner try, such as from
                            // Path.GetExtension. After either catch, result is false, so the final
                            // program selection is skipped and the temporary program stays
                            // selected.
                            responseBody.msg = "上传文件失败===>" + ex.Message;
                            responseBody.result = false;
                            Log.Instance.WriteLogAdd("493-->" + ex.Message);
                        }

                        //上传成功才选择新文件
                        if (responseBody.result)
                            opcServer.MethodCallSelectProgram(pathName, Convert.ToUInt32(CHANNEL_NO));//执行 选择NC文件

                    }
                    else
                    {
                        // Any type not matched above ends here. ToolList matches its own empty
                        // branch and so returns only the online state.
                        responseBody.result = false;
                        responseBody.msg = "Opcua不支持该操作:" + type;
                    }
                }
                else
                {
                    // code is set only on this path, when no connected session could be obtained.
                    responseBody.code = 0;
                    responseBody.msg = "服务器离线，连不上opcUa";
                    responseBody.result = false;

                }
            }
            return responseBody;
        }
    }

}
