/*
 * Small modal dialog built entirely in code: a label naming the vehicle, a drop-down list of
 * status values 0 to 9, and OK and Cancel buttons that close it with the matching DialogResult.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VehicleButton
{
    /// <summary>
    /// Lets the user pick a vehicle status (0-9) by hand. The current status is preselected; Status
    /// holds the choice after OK.
    /// </summary>
    public class ChangeStatusDialog : Form
    {
        private IContainer components = null;
        private Label lblFahrzeug;
        private ComboBox cbStatus;
        private Button btnOk;
        private Button btnCancel;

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
            this.lblFahrzeug = new System.Windows.Forms.Label();
            this.cbStatus = new System.Windows.Forms.ComboBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // lblFahrzeug
            //
            this.lblFahrzeug.AutoSize = true;
            this.lblFahrzeug.Location = new System.Drawing.Point(12, 15);
            this.lblFahrzeug.Name = "lblFahrzeug";
            //
            // cbStatus
            //
            this.cbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStatus.Location = new System.Drawing.Point(15, 40);
            this.cbStatus.Name = "cbStatus";
            this.cbStatus.Size = new System.Drawing.Size(200, 21);
            this.cbStatus.TabIndex = 0;
            this.cbStatus.Items.AddRange(new object[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9" });
            //
            // btnOk
            //
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(59, 75);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "OK";
            //
            // btnCancel
            //
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(140, 75);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Abbrechen";
            //
            // ChangeStatusDialog
            //
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(230, 110);
            this.Controls.Add(this.lblFahrzeug);
            this.Controls.Add(this.cbStatus);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangeStatusDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Status ändern";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// A current status that is not 0-9 (e.g. empty) leaves nothing selected, and OK then
        /// gives an empty Status, which SetStatus ignores.
        /// </summary>
        public ChangeStatusDialog(string label, string status)
        {
            InitializeComponent();
            this.lblFahrzeug.Text = label;
            // IndexOf returns -1 for a value not in the list, which leaves nothing selected.
            this.cbStatus.SelectedIndex = this.cbStatus.Items.IndexOf(status);
        }

        public string Status
        {
            // Read after the dialog has closed; the items are strings, so the result is one of "0"
            // to "9", or empty when nothing is selected.
            get { return this.cbStatus.SelectedItem as string ?? string.Empty; }
        }
    }
}
