/*
 * Shows incoming TETRA messages as rows in a dockable list window, which can colour them, filter
 * them, save and reload them, and pass them on to a web sender and a map. On load, rows are
 * restored from an XML file whose name comes from the window title, and settings decide where new
 * rows go and whether unknown senders are dropped. Add builds each row with a fixed subitem layout
 * that the click, map, export and colour-restore code all read back by index. The property window,
 * map window and sender dictionary are assigned from outside and are read when the user clicks or
 * when a position arrives.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using log4net;
using WeifenLuo.WinFormsUI.Docking;
using Helper;
using System.Data;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Text;
using System.Linq;
using ExtensionMethods;

namespace Operator
{
    public class DummyTetraList : ToolWindow
    {
        /// <summary>
        /// Logger for column-width and map problems; it is set in the constructor.
        /// </summary>
        private readonly ILog logger;
        #region Props
        /// <summary>
        /// Stored by SetOrte; no code here reads it.
        /// </summary>
        public List<String> Ortsnamen { get; set; }
        /// <summary>
        /// One flag per designer column (seven), excluding the hidden colour column; the
        /// copy-to-clipboard code uses its length as the column bound.
        /// </summary>
        private bool[] _visibleColumns;
        /// <summary>
        /// Widths used to bring back a column that SetHiddenColumns finds at width 0, indexed like
        /// the designer columns.
        /// </summary>
        private readonly int[] _ColumnWidthDefault;
        public WebSender WebSenderInstance { protected get; set; }
        private Regex _regexFilter;
        private Boolean _bMatchAll;
        /// <summary>
        /// True puts new rows at index 0 and scrolls to the top; false appends them at the end.
        /// </summary>
        private bool _insertAtTop = true;
        /// <summary>
        /// When true, Add drops messages whose sender has no matching Demo.Tetra entry.
        /// </summary>
        private bool _onlyFromData = false;
        /// <summary>
        /// When true, new rows are added without scrolling the list to them; the ScrollLock key and
        /// DisableScrolling toggle it.
        /// </summary>
        private bool _noScroll = false;
        public DummyPropertyWindow _propWin;
        public DummyMapWindow _mapWin;

        #endregion
        
        #region MainMethods
        /// <summary>
        /// Adds a zero-width column after the seven designer columns, so it gets index 7, the
        /// position where Add stores the colour hex. _visibleColumns is sized to the columns before
        /// it.
        /// </summary>
        public DummyTetraList()
        {
          InitializeComponent();
          logger = log4net.LogManager.GetLogger(typeof(DummyTetraList));
          this.listView1.Columns.Add("Farbe_hidden", 0);
          _visibleColumns = new bool[this.listView1.Columns.Count - 1];
          _ColumnWidthDefault = new int[] { 21, 70, 70, 70, 70, 70, 150 };
        }

        /// <summary>
        /// Maps the raw sender ID (the last subitem of a row) to its radio entry; the click handler
        /// uses it to choose what the property window shows.
        /// </summary>
        public Dictionary<String, Demo.Tetra> tetradict;

        /// <summary>
        /// Runs once when the window loads, so the title must already be set by then: it decides
        /// both the saved-list file and the colwidth.csv line that are used. The settings are
        /// applied after the rows are restored, and empty setting values leave the field defaults
        /// in place.
        /// </summary>
        private void DummyTetraList_Load(object sender, EventArgs e)
        {
          AdujustColWidth();
          string p = GetSerializeFilePath();
          if (File.Exists(p))
          {
            logger.InfoFormat("Loading Tetra list {0}", p);
            InventoryManager.XMLSerialization x = new InventoryManager.XMLSerialization(this.listView1);
            x.FillList(p);
            // set color
            foreach (ListViewItem item in listView1.Items)
            {
              item.ImageIndex = 0;
              // The second-to-last subitem is read as the stored row colour in hex (the last is the
              // raw sender). Rows with fewer than nine subitems or an empty value keep the default
              // colours.
              if (item.SubItems.Count >= 9 && item.SubItems[item.SubItems.Count-2].Text != "")
              {
                string hex = item.SubItems[item.SubItems.Count-2].Text;
                Color col = Utils.HexToColor(hex);
                item.BackColor = col;
                item.ForeColor = Utils.GetReadableForeColor(col);
              }
            }
          }
          // check for Web TETRA settings
          bool b = Globals.Config.Settings["Web"]["Tetra"].boolValue;
          toolStripSeparator1.Visible = b;
          sendeAnWebToolStripMenuItem.Visible = b;
          // The InsertAtTop setting overrides the default of true only when the setting has a
          // value.
          if (Globals.Config.Settings["Lists"]["InsertAtTop"].Value != string.Empty)
          {
            _insertAtTop = Globals.Config.Settings["Lists"]["InsertAtTop"].boolValue;
          }
          if (Globals.Config.Settings["Lists"]["TetraOnlyFromData"].Value != string.Empty)
          {
            _onlyFromData = Globals.Config.Settings["Lists"]["TetraOnlyFromData"].boolValue;
          }
          // This is OR-ed in, so either TetraOnlyFromData or HideUnkown can turn on hiding of
          // unknown senders, and neither can turn it off once the other is set.
          if (Globals.Config.Settings["Lists"]["HideUnkown"].Value != string.Empty)
          {
            _onlyFromData |= Globals.Config.Settings["Lists"]["HideUnkown"].boolValue;
          }

          // When rows are appended at the bottom, the restored list scrolls to its last row so
          // that the newest entry is in view.
          if (!_insertAtTop && listView1.Items.Count > 0)
          {
            listView1.Items[listView1.Items.Count - 1].EnsureVisible();
          }
          if (!Globals.IsProVersion())
          {
            listView1.InitBackgroundText = "Tetra-Liste nur in Pro-Version verfügbar.";
          }
        }

        #endregion
        #region Methods
    
        
        /// <summary>
        /// Reads colwidth.csv, where each line is "title;w1;w2;…". The last line whose first field
        /// equals this window's Text wins, and arr[i] sets the width of column i-1. For example,
        /// "Tetra Liste;21;70;70" gives column 0 a width of 21 and column 1 a width of 70. A width
        /// that does not parse throws; the exception is logged and the rest are skipped.
        /// </summary>
        private void AdujustColWidth()
        {
          try
          {
            String ini = Path.Combine(Globals.GetUserDataPath(), "colwidth.csv");
            if (File.Exists(ini))
            {
              String line = "";
              using (StreamReader quelle = new StreamReader(ini))
              {
                string zeile;
                while ((zeile = quelle.ReadLine()) != null)
                {
                  if (zeile.Contains(";") && zeile.Substring(0, zeile.IndexOf(";")).Equals(this.Text))
                    line = zeile;
                }
              }
              if (line.Contains(";"))
              {
                string[] arr = line.Split(';');
                int i = 1;
                foreach (ColumnHeader ch in GetListView().Columns)
                {
                  if (i < arr.Length-1)
                    ch.Width = Convert.ToInt32(arr[i]);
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
    /// Sets both the floating caption and the dock tab text. This also changes the file names
    /// derived from Text.
    /// </summary>
    public void SetTitle(string s)
    {
      this.Text = s;
      this.TabText = s;
    }

	public void SetFilter(Regex r, Boolean bAll)
	{
	  this.SetFilter(r, bAll, "");
	}

	/// <summary>
	/// Stores the regex and the mode that MatchFilter uses; the filter applies only to rows added
	/// later.
	/// </summary>
	public void SetFilter(Regex r, Boolean bAll, String channel)
	{
	  _regexFilter = r;
	  _bMatchAll = bAll;
	}

    public void SetTetraDict(Dictionary<string, Demo.Tetra> dict)
    {
      tetradict = dict;
    }

		/// <summary>
		/// Adds the CopyItem result of each source row that passes the filter, reading the sender
		/// from the row's last subitem, so the source rows must use the same layout as Add.
		/// </summary>
		public void SetItems(ListView.ListViewItemCollection collection)
		{
			foreach (ListViewItem item in collection)
			{
				string nr = item.SubItems[item.SubItems.Count - 1].Text;
			  if (!MatchFilter(nr))
				{
					listView1.Items.Add(item.CopyItem());
				}
			}
		}

	/// <summary>
	/// Only rows already in the list get the new size; rows added later keep the list's own font.
	/// </summary>
	public void SetFontSize(float em)
	{
		foreach (ListViewItem item in this.GetListView().Items)
		{
			item.Font = new Font(item.Font.Name, em);
		}
	}
		
		/// <summary>
		/// A true result means the row is dropped. With no filter or an empty sender, the row is
		/// always kept. In normal mode, senders that match the regex are dropped. With _bMatchAll
		/// set, only matching senders are kept. For example, with the pattern "^123" and _bMatchAll
		/// set, "12345" is kept and "999" is dropped.
		/// </summary>
		bool MatchFilter(string nr)
		{
			if (nr == string.Empty || _regexFilter == null)
			{
				return false;
			}

			Match m = _regexFilter.Match(nr);
			if (_bMatchAll)
			{
				return ! m.Success;
			}

			return m.Success;
		}
		
		bool MatchFilter(DataTetra t)
		{
			return MatchFilter(t.Sender);
		}

		public void SetOrte(List<String> ortsnamen)
		{
			Ortsnamen = ortsnamen;
		}

    public void Add(DataTetra t)
    {
      this.Add(t, null);
    }

    /// <summary>
    /// Builds a nine-subitem row: 0 empty (the icon), 1 date, 2 time, 3 protocol, 4 sender display,
    /// 5 receiver, 6 text, 7 colour hex or "White", 8 raw sender. Nothing is added outside the Pro
    /// version. The Tag is false for unknown senders and the Demo.Tetra for known ones.
    /// </summary>
    public void Add(DataTetra t, Demo.Tetra fug)
    {
      if (!Globals.IsProVersion())
        return;
      // Unknown senders are left out when the list shows only those from the data.
      if (!MatchFilter(t) && !(_onlyFromData && fug == null))
      {
        ListViewItem lvi = new ListViewItem("");
        lvi.Tag = false;
        lvi.SubItems.Add(t.Time.ToShortDateString());
        lvi.SubItems.Add(t.Time.ToString("HH:mm:ss"));
        lvi.SubItems.Add(t.Protocol);
        if (fug == null)
        {
          lvi.SubItems.Add(t.Sender);
        }
        else
        {
          // Known senders are shown as "Bezeichnung (ID)", and the name is also written back onto
          // the message object.
          lvi.SubItems.Add(String.Format("{0} ({1})", fug.Bezeichnung, t.Sender));
          t.Name = fug.Bezeichnung;
          lvi.Tag = fug;
        }
        lvi.SubItems.Add(t.Receiver);
        lvi.SubItems.Add(t.Text);

        // Farbe einfügen
        if (fug != null && !fug.BgColor.IsEmpty)
        {
          Color col = fug.BgColor;
          lvi.BackColor = col;
          lvi.ForeColor = Utils.GetReadableForeColor(col);
          lvi.SubItems.Add(Utils.ColorToHex(col)); // colHidden!!
        }
        else // not found
        {
          // The colour-restore code at load treats this value as a hex colour, so rows from
          // unknown senders are coloured through Utils.HexToColor("White").
          lvi.SubItems.Add("White");
        }
        lvi.SubItems.Add(t.Sender);
        lvi.ImageIndex = 0;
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
        // Each new row goes to the web sender, and a row with a position also goes to the map when
        // automatic map display is on.
        SendToWeb(lvi);
        if (t.Coordinate != null && Globals.Config.Settings["Map"]["Auto"].boolValue)
        {
          ShowInMap(t.Coordinate, fug != null ? fug.Bezeichnung : t.Sender, fug);
        }
      }
    }

        /// <summary>
        /// Does nothing until a WebSender has been assigned.
        /// </summary>
        private void SendToWeb(ListViewItem lvi)
        {
          if (WebSenderInstance != null)
            WebSenderInstance.Send(ref lvi);
        }

        /// <summary>
        /// Combines the user data folder with a name built from the title, so windows with
        /// different titles keep separate saved lists.
        /// </summary>
        public string GetSerializeFilePath()
        {
            return String.Format(Path.Combine(Globals.GetUserDataPath(), GetSerializeFileName()));
        }

        public string GetSerializeFileName()
        {
            return String.Format("tetralist-{0}.xml", Text);
        }

		#endregion

        #region Eventhandling
        private void entfernenToolStripMenuItem_Click(object sender, EventArgs e)
        {
          DelSelItem();
        }
        
        /// <summary>
        /// Delete removes the selection, and Ctrl+A selects every row and focuses the list.
        /// </summary>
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
            listView1.Select();
          }
          // ScrollLock toggles _noScroll only after the user confirms; answering No leaves the
          // state as it was.
          if (e.KeyValue == (int)Keys.Scroll)
          { // scroll lock for scroll in/off
            string jumpTarget = _insertAtTop ? "Listenanfang" : "Listenende";
            if (!_noScroll)
            {
              string message = "Es wurde die Rollen (ScrollLock) - Taste gedrückt was dazu führt, dass nicht bei einem eingehenden Telegramm zum "+jumpTarget+" gesprungen wird. Die Funktion kann über dieselbe Taste wieder deaktiviert werden.\nSoll diese Funktion jetzt aktiviert werden?";
              if (DialogResult.Yes == MessageBox.Show(message,"Rollen-Taste?", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
              {
                _noScroll = true;
              }
            }
            else
            {
              string message = "Es wurde die Rollen (ScrollLock) - Taste gedrückt was dazu führt, dass die Funktion das nicht bei jedem Telegramm zum " + jumpTarget + " gesprungen wird wieder deaktiviert wird. Die Funktion kann über dieselbe Taste wieder aktiviert werden.\nSoll diese Funktion jetzt deaktiviert werden?";
              if (DialogResult.Yes == MessageBox.Show(message, "Rollen-Taste?", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
              {
                _noScroll = false;
              }
            }
          }
        }

        /// <summary>
        /// A single selection gets a yes/no prompt. For several rows, each one is asked about
        /// through a MemoryBox; Cancel stops the loop and leaves the remaining rows in place.
        /// </summary>
        private void DelSelItem()
        {
          if (listView1.SelectedItems.Count > 0)
          {
            if (listView1.SelectedItems.Count == 1)
            {
              if (DialogResult.Yes == MessageBox.Show("Soll der Eintrag wirklich gelöscht werden?", "Löschen", MessageBoxButtons.YesNo))
              {
                listView1.Items.Remove(listView1.SelectedItems[0]);
              }
            }
            else
            {
              Demo.MemoryBox mb = new Demo.MemoryBox();
              foreach (ListViewItem item in listView1.SelectedItems)
              {
                string msg = String.Format("Sollen der Eintrag vom {0} um {1} Uhr wirklich gelöscht werden?", item.SubItems[1].Text, item.SubItems[2].Text);
                var result = mb.ShowMemoryDialog(msg, "Löschen");
                if (result == Demo.MemoryBoxResult.Cancel)
                {
                  break;
                }
                if (result == Demo.MemoryBoxResult.Yes || result == Demo.MemoryBoxResult.YesToAll)
                {
                  listView1.Items.Remove(item);
                }
              }
            }
          }
        }

        public ListView GetListView()
        {
          return this.listView1;
        }
        
        /// <summary>
        /// If the list is ascending, the sorter gets bAscending true and the list switches to
        /// descending; otherwise the list switches to ascending. Clicks on an empty list do
        /// nothing.
        /// </summary>
        private void listView1_ColumnClick(object sender, ColumnClickEventArgs e)
        {
          if (this.listView1.Items.Count > 0)
          {
            var srt = new Sorter();
            srt.col = e.Column;
                
            if (srt.bAscending = this.listView1.Sorting == SortOrder.Ascending)
            {
              this.listView1.Sorting = SortOrder.Descending;
            }
            else
            {
              this.listView1.Sorting = SortOrder.Ascending;
            }
            this.listView1.ListViewItemSorter = srt;
          }
        }
        
        /// <summary>
        /// Hidden columns get width 0. A shown column is restored to its default width only if it
        /// is currently 0, so widths the user has changed are kept. The mask indexes the seven
        /// default widths, so it can hold at most seven entries.
        /// </summary>
        public void SetHiddenColumns(bool[] mask)
        {
          this._visibleColumns = mask;
          for (int i = 0; i < this._visibleColumns.Length; i++)
          {
            if (!this._visibleColumns[i])
            {
              this.listView1.Columns[i].Width = 0;
            }
            else
            {
              if (this.listView1.Columns[i].Width == 0)
              {
                this.listView1.Columns[i].Width = _ColumnWidthDefault[i];
              }
            }
          }
        }
        
        private void spaltenToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
          var ch = new ColHider("TETRA Liste", this.listView1.Columns);
          if (DialogResult.OK == ch.ShowDialog())
          {
            this.SetHiddenColumns(ch.GetMask());
          }
        }
        
        /// <summary>
        /// "Show in map" is offered only when the first selected row's type column (subitem 3)
        /// contains "Position". Sending to the web needs the Web/Active setting and a selection.
        /// </summary>
        private void contextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
          entfernenToolStripMenuItem.Enabled = listView1.SelectedItems.Count > 0;
          bool web = Globals.Config.Settings["Web"]["Active"].boolValue;
          sendeAnWebToolStripMenuItem.Enabled = web && listView1.SelectedItems.Count > 0;
          inZwischenablageToolStripMenuItem.Enabled = listView1.Items.Count > 0 && listView1.SelectedItems.Count > 0;
          bool vis = false;
          if (listView1.SelectedItems.Count > 0)
          {
            var selItem = listView1.SelectedItems[0];
            vis = selItem.SubItems[3].Text.Contains("Position");
          }
          zeigeInKarteToolStripMenuItem.Enabled = vis;
        }

        public void ClearItems()
        {
          listView1.Items.Clear();
        }

        private void sendeAnWebToolStripMenuItem_Click(object sender, EventArgs e)
        {
          if (listView1.SelectedItems.Count > 0)
          {
            foreach (ListViewItem item in listView1.SelectedItems)
            {
              SendToWeb(item);
            }
          }
        }

        public void SendAllItemsToWeb()
        {
          foreach (ListViewItem item in listView1.Items)
          {
            SendToWeb(item);
          }
        }

        /// <summary>
        /// Copies the selected rows, or all rows if none are selected, one line per row. The
        /// confirmation appears only when there was text to copy.
        /// </summary>
        private void inZwischenablageToolStripMenuItem_Click(object sender, EventArgs e)
        {
          var sb = new StringBuilder();
          if (listView1.SelectedItems.Count > 0)
          {
            foreach (ListViewItem item in listView1.SelectedItems)
            {
              sb.AppendLine(ListViewItemToString(item));
            }
          }
          else
          {
            foreach (ListViewItem item in listView1.Items)
            {
              sb.AppendLine(ListViewItemToString(item));
            }
          }
          string result = sb.ToString();
          if (result != string.Empty)
          {
            Clipboard.SetText(result);
            MessageBox.Show("Eintrag wurde in der Zwischenablage gespeichert", "Radio Operator", MessageBoxButtons.OK, MessageBoxIcon.Information);
          }
        }

        /// <summary>
        /// Joins subitems 1 to 6 with commas, skipping columns whose width is 0. With all columns
        /// visible this gives "date,time,type,sender,receiver,text".
        /// </summary>
        private string ListViewItemToString(ListViewItem lvi)
        {
          var sb = new StringBuilder();
          char spalt = ',';
          for (int i = 1; i < _visibleColumns.Length; i++)
          {
            if (listView1.Columns[i].Width > 0)
            {
              sb.Append(lvi.SubItems[i].Text);
              if (i < this._visibleColumns.Length - 1)
              {
                sb.Append(spalt);
              }
            }
          }
          return sb.ToString();
        }

        /// <summary>
        /// A regex whose pattern is empty or whitespace counts as no filter.
        /// </summary>
        public bool HasFilter()
        {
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

        /// <summary>
        /// Also stores the choice in the Gridlines/Tetra setting.
        /// </summary>
        public void EnableGridLines(bool b)
        {
          listView1.GridLines = b;
          Globals.Config.Settings["Gridlines"]["Tetra"].boolValue = b;
          CheckGridLines(b);
        }

        /// <summary>
        /// Reads the position from the message column: it strips the "°N" and "°O" markers and
        /// turns dots into commas before parsing. The sender display and the row Tag go to the map.
        /// </summary>
        private void zeigeInKarteToolStripMenuItem_Click(object sender, EventArgs e)
        {
          if (listView1.SelectedItems.Count > 0)
          {
            var lvi = listView1.SelectedItems[0];
            var coorStr = lvi.SubItems[6].Text.Replace("°N", string.Empty).Replace("°O", string.Empty).Replace(".", ",");
            var name = lvi.SubItems[4].Text;
            GpsCoordinate c = GpsCoordinate.Parse(coorStr);
            ShowInMap(c, name, lvi.Tag);
          }
        }

        /// <summary>
        /// Logs and returns when no map window is set. A hidden or uninitialised map is docked into
        /// this window's panel before the marker is added. The tag is cast with "as", so the false
        /// tag of unknown senders becomes null.
        /// </summary>
        private void ShowInMap(GpsCoordinate coordinate, string name, object tetraFug)
        {
          if (_mapWin == null)
          {
            logger.Error("Map is null");
            return;
          }
          
          if (!_mapWin.IsInitialized() || _mapWin.IsHidden)
          {
            _mapWin.Show(this.DockPanel);
          }
          Demo.Tetra fug = tetraFug as Demo.Tetra;
          _mapWin.AddMarker(coordinate, name, DummyMapWindow.CoordinateType.TetraFug, fug);
        }

        /// <summary>
        /// Looks up the row's raw sender in tetradict. If it is found, the radio entry goes to the
        /// property window. Otherwise the headers and texts of columns 3 to 5 (type, sender,
        /// receiver) are sent. A key that is present but maps to null updates nothing.
        /// </summary>
        private void listView1_Click(object sender, EventArgs e)
        {
          if (listView1.SelectedItems.Count > 0)
          {
            string s = listView1.SelectedItems[0].SubItems[listView1.SelectedItems[0].SubItems.Count - 1].Text;
            Demo.Tetra fug = null;
            if (tetradict != null && tetradict.TryGetValue(s, out fug))
            {
              if (fug != null)
              {
                this._propWin.SetProp(fug);
              }
            }
            else
            {
              List<string> c = new List<string>();
              for (int i = 3; i <= 5; i++)
              {
                ColumnHeader ch = listView1.Columns[i];
                c.Add(ch.Text);
              }
              List<string> t = new List<string>();
              for (int i = 3; i <= 5; i++)
              {
                ListViewItem.ListViewSubItem lsi = listView1.SelectedItems[0].SubItems[i];
                t.Add(lsi.Text);
              }
              this._propWin.SetProp(c, t);
            }
          }
        }
        #endregion

        #region Designer
        private System.ComponentModel.IContainer components;
        private PrintableListView.PrintableListView listView1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ContextMenuStrip contextMenu;
        private ToolStripMenuItem entfernenToolStripMenuItem;
        private ImageList imageList1;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader6;
        private ToolStripMenuItem spaltenToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem sendeAnWebToolStripMenuItem;
        private ToolStripMenuItem inZwischenablageToolStripMenuItem;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader7;
        private ToolStripMenuItem zeigeInKarteToolStripMenuItem;

        /// <summary>
        /// Disposes the designer container, which owns the image list and the context menu.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
          if (disposing && components != null)
          {
            components.Dispose();
          }
          base.Dispose(disposing);
        }

        /// <summary>
        /// Column order here sets the indices 0 to 6 (icon, date, time, type, sender, receiver,
        /// message) that the row layout in Add and all index-based reads depend on.
        /// </summary>
        private void InitializeComponent()
        {
          this.components = new System.ComponentModel.Container();
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DummyTetraList));
          this.listView1 = new PrintableListView.PrintableListView();
          this.columnHeader1 = new ColumnHeader();
          this.columnHeader2 = new ColumnHeader();
          this.columnHeader6 = new ColumnHeader();
          this.columnHeader7 = new ColumnHeader();
          this.columnHeader5 = new ColumnHeader();
          this.columnHeader4 = new ColumnHeader();
          this.columnHeader3 = new ColumnHeader();
          this.imageList1 = new ImageList(this.components);
          this.contextMenu = new ContextMenuStrip(this.components);
          this.entfernenToolStripMenuItem = new ToolStripMenuItem();
          this.spaltenToolStripMenuItem = new ToolStripMenuItem();
          this.toolStripSeparator1 = new ToolStripSeparator();
          this.zeigeInKarteToolStripMenuItem = new ToolStripMenuItem();
          this.sendeAnWebToolStripMenuItem = new ToolStripMenuItem();
          this.inZwischenablageToolStripMenuItem = new ToolStripMenuItem();
          this.contextMenu.SuspendLayout();
          this.SuspendLayout();
          // listView1
          this.listView1.AllowColumnReorder = true;
          this.listView1.AutoArrange = false;
          this.listView1.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader6,
            this.columnHeader7,
            this.columnHeader5,
            this.columnHeader4,
            this.columnHeader3});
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
          // columnHeader1
          this.columnHeader1.Text = "";
          this.columnHeader1.Width = 21;
          // columnHeader2
          this.columnHeader2.Text = "Datum";
          this.columnHeader2.Width = 70;
          // columnHeader6
          this.columnHeader6.Text = "Uhrzeit";
          this.columnHeader6.Width = 70;
          // columnHeader7
          this.columnHeader7.Text = "Typ";
          // columnHeader5
          this.columnHeader5.Text = "Sender";
          this.columnHeader5.Width = 94;
          // columnHeader4
          this.columnHeader4.Text = "Empfänger";
          this.columnHeader4.Width = 94;
          // columnHeader3
          this.columnHeader3.Text = "Meldung";
          this.columnHeader3.Width = 166;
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
            this.zeigeInKarteToolStripMenuItem,
            this.sendeAnWebToolStripMenuItem,
            this.inZwischenablageToolStripMenuItem});
          this.contextMenu.Name = "contextMenu";
          this.contextMenu.Size = new Size(173, 120);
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
          this.spaltenToolStripMenuItem.Click += new EventHandler(this.spaltenToolStripMenuItem_Click_1);
          // toolStripSeparator1
          this.toolStripSeparator1.Name = "toolStripSeparator1";
          this.toolStripSeparator1.Size = new Size(169, 6);
          // zeigeInKarteToolStripMenuItem
          this.zeigeInKarteToolStripMenuItem.Image = Properties.Resources.map1;
          this.zeigeInKarteToolStripMenuItem.Name = "zeigeInKarteToolStripMenuItem";
          this.zeigeInKarteToolStripMenuItem.Size = new Size(172, 22);
          this.zeigeInKarteToolStripMenuItem.Text = "Zeige in &Karte";
          this.zeigeInKarteToolStripMenuItem.Click += new EventHandler(this.zeigeInKarteToolStripMenuItem_Click);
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
          // DummyTetraList
          this.AutoScaleDimensions = new SizeF(6F, 13F);
          this.ClientSize = new Size(840, 331);
          this.ContextMenuStrip = this.contextMenu;
          this.Controls.Add(this.listView1);
          this.HideOnClose = true;
          this.Icon = (Icon)resources.GetObject("$this.Icon");
          this.Name = "DummyTetraList";
          this.Padding = new Padding(0, 3, 0, 3);
          this.ShowHint = DockState.DockTopAutoHide;
          this.TabText = "Tetra Liste";
          this.Text = "Tetra Liste";
          this.Load += new EventHandler(this.DummyTetraList_Load);
          this.contextMenu.ResumeLayout(false);
          this.ResumeLayout(false);
        }
        #endregion
    }
}
