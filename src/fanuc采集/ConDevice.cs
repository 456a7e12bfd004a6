/*
 * Drives FANUC CNC controls through the FOCAS library Focas1, managing NC programs and reading
 * machine data such as status, overrides, servo loads, timers, counters, tools and alarms. Most
 * public methods take an IP and a port string, open their own handle with cnc_allclibhndl3, make a
 * few calls and free it. They return a FOCAS code, a string in which "error" marks failure, or a
 * list. WriterPmc and ReadPmc open no handle and use the static FANUC.Fanuc.h, which must be set
 * first, as ReadPmcMarco does. Program paths are built by plain concatenation with the two
 * configured folders.
 */
using Fanuc;
using FANUC;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Timers;
using System.Windows.Forms;

/// <summary>
/// 设备服务
/// </summary>
namespace fanuc采集
{
    /// <summary>
    /// 设备属性
    /// </summary>
    public class ConDevice
    {
        private int FANUC_RETARDO_MANUAL = 20;//手轮模式读取间隔
        private int FANUC_RETARDO = 200;
        /// <summary>
        /// Both folders are read from the application configuration once per instance and joined to
        /// file names by string concatenation, so each must end with its path separator. A missing
        /// setting is null and leaves just the bare file name.
        /// </summary>
        private string FanucRemotePath = System.Configuration.ConfigurationManager.AppSettings["FanucRemotePath"];
        private string FanucLocalPath = System.Configuration.ConfigurationManager.AppSettings["FanucLocalPath"];
        /// <summary>
        /// Maps each PMC address type number, the adr_type or type_a value of the FOCAS PMC calls,
        /// to its address letter; for example, 5 maps to "R".
        /// </summary>
        Dictionary<int, string> pmcAddress = new Dictionary<int, string>();//PMC寄存器

        /// <summary>
        /// Program names that UploadNcProg leaves on the CNC when it clears the remote folder.
        /// Contains is an exact, case-sensitive match against the names that GetAllProgrammFileName
        /// returns.
        /// </summary>
        StringCollection unDelProcs = new StringCollection();

