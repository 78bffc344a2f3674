/*
 * Shows and edits the settings for sending severe-weather warnings: whether sending is on, the
 * check interval in minutes, a list of district codes, the receivers, and the general mail and SMS
 * settings. OnInit reads the switch, interval and districts from Globals.Config, then calls
 * LoadData, which fills the receiver list view and the two settings fields from a db4o file under
 * the user data path. The handlers change only the controls and those two fields, and nothing is
 * persisted until OnApply writes the config, commits it and rewrites the database. Each list view
 * row carries its PersonWeather in Tag, and those rows are the receivers for saving and for the
 * instant test. The instant test fetches warnings per district from WeatherService and sends them
 * with the current, possibly unsaved, settings.
 */
using Control.FirefoxDialog;
using Db4objects.Db4o;
using Db4objects.Db4o.Linq;
using Demo;
using Helper;
using Operator;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.IO;
 

namespace Demo
{
    /// <summary>
    /// A PropertyPage whose OnInit fills the controls and whose OnApply persists them.
    /// </summary>
    public class PageWetter : PropertyPage
    {

        #region Member

        /// <summary>
        /// Set from the first stored GeneralMail by LoadData and replaced when the mail dialog
        /// closes with OK. It is stored by OnApply and passed to WeatherService by the instant
        /// test.
        /// </summary>
        private GeneralMail _mailSettings;
        /// <summary>
        /// Counterpart of _mailSettings for SMS: loaded by LoadData, replaced by the SMS dialog on
        /// OK, stored by OnApply and used for sending.
        /// </summary>
        private GeneralSMS _smsSettings;

        #endregion

        #region UI Member

        private IContainer components;
        private GroupBox groupBox2;
        private CheckBox checkSendActive;
        private GroupBox grbReceiver;
        /// <summary>
        /// Interval in minutes, limited by InitializeComponent to 30 through 1440, so the int cast
        /// in OnApply always fits.
        /// </summary>
        private NumericUpDown nrInverall;
        private Label lblIntervall;
        private GroupBox grpIntervall;
        private Label label1;
        private Button btnEdit;
        private Button btnDel;
        private Button btnAdd;
        /// <summary>
        /// Columns are name, mail and SMS. Each row's Tag holds the PersonWeather it displays.
        /// </summary>
        private ListView lvReceiver;
        private GroupBox grbDelivery;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private Button btnMail;
        private Button btnSMS;
        private GroupBox gbKfz;
        private Button btnAddKfz;
        private Button btnDelKfz;
        /// <summary>
        /// Holds the district codes as plain strings, which GetStringFromListBox relies on when it
        /// casts each item.
        /// </summary>
        private ListBox lbKFZ;
        private Button btnTest;
        #endregion

        #region Construction/Destruction

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnTest = new System.Windows.Forms.Button();
            this.gbKfz = new System.Windows.Forms.GroupBox();
            this.btnAddKfz = new System.Windows.Forms.Button();
            this.btnDelKfz = new System.Windows.Forms.Button();
            this.lbKFZ = new System.Windows.Forms.ListBox();
            this.grbDelivery = new System.Windows.Forms.GroupBox();
            this.btnMail = new System.Windows.Forms.Button();
            this.btnSMS = new System.Windows.Forms.Button();
            this.grpIntervall = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblIntervall = new System.Windows.Forms.Label();
            this.nrInverall = new System.Windows.Forms.NumericUpDown();
            this.grbReceiver = new System.Windows.Forms.GroupBox();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.lvReceiver = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.checkSendActive = new System.Windows.Forms.CheckBox();

