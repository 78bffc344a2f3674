/*
 * Shows GPS-mic units as grouped rows in a dockable list window and sends position queries and
 * panic resets for the selected unit as text lines on a shared stream. Rows come from Add or, on
 * load, from an XML file named after the window title; column widths come from a CSV file, also
 * matched by title. Each row's Tag holds its Mic, and SetPanic, UpdateLastContactTime and the
 * timer find rows by comparing Mic.Identifier with a uid. Subitem positions are fixed: 1 UID, 2
 * name, 3 last contact, 4 contact reason, 5 colour, 6 UID again.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;
using Helper;
using System.IO;
using Gu = GeoUtility;
using log4net;
using System.Threading;
using ExtensionMethods;
using System.Web;
using System.Xml.Serialization;
using Demo;
using AccessControl;
using Operator.Properties;
using GMap.NET.WindowsForms;
using GMap.NET.WindowsForms.Markers;
using GMap.NET.WindowsForms.ToolTips;
using GMap.NET;
using System.Drawing;

namespace Operator
{
    public class DummyMicEinheitenList : ToolWindow
    {
        private readonly ILog logger;
        /// <summary>
        /// One flag per visible column, excluding the two hidden columns; the mask from the column
        /// dialog is stored here.
        /// </summary>
        private bool[] _visibleColumns;
        /// <summary>
        /// Restore widths for the five designer columns, by index; -2 lets WinForms size the column
        /// to its header.
        /// </summary>
        private int[] _ColumnWidthDefault;
        public DummyMapWindow _mapWin;

        private System.ComponentModel.IContainer components;
        private PrintableListView.PrintableListView listView1;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ToolStripMenuItem spaltenToolStripMenuItem;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.ToolStripMenuItem abToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aktuellerStandortToolStripMenuItem;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStripMenuItem springeZuEinheitToolStripMenuItem;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ToolStripMenuItem panicResetToolStripMenuItem;

        public Stream GpsStream { get; set; }

        /// <summary>
        /// Maps a uid to the back colour its row had before SetPanic turned it red.
        /// </summary>
        Dictionary<string, Color> _bgColors = new Dictionary<string, Color>();

        public DummyMicEinheitenList()
        {
            InitializeComponent();
            this.logger = LogManager.GetLogger(typeof(DummyMicEinheitenList));
            // The two hidden columns are added after InitializeComponent, so they sit at indices 5
            // and 6, behind the five designer columns.
            listView1.Columns.Add("Farbe_hidden", 0);
            listView1.Columns.Add("Nr_hidden", 0);
            // With 7 columns this gives 5 flags.
            _visibleColumns = new bool[listView1.Columns.Count - 2]; //remove hidden columns
            _ColumnWidthDefault = new int[] { 21, 80, 140, 87, -2 };
        }

        private void DummyMicEinheitenList_Load(object sender, EventArgs e)
        {
            AdujustColWidth();
            string serializeFile = GetSerializeFilePath();
            // Stehen die Einheiten aus data.db4o schon in der Liste, ersetzen sie die gespeicherte.
            if (File.Exists(serializeFile) && listView1.Items.Count == 0)
            {
                logger.InfoFormat("Loading MicEinheiten list {0}", serializeFile);
                // The loaded rows carry only text, so the loop below rebuilds each Tag from the
                // UID and name subitems.
                InventoryManager.XMLSerialization list = new InventoryManager.XMLSerialization(listView1);
                list.FillList(serializeFile);
                foreach (ListViewItem item in listView1.Items)
                {
                    item.Tag = new Mic { Identifier = item.SubItems[1].Text, Name = item.SubItems[2].Text };
                    item.ImageIndex = 0;
                    // A row from the saved file only gets its colour back when it holds at least
                    // seven subitems and the last one is non-empty; the colour sits in the
                    // second-to-last subitem.
                    if (item.SubItems.Count >= 7 && item.SubItems[item.SubItems.Count - 1].Text != "")
                    {
                        string hex = item.SubItems[item.SubItems.Count - 2].Text;
                        Color c = Helper.Utils.HexToColor(hex);
                        item.BackColor = c;
                        item.ForeColor = Helper.Utils.GetReadableForeColor(c);
                    }
                } 
            }

            if (!Globals.IsProVersion())
            {
                listView1.InitBackgroundText = "Gps-Mic Funktionalität ist nur in der Pro-Version möglich";
            }

        }

        /// <summary>
        /// Reads colwidth.csv and applies the widths from the last line whose first field equals
        /// the window title. For "GPS-Mic Einheiten;21;80;140;87;61;" the split gives 7 fields, so
        /// i runs from 1 to 5 and columns 0 to 4 get 21, 80, 140, 87 and 61; the final field and
        /// the hidden columns are skipped. Any exception, such as a non-numeric field, is logged,
        /// and widths set before it stay.
        /// </summary>
        private void AdujustColWidth()
        {
            try
            {
                string dir = Globals.GetUserDataPath();
                string path = Path.Combine(dir, "colwidth.csv");
                if (File.Exists(path))
                {
                    string line = "";
                    string current;
                    using (StreamReader f = new StreamReader(path))
                    {
                        while ((current = f.ReadLine()) != null)
                        {
                            if (current.Contains(";"))
                            {
                                string tab = current.Substring(0, current.IndexOf(";"));
                                // No break here, so a later line with the same title overrides an
                                // earlier one.
                                if (tab == this.Text)
                                {
                                    line = current;
                                }
                            }
                        }
                    }
                    if (line.Contains(";"))
                    {
                        string[] numbers = line.Split(';');
                        int i = 1;
                        foreach (ColumnHeader header in GetListView().Columns)
                        {
                            if (i < numbers.Length - 1)
                            {
                                header.Width = Convert.ToInt32(numbers[i]);
                            }
                            i++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
                logger.Debug(ex.StackTrace);
            }
        }

        /// <summary>
        /// Text and TabText are both set; Text also selects the serialize file and the width line
        /// in colwidth.csv.
        /// </summary>
        public void SetTitle(string s)
        {
            this.Text = s;
            this.TabText = s;
        }

        /// <summary>
        /// Builds a 7-subitem row in the same layout FillList reads back in Load, so the colour
        /// lands in subitem 5 and the UID in subitem 6. The row joins the group named m.GroupName,
        /// which is created the first time that name appears.
        /// </summary>
        public void Add(Mic m)
        {
            // Die Zeile der Einheit aus der gespeicherten Liste weicht der aus data.db4o.
            foreach (ListViewItem old in listView1.Items)
            {
                // Only the first row with this identifier is removed, so an identifier never
                // appears twice after Add.
                if ((old.Tag as Mic).Identifier == m.Identifier)
                {
                    listView1.Items.Remove(old);
                    break;
                }
            }
            ListViewItem listItem = new ListViewItem("");
            listItem.Tag = m;
            listItem.SubItems.Add(m.Identifier);
            listItem.SubItems.Add(m.Name);
            listItem.SubItems.Add("");
            listItem.SubItems.Add("");

            if (!m.BgColor.IsEmpty)
            {
                Color color = m.BgColor;
                listItem.BackColor = color;
                listItem.ForeColor = Helper.Utils.GetReadableForeColor(color);
                listItem.SubItems.Add(Helper.Utils.ColorToHex(color));
            }
            else
                listItem.SubItems.Add("White");
            listItem.SubItems.Add(m.Identifier);
            listItem.ImageIndex = 0;

            bool found = false;

            foreach (ListViewGroup grp in listView1.Groups)
            {
                if (grp.Name == m.GroupName)
                {
                    found = true;
                    break;
                }
            }

            if (!found)
            {
                ListViewGroup grp = listView1.Groups.Add(m.GroupName, m.GroupName);
                listView1.Items.Add(listItem);
                grp.Items.Add(listItem);
            }
            else
            {
                listView1.Items.Add(listItem);
                listView1.Groups[m.GroupName].Items.Add(listItem);
            }

            // Count - 3 is index 4, the last visible column, which is resized to its header after
            // each add.
            listView1.Columns[listView1.Columns.Count - 3].Width = -2;
        }

        public string GetSerializeFilePath()
        {
            return string.Format(Path.Combine(Globals.GetUserDataPath(), GetSerializeFileName()));
        }

        public string GetSerializeFileName()
        {
            // The title goes into the name, so windows with different titles keep separate files.
            return string.Format("gpseinheitenlist-{0}.xml", this.Text);
        }

        public ListView GetListView()
        {
            return listView1;
        }

        private void listView1_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (listView1.Items.Count > 0)
            {
                Sorter sorter = new Sorter();
                sorter.col = e.Column;

                // The assignment inside the condition stores in bAscending whether the list was
                // ascending before the click, then Sorting is flipped; each click on a header
                // alternates the direction.
                if (sorter.bAscending = listView1.Sorting == SortOrder.Ascending)
                    listView1.Sorting = SortOrder.Descending;
                else // Ascending 
                    listView1.Sorting = SortOrder.Ascending;
                listView1.ListViewItemSorter = sorter;
            }
        }

        /// <summary>
        /// Mask index i maps directly to column i. Hidden columns get width 0; a visible column
        /// that is at 0 gets its default width back, while one already wider keeps its width. The
        /// mask must not be longer than _ColumnWidthDefault, which has five entries.
        /// </summary>
        public void SetHiddenColumns(bool[] mask)
        {
            _visibleColumns = mask;
            for (int i = 0; i < _visibleColumns.Length; i++)
            {
                if (!_visibleColumns[i])
                {
                    listView1.Columns[i].Width = 0;
                }
                else
                {
                    if (listView1.Columns[i].Width == 0)
                        listView1.Columns[i].Width = _ColumnWidthDefault[i];
                }
            }
        }
        private void spaltenToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            ColHider dlg = new ColHider("GPS-Mic Einheiten Liste", listView1.Columns, 2);
            if (DialogResult.OK == dlg.ShowDialog())
            {
                this.SetHiddenColumns(dlg.GetMask());
            }
        }

        public void ClearItems()
        {
            listView1.Items.Clear();
        }

        /// <summary>
        /// Joins the text of visible columns 1 to 4 with commas and skips column 0 and zero-width
        /// columns. A comma follows every written field except index 4, so with column 4 hidden,
        /// "A1,Unit" becomes "A1,Unit,".
        /// </summary>
        private string ListViewItemToString(ListViewItem lvi)
        {
            StringBuilder sb = new StringBuilder();
            const char FLDSEP = ',';
            for (int i = 1; i < _visibleColumns.Length; i++)
            {
                if (listView1.Columns[i].Width > 0)
                {
                    sb.Append(lvi.SubItems[i].Text);
                    if (i < _visibleColumns.Length - 1)
                    {
                        sb.Append(FLDSEP);
                    }
                }
            }
            return sb.ToString();
        }


        public void EnableGridLines(bool b)
        {
        }

        /// <summary>
        /// Abfrage needs a selection. Panic reset is offered only when the first selected row is
        /// red, the colour SetPanic uses.
        /// </summary>
        private void contextMenu_Opening(object sender, CancelEventArgs e)
        {
            abToolStripMenuItem.Enabled = listView1.SelectedItems.Count > 0;
            bool panic = false;

            if (listView1.SelectedItems.Count > 0)
            {
                ListViewItem listItem = listView1.SelectedItems[0];
                panic = listItem.BackColor == Color.Red;

            }
            panicResetToolStripMenuItem.Enabled = panic;
        }

        private void aktuellerStandortToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count > 0)
            {
                ListViewItem listItem = listView1.SelectedItems[0];

                if (listItem.Tag is Mic)
                {
                    Mic m = listItem.Tag as Mic;
                    if (GpsStream != null)
                    {
                        // The request is one line ending in CRLF that carries the unit's UID.
                        string GpsAbfrage = string.Format("<!--!GETPOS;UID={0}-->\r\n", m.Identifier);
                        // The writer is flushed but not disposed; disposing a StreamWriter would
                        // also close GpsStream.
                        StreamWriter sw = new StreamWriter(GpsStream);
                        sw.Write(GpsAbfrage);
                        sw.Flush();

                    }
                    else
                    {
                        MessageBox.Show("Keine Verbindung");
                    }
                }
            }
        }

        /// <summary>
        /// Marks the first row with this uid as panicking, with a red background and icon 1, or
        /// restores it. The original colour is saved only on the first panic, so a repeated panic
        /// does not store red as the colour to restore.
        /// </summary>
        public void SetPanic(string uid, bool panic)
        {
            foreach (ListViewItem item in listView1.Items)
            {
                if ((item.Tag as Mic).Identifier == uid)
                {
                    if (panic)
                    {
                        if (!_bgColors.ContainsKey(uid))
                        {
                            _bgColors.Add(uid, item.BackColor);
                        }
                        item.BackColor = Color.Red;
                        item.ImageIndex = 1;
                    }
                    else
                    {
                        Color c = Color.White;
                        // On reset the saved colour is read but not removed from _bgColors, so the
                        // first saved colour is used for every later restore.
                        _bgColors.TryGetValue(uid, out c);
                        item.BackColor = c;
                        item.ImageIndex = 0;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Sets the contact time to now and writes the reason into column 4. The next timer tick
        /// rewrites column 3 from this time.
        /// </summary>
        public void UpdateLastContactTime(string uid, string reason)
        {
            foreach (ListViewItem item in listView1.Items)
            {
                Mic m = item.Tag as Mic;
                if (m.Identifier == uid)
                {
                    m.LastContact = DateTime.Now;
                    item.SubItems[3].Text = "< 1 Minute";
                    item.SubItems[4].Text = reason;
                    break;
                }
            }
        }

        /// <summary>
        /// Runs every 10 seconds, from the designer's interval of 10000 ms, and refreshes column 3
        /// for each unit with a contact time. Units never contacted keep their text unchanged.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            foreach (ListViewItem item in listView1.Items)
            {
                Mic m = item.Tag as Mic;
                if (m.LastContact != default(DateTime))
                {
                    TimeSpan t = DateTime.Now.Subtract(m.LastContact);
                    string text = "vor " + t.ConvertToReadable();

                    // Contacts less than a minute old would read "vor 0 Minuten", so they keep the
                    // same "< 1 Minute" text that UpdateLastContactTime writes.
                    if (text == "vor 0 Minuten")
                    {
                        text = "< 1 Minute";
                    }
                    item.SubItems[3].Text = text;
                }
            }
        }

        private void springeZuEinheitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count > 0)
            {
                ListViewItem listItem = listView1.SelectedItems[0];

                if (listItem.Tag is Mic)
                {
                    Mic m = listItem.Tag as Mic;
                    // The map window is docked and shown first when it is hidden or not yet
                    // initialised, so the jump has a visible map.
                    if (!_mapWin.IsInitialized() || _mapWin.IsHidden)
                    {
                        _mapWin.Show(DockPanel);
                    }

                    // The marker is found by the unit's name, not by its UID.
                    _mapWin.JumpToMarker(m.Name,true);
                }
            }
        }

        /// <summary>
        /// After the user confirms, sends a panic-reset line for the selected unit. The row stays
        /// red here; it changes only when SetPanic is called with false.
        /// </summary>
        private void panicResetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count > 0)
            {
                ListViewItem listItem = listView1.SelectedItems[0];
                if (listItem.Tag is Mic)
                {
                    Mic m = listItem.Tag as Mic;
                    if (DialogResult.Yes == MessageBox.Show(string.Format("Soll der Panicmodus für {0} wirklich zurückgesetzt werden?", m.Name), "Panicmodus zurücksetzen", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        if (GpsStream != null)
                        {
                            string msg = string.Format("<!--!RSTPANIC;UID={0}-->\r\n", m.Identifier);
                            StreamWriter sw = new StreamWriter(GpsStream);
                            sw.Write(msg);
                            sw.Flush();
                        }
                        else
                        {
                            MessageBox.Show("Keine Verbindung");
                        }
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the five visible columns, the icon list, the context menu and the 10-second
        /// timer, and wires their events; image 0 marks a normal unit and image 1 a panicking one.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DummyMicEinheitenList));
            this.listView1 = new PrintableListView.PrintableListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.abToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aktuellerStandortToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.springeZuEinheitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panicResetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.spaltenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.contextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.AllowColumnReorder = true;
            this.listView1.AutoArrange = false;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader7,
            this.columnHeader8,
            this.columnHeader2,
            this.columnHeader3});
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.FitToPage = false;
            this.listView1.FullRowSelect = true;
            this.listView1.HideSelection = false;
            this.listView1.InitBackgroundText = null;
            this.listView1.Location = new System.Drawing.Point(0, 3);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(337, 370);
            this.listView1.SmallImageList = this.imageList1;
            this.listView1.TabIndex = 0;
            this.listView1.Title = "";
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView1_ColumnClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "";
            this.columnHeader1.Width = 21;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "UID";
            this.columnHeader7.Width = 80;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "Bezeichnung";
            this.columnHeader8.Width = 140;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Letzter Kontakt";
            this.columnHeader2.Width = 87;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Letzte Kontaktart";
            this.columnHeader3.Width = 61;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "user.png");
            this.imageList1.Images.SetKeyName(1, "user_red.png");
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.abToolStripMenuItem,
            this.springeZuEinheitToolStripMenuItem,
            this.panicResetToolStripMenuItem,
            this.spaltenToolStripMenuItem});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new System.Drawing.Size(212, 92);
            this.contextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenu_Opening);
            // 
            // abToolStripMenuItem
            // 
            this.abToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aktuellerStandortToolStripMenuItem});
            this.abToolStripMenuItem.Image = global::Operator.Properties.Resources.ipod_cast;
            this.abToolStripMenuItem.Name = "abToolStripMenuItem";
            this.abToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.abToolStripMenuItem.Text = "Abfrage";
            // 
            // aktuellerStandortToolStripMenuItem
            // 
            this.aktuellerStandortToolStripMenuItem.Image = global::Operator.Properties.Resources.flag_red;
            this.aktuellerStandortToolStripMenuItem.Name = "aktuellerStandortToolStripMenuItem";
            this.aktuellerStandortToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
            this.aktuellerStandortToolStripMenuItem.Text = "aktueller Standort";
            this.aktuellerStandortToolStripMenuItem.Click += new System.EventHandler(this.aktuellerStandortToolStripMenuItem_Click);
            // 
            // springeZuEinheitToolStripMenuItem
            // 
            this.springeZuEinheitToolStripMenuItem.Image = global::Operator.Properties.Resources.arrow_right;
            this.springeZuEinheitToolStripMenuItem.Name = "springeZuEinheitToolStripMenuItem";
            this.springeZuEinheitToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.springeZuEinheitToolStripMenuItem.Text = "Springe zu Einheit";
            this.springeZuEinheitToolStripMenuItem.Click += new System.EventHandler(this.springeZuEinheitToolStripMenuItem_Click);
            // 
            // panicResetToolStripMenuItem
            // 
            this.panicResetToolStripMenuItem.Image = global::Operator.Properties.Resources.arrow_undo;
            this.panicResetToolStripMenuItem.Name = "panicResetToolStripMenuItem";
            this.panicResetToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.panicResetToolStripMenuItem.Text = "Panikmodus zurücksetzen";
            this.panicResetToolStripMenuItem.Click += new System.EventHandler(this.panicResetToolStripMenuItem_Click);
            // 
            // spaltenToolStripMenuItem
            // 
            this.spaltenToolStripMenuItem.Image = global::Operator.Properties.Resources.ok;
            this.spaltenToolStripMenuItem.Name = "spaltenToolStripMenuItem";
            this.spaltenToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.spaltenToolStripMenuItem.Text = "Spalten...";
            this.spaltenToolStripMenuItem.Click += new System.EventHandler(this.spaltenToolStripMenuItem_Click_1);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 10000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // DummyMicEinheitenList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(337, 376);
            this.ContextMenuStrip = this.contextMenu;
            this.Controls.Add(this.listView1);
            this.HideOnClose = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DummyMicEinheitenList";
            this.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.ShowHint = WeifenLuo.WinFormsUI.Docking.DockState.DockTopAutoHide;
            this.TabText = "GPS-Mic Einheiten";
            this.Text = "GPS-Mic Einheiten";
            this.Load += new System.EventHandler(this.DummyMicEinheitenList_Load);
            this.contextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
