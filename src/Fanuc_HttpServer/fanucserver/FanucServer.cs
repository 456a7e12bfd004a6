/*
 * Answers one HTTP request against a FANUC controller. requestHttpServer first checks that the
 * controller can be reached with ConDevice.Status, then dispatches on the request type to
 * ConDevice calls and fills a ResponseBody. Most calls pass the IP and port straight through. PMC
 * read and write instead open a FOCAS handle into the shared static FANUC.Fanuc.h, do their work,
 * and free it. Result turns a FOCAS return code into the result flag and an error message. Each
 * FanucServer keeps one ConDevice and reuses it for every request.
 */
using DeviceServer.HttpServer;
using Fanuc;
using fanuc采集;
using RequestServer.HttpServer;
using ResponseServer.HttpServer;
using System;
using System.Linq;
using System.Text;

namespace Fanuc_HttpServer.fanucserver
{
    /// <summary>
    /// FANUC机床(FOCAS)：serverUrl是数控系统的IP地址，port是FOCAS端口
    /// </summary>
    class FanucServer
    {
        private static string ON_LINE_STATE = "在线";
        /// <summary>
        /// This ConDevice is created once per FanucServer and used by every request that instance
        /// handles.
        /// </summary>
        private ConDevice device = new ConDevice();

        public ResponseBody requestHttpServer(RequestBody requestBody)
        {
            string ip = requestBody.serverUrl;
            string port = requestBody.port;
            string type = requestBody.type;
            ResponseBody responseBody = new ResponseBody();
            // Status is the gate for everything else: only the exact string "error" stops the
            // request here, and any other value counts as online and is reported as Status in a
            // Collect.
            string status = device.Status(ip, port);
            if (status == "error")
            {
                responseBody.code = 0;
                responseBody.msg = "服务器离线，连不上Fanuc";
                responseBody.result = false;
                return responseBody;
            }
            // This is set before the switch, so an unsupported type still reports the device as
            // online.
            responseBody.deviceState = ON_LINE_STATE;
            switch (type)
            {
                case nameof(ActionTypeEnum.Connect):
                    break;
                case nameof(ActionTypeEnum.Collect):
                    // This call is made only for its isAlarm out value; the alarm list it returns
                    // is thrown away.
                    device.AlmMsg(ip, port, out string isAlarm);
                    // ToolLife here is the first group's targetLife, or null when ToolLife returns
                    // an empty list.
                    responseBody.deviceData = new DeviceInfoData
                    {
                        MainProg = device.MainProg(ip, port),
                        Status = status,
                        Mode = device.Mode(ip, port),
                        EMG = device.EMG(ip, port),
                        ActFeed = device.ActFeed(ip, port),
                        ActSpindle = device.ActSpindle(ip, port),
                        ServoLoadX = device.ServoLoadX(ip, port),
                        ServoLoadY = device.ServoLoadY(ip, port),
                        ServoLoadZ = device.ServoLoadZ(ip, port),
                        PowerOnTime = device.PowerOnTime(ip, port),
                        AccumulateCuttingTime = device.AccumulateCuttingTime(ip, port),
                        CuttingTimePerCycle = device.CuttingTimePerCycle(ip, port),
                        WorkTime = device.WorkTime(ip, port),
                        Part_Count = device.Part_Count(ip, port),
                        ToolNo = device.ToolNo(ip, port),
                        IsAlarm = isAlarm,
                        ToolLife = device.ToolLife(ip, port).FirstOrDefault()?.targetLife
                    };
                    break;
                case nameof(ActionTypeEnum.AlmInfo):
                    // isAlarm is the variable declared in the Collect section; all switch sections
                    // share one scope, so it is reused here and its value is ignored.
                    responseBody.errorsInfo = device.AlmMsg(ip, port, out isAlarm).Json_SerializeObject();
                    break;
                case nameof(ActionTypeEnum.ToolList):
                    responseBody.toolsInfo = device.ToolLife(ip, port).Select(t => new ToolsInfo { position = t.toolPosition, number = t.number, name = t.name, targetLife = t.targetLife, warnLife = t.warnLife }).ToList();
                    break;
                case nameof(ActionTypeEnum.Upload):
                    Result(responseBody, device.UploadNcProg(ip, port, requestBody.prgName));
                    break;
                case nameof(ActionTypeEnum.SelectNcProgram):
                    Result(responseBody, device.SelectedNcProg(ip, port, requestBody.prgName));
                    break;
                case nameof(ActionTypeEnum.DeleteNc):
                    Result(responseBody, device.DeleteNcProg(ip, port, requestBody.prgName));
                    break;
                case nameof(ActionTypeEnum.StartNcProgram):
                    Result(responseBody, device.StartNcProg(ip, port));
                    break;
                case nameof(ActionTypeEnum.Read):
                case nameof(ActionTypeEnum.Write):
                    //PMC读写使用共享句柄
                    Focas1.cnc_allclibhndl3(ip, Convert.ToUInt16(port), 1, out FANUC.Fanuc.h);
                    try
                    {
                        if (type == nameof(ActionTypeEnum.Write))
                        {
                            Result(responseBody, device.WriterPmc(requestBody.address, requestBody.value));
                        }
                        else
                        {
                            char[] bits = device.ReadPmc(requestBody.address);
                            // A null array means the read failed; otherwise each char of the
                            // result becomes the message text.
                            responseBody.result = bits != null;
                            responseBody.msg = bits != null ? new string(bits) : "读取PMC失败";
                        }
                    }
                    finally
                    {
                        // The handle is freed in finally so that it is released even when the PMC
                        // call throws.
                        Focas1.cnc_freelibhndl(FANUC.Fanuc.h);
                    }
                    break;
                default:
                    responseBody.result = false;
                    responseBody.msg = "Fanuc不支持该操作:" + type;
                    break;
            }
            return responseBody;
        }

        /// <summary>
        /// Only EW_OK counts as success, and msg is then left unchanged. Any other code, for
        /// example 3, gives result false and the message "调用失败，错误代码:3".
        /// </summary>
        private static void Result(ResponseBody responseBody, int ret)
        {
            responseBody.result = ret == Focas1.EW_OK;
            if (!responseBody.result)
            {
                responseBody.msg = "调用失败，错误代码:" + ret;
            }
        }
    }
}
