/*
 * Drives four admin settings pages through their private controls and handlers via reflection,
 * then checks what they write and what a fresh page instance reads back. Each test gets its own
 * temporary user data folder and a fresh config, and both are torn down in Dispose. Local Python
 * servers started from stubs/servers answer the pages' network calls, and the system proxy is
 * pointed at them. Modal dialogs and message boxes opened by a synchronous click are answered by a
 * WinForms timer in Modals. Handlers must be registered before the click that opens their dialog.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Db4objects.Db4o;
using Demo;
using Operator;
using Xunit;

namespace Tests
{
    /// <summary>
    /// While a page waits in a modal dialog or message box, answers it as a user would: message
    /// boxes are read and closed with OK, dialogs go to the handler registered for them.
    /// </summary>
    sealed class Modals : IDisposable
    {
        /// <summary>
        /// Text of every message box answered, in the order they appeared. Tests clear it before an
        /// action and compare it afterwards.
        /// </summary>
        public readonly List<string> Messages = new List<string>();
        /// <summary>What a message box is answered with.</summary>
        public DialogResult Answer = DialogResult.OK;
        /// <summary>
        /// Pending dialog handlers as (match, answer) pairs. The first match in registration order
        /// wins, and each handler is used only once.
        /// </summary>
        private readonly List<KeyValuePair<Func<Form, bool>, Action<Form>>> _handlers = new List<KeyValuePair<Func<Form, bool>, Action<Form>>>();
        /// <summary>
        /// Forms already answered. A form stays in Application.OpenForms for a moment after its
        /// DialogResult is set, and without this set a later tick would answer it again.
        /// </summary>
        private readonly HashSet<Form> _seen = new HashSet<Form>();
        /// <summary>
        /// A WinForms timer ticks on the UI thread, and it also ticks inside the message loop a
        /// modal dialog or message box runs. That is how it reaches dialogs that a synchronous
        /// click is still waiting on.
        /// </summary>
        private readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer { Interval = 50 };

        public Modals()
        {
            _timer.Tick += Tick;
            _timer.Start();
        }

        /// <summary>The next dialog that match accepts goes to answer.</summary>
        public Modals On(Func<Form, bool> match, Action<Form> answer)
        {
            // Handlers are not tied to one click. A handler whose dialog never opens stays
            // registered and can catch a later matching dialog.
            _handlers.Add(new KeyValuePair<Func<Form, bool>, Action<Form>>(match, answer));
            return this;
        }

        public Modals On<T>(Action<T> answer) where T : Form
        {
            // Matches any form assignable to T, so a handler for a base form type also takes its
            // subclasses.
            return On(f => f is T, f => answer((T)f));
        }

        /// <summary>The InputBox asks for one line: it gets text.</summary>
        public Modals Input(string text)
        {
            // Matches any form that holds a control named txtInput anywhere in its tree, then
            // fills it and clicks the form's accept button. The AcceptButton must be a Button or
            // the cast throws.
            return On(f => f.Controls.Find("txtInput", true).Length > 0, f =>
            {
                f.Controls.Find("txtInput", true)[0].Text = text;
                ((Button)f.AcceptButton).PerformClick();
            });
        }

        private void Tick(object sender, EventArgs e)
        {
            // Copies the open forms first because answering a form changes Application.OpenForms
            // during the loop.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!f.Visible || _seen.Contains(f))
                    continue;
                // Message boxes are recognised by their internal form class name, and their text
                // is read from its private msgbox_text field. If that field is missing, GetField
                // returns null and the next line throws.
                if (f.GetType().Name == "MessageBoxForm")
                {
                    _seen.Add(f);
                    Messages.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                    // Setting DialogResult on a modal form closes it, and ShowDialog returns this
                    // value. Only one form is answered per tick, so nested dialogs are handled one
                    // after another, 50 ms apart.
                    f.DialogResult = Answer;
                    return;
                }
                foreach (var h in _handlers)
                {
                    if (h.Key(f))
                    {
                        _seen.Add(f);
                        // Removing inside the foreach is only possible because the method returns
                        // right after, before the enumerator moves on.
                        _handlers.Remove(h);
                        h.Value(f);
                        return;
                    }
                }
            }
        }

        public void Dispose()
        {
            _timer.Dispose();
        }
    }

    /// <summary>
    /// The admin's pages Quellen (PageServer, A5), Übersicht (PageOverview, A8), Web (PageWeb, A9)
    /// and Unwetter (PageWetter, A11), each in a user data folder of its own as after the admin's
    /// start (templates copied), against the stand-ins of stubs/ on 127.0.0.1.
    /// </summary>
    public class AdminPagesTests : IDisposable
    {
        /// <summary>
        /// A unique folder per test instance, because xUnit creates a new instance for every test
        /// method.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "adminpages" + Guid.NewGuid().ToString("N"));
        readonly string configFile;
        readonly string repo;
        readonly List<Process> standIns = new List<Process>();
        readonly StringBuilder standInOutput = new StringBuilder();
        /// <summary>
        /// Saved so that Dispose can undo the proxy some tests set to route HTTP through a local
        /// server.
        /// </summary>
        readonly IWebProxy proxy = WebRequest.DefaultWebProxy;

        public AdminPagesTests() : this(null)
        {
        }

        /// <summary>
        /// The public constructor chains here with null so that the compiler fills source with the
        /// path of this source file. Its grandparent directory is taken as the repository root,
        /// e.g. root/tests/AdminPagesTests.cs gives root.
        /// </summary>
        private AdminPagesTests(string unused, [System.Runtime.CompilerServices.CallerFilePath] string source = "")
        {
            repo = Path.GetDirectoryName(Path.GetDirectoryName(source));
            Directory.CreateDirectory(dir);
            // Copies every file from Demo/Templates so the folder looks like one just after the
            // admin's first start.
            foreach (string template in Directory.GetFiles(Path.Combine(repo, "Demo", "Templates")))
                File.Copy(template, Path.Combine(dir, Path.GetFileName(template)));
            configFile = Path.Combine(dir, "generalconfig.xml");
            Globals.SetUserDataPath(dir);
            Globals.SetConfig(new VAkos.Xmlconfig(configFile, true));
            // NotSavedOrte is static and would otherwise carry places left over from an earlier
            // test.
            GlobalStore.NotSavedOrte.Clear();
        }

        public void Dispose()
        {
            // Kill throws if a process has already ended, such as the decoder the Quellen test
            // makes the page end, so errors are ignored.
            foreach (Process p in standIns)
            {
                try { p.Kill(); } catch (Exception) { }
            }
            WebRequest.DefaultWebProxy = proxy;
            Globals.SetUserDataPath(null);
            Directory.Delete(dir, true);
        }

        static T F<T>(object o, string field)
        {
            // Reads a field of the runtime type by name, public or not. Private fields declared on
            // a base class are not found, and GetValue on the resulting null throws.
            return (T)o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        static object Call(object o, string method, params object[] args)
        {
            // GetMethod by name alone throws AmbiguousMatchException if the method is overloaded,
            // so it only suits handlers with a single overload.
            return o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args);
        }

        static void Click(object page, string button)
        {
            // Calls the designer-style handler named button + "_Click" with the page as sender, as
            // a real click would, without needing the button to be visible.
            Call(page, button + "_Click", page, EventArgs.Empty);
        }

        /// <summary>Shows the page in a window, as the settings dialog does.</summary>
        static T Shown<T>(T page) where T : System.Windows.Forms.Control
        {
            // Show rather than ShowDialog keeps the test running. The page needs a parent form
            // because PageServer uses FindForm, and the Quellen test disposes the page through it.
            var form = new Form { ShowInTaskbar = false, ClientSize = page.Size };
            form.Controls.Add(page);
            form.Show();
            return page;
        }

        /// <summary>Receivers and decoded text of each mail that smtp.py received.</summary>
        static List<string> Mails(string file)
        {
            // Each line of the file is one JSON object with "to" (an array) and "data" (the raw
            // message). Headers end at the first blank CRLF line.
            return File.ReadAllLines(file).Select(line =>
            {
                var mail = Newtonsoft.Json.Linq.JObject.Parse(line);
                string data = (string)mail["data"];
                int end = data.IndexOf("\r\n\r\n");
                string body = data.Substring(end + 4);
                // Only the header part is searched for the base64 marker. The body's CRLF line
                // breaks are removed before decoding because Convert.FromBase64String expects one
                // unbroken run.
                if (data.Substring(0, end).Contains("Content-Transfer-Encoding: base64"))
                    body = Encoding.UTF8.GetString(Convert.FromBase64String(body.Replace("\r\n", "")));
                // Two receivers give "r1,r2: text".
                return string.Join(",", mail["to"]) + ": " + body;
            }).ToList();
        }

        string StandInOutput
        {
            // Locked because the output callback in StartServer appends to the same builder, under
            // the same lock, as lines arrive.
            get { lock (standInOutput) return standInOutput.ToString(); }
        }

        /// <summary>The stand-ins' output once it holds text (it arrives from their stdout a little later).</summary>
        string StandInOutputWith(string text)
        {
            // Polls at most 300 times, 50 ms apart, about 15 s in all. It returns the output
            // either way, so the caller's Assert shows the whole output when the text never
            // arrived.
            for (int i = 0; i < 300 && !StandInOutput.Contains(text); i++) Thread.Sleep(50);
            return StandInOutput;
        }

        /// <summary>Starts stubs/servers/script on a free port of its own and gives the port once it listens.</summary>
        int StartServer(string script, params string[] args)
        {
            Process p;
            // Each argument is wrapped in double quotes to keep values with spaces in one
            // argument. Port 0 lets ActionStandIns.StandIn pick the port, which is returned.
            int port = ActionStandIns.StandIn(Path.Combine(repo, "stubs", "servers", script), 0, string.Join(" ", args.Select(a => "\"" + a + "\"")), out p,
                line => { lock (standInOutput) standInOutput.AppendLine(line); });
            // Kept so Dispose can kill the server even when the test fails.
            standIns.Add(p);
            return port;
        }

        static string ProcessName(Process p)
        {
            // A process can end between GetProcesses and reading its name, which throws
            // InvalidOperationException. Such a process counts as having no name.
            try { return p.ProcessName; } catch (InvalidOperationException) { return ""; }
        }

        [Fact]
        public void Quellen_ConnectionsAndDecoderSettingsSavedAndReloaded()
        {
            // The sound-card decoder (stand-in, native so that its process is named "decoder") runs:
            // applying the page ends it so that it restarts with the new decoder.xml.
            var decoder = Process.Start(new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "decoder"), "\"" + Path.Combine(dir, "decoder.xml") + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            // Registered for Dispose so it is killed if the page does not end it.
            standIns.Add(decoder);
            // The page ends every process whose name holds "decoder": only the stand-in may be one.
            Assert.Empty(Process.GetProcesses().Where(p => p.Id != decoder.Id && ProcessName(p).Contains("decoder")));

            using (var modals = new Modals())
            {
                // Shown is needed here because this page is later closed through FindForm.
                var page = Shown(new PageServer());
                page.OnInit();
                var programs = F<ComboBox>(page, "cbPrograms");
                var ip = F<TextBox>(page, "txtIP");
                var list = F<ListView>(page, "listView1");
                // Program index 3 fills in port 9333 on its own. Index 4 is the entry that ends up
                // as POC32 in the reloaded list.
                programs.SelectedIndex = 3;
                Assert.Equal("9333", F<TextBox>(page, "txtPort").Text);
                ip.Text = "127.0.0.1";
                Click(page, "btnSace");
                Click(page, "btnNew");
                programs.SelectedIndex = 4;
                ip.Text = "10.1.1.1";
                Click(page, "btnSace");
                // Bearbeiten: the POC32 entry gets another port, then the Monitor entry is deleted.
                list.Items[1].Selected = true;
                Click(page, "btnEdit");
                F<TextBox>(page, "txtPort").Text = "8001";
                Click(page, "btnSace");
                list.Items[1].Selected = false;
                list.Items[0].Selected = true;
                Click(page, "btnDel");

                // Enables the routine, FMS on the left sound channel, and POC on the right with
                // the baud choice at index 1. The assertions below expect that choice to be
                // written as a poc1200 module and no poc512.
                F<CheckBox>(page, "checkActivateRoutine").Checked = true;
                F<CheckBox>(page, "checkFmsLeft").Checked = true;
                F<CheckBox>(page, "checkPocRight").Checked = true;
                F<ComboBox>(page, "cbBaudRight").SelectedIndex = 1;
                string card = F<ListBox>(page, "lbSoundcards").Items[0].ToString();
                page.OnApply();
                // OnApply is expected to end the running decoder process so it restarts with the
                // new decoder.xml.
                Assert.True(decoder.WaitForExit(5000), "decoder not ended");
                Assert.Empty(modals.Messages);
                page.FindForm().Dispose();

                string xml = File.ReadAllText(Path.Combine(dir, "decoder.xml"));
                Assert.Contains("<soundcard num=0>", xml);
                Assert.Contains("<module type=\"fms\">", xml);
                Assert.Contains("<module type=\"poc1200\">", xml);
                Assert.DoesNotContain("poc512", xml);
                Assert.Contains("</tcpsocket>", xml);
                Assert.True(Globals.Config.Settings["Decoder"]["Active"].boolValue);

                // A new page, never shown, reads everything back from the config and decoder.xml
                // that OnApply wrote.
                var again = new PageServer();
                again.OnInit();
                var rows = F<ListView>(again, "listView1").Items.Cast<ListViewItem>().ToList();
                // Only the edited connection is left, with its edited port. Each row is joined as
                // program, IP and port.
                Assert.Equal("POC32 10.1.1.1 8001", string.Join("|", rows.Select(r => r.SubItems[0].Text + " " + r.SubItems[1].Text + " " + r.SubItems[2].Text)));
                Assert.Equal(card, F<ListBox>(again, "lbSoundcards").SelectedItem.ToString());
                Assert.True(F<CheckBox>(again, "checkActivateRoutine").Checked);
                Assert.True(F<CheckBox>(again, "checkFmsLeft").Checked);
                Assert.False(F<CheckBox>(again, "checkPocLeft").Checked);
                Assert.True(F<CheckBox>(again, "checkPocRight").Checked);
                Assert.Equal(1, F<ComboBox>(again, "cbBaudRight").SelectedIndex);
                Assert.Empty(modals.Messages);
                again.Dispose();
            }
        }

        [Fact]
        public void Quellen_ConnectionTestAgainstDecoderStandIns()
        {
            var kinds = new[] { "fms32", "fms32pro", "crusader", "monitord", "poc32" };
            // One server per decoder kind, in the order of the first five entries of cbPrograms,
            // so kinds[i] is tested with program index i.
            var ports = kinds.ToDictionary(k => k, k => StartServer("decoders.py", "--kind", k));
            int lardis = StartServer("decoders.py", "--kind", "lardis");
            int tetra = StartServer("decoders.py", "--kind", "tetracontrol", "--user", "leitstelle", "--password", "geheim");
            // A Monitor-style server that greets with another reply, so the greeting check must
            // fail even though the connection succeeds.
            int wrongGreeting = StartServer("decoders.py", "--kind", "monitord", "--greeting", "500 busy");
            int nobody;

            // ClosedPort hands out a port no one listens on, kept closed until the using block
            // ends.
            using (ActionStandIns.ClosedPort(out nobody))
            using (var modals = new Modals())
            {
                var page = new PageServer();
                page.OnInit();
                modals.Messages.Clear();
                // Sets program, port and IP, clicks btnTest, and returns every message box text it
                // caused, joined with " / ".
                Func<int, int, string> test = (index, port) =>
                {
                    F<ComboBox>(page, "cbPrograms").SelectedIndex = index;
                    F<TextBox>(page, "txtPort").Text = port.ToString();
                    F<TextBox>(page, "txtIP").Text = "127.0.0.1";
                    modals.Messages.Clear();
                    Click(page, "btnTest");
                    return string.Join(" / ", modals.Messages);
                };
                for (int i = 0; i < kinds.Length; i++)
                    Assert.Equal("Test war erfolgreich!", test(i, ports[kinds[i]]));
                // Index 3 is Monitor. A wrong greeting gives only the "not running" message,
                // without a connection error before it.
                Assert.Equal("Monitor scheint nicht zu laufen. Ist Monitor gestartet und läuft unter 127.0.0.1:" + wrongGreeting + "?", test(3, wrongGreeting));
                string refused = test(0, nobody);
                // A refused connection gives two messages: first the socket error text, then the
                // same "not running" message for the selected program.
                Assert.EndsWith(" / FMS32 scheint nicht zu laufen. Ist FMS32 gestartet und läuft unter 127.0.0.1:" + nobody + "?", refused);
                Assert.Contains("refused", refused);

                // LARDIS and TetraControl are Pro-only in the program list: their check is called directly.
                Func<string, int, string, bool> check = (prog, port, pass) =>
                    (bool)Call(page, "CheckForProgramAnswering", "127.0.0.1", port.ToString(), prog, "leitstelle", pass);
                Assert.True(check("LARDIS", lardis, null));
                Assert.True(check("Tetra Control", tetra, "geheim"));
                Assert.False(check("Tetra Control", tetra, "falsch"));
                Assert.False(check("LARDIS", nobody, null));
                page.Dispose();
            }
            // Read after the page is disposed and waited for, because the server logs the
            // websocket request with its user and pw query on its own stdout a little later.
            Assert.Contains("websocket /live.json?user=leitstelle&pw=geheim", StandInOutputWith("websocket /live.json?user=leitstelle&pw=geheim"));
        }

        [Fact]
        public void Uebersicht_SplitModesFreeTabsAndButtonDesignSavedAndReloaded()
        {
            // Seeds data.db4o with one place holding two vehicles, one without a Bezeichnung, and
            // one empty place. The container is closed before the page opens the file.
            var wache = new Ort { Name = "Wache Nord" };
            wache.FMSs.Add(new FMS { Kennung = "12345678", Bezeichnung = "LF 16" });
            wache.FMSs.Add(new FMS { Kennung = "12345679" });
            using (IObjectContainer db = Db4oFactory.OpenFile(Path.Combine(dir, "data.db4o")))
            {
                db.Store(wache);
                db.Store(new Ort { Name = "Leer" });
                db.Commit();
            }

            using (var modals = new Modals())
            {
                var page = new PageOverview();
                page.OnInit();
                var nachOrt = F<RadioButton>(page, "rbNachOrt");
                var perTab = F<RadioButton>(page, "rbPerTab");
                var free = F<RadioButton>(page, "rbFree");
                var tabs = F<TreeView>(page, "tvTabs");
                var fms = F<TreeView>(page, "tvFMS");
                Assert.Equal(new[] { "Wache Nord", "Leer" }, F<CheckedListBox>(page, "clbStandorte").Items.Cast<string>());
                // A vehicle is listed as "Bezeichnung (Kennung)", or as the bare Kennung when it
                // has no Bezeichnung.
                Assert.Equal("LF 16 (12345678)|12345679", string.Join("|", fms.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text)));

                // Each split mode enables only its own controls; a new user folder splits by place.
                Assert.True(nachOrt.Checked);
                // Called with place split checked, so the enabled state of the place-split
                // controls is checked as OnSetActive leaves it. The later checks follow from
                // checking the other radio buttons.
                page.OnSetActive();
                Assert.True(F<CheckedListBox>(page, "clbStandorte").Enabled);
                Assert.False(F<NumericUpDown>(page, "nrAnzFahrzeuge").Enabled || tabs.Enabled);
                perTab.Checked = true;
                Assert.True(F<NumericUpDown>(page, "nrAnzFahrzeuge").Enabled);
                Assert.False(F<CheckedListBox>(page, "clbStandorte").Enabled || tabs.Enabled);
                free.Checked = true;
                Assert.True(tabs.Enabled && fms.Enabled);
                Assert.False(F<NumericUpDown>(page, "nrAnzFahrzeuge").Enabled || F<CheckedListBox>(page, "clbStandorte").Enabled);

                // The InputBox that btnAddTab opens gets the tab name. tvTabs' root is Nodes[0],
                // and the new tab becomes its first child.
                modals.Input("Löschzug 1");
                Click(page, "btnAddTab");
                tabs.SelectedNode = tabs.Nodes[0].Nodes[0];
                // fms.Nodes[0] is the place node, so shifting right moves both of its vehicles
                // into the selected tab, in their listed order.
                fms.SelectedNode = fms.Nodes[0];
                Click(page, "btnShiftRight");
                // A vehicle moves within its tab and stays selected.
                tabs.SelectedNode = tabs.Nodes[0].Nodes[0].Nodes[1];
                Click(page, "btnUp");
                Assert.Equal("12345679|LF 16 (12345678)", string.Join("|", tabs.Nodes[0].Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text)));
                Assert.Equal("12345679", tabs.SelectedNode.Text);
                Click(page, "btnDown");
                Assert.Equal("LF 16 (12345678)", tabs.Nodes[0].Nodes[0].Nodes[0].Text);
                Assert.Equal("12345679", tabs.SelectedNode.Text);

                // The first line of the vehicle button is picked from the list of MiniDgvDlg.
                modals.On<MiniDgvDlg>(d =>
                {
                    var grid = (DataGridView)d.Controls.Find("dgv", true)[0];
                    // Finds the row whose first cell reads Kennung and raises the grid's protected
                    // OnCellDoubleClick for it, as a user's double-click would, to pick that line.
                    int row = grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == "Kennung").Index;
                    grid.GetType().GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new DataGridViewCellEventArgs(0, row) });
                });
                Click(page, "lblLine1");
                F<ComboBox>(page, "cbArt").SelectedIndex = 1;
                F<RadioButton>(page, "rbEckig").Checked = true;
                F<CheckBox>(page, "checkDoNotShowLstStatus").Checked = true;
                F<Button>(page, "btnBgColor").BackColor = Color.Gold;
                F<NumericUpDown>(page, "nrSpaceRightLeft").Value = 20;
                // OnApply writes the free tab layout to free.xml and the button design to the
                // config.
                page.OnApply();
                Assert.Empty(modals.Messages);
                Assert.True(File.Exists(Path.Combine(dir, "free.xml")));

                // Replaces the in-memory config with one freshly loaded from the file, so the
                // checks see only what was saved.
                Globals.SetConfig(new VAkos.Xmlconfig(configFile, true));
                Assert.True(Globals.Config.Settings["Aufteilung"]["Free"].boolValue);
                Assert.Equal("Kennung", Globals.Config.Settings["Fahrzeug"]["Line1"].Value);
                var again = new PageOverview();
                again.OnInit();
                Assert.True(F<RadioButton>(again, "rbFree").Checked);
                TreeNode tab = F<TreeView>(again, "tvTabs").Nodes[0].Nodes[0];
                Assert.Equal("Löschzug 1", tab.Text);
                // Reloaded tab nodes carry the tag "Tab", and vehicle nodes carry no tag.
                Assert.Equal("Tab", tab.Tag);
                Assert.Equal("LF 16 (12345678)|12345679", string.Join("|", tab.Nodes.Cast<TreeNode>().Select(n => n.Text)));
                Assert.Null(tab.Nodes[0].Tag);
                Assert.Equal("Kennung", F<Label>(again, "lblLine1").Text);
                Assert.Equal(1, F<ComboBox>(again, "cbArt").SelectedIndex);
                Assert.True(F<RadioButton>(again, "rbEckig").Checked);
                Assert.True(F<CheckBox>(again, "checkDoNotShowLstStatus").Checked);
                Assert.Equal(Color.Gold.ToArgb(), F<Button>(again, "btnBgColor").BackColor.ToArgb());
                Assert.Equal(20, F<NumericUpDown>(again, "nrSpaceRightLeft").Value);

                // "<-" and the menu's "Löschen" remove a vehicle after Yes, "-" removes a tab; without
                // tabs no free.xml is left behind.
                var tabsAgain = F<TreeView>(again, "tvTabs");
                // From here, confirmation message boxes are answered Yes.
                modals.Answer = DialogResult.Yes;
                tabsAgain.SelectedNode = tab.Nodes[0];
                // Two removal paths are used, one for each vehicle: btnShiftLeft takes the first,
                // and the toolbar delete takes the one that moved up to index 0.
                Click(again, "btnShiftLeft");
                tabsAgain.SelectedNode = tab.Nodes[0];
                Click(again, "tsbDel");
                Assert.Empty(tab.Nodes);
                tabsAgain.SelectedNode = tab;
                Click(again, "btnDelTab");
                Assert.Empty(tabsAgain.Nodes[0].Nodes);
                // The root is neither removed by "<-" nor renamed by F2; F2 without a selection does nothing.
                tabsAgain.SelectedNode = tabsAgain.Nodes[0];
                Click(again, "btnShiftLeft");
                modals.Input("Wache");
                // F2 reaches the KeyDown handler directly. The Input handler registered just
                // before may stay unused, because the root is not renamed.
                Call(again, "tvTabs_KeyDown", tabsAgain, new KeyEventArgs(Keys.F2));
                Assert.Equal("Tabs", Assert.Single(tabsAgain.Nodes.Cast<TreeNode>()).Text);
                tabsAgain.SelectedNode = null;
                Call(again, "tvTabs_KeyDown", tabsAgain, new KeyEventArgs(Keys.F2));
                again.OnApply();
                // After applying with no tabs left, free.xml must be gone.
                Assert.False(File.Exists(Path.Combine(dir, "free.xml")));
                page.Dispose();
                again.Dispose();
            }
        }

        [Fact]
        public void Web_PortalLoginTestAndSettingsSavedAndReloaded()
        {
            // The server only accepts the account wache with the password geheim.
            int port = StartServer("portal.py", "--account", "wache:geheim");
            // Every WebRequest without its own proxy now goes to the local server, which receives
            // and logs the full portal URL.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
            // The main program's dock layout (DockPanelSuite writes it in UTF-16): the visible lists.
            File.WriteAllText(Path.Combine(dir, "DockPanel.config"),
                "<?xml version=\"1.0\" encoding=\"utf-16\"?>\n<DockPanel FormatVersion=\"1.0\"><Contents Count=\"3\">" +
                "<Content ID=\"0\" PersistString=\"Operator.DummyTelegrammList\" IsHidden=\"False\" IsFloat=\"False\" />" +
                "<Content ID=\"1\" PersistString=\"Operator.DummyZveiList,1,Wache Süd,x\" IsHidden=\"False\" IsFloat=\"False\" />" +
                "<Content ID=\"2\" PersistString=\"Operator.DummyPocsagList\" IsHidden=\"True\" IsFloat=\"False\" />" +
                "</Contents></DockPanel>", Encoding.Unicode);

            using (var modals = new Modals())
            {
                var page = new PageWeb();
                page.OnInit();
                F<CheckBox>(page, "checkActivateTransfer").Checked = true;
                F<TextBox>(page, "txtUser").Text = "wache";
                F<TextBox>(page, "txtPass").Text = "falsch";
                Click(page, "btnTestLogin");
                F<TextBox>(page, "txtPass").Text = "geheim";
                Click(page, "btnTestLogin");
                // A wrong password, then the right one, in that order, each answered with one
                // message box.
                Assert.Equal(new[] { "Falscher Benutzername oder Passwort.", "Login erfolgreich." }, modals.Messages);

                var lists = F<ListView>(page, "lvLists");
                // Only visible lists are offered: the hidden one is left out, and a ZVEI list is
                // named by the third comma-separated field of its persist string.
                Assert.Equal(new[] { "Telegrammliste", "Wache Süd" }, lists.Items.Cast<ListViewItem>().Select(i => i.Text));
                F<RadioButton>(page, "rbLists").Checked = true;
                lists.Items[1].Checked = true;
                // Tabs no longer sent: applying deletes the portal's vehicle lists.
                F<CheckBox>(page, "checkFahrzeugTabs").Checked = false;
                page.OnApply();
                // The two login messages only, so OnApply added none.
                Assert.Equal(2, modals.Messages.Count);
                Assert.Contains("DELETE http://web.alarm-portal.example/vehicle_lists/destroy_all.xml user wache", StandInOutputWith("DELETE http://web.alarm-portal.example/vehicle_lists/destroy_all.xml user wache"));

                Globals.SetConfig(new VAkos.Xmlconfig(configFile, true));
                string stored = Globals.Config.Settings["Web"]["Password"].Value;
                // The password is stored encrypted, and decryptPassword turns it back into the
                // plain text.
                Assert.NotEqual("geheim", stored);
                Assert.Equal("geheim", new Encryption().decryptPassword(stored));
                var again = new PageWeb();
                again.OnInit();
                Assert.Equal("geheim", F<TextBox>(again, "txtPass").Text);
                Assert.True(F<RadioButton>(again, "rbLists").Checked);
                Assert.False(F<CheckBox>(again, "checkFahrzeugTabs").Checked);
                // Checked state is restored per list, in the same order as the dock layout.
                Assert.Equal(new[] { false, true }, F<ListView>(again, "lvLists").Items.Cast<ListViewItem>().Select(i => i.Checked));
                page.Dispose();
                again.Dispose();
            }
        }

        [Fact]
        public void Unwetter_SettingsSavedAndReloaded_InstantTestMailsWarning()
        {
            string mails = Path.Combine(dir, "mails.jsonl");
            string warnings = Path.Combine(dir, "feed");
            Directory.CreateDirectory(warnings);
            // A single grade-4 warning for the region code HH, served by weatherfeed.py from this
            // folder. smtp.py appends each mail it receives to mails.jsonl.
            File.WriteAllText(Path.Combine(warnings, "HH.xml"),
                "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<weather-warnings type=\"array\"><weather-warning>" +
                "<report-region>Hamburg</report-region><note-title>Amtliche UNWETTERWARNUNG vor ORKANBÖEN</note-title>" +
                "<note-text>Es treten Orkanböen bis 120 km/h auf.</note-text>" +
                "<note-date-from>2024-12-14T03:00:00</note-date-from><note-date-to>2024-12-14T18:00:00</note-date-to>" +
                "<report-timeline-url>http://web.weather-warnings.example/timeline/HH.png</report-timeline-url>" +
                "<note-grade>4</note-grade><report-created-at>2024-12-14T02:30:00</report-created-at>" +
                "</weather-warning></weather-warnings>");
            int smtp = StartServer("smtp.py", "--out", mails);
            int feed = StartServer("weatherfeed.py", "--dir", warnings);
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + feed);

            using (var modals = new Modals())
            {
                var page = new PageWetter();
                page.OnInit();
                F<CheckBox>(page, "checkSendActive").Checked = true;
                // Field names such as nrInverall are used exactly as the page declares them.
                F<NumericUpDown>(page, "nrInverall").Value = 60;
                // Answers the InputBox that btnAddKfz opens, adding HH as a region.
                modals.Input("HH");
                Click(page, "btnAddKfz");
                // Points the mail settings at the local SMTP server. This must be registered
                // before btnMail opens the dialog.
                modals.On<GeneralMailSettingsDialog>(d =>
                {
                    d.Controls.Find("SmtpServer", true)[0].Text = "127.0.0.1";
                    ((NumericUpDown)d.Controls.Find("Port", true)[0]).Value = smtp;
                    d.Controls.Find("From", true)[0].Text = "Leitstelle <wetter@wache.example>";
                    ((Button)d.AcceptButton).PerformClick();
                });
                Click(page, "btnMail");
                // Two receivers: Anna gets severe weather (grade 4) by mail, Ben only grade 1 warnings.
                Action<string, string, WarningStufe> receiver = (name, mail, grade) =>
                {
                    modals.On<WeatherNotifyPerson>(d =>
                    {
                        d.Controls.Find("Name", true)[0].Text = name;
                        ((CheckBox)d.Controls.Find("SendMail", true)[0]).Checked = true;
                        d.Controls.Find("Mail", true)[0].Text = mail;
                        ((CheckBox)d.Controls.Find("check" + grade, true)[0]).Checked = true;
                        ((Button)d.AcceptButton).PerformClick();
                    });
                    Click(page, "btnAdd");
                };
                receiver("Anna", "anna@wache.example", WarningStufe.Unwetter);
                receiver("Ben", "ben@wache.example", WarningStufe.Wetterwarnung);
                page.OnApply();
                Assert.Empty(modals.Messages);

                Globals.SetConfig(new VAkos.Xmlconfig(configFile, true));
                Assert.Equal(60, Globals.Config.Settings["Weather"]["Intervall"].intValue);
                // The region list is stored as codes each followed by a semicolon.
                Assert.Equal("HH;", Globals.Config.Settings["Weather"]["KfzListe"].Value);
                var again = new PageWetter();
                again.OnInit();
                Assert.True(F<CheckBox>(again, "checkSendActive").Checked);
                Assert.Equal(new[] { "HH" }, F<ListBox>(again, "lbKFZ").Items.Cast<string>());
                // Receiver rows are name, mail column ("Ja (address)") and a third column that
                // reads Nein here.
                Assert.Equal(new[] { "Anna|Ja (anna@wache.example)|Nein", "Ben|Ja (ben@wache.example)|Nein" },
                    F<ListView>(again, "lvReceiver").Items.Cast<ListViewItem>().Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))));
                Assert.Equal("127.0.0.1", F<GeneralMail>(again, "_mailSettings").SmtpServer);

                // btnTest sends the current warning at once. Only the receiver who chose the
                // Unwetter grade matches the grade-4 warning, so exactly one mail is expected.
                Click(again, "btnTest");
                // smtp.py logs "mail " only after it has written the mail to the file, so the file
                // is complete when read.
                StandInOutputWith("mail "); // smtp.py tells of each mail once it has written it
                string mail = Assert.Single(Mails(mails));
                Assert.StartsWith("anna@wache.example: Amtlich Warnung für Hamburg vom ", mail);
                // The body is the title line, the warning text and a source line, separated by
                // blank lines.
                Assert.Contains("\n\nAmtliche UNWETTERWARNUNG vor ORKANBÖEN\n\nEs treten Orkanböen bis 120 km/h auf.\n\nQuelle: Deutscher Wetterdienst", mail);
                // The feed was fetched through the proxy by the region's full URL.
                Assert.Contains("GET http://web.weather-warnings.example/weather_warnings/HH.xml", StandInOutputWith("GET http://web.weather-warnings.example/weather_warnings/HH.xml"));
                Assert.Empty(modals.Messages);
                page.Dispose();
                again.Dispose();
            }
        }
    }
}
