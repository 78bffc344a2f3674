/*
 * Shows a read-only, single-selection grid at a caller-given screen position and returns the
 * first-column text of the chosen row in Result. A row is chosen by double-click, by Enter on the
 * current row, or by a single click when closeOnClick is set. All of these paths end in Choose,
 * which closes the dialog with OK; Escape closes it with Cancel.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Demo
{
    /// <summary>
    /// Kleine Auswahlliste (eine Tabelle ohne Bearbeitung) an der Position location, z.B. an der
    /// Maus. Die gewählte Zeile steht nach OK in Result. Mit closeOnClick genügt ein Klick auf eine
    /// Zeile, sonst Doppelklick oder Enter.
    /// </summary>
    public class MiniDgvDlg : Form
    {
        private readonly DataGridView dgv = new DataGridView();
        private readonly bool _closeOnClick;

        /// <summary>
        /// Text der gewählten Zeile ("" ohne Auswahl).
        /// </summary>
        public string Result { get; private set; }

        public MiniDgvDlg(string title, List<string> items, string[] columns, Point location, bool closeOnClick)
        {
            // Starts empty so a cancelled dialog yields "" rather than null.
            Result = "";
            _closeOnClick = closeOnClick;
            Text = title;
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            // Manual start position is required; otherwise the Location set on the next line would
            // be ignored.
            StartPosition = FormStartPosition.Manual;
            Location = location;
            ClientSize = new Size(200, 260);
            // KeyPreview lets the form's KeyDown handler see Enter and Escape while the grid has
            // the focus.
            KeyPreview = true;

            dgv.Name = "dgv";
            dgv.Dock = DockStyle.Fill;
            dgv.ReadOnly = true;
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.RowHeadersVisible = false;
            dgv.MultiSelect = false;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            foreach (string col in columns)
                dgv.Columns.Add(col, col);
            // Each item fills only the first column, so any further columns stay empty.
            foreach (string item in items)
                dgv.Rows.Add(item);
            // RowIndex is -1 for the header row, so clicks on column headers choose nothing.
            dgv.CellClick += delegate(object s, DataGridViewCellEventArgs e) { if (_closeOnClick && e.RowIndex >= 0) Choose(e.RowIndex); };
            dgv.CellDoubleClick += delegate(object s, DataGridViewCellEventArgs e) { if (e.RowIndex >= 0) Choose(e.RowIndex); };
            KeyDown += delegate(object s, KeyEventArgs e)
            {
                if (e.KeyCode == Keys.Enter && dgv.CurrentRow != null)
                {
                    e.Handled = true;
                    Choose(dgv.CurrentRow.Index);
                }
                else if (e.KeyCode == Keys.Escape)
                    DialogResult = DialogResult.Cancel;
            };
            Controls.Add(dgv);
        }

        private void Choose(int row)
        {
            // Convert.ToString gives "" for an empty cell, keeping Result non-null.
            Result = System.Convert.ToString(dgv.Rows[row].Cells[0].Value);
            DialogResult = DialogResult.OK;
        }
    }
}
