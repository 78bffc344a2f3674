/*
 * Shows a dialog that lists one vehicle's fields as rows and, when a matching picture file exists,
 * lets the camera button open that picture. The constructor fills the list from the header and
 * data lists and keeps data for the picture search. AppDataPath must be set before the form is
 * shown, because the Load handler calls FindPicture to decide whether the button is enabled. The
 * click handler searches again and shows the image in an ImgDialog owned by this form, then
 * disposes both.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace VehicleButton
{
    /// <summary>
    /// Shows the details of one vehicle, header[i] beside data[i]. A picture of the vehicle, a file
    /// in AppDataPath\images\fms whose name starts with the Kennung (the first data entry), opens
    /// from the camera button.
    /// </summary>
    public class FmsDetails : Form
    {
        public string AppDataPath { get; set; }

        private IContainer components = null;
        private ListView lvDetails;
        private ColumnHeader colFeld;
        private ColumnHeader colWert;
        private Button btnBild;
        private Button btnClose;
        private List<string> _data;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lvDetails = new System.Windows.Forms.ListView();
            this.colFeld = new System.Windows.Forms.ColumnHeader();
            this.colWert = new System.Windows.Forms.ColumnHeader();
            this.btnBild = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // lvDetails
            //
            this.lvDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lvDetails.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.colFeld, this.colWert });
            this.lvDetails.FullRowSelect = true;
            this.lvDetails.Location = new System.Drawing.Point(12, 12);
            this.lvDetails.Name = "lvDetails";
            this.lvDetails.Size = new System.Drawing.Size(360, 200);
            this.lvDetails.UseCompatibleStateImageBehavior = false;
            this.lvDetails.View = System.Windows.Forms.View.Details;
            this.colFeld.Text = "Feld";
            this.colFeld.Width = 110;
            this.colWert.Text = "Wert";
            this.colWert.Width = 240;
            //
            // btnBild
            //
            this.btnBild.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnBild.Enabled = false;
            this.btnBild.Image = global::VehicleButton.Properties.Resources.camera_icon;
            this.btnBild.Location = new System.Drawing.Point(12, 220);
            this.btnBild.Name = "btnBild";
            this.btnBild.Size = new System.Drawing.Size(40, 36);
            this.btnBild.Click += new System.EventHandler(this.btnBild_Click);
            //
            // btnClose
            //
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(297, 226);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.Text = "Schließen";
            //
            // FmsDetails
            //
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(384, 264);
            this.Controls.Add(this.lvDetails);
            this.Controls.Add(this.btnBild);
            this.Controls.Add(this.btnClose);
            this.MinimizeBox = false;
            this.Name = "FmsDetails";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Fahrzeugdetails";
            this.Load += new System.EventHandler(this.FmsDetails_Load);
            this.ResumeLayout(false);
        }

        public FmsDetails(List<string> header, List<string> data)
        {
            InitializeComponent();
            // Kept only so FindPicture can read the Kennung from _data[0] later.
            _data = data;
            // Rows beyond the shorter list are left out.
            for (int i = 0; i < Math.Min(header.Count, data.Count); i++)
            {
                // A null value shows as an empty cell.
                this.lvDetails.Items.Add(new ListViewItem(new string[] { header[i], data[i] ?? "" }));
            }
        }

        private void FmsDetails_Load(object sender, EventArgs e)
        {
            // The button starts disabled and is enabled only if a file matches when the form
            // loads.
            this.btnBild.Enabled = FindPicture() != null;
        }

        /// <summary>
        /// AppDataPath is set after the constructor, so the picture is looked for when shown.
        /// </summary>
        private string FindPicture()
        {
            // With no path, no data or an empty Kennung, no file is searched for.
            if (string.IsNullOrEmpty(AppDataPath) || _data.Count == 0 || string.IsNullOrEmpty(_data[0]))
                return null;
            string folder = Path.Combine(Path.Combine(AppDataPath, "images"), "fms");
            if (!Directory.Exists(folder))
                return null;
            foreach (string f in Directory.GetFiles(folder))
            {
                // Prefix match, so Kennung "12" also matches "123.jpg"; the first match in
                // GetFiles order wins.
                if (Path.GetFileName(f).StartsWith(_data[0]))
                    return f;
            }
            return null;
        }

        private void btnBild_Click(object sender, EventArgs e)
        {
            // Searched again rather than cached, so the file present at click time is opened; if
            // none is left, nothing happens.
            string f = FindPicture();
            if (f == null)
                return;
            // The image is disposed only after the modal dialog closes; until then GDI+ keeps the
            // file open.
            using (Image img = Image.FromFile(f))
            using (ImgDialog d = new ImgDialog(img, Path.GetFileName(f)))
            {
                d.ShowDialog(this);
            }
        }
    }
}
