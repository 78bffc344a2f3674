using System.Drawing;
using System.Windows.Forms;

namespace Operator
{
    /// <summary>
    /// Dialog "Spalten": ein Haken je Spalte einer Liste, gesetzt bei den sichtbaren (Breite über
    /// 0). Die letzten hiddenColumns Spalten (Farbe, Nummer) sind immer verborgen und werden nicht
    /// angeboten.
    /// </summary>
    public class ColHider : Form
    {
        private readonly CheckedListBox clbColumns = new CheckedListBox();

        public ColHider(string title, ListView.ColumnHeaderCollection columns, int hiddenColumns = 1)
        {
            Text = "Spalten - " + title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(230, 250);
            clbColumns.CheckOnClick = true;
            clbColumns.Location = new Point(10, 10);
            clbColumns.Size = new Size(210, 200);
            for (int i = 0; i < columns.Count - hiddenColumns; i++)
            {
                string name = columns[i].Text == string.Empty ? "(Symbol)" : columns[i].Text;
                clbColumns.Items.Add(name, columns[i].Width > 0);
            }
            Button btnOK = new Button { Text = "&OK", DialogResult = DialogResult.OK, Location = new Point(64, 218) };
            Button btnCancel = new Button { Text = "Abbre&chen", DialogResult = DialogResult.Cancel, Location = new Point(145, 218) };
            Controls.AddRange(new Control[] { clbColumns, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// mask[i] is true when column i is to be shown.
        /// </summary>
        public bool[] GetMask()
        {
            bool[] mask = new bool[clbColumns.Items.Count];
            for (int i = 0; i < mask.Length; i++)
            {
                mask[i] = clbColumns.GetItemChecked(i);
            }
            return mask;
        }
    }
}
