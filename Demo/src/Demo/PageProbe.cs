/*
 * Keeps an editable list of test-alarm entries, each pairing a schedule from probeControl with
 * flags and a set of disabled actions, and writes them to a db4o file. OnInit fills the list view
 * from the file and then fills the action combo. Clicking a row loads its entry into probeControl
 * and the checkboxes. The save button builds a new entry from those controls and appends it or
 * replaces the selected row. OnApply replaces everything stored with the entries held in the rows'
 * Tag values, so those Tags are the state that loading, editing and saving share.
 */
namespace Demo
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Control.FirefoxDialog;
    using Operator;
    using System.IO;
    using Db4objects.Db4o;
    using System.Linq;


    /// <summary>
    /// Property page for test-alarm periods. The list view is the working copy; the database is
    /// only changed when the page is applied.
    /// </summary>
    public class PageProbe : PropertyPage
    {
        /// <summary>
        /// Holds the context menu created in InitializeComponent; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private GroupBox cbProbealarme;
        private Button btnSave;
        private ListView lvProben;
        private GroupBox groupBox3;
        private CheckBox checkNoAuswertung;
        private CheckBox checkNoAction;
        private CheckBox checkNotInStatistics;
        private ProbeDateControl probeControl;
        private ColumnHeader cnName;
        private ColumnHeader cnIntervall;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem löschenToolStripMenuItem;
        private CheckedComboBox checkcbActions;

        protected override void Dispose(bool disposing)
        {
            // components is set only by InitializeComponent, and with disposing false only the
            // base class runs.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires all the event handlers. checkcbActions starts disabled to match checkNoAction
        /// starting unchecked. checkNotInStatistics is hidden and disabled, yet GetIgnorances still
        /// reads it and SetIgnorances still sets it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cbProbealarme = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.checkNotInStatistics = new System.Windows.Forms.CheckBox();
            this.checkNoAction = new System.Windows.Forms.CheckBox();
            this.checkNoAuswertung = new System.Windows.Forms.CheckBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.lvProben = new System.Windows.Forms.ListView();
            this.cnName = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.cnIntervall = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.löschenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkcbActions = new CheckedComboBox();
            this.probeControl = new ProbeDateControl();
            this.cbProbealarme.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbProbealarme
            // 
            this.cbProbealarme.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cbProbealarme.Controls.Add(this.groupBox3);
            this.cbProbealarme.Controls.Add(this.btnSave);
            this.cbProbealarme.Controls.Add(this.lvProben);
            this.cbProbealarme.Controls.Add(this.probeControl);
            this.cbProbealarme.Location = new System.Drawing.Point(14, 12);
            this.cbProbealarme.Name = "cbProbealarme";
            this.cbProbealarme.Size = new System.Drawing.Size(733, 522);
            this.cbProbealarme.TabIndex = 14;
            this.cbProbealarme.TabStop = false;
            this.cbProbealarme.Text = "Probealarme";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.checkcbActions);
            this.groupBox3.Controls.Add(this.checkNotInStatistics);
            this.groupBox3.Controls.Add(this.checkNoAction);
            this.groupBox3.Controls.Add(this.checkNoAuswertung);
            this.groupBox3.Location = new System.Drawing.Point(27, 263);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(694, 78);
            this.groupBox3.TabIndex = 10;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "In diesem Zeitraum";
            // 
            // checkNotInStatistics
            // 
            this.checkNotInStatistics.AutoSize = true;
            this.checkNotInStatistics.Enabled = false;
            this.checkNotInStatistics.Location = new System.Drawing.Point(184, 23);
            this.checkNotInStatistics.Name = "checkNotInStatistics";
            this.checkNotInStatistics.Size = new System.Drawing.Size(149, 17);
            this.checkNotInStatistics.TabIndex = 3;
            this.checkNotInStatistics.Text = "von Statistik ausschließen";
            this.checkNotInStatistics.UseVisualStyleBackColor = true;
            this.checkNotInStatistics.Visible = false;
            // 
            // checkNoAction
            // 
            this.checkNoAction.AutoSize = true;
            this.checkNoAction.Location = new System.Drawing.Point(19, 46);
            this.checkNoAction.Name = "checkNoAction";
            this.checkNoAction.Size = new System.Drawing.Size(156, 17);
            this.checkNoAction.TabIndex = 1;
            this.checkNoAction.Text = "Aktion(en) nicht ausführen: ";
            this.checkNoAction.UseVisualStyleBackColor = true;
            this.checkNoAction.CheckedChanged += new System.EventHandler(this.checkNoAction_CheckedChanged);
            // 
            // checkNoAuswertung
            // 
            this.checkNoAuswertung.AutoSize = true;
            this.checkNoAuswertung.Location = new System.Drawing.Point(19, 23);
            this.checkNoAuswertung.Name = "checkNoAuswertung";
            this.checkNoAuswertung.Size = new System.Drawing.Size(112, 17);
            this.checkNoAuswertung.TabIndex = 0;
            this.checkNoAuswertung.Text = "Keine Auswertung";
            this.checkNoAuswertung.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(646, 347);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "&Speichern";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // lvProben
            // 
            this.lvProben.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.cnName,
            this.cnIntervall});
            this.lvProben.ContextMenuStrip = this.contextMenuStrip1;
            this.lvProben.FullRowSelect = true;
            this.lvProben.GridLines = true;
            this.lvProben.Location = new System.Drawing.Point(27, 376);
            this.lvProben.Name = "lvProben";
            this.lvProben.Size = new System.Drawing.Size(694, 140);
            this.lvProben.TabIndex = 5;
            this.lvProben.UseCompatibleStateImageBehavior = false;
            this.lvProben.View = System.Windows.Forms.View.Details;
            this.lvProben.Click += new System.EventHandler(this.lvProben_Click);
            this.lvProben.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvProben_KeyDown);
            // 
            // cnName
            // 
            this.cnName.Text = "Name";
            this.cnName.Width = 160;
            // 
            // cnIntervall
            // 
            this.cnIntervall.Text = "Intervall";
            this.cnIntervall.Width = 530;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.löschenToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(119, 26);
            // 
            // löschenToolStripMenuItem
            // 
            this.löschenToolStripMenuItem.Image = global::Demo.Properties.Resources.delete;
            this.löschenToolStripMenuItem.Name = "löschenToolStripMenuItem";
            this.löschenToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.löschenToolStripMenuItem.Text = "Löschen";
            this.löschenToolStripMenuItem.Click += new System.EventHandler(this.löschenToolStripMenuItem_Click);
            // 
            // checkcbActions
            // 
            this.checkcbActions.CheckOnClick = true;
            this.checkcbActions.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.checkcbActions.DropDownHeight = 1;
            this.checkcbActions.Enabled = false;
            this.checkcbActions.IntegralHeight = false;
            this.checkcbActions.Location = new System.Drawing.Point(171, 42);
            this.checkcbActions.Name = "checkcbActions";
            this.checkcbActions.Size = new System.Drawing.Size(180, 21);
            this.checkcbActions.TabIndex = 4;
            this.checkcbActions.ValueSeparator = ", ";
            // 
            // probeControl
            // 
            this.probeControl.Location = new System.Drawing.Point(15, 19);
            this.probeControl.Name = "probeControl";
            this.probeControl.Size = new System.Drawing.Size(706, 238);
            this.probeControl.TabIndex = 11;
            // 
            // PageProbe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbProbealarme);
            this.Name = "PageProbe";
            this.Size = new System.Drawing.Size(762, 542);
            this.cbProbealarme.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        public PageProbe()
        {
            // Must run before OnInit, because LoadData adds rows to lvProben.
            InitializeComponent();
        }

        public override void OnInit()
        {
            // Building rows never reads the action combo; only a row click does. So loading before
            // the combo is filled does not change what any row holds.
            LoadData();
            LoadActionsCombo();
        }

        /// <summary>
        /// Disabled actions are stored and matched by this item text, so renaming an entry stops it
        /// matching entries saved under the old text.
        /// </summary>
        private void LoadActionsCombo()
        {
            // The position of an item here is its index in the Get/SetIgnorances loops, which
            // cover however many items exist.
            checkcbActions.Items.Add("SMS schicken");
            checkcbActions.Items.Add("Mail schicken");
            checkcbActions.Items.Add("ICQ Status setzen");
            checkcbActions.Items.Add("Bildschirmschoner starten");
            checkcbActions.Items.Add("Bildschirmschoner beenden");
            checkcbActions.Items.Add("Bildschirm sperren");
            checkcbActions.Items.Add("Fenster in Vordergrund");
            checkcbActions.Items.Add("Skypeanruf");
            checkcbActions.Items.Add("Alarmfenster");
            checkcbActions.Items.Add("Prozess beenden");
            checkcbActions.Items.Add("Computer herunterfahren");
            checkcbActions.Items.Add("Computer neustarten");
            checkcbActions.Items.Add("WakeOnLan");
            checkcbActions.Items.Add("Twitter Status setzen");
            checkcbActions.Items.Add("iPhone Push (Prowl)");
            checkcbActions.Items.Add("Android Push (NMA)");
            checkcbActions.Items.Add("Radio Operator Push");
            checkcbActions.Items.Add("in Datei speichern");
            checkcbActions.Items.Add("Alarmtool");
            checkcbActions.Items.Add("Lautsprecher an/aus");
            checkcbActions.Items.Add("Cityruf Pager");
        }


        /// <summary>
        /// Nothing is reloaded on activation, so unsaved list edits stay as they are.
        /// </summary>
        public override void OnSetActive()
        {
        }

        public override void OnApply()
        {
            SaveData();
        }

        /// <summary>
        /// Deletes every stored entry and then stores the list view contents, so rows removed from
        /// the list are dropped from the database. Unlike loading, an open failure is not caught
        /// here.
        /// </summary>
        private void SaveData()
        {
            // Same path as LoadData, so saving rewrites the file that was loaded.
            String file = System.IO.Path.Combine(Operator.Globals.GetUserDataPath(),Demo.Properties.Settings.Default.DBPath);
            using (IObjectContainer db = Db4oFactory.OpenFile(file))
            {
                // Querying by a Type returns every stored object of that type, so all old entries
                // are deleted before the new ones are stored.
                IObjectSet result = db.QueryByExample(typeof(ProbeScheudleAndIgnorances));
                foreach (ProbeScheudleAndIgnorances psi in result)
                {
                    db.Delete(psi);
                }
                // Rows are stored in list order, after any edits made with Save or Delete.
                var probes = GetObjectFromListView(lvProben);
                foreach (var psi in probes)
                {
                    db.Store(psi);
                }
                // The deletes and stores become durable together in this one commit.
                db.Commit();
            }
        }

        private void LoadData()
        {
            try
            {
                String file = System.IO.Path.Combine(Operator.Globals.GetUserDataPath(),Demo.Properties.Settings.Default.DBPath);
                using (IObjectContainer db = Db4oFactory.OpenFile(file))
                {
                    IObjectSet result = db.QueryByExample(typeof(ProbeScheudleAndIgnorances));
                    // Walks the result from last to first, so rows appear in reverse of the
                    // query's result order.
                    for (int i = result.Count - 1; i >= 0; i--)
                    {
                        ProbeScheudleAndIgnorances psi = result[i] as ProbeScheudleAndIgnorances;
                        ListViewItem item = GenerateListViewItem(psi);
                        lvProben.Items.Add(item);
                    }
                }
            }
            catch (Exception e)
            {
                // Only reports the error. Rows added before the failure stay in the list.
                MessageBox.Show("Datei konnte nicht geöffnet werden. (" + e.Message + ")");
            }
        }

        /// <summary>
        /// The parameter hides the field of the same name; only the list passed in is read.
        /// </summary>
        private IEnumerable<ProbeScheudleAndIgnorances> GetObjectFromListView(ListView lvProben)
        {
            List<ProbeScheudleAndIgnorances> rtnList = new List<ProbeScheudleAndIgnorances>();
            foreach (ListViewItem item in lvProben.Items)
            {
                // Rows whose Tag is not an entry are left out of the save.
                if (item.Tag != null && item.Tag is ProbeScheudleAndIgnorances)
                {
                    rtnList.Add(item.Tag as ProbeScheudleAndIgnorances);
                }
            }
            return rtnList;
        }


        /// <summary>
        /// A null argument leaves the controls as they are. Null DisabledActions checks every
        /// action; an empty list checks none.
        /// </summary>
        private void SetIgnorances(ProbeIgnorances p)
        {
            if (p != null)
            {
                // The flags are copied as they are, whether or not the action list is currently
                // enabled.
                checkNoAuswertung.Checked = p.NoAuswertung;
                checkNoAction.Checked = p.NoActions;
                checkNotInStatistics.Checked = p.NoStatics;
                if (p.DisabledActions == null)
                {
                    for (int i = 0; i < checkcbActions.Items.Count; i++)
                    {
                        checkcbActions.SetItemChecked(i, true);
                    }
                }
                else
                {
                    for (int i = 0; i < checkcbActions.Items.Count; i++)
                    {
                        // Matching is by exact text. For example, DisabledActions ["Mail
                        // schicken"] checks only index 1 and unchecks all the others.
                        checkcbActions.SetItemChecked(i, p.DisabledActions.Contains(checkcbActions.GetItemText(checkcbActions.Items[i])));
                    }
                }
            }
        }

        /// <summary>
        /// DisabledActions is always a new list, never null, so an entry saved from here never
        /// takes the "check all" branch on reload. Checked actions are collected even when "no
        /// action" is off.
        /// </summary>
        private ProbeIgnorances GetIgnorances()
        {
            // A fresh object each time, so an entry already in the list is never changed through
            // the controls.
            ProbeIgnorances p = new ProbeIgnorances();
            p.NoAuswertung = checkNoAuswertung.Checked;
            p.NoActions = checkNoAction.Checked;
            p.NoStatics = checkNotInStatistics.Checked;
            p.DisabledActions = new List<String>();
            for (int i = 0; i < checkcbActions.Items.Count; i++)
            {
                if (checkcbActions.GetItemChecked(i))
                {
                    // Names are collected in combo order. For example, checking items 0 and 2
                    // gives ["SMS schicken", "ICQ Status setzen"].
                    p.DisabledActions.Add(checkcbActions.GetItemText(checkcbActions.Items[i]));
                }
            }
            return p;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            SaveCurrent();
        }

        /// <summary>
        /// A null plan adds nothing. With a row selected, that row is replaced only after
        /// confirmation. Without a selection the entry is appended. Nothing is written until the
        /// page is applied.
        /// </summary>
        private void SaveCurrent()
        {
            // The schedule comes from probeControl's current state. A row loaded by clicking is
            // not edited in place; a new entry is built.
            ProbeSchedule ps = probeControl.GetPlan();
            if (ps != null)
            {
                ProbeIgnorances p = GetIgnorances();
                ProbeScheudleAndIgnorances psi = new ProbeScheudleAndIgnorances(ps, p);
                ListViewItem item = GenerateListViewItem(psi);
                if (lvProben.SelectedItems.Count > 0)
                {
                    // Only the first selected row is looked at. Answering No discards the new
                    // entry.
                    int index = lvProben.SelectedItems[0].Index;
                    // The prompt shows the new entry's name, which can differ from the name of the
                    // row being replaced.
                    if(DialogResult.Yes == MessageBox.Show("Soll " + item.Text + " überschrieben werden?","Überschreiben",MessageBoxButtons.YesNo))
                    {
                        // Removing and inserting at the same index keeps the row's position.
                        lvProben.Items.RemoveAt(index);
                        lvProben.Items.Insert(index, item);
                    }
                }
                else
                {
                    lvProben.Items.Add(item);
                }
            }
        }

        private ListViewItem GenerateListViewItem(ProbeScheudleAndIgnorances psi)
        {
            // Tag carries the entry that is read back when saving and when a row is clicked.
            return new ListViewItem(psi.Schedule.ZName)
                       {
                           SubItems = {psi.Schedule.TextualIntervall},
                           Tag = psi
                       };
        }

        private void lvProben_Click(object sender, EventArgs e)
        {
            // A click that leaves nothing selected changes no controls.
            if (lvProben.SelectedItems.Count > 0)
            {
                ListViewItem lv = lvProben.SelectedItems[0];
                if (lv.Tag != null)
                {
                    // Direct cast: a Tag of any other type throws here.
                    ProbeScheudleAndIgnorances psi = (ProbeScheudleAndIgnorances) lv.Tag;
                    // ProbeModel is set first, and LoadModel then shows that schedule.
                    probeControl.ProbeModel = psi.Schedule;
                    probeControl.LoadModel();
                    // A null Ignorances leaves the checkboxes showing the previously clicked
                    // entry.
                    SetIgnorances(psi.Ignorances);
                }
            }
        }

        private void löschenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The context menu and the Delete key share one removal path.
            DelSelectedInListView(lvProben);
        }

        private void DelSelectedInListView(ListView lvProben)
        {
            if (lvProben.SelectedItems.Count > 0)
            {
                // Only the first selected row is deleted, and only in the list until the page is
                // applied.
                ListViewItem lv = lvProben.SelectedItems[0];
                // Answering No leaves the list unchanged.
                if (DialogResult.Yes == MessageBox.Show("Soll " + lv.Text + " wirklich gelöscht werden?", "Überschreiben",
                                                        MessageBoxButtons.YesNo))
                {
                    lvProben.Items.Remove(lv);
                }
            }
        }

        private void lvProben_KeyDown(object sender, KeyEventArgs e)
        {
            // Other keys are ignored.
            if (e.KeyCode == Keys.Delete)
            {
                DelSelectedInListView(lvProben);
            }
        }

        private void checkNoAction_CheckedChanged(object sender, EventArgs e)
        {
            // The action list is editable only while "no action" is checked.
            checkcbActions.Enabled = checkNoAction.Checked;
        }

    }

}
