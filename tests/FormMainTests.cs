/*
 * Drives FormMain end to end against a local HttpListener. Each test starts without data.json, or
 * seeds it through WriteData, then opens the form, adds tasks through the URL and time boxes and
 * the add button, and pumps the Windows message loop until the grid or the request log shows the
 * result. Serve runs on a background thread and appends each request path to a list that the test
 * thread reads under the same lock. Grid cells are read as strings: cell 1 is the URL, 2 the
 * interval, 3 the fixed time, 4 the run count and 5 the success count.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// 各测试共用 data.json，不能并行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UrlSubmit.Tests
{
    // 经 FormMain 与 Runner 走一遍各项功能；需要显示器（xvfb-run -a）
    public class FormMainTests : IDisposable
    {
        /// <summary>
        /// The data file sits beside the assembly that holds Runner, and the close-and-reload test
        /// expects FormMain to save it there.
        /// </summary>
        private static readonly string DataFile = Path.Combine(Path.GetDirectoryName(typeof(Runner).Assembly.Location), "data.json");

        private readonly HttpListener _listener = new HttpListener();
        private readonly List<string> _hits = new List<string>();
        private readonly string _base;

        public FormMainTests()
        {
            // File.Delete does nothing when the file is absent, so each test starts with no saved
            // tasks unless it seeds some.
            File.Delete(DataFile);
            this._base = "http://127.0.0.1:" + FreePort() + "/";
            this._listener.Prefixes.Add(this._base);
            this._listener.Start();
            // A background thread does not keep the test process alive. Dispose closes the
            // listener, which ends the thread.
            new Thread(this.Serve) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            this._listener.Close();
            File.Delete(DataFile);
        }

        [Fact]
        public void StartShowsSavedTasks()
        {
            WriteData(
                new UrlTask { Url = this._base + "a", Interval = 60, RunTimes = 3, SuccessTimes = 2, LastRunTime = DateTime.Now },
                new UrlTask { Url = this._base + "b", FixTime = new DateTime(2020, 3, 26, 8, 15, 0), LastRunTime = DateTime.Now });
            using (var form = Open())
            {
                var dgv = Find<DataGridView>(form, "dgv");
                Assert.Equal(2, dgv.Rows.Count);
                // For task a, cells 2 to 5 show interval 60, "-" for no fixed time, 3 runs and 2
                // successes.
                Assert.Equal(new[] { "60", "-", "3", "2" }, Row(dgv, this._base + "a").Skip(2).Take(4));
                // The fixed time is shown as HH:mm only, so the seeded date part does not appear.
                Assert.Equal("08:15", Row(dgv, this._base + "b")[3]);
            }
        }

        [Fact]
        public void AddIntervalAndFixedTimeTasks()
        {
            using (var form = Open())
            {
                var dgv = Find<DataGridView>(form, "dgv");
                Add(form, this._base + "i", "7");
                Add(form, this._base + "f", "10:30");
                Assert.Equal(2, dgv.Rows.Count);
                Assert.Equal(new[] { "7", "-" }, Row(dgv, this._base + "i").Skip(2).Take(2));
                Assert.Equal("10:30", Row(dgv, this._base + "f")[3]);

                // Adding a URL that is already listed updates its interval in place, so the row
                // count stays at 2.
                Add(form, this._base + "i", "9");
                Assert.Equal(2, dgv.Rows.Count);
                Assert.Equal("9", Row(dgv, this._base + "i")[2]);
                // 等已到时间的任务执行完，再关窗口
                PumpUntil(() => this.Hits("/i") == 1);
                // The extra 500 ms gives the run time to finish before the form is disposed.
                Pump(500);
            }
        }

        [Fact]
        public void RunLogsResultsAndCounts()
        {
            // The port is freed again right away and nothing listens on it, so requests to this
            // URL fail.
            string refused = "http://127.0.0.1:" + FreePort() + "/x";
            using (var form = Open())
            {
                var dgv = Find<DataGridView>(form, "dgv");
                Add(form, this._base + "ok", "7");
                Add(form, refused, "7");
                Find<TextBox>(form, "tboxLoopCount").Text = "2";
                // With a loop count of 2 and interval 0, this task is expected to run exactly
                // twice.
                Add(form, this._base + "loop", "0");

                PumpUntil(() => Row(dgv, this._base + "ok")[4] == "1" && Row(dgv, refused)[4] == "1" && Row(dgv, this._base + "loop")[4] == "2");
                // The wait after the condition is met checks that no extra runs follow.
                Pump(300);
                Assert.Equal(2, this.Hits("/loop"));
                Assert.Equal("1", Row(dgv, this._base + "ok")[5]);
                Assert.Equal("0", Row(dgv, refused)[5]);
                string msg = Find<TextBox>(form, "tboxMsg").Text;
                Assert.Contains("成功 " + this._base + "ok", msg);
                // A failure line holds the URL followed by further non-space text after a space.
                Assert.Matches("失败 " + Regex.Escape(refused) + " \\S", msg);
            }
        }

        [Fact]
        public void FixedTimeTaskRunsOnceADay()
        {
            DateTime now = DateTime.Now, last;
            // Steps back month by month until the date has the same day of the month as today. For
            // example, on 31 March, one month back gives the end of February and two months back
            // gives 31 January. The old task then last ran on today's day number but in another
            // month, and it must still run.
            for (int m = 1; (last = now.AddMonths(-m)).Day != now.Day; m++)
            {
            }
            // A fixed time of midnight has already passed today, so both tasks are due as soon as
            // the form opens.
            var fixTime = new DateTime(2020, 3, 26, 0, 0, 0);
            WriteData(
                new UrlTask { Url = this._base + "new", FixTime = fixTime },
                new UrlTask { Url = this._base + "old", FixTime = fixTime, LastRunTime = last });
            using (var form = Open())
            {
                PumpUntil(() => this.Hits("/new") == 1 && this.Hits("/old") == 1);
                Pump(300);
                Assert.Equal(1, this.Hits("/new"));
                Assert.Equal(1, this.Hits("/old"));
            }
        }

        [Fact]
        public void DeletedRowIsNotSaved()
        {
            WriteData(
                new UrlTask { Url = this._base + "a", Interval = 60, LastRunTime = DateTime.Now },
                new UrlTask { Url = this._base + "b", Interval = 60, LastRunTime = DateTime.Now });
            using (var form = Open())
            {
                var dgv = Find<DataGridView>(form, "dgv");
                var row = dgv.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[1].Value == this._base + "a");
                dgv.Rows.Remove(row);
                // Rows.Remove does not raise UserDeletedRow, so the protected handler is invoked
                // through reflection to act like a user deletion.
                typeof(DataGridView).GetMethod("OnUserDeletedRow", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(dgv, new object[] { new DataGridViewRowEventArgs(row) });
                form.Close();
            }
            Assert.Equal(new[] { this._base + "b" }, new Runner().GetAllTask().Select(t => t.Url));
        }

        [Fact]
        public void CloseSavesAndNextStartLoads()
        {
            using (var form = Open())
            {
                var dgv = Find<DataGridView>(form, "dgv");
                Add(form, this._base + "s", "7");
                // A time of 00:00 has already passed, so this task runs right away, as the
                // interval task does.
                Add(form, this._base + "t", "00:00");
                PumpUntil(() => Row(dgv, this._base + "s")[4] == "1" && Row(dgv, this._base + "t")[4] == "1");
                form.Close();
            }
            Assert.True(File.Exists(DataFile));
            var tasks = new Runner().GetAllTask().ToDictionary(t => t.Url);
            Assert.Null(tasks[this._base + "s"].FixTime);
            Assert.Equal(7, tasks[this._base + "s"].Interval);
            Assert.Equal("00:00", tasks[this._base + "t"].FixTime.Value.ToString("HH:mm"));
            Assert.All(tasks.Values, t => Assert.Equal(new[] { 1, 1 }, new[] { t.RunTimes, t.SuccessTimes }));

            // 不带目录的文件名写到当前目录
            var cwd = Directory.GetCurrentDirectory();
            // FileHelper resolves a bare file name against the working directory, so pointing that
            // directory at DataFile's folder makes the write land on DataFile. The finally block
            // restores the directory for later tests.
            Directory.SetCurrentDirectory(Path.GetDirectoryName(DataFile));
            try
            {
                FileHelper.WriteText("data.json", "[]");
            }
            finally
            {
                Directory.SetCurrentDirectory(cwd);
            }
            Assert.Equal("[]", File.ReadAllText(DataFile));
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    // GetContext blocks until a request arrives. It throws once Dispose closes the
                    // listener, which ends the loop through the catch below.
                    var ctx = this._listener.GetContext();
                    lock (this._hits)
                    {
                        this._hits.Add(ctx.Request.Url.AbsolutePath);
                    }
                    // Each request gets an empty response with the default status, and the form
                    // counts this as a success.
                    ctx.Response.Close();
                }
            }
            catch (Exception)
            {
                // 监听关闭
            }
        }

        private int Hits(string path)
        {
            lock (this._hits)
            {
                // Paths are matched exactly, so "/i" does not count "/ok" or other paths.
                return this._hits.Count(h => h == path);
            }
        }

        private static int FreePort()
        {
            // Port 0 lets the system choose a free loopback port. The port is released after Stop,
            // so it is only likely to stay free.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        private static void WriteData(params UrlTask[] tasks)
        {
            File.WriteAllText(DataFile, JsonHelper.ToJson(tasks.ToList()));
        }

        private static FormMain Open()
        {
            var form = new FormMain();
            form.Show();
            // Pumping for 100 ms lets the form load and handle its first messages before the test
            // acts.
            Pump(100);
            return form;
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            // Searches nested controls too. Single throws if no control, or more than one, has
            // that name.
            return (T)form.Controls.Find(name, true).Single();
        }

        private static void Add(Form form, string url, string time)
        {
            Find<TextBox>(form, "tboxUrl").Text = url;
            Find<TextBox>(form, "tboxFixTime").Text = time;
            Find<Button>(form, "btnAdd").PerformClick();
        }

        private static string[] Row(DataGridView dgv, string url)
        {
            // Single fails the test if the URL is missing or appears in more than one row.
            return dgv.Rows.Cast<DataGridViewRow>().Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => (string)c.Value).ToArray())
                .Single(cells => cells[1] == url);
        }

        private static void Pump(int ms)
        {
            var sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < ms)
            {
                // DoEvents handles timer and UI messages on the test thread, so work scheduled by
                // the form runs while the test waits.
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        private static void PumpUntil(Func<bool> done)
        {
            var sw = Stopwatch.StartNew();
            // Gives up after 10 seconds, and the final assert then fails the test if the condition
            // is still false.
            while (!done() && sw.ElapsedMilliseconds < 10000)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(done());
        }
    }
}