        /// <summary>
        /// 设备服务
        /// </summary>
        public ConDevice()
        {
            //PMC地址
            pmcAddress.Add(0, "G");
            // WriterPmc and ReadPmc find a letter by indexing keys 0 to Count-1, so the keys must
            // stay contiguous from 0. getpmcadd holds the same table as a switch and has to change
            // together with this one.
            pmcAddress.Add(1, "F");
            pmcAddress.Add(2, "Y");
            pmcAddress.Add(3, "X");
            pmcAddress.Add(4, "A");
            pmcAddress.Add(5, "R");
            pmcAddress.Add(6, "T");
            pmcAddress.Add(7, "K");
            pmcAddress.Add(8, "C");
            pmcAddress.Add(9, "D");

            // O7999 is in this set, and it is the program UploadNcProg selects as main just before
            // its deletion pass, so that pass skips it.
            unDelProcs.Add("O1"); unDelProcs.Add("O7"); unDelProcs.Add("O1234");
            unDelProcs.Add("O1235"); unDelProcs.Add("O7999"); unDelProcs.Add("O8000");
            unDelProcs.Add("O8001"); unDelProcs.Add("O8002"); unDelProcs.Add("O8003");
            unDelProcs.Add("O8004"); unDelProcs.Add("O8005"); unDelProcs.Add("O8006");
            unDelProcs.Add("O8014"); unDelProcs.Add("O7999");
        }
        /// <summary>
        /// 选择待加工程序
        /// </summary>
        /// <param name="IP">IP地址</param>
        /// <param name="port">端口</param>
        /// <param name="fileName">CNC文件名</param>
        public int SelectedNcProg(string IP, string port, string fileName)
        {
            // Connects with a one-second timeout, turns fileName into a program name and selects
            // that program as main. The handle is freed only when the connection succeeded, and
            // the result is the connect or select code.
            ushort FlibHndl = 0;
            int ret = Focas1.cnc_allclibhndl3(IP, Convert.ToUInt16(port), 1, out FlibHndl);
            if (ret == Focas1.EW_OK)
            {
                string localFileName = FanucLocalPath + fileName;
                string ncLogicalName = Path.GetFileNameWithoutExtension(localFileName);
                // Only the base name of fileName is used, prefixed by "O": "1234.nc" selects
                // FanucRemotePath + "O1234". The local folder only feeds the string; no local file
                // is read.
                ret = Focas1.cnc_pdf_slctmain(FlibHndl, FanucRemotePath + "O" + ncLogicalName);
                Focas1.cnc_freelibhndl(FlibHndl);
            }
            return ret;
        }
        /// <summary>
        /// 删除NC程序
        /// </summary>
        /// <param name="IP">IP地址</param>
        /// <param name="port">端口</param>
        /// <param name="prgname">NC文件名</param>
        public int DeleteNcProg(string IP, string port, string prgname)
        {
            // prgname is appended to FanucRemotePath unchanged, so it must be the name as stored
            // on the CNC, such as "O1234". SelectedNcProg, by contrast, adds the "O" itself.
            ushort FlibHndl = 0;
            int ret = Focas1.cnc_allclibhndl3(IP, Convert.ToUInt16(port), 1, out FlibHndl);
            if (ret == Focas1.EW_OK)
            {
                ret = Focas1.cnc_pdf_del(FlibHndl, FanucRemotePath + prgname);
                Focas1.cnc_freelibhndl(FlibHndl);
            }
            return ret;
        }
        /// <summary>
        /// 上传NC程序
        /// </summary>
        /// <param name="IP">IP地址</param>
        /// <param name="port">端口</param>
        /// <param name="prgname">文件地址</param>
        public int UploadNcProg(string IP, string port, string prgname)
        {
            // The path is resolved and the whole file is read before connecting, so a name outside
            // the local folder or a missing file throws before anything on the CNC is changed.
            string localFileName = GetLocalFilePath(prgname);
            string ncLogicalName = Path.GetFileNameWithoutExtension(localFileName);//去掉扩展名
            string sFileFullText = File.ReadAllText(localFileName);  //读取整个文件
            ushort FlibHndl = 0;
            // This handle uses a 120-second timeout, where the other methods use 1.
            int ret = Focas1.cnc_allclibhndl3(IP, Convert.ToUInt16(port), 120, out FlibHndl);
            if (ret == Focas1.EW_OK)
            {
                // This select's return code is overwritten by the deletion pass and then by
                // cnc_dwnstart4, so a failed select does not stop the upload.
                ret = Focas1.cnc_pdf_slctmain(FlibHndl, FanucRemotePath + "O7999");
                // Each listed name not in unDelProcs is passed to cnc_pdf_del. Each delete's code
                // is overwritten at the next step, so failed deletes are not reported.
                StringCollection allFileName = GetAllProgrammFileName(FanucRemotePath, FlibHndl);
                if (allFileName != null && allFileName.Count > 0)
                {
                    foreach (string name in allFileName)
                    {
                        Console.WriteLine(name);
                        if (this.unDelProcs.Contains(name)) continue;
                        ret = Focas1.cnc_pdf_del(FlibHndl, FanucRemotePath + name);
                    }
                }
                // If download setup fails, the method frees the handle and returns here.
                ret = Focas1.cnc_dwnstart4(FlibHndl, 0, FanucRemotePath);
                if (ret != Focas1.EW_OK)
                {
                    Focas1.cnc_freelibhndl(FlibHndl);
                    return ret;
                }

                // length counts the characters still to send. Each cnc_download4 call gets the
                // whole remainder and reports in data_length how many characters it took. With
                // 1000 characters and 256 accepted, 744 remain and the text is cut to its last
                // 744.
                int length = sFileFullText.Length;
                int data_length = length;
                while (length > 0)
                {
                    data_length = length;
                    ret = Focas1.cnc_download4(FlibHndl, ref data_length, sFileFullText);
                    // EW_BUFFER retries the same remainder at once, with no wait between tries.
                    // Any other non-OK code leaves the loop with that code in ret.
                    if (ret == Focas1.EW_BUFFER) continue;
                    if (ret == Focas1.EW_OK)
                    {
                        length = length - data_length;
                        sFileFullText = sFileFullText.Substring(data_length, length);
                    }
                    if (ret != Focas1.EW_OK) break;
                }

                // dwnend4 always runs after the loop, even after an error, so the download session
                // is closed. An earlier error code is kept; otherwise the end result is returned.
                int endRet = Focas1.cnc_dwnend4(FlibHndl);
                if (ret == Focas1.EW_OK) ret = endRet;
                Focas1.cnc_freelibhndl(FlibHndl);
            }
            return ret;
        }
        /// <summary>
        /// 取得本地程序文件的完整路径（限定在本地程序目录内）
        /// </summary>
        /// <param name="prgname">文件名</param>
        private string GetLocalFilePath(string prgname)
        {
            // An empty or null FanucLocalPath stands for the current directory. The base is made
            // absolute so it can be compared with the resolved file path.
            string baseDir = Path.GetFullPath(string.IsNullOrEmpty(FanucLocalPath) ? "." : FanucLocalPath);
            // The trailing separator keeps a sibling folder from passing the prefix test: with the
            // base "C:\nc\", a file under "C:\nc2\" does not start with it.
            if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseDir += Path.DirectorySeparatorChar;
            }
            // The file path is built by concatenation and then resolved, so ".." segments are
            // collapsed before the check, and "..\x.nc" lands outside the base and throws. If
            // FanucLocalPath has no trailing separator, "C:\nc" + "a.nc" gives "C:\nca.nc", which
            // also fails. The prefix test ignores case.
            string fullPath = Path.GetFullPath(FanucLocalPath + prgname);
            if (!fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("The program file must be located in the local program folder.", "prgname");
            }
            return fullPath;
        }
        /// <summary>
        /// 启动Nc程序
        /// </summary>
        /// <param name="IP">IP地址</param>
        /// <param name="port">端口</param>
        public int StartNcProg(string IP, string port)
        {
            // Each token is parsed as hex, which gives the bytes 1, 1, 0, 0, 0. The loop bound 5
            // must match both arrays.
            string[] strIN = ("1 1 0 0 0").Split(' ');
            byte[] nDATA = new byte[5];
            for (int nLoop = 0; nLoop < 5; nLoop++)
            {
                nDATA[nLoop] = Convert.ToByte(strIN[nLoop], 16);
            } 
            ushort FlibHndl = 0;
            // If the connection fails, its code is returned and nothing is written.
            int ret = Focas1.cnc_allclibhndl3(IP, Convert.ToUInt16(port), 1, out FlibHndl);

            if (ret == Focas1.EW_OK)
            {
                // The five bytes go to R0372 to R0376, from the PC's command address that
                // ReadPmcMarco also writes; the length is 8 header bytes plus 5.
                Focas1.IODBPMC0 PMC_Data = new Focas1.IODBPMC0 { type_a = 5, type_d = 0, datano_s = 372, datano_e = 376, cdata = nDATA };
                ret = Focas1.pmc_wrpmcrng(FlibHndl, 13, PMC_Data);
                Focas1.cnc_freelibhndl(FlibHndl);
            }
            return ret;
        }
        /// <summary>
        /// 获取Nc文件地址
        /// </summary>
        /// <param name="path">数控系统上的路径</param>
        /// <param name="FlibHndl"></param>
        public StringCollection GetAllProgrammFileName(string path, ushort FlibHndl)
        {
            // req is passed by ref: one entry is asked for per call, and the returned count is
            // checked afterwards, where 0 or less ends the walk.
            short req = 1;
            StringCollection fileNameList = new StringCollection();
            List<Focas1.ODBPDFADIR> allProgs = new List<Focas1.ODBPDFADIR>();
            Focas1.IDBPDFADIR pdfAdirData = new Focas1.IDBPDFADIR();
            Focas1.ODBPDFADIR adirData = new Focas1.ODBPDFADIR();
            pdfAdirData.path = path;
            pdfAdirData.type = 0;
            pdfAdirData.size_kind = 0;
            pdfAdirData.req_num = 0;
            // errorLoop counts entries read, not errors; it is the req_num of the next call.
            short errorLoop = 0;
            while (true)
            {
                adirData = new Focas1.ODBPDFADIR();
                // The directory is walked one entry at a time, by index 0, 1, 2 and so on.
                pdfAdirData.req_num = errorLoop;

                switch (Focas1.cnc_rdpdf_alldir(
                    FlibHndl, ref req, pdfAdirData, adirData))
                {
                    // EW_NUMBER and any other non-OK code reach the break after the switch, so the
                    // names gathered so far are returned with no error signal.
                    case Focas1.EW_NUMBER: break;
                    case Focas1.EW_OK:
                        // Only entries with data_kind 1 are collected, but every entry advances
                        // the index. An exception while adding is swallowed, and that entry is
                        // skipped.
                        if (adirData.data_kind == 1)
                        {
                            try
                            {
                                fileNameList.Add(adirData.d_f.ToString());
                            }
                            catch (Exception)
                            {
                            }
                        }
                        errorLoop++;
                        // break here leaves only the switch, and the break after it then ends the
                        // loop; continue is what keeps the reading going.
                        if (req <= 0) break;
                        continue;
                }
                break;
            }
            return fileNameList;
        }
        /// <summary>
        /// 插入Marco
        /// </summary>
        /// <param name="IP"></param>
        /// <param name="port"></param>
        /// <param name="proName"></param>
        /// <returns></returns>
        public int ReadPmcMarco(string IP, string port, string proName)
        {
            // Selects O plus the base name of proName as the main program, then clears R0372 and
            // waits for R0373. The select's code is overwritten by the write, so only the write
            // result is returned.
            ushort FlibHndl = 0;
            int ret = Focas1.cnc_allclibhndl3(IP, Convert.ToUInt16(port), 1, out FlibHndl);
            if (ret == Focas1.EW_OK)
            {
                string localFileName = FanucLocalPath + proName;
                string ncLogicalName = Path.GetFileNameWithoutExtension(localFileName);
                ret = Focas1.cnc_pdf_slctmain(FlibHndl, FanucRemotePath + "O" + ncLogicalName);
                string W_address = "R0372";
                string R_address = "R0373";
                // WriterPmc parses this as hex, so it writes the byte 0.
                string okData = "00000000";
                // WriterPmc and ReadPmc use the shared FANUC.Fanuc.h handle, so it is pointed at
                // the FlibHndl opened here.
                FANUC.Fanuc.h = FlibHndl;
                ret = WriterPmc(W_address, okData);
                if (ret == Focas1.EW_OK)
                {
                    // Waits until the PMC sets bit 0 of R0373.
                    while (true)
                    {
                        // ReadPmc returns null when a read fails or throws; this loop treats that
                        // as not ready and reads again.
                        char[] oneData = ReadPmc(R_address);
                        // oneData holds the eight bits with the most significant first, so index 7
                        // is bit 0.
                        if (oneData != null && oneData[7].ToString() == "1")
                        {
                            break;
                        }
                        else
                        {
                            continue;
                        }
                    }
                }
                Focas1.cnc_freelibhndl(FlibHndl);
                return ret;
            }
            return ret;
        }
        /// <summary>
        /// 读取Marco变量值
        /// </summary>
        /// <param name="IP"></param>
        /// <param name="port"></param>
        /// <param name="address"></param>
        /// <returns></returns>
        public int ReadMacroRange(string IP, string port, string address)
        {
            List<int> macroData = new List<int>();
            Focas1.IODBMR macro = new Focas1.IODBMR();
            ushort FlibHndl = 0;
            int ret = Focas1.cnc_allclibhndl3(IP, Convert.ToUInt16(port), 1, out FlibHndl);

            if (ret == Focas1.EW_OK)
            {
                // The address string goes through ushort before the cast to short, so 40000 wraps
                // to a negative number, and values outside 0 to 65535 throw. Start and end are the
                // same, so one variable is read with a length of 16.
                short address_num = (short)Convert.ToUInt16(address);
                ret = Focas1.cnc_rdmacror(FlibHndl, address_num, address_num, 16, macro);
                if (ret == Focas1.EW_OK)//判断是否成功读取
                {
                    macroData.Add(GetMacroValue(macro.data.data1));
                }
                else
                {
                }
                macro.data.data1.mcr_val = 654900000;
                macro.data.data1.dec_val = 5;
                ret = Focas1.cnc_wrmacror(FlibHndl, 20, macro);
            }
            Focas1.cnc_freelibhndl(FlibHndl);
            return ret;
        }
        /// <summary>
        /// 写入pmc寄存器
        /// </summary>
        /// <param name="address"></param>
        /// <param name="oneData"></param>
        /// <returns></returns>
        public int WriterPmc(string address, string oneData)
        {
            // Parses an address such as "R0372": the letter picks the type through pmcAddress (R
            // is 5), and the next four characters, with leading zeros removed, give 372. "R0000"
            // trims to an empty string and is read as 0. Fewer than five characters make Substring
            // throw, and WriterPmc does not catch that.
            string pmc_address = address.Substring(0, 1);
            short datatype = 0;
            int data_address = int.Parse(address.Substring(1, 4).TrimStart('0') == "" ? "0" : address.Substring(1, 4).TrimStart('0'));
            // A letter not in pmcAddress leaves datatype at 0, so the write goes to the G area.
            for (int i = 0; i < pmcAddress.Keys.Count; i++)
            {
                if (pmcAddress[i] == pmc_address)
                {
                    datatype = Convert.ToInt16(i);
                    break;
                }
            }
            ushort FlibLength = 9;
            Focas1.IODBPMC0 PMC_Data = new Focas1.IODBPMC0
            {
                datano_s = Convert.ToInt16(data_address),//起始地址
                datano_e = Convert.ToInt16(data_address),//结束地址
                type_a = datatype,//NC R0 - R1000
                type_d = 0,//BYTE
            };
            string[] strIN = { oneData };
            byte[] nDATA = new byte[5];
            // Only the first byte of the five-byte buffer is filled, to match the one-address
            // range. oneData is parsed as hex, so "00000000" is 0 and "FF" is 255, while anything
            // above FF throws OverflowException.
            for (int nLoop = 0; nLoop < 1; nLoop++)
            {
                nDATA[nLoop] = Convert.ToByte(strIN[nLoop], 16);
            }
            PMC_Data.cdata = nDATA;
            // The length 9 is 8 header bytes plus 1 data byte, matching the one-byte range
            // above.
            int ret = Focas1.pmc_wrpmcrng(FANUC.Fanuc.h, FlibLength, PMC_Data);
            return ret;
        }
        /// <summary>
        /// 读取PMC的值
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public char[] ReadPmc(string address)
        {
            char[] oneInfo = null;
            try
            {
                // Address parsing and the letter lookup work as in WriterPmc, but every exception
                // here is caught and turns into a null result.
                string pmc_address = address.Substring(0, 1);
                int datatype = 0;
                int data_address = int.Parse(address.Substring(1, 4).TrimStart('0') == "" ? "0" : address.Substring(1, 4).TrimStart('0'));
                for (int i = 0; i < pmcAddress.Keys.Count; i++)
                {
                    if (pmcAddress[i] == pmc_address)
                    {
                        datatype = i;
                        break;
                    }
                }
                short adr_type = Convert.ToInt16(datatype);
                short data_type = 0;
                // s_number is the start address and e_number is start plus one.
                ushort s_number = Convert.ToUInt16(data_address);
                ushort e_number = Convert.ToUInt16(data_address + 1);
                ushort length = 0;
                // Two addresses are requested, so _1stdata_len is 2. With data_type fixed at 0,
                // the switch always takes case 0, which gives a length of 8 + 2 = 10.
                ushort _1stdata_len = Convert.ToUInt16((e_number - s_number) + 1);
                switch (data_type)
                {
                    case 0:
                        length = (ushort)(8 + _1stdata_len * (0 + 1));
                        break;
                    case 1:
                        length = (ushort)(8 + _1stdata_len * (1 + 1));
                        break;
                    case 2:
                        length = (ushort)(8 + _1stdata_len * (3 + 1));
                        break;
                }
                Focas1.IODBPMC0 PMC_Data = new Focas1.IODBPMC0();
                // The read goes through FANUC.Fanuc.h, not a handle opened here, so that handle
                // must be live when ReadPmc is called.
                int ret = Focas1.pmc_rdpmcrng(FANUC.Fanuc.h, adr_type, data_type, s_number, e_number, length, PMC_Data);
                if (ret == Focas1.EW_OK)
                {
                    byte[] cdata = PMC_Data.cdata;
                    // The loop runs once, from s_number up to s_number + 1, so only cdata[0], the
                    // byte at the requested address, becomes oneInfo.
                    for (int i = s_number, j = 0; i < e_number; i++, j++)
                    {
                        // The byte's own bits, for example 0x12 gives "00010010".
                        int b = cdata[j];
                        string a = Convert.ToString(b, 2).PadLeft(8, '0');
                        oneInfo = a.ToCharArray();
                    }
                }
            }
            catch (Exception)
            {
                return oneInfo;
            }
            return oneInfo;
        }

