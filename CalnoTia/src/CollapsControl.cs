/*
 * Implements a collapsible block with a clickable title row and a two-column list of description
 * and ID rows, each with an icon. The control starts collapsed at a height that shows only the
 * title and a separator line. Clicking the title label, its panel or the arrow panel toggles
 * between that height and an expanded height computed from the row count. _listviewStatus records
 * the current state and only Open and Close set it. Double-clicking an ID cell offers to open the
 * matching entry in a browser.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace CalnoTia
{
    public partial class CollapsControl : UserControl
    {
        /// <summary>
        /// True after Open and false after Close; panel1_Click and IsOpen read it.
        /// </summary>
        private bool _listviewStatus;

        /// <summary>
        ///     Control, welches aus und einklappbar ist.
        /// </summary>
        public CollapsControl()
        {
            InitializeComponent();
            lblNoItems.Visible = false;
            // Because every block starts collapsed, callers only need to call Open on the blocks
            // they want expanded.
            Close();
        }

        /// <summary>
        ///     Description des Controls
        /// </summary>
        /// <param name="s">Text</param>
        public void SetTitle(string s)
        {
            label1.Text = s;
        }

        /// <summary>
        ///     Control ausklappen
        /// </summary>
        public void Open()
        {
            // Open needs the control to sit in a FlowLayoutPanel, because it scrolls itself into
            // view through a cast of Parent to that type.
            if (listView1.Items.Count > 0)
            {
                lblNoItems.Visible = false;
                // Control gemäß der anzahl an Items ausklappen
                int len = GetLenFromListView();
                Size = new System.Drawing.Size(Width, len);
            }
            else
            {
                lblNoItems.Visible = true;
                // With no rows, the fixed height of 80 is enough to show the white hint label
                // placed at y 60.
                Size = new System.Drawing.Size(Width, 80);
            }

            ((FlowLayoutPanel)Parent).ScrollControlIntoView(this);

            panel1.BackgroundImage = Properties.Resources.arrow_up;
            line.Hide();
            _listviewStatus = true;
        }

        /// <summary>
        ///     Control einklappen
        /// </summary>
        public void Close()
        {
            // A height of 29 ends just below the title row and the one-pixel line at y 27, which
            // hides the list.
            Size = new System.Drawing.Size(Width, 29);
            panel1.BackgroundImage = Properties.Resources.arrow;
            line.Show();
            _listviewStatus = false;
        }

        /// <summary>
        ///     Prüft, ob das Control aus oder eingeklappt ist
        /// </summary>
        /// <returns></returns>
        public bool IsOpen()
        {
            return _listviewStatus;
        }

        /// <summary>
        ///     Panel wurde geklickt. => ein und ausklappen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void panel1_Click(object sender, EventArgs e)
        {
            if (_listviewStatus)
            {
                Close();
            }
            else
            {
                Open();
            }
        }

        /// <summary>
        ///     länge der ListView ermitteln und Listview gemäß der Zeilen ausklappen
        /// </summary>
        /// <returns></returns>
        private int GetLenFromListView()
        {
            // einträge ermitteln
            int entries = listView1.Items.Count;
            // The row count gets one extra slot for the column header, plus 50 pixels for the
            // title and line; for 3 entries this gives 50 + 4 * 16 = 114.
            int totalHeight = 50+(entries+1) * 16;           // Anzahl wird mit 16 multipliziert, für die Höhe jedes einzelnen Eintrags
            // The list height is set here as a side effect, so calling this resizes the list and
            // also returns the height Open gives the control.
            listView1.Height = totalHeight;                 // Total Height entspricht der Anzahl Einträge*Höhe

            return totalHeight;
        }

        /// <summary>
        ///     Einen Eintrag zur ListView hinzufügen
        /// </summary>
        /// <param name="description">Beschreibung des Fehlers</param>
        /// <param name="id">Redmine-Nr</param>
        /// <param name="type">Typ</param>
        public void AddItemToList(string description, string id, ItemTyp type)
        {
            var item = new ListViewItem(description);
            // The ItemTyp value is used directly as the index into the icons list, so the enum
            // order must match the image order.
            item.ImageIndex = (int) type;
            // This is turned off so the ID subitem keeps its own blue-on-white colours instead of
            // taking the row's style.
            item.UseItemStyleForSubItems = false;
            item.SubItems.Add(new ListViewItem.ListViewSubItem(item, id, System.Drawing.Color.Blue, System.Drawing.Color.White, item.Font));
            listView1.Items.Add(item);
        }

        private void listView1_MouseUp(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        ///     Eintrag im BugTrackingSystem öffnen
        /// </summary>
        /// <param name="text">Redmine-Nr</param>
        private void OpenMantis(string text)
        {
            if (DialogResult.Yes == MessageBox.Show(
                String.Format("Soll #{0} im BugTrackingSystem angezeigt werden? Hierzu wird ein Browserfenster geöffnet",
                text), "BTS", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                // All # characters are removed, and the rest is escaped before it is put into the
                // tracker address.
                var strId = text.Replace("#", "");
                var strUrl = String.Format("http://tracker.example/issues/{0}", Uri.EscapeDataString(strId));
                try
                {
                    // Any exception from starting the address is shown in a message box instead of
                    // being passed on.
                    Process.Start(strUrl);

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }

            }

        }

        private void listView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (listView1.SelectedItems.Count > 0 && listView1.SelectedItems[0] != null)
            {
                var info = listView1.HitTest(e.Location);
                // A double-click outside any cell returns early.
                if (info.SubItem == null) return;
                int nClickedColumn = info.Item.SubItems.IndexOf(info.SubItem);

                string text = info.Item.SubItems[nClickedColumn].Text;
                // Only column 1, the ID column, with non-empty text triggers the prompt;
                // double-clicks on the description do nothing.
                if (text != "" && nClickedColumn==1)
                {
                    OpenMantis(text);
                }
            }
        }
    }
}