            this.groupBox2.SuspendLayout();
            this.gbKfz.SuspendLayout();
            this.grbDelivery.SuspendLayout();
            this.grpIntervall.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nrInverall)).BeginInit();
            this.grbReceiver.SuspendLayout();


            this.SuspendLayout();

            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            
            this.groupBox2.Controls.Add(this.gbKfz);
            this.groupBox2.Controls.Add(this.grbDelivery);
            this.groupBox2.Controls.Add(this.grpIntervall);
            this.groupBox2.Controls.Add(this.grbReceiver);
            this.groupBox2.Controls.Add(this.checkSendActive);
            this.groupBox2.Location = new System.Drawing.Point(14, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(728, 507);
            this.groupBox2.TabIndex = 14;
            this.groupBox2.TabStop = false;

            //
            //btnTest
            //
            this.btnTest.Location = new System.Drawing.Point(20, 73);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(126, 23);
            this.btnTest.TabIndex = 8;
            this.btnTest.Text = "Sofort-Test ausführen";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);

            // 
            // gbKfz
            // 
            this.gbKfz.Controls.Add(this.btnAddKfz);
            this.gbKfz.Controls.Add(this.btnDelKfz);
            this.gbKfz.Controls.Add(this.lbKFZ);
            this.gbKfz.Location = new System.Drawing.Point(17, 263);
            this.gbKfz.Name = "gbKfz";
            this.gbKfz.Size = new System.Drawing.Size(194, 116);
            this.gbKfz.TabIndex = 7;
            this.gbKfz.TabStop = false;
            this.gbKfz.Text = "Landkreise (KFZ-Kennzeichen):";
            
            //
            //btnAddKfz
            //
            this.btnAddKfz.Location = new System.Drawing.Point(76, 46);
            this.btnAddKfz.Name = "btnAddKfz";
            this.btnAddKfz.Size = new System.Drawing.Size(23, 23);
            this.btnAddKfz.TabIndex = 35;
            this.btnAddKfz.Text = "+";
            this.btnAddKfz.UseVisualStyleBackColor = true;
            this.btnAddKfz.Click += new System.EventHandler(this.btnAddKfz_Click);

            //
            //btnDelKfz
            //
            this.btnDelKfz.Location = new System.Drawing.Point(76, 73);
            this.btnDelKfz.Name = "btnDelKfz";
            this.btnDelKfz.Size = new System.Drawing.Size(23, 23);
            this.btnDelKfz.TabIndex = 34;
            this.btnDelKfz.Text = "-";
            this.btnDelKfz.UseVisualStyleBackColor = true;
            this.btnDelKfz.Click += new System.EventHandler(this.btnDelKfz_Click);

            //
            //lbKFZ
            //
            this.lbKFZ.FormattingEnabled = true;
            this.lbKFZ.Location = new System.Drawing.Point(16, 28);
            this.lbKFZ.Name = "lbKFZ";
            this.lbKFZ.Size = new System.Drawing.Size(54, 69);
            this.lbKFZ.TabIndex = 33;

            // 
            // grbDelivery
            // 
            this.grbDelivery.Controls.Add(this.btnMail);
            this.grbDelivery.Controls.Add(this.btnSMS);
            this.grbDelivery.Location = new System.Drawing.Point(423, 263);
            this.grbDelivery.Name = "grbDelivery";
            this.grbDelivery.Size = new System.Drawing.Size(288, 72);
            this.grbDelivery.TabIndex = 6;
            this.grbDelivery.TabStop = false;
            this.grbDelivery.Text = "Versandeinstellungen";
            //
            //btnMail
            //
            this.btnMail.Location = new System.Drawing.Point(107, 23);
            this.btnMail.Name = "btnMail";
            this.btnMail.Size = new System.Drawing.Size(75, 23);
            this.btnMail.TabIndex = 1;
            this.btnMail.Text = "Mail...";
            this.btnMail.UseVisualStyleBackColor = true;
            this.btnMail.Click += new System.EventHandler(this.btnMail_Click);

            //
            //btnSMS
            //
            this.btnSMS.Location = new System.Drawing.Point(17, 23);
            this.btnSMS.Name = "btnSMS";
            this.btnSMS.Size = new System.Drawing.Size(75, 23);
            this.btnSMS.TabIndex = 0;
            this.btnSMS.Text = "SMS...";
            this.btnSMS.UseVisualStyleBackColor = true;
            this.btnSMS.Click += new System.EventHandler(this.btnSMS_Click);

            // 
            // grpIntervall
            //
            this.grpIntervall.Controls.Add(this.btnTest);
            this.grpIntervall.Controls.Add(this.label1);
            this.grpIntervall.Controls.Add(this.lblIntervall);
            this.grpIntervall.Controls.Add(this.nrInverall);
            this.grpIntervall.Location = new System.Drawing.Point(217, 263);
            this.grpIntervall.Name = "grpIntervall";
            this.grpIntervall.Size = new System.Drawing.Size(200, 116);
            this.grpIntervall.TabIndex = 5;
            this.grpIntervall.TabStop = false;
            this.grpIntervall.Text = "Überprüfungsintervall";
            //
            //label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(101, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Minuten";
            //
            //lblIntervall
            //
            this.lblIntervall.AutoSize = true;
            this.lblIntervall.Location = new System.Drawing.Point(17, 28);
            this.lblIntervall.Name = "lblIntervall";
            this.lblIntervall.Size = new System.Drawing.Size(23, 13);
            this.lblIntervall.TabIndex = 2;
            this.lblIntervall.Text = "alle";
            //
            //nrInverall
            //
            this.nrInverall.Location = new System.Drawing.Point(46, 26);
            this.nrInverall.Maximum = new decimal(new int[] {
            1440,
            0,
            0,
            0});
            this.nrInverall.Minimum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.nrInverall.Name = "nrInverall";
            this.nrInverall.Size = new System.Drawing.Size(49, 20);
            this.nrInverall.TabIndex = 3;
            this.nrInverall.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            // 
            // grbReceiver
            // 
            this.grbReceiver.Controls.Add(this.btnEdit);
            this.grbReceiver.Controls.Add(this.btnDel);
            this.grbReceiver.Controls.Add(this.btnAdd);
            this.grbReceiver.Controls.Add(this.lvReceiver);
            this.grbReceiver.Location = new System.Drawing.Point(17, 42);
            this.grbReceiver.Name = "grbReceiver";
            this.grbReceiver.Size = new System.Drawing.Size(693, 215);
            this.grbReceiver.TabIndex = 4;
            this.grbReceiver.TabStop = false;
            this.grbReceiver.Text = "Empfänger";
             //
            //btnEdit
            //
            this.btnEdit.Location = new System.Drawing.Point(531, 184);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(75, 23);
            this.btnEdit.TabIndex = 4;
            this.btnEdit.Text = "Bearbeiten";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            //
            //btnDel
            //
            this.btnDel.Location = new System.Drawing.Point(612, 184);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(75, 23);
            this.btnDel.TabIndex = 3;
            this.btnDel.Text = "Entfernen";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            //
            //btnAdd
            //
            this.btnAdd.Location = new System.Drawing.Point(450, 184);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 2;
            this.btnAdd.Text = "Hinzufügen";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            //
            //lvReceiver
            //
            this.lvReceiver.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.lvReceiver.FullRowSelect = true;
            this.lvReceiver.GridLines = true;
            this.lvReceiver.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvReceiver.Location = new System.Drawing.Point(6, 19);
            this.lvReceiver.Name = "lvReceiver";
            this.lvReceiver.Size = new System.Drawing.Size(681, 159);
            this.lvReceiver.TabIndex = 1;
            this.lvReceiver.UseCompatibleStateImageBehavior = false;
            this.lvReceiver.View = System.Windows.Forms.View.Details;
            this.lvReceiver.DoubleClick += new System.EventHandler(this.lvReceiver_DoubleClick);
            this.lvReceiver.Click += new System.EventHandler(this.lvReceiver_Click);
            //
            //columnHeader1
            //
            this.columnHeader1.Text = "Name";
            this.columnHeader1.Width = 141;
            //
            //columnHeader2
            //
            this.columnHeader2.Text = "Mail senden";
            this.columnHeader2.Width = 157;
            //
            //columnHeader3
            //
            this.columnHeader3.Text = "SMS senden";
            this.columnHeader3.Width = 145;

            //
            //checkSendActive
            //
            this.checkSendActive.AutoSize = true;
            this.checkSendActive.Location = new System.Drawing.Point(17, 19);
            this.checkSendActive.Name = "checkSendActive";
            this.checkSendActive.Size = new System.Drawing.Size(232, 17);
            this.checkSendActive.TabIndex = 0;
            this.checkSendActive.Text = "Senden von Unwetterwarnungen aktivieren";
            this.checkSendActive.UseVisualStyleBackColor = true;
            this.checkSendActive.CheckedChanged += new System.EventHandler(this.checkSendActive_CheckedChanged);

            // 
            // PageWetter
            //

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Name = "PageWetter";
            this.Size = new System.Drawing.Size(757, 527);

            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.gbKfz.ResumeLayout(false);
            this.grbDelivery.ResumeLayout(false);
            this.grpIntervall.ResumeLayout(false);
            this.grpIntervall.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nrInverall)).EndInit();
            this.grbReceiver.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region Construction

        /// <summary>
        /// Only builds the controls. The settings and receivers are filled in later by OnInit.
        /// </summary>
        public PageWetter()
        {
            InitializeComponent();
        }


        #endregion


        #region PageInterface

        /// <summary>
        /// Initialize the page
        /// </summary>
        public override void OnInit() {
            // An empty stored value counts as "not active", so boolValue is never read from an
            // empty setting.
            if (Globals.Config.Settings["Weather"]["Active"].Value == "") {
                this.checkSendActive.Checked = false;
            }
            else {
                this.checkSendActive.Checked = Globals.Config.Settings["Weather"]["Active"].boolValue;
            }
            // A stored interval below the control's Minimum of 30 minutes is raised to 30 before
            // it is assigned. This covers 0 from an unset value. Assigning a value below Minimum
            // to a NumericUpDown would throw.
            this.nrInverall.Value = Globals.Config.Settings["Weather"]["Intervall"].intValue < nrInverall.Minimum ? nrInverall.Minimum : Globals.Config.Settings["Weather"]["Intervall"].intValue;
           
            // The ";"-separated string written by OnApply, split back into single codes.
            string list = Globals.Config.Settings["Weather"]["KfzListe"].Value;
            List<string> kfzList = Utils.StringToList(list);
            if (kfzList.Count > 0) {
                // Items are appended to the list box as it stands. It is not cleared first.
                lbKFZ.Items.AddRange(kfzList.ToArray());
            }

            // Setting Checked to false on a box that is already unchecked raises no
            // CheckedChanged, so the groups' enabled state has to be set explicitly here.
            EnOrDisable();
            // Fills the receivers and both settings fields. A failure there shows a message box
            // but leaves the settings read above in place.
            LoadData();
        }

        /// <summary>
        /// Called when the page is changed
        /// </summary>
        public override void OnSetActive()
        {
        }

        /// <summary>
        /// Have the page maintain state
        /// </summary>
        public override void OnApply()
        {
            // Written straight from the controls, so whatever the page shows at apply time
            // replaces the stored values.
            Globals.Config.Settings["Weather"]["Active"].boolValue = this.checkSendActive.Checked;
            Globals.Config.Settings["Weather"]["Intervall"].intValue = (int)this.nrInverall.Value;
            // The districts are stored as one string with ";" after every entry, e.g. items "HH"
            // and "M" become "HH;M;". OnInit and the instant test split this string again with
            // Utils.StringToList.
            Globals.Config.Settings["Weather"]["KfzListe"].Value = PageWetter.GetStringFromListBox(lbKFZ);
            
            // The config is committed before the database is opened. An exception from the
            // database block therefore leaves the new config saved while the receivers stay as
            // before.
            Globals.Config.Commit();

            // Same path as in LoadData, so saving and loading use one file.
            string filename = System.IO.Path.Combine(
                                      Globals.GetUserDataPath(),
                                      Demo.Properties.Settings.Default.DBPath);
            // Saving replaces everything stored: every PersonWeather, GeneralMail and GeneralSMS
            // in the database is deleted, then the current list view rows and the two settings
            // fields are stored. The single Commit at the end applies the deletions and the new
            // objects together, so afterwards the file mirrors what the page shows.
            using (IObjectContainer db = Db4oFactory.OpenFile(filename))
            {
                // Passing a Type to QueryByExample returns every stored object of that class.
                IObjectSet res = db.QueryByExample(typeof(PersonWeather));
                if (res != null)
                {
                    foreach (PersonWeather p in res)
                    {
                        db.Delete(p);
                    }
                }
                IObjectSet resm = db.QueryByExample(typeof(GeneralMail));
                if (resm != null)
                {
                    foreach (GeneralMail r in resm)
                    {
                        db.Delete(r);
                    }
                }
                IObjectSet ress = db.QueryByExample(typeof(GeneralSMS));
                if (ress != null)
                {
                    foreach (GeneralSMS r in ress)
                    {
                        db.Delete(r);
                    }
                }
                foreach (PersonWeather p in GetPersonsFromListView())
                {
                    db.Store(p);
                }
                // The SMS and mail settings are stored from the fields as they are now, including
                // any dialog changes since loading.
                db.Store(_smsSettings);
                db.Store(_mailSettings);
                db.Commit();
            }
        }



        #endregion


        #region Funktionen

        /// <summary>
        /// Lädt die Empfänger sowie die Mail- und SMS-Einstellungen für den Wetterdienst
        /// aus der Datenbank und zeigt sie in der Page an
        /// </summary>
        private void LoadData()
        {
            try
            {
                string filename = System.IO.Path.Combine(
                                          Globals.GetUserDataPath(),
                                          Demo.Properties.Settings.Default.DBPath);
                // The container is opened and closed within this call, so the file is not held
                // open between loading and saving.
                using (IObjectContainer db = Db4oFactory.OpenFile(filename))
                {
                    IObjectSet res = db.QueryByExample(typeof(PersonWeather));
                    if (res != null)
                    {
                        // Rows are cleared only when the query returns a set, so repeated loads do
                        // not duplicate receivers.
                        lvReceiver.Items.Clear();
                        foreach (PersonWeather p in res)
                        {
                            SetPersonToListView(p);
                        }
                    }
                    IObjectSet mres = db.QueryByExample(typeof(GeneralMail));
                    // Only the first stored object is used if several exist. With none, the field
                    // keeps its previous value, which is null on first load.
                    if (mres.Count > 0)
                        _mailSettings = mres[0] as GeneralMail;
                    IObjectSet sres = db.QueryByExample(typeof(GeneralSMS));
                    if (sres.Count > 0)
                        _smsSettings = sres[0] as GeneralSMS;
                }
            }
            catch (Exception ex)
            {
                // Any exception while opening or querying ends up here. Rows added before the
                // failure stay in the list view.
                MessageBox.Show("Datei konnte nicht geöffnet werden. (" + ex.Message + ")");
            }
        }

        /// <summary>
        /// Gibt aus einer ListBox einen einzelnen String zurück
        /// </summary>
        /// <param name="lb"></param>
        /// <returns></returns>
        public static string GetStringFromListBox(ListBox lb)
        {
            // Every item is cast to string, so the ListBox must hold only strings. An empty list
            // gives "".
            string ret = "";
            // Builds the string by plain concatenation in display order. For example, items "A"
            // and "B" give "A;B;".
            foreach (string s in lb.Items)
            {
                ret += s + ";";
            }
            return ret;
        }

        /// <summary>
        /// Reads the receivers back from the rows instead of keeping a separate list, so adds,
        /// edits and deletions in the view are exactly what gets saved and notified.
        /// </summary>
        private List<PersonWeather> GetPersonsFromListView() {
            List<PersonWeather> ret = new List<PersonWeather>();
            foreach (ListViewItem li in lvReceiver.Items) {
                // The Tag always holds the PersonWeather set in GetListViewItemForPerson. The
                // result keeps the display order, and it is what gets stored and what receives
                // warnings.
                ret.Add(li.Tag as PersonWeather);
            }
            return ret;
        }

        #endregion

        #region Eventhandler

        private void checkSendActive_CheckedChanged(object sender, EventArgs e)
        {
            // Runs on every toggle, so the settings groups follow the checkbox at once, before
            // anything is applied.
            EnOrDisable();
        }

        /// <summary>
        /// Every settings group follows the checkbox, so nothing can be edited while sending is
        /// switched off.
        /// </summary>
        private void EnOrDisable()
        {
            bool active = checkSendActive.Checked;
            // checkSendActive sits outside these four groups, so it stays usable for switching
            // sending back on.
            grbReceiver.Enabled = active;
            grpIntervall.Enabled = active;
            grbDelivery.Enabled = active;
            gbKfz.Enabled = active;
        }

        private void btnMail_Click(object sender, EventArgs e) {
            // The dialog starts from the current settings, which may be null before anything was
            // loaded or confirmed. Cancelling keeps the previous object.
            GeneralMailSettingsDialog dlg = new GeneralMailSettingsDialog(_mailSettings);
            if (DialogResult.OK == dlg.ShowDialog()) {
                _mailSettings = dlg.mailsettings;
            }
        }

        private void btnSMS_Click(object sender, EventArgs e) {
            // Same pattern as the mail button: only OK replaces the field, and the change is
            // persisted only by OnApply.
            GeneralSmsSettingsDialog dlg = new GeneralSmsSettingsDialog(_smsSettings);
            if (DialogResult.OK == dlg.ShowDialog()) {
                _smsSettings = dlg.Smssettings;
            }
        }



        private void btnAdd_Click(object sender, EventArgs e) {
            // The new receiver is appended as the last row and reaches the database only through
            // OnApply.
            WeatherNotifyPerson dlg = new WeatherNotifyPerson();
            if (DialogResult.OK == dlg.ShowDialog()) {
                SetPersonToListView(dlg.Person);
            }
        }

        private void btnEdit_Click(object sender, EventArgs e) {
            // Button and double-click share Edit, so both act on the first selected row.
            Edit();
        }

        private void lvReceiver_Click(object sender, EventArgs e) {
            
        }

        private void lvReceiver_DoubleClick(object sender, EventArgs e) {
            Edit();
        }
        /// <summary>
        /// Wenn aus der Tabelle ein Empfänger bearbeitet werden soll, wird er in einem Dialog dargestellt und geändert.
        /// Danach wird der Eintrag in der Tabelle ersetzt.
        /// </summary>
        private void Edit() {
            if (lvReceiver.SelectedItems != null && lvReceiver.SelectedItems.Count > 0)
            {
                // With several rows selected, only the first one is opened. The dialog starts from
                // that row's PersonWeather.
                WeatherNotifyPerson dlg = new WeatherNotifyPerson(lvReceiver.SelectedItems[0].Tag as PersonWeather);
                if (DialogResult.OK == dlg.ShowDialog())
                {
                    ListViewItem li = GetListViewItemForPerson(dlg.Person);
                    // The edited person's new row replaces the old one at the same index, so the
                    // receiver order is kept.
                    lvReceiver.Items[lvReceiver.SelectedIndices[0]] = li;
                }
            } else {
                MessageBox.Show("Es wurde kein Eintrag ausgewählt");
            }
        }

        private ListViewItem GetListViewItemForPerson(PersonWeather p) {
            // Builds the row text shown in the table. For example, SendMail true with an empty
            // Mail shows just "Ja", while SendSMS false with a number N shows "Nein (N)".
            ListViewItem li = new ListViewItem(p.Name);
            string mailval = p.SendMail ? "Ja" : "Nein";
            if (!string.IsNullOrEmpty(p.Mail)) {
                mailval += " (" + p.Mail + ")";
            }
            li.SubItems.Add(mailval);
            string smsval = p.SendSMS ? "Ja" : "Nein";
            if (!string.IsNullOrEmpty(p.MobileNr)) {
                smsval += " (" + p.MobileNr + ")";
            }
            li.SubItems.Add(smsval);
            // The Tag links the row back to its object. GetPersonsFromListView and Edit read it
            // from there.
            li.Tag = p;
            return li;
        }

        private void btnDel_Click(object sender, EventArgs e) {
            if (lvReceiver.SelectedItems != null && lvReceiver.SelectedItems.Count > 0) {
                // Removes only the first selected row. The deletion reaches the database when
                // OnApply rewrites it.
                lvReceiver.Items.Remove(lvReceiver.SelectedItems[0]);
            }
            else {
                MessageBox.Show("Es wurde kein Eintrag ausgewählt");
            }
        }

        private void SetPersonToListView(PersonWeather p) {
            // Shared by LoadData and the add button, so loaded and newly added receivers are
            // displayed the same way.
            lvReceiver.Items.Add(GetListViewItemForPerson(p));
        }

        #endregion

        private void btnAddKfz_Click(object sender, EventArgs e) {
            InputBoxSample.InputBoxResult result;
            do {
                // Places the box near the middle of the page in its parent's coordinates. For
                // example, a page at (0,0) of size 757x527 gives 378-30=348 and 263-10=253.
                result = InputBoxSample.InputBox.Show("KFZ: ",
            "Amtliches KFZ-Kennzeichen eingeben", "", null,
            this.Location.X + (this.Width / 2) - 30,
            this.Location.Y + (this.Height / 2) - 10,
            InputBoxSample.RegexPattern.None);

                // Cancelling the input box leaves without adding anything.
                if (!result.OK) return;

            } while (result == null && result.Text == "");

            // Empty input is ignored, so the list never gets an empty district.
            if (!string.IsNullOrEmpty(result.Text)) {
                // The text is added as typed and duplicates are not checked, so the same code can
                // appear twice.
                lbKFZ.Items.Add(result.Text);
            }
        }

        private void btnDelKfz_Click(object sender, EventArgs e) {
            // Removes every selected district. With nothing selected, nothing happens and no
            // message is shown.
            RemoveFromListBox(lbKFZ);
        }

        private void RemoveFromListBox(ListBox lb) {
            // Each removal also drops the item from SelectedItems, so the loop ends once no
            // selected item remains. This handles multi-selection.
            while (lb.SelectedItems.Count > 0) {
                // SelectedItem is the first remaining selected item on each pass.
                lb.Items.Remove(lb.SelectedItem);
            }
        }


        /// <summary>
        /// The test uses the districts currently in the list, not the saved setting. It sends each
        /// district's warnings to all receivers right away.
        /// </summary>
        private void btnTest_Click(object sender, EventArgs e) {
            // sofort mal die Warnungen versenden wenn sie vorhanden sind
            string list = GetStringFromListBox(lbKFZ);
            // btnTest sits in grpIntervall, so the test is only reachable while sending is
            // switched on.
            List<string> kfzList = Utils.StringToList(list);
            // With no districts, nothing is fetched and no message appears.
            if (kfzList.Count > 0) {
                int cntNothing = 0;
                foreach (string kfz in kfzList) {
                    // Only a null result counts as having nothing. For example, with three
                    // districts of which two return null, cntNothing is 2, not 3, so no notice is
                    // shown and the third district's list is sent.
                    IEnumerable<WeatherWarning> wlist = WeatherService.GetWarnings(kfz);
                    if (wlist == null) {
                        cntNothing += 1;
                    }
                    else {
                        SendWeatherWarnings(wlist);
                    }
                }
                // The notice appears only when every district returned null. A district with
                // warnings that match no receiver's grade still counts as having warnings.
                if (cntNothing == kfzList.Count) {
                    MessageBox.Show("Es liegen aktuell keine Unwetterwarnungen für die ausgewählten Landkreise vor");
                }
            }
        }


        /// <summary>
        /// Sendet Unwetterwarnungen an die Empfänger der Tabelle
        /// </summary>
        private void SendWeatherWarnings(IEnumerable<WeatherWarning> wlist) {
            // Sends with the receivers and settings as the page shows them now, even if unsaved.
            // Any text the service reports through the callback is shown in a message box.
            WeatherService.SendWeatherWarnings(wlist, GetPersonsFromListView(), _mailSettings, _smsSettings, m => MessageBox.Show(m));
        }
    }
}
