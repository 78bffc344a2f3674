/*
 * Loads the "Web" section of the global configuration into a settings page, lets the user edit it,
 * and writes it back. OnInit fills the controls from the settings, lists the visible dock-panel
 * lists, and re-checks the list names that were saved earlier; OnApply stores every control, may
 * remove vehicle tabs, and commits. Setting a control's Checked in code fires its CheckedChanged
 * handler, so OnInit also runs CheckActiveChanged, ChangeRB, checkSSL_CheckedChanged and
 * checkFahrzeugTabs_CheckedChanged. The password is decrypted with the shared Encryption instance
 * when loaded and encrypted again when saved.
 */
using System;
using System.Windows.Forms;
using System.Net;
using System.Xml;
using System.IO;
using Operator;
using Helper;

namespace Demo {
    public partial class PageWeb : Control.FirefoxDialog.PropertyPage {
        /// <summary>
        /// Set to false only when checkFahrzeugTabs_CheckedChanged runs while the stored SendTabs
        /// is true. OnApply reads it to tell whether tab sending was switched off during this
        /// session.
        /// </summary>
        private bool tabsSend = true;
        /// <summary>
        /// The same instance turns the stored password into plain text in OnInit and back into
        /// stored form in OnApply.
        /// </summary>
        private Encryption _enc;

        public PageWeb() {
            InitializeComponent();
            _enc = new Encryption();
            // The link handler opens whatever is in Tag, so the target address is set here rather
            // than taken from the label text.
            linkLabel1.Tag = "http://web.alarm-portal.example";
        }

        public override void OnInit() {
            checkActivateTransfer.Checked = Globals.Config.Settings["Web"]["Active"].boolValue;
            txtUser.Text = Globals.Config.Settings["Web"]["User"].Value;
            // The stored password is kept encrypted, so it is decrypted before it is shown in the
            // masked text box.
            txtPass.Text = _enc.decryptPassword(Globals.Config.Settings["Web"]["Password"].Value);
            checkTransferFms.Checked = Globals.Config.Settings["Web"]["Fms"].boolValue;
            checkTransferZVEI.Checked = Globals.Config.Settings["Web"]["Zvei"].boolValue;
            checkTransferPoc.Checked = Globals.Config.Settings["Web"]["Poc"].boolValue;
            checkTransferTetra.Checked = Globals.Config.Settings["Web"]["Tetra"].boolValue;
            // If this changes the box, checkSSL_CheckedChanged rebuilds txtUrl from the scheme.
            // The URL shown comes from this flag, not from the stored "Url" value.
            checkSSL.Checked = Globals.Config.Settings["Web"]["SSL"].boolValue;
            checkAcceptAllCerts.Checked = Globals.Config.Settings["Web"]["AcceptAllCerts"].boolValue;
            if (Globals.Config.Settings["Web"]["SendTabs"] != null && Globals.Config.Settings["Web"]["SendTabs"].Value != "") {
                checkFahrzeugTabs.Checked = Globals.Config.Settings["Web"]["SendTabs"].boolValue;
            } else {
                checkFahrzeugTabs.Checked = true;
                Globals.Config.Settings["Web"]["SendTabs"].boolValue = true;
            }
            rbGeneral.Checked = Globals.Config.Settings["Web"]["Generell"].boolValue;
            rbLists.Checked = Globals.Config.Settings["Web"]["Lists"].boolValue;
            // If neither mode was stored, "general" is chosen, so exactly one radio button ends up
            // selected.
            if (!rbGeneral.Checked && !rbLists.Checked) {
                rbGeneral.Checked = true;
            }
            // This runs after all boxes are loaded, so in active general mode it overrides any
            // stored false protocol flags with true.
            CheckActiveChanged();
            ChangeRB();
            txtUrl.Enabled = false;
            // CheckActiveChanged has just set this to the activation state, so the SSL flag can
            // only narrow it further. Example: active with SSL off gives disabled.
            if (checkAcceptAllCerts.Enabled) {
                checkAcceptAllCerts.Enabled = checkSSL.Checked;
            }
            // The lists must exist before the saved checks can be applied. If DockPanel.config is
            // missing, the loop below finds no items.
            FillLists();
            string tempList = Globals.Config.Settings["Web"]["ListsChecked"].Value;
            var v = Utils.StringToList(tempList);
            for (int i = 0; i < lvLists.Items.Count; i++) {
                if (v.Contains(lvLists.Items[i].Text)) {
                    lvLists.Items[i].Checked = true;
                }
            }
        }

