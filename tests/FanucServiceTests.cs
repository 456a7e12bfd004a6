using Fanuc;
using RequestServer.HttpServer;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace Fanuc_HttpServer.Tests
{
    [Collection("service")]
    public class FanucServiceTests
    {
        /// <summary>
        /// Program folder on the simulated controller; Programs keys are this prefix plus the
        /// program name.
        /// </summary>
        public const string Remote = "//CNC_MEM/USER/PATH1/";

        /// <summary>A simulated FANUC at 127.0.0.1:port, every value distinct.</summary>
        public static SimulatedFanuc Machine(ushort port)
        {
            var m = new SimulatedFanuc
            {
                Parameters = { [6712] = 11, [6750] = 12, [6752] = 13, [6754] = 14, [6757] = 15, [6758] = 2 },
                Run = 3,
                Aut = 1,
                Pmc = { [0] = new Dictionary<int, byte> { [8] = 0x10, [12] = 200 }, [5] = new Dictionary<int, byte>() },
                ServoLoads = new[] { 21, 22, 23 },
                SpindleSpeed = 4500,
                Macros = { [523] = new[] { 5, 0 } },
                Alarms = { new Alarm { No = 1001, Msg = "OVERHEAT" } },
                Programs = { [Remote + "O7999"] = "O7999\nM30", [Remote + "O1234"] = "O1234(A)\nM30", [Remote + "O5"] = "O5\nM30" },
                MainProgram = Remote + "O1234",
                ToolGroups = { new ToolGroup { Number = 1, Tools = 1, Life = 100, Count = 1 }, new ToolGroup { Number = 7, Tools = 4, Life = 900, Count = 35 } },
                WorkOffsets = { [0] = new[] { 0, 0 }, [1] = new[] { 10, 20 } }
            };
            // Later registrations at the same port replace this one.
            SimulatedFanuc.Machines["127.0.0.1:" + port] = m;
            return m;
        }

        /// <summary>
        /// Port defaults to 8301, where the tests register their machine.
        /// </summary>
        private static RequestBody Request(string type, ushort port = 8301) =>
            new RequestBody { deviceType = "Fanuc", type = type, serverUrl = "127.0.0.1", port = port.ToString() };

        [Fact]
        public void ConnectAndCollectAreOfflineWhenTheControllerDoesNotAnswer()
        {
            Machine(8301);
            Assert.Equal("在线", Service.Post(Request("Connect")).deviceState);
            foreach (var type in new[] { "Connect", "Collect" })
            {
                // With no machine at 8399, both Connect and Collect answer result false, code 0
                // and the offline message.
                var r = Service.Post(Request(type, 8399));
                Assert.False(r.result);
                Assert.Equal(0, r.code);
                Assert.Equal("服务器离线，连不上Fanuc", r.msg);
            }
        }

        [Fact]
        public void CollectFillsDeviceInfoData()
        {
            var m = Machine(8301);
            var r = Service.Post(Request("Collect"));
            var d = r.deviceData;
            Assert.Equal("在线", r.deviceState);
            // Traced from Machine: MainProg "1234" from O1234, Status 3 and Mode 1 from Run and
            // Aut, EMG "1" from bit 4 of G0008's 0x10, loads 21 to 23, parameters 6750 to
            // PowerOnTime, 6754 to AccumulateCuttingTime, 6752 to WorkTime and 6712 to Part_Count,
            // ToolNo 5 from macro 523, IsAlarm from the one alarm, and ToolLife 900 from group 7.
            Assert.Equal(new[] { "1234", "3", "1", "1", "55", "4500", "21", "22", "23", "12", "14", "120015", "13", "11", "5", "1", "900" },
                new[] { d.MainProg, d.Status, d.Mode, d.EMG, d.ActFeed, d.ActSpindle, d.ServoLoadX, d.ServoLoadY, d.ServoLoadZ, d.PowerOnTime, d.AccumulateCuttingTime, d.CuttingTimePerCycle, d.WorkTime, d.Part_Count, d.ToolNo, d.IsAlarm, d.ToolLife });
            // CurProg is not filled by Collect.
            Assert.Null(d.CurProg);
            // A failed read frees its handle, so the controller keeps answering.
            m.Parameters.Remove(6750);
            // One more collect than MaxConnections, and each must still answer, with PowerOnTime
            // "error".
            for (int i = 0; i <= m.MaxConnections; i++)
                Assert.Equal("error", Service.Post(Request("Collect")).deviceData.PowerOnTime);
        }

        [Fact]
        public void AlmInfoAndToolList()
        {
            Machine(8301);
            // errorsInfo is a JSON array string with no and msg both as strings.
            Assert.Equal("[{\"no\":\"1001\",\"msg\":\"OVERHEAT\"}]", Service.Post(Request("AlmInfo")).errorsInfo);
            // One entry is expected, with number 4 and target life 900 matching group 7's Tools
            // and Life; group 1 doesn't appear.
            var tool = Assert.Single(Service.Post(Request("ToolList")).toolsInfo);
            Assert.Equal("4", tool.number);
            Assert.Equal("900", tool.targetLife);
        }

        [Fact]
        public void UploadSelectAndDeleteAnswerTheirCode()
        {
            var m = Machine(8301);
            Directory.CreateDirectory("NcProgram");
            // Upload stores the file text unchanged, % lines included, as O4321 taken from
            // "4321.nc".
            File.WriteAllText("NcProgram/4321.nc", "%\nO4321(NEW)\nM30\n%");
            var upload = Request("Upload");
            upload.prgName = "4321.nc";
            Assert.True(Service.Post(upload).result);
            Assert.Equal("%\nO4321(NEW)\nM30\n%", m.Programs[Remote + "O4321"]);

            var select = Request("SelectNcProgram");
            select.prgName = "4321.nc";
            Assert.True(Service.Post(select).result);
            Assert.Equal(Remote + "O4321", m.MainProgram);
            select.prgName = "77.nc";
            // A program not on the controller fails, and the message carries EW_DATA.
            Assert.Equal("调用失败，错误代码:" + Focas1.EW_DATA, Service.Post(select).msg);

            var delete = Request("DeleteNc");
            delete.prgName = "O1234";
            Assert.True(Service.Post(delete).result);
            Assert.False(m.Programs.ContainsKey(Remote + "O1234"));
            delete.prgName = "O4321";
            // Deleting O4321, now the selected main program, answers false.
            Assert.False(Service.Post(delete).result);

            upload.prgName = "../4321.nc";
            // A name leaving the local folder is refused with a message naming it.
            Assert.Contains("local program folder", Service.Post(upload).msg);
        }

        [Fact]
        public void StartNcProgramWritesTheStartBytesFromR0372()
        {
            var m = Machine(8301);
            // Fills R0371 to R0377 with 9 so that writes outside the expected range show up.
            for (int a = 371; a <= 377; a++)
                m.Pmc[5][a] = 9;
            Assert.True(Service.Post(Request("StartNcProgram")).result);
            // Five bytes are written from R0372: 1, 1, 0, 0, 0; R0371 and R0377 keep 9.
            Assert.Equal(new byte[] { 9, 1, 1, 0, 0, 0, 9 }, new[] { m.Pmc[5][371], m.Pmc[5][372], m.Pmc[5][373], m.Pmc[5][374], m.Pmc[5][375], m.Pmc[5][376], m.Pmc[5][377] });
        }

        [Fact]
        public void WriteThenReadAPmcByte()
        {
            var m = Machine(8301);
            var write = Request("Write");
            write.address = "R0100";
            write.value = "12";
            // R0101 is preset so that a write spilling past R0100 would change it.
            m.Pmc[5][101] = 0x5A;
            Assert.True(Service.Post(write).result);
            // "12" is taken as hex, 0x12, and reads back as bits "00010010".
            Assert.Equal(0x12, m.Pmc[5][100]);
            var read = Request("Read");
            read.address = "R0100";
            Assert.Equal("00010010", Service.Post(read).msg);
            Assert.Equal(0x5A, m.Pmc[5][101]);
        }

        [Theory]
        [InlineData("ToolNoData")]
        [InlineData("DeleteTool")]
        [InlineData("SetTool")]
        [InlineData("DownLoad")]
        public void ActionsWithoutCodeAnswerFalse(string type)
        {
            Machine(8301);
            var r = Service.Post(Request(type));
            Assert.False(r.result);
            Assert.Contains(type, r.msg);
        }
    }
}
