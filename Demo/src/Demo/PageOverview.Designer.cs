namespace Demo
{
    partial class PageOverview
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.nrSpaceTopBottom = new System.Windows.Forms.NumericUpDown();
            this.nrSpaceRightLeft = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.nrWidth = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.nrHeight = new System.Windows.Forms.NumericUpDown();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnShiftLeft = new System.Windows.Forms.Button();
            this.btnShiftRight = new System.Windows.Forms.Button();
            this.btnDelTab = new System.Windows.Forms.Button();
            this.btnAddTab = new System.Windows.Forms.Button();
            this.tvTabs = new System.Windows.Forms.TreeView();
            this.cmsTabs = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.umbenennenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbDel = new System.Windows.Forms.ToolStripMenuItem();
            this.tvFMS = new System.Windows.Forms.TreeView();
            this.cmsFMS = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tmsToTab = new System.Windows.Forms.ToolStripMenuItem();
            this.rbFree = new System.Windows.Forms.RadioButton();
            this.clbStandorte = new System.Windows.Forms.CheckedListBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.alleAuswählenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lblPerTab = new System.Windows.Forms.Label();
            this.nrAnzFahrzeuge = new System.Windows.Forms.NumericUpDown();
            this.rbPerTab = new System.Windows.Forms.RadioButton();
            this.rbNachOrt = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.checkStatusFeldBlinkt = new System.Windows.Forms.CheckBox();
            this.tabButton = new System.Windows.Forms.TabControl();
            this.tabFms = new System.Windows.Forms.TabPage();
            this.btnReset = new System.Windows.Forms.Button();
            this.btnBgColor = new System.Windows.Forms.Button();
            this.lblLine3 = new System.Windows.Forms.Label();
            this.cbArt = new System.Windows.Forms.ComboBox();
            this.lblLine4 = new System.Windows.Forms.Label();
            this.panelBox = new System.Windows.Forms.Panel();
            this.pbEckig2 = new System.Windows.Forms.PictureBox();
            this.pbEckig1 = new System.Windows.Forms.PictureBox();
            this.pbLeftCircle = new System.Windows.Forms.PictureBox();
            this.pbRightCircle = new System.Windows.Forms.PictureBox();
            this.lblLine2 = new System.Windows.Forms.Label();
            this.lblLine1 = new System.Windows.Forms.Label();
            this.rbRound = new System.Windows.Forms.RadioButton();
            this.rbEckig = new System.Windows.Forms.RadioButton();
            this.checkDoNotShowLstStatus = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tabTetra = new System.Windows.Forms.TabPage();
            this.btnResetTetra = new System.Windows.Forms.Button();
            this.btnBgColorTetra = new System.Windows.Forms.Button();
            this.lblLine3Tetra = new System.Windows.Forms.Label();
            this.cbArtTetra = new System.Windows.Forms.ComboBox();
            this.panelBoxTetra = new System.Windows.Forms.Panel();
            this.pbEckig2Tetra = new System.Windows.Forms.PictureBox();
            this.pbEckig1Tetra = new System.Windows.Forms.PictureBox();
            this.pbLeftCircleTetra = new System.Windows.Forms.PictureBox();
            this.pbRightCircleTetra = new System.Windows.Forms.PictureBox();
            this.lblLine2Tetra = new System.Windows.Forms.Label();
            this.lblLine1Tetra = new System.Windows.Forms.Label();
            this.rbRundTetra = new System.Windows.Forms.RadioButton();
            this.rbEckigTetra = new System.Windows.Forms.RadioButton();
            this.checkDoNotShowLstStatusTetra = new System.Windows.Forms.CheckBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.checkSprechwunschFeldBlink = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nrSpaceTopBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrSpaceRightLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrHeight)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.cmsTabs.SuspendLayout();
            this.cmsFMS.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nrAnzFahrzeuge)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.tabButton.SuspendLayout();
            this.tabFms.SuspendLayout();
            this.panelBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbEckig2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbEckig1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLeftCircle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRightCircle)).BeginInit();
            this.tabTetra.SuspendLayout();
            this.panelBoxTetra.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbEckig2Tetra)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbEckig1Tetra)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLeftCircleTetra)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRightCircleTetra)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.groupBox4);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.nrWidth);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.nrHeight);
            this.groupBox2.Controls.Add(this.groupBox1);
            this.groupBox2.Controls.Add(this.groupBox3);
            this.groupBox2.Location = new System.Drawing.Point(14, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(766, 477);
            this.groupBox2.TabIndex = 14;
            this.groupBox2.TabStop = false;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.nrSpaceTopBottom);
            this.groupBox4.Controls.Add(this.nrSpaceRightLeft);
            this.groupBox4.Controls.Add(this.label6);
            this.groupBox4.Controls.Add(this.label5);
            this.groupBox4.Location = new System.Drawing.Point(472, 354);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(279, 72);
            this.groupBox4.TabIndex = 7;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Abstand";
            // 
            // nrSpaceTopBottom
            // 
            this.nrSpaceTopBottom.Location = new System.Drawing.Point(86, 41);
            this.nrSpaceTopBottom.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nrSpaceTopBottom.Name = "nrSpaceTopBottom";
            this.nrSpaceTopBottom.Size = new System.Drawing.Size(41, 20);
            this.nrSpaceTopBottom.TabIndex = 3;
            this.nrSpaceTopBottom.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // nrSpaceRightLeft
            // 
            this.nrSpaceRightLeft.Location = new System.Drawing.Point(86, 15);
            this.nrSpaceRightLeft.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nrSpaceRightLeft.Name = "nrSpaceRightLeft";
            this.nrSpaceRightLeft.Size = new System.Drawing.Size(41, 20);
            this.nrSpaceRightLeft.TabIndex = 2;
            this.nrSpaceRightLeft.Value = new decimal(new int[] {
            15,
            0,
            0,
            0});
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 47);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(70, 13);
            this.label6.TabIndex = 1;
            this.label6.Text = "Oben/Unten:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 22);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(74, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Links/Rechts:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(647, 458);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(37, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Breite:";
            this.label2.Visible = false;
            // 
            // nrWidth
            // 
            this.nrWidth.Location = new System.Drawing.Point(688, 454);
            this.nrWidth.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.nrWidth.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.nrWidth.Name = "nrWidth";
            this.nrWidth.Size = new System.Drawing.Size(51, 20);
            this.nrWidth.TabIndex = 4;
            this.nrWidth.Value = new decimal(new int[] {
            160,
            0,
            0,
            0});
            this.nrWidth.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(647, 432);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(36, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Höhe:";
            this.label1.Visible = false;
            // 
            // nrHeight
            // 
            this.nrHeight.Location = new System.Drawing.Point(688, 428);
            this.nrHeight.Minimum = new decimal(new int[] {
            34,
            0,
            0,
            0});
            this.nrHeight.Name = "nrHeight";
            this.nrHeight.Size = new System.Drawing.Size(51, 20);
            this.nrHeight.TabIndex = 2;
            this.nrHeight.Value = new decimal(new int[] {
            34,
            0,
            0,
            0});
            this.nrHeight.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnUp);
            this.groupBox1.Controls.Add(this.btnDown);
            this.groupBox1.Controls.Add(this.btnShiftLeft);
            this.groupBox1.Controls.Add(this.btnShiftRight);
            this.groupBox1.Controls.Add(this.btnDelTab);
            this.groupBox1.Controls.Add(this.btnAddTab);
            this.groupBox1.Controls.Add(this.tvTabs);
            this.groupBox1.Controls.Add(this.tvFMS);
            this.groupBox1.Controls.Add(this.rbFree);
            this.groupBox1.Controls.Add(this.clbStandorte);
            this.groupBox1.Controls.Add(this.lblPerTab);
            this.groupBox1.Controls.Add(this.nrAnzFahrzeuge);
            this.groupBox1.Controls.Add(this.rbPerTab);
            this.groupBox1.Controls.Add(this.rbNachOrt);
            this.groupBox1.Location = new System.Drawing.Point(18, 19);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(448, 452);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Fahrzeugaufteilung";
            // 
            // btnUp
            // 
            this.btnUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnUp.Image = global::Demo.Properties.Resources.up;
            this.btnUp.Location = new System.Drawing.Point(416, 384);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(23, 23);
            this.btnUp.TabIndex = 58;
            this.toolTip1.SetToolTip(this.btnUp, "nach oben");
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnDown
            // 
            this.btnDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnDown.Image = global::Demo.Properties.Resources.down;
            this.btnDown.Location = new System.Drawing.Point(416, 413);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(23, 23);
            this.btnDown.TabIndex = 57;
            this.toolTip1.SetToolTip(this.btnDown, "nach unten");
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnShiftLeft
            // 
            this.btnShiftLeft.Location = new System.Drawing.Point(192, 300);
            this.btnShiftLeft.Name = "btnShiftLeft";
            this.btnShiftLeft.Size = new System.Drawing.Size(31, 23);
            this.btnShiftLeft.TabIndex = 11;
            this.btnShiftLeft.Text = "<-";
            this.toolTip1.SetToolTip(this.btnShiftLeft, "Fahrzeug(g) von Tab entfernen");
            this.btnShiftLeft.UseVisualStyleBackColor = true;
            this.btnShiftLeft.Click += new System.EventHandler(this.btnShiftLeft_Click);
            // 
            // btnShiftRight
            // 
            this.btnShiftRight.Location = new System.Drawing.Point(192, 271);
            this.btnShiftRight.Name = "btnShiftRight";
            this.btnShiftRight.Size = new System.Drawing.Size(31, 23);
            this.btnShiftRight.TabIndex = 10;
            this.btnShiftRight.Text = "->";
            this.toolTip1.SetToolTip(this.btnShiftRight, "Fahrzeug(e) auf Tab zuweisen");
            this.btnShiftRight.UseVisualStyleBackColor = true;
            this.btnShiftRight.Click += new System.EventHandler(this.btnShiftRight_Click);
            // 
            // btnDelTab
            // 
            this.btnDelTab.Location = new System.Drawing.Point(416, 226);
            this.btnDelTab.Name = "btnDelTab";
            this.btnDelTab.Size = new System.Drawing.Size(24, 23);
            this.btnDelTab.TabIndex = 9;
            this.btnDelTab.Text = "-";
            this.toolTip1.SetToolTip(this.btnDelTab, "Tab entfernen");
            this.btnDelTab.UseVisualStyleBackColor = true;
            this.btnDelTab.Click += new System.EventHandler(this.btnDelTab_Click);
            // 
            // btnAddTab
            // 
            this.btnAddTab.Location = new System.Drawing.Point(416, 197);
            this.btnAddTab.Name = "btnAddTab";
            this.btnAddTab.Size = new System.Drawing.Size(24, 23);
            this.btnAddTab.TabIndex = 8;
            this.btnAddTab.Text = "+";
            this.toolTip1.SetToolTip(this.btnAddTab, "Neues Tab");
            this.btnAddTab.UseVisualStyleBackColor = true;
            this.btnAddTab.Click += new System.EventHandler(this.btnAddTab_Click);
            // 
            // tvTabs
            // 
            this.tvTabs.ContextMenuStrip = this.cmsTabs;
            this.tvTabs.HideSelection = false;
            this.tvTabs.Location = new System.Drawing.Point(232, 197);
            this.tvTabs.Name = "tvTabs";
            this.tvTabs.Size = new System.Drawing.Size(178, 239);
            this.tvTabs.TabIndex = 7;
            this.tvTabs.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tvTabs_KeyDown);
            // 
            // cmsTabs
            // 
            this.cmsTabs.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.umbenennenToolStripMenuItem,
            this.tsbDel});
            this.cmsTabs.Name = "cmsTabs";
            this.cmsTabs.Size = new System.Drawing.Size(147, 48);
            this.cmsTabs.Opening += new System.ComponentModel.CancelEventHandler(this.cmsTabs_Opening);
            // 
            // umbenennenToolStripMenuItem
            // 
            this.umbenennenToolStripMenuItem.Image = global::Demo.Properties.Resources.edit;
            this.umbenennenToolStripMenuItem.Name = "umbenennenToolStripMenuItem";
            this.umbenennenToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.umbenennenToolStripMenuItem.Text = "Umbe&nennen";
            this.umbenennenToolStripMenuItem.Click += new System.EventHandler(this.umbenennenToolStripMenuItem_Click);
            // 
            // tsbDel
            // 
            this.tsbDel.Image = global::Demo.Properties.Resources.delete;
            this.tsbDel.Name = "tsbDel";
            this.tsbDel.Size = new System.Drawing.Size(146, 22);
            this.tsbDel.Text = "&Löschen";
            this.tsbDel.Click += new System.EventHandler(this.tsbDel_Click);
            // 
            // tvFMS
            // 
            this.tvFMS.ContextMenuStrip = this.cmsFMS;
            this.tvFMS.Location = new System.Drawing.Point(6, 197);
            this.tvFMS.Name = "tvFMS";
            this.tvFMS.Size = new System.Drawing.Size(178, 239);
            this.tvFMS.TabIndex = 6;
            // 
            // cmsFMS
            // 
            this.cmsFMS.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tmsToTab});
            this.cmsFMS.Name = "cmsTabs";
            this.cmsFMS.Size = new System.Drawing.Size(148, 26);
            this.cmsFMS.Opening += new System.ComponentModel.CancelEventHandler(this.cmsFMS_Opening);
            // 
            // tmsToTab
            // 
            this.tmsToTab.Image = global::Demo.Properties.Resources.note_go;
            this.tmsToTab.Name = "tmsToTab";
            this.tmsToTab.Size = new System.Drawing.Size(147, 22);
            this.tmsToTab.Text = "Tab zuordnen";
            // 
            // rbFree
            // 
            this.rbFree.AutoSize = true;
            this.rbFree.Location = new System.Drawing.Point(6, 174);
            this.rbFree.Name = "rbFree";
            this.rbFree.Size = new System.Drawing.Size(95, 17);
            this.rbFree.TabIndex = 5;
            this.rbFree.Text = "freie Aufteilung";
            this.rbFree.UseVisualStyleBackColor = true;
            this.rbFree.CheckedChanged += new System.EventHandler(this.rbFree_CheckedChanged);
            // 
            // clbStandorte
            // 
            this.clbStandorte.ContextMenuStrip = this.contextMenuStrip1;
            this.clbStandorte.FormattingEnabled = true;
            this.clbStandorte.Location = new System.Drawing.Point(6, 42);
            this.clbStandorte.Name = "clbStandorte";
            this.clbStandorte.Size = new System.Drawing.Size(177, 94);
            this.clbStandorte.TabIndex = 4;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.alleAuswählenToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(154, 26);
            // 
            // alleAuswählenToolStripMenuItem
            // 
            this.alleAuswählenToolStripMenuItem.Name = "alleAuswählenToolStripMenuItem";
            this.alleAuswählenToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.alleAuswählenToolStripMenuItem.Text = "Alle auswählen";
            this.alleAuswählenToolStripMenuItem.Click += new System.EventHandler(this.alleAuswählenToolStripMenuItem_Click);
            // 
            // lblPerTab
            // 
            this.lblPerTab.AutoSize = true;
            this.lblPerTab.Location = new System.Drawing.Point(142, 151);
            this.lblPerTab.Name = "lblPerTab";
            this.lblPerTab.Size = new System.Drawing.Size(97, 13);
            this.lblPerTab.TabIndex = 3;
            this.lblPerTab.Text = "Fahrzeuge pro Tab";
            // 
            // nrAnzFahrzeuge
            // 
            this.nrAnzFahrzeuge.Location = new System.Drawing.Point(91, 146);
            this.nrAnzFahrzeuge.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nrAnzFahrzeuge.Name = "nrAnzFahrzeuge";
            this.nrAnzFahrzeuge.Size = new System.Drawing.Size(45, 20);
            this.nrAnzFahrzeuge.TabIndex = 2;
            this.nrAnzFahrzeuge.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // rbPerTab
            // 
            this.rbPerTab.AutoSize = true;
            this.rbPerTab.Location = new System.Drawing.Point(6, 149);
            this.rbPerTab.Name = "rbPerTab";
            this.rbPerTab.Size = new System.Drawing.Size(79, 17);
            this.rbPerTab.TabIndex = 1;
            this.rbPerTab.Text = "unsortiert je";
            this.rbPerTab.UseVisualStyleBackColor = true;
            this.rbPerTab.CheckedChanged += new System.EventHandler(this.rbPerTab_CheckedChanged);
            // 
            // rbNachOrt
            // 
            this.rbNachOrt.AutoSize = true;
            this.rbNachOrt.Checked = true;
            this.rbNachOrt.Location = new System.Drawing.Point(6, 19);
            this.rbNachOrt.Name = "rbNachOrt";
            this.rbNachOrt.Size = new System.Drawing.Size(104, 17);
            this.rbNachOrt.TabIndex = 0;
            this.rbNachOrt.TabStop = true;
            this.rbNachOrt.Text = "nach Standorten";
            this.rbNachOrt.UseVisualStyleBackColor = true;
            this.rbNachOrt.CheckedChanged += new System.EventHandler(this.rbNachOrt_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.checkStatusFeldBlinkt);
            this.groupBox3.Controls.Add(this.tabButton);
            this.groupBox3.Controls.Add(this.checkSprechwunschFeldBlink);
            this.groupBox3.Location = new System.Drawing.Point(472, 19);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(279, 329);
            this.groupBox3.TabIndex = 6;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Buttondarstellung";
            // 
            // checkStatusFeldBlinkt
            // 
            this.checkStatusFeldBlinkt.AutoSize = true;
            this.checkStatusFeldBlinkt.Location = new System.Drawing.Point(9, 294);
            this.checkStatusFeldBlinkt.Name = "checkStatusFeldBlinkt";
            this.checkStatusFeldBlinkt.Size = new System.Drawing.Size(220, 17);
            this.checkStatusFeldBlinkt.TabIndex = 10;
            this.checkStatusFeldBlinkt.Text = "bei Statusänderung durch Leitstelle blinkt";
            this.checkStatusFeldBlinkt.UseVisualStyleBackColor = true;
            // 
            // tabButton
            // 
            this.tabButton.Controls.Add(this.tabFms);
            this.tabButton.Controls.Add(this.tabTetra);
            this.tabButton.Location = new System.Drawing.Point(9, 19);
            this.tabButton.Name = "tabButton";
            this.tabButton.SelectedIndex = 0;
            this.tabButton.Size = new System.Drawing.Size(264, 246);
            this.tabButton.TabIndex = 9;
            this.tabButton.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabButton_Selected);
            // 
            // tabFms
            // 
            this.tabFms.Controls.Add(this.btnReset);
            this.tabFms.Controls.Add(this.btnBgColor);
            this.tabFms.Controls.Add(this.lblLine3);
            this.tabFms.Controls.Add(this.cbArt);
            this.tabFms.Controls.Add(this.lblLine4);
            this.tabFms.Controls.Add(this.panelBox);
            this.tabFms.Controls.Add(this.rbRound);
            this.tabFms.Controls.Add(this.rbEckig);
            this.tabFms.Controls.Add(this.checkDoNotShowLstStatus);
            this.tabFms.Controls.Add(this.label4);
            this.tabFms.Controls.Add(this.label3);
            this.tabFms.Location = new System.Drawing.Point(4, 22);
            this.tabFms.Name = "tabFms";
            this.tabFms.Padding = new System.Windows.Forms.Padding(3);
            this.tabFms.Size = new System.Drawing.Size(256, 220);
            this.tabFms.TabIndex = 0;
            this.tabFms.Text = "FMS";
            this.tabFms.UseVisualStyleBackColor = true;
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(138, 191);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(102, 23);
            this.btnReset.TabIndex = 18;
            this.btnReset.Text = "zurücksetzen";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btnBgColor
            // 
            this.btnBgColor.Location = new System.Drawing.Point(20, 191);
            this.btnBgColor.Name = "btnBgColor";
            this.btnBgColor.Size = new System.Drawing.Size(112, 23);
            this.btnBgColor.TabIndex = 8;
            this.btnBgColor.Text = "Hintergrundfarbe...";
            this.btnBgColor.UseVisualStyleBackColor = true;
            this.btnBgColor.Click += new System.EventHandler(this.btnBgColor_Click);
            // 
            // lblLine3
            // 
            this.lblLine3.AutoSize = true;
            this.lblLine3.BackColor = System.Drawing.Color.Transparent;
            this.lblLine3.Location = new System.Drawing.Point(33, 144);
            this.lblLine3.Name = "lblLine3";
            this.lblLine3.Size = new System.Drawing.Size(25, 13);
            this.lblLine3.TabIndex = 6;
            this.lblLine3.Text = "Info";
            this.lblLine3.Click += new System.EventHandler(this.lblLine3_Click);
            this.lblLine3.MouseLeave += new System.EventHandler(this.lblLine3_MouseLeave);
            this.lblLine3.MouseHover += new System.EventHandler(this.lblLine3_MouseHover);
            // 
            // cbArt
            // 
            this.cbArt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbArt.FormattingEnabled = true;
            this.cbArt.Items.AddRange(new object[] {
            "normal",
            "erweitert"});
            this.cbArt.Location = new System.Drawing.Point(86, 11);
            this.cbArt.Name = "cbArt";
            this.cbArt.Size = new System.Drawing.Size(121, 21);
            this.cbArt.TabIndex = 3;
            this.cbArt.SelectedIndexChanged += new System.EventHandler(this.cbArt_SelectedIndexChanged);
            // 
            // lblLine4
            // 
            this.lblLine4.AutoSize = true;
            this.lblLine4.BackColor = System.Drawing.Color.Transparent;
            this.lblLine4.Location = new System.Drawing.Point(149, 144);
            this.lblLine4.Name = "lblLine4";
            this.lblLine4.Size = new System.Drawing.Size(68, 13);
            this.lblLine4.TabIndex = 7;
            this.lblLine4.Text = "Statusuhrzeit";
            this.lblLine4.Click += new System.EventHandler(this.lblLine4_Click);
            this.lblLine4.MouseLeave += new System.EventHandler(this.lblLine4_MouseLeave);
            this.lblLine4.MouseHover += new System.EventHandler(this.lblLine4_MouseHover);
            // 
            // panelBox
            // 
            this.panelBox.BackColor = System.Drawing.Color.White;
            this.panelBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelBox.Controls.Add(this.pbEckig2);
            this.panelBox.Controls.Add(this.pbEckig1);
            this.panelBox.Controls.Add(this.pbLeftCircle);
            this.panelBox.Controls.Add(this.pbRightCircle);
            this.panelBox.Controls.Add(this.lblLine2);
            this.panelBox.Controls.Add(this.lblLine1);
            this.panelBox.Location = new System.Drawing.Point(20, 89);
            this.panelBox.Name = "panelBox";
            this.panelBox.Size = new System.Drawing.Size(220, 57);
            this.panelBox.TabIndex = 1;
            // 
            // pbEckig2
            // 
            this.pbEckig2.BackColor = System.Drawing.Color.Yellow;
            this.pbEckig2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbEckig2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbEckig2.Location = new System.Drawing.Point(164, 9);
            this.pbEckig2.Name = "pbEckig2";
            this.pbEckig2.Size = new System.Drawing.Size(41, 40);
            this.pbEckig2.TabIndex = 5;
            this.pbEckig2.TabStop = false;
            this.toolTip1.SetToolTip(this.pbEckig2, "Status von Leitstelle");
            this.pbEckig2.Visible = false;
            // 
            // pbEckig1
            // 
            this.pbEckig1.BackColor = System.Drawing.Color.Yellow;
            this.pbEckig1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbEckig1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbEckig1.Location = new System.Drawing.Point(117, 9);
            this.pbEckig1.Name = "pbEckig1";
            this.pbEckig1.Size = new System.Drawing.Size(41, 40);
            this.pbEckig1.TabIndex = 4;
            this.pbEckig1.TabStop = false;
            this.toolTip1.SetToolTip(this.pbEckig1, "Status vom Fahrzeug");
            this.pbEckig1.Visible = false;
            // 
            // pbLeftCircle
            // 
            this.pbLeftCircle.BackgroundImage = global::Demo.Properties.Resources.circle;
            this.pbLeftCircle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbLeftCircle.Location = new System.Drawing.Point(117, 9);
            this.pbLeftCircle.Name = "pbLeftCircle";
            this.pbLeftCircle.Size = new System.Drawing.Size(41, 40);
            this.pbLeftCircle.TabIndex = 3;
            this.pbLeftCircle.TabStop = false;
            this.toolTip1.SetToolTip(this.pbLeftCircle, "Status vom Fahrzeug");
            // 
            // pbRightCircle
            // 
            this.pbRightCircle.BackgroundImage = global::Demo.Properties.Resources.circle;
            this.pbRightCircle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbRightCircle.Location = new System.Drawing.Point(164, 9);
            this.pbRightCircle.Name = "pbRightCircle";
            this.pbRightCircle.Size = new System.Drawing.Size(41, 40);
            this.pbRightCircle.TabIndex = 2;
            this.pbRightCircle.TabStop = false;
            this.toolTip1.SetToolTip(this.pbRightCircle, "Status von der Leitstelle");
            // 
            // lblLine2
            // 
            this.lblLine2.AutoSize = true;
            this.lblLine2.Location = new System.Drawing.Point(12, 31);
            this.lblLine2.Name = "lblLine2";
            this.lblLine2.Size = new System.Drawing.Size(65, 13);
            this.lblLine2.TabIndex = 1;
            this.lblLine2.Text = "Fahrzeugtyp";
            this.lblLine2.Click += new System.EventHandler(this.lblLine2_Click);
            this.lblLine2.MouseLeave += new System.EventHandler(this.lblLine2_MouseLeave);
            this.lblLine2.MouseHover += new System.EventHandler(this.lblLine2_MouseHover);
            // 
            // lblLine1
            // 
            this.lblLine1.AutoSize = true;
            this.lblLine1.Location = new System.Drawing.Point(12, 9);
            this.lblLine1.Name = "lblLine1";
            this.lblLine1.Size = new System.Drawing.Size(50, 13);
            this.lblLine1.TabIndex = 0;
            this.lblLine1.Text = "Kennung";
            this.lblLine1.Click += new System.EventHandler(this.lblLine1_Click);
            this.lblLine1.MouseLeave += new System.EventHandler(this.lblLine1_MouseLeave);
            this.lblLine1.MouseHover += new System.EventHandler(this.lblLine1_MouseHover);
            // 
            // rbRound
            // 
            this.rbRound.AutoSize = true;
            this.rbRound.Checked = true;
            this.rbRound.Location = new System.Drawing.Point(86, 43);
            this.rbRound.Name = "rbRound";
            this.rbRound.Size = new System.Drawing.Size(46, 17);
            this.rbRound.TabIndex = 0;
            this.rbRound.TabStop = true;
            this.rbRound.Text = "rund";
            this.rbRound.UseVisualStyleBackColor = true;
            this.rbRound.CheckedChanged += new System.EventHandler(this.rbEckig_CheckedChanged);
            // 
            // rbEckig
            // 
            this.rbEckig.AutoSize = true;
            this.rbEckig.Location = new System.Drawing.Point(138, 43);
            this.rbEckig.Name = "rbEckig";
            this.rbEckig.Size = new System.Drawing.Size(51, 17);
            this.rbEckig.TabIndex = 1;
            this.rbEckig.Text = "eckig";
            this.rbEckig.UseVisualStyleBackColor = true;
            this.rbEckig.CheckedChanged += new System.EventHandler(this.rbEckig_CheckedChanged);
            // 
            // checkDoNotShowLstStatus
            // 
            this.checkDoNotShowLstStatus.AutoSize = true;
            this.checkDoNotShowLstStatus.Location = new System.Drawing.Point(20, 66);
            this.checkDoNotShowLstStatus.Name = "checkDoNotShowLstStatus";
            this.checkDoNotShowLstStatus.Size = new System.Drawing.Size(173, 17);
            this.checkDoNotShowLstStatus.TabIndex = 2;
            this.checkDoNotShowLstStatus.Text = "Leitstellenstatus nicht anzeigen";
            this.checkDoNotShowLstStatus.UseVisualStyleBackColor = true;
            this.checkDoNotShowLstStatus.CheckedChanged += new System.EventHandler(this.checkDoNotShowLstStatus_CheckedChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(17, 45);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(57, 13);
            this.label4.TabIndex = 5;
            this.label4.Text = "Statusfeld:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(17, 14);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(63, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Darstellung:";
            // 
            // tabTetra
            // 
            this.tabTetra.Controls.Add(this.btnResetTetra);
            this.tabTetra.Controls.Add(this.btnBgColorTetra);
            this.tabTetra.Controls.Add(this.lblLine3Tetra);
            this.tabTetra.Controls.Add(this.cbArtTetra);
            this.tabTetra.Controls.Add(this.panelBoxTetra);
            this.tabTetra.Controls.Add(this.rbRundTetra);
            this.tabTetra.Controls.Add(this.rbEckigTetra);
            this.tabTetra.Controls.Add(this.checkDoNotShowLstStatusTetra);
            this.tabTetra.Controls.Add(this.label11);
            this.tabTetra.Controls.Add(this.label12);
            this.tabTetra.Location = new System.Drawing.Point(4, 22);
            this.tabTetra.Name = "tabTetra";
            this.tabTetra.Padding = new System.Windows.Forms.Padding(3);
            this.tabTetra.Size = new System.Drawing.Size(256, 220);
            this.tabTetra.TabIndex = 1;
            this.tabTetra.Text = "Tetra";
            this.tabTetra.UseVisualStyleBackColor = true;
            // 
            // btnResetTetra
            // 
            this.btnResetTetra.Location = new System.Drawing.Point(138, 191);
            this.btnResetTetra.Name = "btnResetTetra";
            this.btnResetTetra.Size = new System.Drawing.Size(102, 23);
            this.btnResetTetra.TabIndex = 17;
            this.btnResetTetra.Text = "zurücksetzen";
            this.btnResetTetra.UseVisualStyleBackColor = true;
            this.btnResetTetra.Click += new System.EventHandler(this.btnResetTetra_Click);
            // 
            // btnBgColorTetra
            // 
            this.btnBgColorTetra.Location = new System.Drawing.Point(20, 191);
            this.btnBgColorTetra.Name = "btnBgColorTetra";
            this.btnBgColorTetra.Size = new System.Drawing.Size(112, 23);
            this.btnBgColorTetra.TabIndex = 16;
            this.btnBgColorTetra.Text = "Hintergrundfarbe...";
            this.btnBgColorTetra.UseVisualStyleBackColor = true;
            this.btnBgColorTetra.Click += new System.EventHandler(this.btnBgColorTetra_Click);
            // 
            // lblLine3Tetra
            // 
            this.lblLine3Tetra.AutoSize = true;
            this.lblLine3Tetra.BackColor = System.Drawing.Color.Transparent;
            this.lblLine3Tetra.Location = new System.Drawing.Point(33, 144);
            this.lblLine3Tetra.Name = "lblLine3Tetra";
            this.lblLine3Tetra.Size = new System.Drawing.Size(25, 13);
            this.lblLine3Tetra.TabIndex = 15;
            this.lblLine3Tetra.Text = "Info";
            this.lblLine3Tetra.Click += new System.EventHandler(this.lblLine3Tetra_Click);
            this.lblLine3Tetra.MouseLeave += new System.EventHandler(this.lblLine3Tetra_MouseLeave);
            this.lblLine3Tetra.MouseHover += new System.EventHandler(this.lblLine3Tetra_MouseHover);
            // 
            // cbArtTetra
            // 
            this.cbArtTetra.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbArtTetra.FormattingEnabled = true;
            this.cbArtTetra.Items.AddRange(new object[] {
            "normal",
            "erweitert"});
            this.cbArtTetra.Location = new System.Drawing.Point(86, 11);
            this.cbArtTetra.Name = "cbArtTetra";
            this.cbArtTetra.Size = new System.Drawing.Size(121, 21);
            this.cbArtTetra.TabIndex = 12;
            this.cbArtTetra.SelectedIndexChanged += new System.EventHandler(this.cbArtTetra_SelectedIndexChanged);
            // 
            // panelBoxTetra
            // 
            this.panelBoxTetra.BackColor = System.Drawing.Color.White;
            this.panelBoxTetra.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelBoxTetra.Controls.Add(this.pbEckig2Tetra);
            this.panelBoxTetra.Controls.Add(this.pbEckig1Tetra);
            this.panelBoxTetra.Controls.Add(this.pbLeftCircleTetra);
            this.panelBoxTetra.Controls.Add(this.pbRightCircleTetra);
            this.panelBoxTetra.Controls.Add(this.lblLine2Tetra);
            this.panelBoxTetra.Controls.Add(this.lblLine1Tetra);
            this.panelBoxTetra.Location = new System.Drawing.Point(20, 89);
            this.panelBoxTetra.Name = "panelBoxTetra";
            this.panelBoxTetra.Size = new System.Drawing.Size(220, 99);
            this.panelBoxTetra.TabIndex = 10;
            // 
            // pbEckig2Tetra
            // 
            this.pbEckig2Tetra.BackColor = System.Drawing.Color.Yellow;
            this.pbEckig2Tetra.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbEckig2Tetra.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbEckig2Tetra.Location = new System.Drawing.Point(164, 9);
            this.pbEckig2Tetra.Name = "pbEckig2Tetra";
            this.pbEckig2Tetra.Size = new System.Drawing.Size(41, 40);
            this.pbEckig2Tetra.TabIndex = 5;
            this.pbEckig2Tetra.TabStop = false;
            this.toolTip1.SetToolTip(this.pbEckig2Tetra, "Status von Leitstelle");
            this.pbEckig2Tetra.Visible = false;
            // 
            // pbEckig1Tetra
            // 
            this.pbEckig1Tetra.BackColor = System.Drawing.Color.Yellow;
            this.pbEckig1Tetra.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbEckig1Tetra.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbEckig1Tetra.Location = new System.Drawing.Point(117, 9);
            this.pbEckig1Tetra.Name = "pbEckig1Tetra";
            this.pbEckig1Tetra.Size = new System.Drawing.Size(41, 40);
            this.pbEckig1Tetra.TabIndex = 4;
            this.pbEckig1Tetra.TabStop = false;
            this.toolTip1.SetToolTip(this.pbEckig1Tetra, "Status vom Fahrzeug");
            this.pbEckig1Tetra.Visible = false;
            // 
            // pbLeftCircleTetra
            // 
            this.pbLeftCircleTetra.BackgroundImage = global::Demo.Properties.Resources.circle;
            this.pbLeftCircleTetra.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbLeftCircleTetra.Location = new System.Drawing.Point(117, 9);
            this.pbLeftCircleTetra.Name = "pbLeftCircleTetra";
            this.pbLeftCircleTetra.Size = new System.Drawing.Size(41, 40);
            this.pbLeftCircleTetra.TabIndex = 3;
            this.pbLeftCircleTetra.TabStop = false;
            this.toolTip1.SetToolTip(this.pbLeftCircleTetra, "Status vom Fahrzeug");
            // 
            // pbRightCircleTetra
            // 
            this.pbRightCircleTetra.BackgroundImage = global::Demo.Properties.Resources.circle;
            this.pbRightCircleTetra.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbRightCircleTetra.Location = new System.Drawing.Point(164, 9);
            this.pbRightCircleTetra.Name = "pbRightCircleTetra";
            this.pbRightCircleTetra.Size = new System.Drawing.Size(41, 40);
            this.pbRightCircleTetra.TabIndex = 2;
            this.pbRightCircleTetra.TabStop = false;
            this.toolTip1.SetToolTip(this.pbRightCircleTetra, "Status von der Leitstelle");
            // 
            // lblLine2Tetra
            // 
            this.lblLine2Tetra.AutoSize = true;
            this.lblLine2Tetra.Location = new System.Drawing.Point(12, 31);
            this.lblLine2Tetra.Name = "lblLine2Tetra";
            this.lblLine2Tetra.Size = new System.Drawing.Size(65, 13);
            this.lblLine2Tetra.TabIndex = 1;
            this.lblLine2Tetra.Text = "Fahrzeugtyp";
            this.lblLine2Tetra.Click += new System.EventHandler(this.lblLine2Tetra_Click);
            this.lblLine2Tetra.MouseLeave += new System.EventHandler(this.lblLine2Tetra_MouseLeave);
            this.lblLine2Tetra.MouseHover += new System.EventHandler(this.lblLine2Tetra_MouseHover);
            // 
            // lblLine1Tetra
            // 
            this.lblLine1Tetra.AutoSize = true;
            this.lblLine1Tetra.Location = new System.Drawing.Point(12, 9);
            this.lblLine1Tetra.Name = "lblLine1Tetra";
            this.lblLine1Tetra.Size = new System.Drawing.Size(50, 13);
            this.lblLine1Tetra.TabIndex = 0;
            this.lblLine1Tetra.Text = "Kennung";
            this.lblLine1Tetra.Click += new System.EventHandler(this.lblLine1Tetra_Click);
            this.lblLine1Tetra.MouseLeave += new System.EventHandler(this.lblLine1Tetra_MouseLeave);
            this.lblLine1Tetra.MouseHover += new System.EventHandler(this.lblLine1Tetra_MouseHover);
            // 
            // rbRundTetra
            // 
            this.rbRundTetra.AutoSize = true;
            this.rbRundTetra.Checked = true;
            this.rbRundTetra.Location = new System.Drawing.Point(86, 43);
            this.rbRundTetra.Name = "rbRundTetra";
            this.rbRundTetra.Size = new System.Drawing.Size(46, 17);
            this.rbRundTetra.TabIndex = 8;
            this.rbRundTetra.TabStop = true;
            this.rbRundTetra.Text = "rund";
            this.rbRundTetra.UseVisualStyleBackColor = true;
            this.rbRundTetra.CheckedChanged += new System.EventHandler(this.rbRundTetra_CheckedChanged);
            // 
            // rbEckigTetra
            // 
            this.rbEckigTetra.AutoSize = true;
            this.rbEckigTetra.Location = new System.Drawing.Point(138, 43);
            this.rbEckigTetra.Name = "rbEckigTetra";
            this.rbEckigTetra.Size = new System.Drawing.Size(51, 17);
            this.rbEckigTetra.TabIndex = 9;
            this.rbEckigTetra.Text = "eckig";
            this.rbEckigTetra.UseVisualStyleBackColor = true;
            this.rbEckigTetra.CheckedChanged += new System.EventHandler(this.rbRundTetra_CheckedChanged);
            // 
            // checkDoNotShowLstStatusTetra
            // 
            this.checkDoNotShowLstStatusTetra.AutoSize = true;
            this.checkDoNotShowLstStatusTetra.Location = new System.Drawing.Point(20, 66);
            this.checkDoNotShowLstStatusTetra.Name = "checkDoNotShowLstStatusTetra";
            this.checkDoNotShowLstStatusTetra.Size = new System.Drawing.Size(173, 17);
            this.checkDoNotShowLstStatusTetra.TabIndex = 11;
            this.checkDoNotShowLstStatusTetra.Text = "Leitstellenstatus nicht anzeigen";
            this.checkDoNotShowLstStatusTetra.UseVisualStyleBackColor = true;
            this.checkDoNotShowLstStatusTetra.CheckedChanged += new System.EventHandler(this.checkDoNotShowLstStatusTetra_CheckedChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(17, 45);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(57, 13);
            this.label11.TabIndex = 14;
            this.label11.Text = "Statusfeld:";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(17, 14);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(63, 13);
            this.label12.TabIndex = 13;
            this.label12.Text = "Darstellung:";
            // 
            // checkSprechwunschFeldBlink
            // 
            this.checkSprechwunschFeldBlink.AutoSize = true;
            this.checkSprechwunschFeldBlink.Location = new System.Drawing.Point(9, 271);
            this.checkSprechwunschFeldBlink.Name = "checkSprechwunschFeldBlink";
            this.checkSprechwunschFeldBlink.Size = new System.Drawing.Size(202, 17);
            this.checkSprechwunschFeldBlink.TabIndex = 8;
            this.checkSprechwunschFeldBlink.Text = "bei Sprechwunsch ganzes Feld blinkt";
            this.checkSprechwunschFeldBlink.UseVisualStyleBackColor = true;
            // 
            // PageOverview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Name = "PageOverview";
            this.Size = new System.Drawing.Size(795, 492);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nrSpaceTopBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrSpaceRightLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrHeight)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.cmsTabs.ResumeLayout(false);
            this.cmsFMS.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nrAnzFahrzeuge)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tabButton.ResumeLayout(false);
            this.tabFms.ResumeLayout(false);
            this.tabFms.PerformLayout();
            this.panelBox.ResumeLayout(false);
            this.panelBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbEckig2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbEckig1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLeftCircle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRightCircle)).EndInit();
            this.tabTetra.ResumeLayout(false);
            this.tabTetra.PerformLayout();
            this.panelBoxTetra.ResumeLayout(false);
            this.panelBoxTetra.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbEckig2Tetra)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbEckig1Tetra)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLeftCircleTetra)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRightCircleTetra)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbNachOrt;
        private System.Windows.Forms.Label lblPerTab;
        private System.Windows.Forms.NumericUpDown nrAnzFahrzeuge;
        private System.Windows.Forms.RadioButton rbPerTab;
        private System.Windows.Forms.Panel panelBox;
        private System.Windows.Forms.Label lblLine1;
        private System.Windows.Forms.Label lblLine2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown nrWidth;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown nrHeight;
        private System.Windows.Forms.PictureBox pbRightCircle;
        private System.Windows.Forms.PictureBox pbLeftCircle;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckedListBox clbStandorte;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem alleAuswählenToolStripMenuItem;
        private System.Windows.Forms.PictureBox pbEckig2;
        private System.Windows.Forms.PictureBox pbEckig1;
        private System.Windows.Forms.RadioButton rbEckig;
        private System.Windows.Forms.RadioButton rbRound;
        private System.Windows.Forms.RadioButton rbFree;
        private System.Windows.Forms.TreeView tvTabs;
        private System.Windows.Forms.TreeView tvFMS;
        private System.Windows.Forms.Button btnDelTab;
        private System.Windows.Forms.Button btnAddTab;
        private System.Windows.Forms.Button btnShiftLeft;
        private System.Windows.Forms.Button btnShiftRight;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.Button btnDown;
        private System.Windows.Forms.ContextMenuStrip cmsTabs;
        private System.Windows.Forms.ToolStripMenuItem tsbDel;
        private System.Windows.Forms.ToolStripMenuItem umbenennenToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip cmsFMS;
        private System.Windows.Forms.ToolStripMenuItem tmsToTab;
        private System.Windows.Forms.CheckBox checkDoNotShowLstStatus;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbArt;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblLine4;
        private System.Windows.Forms.Label lblLine3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown nrSpaceTopBottom;
        private System.Windows.Forms.NumericUpDown nrSpaceRightLeft;
        private System.Windows.Forms.CheckBox checkSprechwunschFeldBlink;
        private System.Windows.Forms.TabControl tabButton;
        private System.Windows.Forms.TabPage tabFms;
        private System.Windows.Forms.TabPage tabTetra;
        private System.Windows.Forms.Label lblLine3Tetra;
        private System.Windows.Forms.ComboBox cbArtTetra;
        private System.Windows.Forms.Panel panelBoxTetra;
        private System.Windows.Forms.PictureBox pbEckig2Tetra;
        private System.Windows.Forms.PictureBox pbEckig1Tetra;
        private System.Windows.Forms.PictureBox pbLeftCircleTetra;
        private System.Windows.Forms.PictureBox pbRightCircleTetra;
        private System.Windows.Forms.Label lblLine2Tetra;
        private System.Windows.Forms.Label lblLine1Tetra;
        private System.Windows.Forms.RadioButton rbRundTetra;
        private System.Windows.Forms.RadioButton rbEckigTetra;
        private System.Windows.Forms.CheckBox checkDoNotShowLstStatusTetra;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button btnBgColor;
        private System.Windows.Forms.Button btnBgColorTetra;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.Button btnResetTetra;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.CheckBox checkStatusFeldBlinkt;
    }
}
