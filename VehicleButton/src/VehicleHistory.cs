/*
 * Shows a vehicle's status changes as rows of time, sender, status and status text. Callers fill
 * the public elements list and then call FillList, which rebuilds every row from it. The status
 * text comes from Helper.Status, looked up by the value orga taken from the first character of
 * each element's Kennung.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace VehicleButton
{
    /// <summary>
    /// Lists the status history of one vehicle, newest first, each row in its status colour.
    /// Set elements, then call FillList.
    /// </summary>
    public class VehicleHistory : Form
    {
        /// <summary>
        /// Read only by FillList; rows follow the order of this list.
        /// </summary>
        public List<HistoryElement> elements = new List<HistoryElement>();

        private IContainer components = null;
        private ListView lvHistory;
        private ColumnHeader colZeit;
        private ColumnHeader colRichtung;
        private ColumnHeader colStatus;
        private ColumnHeader colText;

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
            this.lvHistory = new System.Windows.Forms.ListView();
            this.colZeit = new System.Windows.Forms.ColumnHeader();
            this.colRichtung = new System.Windows.Forms.ColumnHeader();
            this.colStatus = new System.Windows.Forms.ColumnHeader();
            this.colText = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            //
            // lvHistory
            //
            this.lvHistory.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.colZeit, this.colRichtung, this.colStatus, this.colText });
            this.lvHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvHistory.FullRowSelect = true;
            this.lvHistory.HideSelection = false;
            this.lvHistory.Name = "lvHistory";
            this.lvHistory.UseCompatibleStateImageBehavior = false;
            this.lvHistory.View = System.Windows.Forms.View.Details;
            this.colZeit.Text = "Zeit";
            this.colZeit.Width = 120;
            this.colRichtung.Text = "Von";
            this.colRichtung.Width = 70;
            this.colStatus.Text = "Status";
            this.colStatus.Width = 50;
            this.colText.Text = "Bedeutung";
            this.colText.Width = 150;
            //
            // VehicleHistory
            //
            this.ClientSize = new System.Drawing.Size(410, 300);
            this.Controls.Add(this.lvHistory);
            this.MinimizeBox = false;
            this.Name = "VehicleHistory";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Fahrzeughistorie";
            this.ResumeLayout(false);
        }

        public VehicleHistory()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Status holds the hexadecimal value ("15" is 21), so it is shown in hex again; a
        /// control-centre status is shown as its letter.
        /// </summary>
        public void FillList()
        {
            this.lvHistory.BeginUpdate();
            // Clearing first lets FillList be called again without duplicating rows.
            this.lvHistory.Items.Clear();
            foreach (HistoryElement h in this.elements)
            {
                // For example, Status 21 gives "15".
                string status = h.Status.ToString("X");
                if (h.Direction == 1)
                {
                    status = Helper.GlobalData.NumberToDisplay(status);
                }
                string text = "";
                int orga;
                // The first character is read as one hex digit: "A123" gives orga 10; a non-hex
                // first character leaves the text column empty.
                if (!string.IsNullOrEmpty(h.Kennung) && int.TryParse(h.Kennung.Substring(0, 1), NumberStyles.HexNumber, null, out orga))
                {
                    text = Helper.Status.GetInstance().GetStatusText(orga, h.Direction, h.Status);
                }
                ListViewItem item = new ListViewItem(new string[] {
                    h.Date.ToString("dd.MM.yy HH:mm:ss"), h.Direction == 1 ? "Leitstelle" : "Fahrzeug", status, text });
                // Each row takes its colour from the element itself.
                item.BackColor = h.Background;
                this.lvHistory.Items.Add(item);
            }
            this.lvHistory.EndUpdate();
        }
    }
}
