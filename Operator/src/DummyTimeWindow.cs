/*
 * Shows the current weekday, date and time in one large centered label of a tool window. The label
 * is positioned and enlarged once on load, and a designer timer firing every 500 ms rewrites its
 * text through SetTimeInLabel.
 */
using System;
using System.Windows.Forms;

namespace Operator
{
    public partial class DummyTimeWindow : ToolWindow
    {
        public DummyTimeWindow()
        {
            this.InitializeComponent();
            this.TabText = "Uhrzeit";
        }

        private void DummyTimeWindow_Load(object sender, EventArgs e)
        {
            lbl.Width = this.Width - 10;
            lbl.Height = 200;
            lbl.Left = (this.ClientSize.Width - lbl.Width) / 2;
            lbl.Top = (this.ClientSize.Height - lbl.Height) / 2;
            // With no anchors the label keeps its size and stays centered when the window resizes,
            // rather than stretching.
            lbl.Anchor = AnchorStyles.None;
            this.SetTimeInLabel();
            lbl.Font = new System.Drawing.Font(lbl.Font.FontFamily, 40.0f);
            lbl.Location = new System.Drawing.Point( (panel1.Size.Width - lbl.Size.Width )/2, lbl.Location.Y );
        }

        private void SetTimeInLabel()
        {
            lbl.Text = this.GetTime();
        }

        private string GetTime()
        {
            DateTime dt = DateTime.Now;
            // "ddd" with de-DE gives the German abbreviated weekday such as "Mo", while the short
            // date and the "tt" designator follow the current culture, which may leave the
            // designator empty.
            return String.Format("{0}, {1}\n{2}",
                dt.ToString("ddd", new System.Globalization.CultureInfo("de-DE")),
                dt.ToShortDateString(),
                dt.ToString("HH:mm:ss tt"));
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            this.SetTimeInLabel();
        }
    }
}
