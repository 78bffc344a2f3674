/*
 * Keeps a newest-first ListView of TETRA speakers built in InitializeComponent; Add fills it and
 * GetListView hands out the same control.
 */
using System;
using System.Windows.Forms;

namespace Operator
{
    /// <summary>
    /// "Wer spricht gerade?": die Sprecher der TETRA-Rufe (Einzel- und Gruppenrufe von
    /// TetraControl), der neueste oben.
    /// </summary>
    public class DummyToolbox : ToolWindow
    {
        private ListView lvSprecher;

        public DummyToolbox()
        {
            InitializeComponent();
            this.TabText = "Wer spricht gerade?";
        }

        /// <summary>
        /// Nimmt einen TETRA-Datensatz wie die Tetra-Liste; nur Rufe (DataTetra.Parse(WScall),
        /// Text "call") zeigen einen Sprecher, alles andere bleibt draußen.
        /// </summary>
        public void Add(DataTetra t, Demo.Tetra fug)
        {
            if (t == null || t.Text != "call")
            {
                return;
            }
            // The speaker column shows the matched radio's name, or the raw sender when no Tetra
            // record was found.
            ListViewItem lvi = new ListViewItem(t.Time.ToString("HH:mm:ss"));
            lvi.SubItems.Add(fug != null ? fug.Bezeichnung : t.Sender);
            lvi.SubItems.Add(t.Receiver);
            // Index 0 puts the newest call on top; rows are not removed here, so the list grows
            // with each call.
            lvSprecher.Items.Insert(0, lvi);
        }

        public ListView GetListView()
        {
            return lvSprecher;
        }

        private void InitializeComponent()
        {
            this.lvSprecher = new ListView();
            this.SuspendLayout();
            // 
            // lvSprecher
            // 
            this.lvSprecher.Columns.Add("Seit", 70);
            this.lvSprecher.Columns.Add("Sprecher", 150);
            this.lvSprecher.Columns.Add("an", 100);
            this.lvSprecher.Dock = DockStyle.Fill;
            this.lvSprecher.FullRowSelect = true;
            this.lvSprecher.Name = "lvSprecher";
            this.lvSprecher.View = View.Details;
            // 
            // DummyToolbox
            // 
            this.ClientSize = new System.Drawing.Size(330, 250);
            this.Controls.Add(this.lvSprecher);
            this.HideOnClose = true;
            this.Name = "DummyToolbox";
            this.ShowHint = WeifenLuo.WinFormsUI.Docking.DockState.DockRightAutoHide;
            this.ShowIcon = false;
            this.Text = "Wer spricht gerade?";
            this.ResumeLayout(false);
        }
    }
}