        /// <summary>
        /// Scales a macro value by its decimal places and truncates: mcr_val 12345 with dec_val 2
        /// gives 123.45, which is returned as 123.
        /// </summary>
        public int GetMacroValue(Focas1.IODBMR_data data)
        {
            // The pair 0 and -1 is returned as 0 directly; the formula would also give 0 (0 /
            // 0.1).
            if (data.mcr_val == 0 && data.dec_val == -1)
            {
                return 0;
            }
            return (int)(data.mcr_val / Math.Pow(10, data.dec_val));
        }
        /// <summary>
        /// 写入收发数据
        /// </summary>
        /// <param name="IP"></param>
        /// <param name="port"></param>
        /// <returns></returns>
        public int ReadWriteZofs(string IP, string port)
        {
            ushort FlibHndl = 0;
            Focas1.IODBZOR top_num = new Focas1.IODBZOR();
            Focas1.IODBZOR count_num = new Focas1.IODBZOR();
            Focas1.IODBZOR top_num1 = new Focas1.IODBZOR();
            Focas1.IODBZOR count_num1 = new Focas1.IODBZOR();
            int ret = Focas1.cnc_allclibhndl3(IP, Convert.ToUInt16(port), 1, out FlibHndl);//建立通讯
            if (ret == Focas1.EW_OK)
            {
                // The results of the four reads are never used, and only the last return code
                // reaches the caller. The handle is freed after the last read.
                ret = Focas1.cnc_rdzofsr(FlibHndl, 1, 1, 1, 12, top_num);
                if (ret == Focas1.EW_OK)
                {
                }
                ret = Focas1.cnc_rdzofsr(FlibHndl, 1, 2, 1, 12, count_num);
                if (ret == Focas1.EW_OK)
                {
                }
                ret = Focas1.cnc_rdzofsr(FlibHndl, 0, 1, 0, 12, top_num1);
                if (ret == Focas1.EW_OK)
                {
                }
                ret = Focas1.cnc_rdzofsr(FlibHndl, 0, 2, 0, 12, count_num1);
                if (ret == Focas1.EW_OK)
                {
                }
                Focas1.cnc_freelibhndl(FlibHndl);
            }
            return ret;
        }
        /// <summary>
        /// 主程序
        /// </summary>
        /// <param name="IP"></param>
        /// <param name="port"></param>
        /// <returns></returns>
        public string MainProg(string IP, string port)
        {
            // Reads the program number with cnc_rdprgnum and pads it to four digits, so 12 becomes
            // "0012" and 12345 stays as it is. A connection failure gives "error2" and a read
            // failure "error", so the two cases can be told apart.
            ushort FlibHndl = 0;
            int ret = Focas1.cnc_allclibhndl3(IP, Convert.ToUInt16(port), 1, out FlibHndl);
            if (ret == Focas1.EW_OK)//建立通讯
            {
                Focas1.ODBPRO buf2;
                buf2 = new Focas1.ODBPRO();
                ret = Focas1.cnc_rdprgnum(FlibHndl, buf2);
                if (ret == Focas1.EW_OK)
                {
                    Focas1.cnc_freelibhndl(FlibHndl);
                    return buf2.data.ToString().PadLeft(4, '0');
                }
                else
                {
                    Focas1.cnc_freelibhndl(FlibHndl);
                    // Failure paths free the handle too, as in the reading methods below.
                    return "error";
                }
            }
            else
            {
                return "error2";
            }
        }
        /// <summary>
        /// 主轴实际转速
        /// </summary>
        /// <param name="IP"></param>
        /// <param name="port"></param>
        /// <returns></returns>
        public string ActSpindle(string IP, string port)
        {
            // Returns buf.data from cnc_acts as a raw number; no unit or scaling is applied here.
            ushort FlibHndl = 0;
            int ret = Focas1.cnc_allclibhndl3(IP, Convert.ToUInt16(port), 1, out FlibHndl);
            if (ret == Focas1.EW_OK)
            {
                Focas1.ODBACT buf;
                buf = new Focas1.ODBACT();
                ret = Focas1.cnc_acts(FlibHndl, buf);
                if (ret == Focas1.EW_OK)
                {
                    Focas1.cnc_freelibhndl(FlibHndl);
                    return buf.data.ToString();
                }
                else
                {
                    Focas1.cnc_freelibhndl(FlibHndl);
                    return "error";
                }

            }
            else
            {
                return "error";
            }
        }
        /// <summary>
        /// 运行状态
        /// </summary>
        /// <param name="IP"></param>
        /// <param name="port"></param>
        /// <returns></returns>
        public string Status(string IP, string port)
        {
            // Status and Mode make the same cnc_statinfo call but return different fields, run
            // here and aut in Mode, as the CNC's numeric codes turned into strings.
            ushort FlibHndl = 0;
            int ret = Focas1.cnc_allclibhndl3(IP, Convert.ToUInt16(port), 1, out FlibHndl);
            if (ret == Focas1.EW_OK)
            {
                Focas1.ODBST buf;
                buf = new Focas1.ODBST();
                ret = Focas1.cnc_statinfo(FlibHndl, buf);
                if (ret == Focas1.EW_OK)
                {
                    Focas1.cnc_freelibhndl(FlibHndl);
                    return buf.run.ToString();
                }
                else
                {
                    Focas1.cnc_freelibhndl(FlibHndl);
                    return "error";
                }
            }
            else
            {
                return "error";
            }
        }
        /// <summary>
        /// 模式
        /// </summary>
        /// <param name="IP"></param>
        /// <param name="port"></param>
        /// <returns></returns>
        public string Mode(string IP, string port)
        {
            // Each call opens its own connection, so reading both Status and Mode costs two
            // connections.
            ushort FlibHndl = 0;
            int ret = Focas1.cnc_allclibhndl3(IP, Convert.ToUInt16(port), 1, out FlibHndl);
            if (ret == Focas1.EW_OK)
            {
                Focas1.ODBST buf;
                buf = new Focas1.ODBST();
                ret = Focas1.cnc_statinfo(FlibHndl, buf);
                if (ret == Focas1.EW_OK)
                {
                    Focas1.cnc_freelibhndl(FlibHndl);
                    return buf.aut.ToString();
                }
                else
                {
                    Focas1.cnc_freelibhndl(FlibHndl);
                    return "error";
                }
            }
            else
            {
                return "error";
            }
        }
        /// <summary>
        /// 急停状态
        /// </summary>
        /// <param name="IP"></param>
        /// <param name="port"></param>
        /// <returns></returns>
        public string EMG(string IP, string port)
        {
            ushort FlibHndl = 0;
            int ret = Focas1.cnc_allclibhndl3(IP, Convert.ToUInt16(port), 1, out FlibHndl);
            if (ret == Focas1.EW_OK)
            {
                Focas1.IODBPMC0 buf;
                buf = new Focas1.IODBPMC0();
                // Reads PMC type 0 (G in pmcAddress) as bytes, over addresses 7 to 12, with a
                // length of 14, which is 8 header bytes plus 6 data bytes. data[1] is therefore
                // address 8.
                ret = Focas1.pmc_rdpmcrng(FlibHndl, 0, 0, 7, 12, 14, buf);
                if (ret == Focas1.EW_OK)
                {
                    Focas1.cnc_freelibhndl(FlibHndl);
                    byte[] data = buf.cdata;
                    // data[1] becomes two uppercase hex digits, and the lowest bit of the high
                    // digit, bit 4 of the byte, decides the result. For 0x10 the high digit "1" is
                    // binary "0001", so the method returns "1"; for 0xE0 the digit "E" is "1110",
                    // so it returns "0".
                    string data2 = Convert.ToString(data[1], 16).PadLeft(2, '0').ToUpper();
                    // The high digit is parsed as hex, so bytes from 0xA0 work too.
                    string data3 = Convert.ToString(Convert.ToInt32(data2.Substring(0, 1), 16), 2).PadLeft(4, '0').Substring(3, 1);
                    if (data3 == "1")
                        return "1";
                    else
                        return "0";
                }
                else
                {
                    Focas1.cnc_freelibhndl(FlibHndl);
                    return "error";
                }
            }
            else
            {
                return "error";
            }
        }
        /// <summary>
        /// 循环倍率
        /// </summary>
        /// <param name="IP"></param>
        /// <param name="port"></param>
        /// <returns></returns>
        public string ActFeed(string IP, string port)
        {
            ushort FlibHndl = 0;
            int ret = Focas1.cnc_allclibhndl3(IP, Convert.ToUInt16(port), 1, out FlibHndl);
            if (ret == Focas1.EW_OK)
            {
                Focas1.IODBPMC0 buf;
                buf = new Focas1.IODBPMC0();

                // Type 0 (G), data type 1, addresses 12 to 13, length 10 (8 plus 2 bytes); only
                // cdata[0] is used.
                ret = Focas1.pmc_rdpmcrng(FlibHndl, 0, 1, 12, 13, 10, buf);
                if (ret == Focas1.EW_OK)
                {
                    Focas1.cnc_freelibhndl(FlibHndl);
                    // The result is 100 - (byte - 155), which equals 255 - byte: a byte of 155
                    // gives "100", and 135 gives "120".
                    return (100 - (buf.cdata[0] - 155)).ToString();
                }
                else
                {
                    Focas1.cnc_freelibhndl(FlibHndl);
                    return "error";
                }
            }
            else
            {
                return "error";
            }

        }
        /// <summary>
        /// NC1的X轴工作负载
        /// </summary>
        /// <param name="IP"></param>
        /// <param name="port"></param>
        /// <returns></returns>
        public string ServoLoadX(string IP, string port)
        {
            ushort FlibHndl = 0;
            int ret = Focas1.cnc_allclibhndl3(IP, Convert.ToUInt16(port), 1, out FlibHndl);
            if (ret == Focas1.EW_OK)
            {
                Focas1.ODBSVLOAD buf;
                buf = new Focas1.ODBSVLOAD();
                // axisNum is passed by ref as the number of axes to read, 6 here.
                short axisNum = 6;
                ret = Focas1.cnc_rdsvmeter(FlibHndl, ref axisNum, buf);
                if (ret == Focas1.EW_OK)
                {
                    Focas1.cnc_freelibhndl(FlibHndl);
                    // Returns the raw data of svload1 with no scaling. ServoLoadY and ServoLoadZ
                    // repeat this whole read, connection included, for svload2 and svload3.
                    return buf.svload1.data.ToString();
                }
                else
                {
                    Focas1.cnc_freelibhndl(FlibHndl);
                    return "error";
                }
            }
            else
            {
                return "error";
            }

        }
        /// <summary>
        /// NC1的Y轴工作负载
        /// </summary>
        /// <param name="IP"></param>
        /// <param name="port"></param>
        /// <returns></returns>
        public string ServoLoadY(string IP, string port)
        {
            ushort FlibHndl = 0;
            int ret = Focas1.cnc_allclibhndl3(IP, Convert.ToUInt16(port), 1, out FlibHndl);
            if (ret == Focas1.EW_OK)
            {
                Focas1.ODBSVLOAD buf;
                buf = new Focas1.ODBSVLOAD();
                short axisNum = 6;
                ret = Focas1.cnc_rdsvmeter(FlibHndl, ref axisNum, buf);
                if (ret == Focas1.EW_OK)
                {
                    Focas1.cnc_freelibhndl(FlibHndl);
                    // Same read as ServoLoadX, but with svload2, so getting all three loads takes
                    // three separate connections.
                    return buf.svload2.data.ToString();
                }
                else
                {
                    Focas1.cnc_freelibhndl(FlibHndl);
                    return "error";
                }
            }
            else
            {
                return "error";
            }

        }
        /// <summary>
        /// NC1的Z轴工作负载
        /// </summary>
        /// <param name="IP"></param>
        /// <param name="port"></param>
        /// <returns></returns>
        public string ServoLoadZ(string IP, string port)
        {

            ushort FlibHndl = 0;
            int ret = Focas1.cnc_allclibhndl3(IP, Convert.ToUInt16(port), 1, out FlibHndl);
            if (ret == Focas1.EW_OK)
            {
                Focas1.ODBSVLOAD buf;
                buf = new Focas1.ODBSVLOAD();
                short axisNum = 6;
                ret = Focas1.cnc_rdsvmeter(FlibHndl, ref axisNum, buf);
                if (ret == Focas1.EW_OK)
                {
                    Focas1.cnc_freelibhndl(FlibHndl);
                    // Same read once more, with svload3.
                    return buf.svload3.data.ToString();
                }
                else
                {
                    Focas1.cnc_freelibhndl(FlibHndl);
                    return "error";
                }
            }
            else
            {
                return "error";
            }
        }
        /// <summary>
        /// 累计上电时间
        /// </summary>
        /// <param name="IP"></param>
        /// <param name="port"></param>
        /// <returns></returns>
        public string PowerOnTime(string IP, string port)
        {
            ushort FlibHndl = 0;
            int ret = Focas1.cnc_allclibhndl3(IP, Convert.ToUInt16(port), 1, out FlibHndl);
            if (ret == Focas1.EW_OK)
            {
                Focas1.IODBPSD_1 buf;
                buf = new Focas1.IODBPSD_1();
                // Reads CNC parameter 6750 for axis 0 with a length of 8 and returns its ldata
                // unchanged.
                ret = Focas1.cnc_rdparam(FlibHndl, 6750, 0, 8, buf);
                if (ret == Focas1.EW_OK)
                {
                    Focas1.cnc_freelibhndl(FlibHndl);
                    return buf.ldata.ToString();


                }
                else
                {
                    Focas1.cnc_freelibhndl(FlibHndl);
                    return "error";
                }
            }
            else
            {
                return "error";
            }
        }
        /// <summary>
        /// 累计切削时间
        /// </summary>
        /// <param name="IP"></param>
        /// <param name="port"></param>
        /// <returns></returns>
        public string AccumulateCuttingTime(string IP, string port)
        {
            ushort FlibHndl = 0;
            int ret = Focas1.cnc_allclibhndl3(IP, Convert.ToUInt16(port), 1, out FlibHndl);
            if (ret == Focas1.EW_OK)
            {
                Focas1.IODBPSD_1 buf;
                buf = new Focas1.IODBPSD_1();
                // Same read as PowerOnTime, but for parameter 6754.
                ret = Focas1.cnc_rdparam(FlibHndl, 6754, 0, 8, buf);
                if (ret == Focas1.EW_OK)
                {
                    Focas1.cnc_freelibhndl(FlibHndl);
                    return buf.ldata.ToString();


                }
                else
                {
                    Focas1.cnc_freelibhndl(FlibHndl);
                    return "error";
                }
            }
            else
            {
                return "error";
            }
        }
        /// <summary>
        /// 循环切削时间
        /// </summary>
        /// <param name="IP"></param>
        /// <param name="port"></param>
        /// <returns></returns>
        public string CuttingTimePerCycle(string IP, string port)
        {
            ushort FlibHndl = 0;
            int ret = Focas1.cnc_allclibhndl3(IP, Convert.ToUInt16(port), 1, out FlibHndl);
            if (ret == Focas1.EW_OK)
            {
                Focas1.IODBPSD_1 buf;
                buf = new Focas1.IODBPSD_1();
                int data2, data1;
                data1 = 0;
                data2 = 0;
                // Parameters 6757 and 6758 are read into the same buffer, so data1 must be copied
                // out before the second read overwrites buf.
                ret = Focas1.cnc_rdparam(FlibHndl, 6757, 0, 8, buf);
                if (ret == Focas1.EW_OK)
                {

                    data1 = buf.ldata;
                    ret = Focas1.cnc_rdparam(FlibHndl, 6758, 0, 8, buf);
                    if (ret == Focas1.EW_OK)
                    {

                        data2 = buf.ldata;
                        Focas1.cnc_freelibhndl(FlibHndl);
                        // The two values are combined as data2 * 60000 + data1 in int arithmetic:
                        // data2 2 and data1 1500 give 121500, and data2 above 35791 wraps past
                        // int.MaxValue.
                        return ((data2 * 60 * 1000) + data1).ToString();
                    }
                    else
                    {
                        Focas1.cnc_freelibhndl(FlibHndl);
                        return "error";
                    }
                }
                else
                {
                    Focas1.cnc_freelibhndl(FlibHndl);
                    return "error";
                }
            }
            else
            {
                return "error";
            }
        }
        /// <summary>
        /// 工作时间
        /// </summary>
        /// <param name="IP"></param>
        /// <param name="port"></param>
        /// <returns></returns>
        public string WorkTime(string IP, string port)
        {
            ushort FlibHndl = 0;
            int ret = Focas1.cnc_allclibhndl3(IP, Convert.ToUInt16(port), 1, out FlibHndl);
            if (ret == Focas1.EW_OK)
            {
                Focas1.IODBPSD_1 buf;
                buf = new Focas1.IODBPSD_1();
                // Unlike the other parameter reads, this one passes axis -1; ldata is returned
                // unchanged.
                ret = Focas1.cnc_rdparam(FlibHndl, 6752, -1, 8, buf);
                if (ret == Focas1.EW_OK)
                {
                    Focas1.cnc_freelibhndl(FlibHndl);
                    return (buf.ldata).ToString();


                }
                else
                {
                    Focas1.cnc_freelibhndl(FlibHndl);
                    return "error";
                }
            }
            else
            {
                return "error";
            }

        }
        /// <summary>
        /// 加工计数
        /// </summary>
        /// <param name="IP"></param>
        /// <param name="port"></param>
        /// <returns></returns>
        public string Part_Count(string IP, string port)
        {
            ushort FlibHndl = 0;
            int ret = Focas1.cnc_allclibhndl3(IP, Convert.ToUInt16(port), 1, out FlibHndl);
            if (ret == Focas1.EW_OK)
            {
                Focas1.IODBPSD_1 buf;
                buf = new Focas1.IODBPSD_1();
                // Reads parameter 6712 for axis 0 with a length of 8; ldata is returned unchanged.
                ret = Focas1.cnc_rdparam(FlibHndl, 6712, 0, 8, buf);
                if (ret == Focas1.EW_OK)
                {
                    Focas1.cnc_freelibhndl(FlibHndl);
                    return (buf.ldata).ToString();


                }
                else
                {
                    Focas1.cnc_freelibhndl(FlibHndl);
                    return "error";
                }
            }
            else
            {
                return "error";
            }
        }

