using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Operator
{
    /// <summary>
    /// Zeigt eine Tabelle zum Lesen: Aktionsverlauf, Funkschlüssel, Fahrzeugstatusabfrage.
    /// </summary>
    public class TabellenDialog : Form
    {
        private ListView lvTabelle;
        private Button btnClose;

        public TabellenDialog(string titel, string[] spalten, IEnumerable<string[]> zeilen)
        {
            InitializeComponent();
            this.Text = titel;
            foreach (string spalte in spalten)
            {
                lvTabelle.Columns.Add(spalte, 150);
            }
            foreach (string[] zeile in zeilen)
            {
                lvTabelle.Items.Add(new ListViewItem(zeile));
            }
        }

        public ListView GetListView()
        {
            return lvTabelle;
        }

        private void InitializeComponent()
        {
            this.lvTabelle = new ListView();
            this.btnClose = new Button();
            this.SuspendLayout();
            // 
            // lvTabelle
            // 
            this.lvTabelle.Dock = DockStyle.Fill;
            this.lvTabelle.FullRowSelect = true;
            this.lvTabelle.GridLines = true;
            this.lvTabelle.Name = "lvTabelle";
            this.lvTabelle.View = View.Details;
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = DialogResult.OK;
            this.btnClose.Dock = DockStyle.Bottom;
            this.btnClose.Name = "btnClose";
            this.btnClose.Text = "Schließen";
            // 
            // TabellenDialog
            // 
            this.AcceptButton = this.btnClose;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(620, 360);
            this.Controls.Add(this.lvTabelle);
            this.Controls.Add(this.btnClose);
            this.MinimizeBox = false;
            this.Name = "TabellenDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