        public override void OnSetActive() {
        }

        /// <summary>
        /// Each control is written to its key. The conditional tab removal and the final commit
        /// follow after all values are stored.
        /// </summary>
        public override void OnApply() {
            Globals.Config.Settings["Web"]["Active"].boolValue = checkActivateTransfer.Checked;
            Globals.Config.Settings["Web"]["Url"].Value = txtUrl.Text;
            Globals.Config.Settings["Web"]["User"].Value = txtUser.Text;
            Globals.Config.Settings["Web"]["Password"].Value = _enc.encryptPassword( txtPass.Text );
            Globals.Config.Settings["Web"]["Fms"].boolValue = checkTransferFms.Checked;
            Globals.Config.Settings["Web"]["Zvei"].boolValue = checkTransferZVEI.Checked;
            Globals.Config.Settings["Web"]["Poc"].boolValue = checkTransferPoc.Checked;
            Globals.Config.Settings["Web"]["Tetra"].boolValue = checkTransferTetra.Checked;
            Globals.Config.Settings["Web"]["SSL"].boolValue = checkSSL.Checked;
            Globals.Config.Settings["Web"]["AcceptAllCerts"].boolValue = checkAcceptAllCerts.Checked;
            Globals.Config.Settings["Web"]["SendTabs"].boolValue = checkFahrzeugTabs.Checked;
            Globals.Config.Settings["Web"]["Generell"].boolValue = rbGeneral.Checked;
            Globals.Config.Settings["Web"]["Lists"].boolValue = rbLists.Checked;
            // Stores the checked list names, each followed by ';'. OnInit reads them back through
            // Utils.StringToList.
            Globals.Config.Settings["Web"]["ListsChecked"].Value = GetStringFromListView(lvLists);
            // Wenn die Tabs nicht gesendet werden sollen, die bereits gesendeten Tabs aber löchen.
            if (Globals.Config.Settings["Web"]["Active"].boolValue && !Globals.Config.Settings["Web"]["SendTabs"].boolValue && !tabsSend) {
                DeleteTabs();
            }

            // Commit runs last, so every value written above, including SendTabs, is saved
            // together.
            Globals.Config.Commit();
        }

