/*
 * Fills a docked list with weather warnings handed in by the caller, one row per warning with
 * region, title, start, end and text. Each call to SetWarnings replaces every row, and GetListView
 * gives callers this same ListView.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Operator
{
    /// <summary>
    /// Unwetterwarnungen der Landkreise aus Weather/KfzListe (Operator.WeatherService), wie sie
    /// zuletzt abgerufen wurden.
    /// </summary>
    public class DummyWeatherWindow : ToolWindow
    {
        private ListView lvWarnungen;

        public DummyWeatherWindow()
        {
            InitializeComponent();
            this.TabText = "Unwetterwarnungen";
        }

        /// <summary>
        /// An empty sequence leaves the list empty, and both times use the short "g" date and time
        /// pattern of the current culture.
        /// </summary>
        public void SetWarnings(IEnumerable<WeatherWarning> warnungen)
        {
            lvWarnungen.Items.Clear();
            foreach (WeatherWarning w in warnungen)
            {
                ListViewItem lvi = new ListViewItem(w.Region);
                lvi.SubItems.Add(w.WarnungTitle);
                lvi.SubItems.Add(w.DateFrom.ToString("g"));
                lvi.SubItems.Add(w.DateFor.ToString("g"));
                lvi.SubItems.Add(w.Warnung);
                lvWarnungen.Items.Add(lvi);
            }
        }

        public ListView GetListView()
        {
            return lvWarnungen;
        }

        private void InitializeComponent()
        {
            this.lvWarnungen = new ListView();
            this.SuspendLayout();
            // 
            // lvWarnungen
            // 
            this.lvWarnungen.Columns.Add("Region", 120);
            this.lvWarnungen.Columns.Add("Warnung", 250);
            this.lvWarnungen.Columns.Add("von", 110);
            this.lvWarnungen.Columns.Add("bis", 110);
            this.lvWarnungen.Columns.Add("Text", 400);
            this.lvWarnungen.Dock = DockStyle.Fill;
            this.lvWarnungen.FullRowSelect = true;
            this.lvWarnungen.Name = "lvWarnungen";
            this.lvWarnungen.View = View.Details;
            // 
            // DummyWeatherWindow
            // 
            this.ClientSize = new System.Drawing.Size(600, 250);
            this.Controls.Add(this.lvWarnungen);
            this.HideOnClose = true;
            this.Name = "DummyWeatherWindow";
            this.ShowHint = WeifenLuo.WinFormsUI.Docking.DockState.DockBottom;
            this.ShowIcon = false;
            this.Text = "Unwetterwarnungen";
            this.ResumeLayout(false);
        }
    }
}
