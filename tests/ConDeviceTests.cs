/*
 * Drives ConDevice's FOCAS calls against a SimulatedFanuc on port 8302, built by
 * FanucServiceTests.Machine: PMC addressing and bit order, the emergency-stop bit, macro decoding,
 * program upload and listings, alarms, work offsets and the wait on R0373. xUnit makes a new
 * instance per test, so each test gets a fresh machine and device, and the "service" collection
 * keeps these tests from running in parallel with the others that share the static machine
 * registry. Some tests open their own handle with cnc_allclibhndl3 and free it with
 * cnc_freelibhndl after use.
 */
using Fanuc;
using fanuc采集;
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xunit;
using static Fanuc_HttpServer.Tests.FanucServiceTests;

namespace Fanuc_HttpServer.Tests
{
    [Collection("service")]
    public class ConDeviceTests
    {
        private readonly ConDevice device = new ConDevice();
        /// <summary>
        /// Registering replaces any machine left at this port, so each test starts from Machine's
        /// values.
        /// </summary>
        private readonly SimulatedFanuc m = Machine(8302);

        [Fact]
        public void PmcAddressesAndBitOrder()
        {
            // WriterPmc and ReadPmc take no host or port, so the static FANUC.Fanuc.h handle is
            // opened first and freed at the end.
            Focas1.cnc_allclibhndl3("127.0.0.1", 8302, 1, out FANUC.Fanuc.h);
            // "D0010" maps to area 9, byte 10, and "C3" is written as 0xC3; ReadPmc returns the
            // bits most significant first, so 0xC3 reads "11000011" and G0008's 0x10 reads
            // "00010000".
            Assert.Equal(0, device.WriterPmc("D0010", "C3"));
            Assert.Equal(0xC3, m.Pmc[9][10]);
            Assert.Equal("11000011", new string(device.ReadPmc("D0010")));
            Assert.Equal("00010000", new string(device.ReadPmc("G0008")));
            // An address without a number gives null; getpmcadd maps back, (9, 10) to "D0010" and
            // area 42 to "n0001".
            Assert.Null(device.ReadPmc("R"));
            Assert.Equal("D0010", device.getpmcadd(9, 10));
            Assert.Equal("n0001", device.getpmcadd(42, 1));
            Focas1.cnc_freelibhndl(FANUC.Fanuc.h);
        }

        [Fact]
        public void EmgReadsBit4OfG0008ForEveryByte()
        {
            // 0xB0 is 10110000 with bit 4 set, giving "1"; 0xA0 is 10100000 with bit 4 clear,
            // giving "0" although other bits are set.
            m.Pmc[0][8] = 0xB0;
            Assert.Equal("1", device.EMG("127.0.0.1", "8302"));
            m.Pmc[0][8] = 0xA0;
            Assert.Equal("0", device.EMG("127.0.0.1", "8302"));
        }

        [Fact]
        public void MacroValues()
        {
            // A dec_val of -1 gives 0; 12345 with two decimals is 123.45 and is expected as 123.
            Assert.Equal(0, device.GetMacroValue(new Focas1.IODBMR_data { mcr_val = 0, dec_val = -1 }));
            Assert.Equal(123, device.GetMacroValue(new Focas1.IODBMR_data { mcr_val = 12345, dec_val = 2 }));
            Assert.Equal(Focas1.EW_OK, device.ReadMacroRange("127.0.0.1", "8302", "100"));
            Assert.Equal(new[] { 654900000, 5 }, m.Macros[20]);
        }

        [Fact]
        public void UploadKeepsTheKeepListAndSendsLongTextsWhole()
        {
            // After the upload O5 is expected to be gone, while O1234, O7999 and this O8000 stay
            // beside the new O42.
            m.Programs[Remote + "O8000"] = "O8000";
            // Each repeated line is 8 characters and repeats DownloadPiece / 4 times, so the text
            // is about twice DownloadPiece and must arrive whole across pieces.
            string text = "O0042\n" + string.Concat(Enumerable.Repeat("G01 X1.\n", Focas1.DownloadPiece / 4)) + "M30";
            Directory.CreateDirectory("NcProgram");
            File.WriteAllText("NcProgram/42.nc", text);
            Assert.Equal(Focas1.EW_OK, device.UploadNcProg("127.0.0.1", "8302", "42.nc"));
            Assert.Equal(new[] { "O1234", "O42", "O7999", "O8000" }, m.Programs.Keys.Select(p => p.Substring(Remote.Length)).OrderBy(p => p));
            Assert.Equal(text, m.Programs[Remote + "O42"]);
            // A name that leaves the NcProgram folder must throw ArgumentException.
            Assert.Throws<ArgumentException>(() => device.UploadNcProg("127.0.0.1", "8302", "../../42.nc"));
        }

