using OPCUA.Device;
using RequestServer.HttpServer;
using SinumerikOpcUaAPI;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;
using static Fanuc_HttpServer.Tests.OpcUaServiceTests;

namespace Fanuc_HttpServer.Tests
{
    [Collection("service")]
    public class DeviceOPCUatTests
    {
        private const string Url = "opc.tcp://127.0.0.1:4901/";
        /// <summary>
        /// Folder that OpcUa_CreateNewFile creates and that uploads, browsing and single-name
        /// deletes work in.
        /// </summary>
        private const string MesFolder = "Sinumerik/FileSystem/NCExtend/webApiMESFILE/";
        /// <summary>
        /// Field initializers run in order, so the machine is registered before the device below
        /// connects to it.
        /// </summary>
        private readonly SimulatedSinumerik m = Machine(Url);
        private readonly DeviceOPCUat device = new DeviceOPCUat(Url);

        [Fact]
        public void ReadAfterWriteThroughTheService()
        {
            // A plain address such as DB1.DBW0 is written to ns=2;s=/Plc/DB1.DBW0; a later Read
            // returns the value in msg, and an address with no node answers result false.
            var write = new RequestBody { deviceType = "Opcua", type = "Write", serverUrl = Url, userName = "OpcUaClient", password = "12345678", address = "DB1.DBW0", value = "42" };
            Assert.True(Service.Post(write).result);
            Assert.Equal("42", m.Nodes["ns=2;s=/Plc/DB1.DBW0"]);
            write.type = "Read";
            Assert.Equal("42", Service.Post(write).msg);
            write.address = "DB9.DBW9";
            Assert.False(Service.Post(write).result);
        }

        [Fact]
        public void UploadOfANameWithoutExtensionIsRefused()
        {
            // A name without an extension is refused with the fixed message, and no file reaches
            // TEST1.
            string file = Path.Combine(Path.GetTempPath(), "NOEXT");
            File.WriteAllText(file, "M30");
            var r = Service.Post(new RequestBody { deviceType = "Opcua", type = "Upload", serverUrl = Url, userName = "OpcUaClient", password = "12345678", path = file });
            Assert.Equal("文件名不合法", r.msg);
            Assert.False(r.result);
            Assert.False(m.Files.ContainsKey(Test1 + "NOEXT"));
        }

        [Fact]
        public void ConnectingIsRefusedAtAnUnknownUrlOrWithAWrongPassword()
        {
            // A device built from the URL alone is expected online; at an unknown URL it is
            // offline, reads and access fail, and closing it must not throw; a wrong password
            // leaves it offline.
            Assert.True(device.IsOn);
            var none = new DeviceOPCUat("opc.tcp://127.0.0.1:4901/none");
            Assert.False(none.IsOn);
            Assert.False(none.OpcUa_Read("DB1.DBW0", out string value));
            Assert.False(none.OpcUa_Access());
            none.OpcUa_Close();
            none.disConnect();
            Assert.False(new DeviceOPCUat(Url, "OpcUaClient", "wrong").IsOn);
        }

        [Fact]
        public void PlcReadsPutPlcInFrontInNamespace2()
        {
            m.Nodes["ns=2;s=/Plc/M1"] = "true";
            // DB1.DBW0 holds v6, the seventh node Machine sets.
            Assert.True(device.OpcUa_Read("DB1.DBW0", out string value));
            Assert.Equal("v6", value);
            Assert.False(device.OpcUa_Read("DB9.DBW9", out value));
            // List reads return values in request order, and the dictionary form keys each value
            // by its address.
            Assert.True(device.OpcUa_Read(new List<string> { "M1", "DB1.DBW0" }, out List<string> values));
            Assert.Equal(new[] { "true", "v6" }, values);
            Assert.Equal(new[] { "true", "v6" }, device.OpcUa_Read(new List<string> { "M1", "DB1.DBW0" }));
            Assert.True(device.OpcUa_Read(new List<string> { "M1", "DB1.DBW0" }, out Dictionary<string, string> pairs));
            Assert.Equal("true", pairs["M1"]);
            Assert.Equal("v6", pairs["DB1.DBW0"]);
        }

