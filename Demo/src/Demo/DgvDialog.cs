using System;
using System.Linq;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;

namespace Demo
{
    /// <summary>
    /// Bearbeitet eine Tabellendatei mit zwei Spalten (z.B. Nummer und Klartext), wie sie
    /// Helper.Utils.XmlToDict liest: jede Zeile ein Element unter der Wurzel, darin ein Element je
    /// Spalte, benannt nach der Spaltenüberschrift, z.B.
    /// &lt;Table&gt;&lt;Row&gt;&lt;Nummer&gt;3&lt;/Nummer&gt;&lt;Klartext&gt;Einsatz&lt;/Klartext&gt;&lt;/Row&gt;&lt;/Table&gt;.
    /// Eine neue Zeile bekommt emptyToken als ersten Wert. Gespeichert wird mit OK; leere Zeilen
    /// entfallen, die Datei und ihr Ordner werden bei Bedarf angelegt.
    /// </summary>
    public class DgvDialog : Form
    {
        private readonly DataGridView dgv = new DataGridView();
        private readonly string _filepath;
        private readonly string[] _columns;
        private readonly string _emptyToken;

        public DgvDialog(string title, string filepath, string[] columns, string emptyToken)
        {
            // Die Aufrufer setzen Pfade mit "\\" zusammen (z.B. "Status\\61.xml").
            _filepath = filepath.Replace('\\', Path.DirectorySeparatorChar);
            _columns = columns;
            _emptyToken = emptyToken;

            Text = title;
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 400);

            dgv.Name = "dgv";
            dgv.Dock = DockStyle.Fill;
            dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            foreach (string col in columns)
                dgv.Columns.Add(col, col);
            dgv.DefaultValuesNeeded += delegate(object s, DataGridViewRowEventArgs e) { e.Row.Cells[0].Value = _emptyToken; };

            Panel buttons = new Panel();
            buttons.Dock = DockStyle.Bottom;
            buttons.Size = new Size(ClientSize.Width, 36);
            Button btnOK = new Button();
            btnOK.Name = "btnOK";
            btnOK.Text = "OK";
            btnOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnOK.Location = new Point(ClientSize.Width - 182, 6);
            btnOK.Size = new Size(85, 25);
            btnOK.Click += btnOK_Click;
            Button btnCancel = new Button();
            btnCancel.Name = "btnCancel";
            btnCancel.Text = "Abbrechen";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnCancel.Location = new Point(ClientSize.Width - 91, 6);
            btnCancel.Size = new Size(85, 25);
            buttons.Controls.Add(btnOK);
            buttons.Controls.Add(btnCancel);

            Controls.Add(dgv);
            Controls.Add(buttons);
            CancelButton = btnCancel;

            LoadTable();
        }

        private void LoadTable()
        {
            if (!File.Exists(_filepath))
                return;
            foreach (XElement row in XDocument.Load(_filepath).Root.Elements())
            {
                object[] values = new object[_columns.Length];
                int i = 0;
                foreach (XElement cell in row.Elements())
                {
                    if (i < values.Length)
                        values[i++] = cell.Value;
                }
                dgv.Rows.Add(values);
            }
        }

        private void SaveTable()
        {
            XElement root = new XElement("Table");
            foreach (DataGridViewRow row in dgv.Rows)
            {
                if (row.IsNewRow)
                    continue;
                XElement xrow = new XElement("Row");
                bool empty = true;
                for (int i = 0; i < _columns.Length; i++)
                {
                    string value = Convert.ToString(row.Cells[i].Value);
                    if (value != "")
                        empty = false;
                    xrow.Add(new XElement(XmlConvert.EncodeLocalName(_columns[i]), value));
                }
                // Mono raises no DefaultValuesNeeded: a new row's empty first cell gets the token here.
                if (!empty && xrow.Elements().First().Value == "")
                    xrow.Elements().First().Value = _emptyToken;
                if (!empty)
                    root.Add(xrow);
            }
            string dir = Path.GetDirectoryName(_filepath);
            if (!Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            new XDocument(root).Save(_filepath);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            dgv.EndEdit();
            SaveTable();
            DialogResult = DialogResult.OK;
        }
    }
}