        [Fact]
        public void ProgramListings()
        {
            // Adds O10 to O19 to Machine's O1234, O5 and O7999, making 13 top-level programs, plus
            // O9 in a SUB folder.
            for (int n = 10; n < 20; n++)
                m.Programs[Remote + "O" + n] = "O" + n + "(P" + n + ")";
            m.Programs[Remote + "SUB/O9"] = "O9";
            var list = device.NcList("127.0.0.1", "8302");
            // Numbers come out padded to four digits and sorted with O0005 first, and a comment
            // loses its parentheses, "(P19)" becoming "P19".
            Assert.Equal(14, list.Count);
            Assert.Equal("O0005", list[0].no);
            Assert.Equal("P19", list.Single(p => p.no == "O0019").comment);
            Focas1.cnc_allclibhndl3("127.0.0.1", 8302, 1, out ushort h);
            // Listing the folder with a separate handle gives the 13 names and never the SUB
            // folder.
            var names = device.GetAllProgrammFileName(Remote, h).Cast<string>().OrderBy(p => p);
            Assert.Equal(13, names.Count());
            Assert.DoesNotContain("SUB", names);
            Focas1.cnc_freelibhndl(h);
            m.Programs[Remote + "O9999"] = "O9999";
            // Listing runs on another task so that a hang after adding O9999 fails within five
            // seconds instead of blocking; O9999 must come last.
            var listing = Task.Run(() => device.NcList("127.0.0.1", "8302"));
            Assert.True(listing.Wait(5000));
            Assert.Equal("O9999", listing.Result.Last().no);
        }

        [Fact]
        public void AlmMsgWithoutAlarmGivesThePlaceholder()
        {
            // With no alarms the reply is one placeholder entry and isAlarm "0".
            m.Alarms.Clear();
            var alarm = Assert.Single(device.AlmMsg("127.0.0.1", "8302", out string isAlarm));
            Assert.Equal("0", isAlarm);
            Assert.Equal("无报警", alarm.msg);
        }

        [Fact]
        public void ReadWriteZofsReadsTheWorkOffsets()
        {
            // One call beyond MaxConnections, so a handle kept open per call would exhaust the
            // controller; removing offset 0 then makes the call return EW_NUMBER.
            for (int i = 0; i <= m.MaxConnections; i++)
                Assert.Equal(Focas1.EW_OK, device.ReadWriteZofs("127.0.0.1", "8302"));
            m.WorkOffsets.Remove(0);
            Assert.Equal(Focas1.EW_NUMBER, device.ReadWriteZofs("127.0.0.1", "8302"));
        }

        [Fact]
        public void ReadPmcMarcoReturnsOnceR0373Bit0IsSet()
        {
            // ReadPmcMarco waits in the background while R0373 (type_a 5 is the R area) gets 1
            // written every 10 ms until the task ends; it must return 0 and select O5 from "5.nc".
            var run = Task.Run(() => device.ReadPmcMarco("127.0.0.1", "8302", "5.nc"));
            Focas1.cnc_allclibhndl3("127.0.0.1", 8302, 1, out ushort h);
            var ladder = new Focas1.IODBPMC0 { type_a = 5, datano_s = 373, datano_e = 373, cdata = new byte[] { 1 } };
            for (int i = 0; i < 500 && !run.IsCompleted; i++)
            {
                Focas1.pmc_wrpmcrng(h, 9, ladder);
                Thread.Sleep(10);
            }
            Assert.True(run.Wait(1000));
            Assert.Equal(0, run.Result);
            Assert.Equal(Remote + "O5", m.MainProgram);
            Focas1.cnc_freelibhndl(h);
        }
    }
}
