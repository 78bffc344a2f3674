/*
 * Lets the user create or edit a ListFilter that picks Tetra devices by place, by single ISSI or
 * by a wildcard pattern, and turns the chosen entries into one anchored Regex on the filter. The
 * caller passes the filter to the constructor, supplies place names and devices through SetOrte
 * and SetData, and fills ExistingLists before showing the form, because the Load handler reads all
 * three. A ListTyp of null means a new filter; otherwise the dialog starts in edit mode and
 * rebuilds its selection from the stored pattern. Switching the type radio buttons runs
 * TypeChanged, which swaps the visible picker, refills it and empties the selection list lbSel.
 * btnOK_Click validates the title and selection and sets DialogResult only on success, so any
 * failed check keeps the dialog open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Collections;
using System.Text.RegularExpressions;
using Helper;

namespace Operator {
    public partial class TetraListFilterDialog : Form {
        /// <summary>
        /// Place names shown in the Standort picker and used to group devices in the ISSI tree;
        /// replaced wholesale by SetOrte.
        /// </summary>
        List<string> _orte = new List<string>();
        /// <summary>
        /// Devices looked up by ID and by Ortsname when loading pickers and building the place
        /// pattern; replaced by SetData.
        /// </summary>
        List<Demo.Tetra> _tetras = new List<Demo.Tetra>();
        /// <summary>
        /// Titles already in use; btnOK_Click rejects a title found here, and in edit mode the
        /// filter's own title is removed on load so keeping it is allowed.
        /// </summary>
        public List<string> ExistingLists = new List<string>();

        private Button btnCancel;
        private Button btnOK;
        private Label label1;
        private TextBox txtTitle;
        private RadioButton rbOrt;
        private RadioButton rbISSI;
        private GroupBox gb1;
        private RadioButton rbNotAll;
        private RadioButton rbAll;
        private Button btnDel;
        private Button btnAdd;
        private ListBox lbSel;
        private ListBox lbAll;
        private TreeView treeView1;
        private RadioButton rbRegex;
        private TextBox txtRegex;

        public ListFilter Filter { get; protected set; }

        public TetraListFilterDialog(ListFilter filter) {
            InitializeComponent();
            Filter = filter;
            // In edit mode the title box is bound to Filter.Title, so typing updates the filter
            // immediately; in create mode the title is only copied in btnOK_Click.
            if (Filter.ListTyp != null) {
                this.Text = "Tetra Filter bearbeiten";
                SetBindings();
            }
        }
        
        private void SetBindings() {
            txtTitle.DataBindings.Add("Text", Filter, "Title", false, DataSourceUpdateMode.OnPropertyChanged);
        }

        private void TetraListFilterDialog_Load(object sender, EventArgs e) {
            // Checking rbOrt fires rbOrt_CheckedChanged, which already runs TypeChanged and
            // LoadData once before the explicit call below.
            if (Filter.ListTyp == null) {
                rbOrt.Checked = true;
                rbAll.Checked = true;
            }

            LoadData();

            if (Filter.ListTyp != null) {
                ExistingLists.Remove(Filter.Title);

                if (Filter.MatchAll) {
                    rbAll.Checked = true;
                } else {
                    rbNotAll.Checked = true;
                }

                // Each piece is later compared with Tetra IDs or shown as a list entry.
                List<string> rics = Utils.SplitRegex(Filter.RegexFilter.ToString());
                // The radio button must be set before entries are added, because its
                // CheckedChanged runs TypeChanged, which clears lbSel.
                if (Filter.FilterTyp == (int)ListFilter.Filtertyp.Ort) {
                    rbOrt.Checked = true;
                    foreach (string ric in rics) {
                        // A place with several devices is listed once.
                        if (!lbSel.Items.Contains(GetOrtFromRic(ric))) {
                            lbSel.Items.Add(GetOrtFromRic(ric));
                        }
                    }
                    // Places already selected are removed from lbAll so no place is offered on
                    // both sides.
                    foreach (object it in new ArrayList(lbSel.Items)) {
                        lbAll.Items.Remove(it);
                    }
                } else if (Filter.FilterTyp == (int)ListFilter.Filtertyp.Spez) {
                    rbISSI.Checked = true;
                    foreach (string ric in rics) {
                        lbSel.Items.Add(ric);
                    }
                } else if (Filter.FilterTyp == (int)ListFilter.Filtertyp.Regex) {
                    rbRegex.Checked = true;
                    foreach (string ric in rics) {
                        lbSel.Items.Add(ric);
                    }
                }
            }
        }

        /// <summary>
        /// Linear search returning the Ortsname of the first device whose ID equals r; several
        /// unknown IDs all map to the one entry "Unbekannt".
        /// </summary>
        private string GetOrtFromRic(string r) {
            foreach (Demo.Tetra tetra in _tetras) {
                if (tetra.ID == r) {
                    return tetra.Ortsname;
                }
            }
            return "Unbekannt";
        }

        /// <summary>
        /// Regex mode has no picker to load, so nothing happens when rbRegex is checked or no type
        /// is checked.
        /// </summary>
        private void LoadData() {
            if (rbOrt.Checked) {
                lbAll.Items.Clear();
                lbAll.Items.AddRange(_orte.ToArray());
                SortListBoxItems(lbAll);
            } else if (rbISSI.Checked) {
                treeView1.Nodes.Clear();
                foreach (string ort in _orte) {
                    List<TreeNode> rns = new List<TreeNode>();
                    foreach (Demo.Tetra temp in _tetras) {
                        if (temp.Ortsname == ort) {
                            rns.Add(new TreeNode(temp.ID));
                        }
                    }
                    // Places without any device get no tree node, so the tree can hold fewer
                    // top-level nodes than _orte has entries.
                    if (rns.Count > 0) {
                        TreeNode ortsName = new TreeNode(ort, rns.ToArray());
                        treeView1.Nodes.Add(ortsName);
                    }
                }
            }
        }
        
        /// <summary>
        /// Stores the caller's list itself; it must be set before the form loads.
        /// </summary>
        public void SetOrte(List<string> list) {
            _orte = list;
        }

        public void SetData(List<Demo.Tetra> list) {
            _tetras = list;
        }

        private void btnOK_Click(object sender, EventArgs e) {
            // MatchAll is written before validation, so it changes on the filter even if a later
            // check keeps the dialog open.
            Filter.MatchAll = rbAll.Checked;

            if (txtTitle.Text.Trim() == string.Empty) {
                MessageBox.Show("Es muss ein Titel angegeben werden", "Titel", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            } else if (!Globals.IsValidFileName(txtTitle.Text) || txtTitle.Text.Contains(",")) {
                MessageBox.Show("Der für das Fenster angebene Titel ist ungültig.\n" +
                    "Der Titel darf keine Sonderzeichen enthalten und darf die Maximallänge 255 Zeichen nicht überschreiten", "Titel", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The trimmed title is used for the duplicate check, so "A " and "A" count as the same
            // title.
            Filter.Title = txtTitle.Text.Trim();

            if (ExistingLists.Contains(Filter.Title)) {
                MessageBox.Show("Eine Liste mit dem Titel \"" + Filter.Title + "\" exestiert bereits. Es muss ein abweichender Titel angegeben werden.", "Titel", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (rbOrt.Checked) {
                Filter.FilterTyp = (int)ListFilter.Filtertyp.Ort;
                if (lbSel.Items.Count == 0) {
                    MessageBox.Show("Es müssen Standorte ausgewählt werden.", "Standort", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                } else {
                    List<string> rics = new List<string>();
                    // Every device whose Ortsname equals a selected place adds one anchored ID,
                    // e.g. place with devices 100 and 101 gives "^100$|^101$".
                    for (int i = 0; i < lbSel.Items.Count; i++) {
                        foreach (Demo.Tetra temp in _tetras) {
                            if (temp.Ortsname == lbSel.Items[i].ToString()) {
                                rics.Add("^" + temp.ID + "$");
                            }
                        }
                    }
                    // Selected places with no matching devices, such as "Unbekannt", add nothing,
                    // so a selection made only of them ends here.
                    if (rics.Count == 0) {
                        MessageBox.Show("Die ausgewählten Standorte haben keine Einträge.", "Standort", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    string filter = string.Empty;
                    for (int i = 0; i < rics.Count; i++) {
                        filter += rics[i];
                        if (i < rics.Count - 1) {
                            filter += "|";
                        }
                    }

                    Filter.RegexFilter = new Regex(filter);
                    // Setting DialogResult on a modal form closes it; this is the only way btnOK
                    // closes the dialog.
                    this.DialogResult = DialogResult.OK;
                }
            } else if (rbISSI.Checked || rbRegex.Checked) {
                if (rbISSI.Checked) {
                    Filter.FilterTyp = (int)ListFilter.Filtertyp.Spez;
                } else if (rbRegex.Checked) {
                    Filter.FilterTyp = (int)ListFilter.Filtertyp.Regex;
                }
                if (lbSel.Items.Count == 0) {
                    MessageBox.Show("Es muss mindestens eine " + rbISSI.Text + " angegeben werden.", rbISSI.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                } else {
                    string ricsfilt = "";
                    for (int i = 0; i < lbSel.Items.Count; i++) {
                        ricsfilt += "^" + lbSel.Items[i].ToString() + "$";
                        if (i < lbSel.Items.Count - 1) {
                            ricsfilt += "|";
                        }
                    }
                    // Wildcards become regex dots after anchoring, e.g. entry "1234???" gives
                    // "^1234...$", matching any seven-character ID starting with 1234.
                    ricsfilt = ricsfilt.Replace('?', '.');

                    bool failed = false;
                    try {
                        // The Regex constructor throws on an invalid pattern; the catch leaves
                        // RegexFilter as it was and keeps the dialog open.
                        Filter.RegexFilter = new Regex(ricsfilt);
                    } catch {
                        MessageBox.Show("Ungültiger Ausdruck.");
                        failed = true;
                    }
                    if (!failed) {
                        this.DialogResult = DialogResult.OK;
                    }
                }
            }

            // Shows when no branch above assigned a pattern and RegexFilter is still null.
            if (Filter.RegexFilter == null) {
                MessageBox.Show("Der gesetzte Filter ist ungültig", "Filter", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e) {
            if (rbOrt.Checked) {
                LB_MoveSelItems(lbAll, lbSel);
            } else if (rbISSI.Checked) {
                TV_MoveSelItems(treeView1, lbSel);
            } else if (rbRegex.Checked) {
                TxtAdd(txtRegex, lbSel);
            }
        }

        /// <summary>
        /// Accepts x or X as wildcard letters and strips a leading ^ and trailing $ because
        /// btnOK_Click adds the anchors itself; "^12xX$" becomes "12??". Unlike the tree picker,
        /// duplicates are not checked.
        /// </summary>
        private void TxtAdd(TextBox txtRegex, ListBox lbSel) {
            string s = txtRegex.Text;
            if (s.Trim() != string.Empty) {
                s = s.Replace('x', '?');
                s = s.Replace('X', '?');

                if (s[0] == '^') {
                    s = s.Substring(1);
                }

                if (s[s.Length -1] == '$') {
                    s = s.Substring(0, s.Length - 1);
                }
                
                lbSel.Items.Add(s);
            }
        }

        /// <summary>
        /// A leaf (device) node adds its own ID; a place node adds all its device IDs; IDs already
        /// in lbSel are skipped by text comparison.
        /// </summary>
        private void TV_MoveSelItems(TreeView treeView1, ListBox lbSel) {
            if (treeView1.SelectedNode != null) {
                if (treeView1.SelectedNode.Nodes.Count <= 0) {
                    string hilf = treeView1.SelectedNode.Text;
                    bool vorhanden = false;
                    for (int i = 0; i < lbSel.Items.Count && !vorhanden; i++) {
                        if (lbSel.Items[i].ToString() == hilf) {
                            vorhanden = true;
                        }
                    }
                    if (!vorhanden) {
                        lbSel.Items.Add(hilf);
                    }
                } else {
                    foreach (TreeNode ns in treeView1.SelectedNode.Nodes) {
                        string hilf = ns.Text;
                        bool vorhanden = false;
                        for (int i = 0; i < lbSel.Items.Count && !vorhanden; i++) {
                            if (lbSel.Items[i].ToString() == hilf) {
                                vorhanden = true;
                            }
                        }
                        if (!vorhanden) {
                            lbSel.Items.Add(hilf);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Selected entries go back to lbAll, which is then sorted; in ISSI or regex mode they land
        /// in the hidden lbAll, which LoadData clears and refills only when Standort is chosen.
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e) {
            LB_MoveSelItems(lbSel, lbAll);

            SortListBoxItems(lbAll);

            // LB_MoveSelItems has already removed the selected items, so this loop normally finds
            // none left.
            foreach (object it in new ArrayList(lbSel.SelectedItems)) {
                lbSel.Items.Remove(it);
            }
        }

        /// <summary>
        /// Copies each selected item as a string into the target, then removes the originals
        /// through a snapshot, because removing items changes the live SelectedItems collection
        /// during enumeration.
        /// </summary>
        private void LB_MoveSelItems(ListBox from, ListBox to) {
            for (int i = 0; i < from.SelectedItems.Count; i++) {
                to.Items.Add(from.SelectedItems[i].ToString());
            }

            foreach (object it in new ArrayList(from.SelectedItems)) {
                from.Items.Remove(it);
            }
        }

        private void rbOrt_CheckedChanged(object sender, EventArgs e) {
            TypeChanged();
        }

        private void rbKennung_CheckedChanged(object sender, EventArgs e) {
            TypeChanged();
        }

        private void rbRegex_CheckedChanged(object sender, EventArgs e) {
            TypeChanged();
        }

        /// <summary>
        /// treeView1, lbAll and txtRegex sit at the same spot in the group box, so only the picker
        /// for the checked type is shown. A switch fires CheckedChanged on both the old and new
        /// button, so this runs twice per change.
        /// </summary>
        private void TypeChanged() {
            treeView1.Visible = rbISSI.Checked;
            lbAll.Visible = rbOrt.Checked;
            txtRegex.Visible = rbRegex.Checked;
            LoadData();
            // Entries from one type mean something different in another, so the selection is
            // dropped on every switch.
            lbSel.Items.Clear();
        }

        /// <summary>
        /// Rebuilds the list as strings in ArrayList's default sort order; the items are replaced
        /// by their ToString values.
        /// </summary>
        public void SortListBoxItems(ListBox list) {
            ArrayList hilfList = new ArrayList();

            for (int i = 0; i < list.Items.Count; i++) {
                hilfList.Add(list.Items[i].ToString());
            }

            list.Items.Clear();

            hilfList.Sort();

            foreach (string s in hilfList) {
                list.Items.Add(s);
            }
        }
    }
}
