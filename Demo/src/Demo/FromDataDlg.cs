/*
 * Shows the stored entries of one kind (ZVEI, FMS, POCSAG or TETRA) from the db4o data file in a
 * two-column list sorted by the first column. It returns either the identifier or the description
 * of the row the user picks. The constructor builds the controls and fills the list once through
 * ReadData. OK, Enter and a double-click all go through Choose, which sets ChoosenItem and closes
 * with OK only when a row is selected. Cancel and Escape close without touching ChoosenItem.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Db4objects.Db4o;
using Operator;

namespace Demo
{
    /// <summary>
    /// Wählt eine Bedingung aus dem Datenbestand in data.db4o: die Folge (ZVEI), Kennung (FMS),
    /// RIC (POCSAG) oder ISSI (TETRA) oder deren Bezeichnung.
    /// </summary>
    public class FromDataDlg : Form
    {
        /// <summary>
        /// Decides both the header of the first column and which stored class ReadData queries; any
        /// value other than ZVEI, FMS or POCSAG is read as TETRA.
        /// </summary>
        public enum Type { ZVEI, FMS, POCSAG, TETRA }

        private readonly ListView lvData = new ListView();
        /// <summary>
        /// Index of the sub-item Choose copies; the list has exactly two columns, so 0 gives the
        /// identifier and 1 the Bezeichnung.
        /// </summary>
        private readonly int _column;

        /// <summary>
        /// Kennung oder Bezeichnung des gewählten Eintrags.
        /// </summary>
        public string ChoosenItem { get; private set; }

        /// <param name="typ">Art der Daten</param>
        /// <param name="column">0 gibt die Kennung zurück, 1 die Bezeichnung</param>
        public FromDataDlg(Type typ, int column)
        {
            _column = column;
            Text = "Aus Datenbestand wählen";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            ClientSize = new System.Drawing.Size(320, 320);

            lvData.Name = "lvData";
            lvData.Dock = DockStyle.Fill;
            lvData.View = View.Details;
            lvData.FullRowSelect = true;
            lvData.MultiSelect = false;
            lvData.Columns.Add(typ == Type.ZVEI ? "Folge" : typ == Type.FMS ? "Kennung" : typ == Type.POCSAG ? "RIC" : "ISSI", 100);
            lvData.Columns.Add("Bezeichnung", 190);
            lvData.DoubleClick += delegate { Choose(); };

            Button btnOk = new Button { Text = "&OK", Dock = DockStyle.Bottom };
            btnOk.Click += delegate { Choose(); };
            // The OK button has no DialogResult of its own, so Enter and clicks only close the
            // dialog when Choose finds a selected row.
            AcceptButton = btnOk;
            Button btnCancel = new Button { Text = "Abbre&chen", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            CancelButton = btnCancel;

            // The Fill list is added first so that the bottom-docked buttons, added later, claim
            // their edges before it; btnCancel, added last, ends up at the very bottom below OK.
            Controls.Add(lvData);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);

            // Rows are sorted as strings on the first column, so for example "10" comes before
            // "9".
            foreach (string[] row in ReadData(typ).OrderBy(r => r[0]))
                lvData.Items.Add(new ListViewItem(row));
        }

        /// <summary>
        /// Projects every stored object of the chosen kind into {identifier, Bezeichnung}. It
        /// materializes the rows with ToList while the container is still open, because the caller
        /// enumerates them only after the using block has closed the file.
        /// </summary>
        private static IEnumerable<string[]> ReadData(Type typ)
        {
            string file = Path.Combine(Globals.GetUserDataPath(), Properties.Settings.Default.DBPath);
            using (IObjectContainer db = Db4oFactory.OpenFile(file))
            {
                switch (typ)
                {
                    case Type.ZVEI:
                        return db.Query<FME>().Select(f => new[] { f.Folge, f.Bezeichnung }).ToList();
                    case Type.FMS:
                        return db.Query<FMS>().Select(f => new[] { f.Kennung, f.Bezeichnung }).ToList();
                    case Type.POCSAG:
                        return db.Query<DME>().Select(d => new[] { d.RIC, d.Bezeichnung }).ToList();
                    default:
                        return db.Query<Tetra>().Select(t => new[] { t.ID, t.Bezeichnung }).ToList();
                }
            }
        }

        private void Choose()
        {
            if (lvData.SelectedItems.Count == 0)
                return;
            // The row's sub-items follow the column order, so _column selects the identifier or
            // the description.
            ChoosenItem = lvData.SelectedItems[0].SubItems[_column].Text;
            DialogResult = DialogResult.OK;
        }
    }
}
