using System.Drawing;
using System.Windows.Forms;

namespace Operator
{
    /// <summary>
    /// Dialog "Ansicht > Listen": Schriftgröße der Einträge aller Listen.
    /// </summary>
    public class ListVisualizationDlg : Form
    {
        private readonly NumericUpDown nrFontSize = new NumericUpDown();
        private readonly Label lblSample = new Label();

        public ListVisualizationDlg()
        {
            Text = "Listen";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(260, 130);
            Label lblSize = new Label { Text = "Schriftgröße:", Location = new Point(10, 14), AutoSize = true };
            nrFontSize.Location = new Point(100, 10);
            nrFontSize.DecimalPlaces = 2;
            nrFontSize.Minimum = 6;
            nrFontSize.Maximum = 30;
            nrFontSize.Increment = 0.75M;
            nrFontSize.ValueChanged += delegate { lblSample.Font = new Font(Font.FontFamily, GetFontSize()); };
            lblSample.Text = "12.05.2024 10:15:00 Beispiel";
            lblSample.Location = new Point(10, 45);
            lblSample.Size = new Size(240, 40);
            Button btnOK = new Button { Text = "&OK", DialogResult = DialogResult.OK, Location = new Point(94, 95) };
            Button btnCancel = new Button { Text = "Abbre&chen", DialogResult = DialogResult.Cancel, Location = new Point(175, 95) };
            Controls.AddRange(new Control[] { lblSize, nrFontSize, lblSample, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// Sizes outside 6 to 30 points are set to the nearest end.
        /// </summary>
        public void SetFontSize(float size)
        {
            nrFontSize.Value = System.Math.Max(nrFontSize.Minimum, System.Math.Min(nrFontSize.Maximum, (decimal)size));
        }

        public float GetFontSize()
        {
            return (float)nrFontSize.Value;
        }
    }
}