        /// <summary>
        /// 当前刀号
        /// </summary>
        /// <param name="IP"></param>
        /// <param name="port"></param>
        /// <returns></returns>
        public string ToolNo(string IP, string port)
        {
            ushort FlibHndl = 0;
            int ret = Focas1.cnc_allclibhndl3(IP, Convert.ToUInt16(port), 1, out FlibHndl);
            if (ret == Focas1.EW_OK)//建立通讯
            {
                Focas1.ODBM macro = new Focas1.ODBM();
                // Reads macro variable 523 with a length of 10 into an ODBM and scales it by
                // 10^-dec_val without truncating: mcr_val 5000 with dec_val 3 gives "5", and 12345
                // with 2 gives "123.45".
                int ret1 = Focas1.cnc_rdmacro(FlibHndl, 523, 10, macro);
                if (ret1 == Focas1.EW_OK)
                {
                    Focas1.cnc_freelibhndl(FlibHndl);
                    return (macro.mcr_val * Math.Pow(10, -macro.dec_val)).ToString();
                }
                else
                {
                    Focas1.cnc_freelibhndl(FlibHndl);
                    return "error";
                }

            }
            else
            {
                return "error";
            }
        }
        /// <summary>
        /// 刀寿命
        /// </summary>
        /// <param name="IP"></param>
        /// <param name="port"></param>
        /// <returns></returns>
        public List<Tool> ToolLife(string IP, string port)
        {
            // A failed connection returns an empty list. Otherwise the list gets one Tool with
            // number and targetLife filled and all other properties null.
            ushort FlibHndl = 0;
            int ret = Focas1.cnc_allclibhndl3(IP, Convert.ToUInt16(port), 1, out FlibHndl);
            List<Tool> toolList = new List<Tool>();
            Tool toolInfo = new Tool();
            if (ret == Focas1.EW_OK)
            {
                Focas1.ODBTLIFE5 tlgrup = new Focas1.ODBTLIFE5();//读组号
                Focas1.ODBTLIFE2 grpCount = new Focas1.ODBTLIFE2();
                Focas1.ODBTLIFE3 life1 = new Focas1.ODBTLIFE3();
                Focas1.ODBTG count = new Focas1.ODBTG();
                Focas1.ODBUSEGRP data = new Focas1.ODBUSEGRP();
                // Only group index 2 is read, so the list holds at most one tool. The return codes
                // of the calls below are ignored.
                int grpIndex = 2;

                //读取组号
                Focas1.cnc_rdgrpid2(FlibHndl, grpIndex, tlgrup);
                int grpId = tlgrup.data;
                Focas1.cnc_rdngrp(FANUC.Fanuc.h, grpCount);      /* Read the number of tool group */
                // Convert.ToInt16 throws if the group id read above exceeds the short range.
                short grp_no = Convert.ToInt16(grpId);

                //读组号内的信息
                Focas1.cnc_rdntool(FlibHndl, grp_no, life1);
                // Each later call writes into life1 again, so each value is taken before the next
                // call.
                toolInfo.number = life1.data.ToString();
                //读取刀信寿命
                Focas1.cnc_rdlife(FlibHndl, grp_no, life1);
                toolInfo.targetLife = life1.data.ToString();
                //读取刀寿命
                Focas1.cnc_rdcount(FlibHndl, grp_no, life1);

                //读取寿命计数方式
                Focas1.cnc_rdtoolgrp(FlibHndl, 2, 40, count);

                //读取状态
                Focas1.cnc_rdtlusegrp(FlibHndl, data);

                if (ret == Focas1.EW_OK)//建立通讯
                {
                    Focas1.cnc_freelibhndl(FlibHndl);
                    toolList.Add(toolInfo);
                    return toolList;

                }
                else
                {
                    return toolList;
                }
            }
            else
            {
                return toolList;
            }
        }

