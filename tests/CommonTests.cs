/*
 * Exercises the shared helper library: the singleton Log writer and its EveShowLog event, string
 * and object conversions, byte, enum, XML and JSON helpers, deep clones, guarded iteration
 * helpers, file creation, tab-separated export of YG-marked properties, ping, Windows Forms input
 * checks and Notify. Several tests share process-wide state: Log.Instance with its event, the log
 * files in the YGLog folder, and Application.OpenForms for message boxes. Each Log test subscribes
 * a handler, waits up to five seconds for its own line, then unsubscribes. Temporary files go into
 * a fresh GUID-named folder so runs never collide.
 */
using BRARETEC;
using RequestServer.HttpServer;
using ResponseServer.HttpServer;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Fanuc_HttpServer.Tests
{
    public class CommonTests
    {
        /// <summary>
        /// Each call yields a new folder, e.g. Temp("body.xml") gives the temp path, then 32 hex
        /// digits, then body.xml; the folder isn't created here, so callers create it or let
        /// PathIsExist do it.
        /// </summary>
        private static string Temp(string name) => Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), name);

        /// <summary>
        /// Covers both a null file name, where the expected file is named by today's date as
        /// yyyy-MM-dd, and an explicit name.
        /// </summary>
        [Theory]
        [InlineData(null)]
        [InlineData("named")]
        public void LogWritesTheLineToItsFileAndRaisesEveShowLog(string file)
        {
            // The GUID suffix makes the message unique, so the handler reacts only to this call's
            // line even if other code logs at the same time.
            string msg = "日志" + Guid.NewGuid();
            var shown = new ManualResetEventSlim();
            // Matching on the "-->>>" separator plus the message expects each raised line to end
            // that way, whatever prefix comes before it.
            Log.DelShowLog show = line => { if (line.EndsWith("-->>>" + msg)) shown.Set(); };
            Log.Instance.EveShowLog += show;
            Log.Instance.WriteLogAdd(msg, file);
            // Waiting rather than checking at once lets the line be raised on another thread; the
            // five-second cap turns a hang into a failure.
            Assert.True(shown.Wait(5000));
            // Unsubscribing keeps the singleton from holding this handler after the test.
            Log.Instance.EveShowLog -= show;
            // Beside the program, as Log joins it: the test host's base directory has no trailing separator.
            string path = AppDomain.CurrentDomain.BaseDirectory + "YGLog/" + (file ?? DateTime.Now.ToString("yyyy-MM-dd")) + ".txt";
            // The file is read only after the event, so the test expects the line to be on disk by
            // the time it is shown.
            Assert.Contains(msg, File.ReadAllText(path));
        }

        [Fact]
        public void LogGoesOnAfterALineItsFileRefused()
        {
            string path = AppDomain.CurrentDomain.BaseDirectory + "YGLog/locked.txt";
            var shown = new ManualResetEventSlim();
            Log.DelShowLog show = line => { if (line.EndsWith("-->>>after")) shown.Set(); };
            Log.Instance.EveShowLog += show;
            // FileShare.None holds the file exclusively, so the "refused" line cannot be written;
            // the 200 ms sleep gives the logger time to try while the lock is held.
            using (new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None))
            {
                Log.Instance.WriteLogAdd("refused", "locked");
                Thread.Sleep(200);
            }
            // Once the stream is disposed the lock is gone, and this later line must still be
            // written and raised, so one refused write does not stop the logger.
            Log.Instance.WriteLogAdd("after", "locked");
            Assert.True(shown.Wait(5000));
            Log.Instance.EveShowLog -= show;
            Assert.EndsWith("-->>>after", File.ReadAllLines(path).Last());
        }

        [Fact]
        public void ConversionsAndTheirFallbacks()
        {
            // String helpers fall back to 0 for unparsable or null text, while the Object helpers
            // for short and byte throw: FormatException for "x" and OverflowException for 256, one
            // past byte's 255.
            Assert.Equal(12, "12".StringToInt());
            Assert.Equal(0, "x".StringToInt());
            Assert.True("5".StringToBool());
            Assert.False("true".StringToBool());
            Assert.Equal(1.5f, "1.5".StringToFloat());
            Assert.Equal(0f, "x".StringToFloat());
            Assert.Equal(2.25, "2.25".StringToDouble());
            Assert.Equal(0d, ((string)null).StringToDouble());
            Assert.Equal(7, ((object)7L).ObjectToInt());
            Assert.Equal(-3, ((object)"-3").ObjectToShort());
            Assert.Throws<FormatException>(() => ((object)"x").ObjectToShort());
            Assert.Equal(255, ((object)"255").ObjectToByte());
            Assert.Throws<OverflowException>(() => ((object)"256").ObjectToByte());
            Assert.Equal(0.5, ((object)"0.5").ObjectToDouble());
            Assert.Equal("", ((object)null).ObjectToString());
        }

        [Fact]
        public void CommonExtendBytesEnumsAndXml()
        {
            // Bytes are read high byte first: 0x12, 0x34 gives 0x1234, and 0xFF, 0xFE gives
            // 0xFFFE, which as a signed short is -2.
            var bytes = new byte[] { 0x12, 0x34, 0xFF, 0xFE };
            Assert.Equal(0x1234, bytes.GetShort(0));
            Assert.Equal(-2, bytes.GetShort(2));
            Assert.Equal(DeviceTypeEnum.Mazaka, "Mazaka".GetEnum<DeviceTypeEnum>());
            // An empty name yields the enum's default instead of an exception.
            Assert.Equal(default(DeviceTypeEnum), "".GetEnum<DeviceTypeEnum>());
            Assert.Equal("Fanuc", DeviceTypeEnum.Fanuc.EnumToString<DeviceTypeEnum>());
            string path = Temp("body.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // SaveXml returns true, and OpenXml reads the values back into the instance it
            // returns, with toolNo as a ushort.
            Assert.True(new RequestBody { deviceType = "Fanuc", toolNo = 9 }.SaveXml(path));
            var back = new RequestBody().OpenXml(path);
            Assert.Equal(new object[] { "Fanuc", (ushort)9 }, new object[] { back.deviceType, back.toolNo });
            // A missing file gives null.
            Assert.Null(new RequestBody().OpenXml(path + ".missing"));
            // OpenXml is an extension method, so it runs on a null receiver and still returns the
            // file's contents.
            RequestBody none = null;
            Assert.Equal("Fanuc", none.OpenXml(path).deviceType);
        }

        [Fact]
        public void BytesJsonAndClones()
        {
            // The result is padded with zeros to the given length ("AB", 4 gives 65, 66, 0, 0),
            // cut when the text is longer ("ABC", 2 gives 65, 66), and 30 bytes long when no
            // length is given.
            Assert.Equal(new byte[] { 65, 66, 0, 0 }, "AB".ReturnBtyesWtitString(4));
            Assert.Equal(30, "AB".ReturnBtyesWtitString().Length);
            Assert.Equal(new byte[] { 65, 66 }, "ABC".ReturnBtyesWtitString(2));
            string json = new ToolsInfo { number = "3" }.Json_SerializeObject();
            Assert.Equal("3", json.Json_DeserializeObject<ToolsInfo>().number);
            // Malformed JSON yields null rather than an exception.
            Assert.Null("{bad".Json_DeserializeObject<ToolsInfo>());
            var list = new List<ToolsInfo> { new ToolsInfo { name = "T1" } };
            // Clone must return new item instances carrying the same values, both for a List and
            // for a BindingList.
            var copy = list.Clone();
            Assert.NotSame(list[0], copy[0]);
            Assert.Equal("T1", copy[0].name);
            var binding = new BindingList<ToolsInfo>(list);
            var bindingCopy = binding.Clone();
            Assert.NotSame(binding[0], bindingCopy[0]);
            Assert.Equal("T1", bindingCopy[0].name);
        }

        [Fact]
        public void ForeachAndFirstOrDefaultYG()
        {
            int sum = 0;
            // Foreach returns true after running the action on every item (1 + 2 + 3 = 6), false
            // for a null source, and false when the action throws, without letting the exception
            // out.
            Assert.True(new[] { 1, 2, 3 }.Foreach(i => sum += i));
            Assert.Equal(6, sum);
            Assert.False(((int[])null).Foreach(i => sum += i));
            Assert.False(new[] { 1 }.Foreach(i => throw new InvalidOperationException()));
            // FirstOrDefaultYG runs the action on a non-null value and returns true; on null it
            // returns false without running it, so sum stays 0; a throwing action also gives
            // false.
            Assert.True("x".FirstOrDefaultYG(s => sum = 0));
            Assert.Equal(0, sum);
            Assert.False(((string)null).FirstOrDefaultYG(s => sum = 1));
            Assert.Equal(0, sum);
            Assert.False("x".FirstOrDefaultYG(s => throw new InvalidOperationException()));
        }

        [Fact]
        public void PathIsExistCreatesTheFileAndIsTrueTheSecondTime()
        {
            string path = Temp("sub/f.txt");
            // The first call finds nothing and returns false, but creates the file together with
            // its "sub" folder; the second call then returns true.
            Assert.False(path.PathIsExist());
            Assert.True(File.Exists(path));
            Assert.True(path.PathIsExist());
        }

        /// <summary>
        /// Only YG-marked properties with writing allowed are exported, so a Row writes A then D; B
        /// is excluded by IsWrite = false and C has no attribute.
        /// </summary>
        public class Row
        {
            [YG] public string A { get; set; }
            [YG(IsWrite = false)] public string B { get; set; }
            public string C { get; set; }
            [YG] public int D { get; set; }
        }

        /// <summary>
        /// Has no YG members of its own, so only the items' values are expected in the line.
        /// </summary>
        public class Nullables
        {
            public int? Count { get; set; }
            public List<Row> Items { get; set; }
        }

        /// <summary>
        /// The container's own YG Title is not expected in the output; only the items' values are.
        /// </summary>
        public class Rows
        {
            [YG] public string Title { get; set; } = "title";
            public List<Row> Items { get; set; }
        }

        [Fact]
        public void ObjectWriteCVSWritesTheItemsYGPropertiesOneLinePerCall()
        {
            string path = Temp("rows.csv");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            var rows = new Rows { Items = new List<Row> { new Row { A = "a1", B = "b", C = "c", D = 1 }, new Row { A = "a2", D = 2 } } };
            // Each call appends one line holding every item's values, each value followed by a
            // tab: "a1\t1\ta2\t2\t". Two calls therefore give two identical lines.
            Assert.True(rows.ObjectWriteCVS(path));
            Assert.True(rows.ObjectWriteCVS(path));
            // The file is read as UTF-16, and a U+FEFF byte-order mark at the start of a line is
            // trimmed before comparing.
            Assert.Equal(new[] { "a1\t1\ta2\t2\t", "a1\t1\ta2\t2\t" }, File.ReadAllLines(path, Encoding.Unicode).Select(l => l.TrimStart('\uFEFF')));
            Assert.True(new Nullables { Items = rows.Items }.ObjectWriteCVS(path));
            Assert.Equal("a1\t1\ta2\t2\t", File.ReadAllLines(path, Encoding.Unicode).Last());
            rows.Items.Add(null);
            // A null item makes the export return false; removing it makes the next call succeed
            // again.
            Assert.False(rows.ObjectWriteCVS(path));
            rows.Items.Remove(null);
            Assert.True(rows.ObjectWriteCVS(path));
        }

        [Fact]
        public void PingOfLoopback()
        {
            Assert.True("127.0.0.1".Ping());
        }

        /// <summary>Waits for the one message box the check shows on its own thread, and closes it.</summary>
        private static void CloseTheMessage()
        {
            // Polls every 10 ms for up to five seconds until a form opens; Single then demands
            // exactly one form.
            for (int i = 0; i < 500 && Application.OpenForms.Count == 0; i++)
                Thread.Sleep(10);
            Form box = Application.OpenForms.Cast<Form>().Single();
            // Close must run on the thread that owns the box, hence Invoke; the loop after it
            // waits until no form is left, so the next check starts clean.
            box.Invoke((Action)box.Close);
            for (int i = 0; i < 500 && Application.OpenForms.Count > 0; i++)
                Thread.Sleep(10);
        }

        [Fact]
        public void WindowsFormsChecks()
        {
            var box = new TextBox();
            // Empty text returns false and shows a box that must be closed before going on; "ab"
            // returns true and shows none.
            Assert.False(box.Text_Check_value_Empty("请输入"));
            CloseTheMessage();
            box.Text = "ab";
            Assert.True(box.Text_Check_value_Empty("请输入"));
            // With a length of 3, "ab" (2 characters) fails and shows a box, while "abcd" (4)
            // passes.
            Assert.False(box.Text_Check_valueLeng_Empty(3, "太短"));
            CloseTheMessage();
            box.Text = "abcd";
            Assert.True(box.Text_Check_valueLeng_Empty(3, "太短"));
            var grid = new DataGridView();
            grid.DataGridViewColor();
            Assert.Equal(Color.AliceBlue, grid.RowsDefaultCellStyle.BackColor);
            Assert.Equal(Color.Aquamarine, grid.AlternatingRowsDefaultCellStyle.BackColor);
        }

        [Fact]
        public void NotifyProperRaisesPropertyChanged()
        {
            var notify = new Notify();
            // Raising with no subscriber must not throw; once subscribed, the given name arrives
            // as PropertyName.
            notify.NotifyProper("none");
            string name = null;
            notify.PropertyChanged += (s, e) => name = e.PropertyName;
            notify.NotifyProper("Mode");
            Assert.Equal("Mode", name);
        }
    }
}
