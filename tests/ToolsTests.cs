/*
 * Drives the main window's tool menus end to end. Each test builds a BosFrame over a fresh
 * temporary user data folder, seeds a db4o file or config settings, calls private menu and timer
 * handlers through reflection, and reads back the dialogs, list views and log output that result.
 * Modal dialogs are answered by callbacks registered on a Modals instance before the click that
 * opens them. WaitFor pumps the message loop until an asynchronous result appears. Helper servers
 * from the repository's stubs folder run as child processes whose output is collected, and web
 * traffic is pointed at them through a proxy; the constructor redirects global state and Dispose
 * restores it for the next test instance.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using AccessControl;
using Db4objects.Db4o;
using Demo;
using Operator;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The main program's tool windows and functions (R9, R11), each through BosFrame's menu handlers
    /// in a user data folder of its own, with the stand-ins of stubs/ on 127.0.0.1.
    /// </summary>
    public class ToolsTests : IDisposable
    {
        /// <summary>
        /// Unique per test instance because of the GUID, so two instances do not share a user data
        /// folder.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "tools" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Repository root, derived in the constructor from this source file's compile-time path.
        /// </summary>
        readonly string repo;
        /// <summary>
        /// Every helper server started by StartServer; Dispose kills each one, also when a test
        /// fails early.
        /// </summary>
        readonly List<Process> standIns = new List<Process>();
        /// <summary>
        /// Lines printed by the helper servers, appended from their output callbacks; always read
        /// and written under a lock on this builder.
        /// </summary>
        readonly StringBuilder standInOutput = new StringBuilder();
        /// <summary>
        /// The process-wide default proxy as found at construction; tests replace it and Dispose
        /// puts it back.
        /// </summary>
        readonly IWebProxy proxy = WebRequest.DefaultWebProxy;
        readonly Modals modals = new Modals();
        /// <summary>
        /// PATH and STANDIN_RECORD as they were before the constructor overwrote them; Dispose
        /// writes them back, and a null value removes a variable that was unset before.
        /// </summary>
        readonly string path = Environment.GetEnvironmentVariable("PATH"), record = Environment.GetEnvironmentVariable("STANDIN_RECORD");
        /// <summary>
        /// Set by Start; Dispose disposes whichever frame was started last.
        /// </summary>
        BosFrame frame;

        /// <summary>
        /// xUnit needs this public parameterless constructor; it chains to the private one, whose
        /// optional CallerFilePath parameter the compiler fills with this source file's path.
        /// </summary>
        public ToolsTests() : this(null)
        {
        }

        private ToolsTests(string unused, [System.Runtime.CompilerServices.CallerFilePath] string source = "")
        {
            // The source lies in tests/, so two GetDirectoryName steps give the repository root
            // that holds stubs/ and Demo/.
            repo = Path.GetDirectoryName(Path.GetDirectoryName(source));
            Directory.CreateDirectory(dir);
            Globals.SetUserDataPath(dir);
            // Programs from stubs/hosts record their calls in hosts.log inside this folder, which
            // the web test reads back.
            Environment.SetEnvironmentVariable("STANDIN_RECORD", Path.Combine(dir, "hosts.log"));
            // Putting stubs/hosts first makes programs the frame starts by name, such as
            // explorer.exe, resolve there before the system's; the colon is the Unix path
            // separator.
            Environment.SetEnvironmentVariable("PATH", Path.Combine(repo, "stubs", "hosts") + ":" + path);
        }

        public void Dispose()
        {
            modals.Dispose();
            if (frame != null)
                frame.Dispose();
            foreach (Process p in standIns)
            {
                // Kill throws for a process that has already exited; this is ignored so the rest
                // of the cleanup still runs.
                try { p.Kill(); } catch (Exception) { }
            }
            WebRequest.DefaultWebProxy = proxy;
            Environment.SetEnvironmentVariable("PATH", path);
            Environment.SetEnvironmentVariable("STANDIN_RECORD", record);
            Globals.SetUserDataPath(null);
            // A file still held open makes the recursive delete throw IOException; the folder is
            // then left behind instead of failing the test.
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        /// <summary>
        /// Reads a private instance field by name; a misspelt name makes GetField return null and
        /// the call fail with NullReferenceException, and a wrong T fails the cast.
        /// </summary>
        static T F<T>(object o, string field)
        {
            return (T)o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// Invokes a private event handler the way WinForms would, with the object itself as sender
        /// and EventArgs.Empty, so the handler must take (object, EventArgs); its exceptions arrive
        /// wrapped in TargetInvocationException.
        /// </summary>
        static void Click(object o, string handler)
        {
            o.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { o, EventArgs.Empty });
        }

        static T Find<T>(System.Windows.Forms.Control parent, string name) where T : System.Windows.Forms.Control
        {
            // Searches all descendants by control Name and takes the first match; no match throws
            // IndexOutOfRangeException.
            return (T)parent.Controls.Find(name, true)[0];
        }

        static string[] Row(ListViewItem i)
        {
            // Includes the item's own text, because the first subitem of a ListViewItem is the
            // item text: an item "A" with subitems "B" and "C" gives {"A","B","C"}.
            return i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
        }

        static bool WaitFor(Func<bool> done)
        {
            // Checks done first and then the deadline, so a condition that is already true returns
            // at once. Between checks it sleeps 50 ms and calls DoEvents, so timers, BeginInvoke
            // calls and background-worker completions on this UI thread get processed. After 30
            // seconds it returns false instead of throwing, so callers can attach diagnostics to
            // Assert.True.
            for (DateTime until = DateTime.Now.AddSeconds(30); !done(); Thread.Sleep(50))
            {
                if (DateTime.Now > until)
                    return false;
                Application.DoEvents();
            }
            return true;
        }

        /// <summary>The main window as after the program's start, with the settings set first.</summary>
        BosFrame Start(Action<VAkos.Xmlconfig> settings = null)
        {
            var config = new VAkos.Xmlconfig(Path.Combine(dir, "generalconfig.xml"), true);
            if (settings != null)
                settings(config);
            // Committed before the frame is created, so the settings are already in the file when
            // the frame starts.
            config.Commit();
            frame = new BosFrame();
            frame.Show();
            // One DoEvents after Show lets the frame's queued startup messages run before the test
            // clicks anything.
            Application.DoEvents();
            return frame;
        }

        /// <summary>The rows of the next table that the frame shows (TabellenDialog), which is then closed.</summary>
        List<string[]> Table(string handler)
        {
            // Stays null if the click never opens a TabellenDialog, so the caller's comparison
            // fails instead of the test hanging.
            List<string[]> rows = null;
            // Registered before the click, because the dialog is shown from inside the handler and
            // this callback is what reads its rows and closes it.
            modals.On<TabellenDialog>(d => { rows = d.GetListView().Items.Cast<ListViewItem>().Select(Row).ToList(); d.Close(); });
            Click(frame, handler);
            return rows;
        }

        /// <summary>The program after its start with the admin's places and radios in data.db4o, once they are loaded.</summary>
        BosFrame StartWithData(Action<VAkos.Xmlconfig> settings = null)
        {
            // The container is written and disposed before Start, so the committed place is in the
            // file when the frame's loader opens it.
            using (IObjectContainer db = Db4oFactory.OpenFile(Path.Combine(dir, "data.db4o")))
            {
                var ort = new Ort { Name = "Wache 1" };
                // These identifiers are the ones the tests feed in later: the FMS telegram for
                // 61234567, and the Tetra call from 2623003, which must be shown by its
                // Bezeichnung.
                ort.FMSs.Add(new Demo.FMS { Kennung = "61234567", Bezeichnung = "HLF Wache 1", Ortsname = "Wache 1" });
                ort.Tetras.Add(new Demo.Tetra { ID = "2623003", Bezeichnung = "RTW 1", Ortsname = "Wache 1" });
                db.Store(ort);
                db.Commit();
            }
            Start(settings);
            // bgwLoader loads the data in the background; a test that looks up vehicles or radios
            // without waiting for IsBusy to turn false would race it.
            Assert.True(WaitFor(() => !F<System.ComponentModel.BackgroundWorker>(frame, "bgwLoader").IsBusy));
            return frame;
        }

        /// <summary>A line of a source as the connection hands it to the frame.</summary>
        void Receive(sourcetype source, string line)
        {
            // Calls the frame's private ReceiveLine directly, as if a connection of that source
            // type had delivered the line, so no receiver has to run.
            typeof(BosFrame).GetMethod("ReceiveLine", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frame, new object[] { source, line });
        }

        string StandInOutput
        {
            // The lock pairs with the one in StartServer's line callback, which runs while a
            // server writes output, so a read never sees a half-appended line.
            get { lock (standInOutput) return standInOutput.ToString(); }
        }

        /// <summary>Starts stubs/servers/script on a free port and gives the port once it listens.</summary>
        int StartServer(string script, params string[] args)
        {
            Process p;
            // Port 0 asks for a free port, and StandIn returns the one actually used; each
            // argument is wrapped in double quotes so that a path with spaces stays one argument.
            int port = ActionStandIns.StandIn(Path.Combine(repo, "stubs", "servers", script), 0, string.Join(" ", args.Select(a => "\"" + a + "\"")), out p,
                line => { lock (standInOutput) standInOutput.AppendLine(line); });
            standIns.Add(p);
            return port;
        }

        [Fact]
        public void Ausgabe_ShowsTheLog_AlsoAfterTheLogIsConfiguredAgain()
        {
            Start();
            // The status bar's console click opens the output window, which the frame keeps in
            // m_OutputWindow.
            Click(frame, "statusBarConsole_Click");
            var window = F<DummyOutputWindow>(frame, "m_OutputWindow");
            Assert.False(window.IsHidden);
            log4net.LogManager.GetLogger("Regeln").Info("Alarm für Florian 1");
            Assert.True(WaitFor(() => window.GetText().Contains("INFO  Regeln - Alarm für Florian 1")), window.GetText());

            // A new configuration (Mp3Recorder configures the log for every recording) drops the
            // root's appenders: the window's comes back.
            var root = ((log4net.Repository.Hierarchy.Hierarchy)log4net.LogManager.GetRepository()).Root;
            // The root's level and appenders are saved before the reconfiguration replaces them,
            // and restored in finally for the rest of the run.
            var level = root.Level;
            var appenders = root.Appenders.ToArray();
            try
            {
                var doc = new XmlDocument();
                doc.LoadXml("<log4net><root><level value=\"INFO\" /></root></log4net>");
                // This configuration names no appender, so the second message can reach the window
                // only if the frame has attached its appender again.
                log4net.Config.XmlConfigurator.Configure(doc.DocumentElement);
                log4net.LogManager.GetLogger("Regeln").Info("Alarm für Florian 2");
                Assert.True(WaitFor(() => window.GetText().Contains("Alarm für Florian 2")), window.GetText());
            }
            finally
            {
                // the other tests' log (the updater's update.log) as it was
                root.Level = level;
                // An appender is re-added only when its name is missing, so one the frame has
                // already put back is not attached twice and no event is written twice.
                foreach (var a in appenders)
                    if (root.GetAppender(a.Name) == null)
                        root.AddAppender(a);
            }
        }

        /// <summary>
        /// The calls of TetraControl (a Pro source: the admin sets it up only in the Pro version, so
        /// this starts behind that check) show their speakers, a known radio by its name.
        /// </summary>
        [Fact]
        public void WerSprichtGerade_ShowsTheSpeakersOfTetraCalls()
        {
            StartWithData();
            Click(frame, "menuItemToolbox_Click");
            var toolbox = F<DummyToolbox>(frame, "m_Toolbox");
            Assert.False(toolbox.IsHidden);
            // Three TetraControl lines: a radio call from an unknown SSI, an SDS text message, and
            // a radio call from the stored radio 2623003; the /Date(...)/ values are milliseconds
            // since the Unix epoch.
            Receive(sourcetype.TetraControl, "{\"type\":\"radio\",\"tsStart\":\"/Date(1765700000000)/\",\"tsEnd\":\"/Date(1765700005000)/\",\"srcSSI\":\"2623001\",\"destSSI\":\"9001\"}");
            Receive(sourcetype.TetraControl, "{\"type\":\"sds\",\"ts\":\"/Date(1765700000000)/\",\"srcSSI\":\"2623002\",\"destSSI\":\"9001\",\"text\":\"Hallo\"}");
            Receive(sourcetype.TetraControl, "{\"type\":\"radio\",\"tsStart\":\"/Date(1765700060000)/\",\"tsEnd\":\"/Date(1765700060000)/\",\"srcSSI\":\"2623003\",\"destSSI\":\"9001\"}");
            // The first call's tsStart converted to local time, as the toolbox shows it; the third
            // call starts 60000 ms later, which is the AddMinutes(1) in the expected rows.
            DateTime t = new DateTime(2025, 12, 14, 8, 13, 20, DateTimeKind.Utc).ToLocalTime();
            // Newest first. The stored radio is shown by its Bezeichnung and the unknown one by
            // its SSI, each with its destination and start time rather than tsEnd; the SDS line
            // adds no row.
            Assert.Equal(new[] { t.AddMinutes(1).ToString("HH:mm:ss") + "|RTW 1|9001", t.ToString("HH:mm:ss") + "|2623001|9001" },
                toolbox.GetListView().Items.Cast<ListViewItem>().Select(i => string.Join("|", Row(i))));
        }

        [Fact]
        public void Unwetter_WindowShowsTheFeedsWarnings_TimerMailsEachOnceToItsReceivers()
        {
            // The SMTP helper writes one JSON object per mail to mails.jsonl; feed is the folder
            // the weather feed helper serves.
            string mails = Path.Combine(dir, "mails.jsonl"), feed = Path.Combine(dir, "feed");
            Directory.CreateDirectory(feed);
            // Builds one grade-4 warning element in which only the title and the start time vary,
            // so two calls with different titles give two distinct warnings.
            Func<string, string, string> warning = (title, from) => "<weather-warning><report-region>Hamburg</report-region>" +
                "<note-title>" + title + "</note-title><note-text>Es treten Orkanböen bis 120 km/h auf.</note-text>" +
                "<note-date-from>" + from + "</note-date-from><note-date-to>2024-12-14T18:00:00</note-date-to>" +
                "<report-timeline-url>http://web.weather-warnings.example/timeline/HH.png</report-timeline-url>" +
                "<note-grade>4</note-grade><report-created-at>2024-12-14T02:30:00</report-created-at></weather-warning>";
            // Rewrites HH.xml, the feed for the KfzListe entry HH, with the given warnings as its
            // whole array.
            Action<string> feeds = w => File.WriteAllText(Path.Combine(feed, "HH.xml"), "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<weather-warnings type=\"array\">" + w + "</weather-warnings>");
            feeds(warning("Amtliche UNWETTERWARNUNG vor ORKANBÖEN", "2024-12-14T03:00:00"));
            int smtp = StartServer("smtp.py", "--out", mails);
            // Feed requests go through the default proxy, which points at the feed helper, so no
            // outside network is used.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + StartServer("weatherfeed.py", "--dir", feed));
            // The receivers as the admin's page Unwetter stores them: Anna wants severe weather, Ben grade 1.
            using (IObjectContainer db = Db4oFactory.OpenFile(Path.Combine(dir, "data.db4o")))
            {
                db.Store(new PersonWeather { Name = "Anna", Mail = "anna@wache.example", SendMail = true, Grade = WarningStufe.Unwetter });
                db.Store(new PersonWeather { Name = "Ben", Mail = "ben@wache.example", SendMail = true, Grade = WarningStufe.Wetterwarnung });
                // Mails go to the local SMTP helper on the port that StartServer returned.
                db.Store(new GeneralMail { From = "Leitstelle <wetter@wache.example>", SmtpServer = "127.0.0.1", Port = smtp });
                db.Commit();
            }
            Start(c =>
            {
                c.Settings["Weather"]["Active"].boolValue = true;
                // Intervall is in minutes: 30 becomes a timer interval of 30 * 60000 = 1,800,000
                // ms, as asserted below.
                c.Settings["Weather"]["Intervall"].intValue = 30;
                // A semicolon-separated list; its only entry, HH, matches the feed file HH.xml.
                c.Settings["Weather"]["KfzListe"].Value = "HH;";
            });
            var timer = F<System.Windows.Forms.Timer>(frame, "timerWeather");
            Assert.True(timer.Enabled);
            Assert.Equal(30 * 60000, timer.Interval);

            Click(frame, "WetterToolStrip_Click");
            var window = F<DummyWeatherWindow>(frame, "m_WeatherWin");
            // The window's first two columns are the report region and the note title.
            Assert.Equal("Hamburg|Amtliche UNWETTERWARNUNG vor ORKANBÖEN", string.Join("|", Row(window.GetListView().Items.Cast<ListViewItem>().Single()).Take(2)));

            // Reads every mail written so far; before the first mail the file does not exist and
            // the list is empty.
            Func<List<Newtonsoft.Json.Linq.JObject>> received = () => File.Exists(mails) ? File.ReadAllLines(mails).Select(Newtonsoft.Json.Linq.JObject.Parse).ToList() : new List<Newtonsoft.Json.Linq.JObject>();
            // The tick handler is called directly instead of waiting out the 30-minute interval.
            Click(frame, "timerWeather_Tick");
            Assert.True(WaitFor(() => received().Count == 1));
            // The first mail goes to the receiver stored with WarningStufe.Unwetter, and its body
            // carries the warning title.
            Assert.Equal("anna@wache.example", (string)received()[0]["to"][0]);
            Assert.Contains("Amtliche UNWETTERWARNUNG vor ORKANBÖEN", (string)received()[0]["body"]);

            // A new warning beside the old one: only the new one goes out.
            feeds(warning("Amtliche UNWETTERWARNUNG vor ORKANBÖEN", "2024-12-14T03:00:00") + warning("Amtliche UNWETTERWARNUNG vor STURMFLUT", "2024-12-14T05:00:00"));
            Click(frame, "timerWeather_Tick");
            // The warning that was already mailed is remembered across ticks, so the count grows
            // by exactly one, and the window now lists both warnings.
            Assert.True(WaitFor(() => received().Count == 2));
            Assert.Contains("STURMFLUT", (string)received()[1]["body"]);
            Assert.DoesNotContain("ORKANBÖEN", (string)received()[1]["body"]);
            Assert.Equal(2, window.GetListView().Items.Count);
        }

        /// <summary>
        /// Aufnahme in a program of its own (RecordMain), whose folder holds radio-recorder.exe as the
        /// program folder does: the recording starts with the last settings, shows its time, stops, and
        /// Funkaufzeichnungen opens its folder.
        /// </summary>
        [Fact]
        public void Aufnahme_StartsShowsItsTimeAndStops_FunkaufzeichnungenOpensTheFolder()
        {
            string target = Path.Combine(dir, "aufnahmen");
            Directory.CreateDirectory(target);
            // The last recording settings, stored in aufnahme.xml; the device, line and volume
            // given here are expected again in radio-recorder.log below.
            using (var w = new StreamWriter(Path.Combine(dir, "aufnahme.xml")))
                new XmlSerializer(typeof(Rec)).Serialize(w, new Rec { DeviceName = "Karte A", Line = "Mikrofon", TargetDir = target, Samplerate = 32000, Bitrate = 32, Volume = 70 });
            // RecordMain runs in its own mono process built by MakeProgram, with the user data
            // folder as its only argument. The child inherits the PATH and STANDIN_RECORD values
            // set in the constructor, because ProcessStartInfo starts from the current
            // environment.
            var psi = new ProcessStartInfo("mono", "\"" + ActionStandIns.MakeProgram("record", typeof(ToolsTests).GetMethod("RecordMain")) + "\" \"" + dir + "\"")
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            psi.EnvironmentVariables["RADIO_RECORDER_DEVICES"] = "Karte A=Line 1,Mikrofon";
            string output;
            using (Process p = Process.Start(psi))
            {
                // Standard error is drained asynchronously while standard output is read to its
                // end; reading both synchronously one after the other could block once the child
                // fills the pipe that is not being read.
                var errors = p.StandardError.ReadToEndAsync();
                output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                // A non-zero code (2 or 3) tells which wait in RecordMain failed, and the message
                // carries everything the child printed.
                Assert.True(p.ExitCode == 0, output + errors.Result);
            }
            // The three lines RecordMain prints in order: DialogResult None after the missing
            // folder was refused, the timer at one second, and the stop.
            Assert.Contains("ohne Ordner None\nläuft 00:00:01\nbeendet\n", output);
            var recorded = Newtonsoft.Json.Linq.JObject.Parse(File.ReadAllText(Path.Combine(target, "radio-recorder.log")));
            // The recorder logged the saved device, line and volume, with a duration of 0; sample
            // rate and bit rate are not compared.
            Assert.Equal(new[] { "Karte A", "Mikrofon", "70", "0" }, new[] { "device", "line", "v", "duration" }.Select(k => (string)recorded[k]));
            Assert.StartsWith("(Aufnahme)_", (string)recorded["filename"]);
            // explorer.exe was called with the recording folder, and its output lists the new
            // recording's file name on a line of its own.
            Assert.Contains("explorer.exe " + target + "\n", output);
            Assert.Contains("\n" + recorded["filename"] + "\n", output);
        }

        /// <summary>
        /// Entry point of the child process. It returns 0 when every step finished, 2 when the
        /// timer never showed 00:00:01, and 3 when stopping did not hide the label and disable
        /// timerKillRecorder.
        /// </summary>
        public static int RecordMain(string[] a)
        {
            Globals.SetUserDataPath(a[0]);
            var frame = new BosFrame();
            frame.Show();
            using (var modals = new Modals())
            {
                // A folder that does not exist is refused and the dialog stays for the right one.
                modals.On<RecordSettingsDialog>(d => d.BeginInvoke(new Action(() =>
                {
                    var folder = Find<TextBox>(d, "txtDir");
                    string right = folder.Text;
                    // A subfolder that is never created, so the dialog has to refuse it.
                    folder.Text = Path.Combine(right, "fehlt");
                    ((Button)d.AcceptButton).PerformClick();
                    // DialogResult is still None when the refusal kept the dialog open.
                    Console.WriteLine("ohne Ordner " + d.DialogResult);
                    // Deferred once more, so the refusal is fully handled before the valid folder
                    // is restored and accepted.
                    d.BeginInvoke(new Action(() => { folder.Text = right; ((Button)d.AcceptButton).PerformClick(); }));
                })));
                // Returns only after the settings dialog has closed; the Modals scope ends right
                // after, so this callback answers no later dialog.
                Click(frame, "aufnameToolStripMenuItem_Click");
            }
            var label = F<ToolStripStatusLabel>(frame, "tslRecordTimer");
            if (!WaitFor(() => label.Visible && label.Text == "00:00:01"))
                return 2;
            Console.WriteLine("läuft " + label.Text);
            // Clicking the running time stops the recording; the wait below also requires
            // timerKillRecorder to have stopped.
            Click(frame, "tslRecordTimer_Click");
            if (!WaitFor(() => !label.Visible && !F<System.Windows.Forms.Timer>(frame, "timerKillRecorder").Enabled))
                return 3;
            Console.WriteLine("beendet");
            // Explorer writes the folder to this program's output.
            Click(frame, "funkaufzeichnungenToolStripMenuItem_Click");
            frame.Dispose();
            return 0;
        }

        [Fact]
        public void Funkschluessel_ShowsTheRescueServiceStatusTexts()
        {
            // Status texts are read from the Status folder of the user data path, one XML table
            // per file.
            Directory.CreateDirectory(Path.Combine(dir, "Status"));
            Action<string, string> table = (file, rows) => File.WriteAllText(Path.Combine(dir, "Status", file), "<?xml version=\"1.0\" encoding=\"utf-8\"?><Table>" + rows + "</Table>");
            // Rows are joined across tables by Nummer: 1 exists only in 80.xml, 3 exists in both.
            table("80.xml", "<Row><Nummer>1</Nummer><Klartext>Einsatzbereit über Funk</Klartext></Row><Row><Nummer>3</Nummer><Klartext>Einsatz übernommen</Klartext></Row>");
            table("81.xml", "<Row><Nummer>3</Nummer><Klartext>Einsatzauftrag</Klartext></Row>");
            // a status table of another organisation (the admin's, as Status texts are loaded once a process)
            File.Copy(Path.Combine(repo, "Demo", "Templates", "Status", "60.xml"), Path.Combine(dir, "Status", "60.xml"));
            Start();
            // Each row is the number, the text from 80.xml and the text from 81.xml, with an empty
            // cell where a table has no row for that number; the copied 60.xml adds no column to
            // this view.
            Assert.Equal(new[] { "1|Einsatzbereit über Funk|", "3|Einsatz übernommen|Einsatzauftrag" },
                Table("funkschlüsselToolStripMenuItem_Click").Select(r => string.Join("|", r)));
        }

        /// <summary>The status that FMS telegrams gave the overview's vehicles, also while the overview is not shown.</summary>
        [Fact]
        public void Fahrzeugstatusabfrage_ListsTheStatusOfTheOverviewsVehicles()
        {
            StartWithData();
            // A FMS32 telegram for the stored vehicle 61234567, received while the overview window
            // is not shown.
            Receive(sourcetype.FMS32, "FMSTlg\t61234567\t6\t1\t6123\t4567\t3\t1\t0\t3\t0\t0\t0\t\t0\t0");
            // Only the first four cells are compared: Kennung, Bezeichnung, the status 3 from the
            // telegram, and an empty fourth cell.
            Assert.Equal(new[] { "61234567|HLF Wache 1|3|" }, Table("fahrzeugstatusabfrageToolStripMenuItem_Click").Select(r => string.Join("|", r.Take(4))));
        }

        [Fact]
        public void Aktionsverlauf_ListsTheActionsTheRulesPerformed()
        {
            Start();
            // ActionHistory is shared by every test in the process, so entries left by earlier
            // tests are counted and skipped.
            int before = ActionHistory.GetEntries().Count;
            // The boolean is the outcome: true is listed as ausgeführt, false as fehlgeschlagen
            // followed by the error text.
            ActionHistory.Add("Brand Scheune", new RuleAction(Guid.NewGuid()) { ClearName = "Mail senden" }, true, "");
            ActionHistory.Add("Brand Scheune", new RuleAction(Guid.NewGuid()) { ClearName = "SMS senden" }, false, "Benutzername oder Passwort falsch.");
            Assert.Equal(new[] { "Brand Scheune|Mail senden|ausgeführt|", "Brand Scheune|SMS senden|fehlgeschlagen|Benutzername oder Passwort falsch." },
                Table("aktionsverlaufToolStripMenuItem_Click").Skip(before).Select(r => string.Join("|", r.Skip(1))));
        }

        [Fact]
        public void Benutzerverwaltung_AddChangeDelete_KeptAfterRestart()
        {
            Start();
            // Opens the user management dialog, runs inside on it, and returns each user row as
            // name and login type joined with "|".
            Func<Action<UserManagementDialog>, List<string>> manage = inside =>
            {
                List<string> users = null;
                // Runs in the dialog's own loop (not in the answering timer), so that the dialogs it
                // opens are answered too.
                modals.On<UserManagementDialog>(d => d.BeginInvoke(new Action(() =>
                {
                    inside(d);
                    users = d.GetListView().Items.Cast<ListViewItem>().Select(i => string.Join("|", Row(i))).ToList();
                    // Closing the dialog lets the menu handler return, so users is set by the time
                    // manage returns.
                    d.Close();
                })));
                Click(frame, "benutzerverwaltungToolStripMenuItem_Click");
                return users;
            };
            // Queues the answer for the next UserDialog: a name and a login-type index. The
            // expectations below show 0 as Standard, 1 as Administrator and 2 as
            // Windows-Anmeldung.
            Action<string, int> answer = (name, login) => modals.On<UserDialog>(u =>
            {
                Find<TextBox>(u, "txtName").Text = name;
                Find<ComboBox>(u, "cbLoginType").SelectedIndex = login;
                ((Button)u.AcceptButton).PerformClick();
            });
            Assert.Equal(new[] { "Meier|Standard", "Schulz|Windows-Anmeldung" }, manage(d =>
            {
                // Each answer is registered before the btnAdd click that opens its UserDialog.
                answer("Meier", 0);
                Find<Button>(d, "btnAdd").PerformClick();
                answer("Schulz", 2);
                Find<Button>(d, "btnAdd").PerformClick();
            }));

            // Disposing the frame and starting a new one checks that the users were stored, not
            // only held in memory.
            frame.Dispose();
            Start();
            Assert.Equal(new[] { "Meier|Administrator" }, manage(d =>
            {
                Assert.Equal(2, d.GetListView().Items.Count);
                // The selection decides which row btnEdit and btnDel act on: the first user
                // becomes administrator and the second is deleted.
                d.GetListView().Items[0].Selected = true;
                answer("Meier", 1);
                Find<Button>(d, "btnEdit").PerformClick();
                d.GetListView().Items[1].Selected = true;
                Find<Button>(d, "btnDel").PerformClick();
            }));
            // LoadUsers reads the stored list directly, so the change is checked in storage as
            // well as in the dialog.
            Assert.Equal(new[] { "Meier" }, UserManagementDialog.LoadUsers().Where(u => u.LoginType == GlobEnums.LoginType.ADMIN).Select(u => u.Name));
        }

        /// <summary>
        /// Stand an Web senden sends every entry of the FMS, ZVEI and POCSAG lists to the portal once
        /// more (each went there once when it arrived), with the account of the admin's page Web.
        /// </summary>
        [Fact]
        public void StandAnWebSenden_SendsTheListsEntriesToThePortal()
        {
            // The portal helper accepts only this account, and its output records each request it
            // receives, which the checks below search.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + StartServer("portal.py", "--account", "wache:geheim"));
            StartWithData(c =>
            {
                c.Settings["Web"]["Active"].boolValue = true;
                c.Settings["Web"]["Generell"].boolValue = true;
                foreach (string list in new[] { "Fms", "Zvei", "Poc" })
                    c.Settings["Web"][list].boolValue = true;
                c.Settings["Web"]["User"].Value = "wache";
                // The password is stored encrypted, and the frame has to decrypt it to send the
                // account.
                c.Settings["Web"]["Password"].Value = new Encryption().encryptPassword("geheim");
                c.Settings["Web"]["Url"].Value = "http://web.alarm-portal.example";
            });
            // One entry for each of the three lists: FMS, ZVEI and POCSAG.
            Receive(sourcetype.FMS32, "FMSTlg\t61234567\t6\t1\t6123\t4567\t3\t1\t0\t3\t0\t0\t0\t\t0\t0");
            Receive(sourcetype.FMS32, "ZVEI\t12345\t0\t0");
            Receive(sourcetype.FMS32, "POC\t1234567\t1\tBrand Scheune\t0\t0");
            string[] sent = { "<telegram list=\"Telegrammliste\">", "<field name=\"Folge\">12345</field>", "<field name=\"Meldung\">Brand Scheune</field>" };
            // Splitting the output on a marker gives one piece more than the marker occurs, so
            // each(n) holds when all three markers were sent exactly n times.
            Func<int, bool> each = n => sent.All(t => StandInOutput.Split(new[] { t }, StringSplitOptions.None).Length - 1 == n);
            // Arrival alone has already sent each entry once.
            Assert.True(WaitFor(() => each(1)), StandInOutput);
            Click(frame, "standAnWebSendenToolStripMenuItem_Click");
            // The menu item sends every entry again, which brings each count to two.
            Assert.True(WaitFor(() => each(2)), StandInOutput);
            Assert.Contains("POST http://web.alarm-portal.example/telegrams.xml user wache: <telegram list=\"Pocsag Liste\">", StandInOutput);
        }

        /// <summary>
        /// Webseite aufrufen opens the portal set on the admin's page Web in the browser (Explorer hands it
        /// on); the ping to the portal runs with the account of that page.
        /// </summary>
        [Fact]
        public void WebBrowser_AdresseTakesAnAddressWithoutScheme()
        {
            Start();
            Click(frame, "tsWebBrowser_Click");
            // Adresse... in the window's menu: the address as a user types it
            modals.On(f => f.Text == "Name", f => { f.Controls.OfType<TextBox>().Single().Text = "www.example.de"; ((Button)f.AcceptButton).PerformClick(); });
            Click(F<DummyWebBrowser>(frame, "m_WebBrowser"), "adresseToolStripMenuItem_Click");
            // The address is stored exactly as typed, with no scheme added.
            Assert.Equal("www.example.de", Globals.Config.Settings["WebBrowser"]["lastUrl"].Value);
        }

        [Fact]
        public void Web_WebseiteAufrufenOpensThePortal_PingRunsEveryMinute()
        {
            int portal = StartServer("portal.py", "--account", "wache:geheim");
            // Here the proxy is given through the http_proxy variable; the finally block clears it
            // so later tests do not inherit it.
            Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + portal);
            try
            {
                Start(c =>
                {
                    c.Settings["Web"]["Active"].boolValue = true;
                    c.Settings["Web"]["User"].Value = "wache";
                    c.Settings["Web"]["Password"].Value = new Encryption().encryptPassword("geheim");
                    c.Settings["Web"]["Url"].Value = "http://web.alarm-portal.example";
                });
                Click(frame, "webseiteAufrufenToolStripMenuItem1_Click");
                // The hosts.log that the constructor named in STANDIN_RECORD, where programs from
                // stubs/hosts record their calls.
                string calls = Path.Combine(dir, "hosts.log");
                // Waits until the explorer call is recorded and the portal has logged a GET
                // answered with 401; the two happen independently of each other.
                Assert.True(WaitFor(() => File.Exists(calls) && StandInOutput.Contains("GET http://web.alarm-portal.example 401")), StandInOutput);
                // Exactly one program call: the portal address handed to explorer.exe.
                Assert.Equal("explorer.exe http://web.alarm-portal.example\n", File.ReadAllText(calls));
            }
            finally
            {
                Environment.SetEnvironmentVariable("http_proxy", null);
            }

            var ping = F<System.Windows.Forms.Timer>(frame, "PingToWebTimer");
            Assert.True(ping.Enabled);
            Assert.Equal(60000, ping.Interval);
            // The private fields hold the configured user and the decrypted password.
            Assert.Equal("wache:geheim", F<string>(frame, "_webUser") + ":" + F<string>(frame, "_webPassword"));
        }

        /// <summary>
        /// The ping reaches the portal over https (the stand-in's test CA is trusted as a run trusts it)
        /// with the account of the page Web: the right password is answered OK, a wrong one Unauthorized.
        /// </summary>
        [Fact]
        public void PingToWeb_ReachesThePortalOverHttps()
        {
            string caFile = Path.Combine(dir, "ca.pem");
            // The portal is started with this path for its CA certificate, which is read once
            // StartServer has returned.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + StartServer("portal.py", "--account", "wache:geheim", "--ca", caFile));
            var ca = new X509Certificate2(caFile);
            var validation = ServicePointManager.ServerCertificateValidationCallback;
            // Accepts a server certificate only if it chains to that CA. The chain may end in an
            // unknown root and revocation is not checked, but the root's thumbprint must equal the
            // CA's; the process-wide callback is restored in finally.
            ServicePointManager.ServerCertificateValidationCallback = (s, cert, chain, errors) =>
            {
                var trust = new X509Chain();
                trust.ChainPolicy.ExtraStore.Add(ca);
                trust.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
                trust.ChainPolicy.VerificationFlags = X509VerificationFlags.AllowUnknownCertificateAuthority;
                return trust.Build(new X509Certificate2(cert)) && trust.ChainElements[trust.ChainElements.Count - 1].Certificate.Thumbprint == ca.Thumbprint;
            };
            // The BosFrame logger is raised to Debug and given a memory appender, so the ping's
            // status messages can be read back.
            var log = (log4net.Repository.Hierarchy.Logger)log4net.LogManager.GetLogger(typeof(BosFrame)).Logger;
            var memory = new log4net.Appender.MemoryAppender();
            try
            {
                Start(c =>
                {
                    c.Settings["Web"]["Active"].boolValue = true;
                    c.Settings["Web"]["User"].Value = "wache";
                    c.Settings["Web"]["Password"].Value = new Encryption().encryptPassword("geheim");
                });
                log.Level = log4net.Core.Level.Debug;
                log.AddAppender(memory);
                // every minute: each ping gets its answer, also after the first two
                for (int i = 0; i < 3; i++)
                    Click(frame, "PingToWebTimer_Tick");
                // A wrong password written straight into the private field, bypassing the
                // settings, for the fourth ping.
                typeof(BosFrame).GetField("_webPassword", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(frame, "falsch");
                Click(frame, "PingToWebTimer_Tick");
                // Three OK answers and then one Unauthorized, in that order.
                Assert.Equal(Enumerable.Repeat("PingToWeb: StatusCode is OK", 3).Concat(new[] { "PingToWeb: StatusCode is Unauthorized" }),
                    memory.GetEvents().Select(e => e.RenderedMessage).Where(m => m.StartsWith("PingToWeb")));
                // The interval of 60 in the ping request matches the 60000 ms timer.
                Assert.Contains("GET https://web.alertping.example/session/ping/1.xml?interval=60 user wache", StandInOutput);
            }
            finally
            {
                log.RemoveAppender(memory);
                // A null level makes the logger inherit its level again, as it did before the
                // test.
                log.Level = null;
                ServicePointManager.ServerCertificateValidationCallback = validation;
            }
        }
    }
}
