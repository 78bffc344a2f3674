/*
 * Builds a modal dialog in code with labelled boxes for latitude, longitude and an optional name.
 * OK parses and range-checks both numbers and only then sets Coordinate, LocationName and
 * DialogResult.OK, which closes the form. Bad input shows a warning and keeps the form open, and
 * Cancel or Escape leaves Coordinate unset.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Operator
{
    /// <summary>
    /// Fragt einen Punkt in Grad (Breite, Länge; Komma oder Punkt) und optional einen Namen ab,
    /// unter dem die Karte ihn als letzten Ort speichert.
    /// </summary>
    public class GoToPointDialog : Form
    {
        private TextBox txtLat;
        private TextBox txtLng;
        private TextBox txtName;

        public GpsCoordinate Coordinate { get; set; }
        public string LocationName { get; set; }

        public GoToPointDialog()
        {
            LocationName = string.Empty;
            Text = "Gehe zu Punkt";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(280, 130);

            txtLat = AddRow("Breitengrad:", "txtLat", 10);
            txtLng = AddRow("Längengrad:", "txtLng", 38);
            txtName = AddRow("Name (optional):", "txtName", 66);
            // OK has no DialogResult of its own, so the form stays open until btnOK_Click accepts
            // the input; Enter also triggers it.
            Button btnOK = new Button { Text = "OK", Location = new Point(114, 98) };
            Button btnCancel = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Location = new Point(195, 98) };
            btnOK.Click += new EventHandler(btnOK_Click);
            Controls.AddRange(new Control[] { btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// Places a label and a 160-pixel box at height y, with the label 3 pixels lower so it
        /// lines up with the box text.
        /// </summary>
        private TextBox AddRow(string label, string name, int y)
        {
            TextBox txt = new TextBox { Name = name, Location = new Point(110, y), Width = 160 };
            Controls.Add(new Label { Text = label, Location = new Point(10, y + 3), AutoSize = true });
            Controls.Add(txt);
            return txt;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            double lat, lng;
            // Latitude must lie within ±90 and longitude within ±180, so "95" as a latitude is
            // rejected.
            if (!TryParse(txtLat.Text, out lat) || !TryParse(txtLng.Text, out lng) || Math.Abs(lat) > 90 || Math.Abs(lng) > 180)
            {
                MessageBox.Show("Bitte Breitengrad (-90 bis 90) und Längengrad (-180 bis 180) in Grad angeben, z. B. 49,4506 und 11,0781.",
                    Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            Coordinate = new GpsCoordinate { Latitude = lat, Longitude = lng };
            LocationName = txtName.Text.Trim();
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Commas become points for the invariant culture, so "11,0781" and "11.0781" both give
        /// 11.0781, while "1.234,5" turns into "1.234.5" and fails.
        /// </summary>
        private static bool TryParse(string s, out double value)
        {
            return double.TryParse(s.Trim().Replace(',', '.'), NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint,
                CultureInfo.InvariantCulture, out value);
        }
    }
}
