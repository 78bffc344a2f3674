/*
 * Shows four NumericUpDown rows for the raster offsets. AddRow creates each row from the passed
 * raster's value, clamped to 1 through 1000. Only the OK click replaces Raster, with a new
 * GpsRaster built from the four spinner values; Cancel or closing leaves Raster pointing at the
 * passed object.
 */
using System.Drawing;
using System.Windows.Forms;

namespace FahrzeugGps
{
    /// <summary>
    /// Bearbeitet die Offsets des GPS-Rasters (Länge 1/2, Breite 1/2). Nach OK steht in Raster ein
    /// neues Raster mit den eingegebenen Werten; das übergebene bleibt unverändert.
    /// </summary>
    public class OffsetDlg : Form
    {
        /// <summary>
        /// The spinners are configured in AddRow, and the OK handler reads their Value.
        /// </summary>
        private readonly NumericUpDown nrL1 = new NumericUpDown();
        private readonly NumericUpDown nrL2 = new NumericUpDown();
        private readonly NumericUpDown nrB1 = new NumericUpDown();
        private readonly NumericUpDown nrB2 = new NumericUpDown();

        public GpsRaster Raster { get; private set; }

        public OffsetDlg(GpsRaster raster)
        {
            // Assigned before the rows are built so that Cancel returns the caller's raster.
            Raster = raster;
            Text = "GPS-Raster";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(250, 170);

            // The row index sets the vertical position, so rows 0 to 3 are placed 30 pixels apart.
            AddRow("Offset Länge 1:", nrL1, "nrL1", raster.OffsetLaenge1, 0);
            AddRow("Offset Länge 2:", nrL2, "nrL2", raster.OffsetLaenge2, 1);
            AddRow("Offset Breite 1:", nrB1, "nrB1", raster.OffsetBreite1, 2);
            AddRow("Offset Breite 2:", nrB2, "nrB2", raster.OffsetBreite2, 3);

            Button btnOK = new Button();
            btnOK.Name = "btnOK";
            btnOK.Text = "OK";
            btnOK.Location = new Point(64, 136);
            btnOK.Size = new Size(85, 25);
            btnOK.Click += delegate
            {
                // Only the four offsets are set. Any other member of GpsRaster keeps the value a
                // new instance gets, not the value from the passed raster.
                GpsRaster r = new GpsRaster();
                // Value is decimal; the cast turns it back into the double the raster stores.
                r.OffsetLaenge1 = (double)nrL1.Value;
                r.OffsetLaenge2 = (double)nrL2.Value;
                r.OffsetBreite1 = (double)nrB1.Value;
                r.OffsetBreite2 = (double)nrB2.Value;
                Raster = r;
                DialogResult = DialogResult.OK;
            };
            Button btnCancel = new Button();
            btnCancel.Text = "Abbrechen";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(155, 136);
            btnCancel.Size = new Size(85, 25);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// Places the label at y = 14 + row * 30 and the spinner two pixels higher. For row 2, the
        /// label lands at 74 and the spinner at 72.
        /// </summary>
        private void AddRow(string text, NumericUpDown nr, string name, double value, int row)
        {
            Label lbl = new Label();
            lbl.Text = text;
            lbl.Location = new Point(10, 14 + row * 30);
            lbl.AutoSize = true;
            nr.Name = name;
            // PageMain speichert die Werte als ganze Zahlen; 0 gilt dort als "nicht gesetzt".
            nr.Minimum = 1;
            // Minimum and Maximum are set before Value, so the clamp below matches the range that
            // Value is checked against.
            nr.Maximum = 1000;
            // The value is clamped because assigning NumericUpDown.Value outside Minimum to
            // Maximum throws ArgumentOutOfRangeException. For example, 0 becomes 1 and 2500
            // becomes 1000.
            nr.Value = (decimal)System.Math.Max(1, System.Math.Min(1000, value));
            nr.Location = new Point(140, 12 + row * 30);
            nr.Size = new Size(100, 20);
            Controls.Add(lbl);
            Controls.Add(nr);
        }
    }
}
