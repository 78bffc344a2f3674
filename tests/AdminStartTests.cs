/*
 * Checks how the admin program starts and how its settings window ROAForm behaves. The first test
 * copies the built program folder and runs it under mono with its own HOME and an http_proxy that
 * points at a local update server, then watches the user folder and the server log. The other
 * tests build ROAForm or its pages in this process, against a user folder set through
 * Globals.SetUserDataPath. Each test instance has its own folder, process list and Modals. Dispose
 * kills the processes, resets Globals, disposes any ROAForm still open and deletes the folder, so
 * tests share no state.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Demo;
using Operator;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The admin's start (A1), its settings window ROAForm (A2) and the Allgemein page (A3).
    /// </summary>
    public class AdminStartTests : IDisposable
    {
        /// <summary>
        /// Three levels above the test output folder; Install, CopyTemplates and the server script
        /// all read bin, Demo/Templates and stubs below this root.
        /// </summary>
        static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", ".."));
        /// <summary>
        /// The "N" format gives 32 hex digits without hyphens, so every test instance gets a folder
        /// of its own under the temp path.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "adminstart" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Holds every process Start launches, plus the update server, so Dispose can kill those
        /// still running even after an assertion has failed partway through a test.
        /// </summary>
        readonly List<Process> processes = new List<Process>();
        // Answers message boxes (and records them) so that no test waits on one.
        readonly Modals modals = new Modals();

        public AdminStartTests()
        {
            Directory.CreateDirectory(dir);
            // Set before any form is built, so ShowAdmin, the Apply and OK saves and the config
            // reads in the tests all resolve to dir.
            Globals.SetUserDataPath(dir);
        }

        /// <summary>The user's folder as after the admin's first start: the templates copied.</summary>
        void CopyTemplates()
        {
            string templates = Path.Combine(Root, "Demo", "Templates");
            foreach (string f in Directory.GetFiles(templates, "*", SearchOption.AllDirectories))
            {
                // Substring(templates.Length + 1) removes the templates path and its separator to
                // get the relative path, e.g. Templates/Status/60.xml becomes Status/60.xml under
                // dir.
                string target = Path.Combine(dir, f.Substring(templates.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                // Copies without overwrite, so a target that already exists throws; ShowAdmin
                // therefore calls this only while generalconfig.xml is missing.
                File.Copy(f, target);
            }
        }

        public void Dispose()
        {
            modals.Dispose();
            foreach (Process p in processes)
            {
                // Each kill is wrapped because a process can exit between HasExited and Kill; the
                // exception is swallowed so the rest of the cleanup still runs.
                try { if (!p.HasExited) p.Kill(); } catch (Exception) { }
            }
            Globals.SetUserDataPath(null);
            Globals.SetConfig(null);
            // ToList takes a snapshot first, because disposing a form removes it from
            // Application.OpenForms while that collection is being walked.
            foreach (Form f in Application.OpenForms.OfType<ROAForm>().ToList())
                f.Dispose();
            // An IOException, for example from a file a killed process still holds, is ignored;
            // the folder then stays in the temp path.
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        /// <summary>
        /// Polls done every 100 ms and pumps the message loop between polls, so forms on this
        /// thread keep working. Returns true as soon as done holds, and false once the deadline
        /// passes without it.
        /// </summary>
        static bool WaitFor(Func<bool> done, int seconds)
        {
            DateTime until = DateTime.Now.AddSeconds(seconds);
            while (!done())
            {
                if (DateTime.Now > until) return false;
                Application.DoEvents();
                Thread.Sleep(100);
            }
            return true;
        }

        Process Start(string file, string args, Dictionary<string, string> env)
        {
            // EnvironmentVariables only takes effect when UseShellExecute is false.
            var psi = new ProcessStartInfo(file, args) { UseShellExecute = false };
            foreach (var kv in env)
                psi.EnvironmentVariables[kv.Key] = kv.Value;
            Process p = Process.Start(psi);
            processes.Add(p);
            return p;
        }

        /// <summary>
        /// The program folder as installed: the admin, the updater, the templates and a
        /// RadioOperator.exe (version 2.3.17: the updater asks the server with it).
        /// </summary>
        string Install()
        {
            string app = Path.Combine(dir, "app");
            foreach (string f in Directory.GetFiles(Path.Combine(Root, "bin"), "*", SearchOption.AllDirectories))
            {
                // Overwrites on copy (true), unlike CopyTemplates. The relative path is cut after
                // bin plus its separator and placed under dir/app.
                string target = Path.Combine(app, f.Substring(Path.Combine(Root, "bin").Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(f, target, true);
            }
            return app;
        }

        ROAForm ShowAdmin()
        {
            // Copies the templates only on the first call in a test. A second ShowAdmin therefore
            // reads the config that the previous window saved, not fresh templates.
            if (!File.Exists(Path.Combine(dir, "generalconfig.xml")))
                CopyTemplates();
            var form = new ROAForm();
            form.Show();
            // Lets the form's load and show handlers run before the test reads its controls.
            Application.DoEvents();
            return form;
        }

        static T Find<T>(System.Windows.Forms.Control parent, string name) where T : System.Windows.Forms.Control
        {
            // Searches all nested controls and takes the first match. It throws when no control
            // has the name, and fails the cast when the control has another type.
            return (T)parent.Controls.Find(name, true)[0];
        }

        [Fact]
        public void StartRunsUpdaterQuietCopiesTemplatesAndRefusesSecondStart()
        {
            string app = Install();
            string home = Path.Combine(dir, "home");
            string updates = Path.Combine(dir, "updates");
            Directory.CreateDirectory(Path.Combine(dir, "tmp"));
            Directory.CreateDirectory(updates);
            File.WriteAllText(Path.Combine(updates, "changes.xml"), "<changes />");
            var serverLog = new System.Collections.Concurrent.ConcurrentQueue<string>();
            Process server;
            // The returned port feeds http_proxy below, and each log line of the server goes into
            // serverLog. The server gets version 2.3.17, the same version as the installed
            // RadioOperator.exe.
            int port = ActionStandIns.StandIn(Path.Combine(Root, "stubs", "servers", "updateserver.py"), 0, $"--version 2.3.17 --dir \"{updates}\"", out server, serverLog.Enqueue);
            processes.Add(server);
            // HOME and XDG_CONFIG_HOME move the user folder under dir/home; userData below expects
            // mono to map it to home/.config/RadioOperator. http_proxy sends the updater's
            // requests to the local server.
            var env = new Dictionary<string, string>
            {
                { "HOME", home }, { "XDG_CONFIG_HOME", Path.Combine(home, ".config") }, { "TMPDIR", Path.Combine(dir, "tmp") },
                { "MONO_IOMAP", "all" }, { "PROCESSOR_ARCHITECTURE", "AMD64" }, { "http_proxy", "http://127.0.0.1:" + port },
            };
            string admin = $"\"{Path.Combine(app, "RadioOperatorAdmin.exe")}\"";
            string userData = Path.Combine(home, ".config", "RadioOperator");
            // Joins only the POST lines, so Contains can search the body of the request that was
            // sent.
            Func<string> posts = () => string.Join("", serverLog.Where(l => l.StartsWith("POST")));

            // Without arguments the updater asks the server (-quiet: nothing new, it ends), then the
            // templates are copied into the user's folder, sub folders too.
            Process first = Start("mono", admin, env);
            // The config file showing up is the signal that the first start has run. After it, the
            // test checks that the request carried the version and that a file in a sub folder was
            // also copied.
            Assert.True(WaitFor(() => File.Exists(Path.Combine(userData, "generalconfig.xml")), 60));
            Assert.Contains("version=2.3.17", posts());
            Assert.True(File.Exists(Path.Combine(userData, "Status", "60.xml")));

            // A second start while the first runs does not open the settings of its -appdata folder.
            string second = Path.Combine(dir, "second");
            Process refused = Start("mono", admin + $" -appdata \"{second}\"", env);
            // Waits the full 8 seconds and expects the file never to appear; the second start must
            // not set up its -appdata folder while the first is alive.
            Assert.False(WaitFor(() => File.Exists(Path.Combine(second, "generalconfig.xml")), 8));
            refused.Kill();
            // The first process is killed and waited for, so the third start no longer finds it
            // running.
            first.Kill();
            first.WaitForExit();

            // Once the first has ended, -appdata starts on that folder and skips the updater.
            Process third = Start("mono", admin + $" -appdata \"{second}\"", env);
            Assert.True(WaitFor(() => File.Exists(Path.Combine(second, "generalconfig.xml")), 60));
            // The single POST in the whole log is the first start's request; the -appdata start
            // made none.
            Assert.Single(serverLog, l => l.StartsWith("POST"));
            third.Kill();
        }

        [Fact]
        public void SettingsWindowShowsEveryPageWithItsIconAndApplySavesConfig()
        {
            ROAForm form = ShowAdmin();
            ListView pages = Find<ListView>(form, "pageList");
            // The pages must appear in exactly this order.
            Assert.Equal(new[] { "Allgemein", "Anzeige", "Quellen", "Daten", "Regeln", "Übersicht", "Web" },
                pages.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());
            // Each item's ImageIndex equals its position, 0 to 6. The image list holds 11 images,
            // so it has more images than pages.
            Assert.Equal(Enumerable.Range(0, 7), pages.Items.Cast<ListViewItem>().Select(i => i.ImageIndex));
            Assert.Equal(11, pages.LargeImageList.Images.Count);

            // Choosing a page shows it and hides the one before.
            pages.Items[4].Selected = true;
            Application.DoEvents();
            // Each item's Tag holds the page control that item shows.
            Assert.True(((System.Windows.Forms.Control)pages.Items[4].Tag).Visible);
            Assert.False(((System.Windows.Forms.Control)pages.Items[0].Tag).Visible);

            // Apply writes generalconfig.xml while the window stays open, unlike OK below.
            Find<Button>(form, "btnApply").PerformClick();
            string saved = File.ReadAllText(Path.Combine(dir, "generalconfig.xml"));
            Assert.Contains("<Sprechwunsch>", saved);
            Assert.False(form.IsDisposed);
            form.Close();
            // No message box came up during the whole test.
            Assert.Empty(modals.Messages);
        }

        [Fact]
        public void AllgemeinSettingsSurviveOkAndRestart()
        {
            ROAForm form = ShowAdmin();
            Find<CheckBox>(form, "checkStartMin").Checked = true;
            Find<NumericUpDown>(form, "nrFMSTolerance").Value = 7;
            Find<TextBox>(form, "txtRufnamePOL").Text = "Isar";
            // OK saves and closes; after DoEvents the form is disposed.
            Find<Button>(form, "btnOK").PerformClick();
            Application.DoEvents();
            Assert.True(form.IsDisposed);

            // generalconfig.xml now exists, so no templates are copied and the three values must
            // come back from the saved file.
            form = ShowAdmin();
            Assert.True(Find<CheckBox>(form, "checkStartMin").Checked);
            Assert.Equal(7, Find<NumericUpDown>(form, "nrFMSTolerance").Value);
            Assert.Equal("Isar", Find<TextBox>(form, "txtRufnamePOL").Text);
            Find<Button>(form, "btnCancel").PerformClick();
            Assert.Empty(modals.Messages);
        }

        [Fact]
        public void AllgemeinOpensWithoutConfig()
        {
            // As on the other pages, no setting is read while no config is loaded.
            Globals.SetConfig(null);
            // The page is built and initialised on its own, with no ROAForm and no config.
            var page = new PageMain();
            page.OnInit();
            Assert.Equal("", Find<TextBox>(page, "txtProwlProviderKey").Text);
        }

        [Fact]
        public void TableWrittenByDgvDialogIsReadByXmlToDict()
        {
            string file = Path.Combine(dir, "Status", "61.xml");
            // Status under dir has no templates here, because CopyTemplates is not called.
            var dlg = new DgvDialog("Statusbelegung", file, new[] { "Nummer", "Klartext" }, "0");
            dlg.Show();
            DataGridView dgv = Find<DataGridView>(dlg, "dgv");
            dgv.Rows.Add("3", "Einsatz übernommen");
            // A row with both cells empty, which must not be saved; XmlToDict below finds only two
            // entries.
            dgv.Rows.Add("", "");
            dgv.Rows.Add("J", "Sprechaufforderung");
            Find<Button>(dlg, "btnOK").PerformClick();

            // Keys are "61" followed by the Nummer cell, e.g. 3 gives "613" and J gives "61J".
            Dictionary<string, string> dict = Helper.Utils.XmlToDict(file, "61");
            Assert.Equal(2, dict.Count);
            Assert.Equal("Einsatz übernommen", dict["613"]);
            Assert.Equal("Sprechaufforderung", dict["61J"]);

            // Opened again, the dialog shows the saved rows.
            dlg = new DgvDialog("Statusbelegung", file, new[] { "Nummer", "Klartext" }, "0");
            // Rows are counted without the grid's new-row placeholder.
            Assert.Equal(2, Find<DataGridView>(dlg, "dgv").Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
        }

        [Fact]
        public void GpsRasterFromOffsetDlgIsSavedByAllgemein()
        {
            ROAForm form = ShowAdmin();
            // Registers what happens when OffsetDlg opens modally: it sets L1 to 3 and B2 to 30,
            // then presses the accept button.
            modals.On<FahrzeugGps.OffsetDlg>(dlg =>
            {
                Find<NumericUpDown>(dlg, "nrL1").Value = 3;
                Find<NumericUpDown>(dlg, "nrB2").Value = 30;
                ((Button)dlg.AcceptButton).PerformClick();
            });
            Find<Button>(form, "btnRaster").PerformClick();
            Find<Button>(form, "btnOK").PerformClick();

            // Reads the file that OK just saved. L2 was not touched in the dialog and is expected
            // to read 1.
            var config = new VAkos.Xmlconfig(Path.Combine(dir, "generalconfig.xml"), false);
            Assert.Equal(3, config.Settings["GpsRaster"]["L1"].intValue);
            Assert.Equal(1, config.Settings["GpsRaster"]["L2"].intValue);
            Assert.Equal(30, config.Settings["GpsRaster"]["B2"].intValue);
        }
    }
}
