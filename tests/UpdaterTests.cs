/*
 * Exercises the updater both as a child process and in-process, against a local update server
 * process and a raw TCP server. It covers the version check, server errors, refusal of a foreign
 * signature, download progress without a known length, architecture detection and the changelog
 * window. Each test instance gets its own temp folder holding a changes.xml with two versions and
 * a setup file, plus a server on that folder that reports 2.4.0. In-process tests send HTTP
 * through WebRequest.DefaultWebProxy pointed at a local port, and child runs do the same through
 * http_proxy. The statics of CalnoTia.Program carry state between calls, so tests set them before
 * opening any form.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>The updater (CalnoTia) against the update server stand-in stubs/servers/updateserver.py.</summary>
    public class UpdaterTests : IDisposable
    {
        /// <summary>
        /// RO_ROOT wins when set; otherwise the root is three folders above the test binaries, and
        /// bin and stubs are resolved from it.
        /// </summary>
        static readonly string Root = Path.GetFullPath(Environment.GetEnvironmentVariable("RO_ROOT") ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", ".."));
        /// <summary>
        /// A GUID without dashes keeps every test instance's folder apart.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "updtest" + Guid.NewGuid().ToString("N"));
        readonly Process server;
        readonly int port;
        /// <summary>
        /// Kept so that Dispose can restore the process-wide default proxy, which the tests
        /// replace.
        /// </summary>
        readonly IWebProxy proxy = WebRequest.DefaultWebProxy;

        public UpdaterTests()
        {
            Directory.CreateDirectory(dir);
            // Process-wide, so in-process code sees a 64-bit value here.
            Environment.SetEnvironmentVariable("PROCESSOR_ARCHITECTURE", "AMD64"); // as Windows sets it
            File.WriteAllText(Path.Combine(dir, "changes.xml"),
                "<changes><version name=\"2.4.0\"><task id=\"101\">Neue Karte</task><bug id=\"102\">Absturz</bug></version>" +
                "<version name=\"2.3.17\"><bug id=\"90\">Status C</bug></version></changes>");
            // Fifty thousand zero bytes; the signature test compares the downloaded size against
            // this.
            File.WriteAllBytes(Path.Combine(dir, "RadioOperator-setup.exe"), new byte[50000]);
            server = Serve("2.4.0", out port);
            // The statics outlive a test in the same process, so clearing them stops an earlier
            // download URL or signature from carrying over.
            CalnoTia.Program.signature = CalnoTia.Program.download_url = null;
        }

        public void Dispose()
        {
            WebRequest.DefaultWebProxy = proxy;
            // Kill throws if the server has already exited, and that is ignored.
            try { server.Kill(); } catch { }
        }

        /// <summary>The update server stand-in answering with the given newest version, once it listens on port.</summary>
        Process Serve(string version, out int port)
        {
            Process s;
            // Port 0 asks the helper for a free port, which comes back through port; the server is
            // given dir to serve from.
            port = ActionStandIns.StandIn($"{Root}/stubs/servers/updateserver.py", 0, $"--version {version} --dir \"{dir}\"", out s);
            return s;
        }

        /// <summary>
        /// With a null proxy, http_proxy is left as inherited; otherwise the child's web requests
        /// go to that URL.
        /// </summary>
        static Process Start(string file, string args, string proxy)
        {
            var psi = new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true };
            if (proxy != null) psi.EnvironmentVariables["http_proxy"] = proxy;
            psi.EnvironmentVariables["PROCESSOR_ARCHITECTURE"] = "AMD64";
            return Process.Start(psi);
        }

        /// <summary>The installed program folder: the updater beside RadioOperator.exe (version 2.3.17).</summary>
        string Install()
        {
            string app = Path.Combine(dir, "app");
            Directory.CreateDirectory(app);
            foreach (var f in Directory.GetFiles(Path.Combine(Root, "bin")))
                File.Copy(f, Path.Combine(app, Path.GetFileName(f)), true);
            return app;
        }

        string RunUpdater(string arg, int serverPort)
        {
            // Install runs on every call and overwrites the same app folder, so repeated runs
            // within one test share it.
            var p = Start("mono", $"\"{Path.Combine(Install(), "RadioOperator Updater.exe")}\" {arg}", "http://127.0.0.1:" + serverPort);
            // All output is read before WaitForExit so the child cannot block on a full pipe; the
            // 30-second limit fails the test instead of hanging.
            string output = p.StandardOutput.ReadToEnd();
            Assert.True(p.WaitForExit(30000));
            return output.Trim();
        }

        [Fact]
        public void CheckPrintsNewVersionOrNone()
        {
            // The copied program is 2.3.17 and the server reports 2.4.0, so -check prints the
            // newer version.
            Assert.Equal("2.4.0", RunUpdater("-check", port));
            int other;
            // A second server on its own port that reports the installed version.
            using (var same = Serve("2.3.17", out other))
            {
                Assert.Equal("no newer version available", RunUpdater("-check", other));
                Assert.Equal("", RunUpdater("-quiet", other)); // -quiet ends without a window when nothing is new
                same.Kill();
            }
        }

        [Fact]
        public void ServerErrorIsRefused()
        {
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", port);
            // Assert.Throws needs exactly Exception, not a subclass, and the message must begin
            // with the German check-failure text.
            var ex = Assert.Throws<Exception>(() => CalnoTia.Program.GetNewVersion(""));
            Assert.StartsWith("Fehler beim Prüfen auf Updates (1)", ex.Message);
        }

        [Fact]
        public void DownloadWithForeignSignatureIsRefused()
        {
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", port);
            CalnoTia.Program.cur_version = "2.3.17";
            // Besides returning the version, the call fills download_url, which the next assertion
            // checks.
            CalnoTia.Program.new_version = CalnoTia.Program.GetNewVersion("2.3.17");
            CalnoTia.Program.quiet = true;
            Assert.Equal("http://updates.example/download/RadioOperator-setup.exe", CalnoTia.Program.download_url);

            string message = null;
            var frm = new CalnoTia.MainFrm();
            // DoEvents lets the shown form finish its layout so the label texts can be read.
            frm.Show();
            Application.DoEvents();
            var labels = frm.Controls.OfType<Label>().Select(l => l.Text).ToList();
            Assert.Contains("Installierte Version: 2.3.17", labels);
            Assert.Contains("Neue Version gefunden: 2.4.0", labels);

            // The WinForms timer ticks on the UI thread while the loop below pumps messages; any
            // form other than the main one is taken as the dialog, and its caption is recorded and
            // the dialog closed so the flow can go on.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    if (f != frm) { message = f.Text; f.Close(); } // the message box of the check
            };
            timer.Start();
            ((Button)frm.Controls.Find("button_download", true)[0]).PerformClick();
            var until = DateTime.Now.AddSeconds(20);
            // Polls for up to 20 seconds, pumping events so the click's work and the timer both
            // run.
            while (message == null && DateTime.Now < until) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
            timer.Stop();
            Assert.NotNull(message);
            string log;
            // FileShare.ReadWrite lets the log be read while the updater may still hold it open.
            using (var r = new StreamReader(new FileStream(Path.Combine(CalnoTia.Globals.GetUserDataPath(), "update.log"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                log = r.ReadToEnd();
            // A failed signature must be logged and no Setup Path line written, while the
            // downloaded file in temp keeps all 50000 bytes.
            Assert.Contains("Sig INVALID", log);
            Assert.DoesNotContain("Setup Path", log);
            Assert.Equal(50000, new FileInfo(Path.GetTempPath() + "RadioOperator-setup.exe").Length);
        }

        [Fact]
        public void DownloadOfUnknownLengthShowsItsProgress()
        {
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", port);
            CalnoTia.Program.cur_version = "2.3.17";
            CalnoTia.Program.new_version = CalnoTia.Program.GetNewVersion("2.3.17");
            CalnoTia.Program.quiet = true;
            // A server that sends no Content-Length: half of the setup, the rest once the test has looked.
            var listener = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var rest = new System.Threading.ManualResetEventSlim();
            var serving = System.Threading.Tasks.Task.Run(() =>
            {
                using (var c = listener.AcceptTcpClient())
                {
                    var s = c.GetStream();
                    var r = new StreamReader(s);
                    // Skips the request line and headers up to the blank line.
                    while (r.ReadLine() != "") { }
                    // An HTTP/1.0 reply without Content-Length ends at close, so the client cannot
                    // know the total size.
                    byte[] head = System.Text.Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Type: application/octet-stream\r\n\r\n");
                    s.Write(head, 0, head.Length);
                    s.Write(new byte[25000], 0, 25000);
                    // Holds the second half for up to 60 seconds, until the test has read the
                    // status.
                    rest.Wait(60000);
                    s.Write(new byte[25000], 0, 25000);
                }
            });
            // The proxy is switched only after GetNewVersion, so only the download reaches this
            // listener.
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);

            string message = null;
            var frm = new CalnoTia.MainFrm();
            frm.Show();
            Application.DoEvents();
            var status = frm.Controls.Find("label_status", true)[0];
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    if (f.GetType().Name == "MessageBoxForm") { message = f.Text; f.Close(); } // the message box of the check
            };
            timer.Start();
            ((Button)frm.Controls.Find("button_download", true)[0]).PerformClick();
            var until = DateTime.Now.AddSeconds(20);
            // Waits until the status ends in a percentage.
            while (!status.Text.EndsWith("%)") && DateTime.Now < until) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
            string shown = status.Text;
            // Releases the second half; the server then closes, which ends the body.
            rest.Set();
            until = DateTime.Now.AddSeconds(20);
            while (message == null && DateTime.Now < until) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
            timer.Stop();
            listener.Stop();
            // After 25000 bytes of an unknown total, the status must read 0%.
            Assert.Equal("Lade Update herunter... (0%)", shown);
            Assert.NotNull(message);
            // The serving task must finish within 10 seconds.
            Assert.True(serving.Wait(10000));
        }

        [Fact]
        public void ArchitectureOfA32BitUpdaterOn64BitWindowsIsX64()
        {
            // Both values are saved so the finally block can restore them.
            string pa = Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE"), paW = Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432");
            // A 32-bit process on 64-bit Windows sees x86 here and the real architecture in
            // PROCESSOR_ARCHITEW6432; GetOSArchitecture must report x64 from that pair.
            Environment.SetEnvironmentVariable("PROCESSOR_ARCHITECTURE", "x86"); // as Windows sets them for a 32-bit process
            Environment.SetEnvironmentVariable("PROCESSOR_ARCHITEW6432", "AMD64");
            try { Assert.Equal("x64", CalnoTia.Program.GetOSArchitecture()); }
            finally { Environment.SetEnvironmentVariable("PROCESSOR_ARCHITEW6432", paW); Environment.SetEnvironmentVariable("PROCESSOR_ARCHITECTURE", pa); }
        }

        [Fact]
        public void ChangelogShowsVersionsWithTasksAndBugs()
        {
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", port);
            // The version is set directly, without a check.
            CalnoTia.Program.new_version = "2.4.0";
            var frm = new CalnoTia.ChangelogFrm();
            frm.Show();
            Application.DoEvents();
            var blocks = frm.Controls.Find("flowLayoutPanel1", true)[0].Controls.OfType<CalnoTia.CollapsControl>().ToList();
            // One CollapsControl per version, matching the two versions in the changes.xml that
            // the constructor writes.
            Assert.Equal(2, blocks.Count);
            var items = blocks[0].Controls.Find("listView1", true)[0] as ListView;
            // The ids are sorted so the row order does not matter; the second subitem holds the
            // id.
            Assert.Equal(new[] { "101", "102" }, items.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).OrderBy(x => x).ToArray());
            // A double-click on a selected row right of its last column opens nothing.
            items.Items[0].Selected = true;
            // The click lands one pixel right of the summed column widths, at the row's vertical
            // middle.
            var row = items.Items[0].Bounds;
            // OnMouseDoubleClick is protected, so it is invoked through reflection;
            // Record.Exception keeps any throw so it is asserted only after the form is closed.
            var doubleClick = Record.Exception(() => typeof(System.Windows.Forms.Control).GetMethod("OnMouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(items, new object[] {
                new MouseEventArgs(MouseButtons.Left, 2, items.Columns.Cast<ColumnHeader>().Sum(c => c.Width) + 1, row.Y + row.Height / 2, 0) }));
            // The first block is open: one click on its title closes it.
            Assert.True(blocks[0].IsOpen());
            // The same reflection call fires OnClick on the block's title label.
            typeof(System.Windows.Forms.Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(blocks[0].Controls.Find("label1", true)[0], new object[] { EventArgs.Empty });
            Assert.False(blocks[0].IsOpen());
            frm.Close();
            // Checked last, so the form is closed even when the double-click threw.
            Assert.Null(doubleClick);
        }
    }
}
