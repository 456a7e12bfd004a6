/*
 * Holds one OPC UA session to a controller through a SinumerikOpcUaAPI.Server object and exposes
 * PLC reads and writes, program selection, access grants and file operations on it. The
 * constructor calls OpcUa_Connection, which discovers the server at the URL, picks the endpoint
 * whose URL matches exactly, connects and subscribes the keep-alive handler that reconnects on a
 * bad status. Later calls all go through the shared opcserver field, so a call made without a live
 * session returns false, an empty value, or ends in a catch. PLC reads put "/Plc/" before each
 * address and build a namespace-2 NodeId string, and the file members work under the NCExtend
 * webApiMESFILE folder.
 */
using Opc.Ua;
using Opc.Ua.Client;
using SinumerikOpcUaAPI;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;


namespace OPCUA.Device
{
    /// <summary>
    /// Wraps one connection to a controller's OPC UA server. Most members check the session before
    /// calling it; the file, delete and directory members do not, so they throw into their own
    /// catch when no connection was made.
    /// </summary>
    public class DeviceOPCUat
    {
        /// <summary>
        /// Shared client used by every member. It is null until the constructor's connection
        /// attempt, and OpcUa_Connection replaces it with a new Server object on each call.
        /// </summary>
        private SinumerikOpcUaAPI.Server opcserver = null;
        /// <summary>
        /// Set to the endpoint chosen in OpcUa_Connection just before connecting.
        /// </summary>
        private EndpointDescription endpointDescription = null;
        /// <summary>
        /// 是否已经链接设备
        /// </summary>
        public bool IsOn { get; set; } = false;
        /// <summary>
        /// Set true after a connect or a keep-alive reconnect succeeds, and false when a keep-alive
        /// reconnect throws. Within this class, IsOn is set only by the constructor, to the result
        /// of the first connection attempt.
        /// </summary>
        public bool IsConnection { get; set; } = false;
        public DeviceOPCUat(string url, string username = "OpcUaClient", string pwd = "12345678")
        {
            // The field initializer leaves opcserver null, so this test is true and construction
            // always attempts a connection. A failed attempt leaves IsOn false and does not throw,
            // because OpcUa_Connection catches its own errors.
            if (opcserver == null || !opcserver.Session.Connected)
            {
                IsOn = OpcUa_Connection(url, username, pwd);
                BRARETEC.Log.Instance.WriteLogAdd("OPCUA 连接是否成功===>>"+this.IsOn);
            }


        }
        /// <summary>
        /// Subscribed in OpcUa_Connection. Events raised for a session other than the current one
        /// are dropped, so an older session left behind after opcserver is replaced has no effect.
        /// On a bad keep-alive status it calls Reconnect on the current session and sets
        /// IsConnection true. If reconnecting throws, IsConnection becomes false and the message is
        /// logged.
        /// </summary>
        private void Notification_KeepAlive(Session sender, KeepAliveEventArgs e)
        {
            try
            {
                if (!ReferenceEquals(sender, opcserver.Session))
                    return;

                if (ServiceResult.IsBad(e.Status))
                {
                    opcserver.Session.Reconnect();
                    BRARETEC.Log.Instance.WriteLogAdd("35----->>----->>----->>----->>----->>----->>----->>----->>----->>----->>----->>----->>Notification_KeepAlive");
                    IsConnection = true;
                }

            }
            catch (Exception ex)
            {
                IsConnection = false;
                BRARETEC.Log.Instance.WriteLogAdd("41-->>" + ex.Message);
            }
        }


        /// <summary>
        /// Lists the references under the webApiMESFILE folder node, passing that node as a
        /// namespace-2 NodeId string. There is no session check or catch here, so the call throws
        /// when opcserver is null.
        /// </summary>
        public ReferenceDescriptionCollection OpcUa_BrowseNode()
        {
            return this.opcserver.BrowseNode(new NodeId("Sinumerik/FileSystem/NCExtend/webApiMESFILE/", 2).ToString());
        }
        /// <summary>
        /// Disconnects only when OpcUa_ConState reports a live session. Otherwise that check just
        /// writes its log line.
        /// </summary>
        public void OpcUa_Close()
        {
            if (OpcUa_ConState())
            {
                opcserver.Disconnect();
            }
        }

