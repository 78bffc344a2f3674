// Stands in for the outside PrintableListView control: a ListView with the members its callers use,
// the print settings Title and FitToPage (kept, nothing prints here) and InitBackgroundText, a text
// shown in the middle of the list while it holds no items.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PrintableListView
{
    public class PrintableListView : ListView
    {
        private readonly Label _background = new Label();

        public PrintableListView()
        {
            _background.AutoSize = false;
            _background.TextAlign = ContentAlignment.MiddleCenter;
            _background.ForeColor = SystemColors.GrayText;
            _background.Visible = false;
            Controls.Add(_background);
        }

        /// <summary>Title of a printout.</summary>
        public string Title { get; set; }

        /// <summary>Whether a printout is scaled to the page width.</summary>
        public bool FitToPage { get; set; }

        /// <summary>Shown while the list is empty; null or empty shows nothing.</summary>
        public string InitBackgroundText
        {
            get { return _background.Text; }
            set
            {
                _background.Text = value;
                UpdateBackground();
            }
        }

        private void UpdateBackground()
        {
            bool show = !string.IsNullOrEmpty(_background.Text) && Items.Count == 0;
            if (_background.Visible != show)
            {
                _background.Visible = show;
            }
            // Below the column headers, over the rest of the list.
            Rectangle below = new Rectangle(0, 25, ClientSize.Width, Math.Max(0, ClientSize.Height - 25));
            if (show && _background.Bounds != below)
            {
                _background.Bounds = below;
                _background.BringToFront();
            }
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            UpdateBackground();
        }
    }
}
