/*
 * Base window for the telegram lists. Subclasses pass their columns to the constructor and add
 * rows through NewItem and Insert. The constructor adds the list's columns after the designer's
 * icon, date and time columns and appends a hidden colour column. Insert then appends the colour
 * and the number as the last two texts of each row, and SetItems, LoadList and MatchFilter rely on
 * that. LoadList must run after the title is set, because the title names the saved XML file and
 * the line in colwidth.csv. It restores entries with their colours and applies the web,
 * InsertAtTop and grid line settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Helper;
using log4net;
using WeifenLuo.WinFormsUI.Docking;
using ExtensionMethods;

namespace Operator
{
    /// <summary>
    /// Gemeinsamer Teil der Telegrammlisten für FMS, ZVEI und POCSAG (aufgebaut wie
    /// DummyTetraList): Spalten 0 Symbol, 1 Datum, 2 Uhrzeit, dann die der Liste, dahinter die
    /// verborgene Spalte Farbe; jeder Eintrag trägt als letzten Text die Kennung (FMS-Kennung,
    /// Folge, RIC), nach der Filter und Datenabgleich gehen.
    /// </summary>
    public abstract class DummyListBase : ToolWindow
    {
        /// <summary>
        /// One logger per concrete list type, through GetType.
        /// </summary>
        protected readonly ILog logger;
        #region Props
        /// <summary>
        /// Set through SetOrte; this class only stores it.
        /// </summary>
        public List<String> Ortsnamen { get; set; }
        /// <summary>
        /// One flag per column except the hidden colour column. Only SetHiddenColumns reads the
        /// flags; the other members use only the length, to bound their column loops.
        /// </summary>
        private bool[] _visibleColumns;
        /// <summary>
        /// Default widths in column order: 21, 70, 70 for icon, date and time, then the widths
        /// passed in. SetHiddenColumns restores a column from here.
        /// </summary>
        private readonly int[] _ColumnWidthDefault;
        /// <summary>
        /// Null means rows are not sent anywhere.
        /// </summary>
        public WebSender WebSenderInstance { protected get; set; }
        private Regex _regexFilter;
        /// <summary>
        /// True makes the filter a whitelist, false a blacklist.
        /// </summary>
        private Boolean _bMatchAll;
        /// <summary>
        /// New rows go to the top unless the InsertAtTop setting says otherwise.
        /// </summary>
        private bool _insertAtTop = true;
        /// <summary>
        /// True keeps the view where it is when a row arrives. ScrollLock or DisableScrolling
        /// toggles it.
        /// </summary>
        private bool _noScroll = false;
        /// <summary>
        /// Null means a click on a row shows nothing.
        /// </summary>
        public DummyPropertyWindow _propWin;
        private readonly string _fileName;
        private readonly string _configKey;
        #endregion

        #region MainMethods
        /// <summary>
        /// columns and widths: the columns after date and time. fileName names the saved list
        /// ("fmslist" gives fmslist-Titel.xml); configKey is the list's key under Web and
        /// Gridlines (e.g. "Fms").
        /// </summary>
        protected DummyListBase(string title, string fileName, string configKey, string[] columns, int[] widths)
        {
            // InitializeComponent adds the icon, date and time columns first, so the list's own
            // columns start at index 3.
            InitializeComponent();
            logger = LogManager.GetLogger(GetType());
            _fileName = fileName;
            _configKey = configKey;
            List<int> defaults = new List<int> { 21, 70, 70 };
            // widths needs at least as many entries as columns.
            for (int i = 0; i < columns.Length; i++)
            {
                listView1.Columns.Add(columns[i], widths[i]);
                defaults.Add(widths[i]);
            }
            // The colour column stays hidden; the mask of the column hider leaves it out.
            listView1.Columns.Add("Farbe_hidden", 0);
            // Count - 1 leaves out the colour column. With two list columns there are 6 columns
            // and 5 flags.
            _visibleColumns = new bool[listView1.Columns.Count - 1];
            _ColumnWidthDefault = defaults.ToArray();
            SetTitle(title);
        }

        /// <summary>
        /// Reads the settings of the lists and the saved entries (once the title is set, it
        /// names the file).
        /// </summary>
        public void LoadList()
        {
            // Widths are set before the rows are loaded. The lookup uses the current title.
            AdujustColWidth();
            string p = GetSerializeFilePath();
            if (File.Exists(p))
            {
                logger.InfoFormat("Loading list {0}", p);
                InventoryManager.XMLSerialization x = new InventoryManager.XMLSerialization(this.listView1);
                x.FillList(p);
                // The colour column is always the last one.
                int colorColumn = listView1.Columns.Count - 1;
                foreach (ListViewItem item in listView1.Items)
                {
                    // Every loaded row gets icon 0 whatever was saved.
                    item.ImageIndex = 0;
                    // Rows written by Insert carry the colour and then the number, so they have
                    // more than colorColumn + 1 texts. With 6 columns, colorColumn is 5, a row has
                    // 7 texts and its colour is at index 5. "White" means no colour; any other
                    // text is read as hex.
                    if (item.SubItems.Count > colorColumn + 1 && item.SubItems[colorColumn].Text != "White")
                    {
                        Color col = Utils.HexToColor(item.SubItems[colorColumn].Text);
                        item.BackColor = col;
                        item.ForeColor = Utils.GetReadableForeColor(col);
                    }
                }
            }
            // The list's own key under Web decides whether the send item is visible at all.
            bool b = Globals.Config.Settings["Web"][_configKey].boolValue;
            toolStripSeparator1.Visible = b;
            sendeAnWebToolStripMenuItem.Visible = b;
            // An empty value keeps the default of inserting at the top.
            if (Globals.Config.Settings["Lists"]["InsertAtTop"].Value != string.Empty)
            {
                _insertAtTop = Globals.Config.Settings["Lists"]["InsertAtTop"].boolValue;
            }
            listView1.GridLines = Globals.Config.Settings["Gridlines"][_configKey].boolValue;
        }

        private void DummyListBase_Load(object sender, EventArgs e)
        {
            CheckGridLines(listView1.GridLines);
            // When new rows go to the end, the last row is brought into view on opening.
            if (!_insertAtTop && listView1.Items.Count > 0)
            {
                listView1.Items[listView1.Items.Count - 1].EnsureVisible();
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Widths from colwidth.csv: a line "Titel;w0;w1;...;" per list (written by SaveLists).
        /// </summary>
        private void AdujustColWidth()
        {
            try
            {
                String ini = Path.Combine(Globals.GetUserDataPath(), "colwidth.csv");
                if (File.Exists(ini))
                {
                    String line = "";
                    foreach (string zeile in File.ReadAllLines(ini))
                    {
                        // The last matching line wins. Lines without a semicolon are skipped.
                        if (zeile.Contains(";") && zeile.Substring(0, zeile.IndexOf(";")).Equals(this.Text))
                            line = zeile;
                    }
                    // Without a match, line stays empty, Split gives one element and the loop sets
                    // nothing.
                    string[] arr = line.Split(';');
                    // arr[0] is the title and the last element is the text after the trailing
                    // semicolon. So "FMS;21;70;90;" sets columns 0 to 2 to 21, 70 and 90. Never
                    // more widths than there are flags, so the colour column is never touched.
                    for (int i = 1; i < arr.Length - 1 && i <= _visibleColumns.Length; i++)
                    {
                        // A non-numeric width throws. The catch logs it, and columns set before
                        // keep their new widths.
                        listView1.Columns[i - 1].Width = Convert.ToInt32(arr[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
                logger.Debug(ex.StackTrace);
            }
        }

        public void SetTitle(string s)
        {
            // Changing the title after LoadList also changes the file name from
            // GetSerializeFileName.
            this.Text = s;
            this.TabText = s;
        }

        public void SetFilter(Regex r, Boolean bAll)
        {
            _regexFilter = r;
            _bMatchAll = bAll;
        }

        /// <summary>
        /// Takes the entries of another list that pass this list's filter.
        /// </summary>
        public void SetItems(ListView.ListViewItemCollection collection)
        {
            foreach (ListViewItem item in collection)
            {
                // The last text is the number that Insert appended.
                string nr = item.SubItems[item.SubItems.Count - 1].Text;
                // MatchFilter returns true for rows to drop, so only kept rows are copied.
                if (!MatchFilter(nr))
                {
                    // A ListViewItem can belong to only one ListView, so a copy is added instead
                    // of the original.
                    listView1.Items.Add(item.CopyItem());
                }
            }
        }

        public void SetFontSize(float em)
        {
            foreach (ListViewItem item in this.GetListView().Items)
            {
                // Each row carries its own font, so rows are changed along with the list.
                item.Font = new Font(item.Font.Name, em);
            }
            listView1.Font = new Font(listView1.Font.Name, em);
        }

        /// <summary>
        /// Returns true when the entry is to be dropped. An empty number or no filter drops
        /// nothing. With _bMatchAll set the pattern is a whitelist, otherwise a blacklist.
        /// </summary>
        protected bool MatchFilter(string nr)
        {
            // Rows without a number always pass.
            if (nr == string.Empty || _regexFilter == null)
            {
                return false;
            }
            // The match is not anchored. With pattern ^12 and _bMatchAll set, "1234" is kept and
            // "5678" dropped; without _bMatchAll it is the other way round.
            Match m = _regexFilter.Match(nr);
            if (_bMatchAll)
            {
                return !m.Success;
            }
            return m.Success;
        }

        public void SetOrte(List<String> ortsnamen)
        {
            Ortsnamen = ortsnamen;
        }

        /// <summary>
        /// A new row with icon, date and time of t.
        /// </summary>
        protected static ListViewItem NewItem(DateTime t)
        {
            ListViewItem lvi = new ListViewItem("");
            // A bool Tag of false marks a row without data. listView1_Click tells such rows apart
            // by the bool type.
            lvi.Tag = false;
            // The short date follows the current culture.
            lvi.SubItems.Add(t.ToShortDateString());
            lvi.SubItems.Add(t.ToString("HH:mm:ss"));
            lvi.ImageIndex = 0;
            return lvi;
        }

        /// <summary>
        /// Adds the colour (Empty: white) and the number as hidden texts, then puts the row at
        /// the top or the end and sends it to the web. data is the entry from the data, else
        /// null.
        /// </summary>
        protected void Insert(ListViewItem lvi, Color col, string nr, object data)
        {
            // Without data the Tag stays as set before, false for rows from NewItem.
            if (data != null)
            {
                lvi.Tag = data;
            }
            if (!col.IsEmpty)
            {
                lvi.BackColor = col;
                lvi.ForeColor = Utils.GetReadableForeColor(col);
                // Stored as hex text so LoadList can restore the colour from the saved list.
                lvi.SubItems.Add(Utils.ColorToHex(col));
            }
            else
            {
                // "White" is the marker LoadList skips when restoring colours.
                lvi.SubItems.Add("White");
            }
            // The number must be the last text; filter and copying read it from there.
            lvi.SubItems.Add(nr);
            if (_insertAtTop)
            {
                listView1.Items.Insert(0, lvi);
                if (!_noScroll)
                {
                    listView1.Items[0].EnsureVisible();
                }
            }
            else
            {
                listView1.Items.Add(lvi);
                if (!_noScroll)
                {
                    listView1.Items[listView1.Items.Count - 1].EnsureVisible();
                }
            }
            // Every inserted row is sent, also while scrolling is off.
            SendToWeb(lvi);
        }

        private void SendToWeb(ListViewItem lvi)
        {
            if (WebSenderInstance != null)
                WebSenderInstance.Send(ref lvi);
        }

        public string GetSerializeFilePath()
        {
            return Path.Combine(Globals.GetUserDataPath(), GetSerializeFileName());
        }

        public string GetSerializeFileName()
        {
            // File name from _fileName and the current title: "fmslist" with title "FMS" gives
            // "fmslist-FMS.xml".
            return String.Format("{0}-{1}.xml", _fileName, Text);
        }
        #endregion

        #region Eventhandling
        private void entfernenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DelSelItem();
        }

        private void listView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                DelSelItem();
            }
            else if (e.KeyCode == Keys.A && e.Control)
            {
                foreach (ListViewItem item in listView1.Items)
                {
                    item.Selected = true;
                }
                // Gives the list the focus so the new selection shows.
                listView1.Select();
            }
            // ScrollLock turns the jump to a new entry off and on, after a question.
            if (e.KeyValue == (int)Keys.Scroll)
            {
                // The message names where the list would jump, which depends on the insert
                // direction.
                string jumpTarget = _insertAtTop ? "Listenanfang" : "Listenende";
                string message = !_noScroll
                    ? "Es wurde die Rollen (ScrollLock) - Taste gedrückt was dazu führt, dass nicht bei einem eingehenden Telegramm zum " + jumpTarget + " gesprungen wird. Die Funktion kann über dieselbe Taste wieder deaktiviert werden.\nSoll diese Funktion jetzt aktiviert werden?"
                    : "Es wurde die Rollen (ScrollLock) - Taste gedrückt was dazu führt, dass die Funktion das nicht bei jedem Telegramm zum " + jumpTarget + " gesprungen wird wieder deaktiviert wird. Die Funktion kann über dieselbe Taste wieder aktiviert werden.\nSoll diese Funktion jetzt deaktiviert werden?";
                if (DialogResult.Yes == MessageBox.Show(message, "Rollen-Taste?", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    // Toggles only on Yes; No leaves the setting as it was.
                    _noScroll = !_noScroll;
                }
            }
        }

        /// <summary>
        /// One selected row is asked for with yes/no, several one by one through MemoryBox.
        /// </summary>
        private void DelSelItem()
        {
            if (listView1.SelectedItems.Count == 1)
            {
                if (DialogResult.Yes == MessageBox.Show("Soll der Eintrag wirklich gelöscht werden?", "Löschen", MessageBoxButtons.YesNo))
                {
                    listView1.Items.Remove(listView1.SelectedItems[0]);
                }
            }
            else if (listView1.SelectedItems.Count > 1)
            {
                Demo.MemoryBox mb = new Demo.MemoryBox();
                // Copied into a list first, since removing rows changes SelectedItems while it is
                // being read.
                foreach (ListViewItem item in new List<ListViewItem>(EachSelected()))
                {
                    string msg = String.Format("Sollen der Eintrag vom {0} um {1} Uhr wirklich gelöscht werden?", item.SubItems[1].Text, item.SubItems[2].Text);
                    var result = mb.ShowMemoryDialog(msg, "Löschen");
                    // Cancel stops the remaining questions. Rows removed before stay removed.
                    if (result == Demo.MemoryBoxResult.Cancel)
                    {
                        break;
                    }
                    // Yes and YesToAll both remove this row; any other answer keeps it.
                    if (result == Demo.MemoryBoxResult.Yes || result == Demo.MemoryBoxResult.YesToAll)
                    {
                        listView1.Items.Remove(item);
                    }
                }
            }
        }

        private IEnumerable<ListViewItem> EachSelected()
        {
            foreach (ListViewItem item in listView1.SelectedItems)
            {
                yield return item;
            }
        }

        public ListView GetListView()
        {
            return this.listView1;
        }

        private void listView1_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // An empty list is not sorted.
            if (this.listView1.Items.Count > 0)
            {
                var srt = new Sorter();
                srt.col = e.Column;
                // The order flips on each click, whatever the column: the first click sorts
                // ascending, the next descending.
                srt.bAscending = this.listView1.Sorting != SortOrder.Ascending;
                this.listView1.Sorting = srt.bAscending ? SortOrder.Ascending : SortOrder.Descending;
                this.listView1.ListViewItemSorter = srt;
            }
        }

        /// <summary>
        /// mask[i] maps to column i. A hidden column gets width 0; a shown column that is at 0 gets
        /// its default width back.
        /// </summary>
        public void SetHiddenColumns(bool[] mask)
        {
            // The mask replaces the flags, and its length decides how many columns are touched.
            this._visibleColumns = mask;
            for (int i = 0; i < this._visibleColumns.Length; i++)
            {
                if (!this._visibleColumns[i])
                {
                    this.listView1.Columns[i].Width = 0;
                }
                else if (this.listView1.Columns[i].Width == 0)
                {
                    // A shown column keeps its current width unless it is at 0.
                    this.listView1.Columns[i].Width = _ColumnWidthDefault[i];
                }
            }
        }

        private void spaltenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var ch = new ColHider(Text, this.listView1.Columns);
            if (DialogResult.OK == ch.ShowDialog())
            {
                this.SetHiddenColumns(ch.GetMask());
            }
        }

        private void contextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            entfernenToolStripMenuItem.Enabled = listView1.SelectedItems.Count > 0;
            // Web/Active only enables the send item; the list's own Web key from LoadList decides
            // whether it is visible.
            bool web = Globals.Config.Settings["Web"]["Active"].boolValue;
            sendeAnWebToolStripMenuItem.Enabled = web && listView1.SelectedItems.Count > 0;
            inZwischenablageToolStripMenuItem.Enabled = listView1.Items.Count > 0 && listView1.SelectedItems.Count > 0;
        }

        public void ClearItems()
        {
            listView1.Items.Clear();
        }

        private void sendeAnWebToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in listView1.SelectedItems)
            {
                SendToWeb(item);
            }
        }

        public void SendAllItemsToWeb()
        {
            foreach (ListViewItem item in listView1.Items)
            {
                SendToWeb(item);
            }
        }

        private void inZwischenablageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var sb = new StringBuilder();
            // Copies the selected rows, or all rows when none is selected.
            foreach (ListViewItem item in listView1.SelectedItems.Count > 0 ? (System.Collections.IEnumerable)listView1.SelectedItems : listView1.Items)
            {
                sb.AppendLine(ListViewItemToString(item));
            }
            string result = sb.ToString();
            // Nothing is copied and no message appears when there were no rows.
            if (result != string.Empty)
            {
                Clipboard.SetText(result);
                MessageBox.Show("Eintrag wurde in der Zwischenablage gespeichert", "Radio Operator", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// The shown columns after the icon, separated by commas.
        /// </summary>
        private string ListViewItemToString(ListViewItem lvi)
        {
            List<string> texts = new List<string>();
            // Runs from column 1 to the last flag index. With 6 columns, that is columns 1 to 4:
            // date, time and the list's own columns. Icon and colour columns are never included,
            // and columns at width 0 are skipped.
            for (int i = 1; i < _visibleColumns.Length; i++)
            {
                if (listView1.Columns[i].Width > 0)
                {
                    texts.Add(lvi.SubItems[i].Text);
                }
            }
            return string.Join(",", texts);
        }

        public bool HasFilter()
        {
            // A pattern of only spaces counts as no filter here, though MatchFilter still applies
            // it.
            return (_regexFilter != null && _regexFilter.ToString().Trim() != string.Empty);
        }

        public bool HasNoScrollingActive()
        {
            return _noScroll;
        }

        public void DisableScrolling(bool b)
        {
            _noScroll = b;
        }

        public void EnableGridLines(bool b)
        {
            listView1.GridLines = b;
            // Also written to the configuration under the list's key, which LoadList reads on the
            // next start.
            Globals.Config.Settings["Gridlines"][_configKey].boolValue = b;
            CheckGridLines(b);
        }

        /// <summary>
        /// The entry from the data goes to the property window; without one the captions and
        /// texts of the list's own columns.
        /// </summary>
        private void listView1_Click(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count > 0 && _propWin != null)
            {
                ListViewItem sel = listView1.SelectedItems[0];
                // A bool Tag marks a row from NewItem without data. Any other non-null Tag is the
                // data entry and is shown as it is.
                if (!(sel.Tag is bool) && sel.Tag != null)
                {
                    _propWin.SetProp(sel.Tag);
                }
                else
                {
                    List<string> c = new List<string>();
                    List<string> t = new List<string>();
                    // Same column range as ListViewItemToString, but hidden columns are included.
                    for (int i = 1; i < _visibleColumns.Length; i++)
                    {
                        c.Add(listView1.Columns[i].Text);
                        t.Add(sel.SubItems[i].Text);
                    }
                    _propWin.SetProp(c, t);
                }
            }
        }
        #endregion

        #region Designer
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Subclasses reach the list only through GetListView.
        /// </summary>
        private PrintableListView.PrintableListView listView1;
        private ContextMenuStrip contextMenu;
        private ToolStripMenuItem entfernenToolStripMenuItem;
        private ImageList imageList1;
        private ToolStripMenuItem spaltenToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem sendeAnWebToolStripMenuItem;
        private ToolStripMenuItem inZwischenablageToolStripMenuItem;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the icon, Datum and Uhrzeit columns at 21, 70 and 70, matching the
        /// defaults in the constructor, the image list whose icon 0 every row uses, and the context
        /// menu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DummyListBase));
            this.listView1 = new PrintableListView.PrintableListView();
            this.imageList1 = new ImageList(this.components);
            this.contextMenu = new ContextMenuStrip(this.components);
            this.entfernenToolStripMenuItem = new ToolStripMenuItem();
            this.spaltenToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.sendeAnWebToolStripMenuItem = new ToolStripMenuItem();
            this.inZwischenablageToolStripMenuItem = new ToolStripMenuItem();
            this.contextMenu.SuspendLayout();
            this.SuspendLayout();
            // listView1
            this.listView1.AllowColumnReorder = true;
            this.listView1.AutoArrange = false;
            this.listView1.Columns.Add("", 21);
            this.listView1.Columns.Add("Datum", 70);
            this.listView1.Columns.Add("Uhrzeit", 70);
            this.listView1.Dock = DockStyle.Fill;
            this.listView1.FitToPage = false;
            this.listView1.FullRowSelect = true;
            this.listView1.HideSelection = false;
            this.listView1.InitBackgroundText = null;
            this.listView1.Location = new Point(0, 3);
            this.listView1.Name = "listView1";
            this.listView1.Size = new Size(840, 325);
            this.listView1.SmallImageList = this.imageList1;
            this.listView1.TabIndex = 0;
            this.listView1.Title = "";
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = View.Details;
            this.listView1.ColumnClick += new ColumnClickEventHandler(this.listView1_ColumnClick);
            this.listView1.Click += new EventHandler(this.listView1_Click);
            this.listView1.KeyDown += new KeyEventHandler(this.listView1_KeyDown);
            // imageList1
            this.imageList1.ImageStream = (ImageListStreamer)resources.GetObject("imageList1.ImageStream");
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "email.png");
            this.imageList1.Images.SetKeyName(1, "bell.png");
            this.imageList1.Images.SetKeyName(2, "bell_small.png");
            // contextMenu
            this.contextMenu.Items.AddRange(new ToolStripItem[] {
            this.entfernenToolStripMenuItem,
            this.spaltenToolStripMenuItem,
            this.toolStripSeparator1,
            this.sendeAnWebToolStripMenuItem,
            this.inZwischenablageToolStripMenuItem});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new Size(173, 98);
            this.contextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenu_Opening);
            // entfernenToolStripMenuItem
            this.entfernenToolStripMenuItem.Image = Properties.Resources.editdelete;
            this.entfernenToolStripMenuItem.Name = "entfernenToolStripMenuItem";
            this.entfernenToolStripMenuItem.Size = new Size(172, 22);
            this.entfernenToolStripMenuItem.Text = "Entfernen";
            this.entfernenToolStripMenuItem.Click += new EventHandler(this.entfernenToolStripMenuItem_Click);
            // spaltenToolStripMenuItem
            this.spaltenToolStripMenuItem.Image = Properties.Resources.ok;
            this.spaltenToolStripMenuItem.Name = "spaltenToolStripMenuItem";
            this.spaltenToolStripMenuItem.Size = new Size(172, 22);
            this.spaltenToolStripMenuItem.Text = "Spalten...";
            this.spaltenToolStripMenuItem.Click += new EventHandler(this.spaltenToolStripMenuItem_Click);
            // toolStripSeparator1
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(169, 6);
            // sendeAnWebToolStripMenuItem
            this.sendeAnWebToolStripMenuItem.Enabled = false;
            this.sendeAnWebToolStripMenuItem.Image = Properties.Resources.world;
            this.sendeAnWebToolStripMenuItem.Name = "sendeAnWebToolStripMenuItem";
            this.sendeAnWebToolStripMenuItem.Size = new Size(172, 22);
            this.sendeAnWebToolStripMenuItem.Text = "Sende an Web";
            this.sendeAnWebToolStripMenuItem.Click += new EventHandler(this.sendeAnWebToolStripMenuItem_Click);
            // inZwischenablageToolStripMenuItem
            this.inZwischenablageToolStripMenuItem.Image = Properties.Resources.briefcase;
            this.inZwischenablageToolStripMenuItem.Name = "inZwischenablageToolStripMenuItem";
            this.inZwischenablageToolStripMenuItem.Size = new Size(172, 22);
            this.inZwischenablageToolStripMenuItem.Text = "In Zwischenablage";
            this.inZwischenablageToolStripMenuItem.Click += new EventHandler(this.inZwischenablageToolStripMenuItem_Click);
            // DummyListBase
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.ClientSize = new Size(840, 331);
            this.ContextMenuStrip = this.contextMenu;
            this.Controls.Add(this.listView1);
            this.HideOnClose = true;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Padding = new Padding(0, 3, 0, 3);
            this.ShowHint = DockState.DockTopAutoHide;
            this.Load += new EventHandler(this.DummyListBase_Load);
            this.contextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
