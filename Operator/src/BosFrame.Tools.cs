/*
 * Adds the tool windows, the severe-weather alerts and the Functions menu to BosFrame.
 * InitToolWindows has to run first. It creates the output, toolbox and weather windows that the
 * handlers show and that GetToolContent hands back when a saved dock layout is restored. It also
 * reads the web login and starts the web ping and weather timers from the configuration. Each
 * weather tick loads warnings through LoadWeatherWarnings, keeps only those not yet in
 * _sentWarnings, and passes them with the recipients from the db4o file to WeatherService. A
 * recording runs as a chain: the menu item starts Mp3Recorder and timerRecord, StopRecording stops
 * the display and starts timerKillRecorder, and that timer's tick ends the recorder process.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

using AccessControl;
using Db4objects.Db4o;
using Demo;
using Helper;
using Utilities;
using WeifenLuo.WinFormsUI.Docking;

namespace Operator
{
    using ExtensionMethods;

    /// <summary>
    /// Ausgabe, "Wer spricht gerade?", Unwetterwarnungen und die Funktionen (Aufnahme,
    /// Funkaufzeichnungen, Funkschlüssel, Fahrzeugstatusabfrage, Web, Aktionsverlauf,
    /// Benutzerverwaltung).
    /// </summary>
    public partial class BosFrame
    {
        /// <summary>
        /// The web login is read once in InitToolWindows. The password is held here already
        /// decrypted.
        /// </summary>
        private string _webUser;
        private string _webPassword;

        /// <summary>
        /// Each window is created once and reused: Show only docks the same instance again, and
        /// GetToolContent returns these instances while a layout is loaded, so they must exist
        /// before that.
        /// </summary>
        private DummyOutputWindow m_OutputWindow;
        private DummyToolbox m_Toolbox;
        private DummyWeatherWindow m_WeatherWin;

        /// <summary>
        /// Unwetterwarnungen, die timerWeather schon verschickt hat: jede geht einmal hinaus.
        /// </summary>
        private HashSet<string> _sentWarnings = new HashSet<string>();

        /// <summary>
        /// Local time the current recording started. timerRecord_Tick subtracts it from the current
        /// time to show the elapsed time.
        /// </summary>
        private DateTime _recordStart;

        /// <summary>
        /// Must run before GetToolContent and before any handler below, since those use the three
        /// window fields without null checks.
        /// </summary>
        private void InitToolWindows()
        {
            OutputWindowAppender.Register();
            m_OutputWindow = new DummyOutputWindow();
            m_Toolbox = new DummyToolbox();
            m_WeatherWin = new DummyWeatherWindow();

            // Zugang zum Webportal (Admin: Seite Web), für PingToWebTimer
            _webUser = Globals.Config.Settings["Web"]["User"].Value;
            // The configuration stores the password encrypted. It is decrypted once here, not on
            // each ping.
            _webPassword = new Encryption().decryptPassword(Globals.Config.Settings["Web"]["Password"].Value);
            if (Globals.Config.Settings["Web"]["Active"].boolValue)
            {
                // 60000 ms, so the web ping fires once a minute, and only while the web portal is
                // switched on.
                PingToWebTimer.Interval = 60000;
                PingToWebTimer.Start();
            }
            // Unwetterwarnungen (Admin: Seite Unwetter), Intervall in Minuten
            int intervall = Globals.Config.Settings["Weather"]["Intervall"].intValue;
            // Both conditions must hold. An interval of 0 or less leaves the timer off, since a
            // Windows Forms timer needs a positive interval.
            if (Globals.Config.Settings["Weather"]["Active"].boolValue && intervall > 0)
            {
                // Minutes to milliseconds: a setting of 15 gives 900000.
                timerWeather.Interval = intervall * 60000;
                timerWeather.Start();
            }
        }

        /// <summary>
        /// Callback for restoring the dock layout. It maps the saved type name of a window to the
        /// existing instance, and any other string gives null.
        /// </summary>
        private IDockContent GetToolContent(string persistString)
        {
            // Type.ToString gives the full name, e.g. "Operator.DummyOutputWindow", which has to
            // match the saved string exactly.
            if (persistString == typeof(DummyOutputWindow).ToString())
            {
                return m_OutputWindow;
            }
            if (persistString == typeof(DummyToolbox).ToString())
            {
                return m_Toolbox;
            }
            if (persistString == typeof(DummyWeatherWindow).ToString())
            {
                return m_WeatherWin;
            }
            return null;
        }

        #region Fenster

        private void menuItemOutputWindow_Click(object sender, EventArgs e)
        {
            m_OutputWindow.Show(dockPanel);
        }

        private void statusBarConsole_Click(object sender, EventArgs e)
        {
            m_OutputWindow.Show(dockPanel);
        }

        private void menuItemToolbox_Click(object sender, EventArgs e)
        {
            m_Toolbox.Show(dockPanel);
        }

        private void WetterToolStrip_Click(object sender, EventArgs e)
        {
            m_WeatherWin.Show(dockPanel);
            // Reloads the warnings on every opening, so the window shows the current state and not
            // only the result of the last timer tick.
            LoadWeatherWarnings();
        }

        /// <summary>
        /// Holt die Warnungen aller Landkreise aus Weather/KfzListe und zeigt sie im Fenster
        /// Unwetterwarnungen.
        /// </summary>
        private List<WeatherWarning> LoadWeatherWarnings()
        {
            List<WeatherWarning> warnungen = new List<WeatherWarning>();
            // One try spans the whole loop. A failure for one district stops the remaining ones,
            // and the window then shows the warnings gathered up to that point.
            try
            {
                // Utils.StringToList splits the configured string into one entry per district, and
                // each entry is queried separately.
                foreach (string kfz in Utils.StringToList(Globals.Config.Settings["Weather"]["KfzListe"].Value))
                {
                    IEnumerable<WeatherWarning> wlist = WeatherService.GetWarnings(kfz);
                    // A district for which the service returns null adds nothing.
                    if (wlist != null)
                    {
                        warnungen.AddRange(wlist);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("Unwetterwarnungen: {0}", ex.Message);
            }
            // Also runs after an error, so the window always receives a list, possibly an empty
            // one.
            m_WeatherWin.SetWarnings(warnungen);
            return warnungen;
        }

        /// <summary>
        /// Schickt die neuen Warnungen an die Empfänger, die im Admin auf der Seite Unwetter
        /// eingetragen sind (data.db4o), über deren Mail- und SMS-Einstellungen.
        /// </summary>
        private void timerWeather_Tick(object sender, EventArgs e)
        {
            // HashSet.Add returns false for a key already present, so the filter keeps only unsent
            // warnings and marks them as sent in the same step. ToList runs the filter at once;
            // enumerating lazily again would call Add a second time and drop everything. The key
            // joins region, title, start and creation time, so a changed creation time counts as a
            // new warning. The set lives only in memory and only grows, so after a restart current
            // warnings go out again.
            List<WeatherWarning> neu = LoadWeatherWarnings().Where(w => _sentWarnings.Add(
                w.Region + "|" + w.WarnungTitle + "|" + w.DateFrom + "|" + w.CreatedAt)).ToList();
            // With nothing new the database file is not opened at all.
            if (neu.Count == 0)
            {
                return;
            }
            string filename = Path.Combine(Globals.GetUserDataPath(), Properties.Settings.Default.DBPath);
            // The container is opened per tick and closed by using, so the file is not held open
            // between ticks. The service is called inside the block because its queries read from
            // the open container.
            using (IObjectContainer db = Db4oFactory.OpenFile(filename))
            {
                // FirstOrDefault gives null when no mail or SMS settings are stored. Messages from
                // the service are logged as warnings.
                WeatherService.SendWeatherWarnings(neu, db.Query<PersonWeather>(),
                    db.Query<GeneralMail>().FirstOrDefault(), db.Query<GeneralSMS>().FirstOrDefault(),
                    m => logger.WarnFormat("Unwetterwarnungen: {0}", m));
            }
        }

        #endregion

        #region Funktionen

        private string GetRecSettingsPath()
        {
            // Fixed file in the user data folder, shared by the recording dialog and the folder
            // shortcut.
            return Path.Combine(Globals.GetUserDataPath(), "aufnahme.xml");
        }

        /// <summary>
        /// Die Einstellungen der letzten Aufnahme, null vor der ersten.
        /// </summary>
        private Rec LoadRecSettings()
        {
            // Deserialization errors are not caught here and reach the caller.
            if (!File.Exists(GetRecSettingsPath()))
            {
                return null;
            }
            using (StreamReader sr = new StreamReader(GetRecSettingsPath()))
            {
                return (Rec)new XmlSerializer(typeof(Rec)).Deserialize(sr);
            }
        }

        /// <summary>
        /// Startet eine Aufnahme mit den Einstellungen aus dem Dialog oder beendet die laufende.
        /// Die Aufnahme hat keine Dauer: radio-recorder.exe nimmt auf, bis es beendet wird.
        /// </summary>
        private void aufnameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // timerRecord runs exactly while a recording is on, so the same menu item starts or
            // stops it.
            if (timerRecord.Enabled)
            {
                StopRecording();
                return;
            }
            // The dialog receives the last saved settings, or null before the first recording.
            RecordSettingsDialog dlg = new RecordSettingsDialog(LoadRecSettings());
            if (DialogResult.OK != dlg.ShowDialog(this))
            {
                return;
            }
            // Settings are saved as soon as the dialog is confirmed, before the start is tried, so
            // they are kept even when Record fails.
            using (StreamWriter sw = new StreamWriter(GetRecSettingsPath()))
            {
                new XmlSerializer(typeof(Rec)).Serialize(sw, dlg.recsettings);
            }
            DateTime jetzt = DateTime.Now;
            // Placeholders for Mp3Recorder. At 14:05:09 the placeholder {Uhrzeit} becomes
            // "14:05:09", and {Bezeichnung} is always "Aufnahme".
            Dictionary<string, string> wildCards = new Dictionary<string, string> {
                { "{Bezeichnung}", "Aufnahme" }, { "{Datum}", jetzt.ToString("dd.MM.yyyy") }, { "{Uhrzeit}", jetzt.ToString("HH:mm:ss") } };
            string error;
            // On failure only the message is shown: no timer, no check mark and no status text.
            if (!new Mp3Recorder(dlg.recsettings).Record(wildCards, out error))
            {
                MessageBox.Show("Die Aufnahme konnte nicht gestartet werden: " + error, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            logger.Info("Aufnahme gestartet");
            // Same instant as the placeholders, so the shown duration starts at the time used in
            // the file name.
            _recordStart = jetzt;
            tslRecordTimer.Text = "00:00:00";
            tslRecordTimer.Visible = true;
            aufnameToolStripMenuItem.Checked = true;
            timerRecord.Start();
        }

        /// <summary>
        /// Zeigt die Dauer der laufenden Aufnahme in der Statusleiste.
        /// </summary>
        private void timerRecord_Tick(object sender, EventArgs e)
        {
            // The hh format shows only the Hours part, so after 24 hours the display starts again
            // at 00.
            tslRecordTimer.Text = (DateTime.Now - _recordStart).ToString(@"hh\:mm\:ss");
        }

        private void tslRecordTimer_Click(object sender, EventArgs e)
        {
            StopRecording();
        }

        /// <summary>
        /// Only resets the display and starts timerKillRecorder. The recorder process is ended on
        /// that timer's first tick.
        /// </summary>
        private void StopRecording()
        {
            timerRecord.Stop();
            tslRecordTimer.Visible = false;
            aufnameToolStripMenuItem.Checked = false;
            timerKillRecorder.Start();
        }

        /// <summary>
        /// Beendet das Aufnahmeprogramm.
        /// </summary>
        private void timerKillRecorder_Tick(object sender, EventArgs e)
        {
            // Stopped first, so each StopRecording ends the recorder once.
            timerKillRecorder.Stop();
            // Ends every process named radio-recorder, including one not started by this program.
            foreach (Process p in Process.GetProcessesByName("radio-recorder"))
            {
                p.Kill();
            }
            logger.Info("Aufnahme beendet");
        }

        /// <summary>
        /// Öffnet den Ordner der Aufnahmen im Explorer.
        /// </summary>
        private void funkaufzeichnungenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Rec rec = LoadRecSettings();
            // Without saved settings the user's music folder is opened.
            string dir = rec != null ? rec.TargetDir : Environment.GetFolderPath(Environment.SpecialFolder.MyMusic);
            // Quoted so that a path with spaces stays one argument.
            Process.Start("explorer.exe", "\"" + dir + "\"");
        }

        /// <summary>
        /// Die Statusbelegung des Rettungsdienstes (Orga 8) vom Fahrzeug und von der Leitstelle,
        /// wie sie im Admin unter Allgemein festgelegt ist (Status\80.xml, Status\81.xml).
        /// </summary>
        private void funkschlüsselToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Dictionary<string, string> belegung = new Dictionary<string, string>();
            foreach (string prefix in new string[] { "80", "81" })
            {
                // Vehicle statuses come from 80.xml and control-centre statuses from 81.xml. A
                // missing file is skipped and its column stays empty.
                string file = Path.Combine(Globals.GetUserDataPath(), "Status", prefix + ".xml");
                if (File.Exists(file))
                {
                    belegung = belegung.MergeLeft(Utils.XmlToDict(file, prefix));
                }
            }
            // Keys are the prefix plus the status number, e.g. "803". Substring(2) strips the
            // prefix, so each number gets one row for both files.
            List<string[]> zeilen = belegung.Keys.Select(k => k.Substring(2)).Distinct()
                .OrderBy(nr => nr.PadLeft(2, '0'))
                .Select(nr => new string[] { nr, Lookup(belegung, "80" + nr), Lookup(belegung, "81" + nr) }).ToList();
            // A number present in only one file gets an empty cell in the other column.
            new TabellenDialog("Funkschlüssel für Rettungsdienst", new string[] { "Status", "vom Fahrzeug", "von der Leitstelle" }, zeilen).ShowDialog(this);
        }

        private static string Lookup(Dictionary<string, string> dict, string key)
        {
            string v;
            // Missing keys give an empty text instead of an exception.
            return dict.TryGetValue(key, out v) ? v : "";
        }

        /// <summary>
        /// Der aktuelle Status jedes Fahrzeugs der Fahrzeugübersicht.
        /// </summary>
        private void fahrzeugstatusabfrageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A vehicle can appear on several tiles. Grouping by KennungUnique keeps the first
            // tile per identifier. Without an FMS entry, Label1 serves as the vehicle name.
            List<string[]> zeilen = m_FahrzeugWin.GetTiles()
                .GroupBy(b => b.KennungUnique).Select(g => g.First())
                .Select(b => new string[] { b.KennungUnique, b.Fms != null ? b.Fms.Bezeichnung : b.Label1, b.StatusFromFrz, b.StatusFromLst, b.StatusDateAndTime }).ToList();
            new TabellenDialog("Fahrzeugstatusabfrage", new string[] { "Kennung", "Fahrzeug", "Status", "Leitstelle", "Zeit" }, zeilen).ShowDialog(this);
        }

        /// <summary>
        /// Sendet alle Einträge der Listen an das Webportal.
        /// </summary>
        private void standAnWebSendenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Sends every row of all telegram lists and of the mic list. Each DummyListBase sends
            // only when it has a WebSender.
            foreach (DummyListBase l in BaseLists())
            {
                l.SendAllItemsToWeb();
            }
            m_tetraList.SendAllItemsToWeb();
            foreach (DummyTetraList l in m_tetraListMore)
            {
                l.SendAllItemsToWeb();
            }
            m_MicList.SendAllItemsToWeb();
        }

        /// <summary>
        /// Öffnet das Webportal (Admin: Seite Web) im Browser.
        /// </summary>
        private void webseiteAufrufenToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            string url = Globals.Config.Settings["Web"]["Url"].Value;
            // An empty Url setting falls back to a fixed address.
            if (string.IsNullOrEmpty(url))
            {
                url = "http://web.alarm-portal.example";
            }
            Process.Start("explorer.exe", url);
        }

        private void aktionsverlaufToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Rows come ready-made from ActionHistory, in the order of the five headers.
            new TabellenDialog("Aktionsverlauf", new string[] { "Zeit", "Regel", "Aktion", "Ergebnis", "Meldung" }, ActionHistory.GetEntries()).ShowDialog(this);
        }

        private void benutzerverwaltungToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new UserManagementDialog().ShowDialog(this);
        }

        #endregion
    }
}
