/*
 * Runs the Main form under xUnit without user input. A shared StandIn fixture starts server.py,
 * points the Server setting at the port it prints, hooks Program's assembly resolver and moves
 * into a new temporary folder that holds config.ini. Each test builds its own Main and calls the
 * form's private handlers by reflection through Call, so clicks, double clicks and timer ticks run
 * synchronously. Playback is seen through played.txt in the stubs folder: the constructor deletes
 * it before each test, and DoubleClick waits for it. Tests run one at a time because the fixture
 * changes process-wide state: the current directory, a settings value and the resolver.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace elveto.Tests
{
    // Starts the stand-in API (stubs/server.py), points the Server setting at it, registers the
    // resolver as Program.Main does, and runs in a folder whose config.ini names the stand-in player.
    public class StandIn : IDisposable
    {
        /// <summary>
        /// Shared with the icon test, which invokes it directly with a null sender.
        /// </summary>
        public static readonly MethodInfo Resolver = typeof(Program).GetMethod("CurrentDomain_AssemblyResolve", BindingFlags.NonPublic | BindingFlags.Static);
        public readonly string Stubs;
        readonly Process server;
        readonly string work = Path.Combine(Path.GetTempPath(), "elveto-tests-" + Guid.NewGuid());

        public StandIn()
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!Directory.Exists(Path.Combine(dir.FullName, "stubs"))) dir = dir.Parent;
            Stubs = Path.Combine(dir.FullName, "stubs");
            server = Process.Start(new ProcessStartInfo("python3", "server.py 0")
            { WorkingDirectory = Stubs, UseShellExecute = false, RedirectStandardOutput = true });
            Properties.Settings.Default["Server"] = "http://127.0.0.1:" + server.StandardOutput.ReadLine();
            // CreateDelegate binds the private static method, so assembly loads in the test
            // process go through the exe's own resolver.
            AppDomain.CurrentDomain.AssemblyResolve += (ResolveEventHandler)Delegate.CreateDelegate(
                typeof(ResolveEventHandler), Resolver);
            Directory.CreateDirectory(work);
            // config.ini holds a single line, the path to stubs/player. The load test expects
            // textBox1 to show exactly this path.
            File.WriteAllText(Path.Combine(work, "config.ini"), Path.Combine(Stubs, "player") + Environment.NewLine);
            // The config test opens config.ini by relative name, so it depends on this change of
            // directory.
            Directory.SetCurrentDirectory(work);
        }

        public void Dispose()
        {
            server.Kill();
            // The true argument deletes config.ini together with the folder.
            Directory.Delete(work, true);
        }
    }

    public class MainTests : IClassFixture<StandIn>, IDisposable
    {
        readonly StandIn standIn;
        /// <summary>
        /// xUnit creates a new class instance for each test, so every test gets a fresh form, which
        /// Dispose releases.
        /// </summary>
        readonly Main main = new Main();

        public MainTests(StandIn standIn)
        {
            this.standIn = standIn;
            // Ensures DoubleClick's wait can only be satisfied by a file from this test.
            File.Delete(Played);
        }

        public void Dispose()
        {
            main.Dispose();
        }

        string Played => Path.Combine(standIn.Stubs, "played.txt");
        ListView List(string name) => (ListView)main.Controls[name];
        DataGridView Grid => (DataGridView)main.Controls["dataGridView1"];
        /// <summary>
        /// Reads one cell per row. A null Value would throw here, so the columns checked must be
        /// filled in every row.
        /// </summary>
        string[] Column(string name) => Grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[name].Value.ToString()).ToArray();
        string[] Texts(string name) => List(name).Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();

        void Call(string method, params object[] args)
        {
            // Exceptions from the handler arrive wrapped in TargetInvocationException.
            typeof(Main).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, args);
        }

        void Click(string list, int index)
        {
            // Clearing first leaves only the wanted item selected when listView_Click runs.
            List(list).SelectedItems.Clear();
            List(list).Items[index].Selected = true;
            Call("listView_Click", List(list), EventArgs.Empty);
        }

        string DoubleClick(int row)
        {
            // Row `row`, column 0, left button with a click count of 2, as the grid reports a
            // double click.
            Call("dataGridView1_CellMouseDoubleClick", Grid, new DataGridViewCellMouseEventArgs(0, row, 0, 0, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)));
            // Polls up to 100 times at 50 ms, about five seconds. The extra 100 ms gives the file
            // time to be fully written before it is read.
            for (int i = 0; i < 100 && !File.Exists(Played); i++) Thread.Sleep(50);
            Thread.Sleep(100);
            string played = File.ReadAllText(Played).Trim();
            // The played address must also be on the clipboard.
            Assert.Equal(played, Clipboard.GetText());
            return played;
        }

        [Fact]
        public void WindowOpensWithItsIconAndNewtonsoftComesFromTheExe()
        {
            Assert.Equal("湖南有线", main.Text);
            Assert.NotNull(main.Icon);
            string exe = typeof(Main).Assembly.Location;
            Assert.False(File.Exists(Path.Combine(Path.GetDirectoryName(exe), "Newtonsoft.Json.dll")));
            // Calls the resolver directly with Newtonsoft's full name. Since no dll sits beside
            // the exe, a result named Newtonsoft.Json shows the assembly is supplied without that
            // file.
            var resolved = (Assembly)StandIn.Resolver.Invoke(null, new object[] { null, new ResolveEventArgs("Newtonsoft.Json, Version=13.0.0.0, Culture=neutral, PublicKeyToken=30ad9d3a89e4e3a5") });
            Assert.Equal("Newtonsoft.Json", resolved.GetName().Name);
        }

        [Fact]
        public void LoadShowsCategoriesTheWeekTheFirstCategorysChannelsAndTodaysProgrammes()
        {
            main.Show();
            Assert.Equal(new[] { "央视", "湖南", "卫视", "少儿" }, Texts("listView1"));
            Assert.Equal(7, List("listView2").Items.Count);
            // The last of the seven items is tagged with the date six days before today, in
            // yyyyMMdd form.
            Assert.Equal(DateTime.Today.AddDays(-6).ToString("yyyyMMdd"), List("listView2").Items[6].Tag);
            Assert.StartsWith("星期", Texts("listView2")[0]);
            Assert.Equal(new[] { "CCTV-1", "CCTV-5" }, Texts("listView3"));
            Assert.Equal(new[] { "重播节目", "朝闻天下", "午间剧场", "新闻联播" }, Column("colName"));
            Assert.Equal(Path.Combine(standIn.Stubs, "player"), main.Controls["textBox1"].Text);
        }

        [Fact]
        public void ClickingACategoryADayAndAChannelLoadsTheirGuide()
        {
            main.Show();
            Click("listView1", 1);
            Assert.Equal(new[] { "湖南卫视", "湖南经视" }, Texts("listView3"));
            Assert.Equal("芒果剧场", Column("colName")[0]);
            Click("listView2", 2);
            Assert.All(Column("flag"), f => Assert.Equal("0", f));
            Click("listView3", 1);
            Assert.Equal(new[] { "经视新闻", "经视剧场" }, Column("colName"));
            Assert.All(Column("flag"), f => Assert.Equal("0", f));
            // a category with no channels, and one the server answers with another code than 200
            Click("listView1", 3);
            Assert.Empty(Texts("listView3"));
            Assert.Empty(Column("colName"));
            // An empty category leaves an empty grid, but this call leaves DataSource null.
            Call("BindingHome", "nosuch", DateTime.Today.ToString("yyyyMMdd"));
            Assert.Empty(Texts("listView3"));
            Assert.Null(Grid.DataSource);
        }

        [Fact]
        public void TimerReloadsTheCurrentChannelsProgrammes()
        {
            main.Show();
            Click("listView3", 1);
            var shown = Grid.DataSource;
            Call("timer1_Tick", null, EventArgs.Empty);
            // NotSame proves the tick rebuilt the data source instead of keeping the old one.
            Assert.NotSame(shown, Grid.DataSource);
            Assert.Equal(new[] { "体育重播", "体育直播", "体育新闻" }, Column("colName"));
            // a day's click lists the channels anew, the first one selected: the tick follows it
            Click("listView2", 1);
            Call("timer1_Tick", null, EventArgs.Empty);
            Assert.Equal("重播节目", Column("colName")[0]);
        }

        [Fact]
        public void JsonToDataTableGivesNullForAnAnswerOtherThan200()
        {
            // A 404 header gives null. With 200, the comma-separated path responseBody,list leads
            // to the array, whose objects become rows, so the first row has b equal to "2".
            Assert.Null(Main.JsonToDataTable("{\"responseHeader\":{\"code\":404},\"responseBody\":null}", "responseBody,list"));
            DataTable dt = Main.JsonToDataTable("{\"responseHeader\":{\"code\":200},\"responseBody\":{\"list\":[{\"a\":\"1\",\"b\":\"2\"}]}}", "responseBody,list");
            Assert.Equal("2", dt.Rows[0]["b"]);
        }

        [Fact]
        public void DoubleClickingAnEndedProgrammePlaysItsReplay()
        {
            main.Show();
            Click("listView2", 1);
            string day = DateTime.Today.AddDays(-1).ToString("yyyyMMdd");
            // Row 2 of yesterday's guide. Its replay address carries that day at 120000 and a
            // length of 25200 seconds, which is seven hours.
            Assert.EndsWith($"/skcc/review/25/index.m3u8?starttime={day}T120000&length=25200", DoubleClick(2));
        }

        [Fact]
        public void DoubleClickingAProgrammeNotEndedPlaysItLive()
        {
            main.Show();
            Click("listView3", 1);
            // The last row whose flag is not 0. Its auth_key must be exactly that number, a dash
            // and 32 lowercase hex digits.
            int row = Column("flag").ToList().FindLastIndex(f => f != "0");
            Assert.Matches(@"^http://127\.0\.0\.1:\d+/skcc/live/31/index\.m3u8\?auth_key=1592056060340-[0-9a-f]{32}$", DoubleClick(row));
        }

        [Fact]
        public void ThePlayerSavedIsReadBackByTheNextConfig()
        {
            // Kept so it can be written back afterwards, because the load test checks the player
            // path it names.
            string ini = File.ReadAllText("config.ini");
            new Config().save("/opt/播放器/potplayer");
            // A second Config instance must report the saved path, non-ASCII characters included.
            Assert.Equal("/opt/播放器/potplayer", new Config().config);
            File.WriteAllText("config.ini", ini);
        }
    }
}