        /// <summary>
        /// Guard shared by most members. It is true only when the server object and its session
        /// exist and the session's Connected flag is set. Each false result writes a log line, so
        /// repeated calls while offline log repeatedly.
        /// </summary>
        private bool OpcUa_ConState()
        {
            if (opcserver != null && opcserver.Session != null && opcserver.Session.Connected)
            {
                return true;
            }
            else
            {
                BRARETEC.Log.Instance.WriteLogAdd("OPC没有连接");
                return false;
            }
        }
        /// <summary>
        /// Writes one value to the address exactly as given, with no namespace or "/Plc/" prefix
        /// added, unlike OpcUa_WriteValue. The value is sent as its ToString text, so a null value
        /// throws and is caught as false. True means only that WriteValues returned without
        /// throwing.
        /// </summary>
        public bool OpcUa_Write(string address, object value)
        {
            try
            {
                if (OpcUa_ConState())
                {
                    opcserver.WriteValues(new List<string>() { value.ToString() }, new List<string>() { address });
                    return true;
                }
                else return false;
            }
            catch (Exception ex)
            {
                BRARETEC.Log.Instance.WriteLogAdd("92-->" + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// 写入用户变量，不常用
        /// </summary>
        /// <param name="address"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool OpcUa_WriteValue(string address, object value)
        {
            try
            {
                // The address is wrapped into a namespace-2 NodeId string before the connection
                // check, e.g. "A/B" becomes "ns=2;s=A/B".
                string adr = new NodeId(address, 2).ToString();
                if (OpcUa_ConState())
                {
                    opcserver.WriteValues(new List<string>() { value.ToString() }, new List<string>() { adr });
                    return true;
                }
                else return false;
            }
            catch (Exception ex)
            {
                BRARETEC.Log.Instance.WriteLogAdd("110->" + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Sends both lists unchanged, the value list first, as the single-value overloads do.
        /// </summary>
        public bool OpcUa_WriteValue(List<string> addresses, List<string> values)
        {
            try
            {
                if (OpcUa_ConState())
                {
                    opcserver.WriteValues(values, addresses);
                    return true;
                }
                else return false;
            }
            catch (Exception ex)
            {
                BRARETEC.Log.Instance.WriteLogAdd("110->" + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Selects an NC program by name. Only an extension of ".MPF" in any letter case passes:
        /// "PART.mpf" is sent, while "PART.SPF" or "PART" returns false without a server call.
        /// Success needs MethodCallSelectProgram to report a status of exactly "Good". The inner
        /// catch logs a failed call and keeps false.
        /// </summary>
        public bool OpcUa_Select(string filename)
        {
            var res = false;
            try
            {
                if (!OpcUa_ConState())
                {
                    return res;
                }
                var extension = Path.GetExtension(filename);
                if (string.IsNullOrWhiteSpace(extension) || !extension.ToUpper().Equals(".MPF"))
                {
                    return false;
                }
                try
                {
                    string status = opcserver.MethodCallSelectProgram(filename, 1).status;
                    if (status.Equals("Good"))
                        res = true;
                }
                catch (Exception ex)
                { 
                    BRARETEC.Log.Instance.WriteLogAdd(ex.Message);
                }
                return res;
            }
            catch (Exception ex)
            {
                BRARETEC.Log.Instance.WriteLogAdd("154--->" + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Works like the single-name overload, but the extension is checked on filename alone. The
        /// program path is path and filename joined with no separator, so path must end with its
        /// own separator.
        /// </summary>
        public bool OpcUa_Select(string path, string filename)
        {
            var res = false;
            try
            {
                if (!OpcUa_ConState())
                {
                    return res;
                }
                var extension = Path.GetExtension(filename);
                if (string.IsNullOrWhiteSpace(extension) || !extension.ToUpper().Equals(".MPF"))
                {
                    return false;
                }
                try
                {
                    string status = opcserver.MethodCallSelectProgram(path + filename, 1).status;
                    if (status.Equals("Good"))
                        res = true;
                }
                catch (Exception ex)
                {
                    BRARETEC.Log.Instance.WriteLogAdd("182-->" + ex.Message);
                }
                return res;
            }
            catch (Exception ex)
            {
                BRARETEC.Log.Instance.WriteLogAdd("192-->" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Reads one PLC value. The address gets "/Plc/" in front, becomes a namespace-2 NodeId,
        /// and only the first returned value is used. value stays empty when there is no session or
        /// on error. An empty result list throws on [0], is caught, and leaves false.
        /// </summary>
        public bool OpcUa_Read(string address, out string value)
        {
            bool res = false;
            value = "";
            if (OpcUa_ConState())
            {
                try
                {

                    string browse = "/Plc/" + address;
                    string adr = new NodeId(browse, 2).ToString();
                    if (opcserver != null && opcserver.Session.Connected)
                    {
                        value = opcserver.ReadValues(new List<string>() { adr })[0];
                    }
                    res = true;
                }
                catch (Exception ex)
                {
                    BRARETEC.Log.Instance.WriteLogAdd(ex.Message);
                }
            }
            return res;
        }

        /// <summary>
        /// Returns true when the values were read. If there is no session, the result is false with
        /// an empty list.
        /// </summary>
        public bool OpcUa_Read(List<string> address, out List<string> value)
        {
            // value starts as an empty list, so the out parameter is set on every path, including
            // the catch.
            value = new List<string>();
            try
            {
                List<string> adrs = new List<string>();
                foreach (var adr in address)
                {
                    string browse = "/Plc/" + adr;
                    adrs.Add(new NodeId(browse, 2).ToString());
                }
                if (opcserver != null && opcserver.Session != null && opcserver.Session.Connected)
                {
                    value = opcserver.ReadValues(adrs);
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                BRARETEC.Log.Instance.WriteLogAdd(ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Reads the PLC values of the addresses, each with "/Plc/" in front in namespace 2.
        /// </summary>
        public List<string> OpcUa_Read(List<string> address)
        {
            // Returns an empty list, without a log line, when there is no session. On an exception
            // it tries a fresh connection instead of logging right away.
            var value = new List<string>();
            try
            {
                List<string> adrs = new List<string>();
                foreach (var adr in address)
                {
                    string browse = "/Plc/" + adr;
                    adrs.Add(new NodeId(browse, 2).ToString());
                }

                if (opcserver != null && opcserver.Session != null && opcserver.Session.Connected)
                {
                    value = opcserver.ReadValues(adrs);
                }
                return value;
            }
            catch (Exception ex)
            {
                try
                {
                    // Reconnects with the default credentials, passing the session's
                    // ConfiguredEndpoint text as the URL, and ignores the result. If opcserver or
                    // its session is null, this line throws. In that case the message is logged
                    // together with the original read error, which is otherwise not logged here.
                    OpcUa_Connection(opcserver.Session.ConfiguredEndpoint.ToString(), "OpcUaClient", "12345678");
                }
                catch (Exception exc)
                {

                    BRARETEC.Log.Instance.WriteLogAdd("284------->>esx---->" + exc.Message + " " + ex.Message + "--->>>");
                }
                return value;
            }
        }
        /// <summary>
        /// Pre-fills one entry per address with an empty string. After reading, the i-th result is
        /// stored under the i-th key of the key list. With fewer results, the remaining entries
        /// stay "". A repeated address makes Add throw, so the method returns false with a partly
        /// filled dictionary. With no session, it returns false with all values "".
        /// </summary>
        public bool OpcUa_Read(List<string> address, out Dictionary<string, string> value)
        {
            value = new Dictionary<string, string>();
            try
            {
                List<string> adrs = new List<string>();
                foreach (var adr in address)
                {
                    string browse = "/Plc/" + adr;
                    adrs.Add(new NodeId(browse, 2).ToString());
                    value.Add(adr, "");
                }
                if (opcserver != null && opcserver.Session != null && opcserver.Session.Connected)
                {
                    var key = value.Keys.ToList();
                    var list = opcserver.ReadValues(adrs);
                    for (int i = 0; i < list.Count; i++)
                    {
                        value[key[i]] = list[i];
                    }
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                BRARETEC.Log.Instance.WriteLogAdd(ex.Message);
                return false;
            }
        }


        /// <summary>
        /// Disconnects any live session, creates a fresh Server and discovers servers at url. It
        /// goes on only when exactly one server is found. Zero is logged, and two or more return
        /// false silently. Next it takes the first discovery URL equal to url, fetches that URL's
        /// endpoints, takes the first whose EndpointUrl equals url, and connects. FirstOrDefaultYG
        /// runs each step only when a match exists, so a URL that differs in any character, such as
        /// a trailing slash, gives false with no connect attempt. The lambdas run before the
        /// return, so res is set in time.
        /// </summary>
        public bool OpcUa_Connection(string url, string username = "OpcUaClient", string pwd = "12345678")
        {
            bool res = false;
            try
            {
                // Disconnects any earlier Server object before replacing it.
                if (opcserver != null && opcserver.Session != null && opcserver.Session.Connected)
                    opcserver.Disconnect();
                opcserver = new SinumerikOpcUaAPI.Server();
                ApplicationDescriptionCollection servers = opcserver.FindServers(url);
                if (servers.Count == 0)
                    BRARETEC.Log.Instance.WriteLogAdd("没有找到服务!");
                else
                if (servers.Count == 1)
                {
                    servers[0].DiscoveryUrls.Where(m => m.Equals(url)).FirstOrDefault().FirstOrDefaultYG((t) =>
                    {
                        try
                        {
                            opcserver.GetEndpoints(t).Where(n => n.EndpointUrl.Equals(url)).FirstOrDefault().FirstOrDefaultYG((tt) =>
                            {
                                try
                                {
                                    endpointDescription = tt;
                                    // Subscribes on the fresh Server created above, so each
                                    // connection attempt adds its handler to its own Server
                                    // object.
                                    opcserver.KeepAliveNotification += Notification_KeepAlive;
                                    opcserver.Connect(tt, true, username, pwd);
                                    if (opcserver.Session.Connected)
                                    {
                                        IsConnection = true;
                                        res = true;
                                    }
                                    else
                                        res = false;
                                }
                                catch (Exception ex)
                                {
                                    BRARETEC.Log.Instance.WriteLogAdd("355-->" + ex.Message);
                                    res = false;
                                }
                            });
                        }
                        catch (Exception ex)
                        {
                            BRARETEC.Log.Instance.WriteLogAdd("362-->" + ex.Message);
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                BRARETEC.Log.Instance.WriteLogAdd("368-->" + ex.Message + "-->" + url);
            }

            return res;
        }

        /// <summary>
        /// Static variant with the same discovery and endpoint matching. It returns the Server
        /// object instead of a flag and touches no instance state: no keep-alive handler,
        /// IsConnection or endpointDescription. The object is returned even when no server,
        /// endpoint or connection was found, so callers have to check its Session themselves.
        /// </summary>
        public static SinumerikOpcUaAPI.Server OpcUa_Connection1(string url, string username = "OpcUaClient", string pwd = "12345678")
        {

            SinumerikOpcUaAPI.Server serverOpcUa = new SinumerikOpcUaAPI.Server();
            try
            {
                ApplicationDescriptionCollection servers = serverOpcUa.FindServers(url);
                if (servers.Count == 0)
                {
                    BRARETEC.Log.Instance.WriteLogAdd("没有找到服务!");
                }
                else
                if (servers.Count == 1)
                {
                    servers[0].DiscoveryUrls.Where(m => m.Equals(url)).FirstOrDefault().FirstOrDefaultYG((t) =>
                    {
                        try
                        {
                            serverOpcUa.GetEndpoints(t).Where(n => n.EndpointUrl.Equals(url)).FirstOrDefault().FirstOrDefaultYG((tt) =>
                            {
                                try
                                {
                                    serverOpcUa.Connect(tt, true, username, pwd);
                                }
                                catch (Exception ex)
                                {
                                    BRARETEC.Log.Instance.WriteLogAdd("355-->" + ex.Message);
                                }
                            });
                        }
                        catch (Exception ex)
                        {
                            BRARETEC.Log.Instance.WriteLogAdd("362-->" + ex.Message);
                        }
                    });
                }

            }
            catch (Exception ex)
            {
                BRARETEC.Log.Instance.WriteLogAdd("368-->" + ex.Message+"-->"+url);
            }
            return serverOpcUa;
        }

        /// <summary>
        /// 访问权限
        /// </summary>
        /// <param name="username"></param>
        public bool OpcUa_Access(string username = "OpcUaClient")
        {
            // Starts as the connection state, so this returns false when there is no connection.
            bool sdres = OpcUa_ConState();

            if (sdres)
            {
                try
                {
                    string strstate = "";
                    // Each right in this comma-separated list is granted to username by its own
                    // /Methods/GiveUserAccess call. A status other than "Good" is appended to
                    // strstate as the right name followed directly by the status, and any such
                    // entry turns the result false after the loop. A null call result is not
                    // counted as a failure. An exception stops the loop, so the rights after it
                    // are not attempted.
                    string strarr = "StateRead,StateWrite,FrameRead,FrameWrite,SeaRead,SeaWrite,TeaRead,TeaWrite,ToolRead,ToolWrite,DriveRead,DriveWrite,GudRead,GudWrite,PlcRead,PlcWrite,AlarmRead,FsRead,FsWrite,ApWrite,CsomReadx,CsomWritex,PlcReadDBx,PlcWriteDBx,SinuReadAll,SinuWriteAll";
                    string[] arr = strarr.Split(new string[] { "," }, StringSplitOptions.None);
                    foreach (var str in arr)
                    {
                        SinumerikOpcUaAPI.Server.MethodCallResult res = opcserver.MethodCall("/Methods/GiveUserAccess", new string[2] { username, str });
                        if (res != null)
                        {
                            if (!res.status.Equals("Good"))
                            {
                                strstate += str + res.status;
                            }

                        }
                    }
                    if (strstate.Length > 0)
                    {
                        sdres = false;
                        BRARETEC.Log.Instance.WriteLogAdd("执行权限添加是出现异常:" + strstate);
                    }
                }
                catch (Exception ex)
                {
                    sdres = false;
                    BRARETEC.Log.Instance.WriteLogAdd("409-->" + ex.Message);
                }


            }

            return sdres;
        }

        /// <summary>
        /// 上传文件
        /// </summary>
        /// <param name="file"></param>
        public void OpcUa_UpLoadFile(string file)
        {
            try
            {
                string extension = Path.GetExtension(file);
                // A name without an extension returns without a log line.
                if (string.IsNullOrWhiteSpace(extension))
                {
                    return;
                }

                try
                {
                    // The target file is created in webApiMESFILE under the bare file name before
                    // any data is sent, and this call's status is not checked.
                    opcserver.MethodCallCreateNewFile("Sinumerik/FileSystem/NCExtend/webApiMESFILE/", Path.GetFileName(file), true);

                    // The whole content is read into buff first, then sent in chunks of bytesize
                    // bytes.
                    byte[] buff = opcserver.ReadFile(file);
                    int bytesize = 5000;
                    bool isopenfile = true;
                    bool isgood = true;

                    byte[] readbyte = new byte[bytesize];
                    // Content longer than one chunk is sent as num full chunks plus a remainder.
                    // For example, 12000 bytes gives two 5000-byte calls and a final 2000-byte
                    // call, while 10000 bytes gives two full calls and a final call with an empty
                    // array. isopenfile is true for the first loop pass and false from the second
                    // on, and the remainder call passes whatever value the loop left.
                    if (buff.Length > bytesize)
                    {
                        int num = buff.Length / bytesize;

                        for (int i = 0; i < num; i++)
                        {

                            // readbyte is reused for every full chunk and overwritten completely
                            // from offset i*5000 before each call.
                            Array.Copy(buff, i * bytesize, readbyte, 0, bytesize);
                            if (i > 0)
                            { isopenfile = false; }

                            SinumerikOpcUaAPI.Server.MethodCallResult res = opcserver.MethodCallCopyFileToServer("/Methods/CopyFileToServer", "Sinumerik/FileSystem/NCExtend/webApiMESFILE/" + Path.GetFileName(file), readbyte, isopenfile);
                            Console.WriteLine(string.Format("当前循环到的位置：{0}-->>{1}", i, res.status));
                            if (!res.status.ToUpper().Equals("GOOD"))
                            { isgood = false; }
                        }

                        int leaveNum = buff.Length % bytesize;

                        readbyte = new byte[leaveNum];
                        Array.Copy(buff, num * bytesize, readbyte, 0, leaveNum);
                        // Success is logged only when every chunk and this final call were good.
                        var end = opcserver.MethodCallCopyFileToServer("/Methods/CopyFileToServer", "Sinumerik/FileSystem/NCExtend/webApiMESFILE/" + Path.GetFileName(file), readbyte, isopenfile);
                        if (isgood && end.status.ToUpper().Equals("GOOD"))
                        {
                            BRARETEC.Log.Instance.WriteLogAdd("上传文件成功");
                        }
                        else
                        {
                            BRARETEC.Log.Instance.WriteLogAdd("上传文件失败");
                        }
                    }
                    else
                    {
                        // Content of 5000 bytes or less, exactly 5000 included, goes in one call
                        // with isopenfile true.
                        var res = opcserver.MethodCallCopyFileToServer("/Methods/CopyFileToServer", "Sinumerik/FileSystem/NCExtend/webApiMESFILE/" + Path.GetFileName(file), buff, isopenfile);
                        if (res.status.ToUpper().Equals("GOOD"))
                        {
                            BRARETEC.Log.Instance.WriteLogAdd("上传文件成功");
                        }
                        else
                        {
                            BRARETEC.Log.Instance.WriteLogAdd("上传文件失败");
                        }
                    }
                }
                catch (Exception ex)
                {
                    BRARETEC.Log.Instance.WriteLogAdd(ex.Message);
                }
            }
            catch (Exception ex)
            {
                BRARETEC.Log.Instance.WriteLogAdd("493-->" + ex.Message);
            }

        }


        /// <summary>
        /// 删除文件
        /// </summary>
        /// <param name="file"></param>
        public void OpcUa_DeleteFile(string file)
        {
            try
            {
                // file is appended straight to the folder path with no separator added. The
                // outcome is only logged, not returned.
                var res = opcserver.MethodCallDeleteFile("Sinumerik/FileSystem/NCExtend/webApiMESFILE/" + file);
                if (res.status.ToUpper().Equals("GOOD"))
                {
                    BRARETEC.Log.Instance.WriteLogAdd("删除文件成功");
                }
                else
                {
                    BRARETEC.Log.Instance.WriteLogAdd("删除文件失败");
                }
            }
            catch (Exception ex)
            {
                BRARETEC.Log.Instance.WriteLogAdd("519-->" + ex.Message);
            }

        }
        public string OpcUa_DeleteFile(string path, string file)
        {
            string res = "";
            try
            { 
                // Returns the raw status text, so callers can see why a delete failed. It is empty
                // when the call threw, for example with no connection. path and file are joined
                // with no separator.
                res = opcserver.MethodCallDeleteFile(path + file).status;

                if (res.ToUpper().Equals("GOOD"))
                {
                    BRARETEC.Log.Instance.WriteLogAdd("删除文件成功");
                }
                else
                {
                    BRARETEC.Log.Instance.WriteLogAdd("删除文件失败");
                }
            }
            catch (Exception ex)
            {
                BRARETEC.Log.Instance.WriteLogAdd("539-->" + ex.Message);
            }
            return res;
        }


        /// <summary>
        /// 创建一级目录
        /// </summary>
        /// <param name="file"></param>
        public void OpcUa_CreateNewFile(string file = "webApiMESFILE")
        {
            try
            {
                // Creates a directory named by file directly under NCExtend. With the default
                // name, it is the folder used by the upload, single-argument delete and browse
                // members.
                var res = opcserver.MethodCallCreateNewDir("Sinumerik/FileSystem/NCExtend", file);
                if (res.status.ToUpper().Equals("GOOD"))
                {
                    BRARETEC.Log.Instance.WriteLogAdd("创建目录成功");
                }
                else
                {
                    BRARETEC.Log.Instance.WriteLogAdd("创建目录失败");
                }
            }
            catch (Exception ex)
            {
                BRARETEC.Log.Instance.WriteLogAdd("565-->" + ex.Message);
            }

        }


        public void disConnect()
        {
            // Same behaviour as OpcUa_Close.
            if (OpcUa_ConState())
            {
                opcserver.Disconnect();
            }
        }
    }
}