        /// <summary>
        /// Builds an address string from a type number and an address, the reverse of WriterPmc's
        /// parsing: (5, 372) gives "R0372". Types outside 0 to 9 give the letter "n", and addresses
        /// above 9999 keep all their digits.
        /// </summary>
        public string getpmcadd(short a, ushort b)
        {
            string pmc = "";
            switch (a)
            {
                case 0:
                    pmc = "G";
                    break;
                case 1:
                    pmc = "F";
                    break;
                case 2:
                    pmc = "Y";
                    break;
                case 3:
                    pmc = "X";
                    break;
                case 4:
                    pmc = "A";
                    break;
                case 5:
                    pmc = "R";
                    break;
                case 6:
                    pmc = "T";
                    break;
                case 7:
                    pmc = "K";
                    break;
                case 8:
                    pmc = "C";
                    break;
                case 9:
                    pmc = "D";
                    break;
                default:
                    pmc = "n";
                    break;
            }
            string pmc2 = b.ToString().PadLeft(4, '0');
            return pmc + pmc2;

        }
        /// <summary>
        /// 报警信息
        /// </summary>
        /// <param name="IP"></param>
        /// <param name="port"></param>
        /// <returns></returns>
        public List<AlmInfo> AlmMsg(string IP, string port, out string IsAlarm)
        {
            List<AlmInfo> list_alm = new List<AlmInfo>();
            // IsAlarm starts as "0" and is set to "1" only when the CNC reports at least one
            // message.
            IsAlarm = "0";
            ushort FlibHndl = 0;
            int ret = Focas1.cnc_allclibhndl3(IP, Convert.ToUInt16(port), 1, out FlibHndl);
            if (ret == Focas1.EW_OK)
            {
                short type = -1;
                // number is passed by ref: up to 11 messages are asked for, and after the call it
                // holds how many came back.
                short number = 11;
                Focas1.ODBALMMSG buf = new Focas1.ODBALMMSG();
                ret = Focas1.cnc_rdalmmsg(FlibHndl, type, ref number, buf);
                // The messages sit in the numbered fields msg1, msg2 and so on of buf, so they are
                // reached by name through reflection. Each one's alm_no and alm_msg are read the
                // same way.
                Type Info = buf.GetType();
                if (ret == Focas1.EW_OK)
                {
                    if (number > 0)//判断是否有报警
                    {
                        IsAlarm = "1";
                        // i runs from 0 to number - 1 and reads field msg(i + 1).
                        for (int i = 0; i <= number - 1; i++)
                        {
                            string data = "msg";
                            data += (i + 1).ToString();
                            object img = Info.GetField(data).GetValue(buf);
                            Type Info2 = img.GetType();//对象
                            // Entries with an empty message are skipped, so IsAlarm can be "1"
                            // while the list is empty.
                            if (Info2.GetField("alm_msg").GetValue(img).ToString() != "")
                            {
                                AlmInfo almInfo = new AlmInfo();
                                almInfo.no = Info2.GetField("alm_no").GetValue(img).ToString();
                                almInfo.msg = Info2.GetField("alm_msg").GetValue(img).ToString();
                                list_alm.Add(almInfo);
                            }
                        }
                        Focas1.cnc_freelibhndl(FlibHndl);
                        return list_alm;
                    }
                    else
                    {
                        // When there are no alarms, the list holds one placeholder entry with no
                        // "0". On a read failure the same placeholder is returned.
                        IsAlarm = "0";
                        AlmInfo almInfo = new AlmInfo();
                        almInfo.no = "0";
                        almInfo.msg = "无报警";
                        list_alm.Add(almInfo);
                        Focas1.cnc_freelibhndl(FlibHndl);
                        return list_alm;
                    }
                }
                else
                {
                    IsAlarm = "0";
                    AlmInfo almInfo = new AlmInfo();
                    almInfo.no = "0";
                    almInfo.msg = "无报警";
                    list_alm.Add(almInfo);
                    Focas1.cnc_freelibhndl(FlibHndl);
                    return list_alm;
                }
            }
            else
            {
                // A failed connection returns an empty list with IsAlarm "0", unlike the
                // placeholder entry of the other no-alarm paths.
                return list_alm;
            }
        }
        /// <summary>
        /// One alarm as strings: its number and its message text.
        /// </summary>
        public class AlmInfo
        {
            public string no { get; set; }
            public string msg { get; set; }
        }

