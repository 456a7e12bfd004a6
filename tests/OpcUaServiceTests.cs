/*
 * Posts "Opcua" requests through Service.Post to SimulatedSinumerik machines, each at its own
 * opc.tcp URL so tests don't share one: Connect, Collect of six nodes, offline answers, upload
 * with selection, and unknown types or bad bodies. Machine, shared with DeviceOPCUatTests, sets
 * seven nodes to v0 to v6, creates TEST1 with 7999.MPF and the NCExtend folder, and registers the
 * machine by URL, replacing any earlier one.
 */
using RequestServer.HttpServer;
using SinumerikOpcUaAPI;
using System.IO;
using System.Text;
using Xunit;

namespace Fanuc_HttpServer.Tests
{
    [Collection("service")]
    public class OpcUaServiceTests
    {
        /// <summary>
        /// Folder where uploads through the service land and are selected from.
        /// </summary>
        public const string Test1 = "Sinumerik/FileSystem/Work Pieces/TEST1/";

        /// <summary>A simulated Sinumerik whose six collected nodes hold v0 to v5.</summary>
        public static SimulatedSinumerik Machine(string url)
        {
            var m = new SimulatedSinumerik { Dirs = { Test1.TrimEnd('/'), "Sinumerik/FileSystem/NCExtend" } };
            string[] nodes = { "/Channel/GeometricAxis/feedRateOvr", "/Channel/State/acFZ", "/Channel/Spindle/speedOvr", "/Channel/Spindle/actSpeed", "/Channel/ProgramInfo/selectedWorkPProg", "/Nck/ChannelDiagnose/poweronTime", "/Plc/DB1.DBW0" };
            for (int i = 0; i < nodes.Length; i++)
                m.Nodes["ns=2;s=" + nodes[i]] = "v" + i;
            m.Files[Test1 + "7999.MPF"] = new byte[0];
            SimulatedSinumerik.Machines[url] = m;
            return m;
        }

        private static RequestBody Request(string url, string type, string password = "12345678") =>
            new RequestBody { deviceType = "Opcua", type = type, serverUrl = url, userName = "OpcUaClient", password = password };

        [Fact]
        public void ConnectPingsTheAddress()
        {
            // A plain IP with no credentials is enough for Connect to answer online.
            var r = Service.Post(new RequestBody { deviceType = "Opcua", type = "Connect", serverUrl = "127.0.0.1" });
            Assert.True(r.result);
            Assert.Equal("调用成功", r.msg);
            Assert.Equal("在线", r.deviceState);
        }

        [Fact]
        public void CollectReadsTheSixNodes()
        {
            Machine("opc.tcp://127.0.0.1:4900/collect");
            var r = Service.Post(Request("opc.tcp://127.0.0.1:4900/collect", "Collect"));
            Assert.True(r.result);
            Assert.Equal("在线", r.deviceState);
            // Node order maps to fields: feed override v0, acFZ v1 to actFeed, speed override v2,
            // actual speed v3, selected program v4, power-on time v5.
            Assert.Equal(new[] { "v0", "v1", "v2", "v3", "v4", "v5" }, new[] { r.feedRateOvr, r.actFeed, r.spindleMagnification, r.actSpindle, r.mainProg, r.powerOnTime });
        }

        [Theory]
        [InlineData("opc.tcp://127.0.0.1:4900/nowhere", "12345678")]
        [InlineData("opc.tcp://127.0.0.1:4900/password", "wrong")]
        public void CollectIsOfflineAtAnUnknownUrlOrWithAWrongPassword(string url, string password)
        {
            // Only the /password URL is registered, so /nowhere is unknown; both cases answer the
            // offline message and state.
            Machine("opc.tcp://127.0.0.1:4900/password");
            var r = Service.Post(Request(url, "Collect", password));
            Assert.False(r.result);
            Assert.Equal("服务器离线，连不上opcUa", r.msg);
            Assert.Equal("离线", r.deviceState);
        }

        [Fact]
        public void UploadPutsTheFileInTest1AndSelectsIt()
        {
            const string url = "opc.tcp://127.0.0.1:4900/upload";
            var m = Machine(url);
            string file = Path.Combine(Path.GetTempPath(), "PART1.MPF");
            File.WriteAllText(file, "G0 X10\nM30\n");
            var r = Service.Post(new RequestBody { deviceType = "Opcua", type = "Upload", serverUrl = url, userName = "OpcUaClient", password = "12345678", path = file });
            Assert.Equal("上传文件成功", r.msg);
            Assert.Equal("G0 X10\nM30\n", Encoding.UTF8.GetString(m.Files[Test1 + "PART1.MPF"]));
            // The next Collect reports the uploaded file as the selected program, so upload also
            // selects it.
            Assert.Equal(Test1 + "PART1.MPF", Service.Post(Request(url, "Collect")).mainProg);
            // A missing local file answers false with a message starting with the upload-failure
            // text.
            r = Service.Post(new RequestBody { deviceType = "Opcua", type = "Upload", serverUrl = url, userName = "OpcUaClient", password = "12345678", path = file + ".missing.MPF" });
            Assert.False(r.result);
            Assert.StartsWith("上传文件失败", r.msg);
        }

        [Fact]
        public void UnknownDeviceTypesAndBadBodiesAnswerFalseAndTheServiceGoesOn()
        {
            // Unknown device types, a negative toolNo, text that isn't JSON and a non-numeric port
            // each answer false; a valid Connect afterwards must still succeed.
            var r = Service.Post(new RequestBody { deviceType = "Heidenhain", type = "Connect" });
            Assert.False(r.result);
            Assert.Contains("Heidenhain", r.msg);
            Assert.False(Service.Post("{\"toolNo\": -1}").result);
            Assert.False(Service.Post("not json").result);
            Assert.False(Service.Post(new RequestBody { deviceType = "Fanuc", type = "Connect", serverUrl = "127.0.0.1", port = "no port" }).result);
            Assert.True(Service.Post(new RequestBody { deviceType = "Opcua", type = "Connect", serverUrl = "127.0.0.1" }).result);
        }
    }
}
