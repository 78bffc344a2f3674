/*
 * Manages the telegram lists and the data behind them. InitListWindows creates the main FMS, ZVEI,
 * POCSAG and TETRA lists and the detail window; extra filtered lists come either from the menu
 * through a filter dialog or from DockPanel.config through GetListContent, and each keeps its
 * filter in its persist string. The bgwLoader worker reads status texts, the places in data.db4o
 * and the active sources in connections.xml; when it finishes, a watcher keeps one
 * BackgroundWorker running per source. Each received line passes through ReceiveLine to an Output
 * method, which drops test alarms and repeated telegrams, names known senders, fills the lists on
 * the UI thread and runs the rules. Lists are saved on exit and on a timer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using DataAssembly;
using Db4objects.Db4o;
using Helper;
using WeifenLuo.WinFormsUI.Docking;

namespace Operator
{
    using ExtensionMethods;

    /// <summary>
    /// Listen (FMS, ZVEI, POCSAG, TETRA und die weiteren gefilterten Listen), das Detailfenster,
    /// die Verbindungen zu den Quellen aus connections.xml und das Laden der Daten aus data.db4o.
    /// </summary>
    public partial class BosFrame
    {
        /// <summary>
        /// Second serial port; BosFrame_FormClosing closes it together with _serialPort.
        /// </summary>
        private System.IO.Ports.SerialPort _serialPort2;
        private string _serialLine = "";

        // Stammdaten aus data.db4o, geladen von bgwLoader (Schlüssel: Kennung/Folge/RIC/ISSI)
        private Dictionary<string, Demo.DME> dmedict = new Dictionary<string, Demo.DME>();
        /// <summary>
        /// bgwLoader fills these dictionaries in place by key and never swaps them for new objects,
        /// so anything already holding a reference sees the loaded entries.
        /// </summary>
        private Dictionary<string, Demo.FMS> fmsdict = new Dictionary<string, Demo.FMS>();
        private Dictionary<string, Demo.FME> fmedict = new Dictionary<string, Demo.FME>();
        /// <summary>
        /// Holds the ISSIs of each place and also those listed under its FMS entries; the TETRA
        /// lists are given this same object in SetupTetraList.
        /// </summary>
        private Dictionary<string, Demo.Tetra> tetradict = new Dictionary<string, Demo.Tetra>();
        /// <summary>
        /// Replaced as a whole once loading ends, so until then readers see the empty list made
        /// here.
        /// </summary>
        private List<Demo.Ort> orte = new List<Demo.Ort>();

        /// <summary>
        /// Each kind has one main list that exists from the start, plus a list of extra filtered
        /// lists added by AddMoreList or AddMoreTetraList.
        /// </summary>
        private DummyTelegrammList m_TelegrammList; private List<DummyTelegrammList> m_TelegrammListMore;
        private DummyZveiList m_ZveiList; private List<DummyZveiList> m_ZveiListMore;
        private DummyPocsagList m_PocsagList; private List<DummyPocsagList> m_PocsagListMore;
        private DummyTetraList m_tetraList; private List<DummyTetraList> m_tetraListMore;
        private DummyPropertyWindow m_PropertyWindow;

        // Quellen aus connections.xml, je eine auf bgw, bgw2, ... bgw6
        private List<SourceConnection> _connections = new List<SourceConnection>();
        // der Decoder für die Auswertung über die Soundkarte, solange dieses Programm ihn gestartet hat
        private Process _decoder;
        // Zeitpunkt des letzten angezeigten Telegramms je Inhalt (doppelte Meldungen)
        private readonly Dictionary<string, DateTime> _lastTelegrams = new Dictionary<string, DateTime>();
        // TETRA- und GPS-Mic-Listen, die ihre gespeicherten Einträge schon geladen haben (beim
        // ersten Anzeigen); nur diese werden gespeichert
        private readonly HashSet<Form> _loadedLists = new HashSet<Form>();

        #region Fenster

        /// <summary>
        /// The detail window is created first because SetupList and SetupTetraList hand it to every
        /// list. The main lists are general lists, so in general web mode they are the ones that
        /// send.
        /// </summary>
        private void InitListWindows()
        {
            m_PropertyWindow = new DummyPropertyWindow();
            m_TelegrammList = SetupList(new DummyTelegrammList(), "Fms", true);
            m_ZveiList = SetupList(new DummyZveiList(), "Zvei", true);
            m_PocsagList = SetupList(new DummyPocsagList(), "Poc", true);
            m_tetraList = SetupTetraList(new DummyTetraList(), true);
            m_TelegrammListMore = new List<DummyTelegrammList>();
            m_ZveiListMore = new List<DummyZveiList>();
            m_PocsagListMore = new List<DummyPocsagList>();
            m_tetraListMore = new List<DummyTetraList>();
            foreach (Form micList in new Form[] { m_MicList, m_MicEinheitenList })
            {
                if (micList != null)
                    micList.Load += (s, e) => _loadedLists.Add((Form)s);
            }
            // Five minutes in milliseconds: 5 × 60 × 1000 = 300000.
            timerSaveLists.Interval = 5 * 60 * 1000;
        }

        /// <summary>
        /// Loads the list's saved entries at once with LoadList; SaveListFiles therefore always
        /// writes lists of this base type.
        /// </summary>
        private T SetupList<T>(T list, string webKey, bool generalList) where T : DummyListBase
        {
            list._propWin = m_PropertyWindow;
            list.WebSenderInstance = GetWebSender(list.Text, webKey, generalList);
            list.LoadList();
            return list;
        }

        /// <summary>
        /// Unlike SetupList, this does not call LoadList; the list is registered in _loadedLists by
        /// its own Load event and saved only from then on.
        /// </summary>
        private DummyTetraList SetupTetraList(DummyTetraList list, bool generalList)
        {
            list._propWin = m_PropertyWindow;
            list._mapWin = m_MapWin;
            list.SetTetraDict(tetradict);
            list.WebSenderInstance = GetWebSender(list.Text, "Tetra", generalList);
            list.Load += (s, e) => _loadedLists.Add((Form)s);
            return list;
        }

        /// <summary>
        /// A sender when the web transfer is on: in general mode for the type's main list when its
        /// type is ticked (Web/Fms, Web/Zvei, Web/Poc, Web/Tetra), in list mode for each list whose
        /// title is ticked (Web/ListsChecked).
        /// </summary>
        private WebSender GetWebSender(string title, string webKey, bool generalList)
        {
            var web = Globals.Config.Settings["Web"];
            // With the web transfer off, no list gets a sender, whatever else is ticked.
            if (!web["Active"].boolValue)
                return null;
            // In list mode only the titles in ListsChecked count, main or extra; in general mode
            // extra lists (generalList false) never send, and a main list sends when its key, such
            // as Web/Zvei, is ticked.
            bool send = web["Lists"].boolValue ? Utils.StringToList(web["ListsChecked"].Value).Contains(title)
                                               : generalList && web[webKey].boolValue;
            return send ? new WebSender(title) : null;
        }

        /// <summary>
        /// The window for a persist string of DockPanel.config; an extra list
        /// ("Operator.DummyZveiList,Filtertyp,Titel,MatchAll,Ausdruck") is made again.
        /// </summary>
        private IDockContent GetListContent(string persistString)
        {
            // The filter expression may itself contain commas, so every part from index 4 onward
            // is joined back together; "Operator.DummyZveiList,2,Nord,True,a,b" gives the pattern
            // "a,b".
            string[] parts = persistString.Split(',');
            ListFilter f = null;
            // A main list's persist string is just its type name and has one part, so f stays null
            // and the existing main window is returned. int.Parse, bool.Parse and the Regex
            // constructor throw on bad text, which MainForm_Load catches.
            if (parts.Length > 4)
            {
                f = new ListFilter
                {
                    FilterTyp = int.Parse(parts[1]),
                    Title = parts[2],
                    MatchAll = bool.Parse(parts[3]),
                    RegexFilter = new Regex(string.Join(",", parts.Skip(4)))
                };
            }
            // Unknown type names return null, so GetContentFromPersistString goes on to the map
            // and tool windows.
            switch (parts[0])
            {
                case "Operator.DummyTelegrammList":
                    return f == null ? m_TelegrammList : AddMoreList(m_TelegrammListMore, new DummyTelegrammList(), f, "Fms");
                case "Operator.DummyZveiList":
                    return f == null ? m_ZveiList : AddMoreList(m_ZveiListMore, new DummyZveiList(), f, "Zvei");
                case "Operator.DummyPocsagList":
                    return f == null ? m_PocsagList : AddMoreList(m_PocsagListMore, new DummyPocsagList(), f, "Poc");
                case "Operator.DummyTetraList":
                    return f == null ? m_tetraList : AddMoreTetraList(f);
                case "Operator.DummyPropertyWindow":
                    return m_PropertyWindow;
            }
            return null;
        }

        /// <summary>
        /// Writes the same five fields that GetListContent reads back: FullName gives
        /// "Operator.DummyZveiList" and similar to match its switch, and Regex.ToString returns the
        /// pattern. The string is built once, when the list is created.
        /// </summary>
        private static void SetPersistString(DockContent list, ListFilter f)
        {
            string ps = string.Join(",", new string[] { list.GetType().FullName, f.FilterTyp.ToString(), f.Title, f.MatchAll.ToString(), f.RegexFilter.ToString() });
            list.DockHandler.GetPersistStringCallback = () => ps;
        }

        /// <summary>
        /// Gives the new list its title and filter, then sets it up as a non-general list, which
        /// also loads its saved entries. Its persist string is set so the layout can rebuild it,
        /// and it is added to more. Both the menu and the layout loader create extra lists through
        /// this method.
        /// </summary>
        private T AddMoreList<T>(List<T> more, T list, ListFilter f, string webKey) where T : DummyListBase
        {
            list.SetTitle(f.Title);
            list.SetFilter(f.RegexFilter, f.MatchAll);
            SetupList(list, webKey, false);
            SetPersistString(list, f);
            more.Add(list);
            return list;
        }

        /// <summary>
        /// The TETRA counterpart of AddMoreList, kept separate because TETRA lists are set up
        /// through SetupTetraList.
        /// </summary>
        private DummyTetraList AddMoreTetraList(ListFilter f)
        {
            DummyTetraList list = new DummyTetraList();
            list.SetTitle(f.Title);
            list.SetFilter(f.RegexFilter, f.MatchAll);
            SetupTetraList(list, false);
            SetPersistString(list, f);
            m_tetraListMore.Add(list);
            return list;
        }

        /// <summary>
        /// The filter dialog for a new extra list of typ; data are the entries to choose from
        /// (ID and place), existing the titles already used. Null when cancelled.
        /// </summary>
        private ListFilter AskListFilter(int typ, string caption, string idLabel, List<Demo.Tetra> data, IEnumerable<Form> existing)
        {
            ListFilter f = new ListFilter();
            // A single dialog class serves all four list types; f is handed in and the dialog
            // fills it.
            TetraListFilterDialog dlg = new TetraListFilterDialog(f);
            dlg.Text = caption;
            // Relabels the dialog's ID choice for this type, for example "RIC" for POCSAG. Find
            // searches all child controls, and [0] takes the first match.
            dlg.Controls.Find("rbISSI", true)[0].Text = idLabel;
            dlg.SetOrte(orte.Select(o => o.Name).ToList());
            dlg.SetData(data);
            dlg.ExistingLists.AddRange(existing.Select(l => l.Text));
            if (dlg.ShowDialog(this) != DialogResult.OK)
                return null;
            // The type is set only after OK, so a cancelled dialog returns null and nothing is
            // created.
            f.ListTyp = typ;
            return f;
        }

        /// <summary>
        /// Flattens places into ID and place-name pairs, packed as Demo.Tetra so the dialog can
        /// show any kind of ID; a place with two FMS Kennungen gives two entries that both carry
        /// that place's name.
        /// </summary>
        private List<Demo.Tetra> GetEntries(Func<Demo.Ort, IEnumerable<string>> ids)
        {
            return orte.SelectMany(o => ids(o).Select(id => new Demo.Tetra { ID = id, Ortsname = o.Name })).ToList();
        }

        /// <summary>
        /// The titles of the main and extra FMS lists go to the dialog as names already in use.
        /// </summary>
        private void fmsListeToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            ListFilter f = AskListFilter(ListFilter.Fms, "Neue FMS Telegrammliste anlegen", "Kennung",
                GetEntries(o => o.FMSs.Select(x => x.Kennung)), m_TelegrammListMore.Concat(new Form[] { m_TelegrammList }));
            if (f != null)
            {
                var list = AddMoreList(m_TelegrammListMore, new DummyTelegrammList(), f, "Fms");
                // The new list is given the main list's current items, so it starts with the
                // telegrams already received instead of empty.
                list.SetItems(m_TelegrammList.GetListView().Items);
                list.Show(this.dockPanel, DockState.Document);
            }
        }

        private void zveiListeToolStripMenuItem1_Click_1(object sender, EventArgs e)
        {
            ListFilter f = AskListFilter(ListFilter.Zvei, "Neue ZVEI Liste anlegen", "Folge",
                GetEntries(o => o.FMEs.Select(x => x.Folge)), m_ZveiListMore.Concat(new Form[] { m_ZveiList }));
            if (f != null)
            {
                var list = AddMoreList(m_ZveiListMore, new DummyZveiList(), f, "Zvei");
                list.SetItems(m_ZveiList.GetListView().Items);
                list.Show(this.dockPanel, DockState.Document);
            }
        }

        private void pocsagListeToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            ListFilter f = AskListFilter(ListFilter.Pocsag, "Neue Pocsag Liste anlegen", "RIC",
                GetEntries(o => o.DMEs.Select(x => x.RIC)), m_PocsagListMore.Concat(new Form[] { m_PocsagList }));
            if (f != null)
            {
                var list = AddMoreList(m_PocsagListMore, new DummyPocsagList(), f, "Poc");
                list.SetItems(m_PocsagList.GetListView().Items);
                list.Show(this.dockPanel, DockState.Document);
            }
        }

        private void tetraListeToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // TETRA entries already are Demo.Tetra objects, so the places' own lists are used
            // without GetEntries.
            ListFilter f = AskListFilter(ListFilter.Tetra, "Neue Tetraliste anlegen", "ISSI",
                orte.SelectMany(o => o.Tetras).ToList(), m_tetraListMore.Concat(new Form[] { m_tetraList }));
            if (f != null)
            {
                DummyTetraList list = AddMoreTetraList(f);
                list.SetItems(m_tetraList.GetListView().Items);
                list.Show(this.dockPanel, DockState.Document);
            }
        }

        private void toolBarButtonTetraMore_Click(object sender, EventArgs e)
        {
            tetraListeToolStripMenuItem1_Click(sender, e);
        }

        private void menuItemTelegrammList_Click(object sender, EventArgs e)
        {
            // Show without a dock state puts the list back where it was last docked, which also
            // reopens a list that CloseContent had only hidden.
            m_TelegrammList.Show(this.dockPanel);
        }

        private void menuItemZveiList_Click(object sender, EventArgs e)
        {
            m_ZveiList.Show(this.dockPanel);
        }

        private void menuItemPocsagList_Click(object sender, EventArgs e)
        {
            m_PocsagList.Show(this.dockPanel);
        }

        private void menuItemTetraWindow_Click(object sender, EventArgs e)
        {
            m_tetraList.Show(this.dockPanel);
        }

        private void menuItemPropertyWindow_Click(object sender, EventArgs e)
        {
            m_PropertyWindow.Show(this.dockPanel);
        }

        #endregion

        #region Leeren

        /// <summary>
        /// Clears a list and its extra lists after asking (the plural question when extra lists
        /// exist).
        /// </summary>
        private void ClearLists(string name, DummyListBase list, IEnumerable<DummyListBase> more)
        {
            string msg = more.Any() ? "Sollen wirklich alle " + name + "n geleert werden?" : "Soll die " + name + " wirklich geleert werden?";
            if (MessageBox.Show(msg, System.Windows.Forms.Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                foreach (DummyListBase l in more.Concat(new DummyListBase[] { list }))
                {
                    l.ClearItems();
                }
            }
        }

        private void telegrammlisteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ClearLists("Telegrammliste", m_TelegrammList, m_TelegrammListMore);
        }

        private void zVEIListeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ClearLists("ZVEI Liste", m_ZveiList, m_ZveiListMore);
        }

        private void pocsagListeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ClearLists("Pocsag Liste", m_PocsagList, m_PocsagListMore);
        }

        private void alleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // One question covers all the lists: FMS, ZVEI, POCSAG and TETRA (main and extra), the
            // vehicle window and m_MicList.
            if (MessageBox.Show("Sollen wirklich alle Listen geleert werden?", System.Windows.Forms.Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                foreach (DummyListBase l in BaseLists())
                {
                    l.ClearItems();
                }
                foreach (DummyTetraList l in m_tetraListMore.Concat(new DummyTetraList[] { m_tetraList }))
                {
                    l.ClearItems();
                }
                m_FahrzeugWin.ClearItems();
                m_MicList.ClearItems();
            }
        }

        /// <summary>
        /// The FMS, ZVEI and POCSAG lists, main and extra; TETRA lists are handled in their own
        /// loops by the callers.
        /// </summary>
        private IEnumerable<DummyListBase> BaseLists()
        {
            return new DummyListBase[] { m_TelegrammList, m_ZveiList, m_PocsagList }
                .Concat(m_TelegrammListMore).Concat(m_ZveiListMore).Concat(m_PocsagListMore);
        }

        #endregion

        #region Speichern

        /// <summary>
        /// On exit: not with Lists/SaveNeverOnExit, without asking with Lists/DontAskForSaving,
        /// else after a question.
        /// </summary>
        private void SaveLists()
        {
            if (Globals.Config.Settings["Lists"]["SaveNeverOnExit"].boolValue)
                return;
            if (!Globals.Config.Settings["Lists"]["DontAskForSaving"].boolValue
                && MessageBox.Show("Sollen die Listen gespeichert werden?", System.Windows.Forms.Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            SaveListFiles();
        }

        /// <summary>
        /// While the lists are saved without asking, they are saved every five minutes too.
        /// </summary>
        private void timerSaveLists_Tick(object sender, EventArgs e)
        {
            // Uses the same switch that skips the question on exit, so unattended saving is either
            // on in both places or off in both.
            if (Globals.Config.Settings["Lists"]["DontAskForSaving"].boolValue)
                SaveListFiles();
        }

        /// <summary>
        /// Writes every list that has loaded its saved entries (entries older than Lists/Days, 14
        /// when unset, are left out) and the column widths of all lists to colwidth.csv.
        /// </summary>
        private void SaveListFiles()
        {
            int days = Globals.Config.Settings["Lists"]["Days"].intValue;
            // Zero from the setting means 14 days of entries are kept.
            if (days == 0)
                days = 14;
            List<string> widths = new List<string>();
            // Each tuple holds the form (for its title and the loaded check), its ListView and its
            // save file path; the microphone lists are appended only when they exist.
            var lists = BaseLists().Select(l => Tuple.Create((Form)l, l.GetListView(), l.GetSerializeFilePath()))
                .Concat(m_tetraListMore.Concat(new DummyTetraList[] { m_tetraList }).Select(l => Tuple.Create((Form)l, l.GetListView(), l.GetSerializeFilePath())));
            if (m_MicList != null)
                lists = lists.Concat(new[] { Tuple.Create((Form)m_MicList, m_MicList.GetListView(), m_MicList.GetSerializeFilePath()) });
            if (m_MicEinheitenList != null)
                lists = lists.Concat(new[] { Tuple.Create((Form)m_MicEinheitenList, m_MicEinheitenList.GetListView(), m_MicEinheitenList.GetSerializeFilePath()) });
            foreach (var list in lists)
            {
                try
                {
                    // One line per list, the title followed by each column width and a semicolon;
                    // a list "FMS" with widths 80 and 120 gives "FMS;80;120;".
                    widths.Add(list.Item1.Text + ";" + string.Join("", list.Item2.Columns.Cast<ColumnHeader>().Select(c => c.Width + ";")));
                    // A list is saved only if it has read its own file, so a list never shown does
                    // not overwrite its saved entries.
                    if (list.Item1 is DummyListBase || _loadedLists.Contains(list.Item1))
                    {
                        new InventoryManager.XMLSerialization(list.Item2).SaveList(list.Item3, days);
                    }
                }
                catch (Exception ex)
                {
                    logger.ErrorFormat("Liste {0} nicht gespeichert: {1}", list.Item1.Text, ex.Message);
                }
            }
            // WriteAllLines replaces the whole file each time.
            File.WriteAllLines(Path.Combine(Globals.GetUserDataPath(), "colwidth.csv"), widths);
        }

        #endregion

        #region Daten und Verbindungen

        /// <summary>
        /// Loads the status texts (Status\*.xml of the user folder), the data of data.db4o, the
        /// sources of connections.xml and the rules.
        /// </summary>
        private void bgwLoader_DoWork(object sender, DoWorkEventArgs e)
        {
            string statusDir = Path.Combine(Globals.GetUserDataPath(), "Status");
            if (Directory.Exists(statusDir))
            {
                foreach (string file in Directory.GetFiles(statusDir, "*.xml"))
                {
                    try
                    {
                        // The first two characters of each file name are passed with its contents
                        // to XmlToDict. A broken file is logged and skipped, and the rest still
                        // load.
                        Helper.Status.GetInstance().AddToDict(Utils.XmlToDict(file, Path.GetFileName(file).Substring(0, 2)));
                    }
                    catch (Exception ex)
                    {
                        logger.WarnFormat("Statustexte {0}: {1}", file, ex.Message);
                    }
                }
            }

            List<Demo.Ort> geladen = new List<Demo.Ort>();
            // The database is open only for this query; the places are copied into geladen before
            // it closes.
            using (IObjectContainer db = Db4oFactory.OpenFile(Path.Combine(Globals.GetUserDataPath(), Properties.Settings.Default.DBPath)))
            {
                foreach (Demo.Ort ort in db.QueryByExample(typeof(Demo.Ort)))
                    geladen.Add(ort);
            }
            // Entries with the same key overwrite earlier ones, so the last place read wins. A
            // place's own Tetras are added after the ISSIs of its FMS entries, so for the same ID
            // the place entry replaces the FMS one.
            foreach (Demo.Ort ort in geladen)
            {
                foreach (Demo.FMS fms in ort.FMSs)
                {
                    fmsdict[fms.Kennung] = fms;
                    // An FMS entry without ISSIs has a null list here, and the empty list stands
                    // in for it.
                    foreach (Demo.Tetra t in fms.ISSIs ?? new List<Demo.Tetra>())
                        tetradict[t.ID] = t;
                }
                foreach (Demo.FME fme in ort.FMEs)
                    fmedict[fme.Folge] = fme;
                foreach (Demo.DME dme in ort.DMEs)
                    dmedict[dme.RIC] = dme;
                foreach (Demo.Tetra t in ort.Tetras)
                    tetradict[t.ID] = t;
            }
            // Assigned only after all dictionaries are filled.
            orte = geladen;

            string connectionsPath = Path.Combine(Globals.GetUserDataPath(), Properties.Settings.Default.ConnectionPath);
            if (File.Exists(connectionsPath))
            {
                using (StreamReader reader = new StreamReader(connectionsPath))
                {
                    var list = (List<Demo.Config.Connection>)new XmlSerializer(typeof(List<Demo.Config.Connection>)).Deserialize(reader);
                    // Only active connections are kept, in file order; position i decides which
                    // worker runs the source.
                    _connections = list.Where(c => c.Active).Select(c => new SourceConnection(c)).ToList();
                }
            }
            LoadRules();
        }

        /// <summary>
        /// With the data loaded: names and font size for the lists, the saving timer and the
        /// connection watcher, which opens the sources.
        /// </summary>
        private void bgwLoader_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                logger.ErrorFormat("Daten nicht geladen: {0}", e.Error.Message);
                logger.Debug(e.Error.StackTrace);
            }
            List<string> names = orte.Select(o => o.Name).ToList();
            foreach (DummyListBase l in BaseLists())
                l.SetOrte(names);
            foreach (DummyTetraList l in m_tetraListMore.Concat(new DummyTetraList[] { m_tetraList }))
                l.SetOrte(names);
            FillVehicleOverview();
            float fontSize = Globals.Config.Settings["ListViews"]["FontSize"].floatValue;
            // A size of zero or less leaves the lists' font unchanged.
            if (fontSize > 0)
                SetFontSizeForLists(fontSize);
            if (Globals.Config.Settings["Decoder"]["Active"].boolValue)
            {
                toolstripSoundcard.Image = Properties.Resources.sound;
                toolstripSoundcard.ToolTipText = "Auswertung über Soundkarte aktiv";
            }
            // The save timer and the connection watcher start only here, once the data is in.
            timerSaveLists.Start();
            bgwConnWatcher.RunWorkerAsync();
        }

        /// <summary>
        /// The six handlers are identical; each just runs the source passed as the worker argument.
        /// </summary>
        private void bgw_DoWork(object sender, DoWorkEventArgs e)
        {
            RunConnection((SourceConnection)e.Argument);
        }

        private void bgw2_DoWork(object sender, DoWorkEventArgs e)
        {
            RunConnection((SourceConnection)e.Argument);
        }

        private void bgw3_DoWork(object sender, DoWorkEventArgs e)
        {
            RunConnection((SourceConnection)e.Argument);
        }

        private void bgw4_DoWork(object sender, DoWorkEventArgs e)
        {
            RunConnection((SourceConnection)e.Argument);
        }

        private void bgw5_DoWork(object sender, DoWorkEventArgs e)
        {
            RunConnection((SourceConnection)e.Argument);
        }

        private void bgw6_DoWork(object sender, DoWorkEventArgs e)
        {
            RunConnection((SourceConnection)e.Argument);
        }

        /// <summary>
        /// Blocks the worker for as long as the source's Run keeps going. When Run returns or
        /// throws, the worker ends, IsBusy turns false and the watcher starts it again on its next
        /// pass, about two seconds later.
        /// </summary>
        private void RunConnection(SourceConnection c)
        {
            try
            {
                logger.InfoFormat("Verbinde mit {0}", c);
                c.Run(ReceiveLine);
                logger.WarnFormat("Verbindung zu {0} beendet", c);
            }
            catch (Exception ex)
            {
                logger.WarnFormat("Keine Verbindung zu {0}: {1}", c, ex.Message);
            }
        }

        /// <summary>
        /// Every two seconds: starts the sound-card decoder when it is switched on and not running
        /// (the admin ends it to apply new settings), starts the worker of each source that is
        /// not connected (the first source on bgw, the second on bgw2, ...) and shows the state on
        /// the status bar.
        /// </summary>
        private void bgwConnWatcher_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker[] workers = { bgw, bgw2, bgw3, bgw4, bgw5, bgw6 };
            // Keeps checking until the form is disposed; the loop itself runs on the watcher's
            // worker thread.
            while (!IsDisposed)
            {
                StartDecoder();
                // At most six sources are handled, one per worker, and a seventh or later source
                // is never started.
                for (int i = 0; i < _connections.Count && i < workers.Length; i++)
                {
                    if (!workers[i].IsBusy)
                        workers[i].RunWorkerAsync(_connections[i]);
                }
                string state = GetConnectionState();
                // All is true for an empty list, so with no sources the status is not shown in
                // red.
                bool allConnected = _connections.All(c => c.Connected);
                try
                {
                    // The status update runs through statusBar, so the controls change on their
                    // own thread; an exception here is only logged at debug level and the loop
                    // keeps running.
                    statusBar.ExecuteThreadSafe(() =>
                    {
                        toolstripStatus.ToolTipText = state;
                        toolstripStatus.BackColor = allConnected ? Color.Empty : Color.Red;
                    });
                }
                catch (Exception ex)
                {
                    logger.Debug(ex.Message);
                }
                Thread.Sleep(2000);
            }
        }

        /// <summary>
        /// The decoder (program "decoder" in the program folder) with decoder.xml of the user
        /// folder; its telegrams come through the source "Monitor" at the port of decoder.xml.
        /// </summary>
        private void StartDecoder()
        {
            if (!Globals.Config.Settings["Decoder"]["Active"].boolValue || (_decoder != null && !_decoder.HasExited)
                || Process.GetProcessesByName("decoder").Length > 0)
                return;
            try
            {
                ProcessStartInfo psi = new ProcessStartInfo(Path.Combine(Globals.GetAppDir(), "decoder"), "\"" + Path.Combine(Globals.GetUserDataPath(), "decoder.xml") + "\"");
                psi.UseShellExecute = false;
                _decoder = Process.Start(psi);
                logger.InfoFormat("Decoder gestartet ({0})", _decoder.Id);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("Decoder nicht gestartet: {0}", ex.Message);
            }
        }

        private string GetConnectionState()
        {
            // With no sources the text says so instead of giving an empty list; otherwise each
            // source gets its own line.
            if (_connections.Count == 0)
                return "Verbindungen: keine Quellen eingerichtet";
            return "Verbindungen:\n" + string.Join("\n", _connections.Select(c => c + (c.Connected ? " verbunden" : " getrennt")));
        }

        private void toolstripStatus_Click(object sender, EventArgs e)
        {
            MessageBox.Show(GetConnectionState(), System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #endregion

        #region Telegramme

        /// <summary>
        /// One line of a source: parsed by the parser of its kind and passed on. Lines that no
        /// parser takes (greetings, answers) are left out; a line a parser refuses is skipped.
        /// The lists are filled on the UI thread through the main window: a closed list has no
        /// handle and would run the update on the receiving thread.
        /// </summary>
        private void ReceiveLine(sourcetype s, string line)
        {
            try
            {
                if (s == sourcetype.Lardis || s == sourcetype.TetraControl)
                {
                    if (s == sourcetype.Lardis && line.StartsWith("History") && Globals.Config.Settings["LARDIS"]["DoNotShowHistory"].boolValue)
                        return;
                    DataTetra t = s == sourcetype.Lardis ? DataTetra.Parse(s, line) : SourceConnection.ParseTetraControl(line);
                    if (t != null)
                        TetraOutput(t);
                    return;
                }
                DataFms f = DataFms.Parse(s, line);
                if (f != null)
                {
                    FmsOutput(f);
                    return;
                }
                DataZvei z = DataZvei.Parse(s, line);
                if (z != null)
                {
                    ZveiOutput(z);
                    return;
                }
                DataPoc p = DataPoc.Parse(s, line);
                if (p != null)
                {
                    PocOutput(p);
                    return;
                }
                logger.DebugFormat("{0}: {1}", s, line);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("{0}: Zeile übersprungen ({1}): {2}", s, ex.Message, line);
                logger.Debug(ex.StackTrace);
            }
        }

        /// <summary>
        /// Test-alarm suppression and the repeat check come before the lookup, so a dropped
        /// telegram leaves no trace in the lists. A known Kennung gets its Bezeichnung as name, and
        /// fz stays null for unknown senders. The lists and vehicle status change on the UI thread;
        /// collecting, the tray tip and the rules follow on the receiving thread.
        /// </summary>
        private void FmsOutput(DataFms f)
        {
            Demo.ProbeIgnorances i = CheckIfProbealarm();
            if (i.NoAuswertung || IsWithinLastSeconds(f))
                return;
            Demo.FMS fz = null;
            bool known = fmsdict.TryGetValue(f.Kennung, out fz);
            if (known)
                f.Name = fz.Bezeichnung;
            this.ExecuteThreadSafe(() =>
            {
                m_TelegrammList.Add(f, fz);
                foreach (var l in m_TelegrammListMore)
                    l.Add(f, fz);
                // Runs inside the same UI call as the list updates, so the vehicle status is
                // changed on the UI thread as well.
                SetVehicleStatus(f);
            });
            if (!known)
                this.Collect(f);
            this.SetTrayTip(f, fz);
            this.ExecuteRules(f, i);
        }

        /// <summary>
        /// The same steps as FmsOutput, keyed by the ZVEI sequence in fmedict, without a vehicle
        /// status.
        /// </summary>
        private void ZveiOutput(DataZvei z)
        {
            Demo.ProbeIgnorances i = CheckIfProbealarm();
            if (i.NoAuswertung || IsWithinLastSeconds(z))
                return;
            Demo.FME fme = null;
            bool known = fmedict.TryGetValue(z.Nr, out fme);
            if (known)
                z.Name = fme.Bezeichnung;
            this.ExecuteThreadSafe(() =>
            {
                m_ZveiList.Add(z, fme);
                foreach (var l in m_ZveiListMore)
                    l.Add(z, fme);
            });
            if (!known)
                this.Collect(z);
            this.SetTrayTip(z, fme);
            this.ExecuteRules(z, i);
        }

        /// <summary>
        /// The same steps as FmsOutput, keyed by RIC in dmedict.
        /// </summary>
        private void PocOutput(DataPoc p)
        {
            Demo.ProbeIgnorances i = CheckIfProbealarm();
            if (i.NoAuswertung || IsWithinLastSeconds(p))
                return;
            Demo.DME dme = null;
            bool known = dmedict.TryGetValue(p.Ric, out dme);
            if (known)
                p.Name = dme.Bezeichnung;
            this.ExecuteThreadSafe(() =>
            {
                m_PocsagList.Add(p, dme);
                foreach (var l in m_PocsagListMore)
                    l.Add(p, dme);
            });
            if (!known)
                this.Collect(p);
            this.SetTrayTip(p, dme);
            this.ExecuteRules(p, i);
        }

        /// <summary>
        /// TETRA telegrams skip the repeat check and get no name from the lookup; the found entry,
        /// or null, goes to the lists and also to the toolbox.
        /// </summary>
        private void TetraOutput(DataTetra t)
        {
            Demo.ProbeIgnorances i = CheckIfProbealarm();
            if (i.NoAuswertung)
                return;
            Demo.Tetra fug = null;
            bool known = tetradict.TryGetValue(t.Sender, out fug);
            this.ExecuteThreadSafe(() =>
            {
                m_tetraList.Add(t, fug);
                foreach (var l in m_tetraListMore)
                    l.Add(t, fug);
                m_Toolbox.Add(t, fug);
            });
            if (!known)
                this.Collect(t);
            this.SetTrayTip(t, fug);
            this.ExecuteRules(t, i);
        }

        private bool IsWithinLastSeconds(DataPoc p)
        {
            // The key includes the message text, so the same RIC with a new text is never treated
            // as a repeat.
            return IsWithinLastSeconds("poc", "POC" + p.Ric + p.SubRic + p.Message);
        }

        private bool IsWithinLastSeconds(DataFms f)
        {
            // The key combines Kennung, status, direction and text, so only an identical telegram
            // counts as a repeat.
            return IsWithinLastSeconds("fms", "FMS" + f.Kennung + f.Status + f.Richtung + f.Text);
        }

        private bool IsWithinLastSeconds(DataZvei z)
        {
            // Only the sequence number forms the key, so any repeat of the same sequence within
            // the window is dropped.
            return IsWithinLastSeconds("zvei", "ZVEI" + z.Nr);
        }

        /// <summary>
        /// True for a telegram that was shown less than DoubleTones/type seconds ago (0: never);
        /// otherwise the telegram's time is noted.
        /// </summary>
        private bool IsWithinLastSeconds(string type, string key)
        {
            // With DoubleTones/type set to 10: a telegram at time t is noted; an identical one at
            // t+4 s returns true and leaves the noted time at t; one at t+11 s returns false and
            // is noted again. The lock is needed because every source's thread calls this.
            int seconds = Globals.Config.Settings["DoubleTones"][type].intValue;
            lock (_lastTelegrams)
            {
                DateTime last;
                if (seconds > 0 && _lastTelegrams.TryGetValue(key, out last) && DateTime.Now - last < TimeSpan.FromSeconds(seconds))
                    return true;
                _lastTelegrams[key] = DateTime.Now;
                return false;
            }
        }

        #endregion
    }
}