        /// <summary>
        /// NC程序列表
        /// </summary>
        /// <param name="IP"></param>
        /// <param name="port"></param>
        /// <returns></returns>
        public List<NcInfo> NcList(string IP, string port)
        {
            // Lists programs in pages. number is passed by ref as how many to read, starting at
            // 10, and comes back as the count actually read. number1 is the program number to
            // start from and is advanced after each page.
            Focas1.PRGDIR2 nc = new Focas1.PRGDIR2();  //NC程序结构体
            short type = 2;     //O   未知程序
            short number = 10;  //NC程序个数
            short number1 = 0;  //第几个NC程序
            List<NcInfo> ncInfo = new List<NcInfo>();
            ushort FlibHndl = 0;
            int ret = Focas1.cnc_allclibhndl3(IP, Convert.ToUInt16(port), 1, out FlibHndl);
            if (ret == Focas1.EW_OK)
            {
                // Pages are read until a call fails or returns 0 programs. Any failure ends the
                // listing, and the programs gathered so far are returned.
                do
                {
                    ret = Focas1.cnc_rdprogdir2(FlibHndl, type, ref number1, ref number, nc);
                    if (ret == Focas1.EW_OK)
                    {
                        string data1 = "dir";
                        string data2 = "number";
                        string data3 = "length";
                        string data4 = "comment";
                        int count = 0;
                        if (ret == Focas1.EW_OK)
                        {
                            Type Info = nc.GetType();
                            // Fields dir1 to dirN of nc are read by reflection, and each one gives
                            // a number, a length and a comment.
                            for (int i = 1; i < number + 1; i++)
                            {
                                data1 = "dir" + i.ToString();//取得一个NC程序
                                System.Reflection.FieldInfo data = Info.GetField(data1);
                                object img = data.GetValue(nc);
                                Type Info2 = img.GetType();//单个NC信息
                                // A program number of 12 becomes "O0012".
                                string NC_Name = "O" + Info2.GetField(data2).GetValue(img).ToString().PadLeft(4, '0');
                                double length = Convert.ToDouble(Info2.GetField(data3).GetValue(img).ToString());
                                // 单位：1K   1024  2K=1M
                                length = length / 1024 + 0.5;
                                // The length is in bytes and is rounded to the nearest KB with a
                                // minimum of 1: 3000 gives 3.43 and so 3, while 100 gives 0.60,
                                // which is raised to 1.10 and so gives 1.
                                if (length < 1)
                                    length += 0.5;
                                string NC_Length = ((int)length).ToString();
                                // count keeps the number of the last program on the page, and
                                // number1 = count + 1 makes the next call start just after it.
                                count = Convert.ToInt32(NC_Name.Remove(0, 1));
                                string NC_Comment = Info2.GetField(data4).GetValue(img).ToString();
                                NcInfo info = new NcInfo()
                                {
                                    no = NC_Name,
                                    lentgh = NC_Length,
                                    comment = NC_Comment
                                };
                                ncInfo.Add(info);

                            }
                            number1 = (short)(count + 1);
                        }
                    }
                } while (ret == Focas1.EW_OK && number != 0);
                Focas1.cnc_freelibhndl(FlibHndl);
            }
            return ncInfo;


        }
        /// <summary>
        /// One program entry: a name such as "O0012", the size in KB as text in lentgh, and the
        /// comment read from the CNC.
        /// </summary>
        public class NcInfo
        {
            public string no { get; set; }
            public string lentgh { get; set; }
            public string comment { get; set; }
        }
        /// <summary>
        /// 刀具信息
        /// </summary>
        public class Tool
        {
            /// <summary>
            /// Holds one tool's data as strings; ToolLife fills only number and targetLife.
            /// </summary>
            public string number { get; set; }
            public string name { get; set; }
            public string warnLife { get; set; }
            public string targetLife { get; set; }
            public string workPiece { get; set; }
            public string workPieceWarn { get; set; }
            public string workPieceTarget { get; set; }
            public string wear { get; set; }
            public string wearWarn { get; set; }
            public string wearTarget { get; set; }
            public string sisterNo { get; set; }
            public string toolEdgeNo { get; set; }
            public string toolPosition { get; set; }
            public string toolRadius { get; set; }
        }


    }
}
