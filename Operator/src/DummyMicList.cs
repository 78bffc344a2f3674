/*
 * Shows GPS microphone messages as rows of a details list in a docked tool window. Each row holds
 * date, time, UID, mic name and group, direction, type, method, two flags and GPS info, plus two
 * zero-width cells for the row color and a second copy of the UID. The constructor appends those
 * two hidden columns after the twelve designer columns. Load then restores column widths from
 * colwidth.csv, loads rows from an XML file named after the window title, recolors them and reads
 * the insert-at-top setting. The Add overloads insert rows at the top or bottom according to
 * _insertAtTop, and scroll to them unless _noScroll is set. Because the width lookup and the file
 * name both use Text, SetTitle has to run before the window first loads.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Demo;
using Helper;
using log4net;
using PrintableListView;

namespace Operator
{

    public class DummyMicList : ToolWindow
    {
        public List<string> GroupNames { get; set; }

        public Dictionary<string, Mic> micdict = new Dictionary<string, Mic>();       
        readonly ILog logger;

        public DummyMapWindow _mapWin;

        /// <summary>
        /// Defaults to true. DummyMicList_Load replaces it only when the Lists/InsertAtTop setting
        /// is non-empty; every Add overload and the ScrollLock prompt read it.
        /// </summary>
        private bool _insertAtTop = true;

        /// <summary>
        /// Holds one entry per designer column (12), with the hidden columns left out. Its length
        /// also bounds the copy loop in ListViewItemToString, and SetHiddenColumns replaces the
        /// whole array.
        /// </summary>
        bool[] _visibleColumns;
        /// <summary>
        /// Width given back to a column that SetHiddenColumns makes visible while its width is
        /// still 0. It is indexed like the designer columns.
        /// </summary>
        int[] _ColumnWidthDefault;

        public DummyMicList()
        {
            InitializeComponent();
            logger = LogManager.GetLogger(typeof(DummyMicList));

            //leere Column hinzufügen für Farbcode (hex)
            listView1.Columns.Add("Farbe_hidden", 0);
            // Index 12 holds the row color as hex or "White", and index 13 a second copy of the
            // UID. DummyMicList_Load reads them by position from the end of each row, so both must
            // stay the last two columns.
            listView1.Columns.Add("Nr_hidden", 0);

            //init hidden column array
            _visibleColumns = new bool[listView1.Columns.Count - 2];

            //first col width: only in resource designer visible
            _ColumnWidthDefault = new int[] { 21, 70, 70, 70, 90, 90, 30, 60, 60, 60, 60, 60 };

        }

        /// <summary>
        /// Runs once, when the window is first shown. Both the width row and the XML file picked
        /// here depend on the current Text.
        /// </summary>
        private void DummyMicList_Load(object sender, EventArgs e)
        {
            AdujustColWidth();
            string filename = GetSerializeFilePath();
            if (File.Exists(filename))
            {
                logger.InfoFormat("Loading Mic list {0}", filename);
                InventoryManager.XMLSerialization xs = new InventoryManager.XMLSerialization(listView1);
                xs.FillList(filename);
                // last columns contains hex color-code => recreate Color object
                foreach (ListViewItem item in listView1.Items)
                {
                    // Every loaded row gets icon 0 back. Rows with all 14 cells and a non-empty
                    // last cell (the UID copy) are recolored from the hex text in the
                    // second-to-last cell.
                    item.ImageIndex = 0;
                    if (item.SubItems.Count >= 14 &&
                        item.SubItems[item.SubItems.Count - 1].Text != "")
                    {
                        string hex = item.SubItems[item.SubItems.Count - 2].Text;
                        Color c = Utils.HexToColor(hex);
                        item.BackColor = c;
                        // The fore color is chosen from the background by
                        // Utils.GetReadableForeColor, the same way the Add overloads do it.
                        item.ForeColor = Utils.GetReadableForeColor(c);
                    }
                }
            }

            //optional insert new items at the top 
            if (Globals.Config.Settings["Lists"]["InsertAtTop"].Value != string.Empty)
            {
                // An empty setting keeps the default of inserting at the top.
                _insertAtTop = Globals.Config.Settings["Lists"]["InsertAtTop"].boolValue;
            }
            // In bottom mode the newest row is the last one. With an empty list there is nothing
            // to scroll to.
            if(!_insertAtTop && listView1.Items.Count > 0)
                listView1.Items[listView1.Items.Count - 1].EnsureVisible();

            if (!Globals.IsProVersion())
            {
                // This only sets the list's background hint; the Add methods below do not check
                // the version.
                listView1.InitBackgroundText = "Gps-Mic Funktionalität ist nur in der Pro-Version möglich";
            }

        }


        /// <summary>
        ///  Breite der Columns aus colwidth.csv übernehmen
        /// </summary>
        void AdujustColWidth()
        {
            try
            {
                string path = Path.Combine(Globals.GetUserDataPath(), "colwidth.csv");
                if (File.Exists(path))
                {
                    String csv = "";
                    String line;
                    // lesen des letzten Datensatzes
                    using (StreamReader sr = new StreamReader(path))
                    {
                        // Every line whose text before the first ';' equals the window title
                        // overwrites csv, so the last matching line wins. Lines without ';' are
                        // ignored.
                        while ((line = sr.ReadLine()) != null)
                        {
                            if (line.Contains(";"))
                            {
                                String caption = line.Substring(0, line.IndexOf(";"));
                                if (caption == Text)
                                {
                                    csv = line;
                                }
                            }
                        }
                    }

                    if (csv.Contains(";"))
                    {
                        // Field 0 is the caption, fields 1 to Length-2 are widths for columns 0,
                        // 1, … in order, and the last field is never used. Example: "GpsMic
                        // Liste;21;70;70;" splits into 5 fields, so columns 0 to 2 get 21, 70 and
                        // 70 and the rest keep their widths.
                        string[] width = csv.Split(';');

                        // erste Spalte wird übersprungen
                        int i = 1;
                        // All 14 columns are visited, including the two hidden ones from the
                        // constructor, so a long enough row gives them a width too.
                        foreach (ColumnHeader ch in GetListView().Columns)
                        {
                            if (i < width.Length - 1)
                            {
                                ch.Width = Convert.ToInt32(width[i]);
                            }
                            i++;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // A non-numeric width or a read error ends up here. Columns already set keep their
                // new widths, and loading continues.
                logger.Error(e.Message);
                logger.Debug(e.StackTrace);
            }
        }


        public void SetTitle(string s)
        {
            // Changing Text after the window has loaded makes GetSerializeFilePath return a
            // different file from the one loaded and makes AdujustColWidth match a different row.
            Text = TabText = s;
        }


        /// <summary>
        /// Items in Liste einfügen
        /// </summary>
        /// <param name="collection"></param>
        public void SetItems(ListView.ListViewItemCollection collection)
        {
            // Each item is cloned because a ListViewItem can belong to only one ListView. The
            // copies are appended at the bottom in source order, whatever _insertAtTop says.
            foreach (ListViewItem item in collection)
            {
                //Items clonen
                var lv = (ListViewItem)item.Clone();
                listView1.Items.Add(lv);
            }
        }

        // Callbackmethode für MainForm
        // Eintrag in Liste listView1 einfügen
        public void Add(string s)
        {
            // The row has a single cell with the text, so listView1_MouseMove finds no UID on it
            // and starts no drag.
            if (_insertAtTop)
            {
                listView1.Items.Insert(0, s);
                if (!_noScroll)
                    listView1.Items[0].EnsureVisible();
            }
            else
            {
                listView1.Items.Add(s);
                if (!_noScroll)
                    listView1.Items[listView1.Items.Count - 1].EnsureVisible();
            }
        }

        // Callbackmethode für MainForm
        // Eintrag in Liste listView1 einfügen
        public void Add(GpsMicData.MicMessage m)
        {
            // Cells follow the designer column order: icon text, date, time, UID, empty name and
            // group, direction, type, method, ACK, group flag and GPS info. The color and the UID
            // copy follow, giving 14 cells for the 14 columns.
            var item = new ListViewItem("");

            //Flag for Filter new entries
            item.Tag = false; //no HB-Mic

            item.SubItems.Add(m.Time.ToShortDateString());
            item.SubItems.Add(m.Time.ToString("HH:mm:ss"));
            item.SubItems.Add(m.UID);
            item.SubItems.Add("");
            item.SubItems.Add("");
            item.SubItems.Add(string.Format("{0}->{1}", m.From.ToString(), m.To.ToString()));
            item.SubItems.Add(MicStatics.GetTyp(m.Type.ToString()));
            item.SubItems.Add(MicStatics.GetMethod(m.Method.ToString()));
            item.SubItems.Add(m.ACK_Required ? "ja" : "nein");
            item.SubItems.Add(m.ToGroup ? "ja" : "nein");

            // Zusatzinformation
            string s = "";
            // Only GPS reports carry a position. Other message kinds, or a report whose GPS is
            // null, leave the info cell empty.
            GpsMicData.MicGpsReport gps = m as GpsMicData.MicGpsReport;
            if (gps != null)
            {
                if (gps.GPS != null)
                {
                    s = gps.GPS.ToShortString();
                }
            }
            item.SubItems.Add(s);

            // DANGER and DANGER_SILENT rows are painted red and store red's hex code. All other
            // rows store the literal "White" and keep the list's default colors.
            if (m.Method == GpsMicSerial.Enums.MethodType.DANGER || m.Method == GpsMicSerial.Enums.MethodType.DANGER_SILENT)
            {
                Color c = Color.Red;
                item.BackColor = c;
                item.ForeColor = Utils.GetReadableForeColor(c);
                item.SubItems.Add(Utils.ColorToHex(c));
            }
            else
            {
                item.SubItems.Add("White");
            }

            // Appended last so it lands in the hidden Nr_hidden column.
            item.SubItems.Add(m.UID);

            item.ImageIndex = 0;
            if (_insertAtTop)
            {
                listView1.Items.Insert(0, item);
                if (!_noScroll)
                    listView1.Items[0].EnsureVisible();
            }
            else
            {
                listView1.Items.Add(item);
                if (!_noScroll)
                    listView1.Items[listView1.Items.Count - 1].EnsureVisible();
            }

            //column before the 2 hidden ones fills the remaining width
            listView1.Columns[listView1.Columns.Count - 3].Width = -2;


        }


        // Callbackmethode für MainForm
        // Eintrag in Liste listView1 einfügen
        public void Add(GpsMicData.MicMessage m, Mic mic)
        {
            // Without a Mic the row is built by Add(m), so it gets empty name and group cells and
            // Tag false.
            if (mic == null)
            {
                Add(m);
                return;
            }

            var item = new ListViewItem("");

            //Flag for Filter new entries
            item.Tag = true; //HB-Mic

            item.SubItems.Add(m.Time.ToShortDateString());
            item.SubItems.Add(m.Time.ToString("HH:mm:ss"));
            item.SubItems.Add(m.UID);
            // Name and group fill cells 4 and 5, which Add(m) leaves empty; the rest of the cell
            // order is the same.
            item.SubItems.Add(mic.Name);
            item.SubItems.Add(mic.GroupName);

            item.SubItems.Add(string.Format("{0}->{1}", m.From.ToString(), m.To.ToString()));
            item.SubItems.Add(MicStatics.GetTyp(m.Type.ToString()));
            item.SubItems.Add(MicStatics.GetMethod(m.Method.ToString()));
            item.SubItems.Add(m.ACK_Required ? "ja" : "nein");
            item.SubItems.Add(m.ToGroup ? "ja" : "nein");

            // Zusatzinformation
            string s = "";
            GpsMicData.MicGpsReport gps = m as GpsMicData.MicGpsReport;
            if(gps != null)
            {
                if (gps.GPS != null)
                {
                    s = gps.GPS.ToShortString();
                }
            }
            item.SubItems.Add(s);

            // A non-empty Mic background colors the row and is stored as hex in cell 12. An empty
            // color stores "White".
            var c = mic.BgColor;
            if (!mic.BgColor.IsEmpty)
            {
                c = mic.BgColor;
                item.BackColor = c;
                item.ForeColor = Utils.GetReadableForeColor(c);
                item.SubItems.Add(Utils.ColorToHex(c));
            }else
                item.SubItems.Add("White");

            // A danger method overrides the Mic color. The color cell is still the last cell here
            // because the UID copy is appended afterwards, so Count - 1 rewrites that cell with
            // red's hex.
            if (m.Method == GpsMicSerial.Enums.MethodType.DANGER || m.Method == GpsMicSerial.Enums.MethodType.DANGER_SILENT)
            {
                c = Color.Red;
                item.BackColor = c;
                item.ForeColor = Utils.GetReadableForeColor(c);
                item.SubItems[item.SubItems.Count - 1].Text = Utils.ColorToHex(c);
            }

            item.SubItems.Add(m.UID);

            item.ImageIndex = 0;
            if (_insertAtTop)
            {
                listView1.Items.Insert(0, item);
                if (!_noScroll)
                    listView1.Items[0].EnsureVisible();
            }
            else
            {
                listView1.Items.Add(item);
                if (!_noScroll)
                    listView1.Items[listView1.Items.Count -1].EnsureVisible();
            }


            // With the two hidden columns after it, Count - 3 is index 11, the Information column.
            // Its width is reset after every insert.
            listView1.Columns[listView1.Columns.Count - 3].Width = -2;
        }

        public string GetSerializeFilePath()
        {
            return string.Format(Path.Combine(Globals.GetUserDataPath(), GetSerializeFileName()));
        }

        public string GetSerializeFileName()
        {
            // For Text "GpsMic Liste" this gives "miclist-GpsMic Liste.xml", which
            // GetSerializeFilePath places in the user data folder.
            return string.Format("miclist-{0}.xml", Text);
        }

        private void entfernenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DelSelItem();
        }

        private void listView1_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete and Ctrl+A act on the list. ScrollLock asks before toggling _noScroll, and
            // answering No leaves it unchanged.
            if (e.KeyCode == Keys.Delete)
            {
                DelSelItem();
            }else if (e.KeyCode == Keys.A && e.Control)
            {
                //Alles selektieren
                foreach (ListViewItem item in listView1.Items)
                {
                    item.Selected = true;
                }
                listView1.Select();
            }
            else if (e.KeyValue == (int)Keys.Scroll) //Rollen-Taste
            {
                // Names where new rows go in the current insert mode; it is used only in the
                // prompt text.
                string s = _insertAtTop ? "Listenanfang" : "Listenende";
                if (!_noScroll)
                {
                    string msg = "Es wurde die Rollen (ScrollLock) - Taste gedrückt was dazu führt, dass " +
                                "nicht bei einem eingehenden Telegramm zum " + s + " gesprungen wird. Die Funktion" +
                                " kann über dieselbe Taste wieder deaktiviert werden.\nSoll diese Funktion jetzt aktiviert werden?";
                    if (DialogResult.Yes == MessageBox.Show(msg, "Rollen-Taste?", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        _noScroll = true;
                    }
                }
                else
                {
                    string msg = "Es wurde die Rollen (ScrollLock) - Taste gedrückt was dazu führt, dass " +
                                "die Funktion das nicht bei jedem Telegramm zum " + s + " gesprungen wird wieder deaktiviert wird." +
                                " Die Funktion kann über dieselbe Taste wieder aktiviert werden.\nSoll diese Funktion jetzt deaktiviert werden?";
                    if (DialogResult.Yes == MessageBox.Show(msg, "Rollen-Taste?", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        _noScroll = false;
                    }
                }
            }
        }

        private void DelSelItem()
        {
            if (listView1.SelectedItems.Count > 0)
            {
                if (listView1.SelectedItems.Count == 1)
                {
                    // A single selection gets a plain Yes/No prompt.
                    if (DialogResult.Yes == MessageBox.Show("Soll der Eintrag wirklich gelöscht werden?", "Löschen", MessageBoxButtons.YesNo))
                    {
                        listView1.Items.Remove(listView1.SelectedItems[0]);
                    }
                }
                else
                {
                    MemoryBox mb = new MemoryBox();
                    foreach (ListViewItem item in listView1.SelectedItems)
                    {
                        string s = string.Format("Sollen der Eintrag vom {0} um {1} Uhr wirklich gelöscht werden?",
                            item.SubItems[1].Text, item.SubItems[2].Text);

                        // With several rows selected, each row is asked about in turn. Cancel
                        // stops the loop and leaves the remaining rows, and only Yes or YesToAll
                        // remove the current row.
                        MemoryBoxResult res = mb.ShowMemoryDialog(s, "Löschen");
                        if (res == MemoryBoxResult.Cancel)
                            break;
                        if (res == MemoryBoxResult.Yes || res == MemoryBoxResult.YesToAll)
                        {
                            listView1.Items.Remove(item);
                        }
                    }
                }
            }
        }

        public ListView GetListView()
        {
            return listView1;
        }

        private void listView1_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Nothing is sorted on an empty list. bAscending receives whether the list was
            // ascending before the click, and Sorting is then flipped, so every column click
            // alternates the direction. From the initial None, the first click sets Ascending with
            // bAscending false.
            if (listView1.Items.Count > 0)
            {
                // Create the item comparer
                Sorter byClickSorter = new Sorter();

                // Click the same column, sorting column changes to descending and reverse
                byClickSorter.col = e.Column;
                if (byClickSorter.bAscending = listView1.Sorting == SortOrder.Ascending)
                    listView1.Sorting = SortOrder.Descending;
                else
                    listView1.Sorting = SortOrder.Ascending;

                // Assigning ListViewItemSorter makes the list sort again with the new comparer.
                listView1.ListViewItemSorter = byClickSorter;
            }  
        }

        /// <summary>
        /// The mask indexes columns from 0 and must be no longer than the 12 defaults. Hidden
        /// columns get width 0, a visible column already wider than 0 keeps its width, and one at 0
        /// gets its default. Example: a true entry 10 turns the ToGroup column from 0 to 60.
        /// </summary>
        public void SetHiddenColumns(bool[] mask)
        {
            _visibleColumns = mask;
            for (int i = 0; i < _visibleColumns.Length; i++)
                if (!_visibleColumns[i])
                    listView1.Columns[i].Width = 0;
                else if (listView1.Columns[i].Width == 0)
                    listView1.Columns[i].Width = _ColumnWidthDefault[i];
        }

        private void spaltenToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            // The returned mask is applied only when the dialog ends with OK.
            ColHider spaltenAuswaehlen = new ColHider("GpsMic Liste", listView1.Columns, 2);
            if (DialogResult.OK == spaltenAuswaehlen.ShowDialog())
            {
                //Spalten verbergen...
                SetHiddenColumns(spaltenAuswaehlen.GetMask());
            }
        }

        private void contextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Delete needs a selection and copying needs at least one row. The map entry is
            // enabled here, although the designer hides it.
            entfernenToolStripMenuItem.Enabled = listView1.SelectedItems.Count > 0;
            zeigeInKarteToolStripMenuItem.Enabled = true;
            inZwischenablageToolStripMenuItem.Enabled = listView1.Items.Count > 0;
        }

        private void zeigeInKarteToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        public void ClearItems()
        {
            listView1.Items.Clear();
        }

        private void sendeAnWebToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }



        public void SendAllItemsToWeb()
        {
        }


        private void inZwischenablageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Selected rows are copied if there are any, otherwise every row, one line per row in
            // list order.
            System.Text.StringBuilder items = new System.Text.StringBuilder();
            if (listView1.SelectedItems.Count > 0)
            {
                foreach (ListViewItem item in listView1.SelectedItems)
                {
                    items.AppendLine(ListViewItemToString(item));
                }
            }
            else
            {
                foreach (ListViewItem item in listView1.Items)
                {
                    items.AppendLine(ListViewItemToString(item));
                }
            }

            string s = items.ToString();
            // An empty list gives an empty string, and Clipboard.SetText does not accept empty
            // text, so nothing is copied or announced.
            if (s != string.Empty)
            {
                Clipboard.SetText(s);
                MessageBox.Show("Eintrag wurde in der Zwischenablage gespeichert", "Radio Operator", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        string ListViewItemToString(ListViewItem lvi)
        {
            // field separator
            char br = ',';

            var sb = new System.Text.StringBuilder();
            // Starts at 1 to skip the icon column and stops before the last two of the first 12
            // columns. Visibility is taken from the actual widths, not from the mask. The caller
            // ends each entry with a line break.
            for (int i = 1; i < _visibleColumns.Length; i++)
            {
                // Visibility comes from the widths. With the designer widths, columns 9 and 10 are
                // skipped, and a row comes out as date, time, UID, name, group, direction, type,
                // method and info, separated by commas.
                if (listView1.Columns[i].Width > 0)
                {
                    sb.Append(lvi.SubItems[i].Text);
                    if (i < _visibleColumns.Length - 1)
                    {
                        sb.Append(br);
                    }
                }
            }

            return sb.ToString();
        }
  
        private void listView1_MouseMove(object sender, MouseEventArgs e)
        {
            // Only a move with the left button held starts a drag. DoDragDrop blocks until the
            // drop ends, and the UID text is what the drop target receives.
            if (e.Button != MouseButtons.Left)
                return;
            ListViewItem  item = listView1.GetItemAt(e.Location.X, e.Location.Y);

            if (item != null)
            {
                // Index 3 is the UID column, the drag payload; a row added as plain text has none.
                if (item.SubItems.Count > 3 && item.SubItems[3].Text != "")
                {
                    string uid = item.SubItems[3].Text;
                    listView1.DoDragDrop(uid, DragDropEffects.Move);
                }               
            }
        }

        public bool HasFilter()
        {
            // Regex.ToString returns the pattern, so a regex with a blank pattern counts as no
            // filter.
            return _regexFilter != null && _regexFilter.ToString().Trim() != string.Empty;
        }

        private Regex _regexFilter;
        private bool _bMatchAll;
        /// <summary>
        /// Stores the regex and the match-all flag; HasFilter reads the stored regex.
        /// </summary>
        public void SetFilter(Regex r, bool bAll)
        {
            _regexFilter = r;
            _bMatchAll = bAll;
        }

        /// <summary>
        /// When true, the Add methods still insert rows but skip EnsureVisible. It is set by the
        /// ScrollLock prompt or by DisableScrolling.
        /// </summary>
        bool _noScroll;
        public bool HasNoScrollingActive()
        {
            return _noScroll;
        }
        public void DisableScrolling(bool b)
        {
            _noScroll = b;
        }

        /// <summary>
        /// Besides switching the lines, the choice is written to the Gridlines/Mic setting and
        /// passed to CheckGridLines.
        /// </summary>
        public void EnableGridLines(bool b)
        {
            listView1.GridLines = b;
            Globals.Config.Settings["Gridlines"]["Mic"].boolValue = b;
            CheckGridLines(b);
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private PrintableListView.PrintableListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem entfernenToolStripMenuItem;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ToolStripMenuItem spaltenToolStripMenuItem;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem zeigeInKarteToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem inZwischenablageToolStripMenuItem;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.ColumnHeader columnHeader11;
        private System.Windows.Forms.ColumnHeader columnHeader12;
        private System.Windows.Forms.ColumnHeader columnHeader13;

        /// <summary>
        /// Disposing the designer container also disposes imageList1 and contextMenu, which were
        /// created with it, before the base class cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Column indexes come from the AddRange order below: 0 icon, 1 Datum, 2 Uhrzeit, 3 UID, 4
        /// Bezeichnung, 5 Gruppe, 6 Richtung, 7 Typ, 8 Grund, 9 ACK Required, 10 ToGroup, 11
        /// Information. The Add methods write cells in this order, and the constructor appends the
        /// hidden columns as 12 and 13.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DummyMicList));
            this.listView1 = new PrintableListView.PrintableListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.entfernenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.spaltenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.zeigeInKarteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.inZwischenablageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.AllowColumnReorder = true;
            this.listView1.AllowDrop = true;
            this.listView1.AutoArrange = false;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader6,
            this.columnHeader3,
            this.columnHeader7,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader9,
            this.columnHeader10,
            this.columnHeader11,
            this.columnHeader12,
            this.columnHeader13});
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.FitToPage = false;
            this.listView1.FullRowSelect = true;
            this.listView1.HideSelection = false;
            this.listView1.InitBackgroundText = null;
            this.listView1.Location = new System.Drawing.Point(0, 3);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(342, 370);
            this.listView1.SmallImageList = this.imageList1;
            this.listView1.TabIndex = 0;
            this.listView1.Title = "";
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView1_ColumnClick);
            this.listView1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseMove);
            this.listView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView1_KeyDown);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "";
            this.columnHeader1.Width = 21;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Datum";
            this.columnHeader2.Width = 70;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Uhrzeit";
            this.columnHeader6.Width = 70;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "UID";
            this.columnHeader3.Width = 70;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Bezeichnung";
            this.columnHeader7.Width = 90;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Gruppe";
            this.columnHeader4.Width = 90;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Richtung";
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "Typ";
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "Grund";
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "ACK Required";
            this.columnHeader11.Width = 0;
            // 
            // columnHeader12
            // 
            this.columnHeader12.Text = "ToGroup";
            this.columnHeader12.Width = 0;
            // 
            // columnHeader13
            // 
            this.columnHeader13.Text = "Information";
            this.columnHeader13.Width = 64;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "phone_sound.png");
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.entfernenToolStripMenuItem,
            this.spaltenToolStripMenuItem,
            this.toolStripSeparator1,
            this.zeigeInKarteToolStripMenuItem,
            this.toolStripSeparator2,
            this.inZwischenablageToolStripMenuItem});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new System.Drawing.Size(173, 104);
            this.contextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenu_Opening);
            // 
            // entfernenToolStripMenuItem
            // 
            this.entfernenToolStripMenuItem.Image = global::Operator.Properties.Resources.editdelete;
            this.entfernenToolStripMenuItem.Name = "entfernenToolStripMenuItem";
            this.entfernenToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.entfernenToolStripMenuItem.Text = "Entfernen";
            this.entfernenToolStripMenuItem.Click += new System.EventHandler(this.entfernenToolStripMenuItem_Click);
            // 
            // spaltenToolStripMenuItem
            // 
            this.spaltenToolStripMenuItem.Image = global::Operator.Properties.Resources.ok;
            this.spaltenToolStripMenuItem.Name = "spaltenToolStripMenuItem";
            this.spaltenToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.spaltenToolStripMenuItem.Text = "Spalten...";
            this.spaltenToolStripMenuItem.Click += new System.EventHandler(this.spaltenToolStripMenuItem_Click_1);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(169, 6);
            // 
            // zeigeInKarteToolStripMenuItem
            // 
            this.zeigeInKarteToolStripMenuItem.Image = global::Operator.Properties.Resources.map1;
            this.zeigeInKarteToolStripMenuItem.Name = "zeigeInKarteToolStripMenuItem";
            this.zeigeInKarteToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.zeigeInKarteToolStripMenuItem.Text = "Zeige in &Karte";
            this.zeigeInKarteToolStripMenuItem.Visible = false;
            this.zeigeInKarteToolStripMenuItem.Click += new System.EventHandler(this.zeigeInKarteToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(169, 6);
            this.toolStripSeparator2.Visible = false;
            // 
            // inZwischenablageToolStripMenuItem
            // 
            this.inZwischenablageToolStripMenuItem.Image = global::Operator.Properties.Resources.briefcase;
            this.inZwischenablageToolStripMenuItem.Name = "inZwischenablageToolStripMenuItem";
            this.inZwischenablageToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.inZwischenablageToolStripMenuItem.Text = "In Zwischenablage";
            this.inZwischenablageToolStripMenuItem.Click += new System.EventHandler(this.inZwischenablageToolStripMenuItem_Click);
            // 
            // DummyMicList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(342, 376);
            this.ContextMenuStrip = this.contextMenu;
            this.Controls.Add(this.listView1);
            this.HideOnClose = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DummyMicList";
            this.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.ShowHint = WeifenLuo.WinFormsUI.Docking.DockState.DockTopAutoHide;
            this.TabText = "GpsMic Liste";
            this.Text = "GpsMic Liste";
            this.Load += new System.EventHandler(this.DummyMicList_Load);
            this.contextMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