        /// <summary>
        /// Löscht alle gesendeten Tabs.
        /// </summary>
        private void DeleteTabs() {
            // Uses the values in the controls, not the stored ones, so the current scheme and
            // credentials apply even before the commit.
            string url = txtUrl.Text;
            string user = txtUser.Text;
            string pass = txtPass.Text;
            HttpStatusCode loginStatus = Http.CheckLogin(url, user, pass);
            // Nothing is deleted, locally or online, unless the login check returns OK.
            if (loginStatus == HttpStatusCode.OK)
            {
                // Die lokale Datei mit den Fahrzeugen löschen ...
                string filename = System.IO.Path.Combine( Operator.Globals.GetUserDataPath(), "vehiclesToWeb.xml");
                if (File.Exists(filename))
                {
                    File.Delete(filename);
                }

                // ... Und die Topliste online auch.
                if (!url.EndsWith("/"))
                {
                    url += "/";
                }
                url += "vehicle_lists/destroy_all.xml";

                HttpStatusCode res = Http.HttpDelete(url, new NetworkCredential(user, pass));

                // The local file has already been deleted at this point, even if the server
                // request fails.
                if (res != HttpStatusCode.OK)
                {
                    MessageBox.Show("Fehler: " + res);
                    return;
                }
            }
            else
            {
                // Same status-to-message mapping as btnTestLogin_Click, except that OK is handled
                // above.
                switch (loginStatus)
                {
                    case HttpStatusCode.Unauthorized:
                        MessageBox.Show("Falscher Benutzername oder Passwort.", Application.ProductName, 
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                    case HttpStatusCode.Forbidden:
                        MessageBox.Show("Das Account ist abgelaufen oder gesperrt", Application.ProductName, 
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                    case HttpStatusCode.Unused:
                        MessageBox.Show("Login konnte nicht geprüft werden.", Application.ProductName, 
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                    default:
                        MessageBox.Show("Login konnte nicht geprüft werden.", Application.ProductName, 
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                }
            }
        }

        /// <summary>
        /// Returns "" when nothing is checked. Otherwise every checked name gets a trailing ';',
        /// e.g. items "A" and "B" give "A;B;".
        /// </summary>
        private string GetStringFromListView(ListView lv) {
            string retVal = "";
            foreach (ListViewItem lvi in lv.Items) {
                if (lvi.Checked) {
                    retVal += lvi.Text + ";";
                }
            }
            return retVal;
        }

        private void FillLists() {
            // The dock layout file in the user data folder is the source of the lists offered for
            // selection.
            string filename = System.IO.Path.Combine( Operator.Globals.GetUserDataPath(), "DockPanel.config");
            if (!System.IO.File.Exists(filename)) {
                return;
            }
            // Auslesen:
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(filename);
            XmlNodeList nodeList = xmlDoc.SelectNodes("//*");
            foreach (XmlNode n in nodeList) {
                // Only the first element named "Contents" is searched. The break below stops after
                // it, and only children with IsHidden "False" are added.
                if (n.Name == "Contents") {
                    foreach (XmlNode node in n.ChildNodes) {
                        if (node.Attributes["IsHidden"].Value == "False") {
                            var pers = node.Attributes["PersistString"].Value;
                            // The PersistString prefix decides the group and the fallback display
                            // name. Entries with any other prefix are skipped.
                            if (pers.StartsWith("Operator.DummyTelegrammList")) {
                                AddToList(pers, "Telegrammliste", "FMS");
                            } else if(pers.StartsWith("Operator.DummyZveiList")) {
                                AddToList(pers, "ZVEI Liste", "ZVEI");
                            } else if(pers.StartsWith("Operator.DummyPocsagList")) {
                                AddToList(pers, "Pocsag Liste", "Pocsag");
                            } else if (pers.StartsWith("Operator.DummyTetraList")) {
                                AddToList(pers, "Tetra Liste", "Tetra");
                            }
                        }
                    }
                    break;
                }
            }
        }

        private void AddToList(string pers, string listnameGenerell, string groupname) {
            string listname = string.Empty;
            var parts = pers.Split(',');
            // The list name is taken from the third comma-separated part only when there are more
            // than three parts. Example: "x,y,Station,z" gives "Station", while three or fewer
            // parts use the general name.
            if (parts.Length > 3) {
                listname = parts[2];
            } else {
                listname = listnameGenerell;
            }
            ListViewItem lvi = lvLists.Items.Add(listname);
            // A group is created the first time its name appears and reused after that, so lists
            // of one kind appear together.
            if (!GroupAlradyInList(groupname)) {
                ListViewGroup lv = lvLists.Groups.Add(groupname, groupname);
                lv.Items.Add(lvi);
            } else {
                lvLists.Groups[groupname].Items.Add(lvi);
            }
        }

        /// <summary>
        /// Prüft, ob die Gruppe bereits in der Liste ist
        /// </summary>
        /// <param name="groupname"></param>
        /// <returns>false, wenn nicht vorhanden</returns>
        private bool GroupAlradyInList(string groupname) {
            // Linear search by group Name, the same key used when the group was added in
            // AddToList.
            foreach (ListViewGroup lvg in lvLists.Groups) {
                if (lvg.Name == groupname) {
                    return true;
                }
            }
            return false;
        }

        private void checkActivateTransfer_CheckedChanged(object sender, EventArgs e) {
            CheckActiveChanged();
        }

        private void CheckActiveChanged() {
            bool b = checkActivateTransfer.Checked;
            // The URL box is never editable. Its text is set only by checkSSL_CheckedChanged.
            txtUrl.Enabled = false;
            lblUrl.Enabled = b;
            lblUser.Enabled = b;
            lblPass.Enabled = b;
            txtUser.Enabled = b;
            txtPass.Enabled = b;
            btnGetAccount.Enabled = b;
            btnTestLogin.Enabled = b;
            gbTansferWhat.Enabled = b;
            checkTransferFms.Enabled = b;
            checkTransferPoc.Enabled = b;
            checkTransferZVEI.Enabled = b;
            checkTransferTetra.Enabled = b;
            checkSSL.Enabled = b;
            checkAcceptAllCerts.Enabled = b;
            rbGeneral.Enabled = b;
            rbLists.Enabled = b;
            checkFahrzeugTabs.Enabled = b;
            // In general mode every protocol is switched on whenever transfer becomes active,
            // overriding earlier choices.
            if (b && rbGeneral.Checked) {
                checkTransferFms.Checked = true;
                checkTransferZVEI.Checked = true;
                checkTransferPoc.Checked = true;
                checkTransferTetra.Checked = true;
            }
        }

        private void btnGetAccount_Click(object sender, EventArgs e) {
            System.Diagnostics.Process.Start("http://web.alarm-portal.example/account_requests/new");
        }

        private void btnTestLogin_Click(object sender, EventArgs e) {
            string url = txtUrl.Text;
            string user = txtUser.Text;
            string pass = txtPass.Text;

            // Only OK counts as success. Unused and any unmapped status get the same generic error
            // message.
            HttpStatusCode loginStatus = Http.CheckLogin(url, user, pass);

            switch (loginStatus) {
                case HttpStatusCode.OK:
                    MessageBox.Show("Login erfolgreich.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                case HttpStatusCode.Unauthorized:
                    MessageBox.Show("Falscher Benutzername oder Passwort.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                case HttpStatusCode.Forbidden:
                    MessageBox.Show("Das Account ist abgelaufen oder gesperrt", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                case HttpStatusCode.Unused:
                    MessageBox.Show("Login konnte nicht geprüft werden.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                default:
                    MessageBox.Show("Login konnte nicht geprüft werden.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            System.Diagnostics.Process.Start(((LinkLabel)sender).Tag.ToString());
        }

        private void checkSSL_CheckedChanged(object sender, EventArgs e) {
            // Rebuilds the whole URL from the scheme and the fixed host, so any other text in the
            // box is replaced.
            txtUrl.Text = checkSSL.Checked ? "https" : "http";
            txtUrl.Text += "://web.alarm-portal.example";
            checkAcceptAllCerts.Enabled = checkSSL.Checked;
        }

        private void rbGeneral_CheckedChanged(object sender, EventArgs e) {
            ChangeRB();
        }

        /// <summary>
        /// Both radio buttons share the handler that calls this. The protocol boxes apply in
        /// general mode, and the list view applies in list mode.
        /// </summary>
        private void ChangeRB() {
            bool isGen = rbGeneral.Checked;
            bool isList = rbLists.Checked;
            checkTransferFms.Enabled = isGen;
            checkTransferPoc.Enabled = isGen;
            checkTransferZVEI.Enabled = isGen;
            checkTransferTetra.Enabled = isGen;
            lvLists.Enabled = isList;
        }

        private void checkFahrzeugTabs_CheckedChanged(object sender, EventArgs e) {
            // Reads the stored value before overwriting it, so tabsSend records whether this
            // change switched tabs off (stored true) or not. The stored SendTabs is updated here
            // at once, not only in OnApply.
            if (Globals.Config.Settings["Web"]["SendTabs"].boolValue) {
                tabsSend = false;
            } else {
                tabsSend = true;
            }
            Globals.Config.Settings["Web"]["SendTabs"].boolValue = checkFahrzeugTabs.Checked;
        }
    }
}
