/*
 * Drives the main window BosFrame through start, layout persistence, tray and help. Each test runs
 * in a temporary user data folder of its own, which the constructor hands to Globals before any
 * window exists and Dispose clears again. Start keeps the window it shows in the frame field, so
 * Dispose can close a window a test left open. The static helpers find the single dock panel, a
 * docked content by its type name, a menu item anywhere in the main menu tree, or a private tool
 * strip item by reflection. WaitFor pumps window messages while it polls, so timers and background
 * work keep running.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Operator;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The main program's window BosFrame: start (R1), layout (R10), help (R12) and tray (R13),
    /// each in a user data folder of its own.
    /// </summary>
    public class FrameTests : IDisposable
    {
        /// <summary>
        /// Three folders above the test assembly's folder; the help test finds the host and server
        /// scripts under its stubs folder.
        /// </summary>
        static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", ".."));
        /// <summary>
        /// xUnit makes a new instance for each test, so the GUID gives every test its own
        /// DockPanel.config and generalconfig.xml and no layout carries over between tests.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "frame" + Guid.NewGuid().ToString("N"));
        // Answers the question whether the lists are to be saved on exit (with OK: not saved).
        readonly Modals modals = new Modals();
        BosFrame frame;

        public FrameTests()
        {
            Directory.CreateDirectory(dir);
            // Must come before any Start, so that the window reads and writes its files in dir.
            Globals.SetUserDataPath(dir);
        }

        public void Dispose()
        {
            modals.Dispose();
            if (frame != null && !frame.IsDisposed)
                frame.Dispose();
            // Globals is static: resetting the path and the config keeps the next test away from
            // this folder. An IOException on delete is swallowed so that cleanup cannot fail a
            // test that passed.
            Globals.SetUserDataPath(null);
            Globals.SetConfig(null);
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        /// <summary>
        /// Polls every 50 ms and calls Application.DoEvents each round, because this thread is the
        /// window's UI thread and nothing queued for it runs otherwise. Gives false instead of
        /// throwing on timeout, so the caller asserts; the default 60 s is about 1200 rounds.
        /// </summary>
        static bool WaitFor(Func<bool> done, int seconds = 60)
        {
            DateTime until = DateTime.Now.AddSeconds(seconds);
            while (!done())
            {
                if (DateTime.Now > until) return false;
                Application.DoEvents();
                Thread.Sleep(50);
            }
            return true;
        }

        BosFrame Start()
        {
            frame = new BosFrame();
            frame.Show();
            // One message pump after Show lets the handlers queued by showing run before the test
            // looks at the window.
            Application.DoEvents();
            return frame;
        }

        static DockPanel Panel(BosFrame f)
        {
            // Single throws when the window holds no dock panel or more than one.
            return f.Controls.OfType<DockPanel>().Single();
        }

        static IDockContent Content(BosFrame f, string typeName)
        {
            // Matches the runtime type's short name only; Single throws when no content, or
            // several contents, have that type.
            return Panel(f).Contents.Single(c => c.GetType().Name == typeName);
        }

        static ToolStripMenuItem Item(BosFrame f, string name)
        {
            return Items(f.MainMenuStrip.Items).Single(i => i.Name == name);
        }

        /// <summary>
        /// Walks the menu depth first, each item before its drop-down items. OfType skips
        /// separators and other non-menu items together with everything under them, so Item cannot
        /// find entries below such items.
        /// </summary>
        static System.Collections.Generic.IEnumerable<ToolStripMenuItem> Items(ToolStripItemCollection items)
        {
            foreach (ToolStripMenuItem i in items.OfType<ToolStripMenuItem>())
            {
                yield return i;
                foreach (ToolStripMenuItem c in Items(i.DropDownItems))
                    yield return c;
            }
        }

        /// <summary>
        /// Reads a private instance field declared on the owner's own type; a wrong name makes
        /// GetField give null and the cast call a NullReferenceException.
        /// </summary>
        static void Click(object owner, string field)
        {
            ((ToolStripItem)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner)).PerformClick();
        }

        [Fact]
        public void StartShowsListsAsDocumentsAndTheClock()
        {
            BosFrame f = Start();
            Assert.NotNull(Globals.Config);
            DockPanel panel = Panel(f);
            foreach (string list in new[] { "DummyTelegrammList", "DummyZveiList", "DummyPocsagList", "DummyTetraList" })
                Assert.Equal(DockState.Document, Content(f, list).DockHandler.DockState);
            Assert.Equal(DockState.DockRight, Content(f, "DummyPropertyWindow").DockHandler.DockState);
            // The tool bar is the one that holds the clock; its date item must show today's date
            // as dd.MM.yyyy.
            ToolStrip toolBar = f.Controls.OfType<ToolStrip>().Single(t => t.Items.ContainsKey("toolStripClock"));
            Assert.Equal(DateTime.Now.ToString("dd.MM.yyyy"), toolBar.Items["toolStripDate"].Text);
        }

        [Fact]
        public void LayoutComesBackAfterExitButNotAfterExitWithoutSaving()
        {
            BosFrame f = Start();
            // Datei > Fenster schließen on the tab the user chose: the list is hidden, not disposed
            IDockContent zvei = Content(f, "DummyZveiList");
            // Making the list the active content of its pane is what decides which list
            // menuItemClose acts on; the Tetra list must stay visible.
            zvei.DockHandler.Pane.ActiveContent = zvei;
            Item(f, "menuItemClose").PerformClick();
            Assert.True(zvei.DockHandler.IsHidden);
            Assert.False(Content(f, "DummyTetraList").DockHandler.IsHidden);
            // Exit disposes the window and writes the layout to DockPanel.config in the user data
            // folder.
            Item(f, "menuItemExit").PerformClick();
            Assert.True(f.IsDisposed);
            Assert.True(File.Exists(Path.Combine(dir, "DockPanel.config")));

            f = Start();
            Assert.True(Content(f, "DummyZveiList").DockHandler.IsHidden);
            // shown again, but left without saving the layout
            Item(f, "toolStripMenuZveiListe").PerformClick();
            Assert.False(Content(f, "DummyZveiList").DockHandler.IsHidden);
            // Leaving without saving must keep the file from the first exit, so the third start
            // still hides the list.
            Item(f, "exitWithoutSavingLayout").PerformClick();
            Assert.True(f.IsDisposed);

            f = Start();
            Assert.True(Content(f, "DummyZveiList").DockHandler.IsHidden);
        }

        [Fact]
        public void TrayHidesShowsAndEnds()
        {
            // Written before Start, so the window reads StartMinimized while loading; in the fresh
            // folder this file does not exist otherwise.
            File.WriteAllText(Path.Combine(dir, "generalconfig.xml"),
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><Settings><RO><StartMinimized value=\"True\" /></RO></Settings>");
            BosFrame f = Start();
            // Hiding to the tray happens after Show has returned, hence the wait instead of an
            // immediate check.
            Assert.True(WaitFor(() => !f.Visible));
            Click(f, "tsmShow");
            Assert.True(f.Visible);
            Item(f, "minimierenInTrayToolStripMenuItem").PerformClick();
            Assert.False(f.Visible);
            Click(f, "tsmExit");
            Assert.True(f.IsDisposed);
            Assert.True(File.Exists(Path.Combine(dir, "DockPanel.config")));
        }

        [Fact]
        public void HelpUpdateRunsTheUpdaterAgainstTheUpdateServerAndHelpOpensTheHelpPage()
        {
            // The old PATH and STANDIN_RECORD values are kept for the finally block. The host
            // scripts placed in front of PATH write the command lines they are run with to the
            // record file, which the help check reads.
            string record = Path.Combine(dir, "hosts.log"), path = Environment.GetEnvironmentVariable("PATH"), recorded = Environment.GetEnvironmentVariable("STANDIN_RECORD");
            Environment.SetEnvironmentVariable("STANDIN_RECORD", record);
            Environment.SetEnvironmentVariable("PATH", $"{Root}/stubs/hosts:" + path);
            var requests = new StringBuilder();
            Process server;
            // Port 0 lets the server pick a free port. Its output lines arrive on another thread,
            // so requests is only touched under its lock.
            int port = ActionStandIns.StandIn($"{Root}/stubs/servers/updateserver.py", 0, $"--version 2.3.17 --dir \"{dir}\"", out server,
                line => { lock (requests) requests.AppendLine(line); });
            string proxy = Environment.GetEnvironmentVariable("http_proxy");
            // The updater's HTTP requests go through http_proxy and so reach the local update
            // server; the architecture value set next is what the request must show as arch=x64.
            Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
            Environment.SetEnvironmentVariable("PROCESSOR_ARCHITECTURE", "AMD64");
            try
            {
                BosFrame f = Start();
                Item(f, "updateToolStripMenuItem").PerformClick();
                Assert.True(WaitFor(() => { lock (requests) return requests.ToString().Contains("update.php version=2.3.17&arch=x64"); }));
                // Hilfe > Hilfe, Ja: the help page goes to the browser through Explorer
                modals.Answer = DialogResult.Yes;
                Item(f, "kurzhilfeToolStripMenuItem").PerformClick();
                Assert.True(WaitFor(() => File.Exists(record) && File.ReadAllText(record).Contains("explorer.exe http://wiki.product-help.example")));
            }
            finally
            {
                Environment.SetEnvironmentVariable("STANDIN_RECORD", recorded);
                Environment.SetEnvironmentVariable("PATH", path);
                Environment.SetEnvironmentVariable("http_proxy", proxy);
                // The updater is read from the window's private _updater field and killed if it is
                // still running, so no process outlives the test; the server is killed last.
                Process updater = (Process)typeof(BosFrame).GetField("_updater", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frame);
                if (updater != null && !updater.HasExited)
                    updater.Kill();
                server.Kill();
            }
        }
    }
}
