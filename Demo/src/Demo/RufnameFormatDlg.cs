/*
 * Dialog that edits two settings in the "RufnameFormat" config section: whether numbers are padded
 * with zeros and which separator joins them. Load copies the stored values into the controls, and
 * OK writes them back and commits. Any change to either control redraws a sample in the example
 * label. An empty separator falls back to "-" both when loading and when saving.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Operator;

namespace Demo
{
    public class RufnameFormatDlg : Form
    {
        private IContainer components;
        private CheckBox checkFillNulls;
        private Label lblExample;
        private Button btnCancel;
        private Button btnOK;
        private Label label1;
        private TextBox txtSeperator;
        private GroupBox groupBox1;

        public RufnameFormatDlg()
        {
            InitializeComponent();
        }

        private void RufnameFormatDlg_Load(object sender, EventArgs e)
        {
            checkFillNulls.Checked = Globals.Config.Settings["RufnameFormat"]["Nullen"].boolValue;
            String s = Globals.Config.Settings["RufnameFormat"]["Seperator"].Value;
            if (s == "")
                s = "-";
            txtSeperator.Text = s;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Globals.Config.Settings["RufnameFormat"]["Nullen"].boolValue = checkFillNulls.Checked;
            String s = txtSeperator.Text;
            if (s == "")
                s = "-";
            Globals.Config.Settings["RufnameFormat"]["Seperator"].Value = s;
            // Shows "-" in the box so it matches the value actually stored.
            txtSeperator.Text = s;

            // Only the OK button has a click handler, so Cancel closes without committing.
            Globals.Config.Commit();
        }

        private void Changed()
        {
            String sep = txtSeperator.Text;
            // The custom format "00" pads to at least two digits, so 1 becomes "01", while an
            // empty format prints plain "1".
            String fill = checkFillNulls.Checked ? "00" : ""; 
            int dimensionId = 1;
            int directionId = 30;
            int carris = 2;
            // With padding on and separator "-", the label reads "Beispiel: 01-30-02".
            lblExample.Text = "Beispiel: " + dimensionId.ToString(fill) + sep + directionId.ToString(fill) + sep + carris.ToString(fill);
        }

        private void checkFillNulls_CheckedChanged(object sender, EventArgs e)
        {
            Changed();
        }

        private void txtSeperator_TextChanged(object sender, EventArgs e)
        {
            Changed();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            checkFillNulls = new CheckBox();
            lblExample = new Label();
            btnCancel = new Button();
            btnOK = new Button();
            label1 = new Label();
            txtSeperator = new TextBox();
            groupBox1 = new GroupBox();
            groupBox1.SuspendLayout();
            this.SuspendLayout();
            // checkFillNulls
            checkFillNulls.AutoSize = true;
            checkFillNulls.Location = new Point(12, 12);
            checkFillNulls.Name = "checkFillNulls";
            checkFillNulls.Size = new Size(115, 17);
            checkFillNulls.TabIndex = 0;
            checkFillNulls.Text = "mit Nullen auffüllen";
            checkFillNulls.UseVisualStyleBackColor = true;
            checkFillNulls.CheckedChanged += new EventHandler(checkFillNulls_CheckedChanged);
            // lblExample
            lblExample.AutoSize = true;
            lblExample.Location = new Point(6, 31);
            lblExample.Name = "lblExample";
            lblExample.Size = new Size(49, 13);
            lblExample.TabIndex = 0;
            lblExample.Text = "Beispiel: ";
            // btnCancel
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(187, 133);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Abbre&chen";
            btnCancel.UseVisualStyleBackColor = true;
            // btnOK
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(106, 133);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 3;
            btnOK.Text = "&OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new EventHandler(btnOK_Click);
            // label1
            label1.AutoSize = true;
            label1.Location = new Point(12, 41);
            label1.Name = "label1";
            label1.Size = new Size(69, 13);
            label1.TabIndex = 4;
            label1.Text = "Trennen mit: ";
            // txtSeperator
            txtSeperator.Location = new Point(87, 38);
            txtSeperator.Name = "txtSeperator";
            txtSeperator.Size = new Size(40, 20);
            txtSeperator.TabIndex = 5;
            txtSeperator.TextChanged += new EventHandler(txtSeperator_TextChanged);
            // groupBox1
            groupBox1.Controls.Add(lblExample);
            groupBox1.Location = new Point(12, 64);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(245, 63);
            groupBox1.TabIndex = 6;
            groupBox1.TabStop = false;
            // RufnameFormatDlg
            this.AcceptButton = btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = btnCancel;
            this.ClientSize = new Size(269, 165);
            this.Controls.Add(txtSeperator);
            this.Controls.Add(label1);
            this.Controls.Add(btnOK);
            this.Controls.Add(btnCancel);
            this.Controls.Add(checkFillNulls);
            this.Controls.Add(groupBox1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "RufnameFormatDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Funkrufname Format";
            this.Load += new EventHandler(RufnameFormatDlg_Load);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