        [Fact]
        public void WritesReachTheirNodes()
        {
            m.Nodes["ns=2;s=/Plc/M1"] = "false";
            // Full node ids are used as given, and a bool is stored as "True"; OpcUa_WriteValue
            // puts "ns=2;s=" in front of "/Plc/DB1.DBW0".
            Assert.True(device.OpcUa_Write("ns=2;s=/Plc/M1", true));
            Assert.Equal("True", m.Nodes["ns=2;s=/Plc/M1"]);
            Assert.True(device.OpcUa_WriteValue("/Plc/DB1.DBW0", 7));
            Assert.Equal("7", m.Nodes["ns=2;s=/Plc/DB1.DBW0"]);
            // Ids and values pair up by position; a node that doesn't exist makes the write return
            // false.
            Assert.True(device.OpcUa_WriteValue(new List<string> { "ns=2;s=/Plc/M1", "ns=2;s=/Plc/DB1.DBW0" }, new List<string> { "a", "b" }));
            Assert.Equal(new[] { "a", "b" }, new[] { m.Nodes["ns=2;s=/Plc/M1"], m.Nodes["ns=2;s=/Plc/DB1.DBW0"] });
            Assert.False(device.OpcUa_Write("ns=2;s=/Plc/none", 1));
        }

        [Fact]
        public void SelectTakesOnlyMpfInAnyCase()
        {
            m.Files[Test1 + "A.mpf"] = new byte[0];
            m.Files[Test1 + "B.SPF"] = new byte[0];
            // Selecting stores the full path in SelectedProgramNode; an .SPF file is refused
            // although it exists, .mpf and .MPF are both taken, and a missing file fails.
            Assert.True(device.OpcUa_Select(Test1 + "A.mpf"));
            Assert.Equal(Test1 + "A.mpf", m.Nodes[SimulatedSinumerik.SelectedProgramNode]);
            Assert.False(device.OpcUa_Select(Test1, "B.SPF"));
            Assert.True(device.OpcUa_Select(Test1, "7999.MPF"));
            Assert.False(device.OpcUa_Select(Test1, "NONE.MPF"));
        }

        [Theory]
        [InlineData(12000)]
        [InlineData(10000)]
        public void UploadSendsTheFileWholeInPiecesAndBrowseListsIt(int size)
        {
            // Creates webApiMESFILE under NCExtend before the upload needs it.
            device.OpcUa_CreateNewFile();
            Assert.Contains("Sinumerik/FileSystem/NCExtend/webApiMESFILE", m.Dirs);
            string file = Path.Combine(Path.GetTempPath(), "BIG.MPF");
            // Bytes cycle through 0 to 250, so a lost, repeated or misplaced piece changes the
            // array and fails the whole comparison; both sizes must arrive intact.
            byte[] data = Enumerable.Range(0, size).Select(i => (byte)(i % 251)).ToArray();
            File.WriteAllBytes(file, data);
            device.OpcUa_UpLoadFile(file);
            Assert.Equal(data, m.Files[MesFolder + "BIG.MPF"]);
            Assert.Equal("BIG.MPF", Assert.Single(device.OpcUa_BrowseNode()).DisplayName);
        }

        [Fact]
        public void DeletesRemoveTheFile()
        {
            // The folder must exist first; DeleteFile by name removes from that folder.
            m.Dirs.Add(MesFolder.TrimEnd('/'));
            m.Files[MesFolder + "X.MPF"] = new byte[0];
            device.OpcUa_DeleteFile("X.MPF");
            Assert.False(m.Files.ContainsKey(MesFolder + "X.MPF"));
            // The two-argument form returns a status text, "Good" the first time and one starting
            // with "Bad" once the file is gone.
            Assert.Equal("Good", device.OpcUa_DeleteFile(Test1, "7999.MPF"));
            Assert.StartsWith("Bad", device.OpcUa_DeleteFile(Test1, "7999.MPF"));
        }

        [Fact]
        public void AccessGrantsEveryRightToTheUser()
        {
            // Grants rights including PlcRead and SinuWriteAll; an unknown user name returns
            // false.
            Assert.True(device.OpcUa_Access());
            Assert.Contains("PlcRead", m.Rights);
            Assert.Contains("SinuWriteAll", m.Rights);
            Assert.False(device.OpcUa_Access("someone"));
        }

        [Fact]
        public void CloseEndsTheSession()
        {
            // Once closed, reads and writes return false.
            device.OpcUa_Close();
            Assert.False(device.OpcUa_Read("DB1.DBW0", out string value));
            Assert.False(device.OpcUa_Write("ns=2;s=/Plc/DB1.DBW0", 1));
        }
    }
}
