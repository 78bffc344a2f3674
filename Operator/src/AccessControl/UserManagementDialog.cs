/*
 * Keeps the user list in memory, shows it in a ListView, and writes the whole list back to
 * users.xml with XmlSerializer after each add, edit or delete. Each row carries its User object in
 * Tag, so UserDialog edits the same instance held in _users and saving needs no copy back.
 * LoadUsers is public and static, so the list can also be read without opening the dialog.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using Operator;

namespace AccessControl
{
    /// <summary>
    /// Ein Benutzer mit seiner Anmeldeart (GlobEnums.LoginType).
    /// </summary>
    public class User
    {
        public string Name { get; set; }
        /// <summary>
        /// Stored as a 1-based number. FillList and UserDialog subtract 1 to index LoginTypeTexts,
        /// so 2 shows "Administrator".
        /// </summary>
        public int LoginType { get; set; }

        /// <summary>
        /// Anzeige der Anmeldearten, in der Reihenfolge der Werte von GlobEnums.LoginType ab 1.
        /// </summary>
        public static readonly string[] LoginTypeTexts = { "Standard", "Administrator", "Windows-Anmeldung" };
    }

    /// <summary>
    /// Benutzerverwaltung (Zugriffsschutz): Benutzer anlegen, ändern und löschen. Jede Änderung
    /// wird sofort in users.xml im Benutzerordner gespeichert.
    /// </summary>
    public class UserManagementDialog : Form
    {
        /// <summary>
        /// The in-memory list that SaveUsers serializes in full; FillList only mirrors it.
        /// </summary>
        private List<User> _users;
        private ListView lvUsers;
        private Button btnAdd;
        private Button btnEdit;
        private Button btnDel;
        private Button btnClose;
        private FlowLayoutPanel panelButtons;

        public UserManagementDialog()
        {
            InitializeComponent();
            // Loaded before FillList, because FillList reads _users.
            _users = LoadUsers();
            FillList();
        }

        public static string GetUsersPath()
        {
            return Path.Combine(Globals.GetUserDataPath(), "users.xml");
        }

        public static List<User> LoadUsers()
        {
            // Without a file the result is an empty list, not null, so callers can add to it
            // directly.
            if (!File.Exists(GetUsersPath()))
            {
                return new List<User>();
            }
            using (StreamReader sr = new StreamReader(GetUsersPath()))
            {
                // If the file does not hold a serialized List<User>, Deserialize throws
                // InvalidOperationException, which is not caught here.
                return (List<User>)new XmlSerializer(typeof(List<User>)).Deserialize(sr);
            }
        }

        private void SaveUsers()
        {
            // StreamWriter overwrites the whole file. The list view is refreshed only after the
            // write has succeeded.
            using (StreamWriter sw = new StreamWriter(GetUsersPath()))
            {
                new XmlSerializer(typeof(List<User>)).Serialize(sw, _users);
            }
            FillList();
        }

        private void FillList()
        {
            lvUsers.Items.Clear();
            foreach (User u in _users)
            {
                ListViewItem lvi = new ListViewItem(u.Name);
                // A LoginType outside 1 to 3 makes this index throw IndexOutOfRangeException.
                lvi.SubItems.Add(User.LoginTypeTexts[u.LoginType - 1]);
                // The Tag keeps the User reference that edit and delete act on.
                lvi.Tag = u;
                lvUsers.Items.Add(lvi);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The new user is added to _users only on OK; Cancel discards it.
            UserDialog dlg = new UserDialog(new User() { LoginType = GlobEnums.LoginType.DEFAULT });
            if (DialogResult.OK == dlg.ShowDialog())
            {
                _users.Add(dlg.EditedUser);
                SaveUsers();
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (lvUsers.SelectedItems.Count == 0)
            {
                MessageBox.Show("Es wurde kein Eintrag ausgewählt");
                return;
            }
            // UserDialog writes into this instance only on OK, so after Cancel the entry is
            // untouched and nothing is saved.
            UserDialog dlg = new UserDialog((User)lvUsers.SelectedItems[0].Tag);
            if (DialogResult.OK == dlg.ShowDialog())
            {
                SaveUsers();
            }
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            if (lvUsers.SelectedItems.Count == 0)
            {
                MessageBox.Show("Es wurde kein Eintrag ausgewählt");
                return;
            }
            // Removes by reference, using the same object that FillList stored in Tag.
            _users.Remove((User)lvUsers.SelectedItems[0].Tag);
            SaveUsers();
        }

        public ListView GetListView()
        {
            return lvUsers;
        }

        /// <summary>
        /// lvUsers is added before panelButtons, so the Bottom panel docks first and the Fill list
        /// takes the rest. btnClose returns DialogResult.OK and is also the CancelButton, so Esc
        /// closes with OK. Double-clicking a row runs btnEdit_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.lvUsers = new ListView();
            this.panelButtons = new FlowLayoutPanel();
            this.btnAdd = new Button();
            this.btnEdit = new Button();
            this.btnDel = new Button();
            this.btnClose = new Button();
            this.SuspendLayout();
            // 
            // lvUsers
            // 
            this.lvUsers.Columns.Add("Benutzer", 200);
            this.lvUsers.Columns.Add("Anmeldung", 150);
            this.lvUsers.Dock = DockStyle.Fill;
            this.lvUsers.FullRowSelect = true;
            this.lvUsers.HideSelection = false;
            this.lvUsers.MultiSelect = false;
            this.lvUsers.Name = "lvUsers";
            this.lvUsers.View = View.Details;
            this.lvUsers.DoubleClick += new EventHandler(this.btnEdit_Click);
            // 
            // buttons
            // 
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Text = "Hinzufügen";
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Text = "Bearbeiten";
            this.btnEdit.Click += new EventHandler(this.btnEdit_Click);
            this.btnDel.Name = "btnDel";
            this.btnDel.Text = "Entfernen";
            this.btnDel.Click += new EventHandler(this.btnDel_Click);
            this.btnClose.DialogResult = DialogResult.OK;
            this.btnClose.Name = "btnClose";
            this.btnClose.Text = "Schließen";
            this.panelButtons.Controls.AddRange(new Control[] { this.btnAdd, this.btnEdit, this.btnDel, this.btnClose });
            this.panelButtons.Dock = DockStyle.Bottom;
            this.panelButtons.Height = 32;
            // 
            // UserManagementDialog
            // 
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(380, 260);
            this.Controls.Add(this.lvUsers);
            this.Controls.Add(this.panelButtons);
            this.MinimizeBox = false;
            this.Name = "UserManagementDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Benutzerverwaltung";
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Name und Anmeldeart eines Benutzers; OK schreibt beides in den Benutzer.
    /// </summary>
    public class UserDialog : Form
    {
        private TextBox txtName;
        private ComboBox cbLoginType;
        private Button btnOk;
        private Button btnCancel;

        public User EditedUser { get; private set; }

        /// <summary>
        /// InitializeComponent must run first, because the control fields stay null until it
        /// creates them.
        /// </summary>
        public UserDialog(User u)
        {
            InitializeComponent();
            EditedUser = u;
            txtName.Text = u.Name;
            // LoginType 1 selects index 0; a LoginType of 0 gives -1, which leaves no selection.
            cbLoginType.SelectedIndex = u.LoginType - 1;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Names made only of spaces are rejected, and the stored name is trimmed.
            if (txtName.Text.Trim() == string.Empty)
            {
                MessageBox.Show("Es muss ein Name angegeben werden.");
                return;
            }
            EditedUser.Name = txtName.Text.Trim();
            // Converts the combo index back to the 1-based type; with no selection this stores 0.
            EditedUser.LoginType = cbLoginType.SelectedIndex + 1;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.txtName = new TextBox();
            this.cbLoginType = new ComboBox();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            Label lblName = new Label();
            Label lblLoginType = new Label();
            this.SuspendLayout();
            lblName.Location = new System.Drawing.Point(10, 14);
            lblName.Size = new System.Drawing.Size(90, 20);
            lblName.Text = "Name:";
            this.txtName.Location = new System.Drawing.Point(105, 10);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(180, 20);
            lblLoginType.Location = new System.Drawing.Point(10, 44);
            lblLoginType.Size = new System.Drawing.Size(90, 20);
            lblLoginType.Text = "Anmeldung:";
            this.cbLoginType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbLoginType.Items.AddRange(User.LoginTypeTexts);
            this.cbLoginType.Location = new System.Drawing.Point(105, 40);
            this.cbLoginType.Name = "cbLoginType";
            this.cbLoginType.Size = new System.Drawing.Size(180, 21);
            this.btnOk.Location = new System.Drawing.Point(129, 75);
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "&OK";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(210, 75);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Abbre&chen";
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(295, 110);
            this.Controls.AddRange(new Control[] { lblName, this.txtName, lblLoginType, this.cbLoginType, this.btnOk, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Benutzer";
            this.ResumeLayout(false);
        }
    }
}
