// Stand-in for FANUC's FOCAS library (Fanuc.Focas1) and the controller behind it: a simulated
// FANUC per IP and port with parameters, run state and mode, PMC areas, servo loads, spindle
// speed, macro variables, alarms, programs, the main program, tool groups, work offsets and the
// number of handles it gives out at once (MaxConnections, default 5). Only
// the calls, structures and EW_ codes that ConDevice uses are here. The machines come from
// machines.json ("Fanuc", keyed "ip:port"); a test may add its own to SimulatedFanuc.Machines.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Fanuc
{
    public class SimulatedFanuc
    {
        public static Dictionary<string, SimulatedFanuc> Machines { get; } = SimulatedMachines.Load<SimulatedFanuc>("Fanuc");

        public Dictionary<short, int> Parameters { get; set; } = new Dictionary<short, int>();
        public short Run { get; set; }
        public short Aut { get; set; }
        /// <summary>PMC bytes by area type (0 G, 1 F, 2 Y, 3 X, 4 A, 5 R, 6 T, 7 K, 8 C, 9 D) and address.</summary>
        public Dictionary<short, Dictionary<int, byte>> Pmc { get; set; } = new Dictionary<short, Dictionary<int, byte>>();
        public int[] ServoLoads { get; set; } = new int[0];
        public int SpindleSpeed { get; set; }
        /// <summary>Macro variables as [value without point, decimal places]; a missing one is empty.</summary>
        public Dictionary<short, int[]> Macros { get; set; } = new Dictionary<short, int[]>();
        public List<Alarm> Alarms { get; set; } = new List<Alarm>();
        /// <summary>Program texts by full path, e.g. "//CNC_MEM/USER/PATH1/O1234".</summary>
        public Dictionary<string, string> Programs { get; set; } = new Dictionary<string, string>();
        public string MainProgram { get; set; }
        public List<ToolGroup> ToolGroups { get; set; } = new List<ToolGroup>();
        /// <summary>Work offsets by offset number, one value per axis.</summary>
        public Dictionary<short, int[]> WorkOffsets { get; set; } = new Dictionary<short, int[]>();
        /// <summary>How many handles the controller gives out at once; one more is refused.</summary>
        public int MaxConnections { get; set; } = 5;
    }

    public class Alarm
    {
        public int No { get; set; }
        public string Msg { get; set; }
    }

    public class ToolGroup
    {
        public int Number { get; set; }
        public int Tools { get; set; }
        public int Life { get; set; }
        public int Count { get; set; }
    }

    public static class Focas1
    {
        /// <summary>
        /// These values differ from FOCAS, where EW_FUNC is 1, EW_NUMBER 3, EW_DATA 5, EW_PROT 7
        /// and EW_BUFFER 10, so the codes that reach error messages are not the ones a real
        /// controller gives.
        /// </summary>
        public const short EW_OK = 0, EW_NUMBER = 1, EW_LENGTH = 2, EW_DATA = 3, EW_PROT = 4, EW_FUNC = 5, EW_BUFFER = 6;
        /// <summary>
        /// In FOCAS, EW_HANDLE is -8 and EW_SOCKET is -16, not -1 and -2 as in this stub.
        /// </summary>
        public const short EW_HANDLE = -1, EW_SOCKET = -2;
        /// <summary>The most characters cnc_download4 takes in one call.</summary>
        public const int DownloadPiece = 1024;

        private class Handle
        {
            public SimulatedFanuc Machine;
            public string Folder;
            public StringBuilder Text;
        }

        private static readonly Dictionary<ushort, Handle> handles = new Dictionary<ushort, Handle>();
        private static ushort lastHandle;

        private static Handle Find(ushort h)
        {
            lock (handles) return handles.TryGetValue(h, out var handle) ? handle : null;
        }

        /// <summary>Runs the call on the handle's machine, one call at a time per machine.</summary>
        private static short With(ushort h, Func<SimulatedFanuc, short> call)
        {
            var m = Find(h)?.Machine;
            if (m == null) return EW_HANDLE;
            lock (m) return call(m);
        }

        private static short ProgramNumber(string path)
        {
            short.TryParse(path?.Substring(path.LastIndexOf('/') + 2), out short number);
            return number;
        }

        private static ToolGroup Group(SimulatedFanuc m, short number) => m.ToolGroups.FirstOrDefault(g => g.Number == number);

        private static short Life(SimulatedFanuc m, short number, ODBTLIFE3 buf, Func<ToolGroup, int> value)
        {
            var group = Group(m, number);
            if (group == null) return EW_NUMBER;
            buf.data = value(group);
            return EW_OK;
        }

        /// <summary>
        /// The timeout argument is ignored in this stub. FOCAS instead waits up to that many
        /// seconds for the connection.
        /// </summary>
        public static short cnc_allclibhndl3(string ip, ushort port, int timeout, out ushort FlibHndl)
        {
            FlibHndl = 0;
            if (!SimulatedFanuc.Machines.TryGetValue(ip + ":" + port, out var m)) return EW_SOCKET;
            lock (handles)
            {
                if (handles.Values.Count(h => h.Machine == m) >= m.MaxConnections) return EW_SOCKET;
                FlibHndl = lastHandle = (ushort)(lastHandle % ushort.MaxValue + 1);
                handles[FlibHndl] = new Handle { Machine = m };
            }
            return EW_OK;
        }

        public static short cnc_freelibhndl(ushort FlibHndl)
        {
            lock (handles) return handles.Remove(FlibHndl) ? EW_OK : EW_HANDLE;
        }

        public static short cnc_statinfo(ushort FlibHndl, ODBST buf) => With(FlibHndl, m =>
        {
            buf.run = m.Run;
            buf.aut = m.Aut;
            return EW_OK;
        });

        public static short cnc_acts(ushort FlibHndl, ODBACT buf) => With(FlibHndl, m =>
        {
            buf.data = m.SpindleSpeed;
            return EW_OK;
        });

        public static short cnc_rdprgnum(ushort FlibHndl, ODBPRO buf) => With(FlibHndl, m =>
        {
            buf.data = ProgramNumber(m.MainProgram);
            return EW_OK;
        });

        /// <summary>
        /// In this stub, axis and length are ignored and the value always goes to ldata. FOCAS
        /// reads per axis and fills the field that matches the parameter's data type.
        /// </summary>
        public static short cnc_rdparam(ushort FlibHndl, short number, short axis, short length, IODBPSD_1 buf) => With(FlibHndl, m =>
        {
            if (!m.Parameters.TryGetValue(number, out int value)) return EW_NUMBER;
            buf.ldata = value;
            return EW_OK;
        });

        public static short cnc_rdsvmeter(ushort FlibHndl, ref short axes, ODBSVLOAD buf)
        {
            var m = Find(FlibHndl)?.Machine;
            if (m == null) return EW_HANDLE;
            axes = (short)Math.Min(axes, m.ServoLoads.Length);
            int[] loads = m.ServoLoads.Take(axes).Concat(new int[3]).ToArray();
            buf.svload1.data = loads[0];
            buf.svload2.data = loads[1];
            buf.svload3.data = loads[2];
            return EW_OK;
        }

        private static int[] Macro(SimulatedFanuc m, short number) => m.Macros.TryGetValue(number, out int[] value) ? value : new[] { 0, -1 };

        public static short cnc_rdmacro(ushort FlibHndl, short number, short length, ODBM buf) => With(FlibHndl, m =>
        {
            int[] value = Macro(m, number);
            buf.mcr_val = value[0];
            buf.dec_val = (short)value[1];
            return EW_OK;
        });

        /// <summary>
        /// In this stub only the variable s_number is read, and only into data1. FOCAS fills one
        /// entry for each variable from s_number to e_number.
        /// </summary>
        public static short cnc_rdmacror(ushort FlibHndl, short s_number, short e_number, short length, IODBMR buf) => With(FlibHndl, m =>
        {
            int[] value = Macro(m, s_number);
            buf.datano_s = s_number;
            buf.datano_e = e_number;
            buf.data.data1 = new IODBMR_data { mcr_val = value[0], dec_val = (short)value[1] };
            return EW_OK;
        });

        /// <summary>Writes the first value of buf to the macro variable number.</summary>
        public static short cnc_wrmacror(ushort FlibHndl, short number, IODBMR buf) => With(FlibHndl, m =>
        {
            m.Macros[number] = new int[] { buf.data.data1.mcr_val, buf.data.data1.dec_val };
            return EW_OK;
        });

        /// <summary>Reads the bytes from s_number to e_number of an area; length is 8 plus that count.</summary>
        public static short pmc_rdpmcrng(ushort FlibHndl, short adr_type, short data_type, ushort s_number, ushort e_number, ushort length, IODBPMC0 buf) => With(FlibHndl, m =>
        {
            if (e_number < s_number || length < 8 + e_number - s_number + 1) return EW_LENGTH;
            m.Pmc.TryGetValue(adr_type, out var area);
            buf.type_a = adr_type;
            buf.type_d = data_type;
            buf.datano_s = (short)s_number;
            buf.datano_e = (short)e_number;
            buf.cdata = Enumerable.Range(s_number, e_number - s_number + 1).Select(a => area != null && area.TryGetValue(a, out byte b) ? b : (byte)0).ToArray();
            return EW_OK;
        });

        public static short pmc_wrpmcrng(ushort FlibHndl, ushort length, IODBPMC0 buf) => With(FlibHndl, m =>
        {
            int count = buf.datano_e - buf.datano_s + 1;
            if (count < 1 || length < 8 + count || buf.cdata == null || buf.cdata.Length < count) return EW_LENGTH;
            if (!m.Pmc.ContainsKey(buf.type_a)) m.Pmc[buf.type_a] = new Dictionary<int, byte>();
            for (int i = 0; i < count; i++) m.Pmc[buf.type_a][buf.datano_s + i] = buf.cdata[i];
            return EW_OK;
        });

        public static short cnc_rdzofsr(ushort FlibHndl, short s_number, short axis, short e_number, short length, IODBZOR buf) => With(FlibHndl, m =>
        {
            var numbers = Enumerable.Range(s_number, Math.Max(0, e_number - s_number + 1)).Select(n => (short)n).ToList();
            if (numbers.Count == 0 || numbers.Any(n => !m.WorkOffsets.ContainsKey(n) || axis < 1 || axis > m.WorkOffsets[n].Length)) return EW_NUMBER;
            buf.data = numbers.Select(n => m.WorkOffsets[n][axis - 1]).ToArray();
            return EW_OK;
        });

        /// <summary>
        /// In this stub, type is ignored and alarms are listed regardless of type. FOCAS returns
        /// only the alarm type asked for, with -1 meaning all types.
        /// </summary>
        public static short cnc_rdalmmsg(ushort FlibHndl, short type, ref short number, ODBALMMSG buf)
        {
            var m = Find(FlibHndl)?.Machine;
            if (m == null) return EW_HANDLE;
            number = (short)Math.Min(Math.Min((int)number, ODBALMMSG.Size), m.Alarms.Count);
            for (int i = 0; i < number; i++)
                typeof(ODBALMMSG).GetField("msg" + (i + 1)).SetValue(buf, new ODBALMMSG_data { alm_no = m.Alarms[i].No, alm_msg = m.Alarms[i].Msg });
            return EW_OK;
        }

        /// <summary>Lists up to number programs, by program number from top on.</summary>
        public static short cnc_rdprogdir2(ushort FlibHndl, short type, ref short top, ref short number, PRGDIR2 buf)
        {
            var m = Find(FlibHndl)?.Machine;
            if (m == null) return EW_HANDLE;
            // Program numbers run from O1 to O9999, so a start beyond them is refused.
            if (top < 0 || top > 9999) return EW_NUMBER;
            short from = top;
            var dirs = m.Programs.Select(p => new PRGDIR2_data { number = ProgramNumber(p.Key), length = p.Value.Length, comment = Regex.Match(p.Value, @"\(([^)]*)\)").Groups[1].Value })
                .Where(d => d.number >= from).OrderBy(d => d.number).Take(Math.Min((int)number, PRGDIR2.Size)).ToList();
            number = (short)dirs.Count;
            for (int i = 0; i < dirs.Count; i++)
                typeof(PRGDIR2).GetField("dir" + (i + 1)).SetValue(buf, dirs[i]);
            return EW_OK;
        }

        /// <summary>Reads the entry req_num (from 0) of the folder: a program (data_kind 1) or a sub folder (0).</summary>
        public static short cnc_rdpdf_alldir(ushort FlibHndl, ref short req, IDBPDFADIR input, ODBPDFADIR output)
        {
            var m = Find(FlibHndl)?.Machine;
            if (m == null) return EW_HANDLE;
            var entries = m.Programs.Keys.Where(p => p.StartsWith(input.path)).Select(p => p.Substring(input.path.Length))
                .Select(p => p.Contains("/") ? p.Substring(0, p.IndexOf('/') + 1) : p).Distinct().OrderBy(p => p).ToList();
            if (input.req_num < 0 || input.req_num >= entries.Count)
            {
                req = 0;
                return EW_NUMBER;
            }
            string entry = entries[input.req_num];
            output.data_kind = (short)(entry.EndsWith("/") ? 0 : 1);
            output.d_f = entry.TrimEnd('/');
            req = 1;
            return EW_OK;
        }

        public static short cnc_pdf_slctmain(ushort FlibHndl, string path) => With(FlibHndl, m =>
        {
            if (!m.Programs.ContainsKey(path)) return EW_DATA;
            m.MainProgram = path;
            return EW_OK;
        });

        /// <summary>The selected main program cannot be deleted.</summary>
        public static short cnc_pdf_del(ushort FlibHndl, string path) => With(FlibHndl, m =>
            path == m.MainProgram ? EW_PROT : m.Programs.Remove(path) ? EW_OK : EW_DATA);

        public static short cnc_dwnstart4(ushort FlibHndl, short type, string path)
        {
            var handle = Find(FlibHndl);
            if (handle == null) return EW_HANDLE;
            handle.Folder = path;
            handle.Text = new StringBuilder();
            return EW_OK;
        }

        /// <summary>Takes at most DownloadPiece characters from the start of data; length comes back as the count taken.</summary>
        public static short cnc_download4(ushort FlibHndl, ref int length, string data)
        {
            var handle = Find(FlibHndl);
            if (handle == null) return EW_HANDLE;
            if (handle.Text == null) return EW_FUNC;
            length = Math.Min(Math.Min(length, data.Length), DownloadPiece);
            handle.Text.Append(data, 0, length);
            return EW_OK;
        }

        /// <summary>Stores the downloaded text in the folder under the O-number it starts with.</summary>
        public static short cnc_dwnend4(ushort FlibHndl)
        {
            var handle = Find(FlibHndl);
            if (handle == null) return EW_HANDLE;
            if (handle.Text == null) return EW_FUNC;
            string text = handle.Text.ToString();
            handle.Text = null;
            var match = Regex.Match(text, @"^[%\s]*O(\d{1,8})");
            if (!match.Success) return EW_DATA;
            lock (handle.Machine) handle.Machine.Programs[handle.Folder + "O" + int.Parse(match.Groups[1].Value)] = text;
            return EW_OK;
        }

        /// <summary>Reads the number of the tool group at index (from 1).</summary>
        public static short cnc_rdgrpid2(ushort FlibHndl, int index, ODBTLIFE5 buf) => With(FlibHndl, m =>
        {
            if (index < 1 || index > m.ToolGroups.Count) return EW_NUMBER;
            buf.data = m.ToolGroups[index - 1].Number;
            return EW_OK;
        });

        public static short cnc_rdngrp(ushort FlibHndl, ODBTLIFE2 buf) => With(FlibHndl, m =>
        {
            buf.data = m.ToolGroups.Count;
            return EW_OK;
        });

        /// <summary>Reads the number of tools in the group.</summary>
        public static short cnc_rdntool(ushort FlibHndl, short number, ODBTLIFE3 buf) => With(FlibHndl, m => Life(m, number, buf, g => g.Tools));

        public static short cnc_rdlife(ushort FlibHndl, short number, ODBTLIFE3 buf) => With(FlibHndl, m => Life(m, number, buf, g => g.Life));

        public static short cnc_rdcount(ushort FlibHndl, short number, ODBTLIFE3 buf) => With(FlibHndl, m => Life(m, number, buf, g => g.Count));

        /// <summary>
        /// In this stub the tool group is only checked and buf stays empty. FOCAS fills buf with
        /// the group's tool data.
        /// </summary>
        public static short cnc_rdtoolgrp(ushort FlibHndl, short number, short length, ODBTG buf) => With(FlibHndl, m => Group(m, number) == null ? EW_NUMBER : EW_OK);

        /// <summary>
        /// In this stub the call always succeeds and fills nothing. FOCAS returns the tool groups
        /// in use.
        /// </summary>
        public static short cnc_rdtlusegrp(ushort FlibHndl, ODBUSEGRP buf) => With(FlibHndl, m => EW_OK);

        public class ODBST { public short aut, run; }
        public class ODBACT { public int data; }
        public class ODBPRO { public short data; }
        public class IODBPSD_1 { public int ldata; }
        public class ODBM { public int mcr_val; public short dec_val; }
        public struct IODBMR_data { public int mcr_val; public short dec_val; }
        public struct IODBMR_list { public IODBMR_data data1; }
        public class IODBMR { public short datano_s, datano_e; public IODBMR_list data; }
        public class IODBPMC0 { public short type_a, type_d, datano_s, datano_e; public byte[] cdata; }
        public struct LOADELM { public int data; }
        public class ODBSVLOAD { public LOADELM svload1, svload2, svload3; }
        public class IODBZOR { public int[] data; }
        public struct ODBALMMSG_data { public int alm_no; public string alm_msg; }
        public class ODBALMMSG
        {
            public const int Size = 10;
            public ODBALMMSG_data msg1, msg2, msg3, msg4, msg5, msg6, msg7, msg8, msg9, msg10;
        }
        public struct PRGDIR2_data { public short number; public int length; public string comment; }
        public class PRGDIR2
        {
            public const int Size = 10;
            public PRGDIR2_data dir1, dir2, dir3, dir4, dir5, dir6, dir7, dir8, dir9, dir10;
        }
        public class IDBPDFADIR { public string path; public short type, size_kind, req_num; }
        public class ODBPDFADIR { public short data_kind; public string d_f; }
        public class ODBTLIFE2 { public int data; }
        public class ODBTLIFE3 { public int data; }
        public class ODBTLIFE5 { public int data; }
        public class ODBTG { }
        public class ODBUSEGRP { }
    }
}
