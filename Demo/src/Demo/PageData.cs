/*
 * Edits the places (Ort) in the db4o data file together with their four entry lists (FMS, ZVEI,
 * POCSAG, TETRA), shown as a tree beside a PropertyGrid. OnInit loads all places into the
 * in-memory list orte. The buttons, the grid and the importers change only that list and then
 * rebuild the tree with FillTree. Nothing is written until OnApply deletes every stored place with
 * its entries and stores the list again. Tree node tags carry the objects themselves (an Ort, one
 * of its lists for group nodes, or an entry), and every handler decides by these tags.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Control.FirefoxDialog;
using Db4objects.Db4o;
using Importer;
using InputBoxSample;
using Operator;

namespace Demo
{
    /// <summary>
    /// Seite "Daten": die Orte mit ihren Fahrzeugen (FMS), ZVEI-Schleifen (FME), POCSAG-RICs (DME) und
    /// Tetra-Funkgeräten aus der data.db4o anlegen, ändern, löschen und aus Dateien importieren.
    /// </summary>
    public class PageData : PropertyPage
    {
        const string msgNoGroup = "Bitte zuerst FMS, ZVEI, POCSAG oder TETRA eines Ortes wählen.";
        const string msgRead = "Datei konnte nicht gelesen werden.";

        /// <summary>
        /// Working copy of all places; it is the only source FillTree draws from and the only data
        /// OnApply writes.
        /// </summary>
        List<Ort> orte = new List<Ort>();

        TreeView tvData = new TreeView();
        PropertyGrid pgEntry = new PropertyGrid();
        ComboBox cbFormat = new ComboBox();

        public PageData()
        {
            Size = new Size(757, 506);

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Top;
            buttons.Height = 32;
            AddButton(buttons, "Neuer Ort", btnNewOrt_Click);
            AddButton(buttons, "Neuer Eintrag", btnNewEntry_Click);
            AddButton(buttons, "Löschen", btnDelete_Click);
            cbFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            // The item order must match the format numbers of Import (0 CSV, 1 BosControl, 2
            // Crusader, 3 POC32), because btnImport_Click passes SelectedIndex straight through.
            cbFormat.Items.AddRange(new object[] { "CSV", "BosControl", "Crusader", "POC32" });
            cbFormat.SelectedIndex = 0;
            buttons.Controls.Add(cbFormat);
            AddButton(buttons, "Importieren...", btnImport_Click);

            tvData.Dock = DockStyle.Left;
            tvData.Width = 280;
            tvData.HideSelection = false;
            tvData.AfterSelect += new TreeViewEventHandler(tvData_AfterSelect);
            pgEntry.Dock = DockStyle.Fill;
            pgEntry.ToolbarVisible = false;
            pgEntry.PropertyValueChanged += new PropertyValueChangedEventHandler(pgEntry_PropertyValueChanged);

            // pgEntry is added first so that its Fill dock takes only the space left after the top
            // button bar and the left tree.
            Controls.Add(pgEntry);
            Controls.Add(tvData);
            Controls.Add(buttons);
        }

        private static void AddButton(FlowLayoutPanel panel, string text, EventHandler click)
        {
            Button b = new Button();
            b.Text = text;
            b.AutoSize = true;
            b.Click += click;
            panel.Controls.Add(b);
        }

        private static string GetDBPath()
        {
            // The same file path that FromDataDlg reads, so both work on one data file.
            return Path.Combine(Globals.GetUserDataPath(), Properties.Settings.Default.DBPath);
        }

        public override void OnInit()
        {
            // A failure to open the file only shows a message; the page then continues with
            // whatever was read, possibly nothing.
            try
            {
                using (IObjectContainer db = Db4oFactory.OpenFile(GetDBPath()))
                {
                    // QueryByExample with a type returns every stored Ort.
                    foreach (Ort ort in db.QueryByExample(typeof(Ort)))
                        orte.Add(ort);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Datei konnte nicht geöffnet werden. (" + ex.Message + ")");
            }
            // null selects nothing, which also clears the PropertyGrid.
            FillTree(null);
        }

        /// <summary>
        /// Ersetzt alle gespeicherten Orte samt Einträgen durch die der Seite.
        /// </summary>
        public override void OnApply()
        {
            // Unlike OnInit there is no try block here, so a failure to open or write reaches the
            // caller.
            using (IObjectContainer db = Db4oFactory.OpenFile(GetDBPath()))
            {
                // Every stored place is removed together with each object in its four lists before
                // the page's list is stored.
                foreach (Ort ort in db.QueryByExample(typeof(Ort)))
                {
                    foreach (object entry in GetEntries(ort))
                        db.Delete(entry);
                    db.Delete(ort);
                }
                foreach (Ort ort in orte)
                {
                    // Fahrzeugkachel und Tetra-Filter lesen den Ort am Eintrag
                    ort.FMSs.ForEach(f => f.Ortsname = ort.Name);
                    ort.Tetras.ForEach(t => t.Ortsname = ort.Name);
                    db.Store(ort);
                }
                // One commit covers both the deletions and the new stores.
                db.Commit();
            }
            // After saving, no place counts as unsaved any longer.
            GlobalStore.NotSavedOrte.Clear();
        }

        /// <summary>
        /// The cast lets the four differently typed lists be joined into one sequence, in the order
        /// FMS, ZVEI, POCSAG, TETRA. OnApply uses it for deleting and Import for counting.
        /// </summary>
        private static IEnumerable<object> GetEntries(Ort ort)
        {
            return ort.FMSs.Cast<object>().Concat(ort.FMEs).Concat(ort.DMEs).Concat(ort.Tetras);
        }

        /// <summary>
        /// Gives the identifier and the description separated by a space; for example, Kennung "1"
        /// and Bezeichnung "RTW" give "1 RTW". Group lists fall through to "", but FillTree names
        /// group nodes itself.
        /// </summary>
        private static string NodeText(object o)
        {
            switch (o)
            {
                case Ort ort: return ort.Name;
                case FMS fms: return fms.Kennung + " " + fms.Bezeichnung;
                case FME fme: return fme.Folge + " " + fme.Bezeichnung;
                case DME dme: return dme.RIC + " " + dme.Bezeichnung;
                case Tetra tetra: return tetra.ID + " " + tetra.Bezeichnung;
            }
            return "";
        }

        /// <summary>
        /// Baut den Baum neu: Ort, darunter FMS, ZVEI, POCSAG, TETRA mit den Einträgen; wählt den
        /// Knoten von select.
        /// </summary>
        private void FillTree(object select)
        {
            // The node to select is found by reference comparison of select with each Ort, each
            // list and each entry, so it must be one of the objects already held in orte.
            TreeNode selected = null;
            tvData.BeginUpdate();
            tvData.Nodes.Clear();
            foreach (Ort ort in orte)
            {
                TreeNode nodeOrt = tvData.Nodes.Add(NodeText(ort));
                nodeOrt.Tag = ort;
                // Each group node's tag is the list object itself; btnNewEntry_Click reads its
                // generic element type to create new entries.
                var groups = new (string, IList)[] { ("FMS", ort.FMSs), ("ZVEI", ort.FMEs), ("POCSAG", ort.DMEs), ("TETRA", ort.Tetras) };
                foreach (var (text, list) in groups)
                {
                    TreeNode nodeGroup = nodeOrt.Nodes.Add(text);
                    nodeGroup.Tag = list;
                    foreach (object entry in list)
                    {
                        TreeNode node = nodeGroup.Nodes.Add(NodeText(entry));
                        node.Tag = entry;
                        if (entry == select)
                            selected = node;
                    }
                    if (list == select)
                        selected = nodeGroup;
                }
                if (ort == select)
                    selected = nodeOrt;
            }
            tvData.EndUpdate();
            // Setting SelectedNode raises AfterSelect, which fills the grid; without a selection
            // no event fires, so the grid is cleared here to avoid showing an object that is no
            // longer in the tree.
            if (selected != null)
            {
                selected.EnsureVisible();
                selected.Expand();
                tvData.SelectedNode = selected;
            }
            else
            {
                pgEntry.SelectedObject = null;
            }
        }

        private void tvData_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Gruppenknoten haben die Liste als Tag, sie wird nicht bearbeitet.
            pgEntry.SelectedObject = e.Node.Tag is IList ? null : e.Node.Tag;
        }

        /// <summary>
        /// Refreshes the node caption so that edits to the identifier or description show at once;
        /// the caption of an Ort node follows its Name.
        /// </summary>
        private void pgEntry_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            if (tvData.SelectedNode != null)
                tvData.SelectedNode.Text = NodeText(tvData.SelectedNode.Tag);
        }

        /// <summary>
        /// Der Ort des gewählten Knotens, sonst null.
        /// </summary>
        private Ort GetSelectedOrt()
        {
            // Climbs from an entry (two levels) or a group (one level) to the place node; a null
            // selection gives null.
            TreeNode node = tvData.SelectedNode;
            while (node != null && !(node.Tag is Ort))
                node = node.Parent;
            return node == null ? null : (Ort)node.Tag;
        }

        /// <summary>
        /// Neuer, noch nicht gespeicherter Ort; die Übersicht zeigt ihn über GlobalStore.NotSavedOrte.
        /// </summary>
        private Ort AddOrt(string name)
        {
            Ort ort = new Ort();
            ort.Name = name;
            orte.Add(ort);
            GlobalStore.NotSavedOrte.Add(ort);
            return ort;
        }

        private void btnNewOrt_Click(object sender, EventArgs e)
        {
            // The default name is not checked, so several places may share it.
            FillTree(AddOrt("Neuer Ort"));
        }

        private void btnNewEntry_Click(object sender, EventArgs e)
        {
            // From an entry the step goes up to its group node. From a place the parent is null,
            // so the message below is shown.
            TreeNode node = tvData.SelectedNode;
            if (node != null && !(node.Tag is IList))
                node = node.Parent;
            if (node == null || !(node.Tag is IList))
            {
                MessageBox.Show(msgNoGroup);
                return;
            }
            IList list = (IList)node.Tag;
            // Creates an element of the list's type through its parameterless constructor; for
            // example, the FMS group's list yields a new FMS. This requires each list to be a
            // generic list.
            object entry = Activator.CreateInstance(list.GetType().GetGenericArguments()[0]);
            list.Add(entry);
            // Selecting the new entry shows it in the grid straight away.
            FillTree(entry);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            TreeNode node = tvData.SelectedNode;
            // Group nodes carry their list and cannot be deleted.
            if (node == null || node.Tag is IList)
                return;
            if (node.Tag is Ort)
            {
                // The place leaves only the working list; its stored copy disappears on the next
                // OnApply.
                orte.Remove((Ort)node.Tag);
                GlobalStore.NotSavedOrte.Remove((Ort)node.Tag);
                FillTree(null);
            }
            else
            {
                // An entry node's parent is always its group node, whose tag is the list that
                // holds the entry.
                IList list = (IList)node.Parent.Tag;
                list.Remove(node.Tag);
                FillTree(list);
            }
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Title = cbFormat.Text + "-Import";
            if (ofd.ShowDialog(this) != DialogResult.OK)
                return;
            // Vorschlag: der gewählte Ort, sonst der Dateiname
            Ort selected = GetSelectedOrt();
            InputBoxResult res = InputBox.Show("Ort: ", "Importieren nach", selected != null ? selected.Name : Path.GetFileNameWithoutExtension(ofd.FileName),
                null, Location.X + Width / 2 - 30, Location.Y + Height / 2 - 10, RegexPattern.None, true);
            // A cancelled input or an empty place name aborts the import without a message.
            if (!res.OK || res.Text == "")
                return;
            string msg = Import(ofd.FileName, cbFormat.SelectedIndex, res.Text);
            if (msg != null)
                MessageBox.Show(msg);
        }

        /// <summary>
        /// Importiert file im Format format (0 CSV, 1 BosControl, 2 Crusader, 3 POC32) in den Ort
        /// ortName; gibt es ihn nicht, wird er neu angelegt.
        /// </summary>
        /// <returns>Meldung für den Benutzer, null nach Abbruch</returns>
        internal string Import(string file, int format, string ortName)
        {
            // Entries are first collected in a temporary place, so a failed or empty import leaves
            // orte unchanged.
            Ort imported = new Ort();
            try
            {
                switch (format)
                {
                    case 0:
                        // false means the user cancelled the CSV column dialog; null tells the
                        // caller to show no message.
                        if (!ImportCsv(file, imported))
                            return null;
                        break;
                    case 1:
                        BosControlImporter bos = new BosControlImporter(file);
                        // CheckRead turns a false from ReadIn into an IOException, which the catch
                        // below reports together with msgRead.
                        CheckRead(bos.ReadIn());
                        imported.FMSs.AddRange(bos.GetFMSs());
                        imported.FMEs.AddRange(bos.GetFMEs());
                        break;
                    case 2:
                        CrusaderImporter crusader = new CrusaderImporter(file);
                        CheckRead(crusader.ReadIn());
                        imported.FMSs.AddRange(crusader.GetFMSs());
                        imported.FMEs.AddRange(crusader.GetFMEs());
                        imported.DMEs.AddRange(crusader.GetDMEs());
                        break;
                    case 3:
                        Poc32Importer poc32 = new Poc32Importer(file);
                        CheckRead(poc32.ReadIn());
                        imported.DMEs.AddRange(poc32.GetDMEs());
                        break;
                }
            }
            catch (Exception ex)
            {
                // This also catches a read failure from ImportCsv's first call to readFields.
                return "Import fehlgeschlagen. (" + ex.Message + ")";
            }

            // Counts across all four lists; for example, 3 FMS plus 2 ZVEI entries gives 5.
            int count = GetEntries(imported).Count();
            if (count == 0)
                return "Die Datei enthält keine Einträge.";
            // The name must match exactly (an ordinal comparison that is case-sensitive); the
            // first match wins, and otherwise a new unsaved place is created.
            Ort ort = orte.Find(o => o.Name == ortName) ?? AddOrt(ortName);
            ort.FMSs.AddRange(imported.FMSs);
            ort.FMEs.AddRange(imported.FMEs);
            ort.DMEs.AddRange(imported.DMEs);
            ort.Tetras.AddRange(imported.Tetras);
            FillTree(ort);
            return count + " Einträge nach \"" + ort.Name + "\" importiert.";
        }

        private static void CheckRead(bool ok)
        {
            if (!ok)
                throw new IOException(msgRead);
        }

        /// <summary>
        /// Fragt Trennzeichen, Art und Spalten ab und liest die CSV-Datei damit in imported ein.
        /// </summary>
        private bool ImportCsv(string file, Ort imported)
        {
            // Builds the column dialog in code; AddRow places each row 30 pixels below the one
            // before, from row 0 at y 12 down to row 6 at y 192, above the buttons at y 224.
            Form dlg = new Form();
            dlg.Text = "CSV-Import";
            dlg.FormBorderStyle = FormBorderStyle.FixedDialog;
            dlg.StartPosition = FormStartPosition.CenterParent;
            dlg.ClientSize = new Size(360, 260);

            ComboBox cbArt = new ComboBox();
            cbArt.DropDownStyle = ComboBoxStyle.DropDownList;
            cbArt.Items.AddRange(new object[] { "FMS", "ZVEI", "POCSAG", "TETRA" });
            cbArt.SelectedIndex = 0;
            AddRow(dlg, "Art", cbArt, 0);
            TextBox txtSeperator = new TextBox();
            txtSeperator.Text = ";";
            AddRow(dlg, "Trennzeichen", txtSeperator, 1);
            // Row i sets c[i] below: c[0] is the identifier, c[1] the description, c[2] Info, c[3]
            // Opta and c[4] Typ. ZVEI and POCSAG use only the first two, and TETRA uses c[0], c[1]
            // and c[3].
            string[] names = { "Kennung/Folge/RIC/ISSI", "Bezeichnung", "Info", "Opta", "Typ" };
            ComboBox[] cbColumns = new ComboBox[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                cbColumns[i] = new ComboBox();
                cbColumns[i].DropDownStyle = ComboBoxStyle.DropDownList;
                AddRow(dlg, names[i], cbColumns[i], i + 2);
            }

            CSVImporter csv = null;
            // Reads the file again with the current separator and refills every column box with
            // "(keine)" at index 0 followed by the file's fields. Row i preselects field i when it
            // exists. For example, a file with three fields preselects fields 0 to 2 for the first
            // three rows and "(keine)" for Opta and Typ.
            EventHandler readFields = delegate
            {
                // With an empty separator nothing is read, and csv and the boxes keep their
                // previous state.
                if (txtSeperator.Text == "")
                    return;
                csv = new CSVImporter(file, txtSeperator.Text.ToCharArray());
                CheckRead(csv.ReadIn());
                string[] fields = csv.GetFieldlist();
                for (int i = 0; i < cbColumns.Length; i++)
                {
                    cbColumns[i].Items.Clear();
                    cbColumns[i].Items.Add("(keine)");
                    cbColumns[i].Items.AddRange(fields);
                    cbColumns[i].SelectedIndex = i < fields.Length ? i + 1 : 0;
                }
            };
            // Runs once before the dialog is shown so that the boxes are filled and csv is set; a
            // read error here leaves ImportCsv as an exception.
            readFields(null, null);
            txtSeperator.TextChanged += readFields;

            Button btnOK = new Button();
            btnOK.Text = "Importieren";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(170, 224);
            Button btnCancel = new Button();
            btnCancel.Text = "Abbrechen";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(260, 224);
            dlg.Controls.Add(btnOK);
            dlg.Controls.Add(btnCancel);
            dlg.AcceptButton = btnOK;
            dlg.CancelButton = btnCancel;
            if (dlg.ShowDialog(this) != DialogResult.OK)
                return false;

            // Spalte -1 = keine
            int[] c = cbColumns.Select(cb => cb.SelectedIndex - 1).ToArray();
            switch (cbArt.SelectedIndex)
            {
                case 0:
                    imported.FMSs.AddRange(csv.GetFMSs(c[0], c[1], c[2], c[3], c[4]));
                    break;
                case 1:
                    imported.FMEs.AddRange(csv.GetFMEs(c[0], c[1]));
                    break;
                case 2:
                    imported.DMEs.AddRange(csv.GetDMEs(c[0], c[1]));
                    break;
                case 3:
                    imported.Tetras.AddRange(csv.GetTetraFugs(c[0], c[1], c[3]));
                    break;
            }
            return true;
        }

        private static void AddRow(Form dlg, string text, System.Windows.Forms.Control control, int row)
        {
            Label label = new Label();
            label.Text = text + ":";
            label.AutoSize = true;
            // The label sits 3 pixels lower than its control so that the texts line up.
            label.Location = new Point(12, 15 + row * 30);
            control.Location = new Point(170, 12 + row * 30);
            control.Width = 170;
            dlg.Controls.Add(label);
            dlg.Controls.Add(control);
        }
    }
}
