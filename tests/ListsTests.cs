/*
 * Runs the main window BosFrame against real socket sources. Each test gets a temporary user
 * folder seeded with two places in data.db4o, the status texts, generalconfig.xml and
 * connections.xml, and starts decoders.py processes that serve prepared telegram lines on their
 * own ports. Start shows the window and pumps messages until its loader is done; the tests then
 * read list rows, reach private members through F and Call, and feed lines straight into
 * ReceiveLine. A WinForms timer answers modal dialogs with the next queued action, so every answer
 * must be queued before the call that opens its dialog.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using Db4objects.Db4o;
using Demo;
using Operator;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The main program's lists (R2, R3, R5): RadioOperator's window in a user folder as the admin
    /// leaves it (data.db4o, connections.xml, generalconfig.xml, the status texts), fed by the
    /// decoder stand-in stubs/servers/decoders.py, each on a port of its own.
    /// </summary>
    public class ListsTests : IDisposable
    {
        /// <summary>
        /// Tab-separated lines as a decoder sends them. The identifier is the second field and the
        /// status the seventh: 3 here and 2 in FmsSued. Other tests change the status by replacing
        /// the tab-framed group around it.
        /// </summary>
        const string Fms3 = "FMSTlg\t61234567\t6\t1\t6123\t4567\t3\t1\t0\t3\t0\t0\t0\t\t0\t0";
        const string FmsSued = "FMSTlg\t61234999\t6\t1\t6123\t4999\t2\t1\t0\t3\t0\t0\t0\t\t0\t0";
        /// <summary>
        /// One folder per test instance, so no test sees the saved lists or layout of another.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "lists" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The repository root, reached from this source file's path at compile time; the Demo
        /// templates and stubs scripts are found from it.
        /// </summary>
        readonly string repo;
        readonly List<Process> standIns = new List<Process>();
        /// <summary>
        /// Process output arrives on other threads, so this builder is only read and written under
        /// a lock on itself.
        /// </summary>
        readonly StringBuilder standInOutput = new StringBuilder();
        readonly List<Form> frames = new List<Form>();
        /// <summary>
        /// Actions for the next modal dialogs in order; each is taken once by the timer.
        /// </summary>
        readonly Queue<Action<Form>> answers = new Queue<Action<Form>>();
        /// <summary>
        /// A WinForms timer ticks on the UI thread even while a modal dialog runs its own message
        /// loop. That is what lets it answer dialogs that keep the test thread inside ShowDialog.
        /// </summary>
        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 20 };
        /// <summary>
        /// The default proxy is static; the web test replaces it, so Dispose puts this one back.
        /// </summary>
        readonly IWebProxy proxy = WebRequest.DefaultWebProxy;
        /// <summary>
        /// The dialog answered last; the timer keeps ticking while the dialog is still open, and
        /// this stops it from answering the same form twice.
        /// </summary>
        Form answered;

        public ListsTests() : this(null)
        {
        }

        /// <summary>
        /// The public constructor chains here so that CallerFilePath fills source with this file's
        /// path; the unused string only tells the two signatures apart.
        /// </summary>
        private ListsTests(string unused, [System.Runtime.CompilerServices.CallerFilePath] string source = "")
        {
            // Two GetDirectoryName steps: from the file up to tests, then up to its parent.
            repo = Path.GetDirectoryName(Path.GetDirectoryName(source));
            Directory.CreateDirectory(Path.Combine(dir, "Status"));
            // The copied 60.xml supplies the status texts that the FMS rows show, for example
            // Einsatzauftrag übernommen for status 3.
            File.Copy(Path.Combine(repo, "Demo", "Templates", "Status", "60.xml"), Path.Combine(dir, "Status", "60.xml"));
            Globals.SetUserDataPath(dir);
            // Daten page: two places with a vehicle each, a ZVEI code, a RIC and a TETRA radio.
            using (IObjectContainer db = Db4oFactory.OpenFile(Path.Combine(dir, "data.db4o")))
            {
                var nord = new Ort { Name = "Wache Nord" };
                nord.FMSs.Add(new FMS { Kennung = "61234567", Bezeichnung = "LF 16 Nord", Ortsname = "Wache Nord" });
                nord.FMEs.Add(new FME { Folge = "12345", Bezeichnung = "FF Nord Vollalarm" });
                nord.DMEs.Add(new DME { RIC = "1234567", Bezeichnung = "Wehr Nord", SubA = "Alarm" });
                nord.Tetras.Add(new Demo.Tetra { ID = "2001234", Bezeichnung = "HLF Nord", Ortsname = "Wache Nord" });
                var sued = new Ort { Name = "Wache Süd" };
                sued.FMSs.Add(new FMS { Kennung = "61234999", Bezeichnung = "RTW Süd", Ortsname = "Wache Süd" });
                db.Store(nord);
                db.Store(sued);
                // Committed before the container is disposed, so the window's loader finds both
                // places and their entries in data.db4o.
                db.Commit();
            }
            // Repeats within 60 s are dropped for all three kinds. DontAskForSaving lets Close
            // save without a dialog. ShowStatusPlusNumber adds the number, as in "(3)".
            Settings(c =>
            {
                c.Settings["DoubleTones"]["fms"].intValue = 60;
                c.Settings["DoubleTones"]["zvei"].intValue = 60;
                c.Settings["DoubleTones"]["poc"].intValue = 60;
                c.Settings["Lists"]["DontAskForSaving"].boolValue = true;
                c.Settings["Lists"]["ShowStatusPlusNumber"].boolValue = true;
            });
            // No arguments write an empty source list, so a test that does not call Sources again
            // starts without connections.
            Sources();
            // Answers the next modal dialog or message box with the queued action (else Cancel).
            timer.Tick += delegate
            {
                // The last open modal form is the one on top, which is the dialog currently
                // waiting.
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal);
                if (f == null || f == answered)
                    return;
                answered = f;
                // An empty queue gives Cancel, so a dialog that no test expected closes instead of
                // blocking the test forever.
                Action<Form> answer = answers.Count > 0 ? answers.Dequeue() : (x => x.DialogResult = DialogResult.Cancel);
                // BeginInvoke posts the answer rather than running it inside the tick, so it runs
                // from the dialog's own loop after the tick has returned.
                f.BeginInvoke((MethodInvoker)(() => answer(f)));
            };
            timer.Start();
        }

        public void Dispose()
        {
            // Windows are disposed before the processes are killed; a process that has already
            // exited makes Kill throw, which is ignored.
            foreach (Form f in frames)
                f.Dispose();
            timer.Dispose();
            foreach (Process p in standIns)
            {
                try { p.Kill(); } catch (Exception) { }
            }
            WebRequest.DefaultWebProxy = proxy;
            Globals.SetUserDataPath(null);
            Directory.Delete(dir, true);
        }

        /// <summary>generalconfig.xml as the admin's pages write it.</summary>
        void Settings(Action<VAkos.Xmlconfig> set)
        {
            // true here opens the file for writing; Commit stores the changes, and tests call this
            // before Start so the window reads them while loading.
            var config = new VAkos.Xmlconfig(Path.Combine(dir, "generalconfig.xml"), true);
            set(config);
            config.Commit();
        }

        /// <summary>connections.xml as the Quellen page writes it: type and "port[:user:password]".</summary>
        void Sources(params string[] typeAndPort)
        {
            var list = new List<Demo.Config.Connection>();
            // Arguments come in pairs of type and "port[:user:password]"; for example "POC32",
            // "4711::pw" gives port 4711, an empty user and the password pw.
            for (int i = 0; i < typeAndPort.Length; i += 2)
            {
                string[] p = typeAndPort[i + 1].Split(':');
                list.Add(new Demo.Config.Connection { Type = typeAndPort[i], Host = "127.0.0.1", Port = int.Parse(p[0]), User = p.Length > 1 ? p[1] : "", Password = p.Length > 2 ? p[2] : "", Active = true });
            }
            using (var w = new StreamWriter(Path.Combine(dir, "connections.xml")))
                new XmlSerializer(typeof(List<Demo.Config.Connection>)).Serialize(w, list);
        }

        string StandInOutput
        {
            // A snapshot under the lock, so callers can search it while lines keep arriving.
            get { lock (standInOutput) return standInOutput.ToString(); }
        }

        /// <summary>Starts decoders.py as kind with the telegrams on port (a free one when 0); gives the port.</summary>
        int StandIn(string kind, string[] telegrams, int port = 0, params string[] args)
        {
            // kind plus the count of processes started so far gives every input file its own name,
            // for example fms32-0.txt.
            string input = Path.Combine(dir, kind + "-" + standIns.Count + ".txt");
            File.WriteAllLines(input, telegrams);
            Process p;
            // With port 0 a free port is chosen and returned; every output line goes through Keep
            // into standInOutput.
            port = ActionStandIns.StandIn(Path.Combine(repo, "stubs", "servers", "decoders.py"), port,
                "--kind " + kind + " --input \"" + input + "\" " + string.Join(" ", args), out p, Keep);
            standIns.Add(p);
            return port;
        }

        void Keep(string line)
        {
            lock (standInOutput)
                standInOutput.AppendLine(line);
        }

        /// <summary>Pumps the window messages until the condition holds (at most 30 s).</summary>
        static void WaitFor(Func<bool> condition, string what)
        {
            // Fails with the given text once 30 s have passed, polling every 20 ms and pumping
            // messages each round so the window can handle what it receives.
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(30), "timed out: " + what);
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>Starts the main window as Program.Main does and waits until the data are loaded.</summary>
        BosFrame Start()
        {
            var frame = new BosFrame();
            frames.Add(frame);
            frame.Show();
            // bgwLoader is the window's private worker that loads the data; rows are only read
            // once it is no longer busy.
            WaitFor(() => !F<System.ComponentModel.BackgroundWorker>(frame, "bgwLoader").IsBusy, "data loaded");
            return frame;
        }

        static T F<T>(object o, string name)
        {
            // GetType().GetField does not return private fields declared on a base class, so the
            // field must be declared on the object's runtime type.
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        static object Call(object o, string method, params object[] args)
        {
            Type t = o.GetType();
            // Inherited private methods do not show up on the derived type, so the search moves to
            // base types until one declares a method of that name. If none does, t becomes null
            // and the next loop test throws.
            while (!t.GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Any(x => x.Name == method))
                t = t.BaseType;
            // Among that type's methods, the first with the right argument count wins when every
            // argument fits its parameter type; a null argument fits any parameter.
            var m = t.GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).First(x => x.Name == method
                && x.GetParameters().Length == args.Length && x.GetParameters().Select((p, i) => args[i] == null || p.ParameterType.IsInstanceOfType(args[i])).All(b => b));
            return m.Invoke(o, args);
        }

        /// <summary>An extra list made as the filter dialog's OK makes it.</summary>
        static T More<T>(BosFrame frame, string field, ListFilter filter, string webKey) where T : DummyListBase, new()
        {
            // AddMoreList is private and generic, so it is bound to T at run time and given the
            // window's list of extra lists of that type, a new list window, the filter and the web
            // key.
            return (T)typeof(BosFrame).GetMethod("AddMoreList", BindingFlags.NonPublic | BindingFlags.Instance).MakeGenericMethod(typeof(T))
                .Invoke(frame, new object[] { F<List<T>>(frame, field), new T(), filter, webKey });
        }

        /// <summary>Runs a handler of the window, as a click on its menu item does.</summary>
        static void Click(object o, string handler)
        {
            // Event handlers take a sender and EventArgs; a null sender matches any first
            // parameter in Call.
            Call(o, handler, null, EventArgs.Empty);
        }

        /// <summary>The rows of a list from column 3 on (after icon, date, time) up to the hidden colour.</summary>
        static List<string> Rows(Form list)
        {
            // Skip(3) drops icon, date and time, and Take(Count - 4) stops before the last column.
            // For example, 9 columns give the five texts 3 to 7, which is why FMS rows end in an
            // empty field after the last bar.
            ListView lv = (ListView)Call(list, "GetListView");
            return lv.Items.Cast<ListViewItem>().Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>()
                .Skip(3).Take(lv.Columns.Count - 4).Select(s => s.Text))).ToList();
        }

        static string Sorted(List<string> rows)
        {
            // Sorting removes the order in which rows from several sources happened to arrive.
            return string.Join(" / ", rows.OrderBy(r => r));
        }

        void Press(DialogResult r)
        {
            // Sets the result of the next dialog, which closes it with that result.
            answers.Enqueue(f => f.DialogResult = r);
        }

        [Fact]
        public void Receive_SourcesShowTheirTelegramsWithNamesDroppingRepeatsAndMalformedLines()
        {
            // The lines of one source are sent in order. The second Fms3 is a repeat within the 60
            // s set in the constructor, and the XYZ line has a broken identifier, so the FMS list
            // gets 61234567 only once.
            int fms32 = StandIn("fms32", new[] { Fms3, "ZVEI\t12345\t0\t0", "POC\t1234567\t1\tBrand Scheune\t0\t0", Fms3, "FMSTlg\tXYZ\t6\t1\t6123\t4567\t3\t1\t0\t3", "ZVEI\t23456\t0\t0" });
            // This source and the next two demand a login; the credentials given here must match
            // the ones written to connections.xml below.
            int monitord = StandIn("monitord", new[] { "310:5F5E1000:0:61234999:2:1:0:3", "320:5F5E1000:0:7654321:0:48616C6C6F" }, 0, "--user", "leit", "--password", "geheim");
            int poc32 = StandIn("poc32", new[] { "14.12.26#![]!#10:15:00#![]!#1234567B#![]!#17#![]!#false#![]!#true#![]!#0#![]!#-1#![]!#false#![]!#false#![]!#1#![]!#Einsatz B3#![]!#" }, 0, "--password", "pw");
            int tetra = StandIn("tetracontrol", new[] { "{\"type\":\"status\",\"ts\":\"/Date(1765700000000)/\",\"srcSSI\":\"2001234\",\"destSSI\":\"\",\"status\":\"3\",\"statusText\":\"3\"}" }, 0, "--user", "tc", "--password", "tcpw");
            // POC32 gets "port::pw", an empty user and a password, as Sources splits on colons.
            Sources("FMS32", fms32.ToString(), "Monitor", monitord + ":leit:geheim", "POC32", poc32 + "::pw", "Tetra Control", tetra + ":tc:tcpw");

            BosFrame frame = Start();
            Form fmsList = F<Form>(frame, "m_TelegrammList"), zveiList = F<Form>(frame, "m_ZveiList"), pocList = F<Form>(frame, "m_PocsagList");
            // Lines of one source are taken in order: once its last ZVEI is shown the repeat and the
            // malformed line before it are done.
            WaitFor(() => Rows(zveiList).Contains("23456|") && Rows(fmsList).Count == 2 && Rows(pocList).Count == 3, "telegrams shown");
            // Names come from data.db4o and status texts from the copied 60.xml with the number
            // after them; 61234999 arrives through the second source.
            Assert.Equal("61234567|LF 16 Nord|Fahrzeug|Einsatzauftrag übernommen (3)| / 61234999|RTW Süd|Fahrzeug|Einsatzbereit auf Wache (2)|", Sorted(Rows(fmsList)));
            Assert.Equal("12345|FF Nord Vollalarm / 23456|", Sorted(Rows(zveiList)));
            // 7654321 belongs to no place in the data, so its name column stays empty.
            Assert.Equal("1234567|A (Alarm)|Wehr Nord|Brand Scheune / 1234567|B|Wehr Nord|Einsatz B3 / 7654321|A||Hallo", Sorted(Rows(pocList)));
            // The program logged in; TETRA telegrams reach the list, which shows them in the Pro version only.
            Assert.Contains("login 220:6C656974:67656865696D:0004", StandInOutput);
            Assert.Contains("login PASS:pw", StandInOutput);
            WaitFor(() => StandInOutput.Contains("websocket /live.json?user=tc&pw=tcpw"), "TetraControl connected");
            Assert.Empty(Rows(F<Form>(frame, "m_tetraList")));
        }

        [Fact]
        public void Reconnect_AfterTheStandInRestartsTheStatusBarShowsTheConnectionAgain()
        {
            int port = StandIn("monitord", new[] { "300:5F5E1000:0:12345:0:" });
            Sources("Monitor", port.ToString());
            BosFrame frame = Start();
            ToolStripItem status = F<ToolStripItem>(frame, "toolstripStatus");
            Form zveiList = F<Form>(frame, "m_ZveiList");
            // Connected means the status tooltip names the source at its port as verbunden and the
            // single ZVEI line is in the list.
            WaitFor(() => status.ToolTipText.Contains("Monitor 127.0.0.1:" + port + " verbunden") && Rows(zveiList).Count == 1, "connected");
            Assert.NotEqual(System.Drawing.Color.Red, status.BackColor);

            // Killing the only process drops the connection, and the status item turns red with
            // getrennt in its tooltip.
            standIns[0].Kill();
            WaitFor(() => status.ToolTipText.Contains("getrennt"), "disconnection shown");
            Assert.Equal(System.Drawing.Color.Red, status.BackColor);

            // A new process on the same port: the window reconnects by itself, and the newer row
            // is on top because lists insert at the top unless Lists/InsertAtTop is off.
            StandIn("monitord", new[] { "300:5F5E1000:0:23456:0:" }, port);
            WaitFor(() => status.ToolTipText.Contains("verbunden") && Rows(zveiList).Count == 2, "reconnected");
            Assert.Equal("23456|", Rows(zveiList)[0]);
            Assert.NotEqual(System.Drawing.Color.Red, status.BackColor);
        }

        [Fact]
        public void ExtraList_FilterDialogMakesAListOfOnePlace()
        {
            int port = StandIn("fms32", new[] { Fms3, FmsSued });
            Sources("FMS32", port.ToString());
            BosFrame frame = Start();
            WaitFor(() => Rows(F<Form>(frame, "m_TelegrammList")).Count == 2, "telegrams");

            // FMS+: place "Wache Nord", title "Nord" (a comma, which would split the list's persist
            // string in DockPanel.config, is refused).
            bool commaRefused = false;
            // The action runs inside the dialog's own message loop. The first OK with a comma must
            // leave DialogResult at None, so the dialog is still open for the corrected title.
            answers.Enqueue(f =>
            {
                ListBox all = (ListBox)f.Controls.Find("lbAll", true)[0];
                all.SelectedItem = "Wache Nord";
                ((Button)f.Controls.Find("btnAdd", true)[0]).PerformClick();
                f.Controls.Find("txtTitle", true)[0].Text = "Nord, Mitte";
                ((Button)f.Controls.Find("btnOK", true)[0]).PerformClick();
                commaRefused = f.DialogResult == DialogResult.None;
                f.Controls.Find("txtTitle", true)[0].Text = "Nord";
                ((Button)f.Controls.Find("btnOK", true)[0]).PerformClick();
            });
            // The handler stays in ShowDialog until the queued action has pressed OK; the list it
            // makes is then the only entry of m_TelegrammListMore.
            Click(frame, "fmsListeToolStripMenuItem1_Click");
            Assert.True(commaRefused);
            var more = F<List<DummyTelegrammList>>(frame, "m_TelegrammListMore");
            Assert.Equal("Nord", more.Single().Text);
            Assert.Equal(new[] { "61234567|LF 16 Nord|Fahrzeug|Einsatzauftrag übernommen (3)|" }, Rows(more[0]));
            // The copy is drawn in its own row (its texts do not stay with the main list's entry).
            ListViewItem copy = ((ListView)Call(more[0], "GetListView")).Items[0];
            // Equal vertical bounds mean sub item 3 is drawn in the copy's own row.
            Assert.Equal(copy.Bounds.Y, copy.SubItems[3].Bounds.Y);

            // A later telegram of the other place goes only to the main list.
            Call(frame, "ReceiveLine", sourcetype.FMS32, FmsSued.Replace("\t2\t1\t0", "\t4\t1\t0"));
            // Status 4 of 61234999 adds a third row to the main list but nothing to the list for
            // Wache Nord.
            Assert.Equal(3, Rows(F<Form>(frame, "m_TelegrammList")).Count);
            Assert.Single(Rows(more[0]));

            // With the main list closed (no window yet, as after a start with it closed) the extra
            // list is still filled on the UI thread only: the receiving thread waits for it.
            typeof(BosFrame).GetField("m_TelegrammList", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(frame, new DummyTelegrammList());
            var receiver = new Thread(() => Call(frame, "ReceiveLine", sourcetype.FMS32, Fms3.Replace("\t3\t1\t0", "\t4\t1\t0")));
            receiver.Start();
            // The test thread is the UI thread and is not pumping messages, so the receiver must
            // still be blocked after 500 ms with the extra list unchanged; WaitFor then pumps
            // until the receiver ends.
            Assert.False(receiver.Join(500));
            Assert.Single(Rows(more[0]));
            WaitFor(() => !receiver.IsAlive, "the telegram");
            Assert.Equal(2, Rows(more[0]).Count);
        }

        [Fact]
        public void FilterDialog_EditingAPlaceFilterListsThePlaceOnceAndKeepsItsIds()
        {
            // The filter holds two ids that both belong to Wache Nord.
            var filter = new ListFilter { ListTyp = ListFilter.Tetra, FilterTyp = (int)ListFilter.Filtertyp.Ort, Title = "Nord", MatchAll = true, RegexFilter = new System.Text.RegularExpressions.Regex("^2001234$|^2001235$") };
            using (var dlg = new TetraListFilterDialog(filter))
            {
                // Wache Nord has two radios.
                dlg.SetOrte(new List<string> { "Wache Nord", "Wache Süd" });
                dlg.SetData(new List<Demo.Tetra> { new Demo.Tetra { ID = "2001234", Ortsname = "Wache Nord" }, new Demo.Tetra { ID = "2001235", Ortsname = "Wache Nord" } });
                dlg.Show();
                // The selected places list shows Wache Nord once, not once for each radio.
                Assert.Equal(new[] { "Wache Nord" }, ((ListBox)dlg.Controls.Find("lbSel", true)[0]).Items.Cast<string>());
                ((Button)dlg.Controls.Find("btnOK", true)[0]).PerformClick();
                // OK without changes keeps both ids in the regular expression.
                Assert.Equal("^2001234$|^2001235$", filter.RegexFilter.ToString());
            }
        }

        [Fact]
        public void TetraList_SavedRowsComeBackInTheirColoursAndAreCopiedOneALine()
        {
            // Two rows as Add makes them (behind the Pro check): ..., text, colour, raw sender.
            var saved = new DummyTetraList();
            string today = DateTime.Now.ToShortDateString();
            // Nine columns: icon, date, time, type, sender, destination, text, colour, raw sender.
            // Today's date keeps both rows within the 14 days passed to SaveList.
            saved.GetListView().Items.Add(new ListViewItem(new[] { "", today, "10:15:00", "Status", "HLF Nord (2001234)", "1", "Status 3 frei", "#FF0000", "2001234" }));
            saved.GetListView().Items.Add(new ListViewItem(new[] { "", today, "10:16:00", "SDS", "2001999", "4711", "Hallo", "White", "2001999" }));
            new InventoryManager.XMLSerialization(saved.GetListView()).SaveList(saved.GetSerializeFilePath(), 14);

            BosFrame frame = Start();
            // Opening the list from the menu makes it load the saved file; the rows can arrive
            // after the click, hence the wait.
            Click(frame, "toolStripMenuTetraListe_Click");
            var list = F<DummyTetraList>(frame, "m_tetraList");
            ListView lv = list.GetListView();
            WaitFor(() => lv.Items.Count == 2, "saved rows");
            // Sub item 8 holds the raw sender, and the colour column #FF0000 must come back as a
            // red background.
            ListViewItem nord = lv.Items.Cast<ListViewItem>().Single(i => i.SubItems[8].Text == "2001234");
            Assert.Equal(System.Drawing.Color.Red.ToArgb(), nord.BackColor.ToArgb());

            // In Zwischenablage: one line for each selected row.
            foreach (ListViewItem i in lv.Items)
                i.Selected = true;
            // Copying shows a dialog, so OK is queued first; the call returns only after that
            // dialog has closed.
            Press(DialogResult.OK);
            Call(list, "inZwischenablageToolStripMenuItem_Click", null, EventArgs.Empty);
            // Each line joins date to text with commas and leaves out icon, colour and raw sender;
            // the lines are sorted because the test does not check their order.
            Assert.Equal(new[] { today + ",10:15:00,Status,HLF Nord (2001234),1,Status 3 frei", today + ",10:16:00,SDS,2001999,4711,Hallo" },
                Clipboard.GetText().Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).OrderBy(l => l));
        }

        [Fact]
        public void Lists_KeptAfterExitAndStartWithTheirExtraLists()
        {
            int port = StandIn("fms32", new[] { Fms3, "ZVEI\t12345\t0\t0", "POC\t1234567\t1\tBrand Scheune\t0\t0" });
            Sources("FMS32", port.ToString());
            BosFrame frame = Start();
            WaitFor(() => Rows(F<Form>(frame, "m_PocsagList")).Count == 1, "telegrams");
            // Filter type 1 with ^12345$ takes only ZVEI 12345 into the extra list titled
            // Leitstelle.
            var filter = new ListFilter { FilterTyp = 1, Title = "Leitstelle", MatchAll = true, RegexFilter = new System.Text.RegularExpressions.Regex("^12345$") };
            var extra = More<DummyZveiList>(frame, "m_ZveiListMore", filter, "Zvei");
            // Filled from the main list's rows and docked into the window's dock panel, as the
            // dialog's OK does.
            extra.SetItems(((ListView)Call(F<Form>(frame, "m_ZveiList"), "GetListView")).Items);
            extra.Show(F<WeifenLuo.WinFormsUI.Docking.DockPanel>(frame, "dockPanel"));
            // 23456 arrives after the extra list exists and does not match its filter.
            Call(frame, "ReceiveLine", sourcetype.FMS32, "ZVEI\t23456\t0\t0");
            // Closing saves the lists without asking, since DontAskForSaving is set, and it stores
            // the extra list with its filter.
            frame.Close();

            // No sources for the second start, so every row it shows comes from the saved files.
            Sources();
            BosFrame again = Start();
            Assert.Equal(new[] { "61234567|LF 16 Nord|Fahrzeug|Einsatzauftrag übernommen (3)|" }, Rows(F<Form>(again, "m_TelegrammList")));
            // Newest first: 23456 arrived after 12345.
            Assert.Equal(new[] { "23456|", "12345|FF Nord Vollalarm" }, Rows(F<Form>(again, "m_ZveiList")));
            Assert.Equal(new[] { "1234567|A (Alarm)|Wehr Nord|Brand Scheune" }, Rows(F<Form>(again, "m_PocsagList")));
            var restored = F<List<DummyZveiList>>(again, "m_ZveiListMore").Single();
            Assert.Equal("Leitstelle", restored.Text);
            Assert.Equal(new[] { "12345|FF Nord Vollalarm" }, Rows(restored));
            // The filter came back with the list.
            Call(again, "ReceiveLine", sourcetype.FMS32, "ZVEI\t34567\t0\t0");
            Assert.Single(Rows(restored));
        }

        [Fact]
        public void Details_SelectedEntryShowsItsDataOrItsColumns()
        {
            int port = StandIn("fms32", new[] { Fms3, "ZVEI\t54321\t0\t0" });
            Sources("FMS32", port.ToString());
            BosFrame frame = Start();
            Form fmsList = F<Form>(frame, "m_TelegrammList"), zveiList = F<Form>(frame, "m_ZveiList");
            WaitFor(() => Rows(zveiList).Count == 1 && Rows(fmsList).Count == 1, "telegrams");
            // The property window lists the selected entry as name and value pairs; shown joins
            // them as name=value.
            ListView details = (ListView)Call(F<Form>(frame, "m_PropertyWindow"), "GetListView");
            Func<string> shown = () => string.Join(", ", details.Items.Cast<ListViewItem>().Select(i => i.Text + "=" + i.SubItems[1].Text));

            ((ListView)Call(fmsList, "GetListView")).Items[0].Selected = true;
            Call(fmsList, "listView1_Click", null, EventArgs.Empty);
            // The FMS entry is in the data, so the stored fields of its vehicle are listed.
            Assert.Contains("Kennung=61234567, KennungTyp=0, Bezeichnung=LF 16 Nord", shown());
            Assert.Contains("Ortsname=Wache Nord", shown());

            // Not in the data: the list's own columns.
            ((ListView)Call(zveiList, "GetListView")).Items[0].Selected = true;
            Call(zveiList, "listView1_Click", null, EventArgs.Empty);
            // For 54321 only date, time, Folge and an empty Bezeichnung appear.
            Assert.Equal("Datum=" + DateTime.Now.ToShortDateString() + ", Uhrzeit=" + ((ListView)Call(zveiList, "GetListView")).Items[0].SubItems[2].Text + ", Folge=54321, Bezeichnung=", shown());
        }

        [Fact]
        public void Leeren_AsksThenClearsAListAndItsExtraLists()
        {
            int port = StandIn("fms32", new[] { "ZVEI\t12345\t0\t0", "POC\t1234567\t1\tBrand Scheune\t0\t0" });
            Sources("FMS32", port.ToString());
            BosFrame frame = Start();
            Form zveiList = F<Form>(frame, "m_ZveiList"), pocList = F<Form>(frame, "m_PocsagList");
            WaitFor(() => Rows(zveiList).Count == 1 && Rows(pocList).Count == 1, "telegrams");
            // An extra ZVEI list holding the main list's rows; clearing the ZVEI list must empty
            // it too.
            var extra = More<DummyZveiList>(frame, "m_ZveiListMore", new ListFilter { Title = "Alle", RegexFilter = new System.Text.RegularExpressions.Regex("^9") }, "Zvei");
            extra.SetItems(((ListView)Call(zveiList, "GetListView")).Items);

            // No leaves the list as it is.
            Press(DialogResult.No);
            Click(frame, "zVEIListeToolStripMenuItem_Click");
            Assert.Single(Rows(zveiList));
            // Yes clears the ZVEI list and its extra list but leaves the POC list alone.
            Press(DialogResult.Yes);
            Click(frame, "zVEIListeToolStripMenuItem_Click");
            Assert.Empty(Rows(zveiList));
            Assert.Empty(Rows(extra));
            Assert.Single(Rows(pocList));
            // Alle: every list of the menu, the vehicle overview and the GPS-Mic list too.
            ListView micList = (ListView)Call(F<Form>(frame, "m_MicList"), "GetListView");
            micList.Items.Add("GPS-Mic 1");
            var overview = F<DummyFahrzeugWindow>(frame, "m_FahrzeugWin");
            // Tiles are taken before clearing. After Alle none of them may remain, and NotEmpty
            // shows there were some to begin with.
            var tiles = overview.GetTiles().ToList();
            Press(DialogResult.Yes);
            Click(frame, "alleToolStripMenuItem_Click");
            Assert.Empty(Rows(pocList));
            Assert.Empty(micList.Items);
            Assert.NotEmpty(tiles);
            Assert.Empty(tiles.Intersect(overview.GetTiles()));
        }

        [Fact]
        public void ListTools_ColumnsSortFontSizeAndGridLines()
        {
            // Set before Start, because the window reads the settings while loading.
            Settings(c => c.Settings["Lists"]["InsertAtTop"].boolValue = false);
            // FmsSued is sent first, so with appending 61234567 ends up at index 1.
            int port = StandIn("fms32", new[] { FmsSued, Fms3 });
            Sources("FMS32", port.ToString());
            BosFrame frame = Start();
            var list = F<DummyTelegrammList>(frame, "m_TelegrammList");
            ListView lv = list.GetListView();
            WaitFor(() => lv.Items.Count == 2, "telegrams");
            // New entries at the end (Lists/InsertAtTop off).
            Assert.Equal("61234567", lv.Items[1].SubItems[3].Text);

            // Spalten...: without Bezeichnung.
            answers.Enqueue(f => { ((CheckedListBox)f.Controls[0]).SetItemChecked(4, false); f.DialogResult = DialogResult.OK; });
            Call(list, "spaltenToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.Equal(0, lv.Columns[4].Width);
            Assert.Equal(70, lv.Columns[3].Width);

            // A click on the Kennung header sorts by it, a second click the other way round.
            Call(list, "listView1_ColumnClick", null, new ColumnClickEventArgs(3));
            Assert.Equal("61234567", lv.Items[0].SubItems[3].Text);
            Call(list, "listView1_ColumnClick", null, new ColumnClickEventArgs(3));
            Assert.Equal("61234999", lv.Items[0].SubItems[3].Text);

            // Ansicht > Listen: font size.
            answers.Enqueue(f => { ((NumericUpDown)f.Controls[1]).Value = 12; f.DialogResult = DialogResult.OK; });
            Click(frame, "listenToolStripMenuItem_Click");
            Assert.Equal(12f, lv.Items[1].Font.Size);
            Assert.Equal(12f, Globals.Config.Settings["ListViews"]["FontSize"].floatValue);

            // In Zwischenablage: the shown columns of the selected entries.
            lv.Items[0].Selected = true;
            Press(DialogResult.OK);
            Call(list, "inZwischenablageToolStripMenuItem_Click", null, EventArgs.Empty);
            // The hidden Bezeichnung column is left out: the line runs from date and time through
            // status and the empty last column, so it ends in a comma.
            Assert.Equal(DateTime.Now.ToShortDateString() + "," + lv.Items[0].SubItems[2].Text + ",61234999,Fahrzeug,Einsatzbereit auf Wache (2),", Clipboard.GetText().TrimEnd());

            // Entfernen of two entries: "Ja, alle" answers for both.
            lv.Items[1].Selected = true;
            // Each of the two selected entries would ask on its own; the button Ja, &alle answers
            // for both at once.
            answers.Enqueue(f => f.Controls.OfType<Button>().Single(b => b.Text == "Ja, &alle").PerformClick());
            Call(list, "entfernenToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.Empty(lv.Items);

            // Gitternetzlinien in the list's menu.
            var gridLines = list.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "Gitternetzlinien");
            gridLines.PerformClick();
            Assert.True(lv.GridLines);
            Assert.True(((ToolStripMenuItem)gridLines).Checked);
            Assert.True(Globals.Config.Settings["Gridlines"]["Fms"].boolValue);
        }

        [Fact]
        public void WebSender_SendsTheTelegramsOfATickedTypeToThePortal()
        {
            Process p;
            // portal.py accepts the account alarm:geheim and logs the requests it receives through
            // Keep.
            int portal = ActionStandIns.StandIn(Path.Combine(repo, "stubs", "servers", "portal.py"), 0, "--account alarm:geheim", out p, Keep);
            standIns.Add(p);
            // Requests to the configured portal URL go through the local portal as proxy; Dispose
            // restores the old default proxy.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + portal);
            Settings(c =>
            {
                c.Settings["Web"]["Active"].boolValue = true;
                c.Settings["Web"]["Generell"].boolValue = true;
                c.Settings["Web"]["Poc"].boolValue = true;
                c.Settings["Web"]["Url"].Value = "http://web.alarm-portal.example";
                c.Settings["Web"]["User"].Value = "alarm";
                // The password is stored in the form encryptPassword gives it.
                c.Settings["Web"]["Password"].Value = new Encryption().encryptPassword("geheim");
            });
            // Only Poc is ticked under Web, so the ZVEI line must not be sent.
            int port = StandIn("fms32", new[] { "ZVEI\t12345\t0\t0", "POC\t1234567\t1\tBrand Scheune\t0\t0" });
            Sources("FMS32", port.ToString());

            Start();
            Func<string> sent = () => StandInOutput;
            WaitFor(() => sent().Contains("/telegrams.xml user alarm"), "sent to the portal");
            // The portal receives each telegram as XML, with its list's name and named fields.
            Assert.Contains("<telegram list=\"Pocsag Liste\">", sent());
            Assert.Contains("<field name=\"RIC\">1234567</field>", sent());
            Assert.Contains("<field name=\"Meldung\">Brand Scheune</field>", sent());
            // ZVEI is not ticked.
            Assert.DoesNotContain("ZVEI Liste", sent());
        }

        [Fact]
        public void SerialReceiver_BehindTheProCheckShowsTheCallInThePocsagList()
        {
            // InitSerialPort opens the receiver only in the Pro version; the test starts with what its
            // handler passes on: four lines of the receiver, the last without its line end.
            BosFrame frame = Start();
            // Fields are split at \r| into time stamp, RIC, sub-address and text; the last field
            // has no line end.
            Call(frame, "SerialOutput", "14.12.26 10:15:00\r|1234567\r|1\r|Probealarm Wache Nord");
            // An empty RIC becomes 0000000, and sub-address 2 becomes the letter B.
            Call(frame, "SerialOutput", "14.12.26 10:16:00\r|\r|2\r|Unbekannt");
            // A RIC containing a letter is refused, so only two rows appear, the newest first.
            Call(frame, "SerialOutput", "14.12.26 10:16:00\r|12A4567\r|1\r|kaputt");
            Assert.Equal(new[] { "0000000|B||Unbekannt", "1234567|A (Alarm)|Wehr Nord|Probealarm Wache Nord" }, Rows(F<Form>(frame, "m_PocsagList")));
            // The row's time comes from the line, not from the moment it arrived.
            Assert.Equal("10:15:00", ((ListView)Call(F<Form>(frame, "m_PocsagList"), "GetListView")).Items[1].SubItems[2].Text);
        }

        [Fact]
        public void SoundCardDecoder_StartedWhenSwitchedOnAndReadAsMonitord()
        {
            // Quellen page: decoding through the sound card on, decoder.xml with its port, the
            // source "Monitor" at that port. The decoder stand-in serves DECODER_TELEGRAMS.
            int port;
            // ClosedPort gives a port number, and what it returns is disposed at once, before the
            // decoder binds that port.
            ActionStandIns.ClosedPort(out port).Dispose();
            // The template's port 9333 is replaced, so the decoder and the source Monitor meet on
            // the chosen port.
            File.WriteAllText(Path.Combine(dir, "decoder.xml"), File.ReadAllText(Path.Combine(repo, "Demo", "Templates", "decoder.xml")).Replace("<port>9333</port>", "<port>" + port + "</port>"));
            string telegrams = Path.Combine(dir, "decoder-telegrams.txt");
            File.WriteAllLines(telegrams, new[] { "300:5F5E1000:0:12345:0:" });
            Environment.SetEnvironmentVariable("DECODER_TELEGRAMS", telegrams);
            Settings(c => c.Settings["Decoder"]["Active"].boolValue = true);
            Sources("Monitor", port.ToString());
            BosFrame frame = Start();
            try
            {
                WaitFor(() => Rows(F<Form>(frame, "m_ZveiList")).Count == 1, "telegram of the decoder");
                Assert.Equal("12345|FF Nord Vollalarm", Rows(F<Form>(frame, "m_ZveiList"))[0]);
                // The status bar's sound card item tells that decoding runs.
                Assert.Equal("Auswertung über Soundkarte aktiv", F<ToolStripItem>(frame, "toolstripSoundcard").ToolTipText);
                Process decoder = F<Process>(frame, "_decoder");
                Assert.Equal("decoder", decoder.ProcessName);
                // The admin ends the decoder to apply new settings: it is started again.
                decoder.Kill();
                // The watcher puts a new process into _decoder after the old one has ended.
                WaitFor(() => F<Process>(frame, "_decoder") != decoder, "decoder started again");
            }
            finally
            {
                // No decoder is left for the other tests: the watcher ends with the window.
                Environment.SetEnvironmentVariable("DECODER_TELEGRAMS", null);
                frame.Dispose();
                // Disposing the window ends bgwConnWatcher; only after that can the last decoder
                // be killed without being started again.
                WaitFor(() => !F<System.ComponentModel.BackgroundWorker>(frame, "bgwConnWatcher").IsBusy, "watcher ended");
                if (!F<Process>(frame, "_decoder").HasExited)
                    F<Process>(frame, "_decoder").Kill();
            }
        }

        [Fact]
        public void Parsers_ReadTheLinesOfEachSourceAndRefuseBrokenOnes()
        {
            // A lower-case letter in the identifier comes out upper-case, and status 10 is shown
            // as the letter A.
            DataFms f = DataFms.Parse(sourcetype.FMS32, "FMSTlg\t6123456a\t6\t1\t6123\t456A\t10\t1\t1\t3\t0\t-1\t0\tZum Einsatz\t0\t0");
            Assert.Equal("6123456A;A;1;Zum Einsatz", f.ToString());
            Assert.Equal("61234567;2;0;Hallo", DataFms.Parse(sourcetype.Monitord, "310:5F5E1000:0:61234567:2:1:0:3:48616C6C6F").ToString());
            // This source separates its fields with #![]!#, and its date and time fields become
            // Time.
            DataFms c = DataFms.Parse(sourcetype.Crusader, "23.07.08#![]!#22:19:36#![]!#93185811#![]!#7#![]!#true#![]!#false#![]!#3#![]!#1#![]!#false#![]!#true#![]!#-1");
            Assert.Equal("93185811;7;0;", c.ToString());
            Assert.Equal(new DateTime(2008, 7, 23, 22, 19, 36), c.Time);
            Assert.Equal("12345", DataZvei.Parse(sourcetype.Monitord, "300:5F5E1000:0:12345:0:").Nr);
            Assert.Equal("12R45", DataZvei.Parse(sourcetype.POC32, "01.02.26#![]!#10:00:00#![]!#12R45#![]!#16#![]!#false").Nr);
            // Sub-address 3 gives D here but C from the tab-separated source two lines below, so
            // the sources count sub-addresses from different starts.
            Assert.Equal("1234567;D;Hallo", DataPoc.Parse(sourcetype.Monitord, "320:5F5E1000:0:1234567:3:48616C6C6F").ToString());
            Assert.Equal("1234567;A;", DataPoc.Parse(sourcetype.Crusader, "01.02.26#![]!#10:00:00#![]!#1234567#![]!#17#![]!#false").ToString());
            Assert.Equal("1234567;C;Text", DataPoc.Parse(sourcetype.FMS32, "POC\t1234567\t3\tText\t0\t0").ToString());

            // Lines of another kind are no telegram of this one.
            Assert.Null(DataFms.Parse(sourcetype.FMS32, "ZVEI\t12345\t0\t0"));
            Assert.Null(DataZvei.Parse(sourcetype.Monitord, "100;monitord 2.0svn READY"));
            Assert.Null(DataPoc.Parse(sourcetype.Crusader, "Crusader bereit"));
            Assert.Null(DataFms.Parse(sourcetype.POC32, "01.02.26#![]!#10:00:00#![]!#1234567#![]!#17#![]!#false#![]!#true"));
            Assert.Null(DataFms.Parse(sourcetype.Lardis, "RadioStatus:2001234,3"));

            // Broken fields are refused.
            Assert.Throws<FormatException>(() => DataFms.Parse(sourcetype.FMS32, "FMSTlg\t6123456\t6\t1\t6123\t456\t3\t1\t0\t3"));
            Assert.Throws<FormatException>(() => DataFms.Parse(sourcetype.Monitord, "310:5F5E1000:0:61234567:2:1:2:3"));
            Assert.Throws<FormatException>(() => DataZvei.Parse(sourcetype.FMS32, "ZVEI\t1234\t0\t0"));
            Assert.Throws<FormatException>(() => DataPoc.Parse(sourcetype.FMS32, "POC\t1234567\t5\tText\t0\t0"));
            Assert.Throws<FormatException>(() => DataPoc.Parse(sourcetype.Monitord, "320:5F5E1000:0:123456X:0:"));

            // Status without a text: the number from a vehicle, the letter from the control centre.
            Assert.Equal("12", DummyTelegrammList.GetStatusText(new DataFms { Kennung = "61234567", Status = "C", Richtung = 0 }));
            Assert.Equal("A", DummyTelegrammList.GetStatusText(new DataFms { Kennung = "61234567", Status = "1", Richtung = 1 }));

            // Placeholders of the rules' messages.
            var poc = DataPoc.Parse(sourcetype.FMS32, "POC\t1234567\t1\tBrand\t0\t0");
            // Before a name is set, {Bezeichnung} holds the RIC itself.
            Assert.Equal("1234567 A 1234567 Brand", string.Join(" ", new[] { "{RIC}", "{Sub-RIC}", "{Bezeichnung}", "{Meldung}" }.Select(k => poc.GetDict()[k])));
            poc.Name = "Wehr Nord";
            Assert.Equal("Wehr Nord", poc.GetDict()["{Bezeichnung}"]);
            // The order of the keys is checked, not only which keys there are.
            Assert.Equal(new[] { "{Uhrzeit}", "{Datum}", "{Datum-hyphen}", "{Kennung}", "{Status}", "{Bezeichnung}", "{Meldung}" }, f.GetDict().Keys);
            Assert.Equal(new[] { "{Uhrzeit}", "{Datum}", "{Datum-hyphen}", "{Folge}", "{Bezeichnung}" }, new DataZvei { Nr = "12345" }.GetDict().Keys);
        }

        [Fact]
        public void TetraControlMessagesAndCoordinates()
        {
            // statusText values are looked up in this dictionary, which is how the status reads
            // Status 3 frei.
            Helper.StatusTetra.GetInstance().AddToDict(new Dictionary<string, string> { { "32771", "Status 3 frei" } });
            DataTetra status = DataAssembly.SourceConnection.ParseTetraControl("{\"type\":\"status\",\"ts\":\"/Date(1765700000000)/\",\"srcSSI\":\"2001234\",\"destSSI\":\"1\",\"status\":\"3\",\"statusText\":\"32771\"}");
            Assert.Equal("Status;2001234;1;Status 3 frei", status.ToString());
            // ts holds milliseconds in the /Date(...)/ form, read as UTC and given back in local
            // time.
            Assert.Equal(new DateTime(2025, 12, 14, 8, 13, 20, DateTimeKind.Utc).ToLocalTime(), status.Time);
            Assert.Equal("SDS;2001234;4711;Hallo", DataAssembly.SourceConnection.ParseTetraControl("{\"type\":\"sds\",\"ts\":\"/Date(1765700000000)/\",\"srcSSI\":\"2001234\",\"destSSI\":\"4711\",\"text\":\"Hallo\"}").ToString());
            DataTetra pos = DataAssembly.SourceConnection.ParseTetraControl("{\"type\":\"pos\",\"ts\":\"/Date(1765700000000)/\",\"srcSSI\":\"2001234\",\"Lat\":49.45,\"Lon\":11.07}");
            // The coordinate prints with commas as decimal separators, the form
            // GpsCoordinate.Parse reads back below.
            Assert.Equal("49,45, 11,07", pos.Coordinate.ToString());
            // Radio and device update messages are no telegram and give null.
            Assert.Null(DataAssembly.SourceConnection.ParseTetraControl("{\"type\":\"radio\",\"tsStart\":\"/Date(1765700000000)/\",\"tsEnd\":\"/Date(1765600000000)/\",\"srcSSI\":\"1\"}"));
            Assert.Null(DataAssembly.SourceConnection.ParseTetraControl("{\"type\":\"devupd\"}"));
            // LARDIS: a History line without the fields of a status entry is none.
            Assert.Null(DataTetra.Parse(sourcetype.Lardis, "History:2001234,3"));

            Assert.Equal(49.45, GpsCoordinate.Parse("49,45, 11,07").Latitude);
            // A semicolon form and null both give null instead of throwing.
            Assert.Null(GpsCoordinate.Parse("49.45; 11.07"));
            Assert.Null(GpsCoordinate.Parse(null));
        }

        [Fact]
        public void Repeats_DroppedWithinTheSetSecondsOnlyForTheSameTelegram()
        {
            // 0 seconds turns the repeat check off, so the same ZVEI twice is no repeat.
            Settings(c => c.Settings["DoubleTones"]["zvei"].intValue = 0);
            BosFrame frame = Start();
            Func<string, bool> repeat = nr => (bool)Call(frame, "IsWithinLastSeconds", new DataZvei { Nr = nr });
            Assert.False(repeat("12345"));
            Assert.False(repeat("12345"));
            // The live config is changed and read by the next check: 23456 twice within 60 s is a
            // repeat, while 34567 is a new number.
            Globals.Config.Settings["DoubleTones"]["zvei"].intValue = 60;
            Assert.False(repeat("23456"));
            Assert.True(repeat("23456"));
            Assert.False(repeat("34567"));
            var poc = DataPoc.Parse(sourcetype.FMS32, "POC\t1234567\t1\tBrand\t0\t0");
            // The first POC is new, and the same RIC with another message is no repeat either.
            Assert.False((bool)Call(frame, "IsWithinLastSeconds", poc));
            poc.Message = "Brand 2";
            Assert.False((bool)Call(frame, "IsWithinLastSeconds", poc));
        }

        [Fact]
        public void Saving_AskedOnExitOnlyWithoutTheSettingsAndLeavesOutOldEntries()
        {
            // Asking is switched back on before Start, so SaveLists shows its question.
            Settings(c => c.Settings["Lists"]["DontAskForSaving"].boolValue = false);
            BosFrame frame = Start();
            Call(frame, "ReceiveLine", sourcetype.FMS32, "ZVEI\t12345\t0\t0");
            string file = Path.Combine(dir, "zveilist-ZVEI Liste.xml");
            // No answers the save question, so no file is written.
            Press(DialogResult.No);
            Call(frame, "SaveLists");
            Assert.False(File.Exists(file));
            // Yes writes the ZVEI list's file under its list name.
            Press(DialogResult.Yes);
            Call(frame, "SaveLists");
            Assert.Contains("12345", File.ReadAllText(file));
            File.Delete(file);
            // SaveNeverOnExit skips both the question and the file; no answer is queued, so a
            // dialog would have been cancelled.
            Globals.Config.Settings["Lists"]["SaveNeverOnExit"].boolValue = true;
            Call(frame, "SaveLists");
            Assert.False(File.Exists(file));

            // Entries older than Lists/Days are not saved.
            ListView lv = F<DummyZveiList>(frame, "m_ZveiList").GetListView();
            // A date 15 days back lies outside 14 days but inside 20, so the first SaveList drops
            // the entry and the second keeps it.
            lv.Items[0].SubItems[1].Text = DateTime.Today.AddDays(-15).ToShortDateString();
            new InventoryManager.XMLSerialization(lv).SaveList(file, 14);
            Assert.DoesNotContain("12345", File.ReadAllText(file));
            new InventoryManager.XMLSerialization(lv).SaveList(file, 20);
            Assert.Contains("12345", File.ReadAllText(file));
        }
    }
}
