/*
 * Settings page for how vehicles are split into tabs and how each vehicle button looks. OnInit
 * loads the stored values into the controls, the user edits them, and OnApply writes them back and
 * commits the config. There are three split modes: by location, a fixed count per tab, or free.
 * CheckChange enables only the controls of the chosen mode. In free mode tvTabs holds one root
 * node; its children (Tag "Tab") are tabs, and these hold vehicle nodes copied by text from tvFMS.
 * That tree is saved to free.xml. Two preview panels, FMS and Tetra, show the chosen line texts,
 * the round or square status fields, the optional hidden second field and the background colour.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Control.FirefoxDialog;
using Db4objects.Db4o;
using Db4objects.Db4o.Linq;
using InputBoxSample;
using Operator;

namespace Demo
{
    public partial class PageOverview : PropertyPage
    {
        /// <summary>
        /// Shown by btnUp and btnDown when the selected node carries a Tag, which marks it as a tab
        /// rather than a vehicle.
        /// </summary>
        const string msgMove = "Es können nur Fahrzeuge innerhalb der Standorte verschoben werden, nicht die Standorte selbst.";

        /// <summary>
        /// Taken from Globals.Config once, in the constructor. OnInit and OnApply skip every
        /// settings read and write while it is null.
        /// </summary>
        private VAkos.Xmlconfig xconfig;

        public PageOverview()
        {
            this.InitializeComponent();

            xconfig = Globals.Config;
        }

        /// <summary>
        /// Setting a control here fires its change handler at once. So assigning the radio buttons,
        /// combo boxes and checkboxes also updates the enabled states and the previews. The three
        /// mode flags are applied one after another in the same group box, so the last flag that is
        /// true stays checked, and if all three are false, none is.
        /// </summary>
        public override void OnInit()
        {
            if (xconfig != null)
            {
                rbNachOrt.Checked = xconfig.Settings["Aufteilung"]["NachOrt"].boolValue;
                rbPerTab.Checked = xconfig.Settings["Aufteilung"]["PerTab"].boolValue;
                // The numeric control's Minimum is 1, so a stored 0 (for example a key never
                // written) is shown as 1; a stored 4 stays 4.
                nrAnzFahrzeuge.Value = xconfig.Settings["Aufteilung"]["AnzFahrzeuge"].intValue == 0 ? 1 : xconfig.Settings["Aufteilung"]["AnzFahrzeuge"].intValue;
                rbFree.Checked = xconfig.Settings["Aufteilung"]["Free"].boolValue;
                lblLine1.Text = xconfig.Settings["Fahrzeug"]["Line1"].Value;
                lblLine2.Text = xconfig.Settings["Fahrzeug"]["Line2"].Value;
                lblLine3.Text = xconfig.Settings["Fahrzeug"]["Line3"].Value;
                lblLine4.Text = xconfig.Settings["Fahrzeug"]["Line4"].Value;

                lblLine1Tetra.Text = xconfig.Settings["Fahrzeug"]["Line1Tetra"].Value;
                lblLine2Tetra.Text = xconfig.Settings["Fahrzeug"]["Line2Tetra"].Value;
                lblLine3Tetra.Text = xconfig.Settings["Fahrzeug"]["Line3Tetra"].Value;

                cbArt.SelectedIndex = xconfig.Settings["Fahrzeug"]["BoxArt"].intValue;
                // A missing or empty Tetra style falls back to index 1, the extended view; the FMS
                // style has no such fallback.
                if (xconfig.Settings["Fahrzeug"]["BoxArtTetra"] == null || xconfig.Settings["Fahrzeug"]["BoxArtTetra"].Value == "")
                    cbArtTetra.SelectedIndex = 1;
                else
                    cbArtTetra.SelectedIndex = xconfig.Settings["Fahrzeug"]["BoxArtTetra"].intValue;

                // Empty stored texts get the same defaults that btnReset writes, so an
                // unconfigured page looks like a reset one.
                if (lblLine1.Text == "")
                    lblLine1.Text = "Bezeichnung";
                if (lblLine2.Text == "")
                    lblLine2.Text = "Info";
                if (lblLine3.Text == "")
                    lblLine3.Text = "Rufname";
                if (lblLine4.Text == "")
                    lblLine4.Text = "Statusuhrzeit";

                // Tetra defaults match those in btnResetTetra.
                if (lblLine1Tetra.Text == "")
                    lblLine1Tetra.Text = "Kennung";
                if (lblLine2Tetra.Text == "")
                    lblLine2Tetra.Text = "Bezeichnung";
                if (lblLine3Tetra.Text == "")
                    lblLine3Tetra.Text = "weitere ISSIs";

                // Checking one shape button fires the shared shape handler, which swaps the circle
                // and square pictures and then repositions them.
                bool square = xconfig.Settings["Fahrzeug"]["Square"].boolValue;
                if (square)
                    rbEckig.Checked = true;
                else
                    rbRound.Checked = true;

                bool squareTetra = xconfig.Settings["Fahrzeug"]["SquareTetra"].boolValue;
                if (squareTetra)
                    rbEckigTetra.Checked = true;
                else
                    rbRundTetra.Checked = true;

                // These assignments fire the checkbox handlers only when the value actually
                // changes; CheckIfDoNowShowLst is therefore called explicitly further down.
                checkDoNotShowLstStatus.Checked = xconfig.Settings["Fahrzeug"]["DoNotShowLst"].boolValue;
                checkDoNotShowLstStatusTetra.Checked = xconfig.Settings["Fahrzeug"]["DoNotShowLstTetra"].boolValue;

                // The colour is kept as an HTML colour string produced by ColorTranslator.ToHtml,
                // for example "#FF8000" or a named colour; an empty value means white.
                if (Globals.Config.Settings["Fahrzeug"]["BgColor"].Value != "")
                    btnBgColor.BackColor = System.Drawing.ColorTranslator.FromHtml(Globals.Config.Settings["Fahrzeug"]["BgColor"].Value);
                else
                    btnBgColor.BackColor = System.Drawing.Color.White;

                // lblLine3 and lblLine4 are children of the tab page, not of panelBox; they only
                // lie over the panel when it is 76 high. Their own BackColor is set to the panel
                // colour so that they blend in with it.
                panelBox.BackColor = btnBgColor.BackColor;
                this.lblLine3.BackColor = btnBgColor.BackColor;
                this.lblLine4.BackColor = btnBgColor.BackColor;

                if (Globals.Config.Settings["Fahrzeug"]["BgColorTetra"].Value != "")
                    btnBgColorTetra.BackColor = System.Drawing.ColorTranslator.FromHtml(Globals.Config.Settings["Fahrzeug"]["BgColorTetra"].Value);
                else
                    btnBgColorTetra.BackColor = System.Drawing.Color.White;

                // Same reason as for the FMS labels: lblLine3Tetra sits on the tab page and is
                // coloured like the panel it overlaps.
                this.lblLine3Tetra.BackColor = btnBgColorTetra.BackColor;
                panelBoxTetra.BackColor = btnBgColorTetra.BackColor;

                checkSprechwunschFeldBlink.Checked = xconfig.Settings["Fahrzeug"]["BlinkField"].boolValue;
                checkStatusFeldBlinkt.Checked = xconfig.Settings["Fahrzeug"]["BlinkFieldLst"].boolValue;


                // Runs after both the shape and the checkbox are set, so the previews end in the
                // right layout even if no checkbox handler fired.
                CheckIfDoNowShowLst();


                // The list must be filled before the stored selection can be matched to it. The
                // stored value is the semicolon string built by GetStringFromCheckedListBox, for
                // example "Nord;Süd;". Stored names that no longer appear in the list are ignored.
                this.LoadStandortData();
                string standorte = Globals.Config.Settings["Aufteilung"]["Standorte"].Value;
                List<string> listStandorte = Helper.Utils.StringToList(standorte);
                for (int i = 0; i < this.clbStandorte.Items.Count; i++)
                {
                    if (listStandorte.Contains(this.clbStandorte.Items[i].ToString()))
                        this.clbStandorte.SetItemChecked(i, true);
                }

                // Both numeric controls have a Minimum of 1, so non-positive stored spacings are
                // replaced with the designer defaults 15 and 5 before they are assigned; the
                // replacement is also written to the config.
                if(xconfig.Settings["View"]["SpaceLeftRight"].intValue <= 0)
                    xconfig.Settings["View"]["SpaceLeftRight"].intValue = 15;
                if(xconfig.Settings["View"]["SpaceTopBottom"].intValue <= 0)
                    xconfig.Settings["View"]["SpaceTopBottom"].intValue = 5;

                nrSpaceRightLeft.Value = xconfig.Settings["View"]["SpaceLeftRight"].intValue;
                nrSpaceTopBottom.Value = xconfig.Settings["View"]["SpaceTopBottom"].intValue;
            }

            // Runs even without a config, so tvTabs always has the root node that the tab handlers
            // reach as Nodes[0].
            LoadFreeTabs();

            // The Tetra page stays visible but its controls are disabled; tabButton_Selected
            // explains this when the page is opened.
            tabTetra.Enabled = Globals.IsProVersion();
        }

        /// <summary>
        /// Restores the free tab tree from free.xml in the user data folder and makes sure a root
        /// named "Tabs" exists. DelTab, RenameTab and the F2 key recognise the root by that text.
        /// </summary>
        private void LoadFreeTabs()
        {
            string filename = Path.Combine(Globals.GetUserDataPath(), "free.xml");
            if (File.Exists(filename))
            {
                TreeViewXml tvxml = new TreeViewXml();
                tvxml.XmlToTreeView(filename, this.tvTabs);
            }
            // This covers a missing file as well as a file that yields no nodes.
            if (this.tvTabs.Nodes.Count == 0)
                this.tvTabs.Nodes.Add("Tabs");

            this.tvTabs.Nodes[0].Expand();
        }

        /// <summary>
        /// Re-applies the enabled states each time the page is shown.
        /// </summary>
        public override void OnSetActive()
        {
            CheckChange();
        }

        /// <summary>
        /// Copies every control back into the config and commits it. The free tab tree is saved to
        /// its own file even when there is no config.
        /// </summary>
        public override void OnApply()
        {
            if (xconfig != null)
            {
                xconfig.Settings["Aufteilung"]["NachOrt"].boolValue = this.rbNachOrt.Checked;
                xconfig.Settings["Aufteilung"]["PerTab"].boolValue = this.rbPerTab.Checked;
                xconfig.Settings["Aufteilung"]["AnzFahrzeuge"].intValue = (int)this.nrAnzFahrzeuge.Value;
                xconfig.Settings["Aufteilung"]["Free"].boolValue = this.rbFree.Checked;
                // Only checked locations are stored, as "Name;" pairs; with nothing checked, an
                // empty string is stored.
                Globals.Config.Settings["Aufteilung"]["Standorte"].Value = GetStringFromCheckedListBox(this.clbStandorte);

                xconfig.Settings["Fahrzeug"]["BoxArt"].intValue = cbArt.SelectedIndex;
                xconfig.Settings["Fahrzeug"]["BoxArtTetra"].intValue = cbArtTetra.SelectedIndex;
                xconfig.Settings["Fahrzeug"]["Line1"].Value = lblLine1.Text;
                xconfig.Settings["Fahrzeug"]["Line2"].Value = lblLine2.Text;
                xconfig.Settings["Fahrzeug"]["Line3"].Value = lblLine3.Text;
                xconfig.Settings["Fahrzeug"]["Line4"].Value = lblLine4.Text;
                xconfig.Settings["Fahrzeug"]["Line1Tetra"].Value = lblLine1Tetra.Text;
                xconfig.Settings["Fahrzeug"]["Line2Tetra"].Value = lblLine2Tetra.Text;
                xconfig.Settings["Fahrzeug"]["Line3Tetra"].Value = lblLine3Tetra.Text;
                xconfig.Settings["Fahrzeug"]["Square"].boolValue = rbEckig.Checked;
                xconfig.Settings["Fahrzeug"]["SquareTetra"].boolValue = rbEckigTetra.Checked;
                xconfig.Settings["Fahrzeug"]["DoNotShowLst"].boolValue = checkDoNotShowLstStatus.Checked;
                xconfig.Settings["Fahrzeug"]["DoNotShowLstTetra"].boolValue = checkDoNotShowLstStatusTetra.Checked;
                xconfig.Settings["Fahrzeug"]["BlinkField"].boolValue = checkSprechwunschFeldBlink.Checked;
                xconfig.Settings["Fahrzeug"]["BlinkFieldLst"].boolValue = checkStatusFeldBlinkt.Checked;
                Globals.Config.Settings["Fahrzeug"]["BgColor"].Value = System.Drawing.ColorTranslator.ToHtml(btnBgColor.BackColor);
                Globals.Config.Settings["Fahrzeug"]["BgColorTetra"].Value = System.Drawing.ColorTranslator.ToHtml(btnBgColorTetra.BackColor);

                xconfig.Settings["View"]["SpaceLeftRight"].intValue = (int)nrSpaceRightLeft.Value;
                xconfig.Settings["View"]["SpaceTopBottom"].intValue = (int)nrSpaceTopBottom.Value;
                // Commit comes after all assignments, so the values are persisted together.
                xconfig.Commit();
            }

            SaveFreeTabs();
        }

        /// <summary>
        /// Writes free.xml only when the root has at least one tab. Otherwise any existing file is
        /// deleted, so the next LoadFreeTabs starts again from a bare root.
        /// </summary>
        private void SaveFreeTabs()
        {
            string filename = Path.Combine(Globals.GetUserDataPath(), "free.xml");
            if (this.tvTabs.Nodes != null && this.tvTabs.Nodes.Count > 0 && this.tvTabs.Nodes[0] != null &&
                this.tvTabs.Nodes[0].Nodes != null && this.tvTabs.Nodes[0].Nodes.Count > 0 )
            {
                TreeViewXml tvxml = new TreeViewXml();
                tvxml.TreeViewToXml(this.tvTabs, filename);
            }
            else
            {
                if(File.Exists(filename))
                    File.Delete(filename);
            }
        }

        /// <summary>
        /// Opens the db4o file named by the DBPath setting in the user data folder and walks every
        /// stored Ort. Each location name goes into clbStandorte. Locations that have vehicles also
        /// get a node in tvFMS, with one child per vehicle sorted by Kennung. Any failure while
        /// opening or reading is shown in a message box, and the method still goes on to add the
        /// unsaved locations. The using block closes the container on both paths.
        /// </summary>
        private void LoadStandortData()
        {
            try
            {
                string pathToDB = Path.Combine(Globals.GetUserDataPath(), Properties.Settings.Default.DBPath);

                using (IObjectContainer db = Db4oFactory.OpenFile(pathToDB))
                {
                    IObjectSet results = db.QueryByExample(typeof(Ort));

                    foreach (Ort ort in results)
                    {
                        this.clbStandorte.Items.Add(ort.Name);

                        List<TreeNode> treeNodes = new List<TreeNode>();

                        foreach (FMS fms in ort.GetFMSs().OrderBy(f => f.Kennung))
                        {
                            string name = fms.Kennung;
                            // A vehicle shows as "Bezeichnung (Kennung)", for example "RTW 1
                            // (4711)", or just "4711" when Bezeichnung is null or empty.
                            if (fms.Bezeichnung != null && fms.Bezeichnung != "")
                                name = string.Format("{0} ({1})", fms.Bezeichnung, fms.Kennung);
                            treeNodes.Add(new TreeNode(name));
                        }

                        // Locations without vehicles stay out of the tree but remain in the
                        // checked list.
                        if (treeNodes.Count > 0)
                        {
                            TreeNode treeNodeOrt = new TreeNode(ort.Name, treeNodes.ToArray());
                            tvFMS.Nodes.Add(treeNodeOrt);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Datei konnte nicht geöffnet werden. (" + ex.Message + ")");
            }
            
            // Locations held in GlobalStore but not yet stored are added to the checked list only,
            // never to tvFMS. A name already taken from the database is not added twice.
            foreach (Ort ort in GlobalStore.NotSavedOrte)
            {
                if( !this.clbStandorte.Items.Contains(ort.Name) )
                    this.clbStandorte.Items.Add(ort.Name);
            }
        }

        /// <summary>
        /// Joins the text of every checked item, each followed by ';'. For items A, B and C with A
        /// and C checked, the result is "A;C;". The counter i runs in step with the foreach so that
        /// GetItemChecked looks at the same item. Every item must be a string, or the foreach cast
        /// fails.
        /// </summary>
        public static string GetStringFromCheckedListBox(CheckedListBox clb)
        {
            string rv = "";
            int i = 0;
            foreach (string s in clb.Items)
            {
                if (clb.GetItemChecked(i))
                    rv += s + ";";
                i++;
            }
            return rv;
        }

        private void rbNachOrt_CheckedChanged(object sender, EventArgs e)
        {
            CheckChange();
        }

        private void rbPerTab_CheckedChanged(object sender, EventArgs e)
        {
            CheckChange();
        }

        private void rbFree_CheckedChanged(object sender, EventArgs e)
        {
            CheckChange();
        }

        /// <summary>
        /// Each mode enables only its own inputs: the count for per-tab, the location list for
        /// by-location, and both trees plus the shift and add/remove buttons for free. btnUp and
        /// btnDown are not touched here.
        /// </summary>
        private void CheckChange()
        {
            nrAnzFahrzeuge.Enabled = rbPerTab.Checked;
            clbStandorte.Enabled = rbNachOrt.Checked;

            tvFMS.Enabled = rbFree.Checked;
            tvTabs.Enabled = rbFree.Checked;
            btnShiftLeft.Enabled = rbFree.Checked;
            btnShiftRight.Enabled = rbFree.Checked;
            btnAddTab.Enabled = rbFree.Checked;
            btnDelTab.Enabled = rbFree.Checked;
        }

        private void lblLine1_MouseHover(object sender, EventArgs e)
        {
            SetAsLink(this.lblLine1, true);
        }

        private void lblLine2_MouseLeave(object sender, EventArgs e)
        {
            SetAsLink(this.lblLine2, false);
        }

        private void lblLine2_MouseHover(object sender, EventArgs e)
        {
            SetAsLink(this.lblLine2, true);
        }

        private void lblLine1_MouseLeave(object sender, EventArgs e)
        {
            SetAsLink(this.lblLine1, false);
        }

        private void lblLine3_MouseHover(object sender, EventArgs e)
        {
            SetAsLink(this.lblLine3, true);
        }

        private void lblLine3_MouseLeave(object sender, EventArgs e)
        {
            SetAsLink(this.lblLine3, false);
        }

        private void lblLine4_MouseHover(object sender, EventArgs e)
        {
            SetAsLink(this.lblLine4, true);
        }

        private void lblLine4_MouseLeave(object sender, EventArgs e)
        {
            SetAsLink(this.lblLine4, false);
        }

        private void lblLine1Tetra_MouseHover(object sender, EventArgs e)
        {
            SetAsLink(this.lblLine1Tetra, true);
        }

        private void lblLine1Tetra_MouseLeave(object sender, EventArgs e)
        {
            SetAsLink(this.lblLine1Tetra, false);
        }

        private void lblLine2Tetra_MouseHover(object sender, EventArgs e)
        {
            SetAsLink(this.lblLine2Tetra, true);
        }

        private void lblLine2Tetra_MouseLeave(object sender, EventArgs e)
        {
            SetAsLink(this.lblLine2Tetra, false);
        }

        private void lblLine3Tetra_MouseHover(object sender, EventArgs e)
        {
            SetAsLink(this.lblLine3Tetra, true);
        }

        private void lblLine3Tetra_MouseLeave(object sender, EventArgs e)
        {
            SetAsLink(this.lblLine3Tetra, false);
        }

        /// <summary>
        /// Shared hover feedback for the clickable line labels. A new Font is derived from the
        /// current one with Underline or Regular. A sender that is not a Label is ignored.
        /// </summary>
        private void SetAsLink(object sender, bool underline)
        {
            System.Windows.Forms.Label label = sender as System.Windows.Forms.Label;
            if (label != null)
                label.Font = new System.Drawing.Font(label.Font, underline ? System.Drawing.FontStyle.Underline : System.Drawing.FontStyle.Regular);
        }

        /// <summary>
        /// The Tetra labels pass tetra=true to get the extra choices. An empty result, from a
        /// cancel, leaves the old text in place.
        /// </summary>
        private void lblLine1Tetra_Click(object sender, EventArgs e)
        {
            string result = MakeChoiceForButtonLabel(lblLine1Tetra, true);
            if (result != "")
                lblLine1Tetra.Text = result;
        }

        private void lblLine2Tetra_Click(object sender, EventArgs e)
        {
            string result = MakeChoiceForButtonLabel(lblLine2Tetra, true);
            if (result != "")
                lblLine2Tetra.Text = result;
        }

        private void lblLine3Tetra_Click(object sender, EventArgs e)
        {
            string result = MakeChoiceForButtonLabel(lblLine3Tetra, true);
            if (result != "")
                lblLine3Tetra.Text = result;
        }

        /// <summary>
        /// FMS labels get the base choice list; an empty result keeps the current text.
        /// </summary>
        private void lblLine1_Click(object sender, EventArgs e)
        {
            string result = MakeChoiceForButtonLabel(lblLine1);
            if (result != "")
                lblLine1.Text = result;
        }

        private void lblLine2_Click(object sender, EventArgs e)
        {
            string result = MakeChoiceForButtonLabel(lblLine2);
            if (result != "")
                lblLine2.Text = result;
        }

        private void lblLine3_Click(object sender, EventArgs e)
        {
            string result = MakeChoiceForButtonLabel(lblLine3);
            if (result != "")
                lblLine3.Text = result;
        }

        private void lblLine4_Click(object sender, EventArgs e)
        {
            string result = MakeChoiceForButtonLabel(lblLine4);
            if (result != "")
                lblLine4.Text = result;
        }
        /// <summary>
        /// Lets the user pick what a preview line shows. The label turns blue while the dialog is
        /// open and black afterwards. It returns the chosen entry, the free text for "Textfeld", or
        /// "" when the dialog is not confirmed. The callers copy the result into the label, and
        /// OnApply stores that label text as the LineN setting.
        /// </summary>
        private string MakeChoiceForButtonLabel(System.Windows.Forms.Label label, bool tetra = false)
        {
            string result = "";
            if (label != null)
            {
                label.ForeColor = System.Drawing.Color.Blue;
                List<string> auswahl = new List<string>();
                auswahl.Add("Bezeichnung");
                auswahl.Add("Info");
                auswahl.Add("Typ");
                auswahl.Add("Kennung");

                // Tetra lines also offer OPTA and "weitere ISSIs", inserted between Kennung and
                // Rufname.
                if(tetra)
                {
                    auswahl.Add("OPTA");
                    auswahl.Add("weitere ISSIs");
                }

                auswahl.Add("Rufname");
                auswahl.Add("Standort");
                auswahl.Add("Statusuhrzeit");
                auswahl.Add("Statusuhrzeit und -datum");
                auswahl.Add("Leerzeile");
                auswahl.Add("Textfeld");


                // The choice dialog opens at the current mouse position; its Result is read only
                // after OK.
                MiniDgvDlg mdgv = new MiniDgvDlg("Beschriftung festlegen", auswahl, new string[] { "Auswahl" }, System.Windows.Forms.Control.MousePosition, true);
                if (DialogResult.OK == mdgv.ShowDialog())
                {
                    result = mdgv.Result;
                    // For "Textfeld" the user types a free text instead, in an input box placed
                    // near the middle of this page. An empty entry leads to an empty result, which
                    // the callers treat like a cancel.
                    if (result == "Textfeld")
                    {
                        InputBoxResult res;
                        do
                        {
                            res = InputBox.Show("Textfeld: ", "Freitext eingeben", "", null, Location.X + Width / 2 - 30, Location.Y + Height / 2 - 10, RegexPattern.None);
                        } while (res == null && res.Text == "");

                        result = res.Text;
                    }
                }
                label.ForeColor = System.Drawing.Color.Black;
            }

            return result;
        }

        /// <summary>
        /// Context menu action: checks every location in the list.
        /// </summary>
        private void alleAuswählenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.clbStandorte.Items.Count; i++)
                this.clbStandorte.SetItemChecked(i, true);
        }

        /// <summary>
        /// Wired to both rbRound and rbEckig. It runs twice per switch, once for each button, and
        /// both runs read only rbEckig.Checked, so they give the same result. It then re-applies
        /// the hidden-status layout to the shape just shown.
        /// </summary>
        private void rbEckig_CheckedChanged(object sender, EventArgs e)
        {
            pbEckig1.Visible = rbEckig.Checked;
            pbEckig2.Visible = rbEckig.Checked;
            pbLeftCircle.Visible = !rbEckig.Checked;
            pbRightCircle.Visible = !rbEckig.Checked;

            CheckIfDoNowShowLst();
        }

        /// <summary>
        /// Asks until the name is non-empty and not already used by a tab; cancelling returns
        /// without change. AlreadyInTabTree itself tells the user about a duplicate. The "Tab" tag
        /// is what the delete, shift and move handlers check to tell tabs from vehicles.
        /// </summary>
        private void btnAddTab_Click(object sender, EventArgs e)
        {
            InputBoxResult res;
            do
            {
                res = InputBox.Show("Tabname: ", "Tabname eingeben", "", null, Location.X + Width / 2 - 30, Location.Y + Height / 2 - 10, RegexPattern.None, true);
                if (!res.OK)
                    return;
            } while (res.Text == "" || AlreadyInTabTree(res.Text));

            TreeNode node = new TreeNode(res.Text);
            node.Tag = "Tab";
            tvTabs.Nodes[0].Nodes.Add(node);
            tvTabs.Nodes[0].Expand();
        }

        /// <summary>
        /// Removes the selected node only if it is a tab, together with all its vehicles, without
        /// asking; vehicles and the root are ignored.
        /// </summary>
        private void btnDelTab_Click(object sender, EventArgs e)
        {
            if (this.tvTabs.SelectedNode != null)
            {
                if(this.tvTabs.SelectedNode.Tag != null && this.tvTabs.SelectedNode.Tag.ToString() == "Tab")
                    this.tvTabs.SelectedNode.Remove();
            }
        }

        /// <summary>
        /// Copies vehicles into the selected tab. If the selected tvFMS node is a location, each of
        /// its vehicles is copied; otherwise just the selected vehicle. tvFMS itself is unchanged,
        /// so one vehicle can sit in several tabs.
        /// </summary>
        private void btnShiftRight_Click(object sender, EventArgs e)
        {
            if (this.tvFMS.SelectedNode == null)
            {
                MessageBox.Show("Es muss ein Fahrzeug für das Tab gewählt werden");
                return;
            }
            // The target must be a node tagged "Tab"; vehicles and the untagged root are refused.
            if (tvTabs.SelectedNode == null || tvTabs.SelectedNode.Tag == null || ( tvTabs.SelectedNode.Tag != null && tvTabs.SelectedNode.Tag.ToString() != "Tab") )
            {
                MessageBox.Show("Es muss ein Tab für das Fahrzeug gewählt werden");
                return;
            }
            

            if (this.tvFMS.SelectedNode.Nodes != null && this.tvFMS.SelectedNode.Nodes.Count > 0)
            {
                foreach (TreeNode nodeFMS in this.tvFMS.SelectedNode.Nodes)
                {
                    TreeNode tpTab = this.tvTabs.SelectedNode;
                    TreeNode newTvNode = new TreeNode(nodeFMS.Text);
                    AssignToNode(newTvNode, tpTab);
                }
            }
            else
            {
                TreeNode tpTab = this.tvTabs.SelectedNode;
                TreeNode newTvNode = new TreeNode(this.tvFMS.SelectedNode.Text);
                AssignToNode(newTvNode, tpTab);
            }
        }

        /// <summary>
        /// Adds the node and expands the tab, unless a child with the same text is already there.
        /// When a whole location is copied, each duplicate gets its own message and the other
        /// vehicles are still added.
        /// </summary>
        private void AssignToNode(TreeNode nodeToAssign, TreeNode destNode)
        {
            if (IsAlreadyAssigned(nodeToAssign, destNode))
            {
                MessageBox.Show(string.Format("{0} ist dem Tab {1} bereits zugewiesen.", nodeToAssign.Text, destNode.Text));
                return;
            }
            destNode.Nodes.Add(nodeToAssign);
            destNode.Expand();
        }

        /// <summary>
        /// Compares text only, and only with the tab's direct children.
        /// </summary>
        private bool IsAlreadyAssigned(TreeNode nodeToAssign, TreeNode destNode)
        {
            if (destNode.Nodes != null && destNode.Nodes.Count > 0)
            {
                foreach (TreeNode node in destNode.Nodes)
                {
                    if (node.Text == nodeToAssign.Text)
                        return true;
                }
            }
            return false;
        }



        private void btnShiftLeft_Click(object sender, EventArgs e)
        {
            if (this.tvTabs.SelectedNode != null)
            {
                // Only non-tab nodes below the root, that is vehicles, are removed here. Tabs are
                // removed through btnDelTab or DelTab.
                if(this.tvTabs.SelectedNode.Parent != null && (this.tvTabs.SelectedNode.Tag == null || (this.tvTabs.SelectedNode.Tag != null && this.tvTabs.SelectedNode.Tag.ToString() != "Tab")) )
                {
                    if (DialogResult.Yes == MessageBox.Show($"Soll {this.tvTabs.SelectedNode.Text} wirklich gelöscht werden?", "Löschen", MessageBoxButtons.YesNo) )
                        this.tvTabs.SelectedNode.Remove();
                }
            }
        }

        /// <summary>
        /// Delete asks before removing any selected node except the root. F2 renames any node
        /// except the one named "Tabs".
        /// </summary>
        private void tvTabs_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Delete)
                DelTab();
            else if(e.KeyCode == Keys.F2 && this.tvTabs.SelectedNode != null && this.tvTabs.SelectedNode.Text != "Tabs")
                RenameTab();
        }

        /// <summary>
        /// Context-menu delete, with the same confirmation as the Delete key.
        /// </summary>
        private void tsbDel_Click(object sender, EventArgs e)
        {
            if(this.tvTabs.SelectedNode != null)
                DelTab();
        }

        /// <summary>
        /// The root is recognised by its text "Tabs", so any node with that text is protected here.
        /// Tabs are removed together with their vehicles.
        /// </summary>
        private void DelTab()
        {
            if (this.tvTabs.SelectedNode != null)
            {
                if (this.tvTabs.SelectedNode.Text == "Tabs")
                    return;

                if (DialogResult.Yes == MessageBox.Show($"Soll {this.tvTabs.SelectedNode.Text} wirklich gelöscht werden?", "Löschen", MessageBoxButtons.YesNo))
                    this.tvTabs.SelectedNode.Remove();
            }
        }

        /// <summary>
        /// Context-menu rename; it keeps the root guard that RenameTab relies on.
        /// </summary>
        private void umbenennenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.tvTabs.SelectedNode != null)
            {
                if (this.tvTabs.SelectedNode.Text == "Tabs")
                    return;

                this.RenameTab();
            }
        }


        private void RenameTab()
        {
            // Expects a selected node other than the root; the menu handler and the F2 key path
            // check this.
            string oldName = this.tvTabs.SelectedNode.Text;

            // Keeping the old name is allowed; any other name must be non-empty and not match an
            // existing tab. The selected node may also be a vehicle, and it is still checked
            // against tab names only.
            InputBoxResult res;
            do
            {
                res = InputBox.Show("Tabname: ", "Tabname ändern", oldName, null, Location.X + Width / 2 - 30, Location.Y + Height / 2 - 10, RegexPattern.None, true);
                if (!res.OK)
                    return;
            } while (res.Text == "" || (res.Text != oldName && AlreadyInTabTree(res.Text)));

            this.tvTabs.SelectedNode.Text = res.Text;
        }

        /// <summary>
        /// Case-sensitive exact match against the root's children only. It shows the duplicate
        /// message itself, so every rejected pass in the add and rename loops tells the user why.
        /// </summary>
        private bool AlreadyInTabTree(string name)
        {
            foreach (TreeNode node in this.tvTabs.Nodes[0].Nodes)
            {
                if(node.Text == name)
                {
                    MessageBox.Show($"Es ist bereits ein Tab mit dem Namen {name} vorhanden");
                    return true;
                }
            }
            return false;
        }

    

        private void btnUp_Click(object sender, EventArgs e)
        {
            // Only vehicles, the nodes below the root without a Tag, are moved within their tab.
            // Tab nodes get msgMove, and the root is ignored.
            if (this.tvTabs.SelectedNode != null && tvTabs.SelectedNode.Parent != null)
            {
                if(this.tvTabs.SelectedNode.Tag == null)
                {
                    // The parent is captured before the move, because the returned index is looked
                    // up in that parent's Nodes.
                    TreeNode tab = this.tvTabs.SelectedNode.Parent;
                    int newIndex = Extensions.MoveUp(this.tvTabs.SelectedNode);
                    // The moved vehicle stays selected at its new index within its tab.
                    this.tvTabs.SelectedNode = tab.Nodes[newIndex];
                }
                else
                {
                    MessageBox.Show(msgMove);
                }
            }
        }

        /// <summary>
        /// Mirror of btnUp: moves a vehicle one place down within its tab and keeps it selected,
        /// refuses tabs with msgMove, and ignores the root.
        /// </summary>
        private void btnDown_Click(object sender, EventArgs e)
        {
            if (this.tvTabs.SelectedNode != null && tvTabs.SelectedNode.Parent != null)
            {
                if (this.tvTabs.SelectedNode.Tag == null)
                {
                    TreeNode tab = this.tvTabs.SelectedNode.Parent;
                    int newIndex = Extensions.MoveDown(this.tvTabs.SelectedNode);
                    this.tvTabs.SelectedNode = tab.Nodes[newIndex];
                }
                else
                {
                    MessageBox.Show(msgMove);
                }
            }
        }

        /// <summary>
        /// Rebuilds the "Tab zuordnen" submenu on every opening, with one item per current tab, all
        /// bound to assign. Clearing first stops items from piling up and picks up tabs added or
        /// renamed in the meantime.
        /// </summary>
        private void cmsFMS_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.tmsToTab.DropDownItems.Clear();

            foreach (TreeNode node in this.tvTabs.Nodes[0].Nodes)
            {
                ToolStripItem item = new ToolStripMenuItem(node.Text, Properties.Resources.note_go, new EventHandler(assign));
                this.tmsToTab.DropDownItems.Add(item);
            }
        }
        private void cmsTabs_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        /// <summary>
        /// Target of the submenu items. The tab is found by the clicked item's text, then the
        /// selected vehicle, or every vehicle of a selected location, is copied into it as in
        /// btnShiftRight. Unlike the button, it does nothing silently when no vehicle is selected.
        /// </summary>
        private void assign(object sender, System.EventArgs e)
        {
            if (sender != null && sender is ToolStripMenuItem)
            {
                string tabname = (sender as ToolStripMenuItem).Text;
                if (tabname != null && tabname != "")
                {
                    TreeNode tpTab = GetTabNodeByText(tabname);
                    if (tpTab != null)
                    {
                        if (this.tvFMS.SelectedNode != null)
                        {
                            if (this.tvFMS.SelectedNode.Nodes != null && this.tvFMS.SelectedNode.Nodes.Count > 0)
                            {
                                foreach (TreeNode nodeFMS in this.tvFMS.SelectedNode.Nodes)
                                {
                                    TreeNode newTvNode = new TreeNode(nodeFMS.Text);
                                    AssignToNode(newTvNode, tpTab);
                                }
                            }
                            else
                            {
                                TreeNode newTvNode = new TreeNode(this.tvFMS.SelectedNode.Text);
                                AssignToNode(newTvNode, tpTab);
                            }
                            
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first root child whose text matches, or null; tab names are kept unique by
        /// AlreadyInTabTree.
        /// </summary>
        private TreeNode GetTabNodeByText(string tabname)
        {
            TreeNode ret = null;
            foreach (TreeNode node in this.tvTabs.Nodes[0].Nodes)
            {
                if (node.Text == tabname)
                {
                    ret = node;
                    break;
                }
            }
            return ret;
        }

        private void checkDoNotShowLstStatus_CheckedChanged(object sender, EventArgs e)
        {
            CheckIfDoNowShowLst();
        }

        private void checkDoNotShowLstStatusTetra_CheckedChanged(object sender, EventArgs e)
        {
            CheckIfDoNowShowLstTetra();
        }


        /// <summary>
        /// When the second status is hidden, the first field moves to the second field's spot (164,
        /// 9) and the second is hidden. Otherwise it returns to its designer spot (117, 9) and the
        /// second is shown again. Only the pair of the current shape is changed; the other pair is
        /// hidden anyway.
        /// </summary>
        private void CheckIfDoNowShowLst()
        {
            if (checkDoNotShowLstStatus.Checked)
            {
                if (rbEckig.Checked)
                {
                    pbEckig1.Location = pbEckig2.Location;
                    pbEckig2.Visible = false;
                }
                else if (rbRound.Checked)
                {
                    pbLeftCircle.Location = pbRightCircle.Location;
                    pbRightCircle.Visible = false;
                }
            }
            else
            {
                if (rbEckig.Checked)
                {
                    pbEckig1.Location = new System.Drawing.Point(117, 9);
                    pbEckig2.Visible = true;
                }
                else if (rbRound.Checked)
                {
                    pbLeftCircle.Location = new System.Drawing.Point(117, 9);
                    pbRightCircle.Visible = true;
                }
            }
        }

        /// <summary>
        /// Tetra counterpart of rbEckig_CheckedChanged, shared by rbRundTetra and rbEckigTetra.
        /// </summary>
        private void rbRundTetra_CheckedChanged(object sender, EventArgs e)
        {
            pbEckig1Tetra.Visible = rbEckigTetra.Checked;
            pbEckig2Tetra.Visible = rbEckigTetra.Checked;
            pbLeftCircleTetra.Visible = !rbEckigTetra.Checked;
            pbRightCircleTetra.Visible = !rbEckigTetra.Checked;

            CheckIfDoNowShowLstTetra();
        }

        /// <summary>
        /// Same layout rule as CheckIfDoNowShowLst, applied to the Tetra pictures.
        /// </summary>
        private void CheckIfDoNowShowLstTetra()
        {
            if (checkDoNotShowLstStatusTetra.Checked)
            {
                if (rbEckigTetra.Checked)
                {
                    pbEckig1Tetra.Location = pbEckig2Tetra.Location;
                    pbEckig2Tetra.Visible = false;
                }
                else if (rbRundTetra.Checked)
                {
                    pbLeftCircleTetra.Location = pbRightCircleTetra.Location;
                    pbRightCircleTetra.Visible = false;
                }
            }
            else
            {
                if (rbEckigTetra.Checked)
                {
                    pbEckig1Tetra.Location = new System.Drawing.Point(117, 9);
                    pbEckig2Tetra.Visible = true;
                }
                else if (rbRundTetra.Checked)
                {
                    pbLeftCircleTetra.Location = new System.Drawing.Point(117, 9);
                    pbRightCircleTetra.Visible = true;
                }
            }
        }

        private void cbArt_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbArt.SelectedIndex == 0)
            {
                panelBox.Height = 57;
                lblLine3.Visible = false;
                lblLine4.Visible = false;
            }
            else if (cbArt.SelectedIndex == 1)
            {
                panelBox.Height = 76;
                lblLine3.Visible = true;
                lblLine4.Visible = true;
            }
        }

        /// <summary>
        /// The Tetra preview has only one extra line, but it grows to 99 in the extended view; the
        /// normal view matches the FMS height of 57.
        /// </summary>
        private void cbArtTetra_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbArtTetra.SelectedIndex == 0)
            {
                panelBoxTetra.Height = 57;
                lblLine3Tetra.Visible = false;
            }
            else if (cbArtTetra.SelectedIndex == 1)
            {
                panelBoxTetra.Height = 99;
                lblLine3Tetra.Visible = true;
            }
        }

        /// <summary>
        /// The page can still be selected without the pro check; its controls are disabled in
        /// OnInit, and this message explains why.
        /// </summary>
        private void tabButton_Selected(object sender, TabControlEventArgs e)
        {
            if(e.TabPage.Text == "Tetra" && !Globals.IsProVersion())
                MessageBox.Show("Das Tetra-Tab steht nur in der Pro-Version zur Verfügung.");
        }

        /// <summary>
        /// One colour dialog serves both tabs. It is preset to the current button colour so that
        /// the dialog opens on it. On OK the colour goes to the button, the panel and the two
        /// overlapping labels; on cancel nothing changes.
        /// </summary>
        private void btnBgColor_Click(object sender, EventArgs e)
        {
            colorDialog1.AllowFullOpen = true;
            colorDialog1.AnyColor = true;
            colorDialog1.SolidColorOnly = false;
            colorDialog1.Color = btnBgColor.BackColor;
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                btnBgColor.BackColor = colorDialog1.Color;
                panelBox.BackColor = btnBgColor.BackColor;
                this.lblLine3.BackColor = btnBgColor.BackColor;
                this.lblLine4.BackColor = btnBgColor.BackColor;
            }
        }

        private void btnBgColorTetra_Click(object sender, EventArgs e)
        {
            colorDialog1.AllowFullOpen = true;
            colorDialog1.AnyColor = true;
            colorDialog1.SolidColorOnly = false;
            colorDialog1.Color = btnBgColorTetra.BackColor;
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                btnBgColorTetra.BackColor = colorDialog1.Color;
                panelBoxTetra.BackColor = btnBgColorTetra.BackColor;
                this.lblLine3Tetra.BackColor = btnBgColorTetra.BackColor;
            }
        }

        /// <summary>
        /// Restores the default line texts and a white preview. The button itself shows the system
        /// button colour. Shape, style and the hide-status checkbox keep their current values.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            this.btnBgColor.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.lblLine1.Text = "Bezeichnung";
            this.lblLine2.Text = "Info";
            this.lblLine3.Text = "Rufname";
            this.lblLine4.Text = "Statusuhrzeit";
            panelBox.BackColor = System.Drawing.Color.White;
            this.lblLine3.BackColor = System.Drawing.Color.White;
            this.lblLine4.BackColor = System.Drawing.Color.White;
        }

        /// <summary>
        /// Tetra counterpart of btnReset, with the Tetra default texts and only one overlapping
        /// label to recolour.
        /// </summary>
        private void btnResetTetra_Click(object sender, EventArgs e)
        {
            this.btnBgColorTetra.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.lblLine1Tetra.Text = "Kennung";
            this.lblLine2Tetra.Text = "Bezeichnung";
            this.lblLine3Tetra.Text = "weitere ISSIs";
            panelBoxTetra.BackColor = System.Drawing.Color.White;
            this.lblLine3Tetra.BackColor = System.Drawing.Color.White;
        }
    }
}
