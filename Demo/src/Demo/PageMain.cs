/*
 * Settings page that moves the program's configuration between the shared Globals.Config object
 * and a tabbed form. OnInit copies stored values into the controls, along with a line-per-entry
 * text RIC file and a registry flag. OnSetActive re-syncs which controls are enabled. OnApply
 * writes the values back, commits the config, rewrites the text RIC file and updates the registry
 * flag. Several buttons open the two-column table editor DgvDialog on XML files under the user
 * data path, whose names are built from the organisation and state choices by OrgaKlartextToNr and
 * LandNrToKlartext. CheckedChanged handlers keep dependent controls enabled or cleared, and the
 * _init flag stops the data collection warning from firing while OnInit loads values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Control.FirefoxDialog;
using System.IO;
using Operator;
using System.Text.RegularExpressions;
using FahrzeugGps;

namespace Demo
{
    /// <summary>
    /// The host drives the page through the OnInit, OnSetActive and OnApply overrides. OnSetActive
    /// relies on the check boxes already holding what OnInit loaded, and OnApply saves whatever the
    /// controls hold at that moment.
    /// </summary>
    public class PageMain : PropertyPage
    {
		/// <summary>
		/// Container that owns toolTip1 and errorProvider1, because both are constructed with it in
		/// InitializeComponent. Dispose releases them through it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupBox10;
		private System.Windows.Forms.Button button25;
		private System.Windows.Forms.TextBox txtSoundFile;
		private System.Windows.Forms.CheckBox checkPlaySound;
		private System.Windows.Forms.CheckBox checkNotrufWindow;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.TextBox txtNotrufFile;
		private System.Windows.Forms.CheckBox checkNotrufTon;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.NumericUpDown nrPOCTolerance;
		private System.Windows.Forms.NumericUpDown nrFMSTolerance;
		private System.Windows.Forms.NumericUpDown nrZVEITolerance;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label lbl1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.TextBox txtRufnamePOL;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.ComboBox cbDirection;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.ComboBox cbOrga;
		private System.Windows.Forms.Button btnLookUpName;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.CheckBox checkNoUpdateOnStartup;
        private GroupBox groupBox9;
        private CheckBox checkCollectFMS;
        private CheckBox checkCollectPOC;
        private CheckBox checkCollectZVEI;
        private Label label1;
        private Button btnBelegung;
        private GroupBox groupBox11;
        private Button button3;
        private Label label18;
        private ComboBox cbLand;
        private Label label19;
        private ComboBox cbOrgaTyp;
        private Button btnFormat;
        private GroupBox groupBox6;
        private Label label15;
        private Label label13;
        private Label label12;
        private Label label11;
        private Label label14;
        private TextBox txtD;
        private TextBox txtC;
        private TextBox txtB;
        private TextBox txtA;
        private GroupBox groupBox5;
        private Label label2;
        private ComboBox cbLandOrt;
        private Label label10;
        private ComboBox cbOrgaOrt;
        private Button btnOrteFestlegen;
        private GroupBox groupBox13;
        private CheckBox checkMapAuto;
        private ToolTip toolTip1;
        private GroupBox groupBox14;
        private Button button2;
        private GroupBox groupBox15;
        private CheckBox checkStatusPlusNr;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private GroupBox groupBox16;
        private CheckBox checkFunctionPlusAlpha;
        private GroupBox groupBox17;
        private GroupBox groupBox18;
        private CheckBox checkMapFahrzeugAuto;
        private Button btnRaster;
        private GroupBox groupBox19;
        private Button btnOrgaFestlegen;
        private GroupBox groupBox12;
        private CheckBox checkDontAskForSaving;
        private CheckBox checkSaveNeverOnExit;
        private GroupBox groupBox20;
        private Button btnShowLog;
        private Button btnLogLevel;
        private GroupBox gbContacts;
        private Button btnManageCellphoneNumbers;
        private Button btnManageMailadresses;
        private Button btnManageProwlKeys;
        private Button btnManageAndroidKeys;
        private Label label21;
        private Label label23;
        private Label label22;
        private NumericUpDown nrDays;
        private CheckBox checkJumpFrz;
        private GroupBox groupBox21;
        private Label label24;
        private NumericUpDown nrAfterSek;
        private CheckBox checkSek;
        private CheckBox checkQuitt;
        private CheckBox checkAndererStatus;
        private CheckBox checkStartMin;
        /// <summary>
        /// The three filter text boxes start disabled in the designer. Only the matching filter
        /// check box's CheckedChanged handler enables them.
        /// </summary>
        private TextBox txtPocCollectFilter;
        private TextBox txtZveiCollectFilter;
        private TextBox txtFmsCollectFilter;
        private CheckBox checkPocCollectFilter;
        private CheckBox checkZveiCollectFilter;
        private CheckBox checkFmsCollectFilter;
        /// <summary>
        /// Shows the icon that ValidatingFilter sets on a filter text box whose pattern does not
        /// compile.
        /// </summary>
        private ErrorProvider errorProvider1;
        private GroupBox gbExpressAlarm;
        /// <summary>
        /// Its items are persisted one per line in textrics.xml in the user data path. OnInit reads
        /// them and OnApply writes them.
        /// </summary>
        private ListBox lbExpressAlarmTextRics;
        private Label lblTextRics;
        private NumericUpDown nrExpressTextRicWaitFor;
        private Button btnDelTextRic;
        private Button btnAddTextRic;
        private NumericUpDown nrSecExpressTextRicWaitFor;
        private Label label6;
        private TabPage tabPageTetra;
        private GroupBox groupBox22;
        private Button btnTetraStatus;
        private GroupBox groupBox23;
        private CheckBox checkDoNotShowHistory;
        private CheckBox checkStatusZero;
        /// <summary>
        /// Loaded from and saved to Prowl/ProviderKey, outside the main xconfig null-check block in
        /// OnInit.
        /// </summary>
        private TextBox txtProwlProviderKey;
        private GroupBox groupBox24;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// disposing is true only on an explicit Dispose call, which is the only time the owned
			// components may be released here.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base class must run in both cases so that the control's own handle and child
			// controls are released.
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.checkJumpFrz = new System.Windows.Forms.CheckBox();
            this.button25 = new System.Windows.Forms.Button();
            this.txtSoundFile = new System.Windows.Forms.TextBox();
            this.checkPlaySound = new System.Windows.Forms.CheckBox();
            this.checkNotrufWindow = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.gbContacts = new System.Windows.Forms.GroupBox();
            this.btnManageAndroidKeys = new System.Windows.Forms.Button();
            this.btnManageProwlKeys = new System.Windows.Forms.Button();
            this.btnManageCellphoneNumbers = new System.Windows.Forms.Button();
            this.btnManageMailadresses = new System.Windows.Forms.Button();
            this.groupBox20 = new System.Windows.Forms.GroupBox();
            this.btnShowLog = new System.Windows.Forms.Button();
            this.btnLogLevel = new System.Windows.Forms.Button();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.nrDays = new System.Windows.Forms.NumericUpDown();
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.checkSaveNeverOnExit = new System.Windows.Forms.CheckBox();
            this.checkDontAskForSaving = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.nrPOCTolerance = new System.Windows.Forms.NumericUpDown();
            this.nrFMSTolerance = new System.Windows.Forms.NumericUpDown();
            this.nrZVEITolerance = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lbl1 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.checkStartMin = new System.Windows.Forms.CheckBox();
            this.checkNoUpdateOnStartup = new System.Windows.Forms.CheckBox();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.groupBox18 = new System.Windows.Forms.GroupBox();
            this.btnRaster = new System.Windows.Forms.Button();
            this.checkMapFahrzeugAuto = new System.Windows.Forms.CheckBox();
            this.groupBox17 = new System.Windows.Forms.GroupBox();
            this.checkMapAuto = new System.Windows.Forms.CheckBox();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.txtPocCollectFilter = new System.Windows.Forms.TextBox();
            this.txtZveiCollectFilter = new System.Windows.Forms.TextBox();
            this.txtFmsCollectFilter = new System.Windows.Forms.TextBox();
            this.checkPocCollectFilter = new System.Windows.Forms.CheckBox();
            this.checkZveiCollectFilter = new System.Windows.Forms.CheckBox();
            this.checkFmsCollectFilter = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.checkCollectPOC = new System.Windows.Forms.CheckBox();
            this.checkCollectZVEI = new System.Windows.Forms.CheckBox();
            this.checkCollectFMS = new System.Windows.Forms.CheckBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox21 = new System.Windows.Forms.GroupBox();
            this.checkAndererStatus = new System.Windows.Forms.CheckBox();
            this.nrAfterSek = new System.Windows.Forms.NumericUpDown();
            this.checkQuitt = new System.Windows.Forms.CheckBox();
            this.checkSek = new System.Windows.Forms.CheckBox();
            this.groupBox19 = new System.Windows.Forms.GroupBox();
            this.btnOrgaFestlegen = new System.Windows.Forms.Button();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.checkStatusPlusNr = new System.Windows.Forms.CheckBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.btnOrteFestlegen = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.cbLandOrt = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.cbOrgaOrt = new System.Windows.Forms.ComboBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.btnFormat = new System.Windows.Forms.Button();
            this.btnLookUpName = new System.Windows.Forms.Button();
            this.txtRufnamePOL = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.button3 = new System.Windows.Forms.Button();
            this.label18 = new System.Windows.Forms.Label();
            this.cbLand = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.cbOrgaTyp = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.txtNotrufFile = new System.Windows.Forms.TextBox();
            this.checkNotrufTon = new System.Windows.Forms.CheckBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.btnBelegung = new System.Windows.Forms.Button();
            this.label17 = new System.Windows.Forms.Label();
            this.cbOrga = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.cbDirection = new System.Windows.Forms.ComboBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.gbExpressAlarm = new System.Windows.Forms.GroupBox();
            this.nrSecExpressTextRicWaitFor = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.btnDelTextRic = new System.Windows.Forms.Button();
            this.btnAddTextRic = new System.Windows.Forms.Button();
            this.nrExpressTextRicWaitFor = new System.Windows.Forms.NumericUpDown();
            this.label24 = new System.Windows.Forms.Label();
            this.lblTextRics = new System.Windows.Forms.Label();
            this.lbExpressAlarmTextRics = new System.Windows.Forms.ListBox();
            this.groupBox16 = new System.Windows.Forms.GroupBox();
            this.checkFunctionPlusAlpha = new System.Windows.Forms.CheckBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.txtD = new System.Windows.Forms.TextBox();
            this.txtC = new System.Windows.Forms.TextBox();
            this.txtB = new System.Windows.Forms.TextBox();
            this.txtA = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.button2 = new System.Windows.Forms.Button();
            this.tabPageTetra = new System.Windows.Forms.TabPage();
            this.groupBox23 = new System.Windows.Forms.GroupBox();
            this.checkDoNotShowHistory = new System.Windows.Forms.CheckBox();
            this.groupBox22 = new System.Windows.Forms.GroupBox();
            this.checkStatusZero = new System.Windows.Forms.CheckBox();
            this.btnTetraStatus = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.txtProwlProviderKey = new System.Windows.Forms.TextBox();
            this.groupBox24 = new System.Windows.Forms.GroupBox();
            this.groupBox10.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.gbContacts.SuspendLayout();
            this.groupBox20.SuspendLayout();
            this.groupBox12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nrDays)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nrPOCTolerance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrFMSTolerance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrZVEITolerance)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.groupBox13.SuspendLayout();
            this.groupBox18.SuspendLayout();
            this.groupBox17.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox21.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nrAfterSek)).BeginInit();
            this.groupBox19.SuspendLayout();
            this.groupBox15.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.gbExpressAlarm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nrSecExpressTextRicWaitFor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrExpressTextRicWaitFor)).BeginInit();
            this.groupBox16.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox14.SuspendLayout();
            this.tabPageTetra.SuspendLayout();
            this.groupBox23.SuspendLayout();
            this.groupBox22.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.groupBox24.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.checkJumpFrz);
            this.groupBox10.Controls.Add(this.button25);
            this.groupBox10.Controls.Add(this.txtSoundFile);
            this.groupBox10.Controls.Add(this.checkPlaySound);
            this.groupBox10.Location = new System.Drawing.Point(20, 35);
            this.groupBox10.Margin = new System.Windows.Forms.Padding(6);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Padding = new System.Windows.Forms.Padding(6);
            this.groupBox10.Size = new System.Drawing.Size(386, 310);
            this.groupBox10.TabIndex = 6;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "Sprechwunsch";
            // 
            // checkJumpFrz
            // 
            this.checkJumpFrz.AutoSize = true;
            this.checkJumpFrz.Location = new System.Drawing.Point(12, 138);
            this.checkJumpFrz.Margin = new System.Windows.Forms.Padding(6);
            this.checkJumpFrz.Name = "checkJumpFrz";
            this.checkJumpFrz.Size = new System.Drawing.Size(324, 29);
            this.checkJumpFrz.TabIndex = 4;
            this.checkJumpFrz.Text = "zu Fahrzeug im Tab springen";
            this.checkJumpFrz.UseVisualStyleBackColor = true;
            // 
            // button25
            // 
            this.button25.Location = new System.Drawing.Point(326, 77);
            this.button25.Margin = new System.Windows.Forms.Padding(6);
            this.button25.Name = "button25";
            this.button25.Size = new System.Drawing.Size(48, 44);
            this.button25.TabIndex = 3;
            this.button25.Text = "...";
            this.button25.UseVisualStyleBackColor = true;
            this.button25.Click += new System.EventHandler(this.button25_Click);
            // 
            // txtSoundFile
            // 
            this.txtSoundFile.Location = new System.Drawing.Point(12, 81);
            this.txtSoundFile.Margin = new System.Windows.Forms.Padding(6);
            this.txtSoundFile.Name = "txtSoundFile";
            this.txtSoundFile.Size = new System.Drawing.Size(298, 31);
            this.txtSoundFile.TabIndex = 2;
            // 
            // checkPlaySound
            // 
            this.checkPlaySound.AutoSize = true;
            this.checkPlaySound.Location = new System.Drawing.Point(12, 37);
            this.checkPlaySound.Margin = new System.Windows.Forms.Padding(6);
            this.checkPlaySound.Name = "checkPlaySound";
            this.checkPlaySound.Size = new System.Drawing.Size(180, 29);
            this.checkPlaySound.TabIndex = 1;
            this.checkPlaySound.Text = "Ton abspielen";
            this.checkPlaySound.UseVisualStyleBackColor = true;
            this.checkPlaySound.CheckedChanged += new System.EventHandler(this.checkPlaySound_CheckedChanged);
            // 
            // checkNotrufWindow
            // 
            this.checkNotrufWindow.AutoSize = true;
            this.checkNotrufWindow.Location = new System.Drawing.Point(12, 37);
            this.checkNotrufWindow.Margin = new System.Windows.Forms.Padding(6);
            this.checkNotrufWindow.Name = "checkNotrufWindow";
            this.checkNotrufWindow.Size = new System.Drawing.Size(312, 29);
            this.checkNotrufWindow.TabIndex = 5;
            this.checkNotrufWindow.Text = "Bei Notruf Fenster anzeigen";
            this.checkNotrufWindow.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.tabControl1);
            this.groupBox1.Location = new System.Drawing.Point(24, 29);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(6);
            this.groupBox1.Size = new System.Drawing.Size(1512, 1110);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Allgemein";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPageTetra);
            this.tabControl1.Location = new System.Drawing.Point(12, 37);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(6);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1488, 983);
            this.tabControl1.TabIndex = 27;
            this.tabControl1.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControl1_Selected);
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.gbContacts);
            this.tabPage1.Controls.Add(this.groupBox20);
            this.tabPage1.Controls.Add(this.groupBox12);
            this.tabPage1.Controls.Add(this.groupBox4);
            this.tabPage1.Controls.Add(this.groupBox3);
            this.tabPage1.Controls.Add(this.groupBox13);
            this.tabPage1.Controls.Add(this.groupBox9);
            this.tabPage1.Controls.Add(this.groupBox24);
            this.tabPage1.Location = new System.Drawing.Point(8, 39);
            this.tabPage1.Margin = new System.Windows.Forms.Padding(6);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(6);
            this.tabPage1.Size = new System.Drawing.Size(1472, 936);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Alle";
            // 
            // gbContacts
            // 
            this.gbContacts.Controls.Add(this.btnManageAndroidKeys);
            this.gbContacts.Controls.Add(this.btnManageProwlKeys);
            this.gbContacts.Controls.Add(this.btnManageCellphoneNumbers);
            this.gbContacts.Controls.Add(this.btnManageMailadresses);
            this.gbContacts.Location = new System.Drawing.Point(12, 571);
            this.gbContacts.Margin = new System.Windows.Forms.Padding(6);
            this.gbContacts.Name = "gbContacts";
            this.gbContacts.Padding = new System.Windows.Forms.Padding(6);
            this.gbContacts.Size = new System.Drawing.Size(786, 192);
            this.gbContacts.TabIndex = 29;
            this.gbContacts.TabStop = false;
            this.gbContacts.Text = "Kontakte verwalten";
            // 
            // btnManageAndroidKeys
            // 
            this.btnManageAndroidKeys.Location = new System.Drawing.Point(342, 113);
            this.btnManageAndroidKeys.Margin = new System.Windows.Forms.Padding(6);
            this.btnManageAndroidKeys.Name = "btnManageAndroidKeys";
            this.btnManageAndroidKeys.Size = new System.Drawing.Size(302, 44);
            this.btnManageAndroidKeys.TabIndex = 33;
            this.btnManageAndroidKeys.Text = "Android Api-Keys";
            this.btnManageAndroidKeys.UseVisualStyleBackColor = true;
            this.btnManageAndroidKeys.Click += new System.EventHandler(this.btnMadnageAndroidKeys_Click);
            // 
            // btnManageProwlKeys
            // 
            this.btnManageProwlKeys.Location = new System.Drawing.Point(342, 58);
            this.btnManageProwlKeys.Margin = new System.Windows.Forms.Padding(6);
            this.btnManageProwlKeys.Name = "btnManageProwlKeys";
            this.btnManageProwlKeys.Size = new System.Drawing.Size(302, 44);
            this.btnManageProwlKeys.TabIndex = 32;
            this.btnManageProwlKeys.Text = "Prowl Api-Keys";
            this.btnManageProwlKeys.UseVisualStyleBackColor = true;
            this.btnManageProwlKeys.Click += new System.EventHandler(this.btnManageProwlKeys_Click);
            // 
            // btnManageCellphoneNumbers
            // 
            this.btnManageCellphoneNumbers.Location = new System.Drawing.Point(20, 113);
            this.btnManageCellphoneNumbers.Margin = new System.Windows.Forms.Padding(6);
            this.btnManageCellphoneNumbers.Name = "btnManageCellphoneNumbers";
            this.btnManageCellphoneNumbers.Size = new System.Drawing.Size(302, 44);
            this.btnManageCellphoneNumbers.TabIndex = 31;
            this.btnManageCellphoneNumbers.Text = "Handynummern";
            this.btnManageCellphoneNumbers.UseVisualStyleBackColor = true;
            this.btnManageCellphoneNumbers.Click += new System.EventHandler(this.btnManageCellphoneNumbers_Click);
            // 
            // btnManageMailadresses
            // 
            this.btnManageMailadresses.Location = new System.Drawing.Point(20, 58);
            this.btnManageMailadresses.Margin = new System.Windows.Forms.Padding(6);
            this.btnManageMailadresses.Name = "btnManageMailadresses";
            this.btnManageMailadresses.Size = new System.Drawing.Size(302, 44);
            this.btnManageMailadresses.TabIndex = 30;
            this.btnManageMailadresses.Text = "Mailadressen";
            this.btnManageMailadresses.UseVisualStyleBackColor = true;
            this.btnManageMailadresses.Click += new System.EventHandler(this.btnManageMailadresses_Click);
            // 
            // groupBox20
            // 
            this.groupBox20.Controls.Add(this.btnShowLog);
            this.groupBox20.Controls.Add(this.btnLogLevel);
            this.groupBox20.Location = new System.Drawing.Point(818, 487);
            this.groupBox20.Margin = new System.Windows.Forms.Padding(6);
            this.groupBox20.Name = "groupBox20";
            this.groupBox20.Padding = new System.Windows.Forms.Padding(6);
            this.groupBox20.Size = new System.Drawing.Size(338, 110);
            this.groupBox20.TabIndex = 28;
            this.groupBox20.TabStop = false;
            this.groupBox20.Text = "Logging";
            // 
            // btnShowLog
            // 
            this.btnShowLog.Location = new System.Drawing.Point(194, 37);
            this.btnShowLog.Margin = new System.Windows.Forms.Padding(6);
            this.btnShowLog.Name = "btnShowLog";
            this.btnShowLog.Size = new System.Drawing.Size(124, 44);
            this.btnShowLog.TabIndex = 1;
            this.btnShowLog.Text = "anzeigen";
            this.btnShowLog.UseVisualStyleBackColor = true;
            this.btnShowLog.Click += new System.EventHandler(this.btnShowLog_Click);
            // 
            // btnLogLevel
            // 
            this.btnLogLevel.Location = new System.Drawing.Point(20, 37);
            this.btnLogLevel.Margin = new System.Windows.Forms.Padding(6);
            this.btnLogLevel.Name = "btnLogLevel";
            this.btnLogLevel.Size = new System.Drawing.Size(154, 44);
            this.btnLogLevel.TabIndex = 0;
            this.btnLogLevel.Text = "Loglevel...";
            this.btnLogLevel.UseVisualStyleBackColor = true;
            this.btnLogLevel.Click += new System.EventHandler(this.btnLogLevel_Click);
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.nrDays);
            this.groupBox12.Controls.Add(this.label23);
            this.groupBox12.Controls.Add(this.label22);
            this.groupBox12.Controls.Add(this.label21);
            this.groupBox12.Controls.Add(this.checkSaveNeverOnExit);
            this.groupBox12.Controls.Add(this.checkDontAskForSaving);
            this.groupBox12.Location = new System.Drawing.Point(812, 194);
            this.groupBox12.Margin = new System.Windows.Forms.Padding(6);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Padding = new System.Windows.Forms.Padding(6);
            this.groupBox12.Size = new System.Drawing.Size(344, 281);
            this.groupBox12.TabIndex = 27;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "Programm beenden";
            // 
            // nrDays
            // 
            this.nrDays.Location = new System.Drawing.Point(72, 206);
            this.nrDays.Margin = new System.Windows.Forms.Padding(6);
            this.nrDays.Maximum = new decimal(new int[] {
            365,
            0,
            0,
            0});
            this.nrDays.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nrDays.Name = "nrDays";
            this.nrDays.Size = new System.Drawing.Size(108, 31);
            this.nrDays.TabIndex = 31;
            this.nrDays.Value = new decimal(new int[] {
            14,
            0,
            0,
            0});
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(192, 212);
            this.label23.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(61, 25);
            this.label23.TabIndex = 30;
            this.label23.Text = "Tage";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(20, 212);
            this.label22.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(40, 25);
            this.label22.TabIndex = 29;
            this.label22.Text = "als";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(20, 175);
            this.label21.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(281, 25);
            this.label21.TabIndex = 28;
            this.label21.Text = "Nicht speichern was älter ist";
            // 
            // checkSaveNeverOnExit
            // 
            this.checkSaveNeverOnExit.AutoSize = true;
            this.checkSaveNeverOnExit.Location = new System.Drawing.Point(26, 104);
            this.checkSaveNeverOnExit.Margin = new System.Windows.Forms.Padding(6);
            this.checkSaveNeverOnExit.Name = "checkSaveNeverOnExit";
            this.checkSaveNeverOnExit.Size = new System.Drawing.Size(255, 54);
            this.checkSaveNeverOnExit.TabIndex = 27;
            this.checkSaveNeverOnExit.Text = "ohne Nachfrage nicht \r\nspeichern";
            this.checkSaveNeverOnExit.UseVisualStyleBackColor = true;
            this.checkSaveNeverOnExit.CheckedChanged += new System.EventHandler(this.checkSaveNeverOnExit_CheckedChanged);
            // 
            // checkDontAskForSaving
            // 
            this.checkDontAskForSaving.AutoSize = true;
            this.checkDontAskForSaving.Location = new System.Drawing.Point(26, 35);
            this.checkDontAskForSaving.Margin = new System.Windows.Forms.Padding(6);
            this.checkDontAskForSaving.Name = "checkDontAskForSaving";
            this.checkDontAskForSaving.Size = new System.Drawing.Size(267, 54);
            this.checkDontAskForSaving.TabIndex = 26;
            this.checkDontAskForSaving.Text = "Listen ohne Nachfrage \r\nspeichern";
            this.checkDontAskForSaving.UseVisualStyleBackColor = true;
            this.checkDontAskForSaving.CheckedChanged += new System.EventHandler(this.checkDontAskForSaving_CheckedChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label9);
            this.groupBox4.Controls.Add(this.label8);
            this.groupBox4.Controls.Add(this.label7);
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Controls.Add(this.nrPOCTolerance);
            this.groupBox4.Controls.Add(this.nrFMSTolerance);
            this.groupBox4.Controls.Add(this.nrZVEITolerance);
            this.groupBox4.Controls.Add(this.label5);
            this.groupBox4.Controls.Add(this.label4);
            this.groupBox4.Controls.Add(this.lbl1);
            this.groupBox4.Location = new System.Drawing.Point(12, 38);
            this.groupBox4.Margin = new System.Windows.Forms.Padding(6);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Padding = new System.Windows.Forms.Padding(6);
            this.groupBox4.Size = new System.Drawing.Size(386, 319);
            this.groupBox4.TabIndex = 9;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Doppelte Meldungen";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(246, 215);
            this.label9.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(109, 25);
            this.label9.TabIndex = 14;
            this.label9.Text = "Sekunden";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(246, 167);
            this.label8.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(109, 25);
            this.label8.TabIndex = 13;
            this.label8.Text = "Sekunden";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(246, 119);
            this.label7.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(109, 25);
            this.label7.TabIndex = 12;
            this.label7.Text = "Sekunden";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 42);
            this.label3.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(304, 25);
            this.label3.TabIndex = 11;
            this.label3.Text = "Toleranz zwischen Meldungen";
            // 
            // nrPOCTolerance
            // 
            this.nrPOCTolerance.Location = new System.Drawing.Point(148, 212);
            this.nrPOCTolerance.Margin = new System.Windows.Forms.Padding(6);
            this.nrPOCTolerance.Name = "nrPOCTolerance";
            this.nrPOCTolerance.Size = new System.Drawing.Size(86, 31);
            this.nrPOCTolerance.TabIndex = 10;
            // 
            // nrFMSTolerance
            // 
            this.nrFMSTolerance.Location = new System.Drawing.Point(148, 115);
            this.nrFMSTolerance.Margin = new System.Windows.Forms.Padding(6);
            this.nrFMSTolerance.Name = "nrFMSTolerance";
            this.nrFMSTolerance.Size = new System.Drawing.Size(86, 31);
            this.nrFMSTolerance.TabIndex = 9;
            // 
            // nrZVEITolerance
            // 
            this.nrZVEITolerance.Location = new System.Drawing.Point(148, 163);
            this.nrZVEITolerance.Margin = new System.Windows.Forms.Padding(6);
            this.nrZVEITolerance.Name = "nrZVEITolerance";
            this.nrZVEITolerance.Size = new System.Drawing.Size(86, 31);
            this.nrZVEITolerance.TabIndex = 8;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(16, 215);
            this.label5.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(107, 25);
            this.label5.TabIndex = 2;
            this.label5.Text = "POCSAG:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(16, 167);
            this.label4.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(64, 25);
            this.label4.TabIndex = 1;
            this.label4.Text = "ZVEI:";
            // 
            // lbl1
            // 
            this.lbl1.AutoSize = true;
            this.lbl1.Location = new System.Drawing.Point(16, 119);
            this.lbl1.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lbl1.Name = "lbl1";
            this.lbl1.Size = new System.Drawing.Size(63, 25);
            this.lbl1.TabIndex = 0;
            this.lbl1.Text = "FMS:";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.checkStartMin);
            this.groupBox3.Controls.Add(this.checkNoUpdateOnStartup);
            this.groupBox3.Location = new System.Drawing.Point(812, 38);
            this.groupBox3.Margin = new System.Windows.Forms.Padding(6);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(6);
            this.groupBox3.Size = new System.Drawing.Size(344, 144);
            this.groupBox3.TabIndex = 13;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Programmstart";
            // 
            // checkStartMin
            // 
            this.checkStartMin.AutoSize = true;
            this.checkStartMin.Location = new System.Drawing.Point(26, 87);
            this.checkStartMin.Margin = new System.Windows.Forms.Padding(6);
            this.checkStartMin.Name = "checkStartMin";
            this.checkStartMin.Size = new System.Drawing.Size(300, 29);
            this.checkStartMin.TabIndex = 1;
            this.checkStartMin.Text = "Programmfenster minimiert";
            this.checkStartMin.UseVisualStyleBackColor = true;
            // 
            // checkNoUpdateOnStartup
            // 
            this.checkNoUpdateOnStartup.AutoSize = true;
            this.checkNoUpdateOnStartup.Location = new System.Drawing.Point(26, 42);
            this.checkNoUpdateOnStartup.Margin = new System.Windows.Forms.Padding(6);
            this.checkNoUpdateOnStartup.Name = "checkNoUpdateOnStartup";
            this.checkNoUpdateOnStartup.Size = new System.Drawing.Size(279, 29);
            this.checkNoUpdateOnStartup.TabIndex = 0;
            this.checkNoUpdateOnStartup.Text = "nicht auf Updates prüfen";
            this.checkNoUpdateOnStartup.UseVisualStyleBackColor = true;
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.groupBox18);
            this.groupBox13.Controls.Add(this.groupBox17);
            this.groupBox13.Location = new System.Drawing.Point(12, 369);
            this.groupBox13.Margin = new System.Windows.Forms.Padding(6);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Padding = new System.Windows.Forms.Padding(6);
            this.groupBox13.Size = new System.Drawing.Size(786, 190);
            this.groupBox13.TabIndex = 25;
            this.groupBox13.TabStop = false;
            this.groupBox13.Text = "Karte";
            // 
            // groupBox18
            // 
            this.groupBox18.Controls.Add(this.btnRaster);
            this.groupBox18.Controls.Add(this.checkMapFahrzeugAuto);
            this.groupBox18.Location = new System.Drawing.Point(342, 37);
            this.groupBox18.Margin = new System.Windows.Forms.Padding(6);
            this.groupBox18.Name = "groupBox18";
            this.groupBox18.Padding = new System.Windows.Forms.Padding(6);
            this.groupBox18.Size = new System.Drawing.Size(432, 142);
            this.groupBox18.TabIndex = 3;
            this.groupBox18.TabStop = false;
            this.groupBox18.Text = "Fahrzeugposition";
            // 
            // btnRaster
            // 
            this.btnRaster.Location = new System.Drawing.Point(12, 81);
            this.btnRaster.Margin = new System.Windows.Forms.Padding(6);
            this.btnRaster.Name = "btnRaster";
            this.btnRaster.Size = new System.Drawing.Size(150, 44);
            this.btnRaster.TabIndex = 2;
            this.btnRaster.Text = "Raster...";
            this.btnRaster.UseVisualStyleBackColor = true;
            this.btnRaster.Click += new System.EventHandler(this.btnRaster_Click);
            // 
            // checkMapFahrzeugAuto
            // 
            this.checkMapFahrzeugAuto.AutoSize = true;
            this.checkMapFahrzeugAuto.Location = new System.Drawing.Point(12, 37);
            this.checkMapFahrzeugAuto.Margin = new System.Windows.Forms.Padding(6);
            this.checkMapFahrzeugAuto.Name = "checkMapFahrzeugAuto";
            this.checkMapFahrzeugAuto.Size = new System.Drawing.Size(249, 29);
            this.checkMapFahrzeugAuto.TabIndex = 1;
            this.checkMapFahrzeugAuto.Text = "automatisch springen";
            this.checkMapFahrzeugAuto.UseVisualStyleBackColor = true;
            // 
            // groupBox17
            // 
            this.groupBox17.Controls.Add(this.checkMapAuto);
            this.groupBox17.Location = new System.Drawing.Point(20, 37);
            this.groupBox17.Margin = new System.Windows.Forms.Padding(6);
            this.groupBox17.Name = "groupBox17";
            this.groupBox17.Padding = new System.Windows.Forms.Padding(6);
            this.groupBox17.Size = new System.Drawing.Size(310, 142);
            this.groupBox17.TabIndex = 2;
            this.groupBox17.TabStop = false;
            this.groupBox17.Text = "Einsatzort von Leitstelle";
            // 
            // checkMapAuto
            // 
            this.checkMapAuto.AutoSize = true;
            this.checkMapAuto.Location = new System.Drawing.Point(12, 37);
            this.checkMapAuto.Margin = new System.Windows.Forms.Padding(6);
            this.checkMapAuto.Name = "checkMapAuto";
            this.checkMapAuto.Size = new System.Drawing.Size(249, 29);
            this.checkMapAuto.TabIndex = 0;
            this.checkMapAuto.Text = "automatisch springen";
            this.checkMapAuto.UseVisualStyleBackColor = true;
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.txtPocCollectFilter);
            this.groupBox9.Controls.Add(this.txtZveiCollectFilter);
            this.groupBox9.Controls.Add(this.txtFmsCollectFilter);
            this.groupBox9.Controls.Add(this.checkPocCollectFilter);
            this.groupBox9.Controls.Add(this.checkZveiCollectFilter);
            this.groupBox9.Controls.Add(this.checkFmsCollectFilter);
            this.groupBox9.Controls.Add(this.label1);
            this.groupBox9.Controls.Add(this.checkCollectPOC);
            this.groupBox9.Controls.Add(this.checkCollectZVEI);
            this.groupBox9.Controls.Add(this.checkCollectFMS);
            this.groupBox9.Location = new System.Drawing.Point(412, 38);
            this.groupBox9.Margin = new System.Windows.Forms.Padding(6);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Padding = new System.Windows.Forms.Padding(6);
            this.groupBox9.Size = new System.Drawing.Size(386, 319);
            this.groupBox9.TabIndex = 14;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Datensammler";
            // 
            // txtPocCollectFilter
            // 
            this.txtPocCollectFilter.Enabled = false;
            this.txtPocCollectFilter.Location = new System.Drawing.Point(150, 269);
            this.txtPocCollectFilter.Margin = new System.Windows.Forms.Padding(6);
            this.txtPocCollectFilter.Name = "txtPocCollectFilter";
            this.txtPocCollectFilter.Size = new System.Drawing.Size(156, 31);
            this.txtPocCollectFilter.TabIndex = 9;
            this.txtPocCollectFilter.Validating += new System.ComponentModel.CancelEventHandler(this.ValidatingFilter);
            // 
            // txtZveiCollectFilter
            // 
            this.txtZveiCollectFilter.Enabled = false;
            this.txtZveiCollectFilter.Location = new System.Drawing.Point(150, 188);
            this.txtZveiCollectFilter.Margin = new System.Windows.Forms.Padding(6);
            this.txtZveiCollectFilter.Name = "txtZveiCollectFilter";
            this.txtZveiCollectFilter.Size = new System.Drawing.Size(156, 31);
            this.txtZveiCollectFilter.TabIndex = 8;
            this.txtZveiCollectFilter.Validating += new System.ComponentModel.CancelEventHandler(this.ValidatingFilter);
            // 
            // txtFmsCollectFilter
            // 
            this.txtFmsCollectFilter.Enabled = false;
            this.txtFmsCollectFilter.Location = new System.Drawing.Point(150, 115);
            this.txtFmsCollectFilter.Margin = new System.Windows.Forms.Padding(6);
            this.txtFmsCollectFilter.Name = "txtFmsCollectFilter";
            this.txtFmsCollectFilter.Size = new System.Drawing.Size(156, 31);
            this.txtFmsCollectFilter.TabIndex = 7;
            this.txtFmsCollectFilter.Validating += new System.ComponentModel.CancelEventHandler(this.ValidatingFilter);
            // 
            // checkPocCollectFilter
            // 
            this.checkPocCollectFilter.AutoSize = true;
            this.checkPocCollectFilter.Enabled = false;
            this.checkPocCollectFilter.Location = new System.Drawing.Point(50, 275);
            this.checkPocCollectFilter.Margin = new System.Windows.Forms.Padding(6);
            this.checkPocCollectFilter.Name = "checkPocCollectFilter";
            this.checkPocCollectFilter.Size = new System.Drawing.Size(98, 29);
            this.checkPocCollectFilter.TabIndex = 6;
            this.checkPocCollectFilter.Text = "Filter:";
            this.checkPocCollectFilter.UseVisualStyleBackColor = true;
            this.checkPocCollectFilter.CheckedChanged += new System.EventHandler(this.checkPocCollectFilter_CheckedChanged);
            // 
            // checkZveiCollectFilter
            // 
            this.checkZveiCollectFilter.AutoSize = true;
            this.checkZveiCollectFilter.Enabled = false;
            this.checkZveiCollectFilter.Location = new System.Drawing.Point(50, 194);
            this.checkZveiCollectFilter.Margin = new System.Windows.Forms.Padding(6);
            this.checkZveiCollectFilter.Name = "checkZveiCollectFilter";
            this.checkZveiCollectFilter.Size = new System.Drawing.Size(98, 29);
            this.checkZveiCollectFilter.TabIndex = 5;
            this.checkZveiCollectFilter.Text = "Filter:";
            this.checkZveiCollectFilter.UseVisualStyleBackColor = true;
            this.checkZveiCollectFilter.CheckedChanged += new System.EventHandler(this.checkZveiCollectFilter_CheckedChanged);
            // 
            // checkFmsCollectFilter
            // 
            this.checkFmsCollectFilter.AutoSize = true;
            this.checkFmsCollectFilter.Enabled = false;
            this.checkFmsCollectFilter.Location = new System.Drawing.Point(50, 123);
            this.checkFmsCollectFilter.Margin = new System.Windows.Forms.Padding(6);
            this.checkFmsCollectFilter.Name = "checkFmsCollectFilter";
            this.checkFmsCollectFilter.Size = new System.Drawing.Size(98, 29);
            this.checkFmsCollectFilter.TabIndex = 4;
            this.checkFmsCollectFilter.Text = "Filter:";
            this.checkFmsCollectFilter.UseVisualStyleBackColor = true;
            this.checkFmsCollectFilter.CheckedChanged += new System.EventHandler(this.checkFmsCollectFilter_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 42);
            this.label1.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(339, 25);
            this.label1.TabIndex = 3;
            this.label1.Text = "Unbekannte automatisch erfassen";
            // 
            // checkCollectPOC
            // 
            this.checkCollectPOC.AutoSize = true;
            this.checkCollectPOC.Location = new System.Drawing.Point(12, 238);
            this.checkCollectPOC.Margin = new System.Windows.Forms.Padding(6);
            this.checkCollectPOC.Name = "checkCollectPOC";
            this.checkCollectPOC.Size = new System.Drawing.Size(133, 29);
            this.checkCollectPOC.TabIndex = 2;
            this.checkCollectPOC.Text = "POCSAG";
            this.checkCollectPOC.UseVisualStyleBackColor = true;
            this.checkCollectPOC.CheckedChanged += new System.EventHandler(this.checkCollect_CheckedChanged);
            // 
            // checkCollectZVEI
            // 
            this.checkCollectZVEI.AutoSize = true;
            this.checkCollectZVEI.Location = new System.Drawing.Point(16, 160);
            this.checkCollectZVEI.Margin = new System.Windows.Forms.Padding(6);
            this.checkCollectZVEI.Name = "checkCollectZVEI";
            this.checkCollectZVEI.Size = new System.Drawing.Size(90, 29);
            this.checkCollectZVEI.TabIndex = 1;
            this.checkCollectZVEI.Text = "ZVEI";
            this.checkCollectZVEI.UseVisualStyleBackColor = true;
            this.checkCollectZVEI.CheckedChanged += new System.EventHandler(this.checkCollect_CheckedChanged);
            // 
            // checkCollectFMS
            // 
            this.checkCollectFMS.AutoSize = true;
            this.checkCollectFMS.Location = new System.Drawing.Point(16, 87);
            this.checkCollectFMS.Margin = new System.Windows.Forms.Padding(6);
            this.checkCollectFMS.Name = "checkCollectFMS";
            this.checkCollectFMS.Size = new System.Drawing.Size(89, 29);
            this.checkCollectFMS.TabIndex = 0;
            this.checkCollectFMS.Text = "FMS";
            this.checkCollectFMS.UseVisualStyleBackColor = true;
            this.checkCollectFMS.CheckedChanged += new System.EventHandler(this.checkCollect_CheckedChanged);
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage2.Controls.Add(this.groupBox21);
            this.tabPage2.Controls.Add(this.groupBox19);
            this.tabPage2.Controls.Add(this.groupBox15);
            this.tabPage2.Controls.Add(this.groupBox5);
            this.tabPage2.Controls.Add(this.groupBox7);
            this.tabPage2.Controls.Add(this.groupBox10);
            this.tabPage2.Controls.Add(this.groupBox11);
            this.tabPage2.Controls.Add(this.groupBox2);
            this.tabPage2.Controls.Add(this.groupBox8);
            this.tabPage2.Location = new System.Drawing.Point(8, 39);
            this.tabPage2.Margin = new System.Windows.Forms.Padding(6);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(6);
            this.tabPage2.Size = new System.Drawing.Size(1472, 936);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "FMS";
            // 
            // groupBox21
            // 
            this.groupBox21.Controls.Add(this.checkAndererStatus);
            this.groupBox21.Controls.Add(this.nrAfterSek);
            this.groupBox21.Controls.Add(this.checkQuitt);
            this.groupBox21.Controls.Add(this.checkSek);
            this.groupBox21.Location = new System.Drawing.Point(20, 356);
            this.groupBox21.Margin = new System.Windows.Forms.Padding(6);
            this.groupBox21.Name = "groupBox21";
            this.groupBox21.Padding = new System.Windows.Forms.Padding(6);
            this.groupBox21.Size = new System.Drawing.Size(386, 202);
            this.groupBox21.TabIndex = 13;
            this.groupBox21.TabStop = false;
            this.groupBox21.Text = "Sprechwunsch löschen durch";
            // 
            // checkAndererStatus
            // 
            this.checkAndererStatus.AutoSize = true;
            this.checkAndererStatus.Location = new System.Drawing.Point(12, 44);
            this.checkAndererStatus.Margin = new System.Windows.Forms.Padding(6);
            this.checkAndererStatus.Name = "checkAndererStatus";
            this.checkAndererStatus.Size = new System.Drawing.Size(190, 29);
            this.checkAndererStatus.TabIndex = 9;
            this.checkAndererStatus.Text = "anderen Status";
            this.checkAndererStatus.UseVisualStyleBackColor = true;
            // 
            // nrAfterSek
            // 
            this.nrAfterSek.Location = new System.Drawing.Point(228, 127);
            this.nrAfterSek.Margin = new System.Windows.Forms.Padding(6);
            this.nrAfterSek.Name = "nrAfterSek";
            this.nrAfterSek.Size = new System.Drawing.Size(86, 31);
            this.nrAfterSek.TabIndex = 12;
            // 
            // checkQuitt
            // 
            this.checkQuitt.AutoSize = true;
            this.checkQuitt.Location = new System.Drawing.Point(12, 88);
            this.checkQuitt.Margin = new System.Windows.Forms.Padding(6);
            this.checkQuitt.Name = "checkQuitt";
            this.checkQuitt.Size = new System.Drawing.Size(277, 29);
            this.checkQuitt.TabIndex = 10;
            this.checkQuitt.Text = "Quittung durch Leitstelle";
            this.checkQuitt.UseVisualStyleBackColor = true;
            // 
            // checkSek
            // 
            this.checkSek.AutoSize = true;
            this.checkSek.Location = new System.Drawing.Point(12, 133);
            this.checkSek.Margin = new System.Windows.Forms.Padding(6);
            this.checkSek.Name = "checkSek";
            this.checkSek.Size = new System.Drawing.Size(194, 29);
            this.checkSek.TabIndex = 11;
            this.checkSek.Text = "nach Sekunden";
            this.checkSek.UseVisualStyleBackColor = true;
            this.checkSek.CheckedChanged += new System.EventHandler(this.checkSek_CheckedChanged_1);
            // 
            // groupBox19
            // 
            this.groupBox19.Controls.Add(this.btnOrgaFestlegen);
            this.groupBox19.Location = new System.Drawing.Point(818, 229);
            this.groupBox19.Margin = new System.Windows.Forms.Padding(6);
            this.groupBox19.Name = "groupBox19";
            this.groupBox19.Padding = new System.Windows.Forms.Padding(6);
            this.groupBox19.Size = new System.Drawing.Size(386, 115);
            this.groupBox19.TabIndex = 26;
            this.groupBox19.TabStop = false;
            this.groupBox19.Text = "Organisationen";
            // 
            // btnOrgaFestlegen
            // 
            this.btnOrgaFestlegen.Location = new System.Drawing.Point(48, 42);
            this.btnOrgaFestlegen.Margin = new System.Windows.Forms.Padding(6);
            this.btnOrgaFestlegen.Name = "btnOrgaFestlegen";
            this.btnOrgaFestlegen.Size = new System.Drawing.Size(284, 44);
            this.btnOrgaFestlegen.TabIndex = 17;
            this.btnOrgaFestlegen.Text = "Belegung festlegen...";
            this.btnOrgaFestlegen.UseVisualStyleBackColor = true;
            this.btnOrgaFestlegen.Click += new System.EventHandler(this.btnOrgaFestlegen_Click);
            // 
            // groupBox15
            // 
            this.groupBox15.Controls.Add(this.checkStatusPlusNr);
            this.groupBox15.Location = new System.Drawing.Point(420, 229);
            this.groupBox15.Margin = new System.Windows.Forms.Padding(6);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Padding = new System.Windows.Forms.Padding(6);
            this.groupBox15.Size = new System.Drawing.Size(386, 115);
            this.groupBox15.TabIndex = 25;
            this.groupBox15.TabStop = false;
            this.groupBox15.Text = "Status";
            // 
            // checkStatusPlusNr
            // 
            this.checkStatusPlusNr.AutoSize = true;
            this.checkStatusPlusNr.Location = new System.Drawing.Point(18, 37);
            this.checkStatusPlusNr.Margin = new System.Windows.Forms.Padding(6);
            this.checkStatusPlusNr.Name = "checkStatusPlusNr";
            this.checkStatusPlusNr.Size = new System.Drawing.Size(276, 54);
            this.checkStatusPlusNr.TabIndex = 0;
            this.checkStatusPlusNr.Text = "Zusätzlich zu Klartext\r\nStatusnummer anzeigen";
            this.checkStatusPlusNr.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.btnOrteFestlegen);
            this.groupBox5.Controls.Add(this.label2);
            this.groupBox5.Controls.Add(this.cbLandOrt);
            this.groupBox5.Controls.Add(this.label10);
            this.groupBox5.Controls.Add(this.cbOrgaOrt);
            this.groupBox5.Location = new System.Drawing.Point(818, 569);
            this.groupBox5.Margin = new System.Windows.Forms.Padding(6);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Padding = new System.Windows.Forms.Padding(6);
            this.groupBox5.Size = new System.Drawing.Size(386, 202);
            this.groupBox5.TabIndex = 24;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Ortskenner";
            // 
            // btnOrteFestlegen
            // 
            this.btnOrteFestlegen.Location = new System.Drawing.Point(90, 137);
            this.btnOrteFestlegen.Margin = new System.Windows.Forms.Padding(6);
            this.btnOrteFestlegen.Name = "btnOrteFestlegen";
            this.btnOrteFestlegen.Size = new System.Drawing.Size(284, 44);
            this.btnOrteFestlegen.TabIndex = 17;
            this.btnOrteFestlegen.Text = "Belegung festlegen...";
            this.btnOrteFestlegen.UseVisualStyleBackColor = true;
            this.btnOrteFestlegen.Click += new System.EventHandler(this.btnOrteFestlegen_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 94);
            this.label2.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 25);
            this.label2.TabIndex = 16;
            this.label2.Text = "Land:";
            // 
            // cbLandOrt
            // 
            this.cbLandOrt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLandOrt.FormattingEnabled = true;
            this.cbLandOrt.Items.AddRange(new object[] {
            "Bund",
            "Baden-Württemberg",
            "Bayern I",
            "Berlin",
            "Bremen",
            "Hamburg",
            "Hessen",
            "Niedersachsen",
            "Nordrhein-Westfalen",
            "Sachsen",
            "Rheinland-Pfalz",
            "Schleswig-Holstein",
            "Saarland",
            "Bayern II",
            "Mecklenburg-Vorpommern",
            "Sachsen-Anhalt",
            "Brandenburg",
            "Thüringen"});
            this.cbLandOrt.Location = new System.Drawing.Point(90, 88);
            this.cbLandOrt.Margin = new System.Windows.Forms.Padding(6);
            this.cbLandOrt.Name = "cbLandOrt";
            this.cbLandOrt.Size = new System.Drawing.Size(280, 33);
            this.cbLandOrt.TabIndex = 15;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(12, 48);
            this.label10.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(65, 25);
            this.label10.TabIndex = 5;
            this.label10.Text = "Orga:";
            // 
            // cbOrgaOrt
            // 
            this.cbOrgaOrt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOrgaOrt.FormattingEnabled = true;
            this.cbOrgaOrt.Items.AddRange(new object[] {
            "Feuerwehr",
            "Rettungsdienst",
            "Polizei",
            "THW",
            "KATs",
            "BKA",
            "BPOL",
            "Zoll"});
            this.cbOrgaOrt.Location = new System.Drawing.Point(90, 42);
            this.cbOrgaOrt.Margin = new System.Windows.Forms.Padding(6);
            this.cbOrgaOrt.Name = "cbOrgaOrt";
            this.cbOrgaOrt.Size = new System.Drawing.Size(280, 33);
            this.cbOrgaOrt.TabIndex = 4;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.btnFormat);
            this.groupBox7.Controls.Add(this.btnLookUpName);
            this.groupBox7.Controls.Add(this.txtRufnamePOL);
            this.groupBox7.Controls.Add(this.label20);
            this.groupBox7.Location = new System.Drawing.Point(818, 35);
            this.groupBox7.Margin = new System.Windows.Forms.Padding(6);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Padding = new System.Windows.Forms.Padding(6);
            this.groupBox7.Size = new System.Drawing.Size(386, 183);
            this.groupBox7.TabIndex = 11;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Funkrufnamen";
            // 
            // btnFormat
            // 
            this.btnFormat.Location = new System.Drawing.Point(26, 127);
            this.btnFormat.Margin = new System.Windows.Forms.Padding(6);
            this.btnFormat.Name = "btnFormat";
            this.btnFormat.Size = new System.Drawing.Size(150, 44);
            this.btnFormat.TabIndex = 18;
            this.btnFormat.Text = "Format...";
            this.btnFormat.UseVisualStyleBackColor = true;
            this.btnFormat.Click += new System.EventHandler(this.btnFormat_Click);
            // 
            // btnLookUpName
            // 
            this.btnLookUpName.Location = new System.Drawing.Point(312, 77);
            this.btnLookUpName.Margin = new System.Windows.Forms.Padding(6);
            this.btnLookUpName.Name = "btnLookUpName";
            this.btnLookUpName.Size = new System.Drawing.Size(62, 44);
            this.btnLookUpName.TabIndex = 17;
            this.btnLookUpName.Text = "...";
            this.btnLookUpName.UseVisualStyleBackColor = true;
            this.btnLookUpName.Click += new System.EventHandler(this.btnLookUpName_Click);
            // 
            // txtRufnamePOL
            // 
            this.txtRufnamePOL.Location = new System.Drawing.Point(26, 81);
            this.txtRufnamePOL.Margin = new System.Windows.Forms.Padding(6);
            this.txtRufnamePOL.Name = "txtRufnamePOL";
            this.txtRufnamePOL.Size = new System.Drawing.Size(270, 31);
            this.txtRufnamePOL.TabIndex = 16;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(20, 42);
            this.label20.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(245, 25);
            this.label20.TabIndex = 11;
            this.label20.Text = "Funkrufname der Polizei";
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.button3);
            this.groupBox11.Controls.Add(this.label18);
            this.groupBox11.Controls.Add(this.cbLand);
            this.groupBox11.Controls.Add(this.label19);
            this.groupBox11.Controls.Add(this.cbOrgaTyp);
            this.groupBox11.Location = new System.Drawing.Point(418, 569);
            this.groupBox11.Margin = new System.Windows.Forms.Padding(6);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Padding = new System.Windows.Forms.Padding(6);
            this.groupBox11.Size = new System.Drawing.Size(386, 202);
            this.groupBox11.TabIndex = 23;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "Fahrzeugtypen";
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(90, 137);
            this.button3.Margin = new System.Windows.Forms.Padding(6);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(284, 44);
            this.button3.TabIndex = 17;
            this.button3.Text = "Belegung festlegen...";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(12, 42);
            this.label18.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(66, 25);
            this.label18.TabIndex = 16;
            this.label18.Text = "Land:";
            // 
            // cbLand
            // 
            this.cbLand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLand.FormattingEnabled = true;
            this.cbLand.Items.AddRange(new object[] {
            "Baden-Württemberg",
            "Bayern I",
            "Berlin",
            "Bremen",
            "Hamburg",
            "Hessen",
            "Niedersachsen",
            "Nordrhein-Westfalen",
            "Sachsen",
            "Rheinland-Pfalz",
            "Schleswig-Holstein",
            "Saarland",
            "Bayern II",
            "Mecklenburg-Vorpommern",
            "Sachsen-Anhalt",
            "Brandenburg",
            "Thüringen"});
            this.cbLand.Location = new System.Drawing.Point(90, 42);
            this.cbLand.Margin = new System.Windows.Forms.Padding(6);
            this.cbLand.Name = "cbLand";
            this.cbLand.Size = new System.Drawing.Size(280, 33);
            this.cbLand.TabIndex = 15;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(12, 94);
            this.label19.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(65, 25);
            this.label19.TabIndex = 5;
            this.label19.Text = "Orga:";
            // 
            // cbOrgaTyp
            // 
            this.cbOrgaTyp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOrgaTyp.FormattingEnabled = true;
            this.cbOrgaTyp.Items.AddRange(new object[] {
            "Feuerwehr",
            "Rettungsdienst",
            "Polizei",
            "THW",
            "KATs",
            "BKA",
            "BPOL",
            "Zoll"});
            this.cbOrgaTyp.Location = new System.Drawing.Point(90, 88);
            this.cbOrgaTyp.Margin = new System.Windows.Forms.Padding(6);
            this.cbOrgaTyp.Name = "cbOrgaTyp";
            this.cbOrgaTyp.Size = new System.Drawing.Size(280, 33);
            this.cbOrgaTyp.TabIndex = 4;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.button1);
            this.groupBox2.Controls.Add(this.txtNotrufFile);
            this.groupBox2.Controls.Add(this.checkNotrufTon);
            this.groupBox2.Controls.Add(this.checkNotrufWindow);
            this.groupBox2.Location = new System.Drawing.Point(418, 35);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(6);
            this.groupBox2.Size = new System.Drawing.Size(388, 183);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Notruf";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(326, 113);
            this.button1.Margin = new System.Windows.Forms.Padding(6);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(48, 44);
            this.button1.TabIndex = 8;
            this.button1.Text = "...";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // txtNotrufFile
            // 
            this.txtNotrufFile.Location = new System.Drawing.Point(12, 119);
            this.txtNotrufFile.Margin = new System.Windows.Forms.Padding(6);
            this.txtNotrufFile.Name = "txtNotrufFile";
            this.txtNotrufFile.Size = new System.Drawing.Size(298, 31);
            this.txtNotrufFile.TabIndex = 7;
            // 
            // checkNotrufTon
            // 
            this.checkNotrufTon.AutoSize = true;
            this.checkNotrufTon.Location = new System.Drawing.Point(12, 75);
            this.checkNotrufTon.Margin = new System.Windows.Forms.Padding(6);
            this.checkNotrufTon.Name = "checkNotrufTon";
            this.checkNotrufTon.Size = new System.Drawing.Size(180, 29);
            this.checkNotrufTon.TabIndex = 6;
            this.checkNotrufTon.Text = "Ton abspielen";
            this.checkNotrufTon.UseVisualStyleBackColor = true;
            this.checkNotrufTon.CheckedChanged += new System.EventHandler(this.checkNotrufTon_CheckedChanged);
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.btnBelegung);
            this.groupBox8.Controls.Add(this.label17);
            this.groupBox8.Controls.Add(this.cbOrga);
            this.groupBox8.Controls.Add(this.label16);
            this.groupBox8.Controls.Add(this.cbDirection);
            this.groupBox8.Location = new System.Drawing.Point(20, 569);
            this.groupBox8.Margin = new System.Windows.Forms.Padding(6);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Padding = new System.Windows.Forms.Padding(6);
            this.groupBox8.Size = new System.Drawing.Size(386, 202);
            this.groupBox8.TabIndex = 12;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Statusbelegung";
            // 
            // btnBelegung
            // 
            this.btnBelegung.Location = new System.Drawing.Point(90, 137);
            this.btnBelegung.Margin = new System.Windows.Forms.Padding(6);
            this.btnBelegung.Name = "btnBelegung";
            this.btnBelegung.Size = new System.Drawing.Size(284, 44);
            this.btnBelegung.TabIndex = 17;
            this.btnBelegung.Text = "Status festlegen...";
            this.btnBelegung.UseVisualStyleBackColor = true;
            this.btnBelegung.Click += new System.EventHandler(this.btnBelegung_Click);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(12, 42);
            this.label17.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(65, 25);
            this.label17.TabIndex = 16;
            this.label17.Text = "Orga:";
            // 
            // cbOrga
            // 
            this.cbOrga.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOrga.FormattingEnabled = true;
            this.cbOrga.Items.AddRange(new object[] {
            "Feuerwehr",
            "Rettungsdienst",
            "Polizei",
            "THW",
            "KATs",
            "BKA",
            "BPOL",
            "Zoll"});
            this.cbOrga.Location = new System.Drawing.Point(90, 37);
            this.cbOrga.Margin = new System.Windows.Forms.Padding(6);
            this.cbOrga.Name = "cbOrga";
            this.cbOrga.Size = new System.Drawing.Size(280, 33);
            this.cbOrga.TabIndex = 15;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(20, 94);
            this.label16.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(56, 25);
            this.label16.TabIndex = 5;
            this.label16.Text = "Von:";
            // 
            // cbDirection
            // 
            this.cbDirection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDirection.FormattingEnabled = true;
            this.cbDirection.Items.AddRange(new object[] {
            "Fahrzeuge",
            "Leitstelle"});
            this.cbDirection.Location = new System.Drawing.Point(90, 88);
            this.cbDirection.Margin = new System.Windows.Forms.Padding(6);
            this.cbDirection.Name = "cbDirection";
            this.cbDirection.Size = new System.Drawing.Size(280, 33);
            this.cbDirection.TabIndex = 4;
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage3.Controls.Add(this.gbExpressAlarm);
            this.tabPage3.Controls.Add(this.groupBox16);
            this.tabPage3.Controls.Add(this.groupBox6);
            this.tabPage3.Controls.Add(this.groupBox14);
            this.tabPage3.Location = new System.Drawing.Point(8, 39);
            this.tabPage3.Margin = new System.Windows.Forms.Padding(6);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(6);
            this.tabPage3.Size = new System.Drawing.Size(1472, 936);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Pocsag";
            // 
            // gbExpressAlarm
            // 
            this.gbExpressAlarm.Controls.Add(this.nrSecExpressTextRicWaitFor);
            this.gbExpressAlarm.Controls.Add(this.label6);
            this.gbExpressAlarm.Controls.Add(this.btnDelTextRic);
            this.gbExpressAlarm.Controls.Add(this.btnAddTextRic);
            this.gbExpressAlarm.Controls.Add(this.nrExpressTextRicWaitFor);
            this.gbExpressAlarm.Controls.Add(this.label24);
            this.gbExpressAlarm.Controls.Add(this.lblTextRics);
            this.gbExpressAlarm.Controls.Add(this.lbExpressAlarmTextRics);
            this.gbExpressAlarm.Location = new System.Drawing.Point(810, 44);
            this.gbExpressAlarm.Margin = new System.Windows.Forms.Padding(6);
            this.gbExpressAlarm.Name = "gbExpressAlarm";
            this.gbExpressAlarm.Padding = new System.Windows.Forms.Padding(6);
            this.gbExpressAlarm.Size = new System.Drawing.Size(650, 379);
            this.gbExpressAlarm.TabIndex = 28;
            this.gbExpressAlarm.TabStop = false;
            this.gbExpressAlarm.Text = "Express-Alarm";
            // 
            // nrSecExpressTextRicWaitFor
            // 
            this.nrSecExpressTextRicWaitFor.Location = new System.Drawing.Point(292, 319);
            this.nrSecExpressTextRicWaitFor.Margin = new System.Windows.Forms.Padding(6);
            this.nrSecExpressTextRicWaitFor.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nrSecExpressTextRicWaitFor.Minimum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.nrSecExpressTextRicWaitFor.Name = "nrSecExpressTextRicWaitFor";
            this.nrSecExpressTextRicWaitFor.Size = new System.Drawing.Size(132, 31);
            this.nrSecExpressTextRicWaitFor.TabIndex = 7;
            this.nrSecExpressTextRicWaitFor.Value = new decimal(new int[] {
            120,
            0,
            0,
            0});
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 306);
            this.label6.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(267, 50);
            this.label6.TabIndex = 6;
            this.label6.Text = "Anzahl Sekunden die\r\nauf Text-Ric gewartet wird:";
            // 
            // btnDelTextRic
            // 
            this.btnDelTextRic.Location = new System.Drawing.Point(436, 138);
            this.btnDelTextRic.Margin = new System.Windows.Forms.Padding(6);
            this.btnDelTextRic.Name = "btnDelTextRic";
            this.btnDelTextRic.Size = new System.Drawing.Size(46, 44);
            this.btnDelTextRic.TabIndex = 5;
            this.btnDelTextRic.Text = "-";
            this.btnDelTextRic.UseVisualStyleBackColor = true;
            this.btnDelTextRic.Click += new System.EventHandler(this.btnDelTextRic_Click);
            // 
            // btnAddTextRic
            // 
            this.btnAddTextRic.Location = new System.Drawing.Point(436, 83);
            this.btnAddTextRic.Margin = new System.Windows.Forms.Padding(6);
            this.btnAddTextRic.Name = "btnAddTextRic";
            this.btnAddTextRic.Size = new System.Drawing.Size(46, 44);
            this.btnAddTextRic.TabIndex = 4;
            this.btnAddTextRic.Text = "+";
            this.btnAddTextRic.UseVisualStyleBackColor = true;
            this.btnAddTextRic.Click += new System.EventHandler(this.btnAddTextRic_Click);
            // 
            // nrExpressTextRicWaitFor
            // 
            this.nrExpressTextRicWaitFor.Location = new System.Drawing.Point(292, 248);
            this.nrExpressTextRicWaitFor.Margin = new System.Windows.Forms.Padding(6);
            this.nrExpressTextRicWaitFor.Name = "nrExpressTextRicWaitFor";
            this.nrExpressTextRicWaitFor.Size = new System.Drawing.Size(132, 31);
            this.nrExpressTextRicWaitFor.TabIndex = 3;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(12, 235);
            this.label24.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(267, 50);
            this.label24.TabIndex = 2;
            this.label24.Text = "Anzahl Alarmierungen die\r\nauf Text-Ric gewartet wird:";
            // 
            // lblTextRics
            // 
            this.lblTextRics.AutoSize = true;
            this.lblTextRics.Location = new System.Drawing.Point(12, 44);
            this.lblTextRics.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblTextRics.Name = "lblTextRics";
            this.lblTextRics.Size = new System.Drawing.Size(109, 25);
            this.lblTextRics.TabIndex = 1;
            this.lblTextRics.Text = "Text-Rics:";
            // 
            // lbExpressAlarmTextRics
            // 
            this.lbExpressAlarmTextRics.FormattingEnabled = true;
            this.lbExpressAlarmTextRics.ItemHeight = 25;
            this.lbExpressAlarmTextRics.Location = new System.Drawing.Point(18, 83);
            this.lbExpressAlarmTextRics.Margin = new System.Windows.Forms.Padding(6);
            this.lbExpressAlarmTextRics.Name = "lbExpressAlarmTextRics";
            this.lbExpressAlarmTextRics.Size = new System.Drawing.Size(402, 129);
            this.lbExpressAlarmTextRics.TabIndex = 0;
            this.lbExpressAlarmTextRics.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lbExpressAlarmTextRics_KeyDown);
            // 
            // groupBox16
            // 
            this.groupBox16.Controls.Add(this.checkFunctionPlusAlpha);
            this.groupBox16.Location = new System.Drawing.Point(412, 171);
            this.groupBox16.Margin = new System.Windows.Forms.Padding(6);
            this.groupBox16.Name = "groupBox16";
            this.groupBox16.Padding = new System.Windows.Forms.Padding(6);
            this.groupBox16.Size = new System.Drawing.Size(386, 115);
            this.groupBox16.TabIndex = 27;
            this.groupBox16.TabStop = false;
            this.groupBox16.Text = "Funktion";
            // 
            // checkFunctionPlusAlpha
            // 
            this.checkFunctionPlusAlpha.AutoSize = true;
            this.checkFunctionPlusAlpha.Location = new System.Drawing.Point(18, 37);
            this.checkFunctionPlusAlpha.Margin = new System.Windows.Forms.Padding(6);
            this.checkFunctionPlusAlpha.Name = "checkFunctionPlusAlpha";
            this.checkFunctionPlusAlpha.Size = new System.Drawing.Size(332, 54);
            this.checkFunctionPlusAlpha.TabIndex = 0;
            this.checkFunctionPlusAlpha.Text = "Zusätzlich zu Klartext\r\nFunktionsbuchstabe anzeigen";
            this.checkFunctionPlusAlpha.UseVisualStyleBackColor = true;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.txtD);
            this.groupBox6.Controls.Add(this.txtC);
            this.groupBox6.Controls.Add(this.txtB);
            this.groupBox6.Controls.Add(this.txtA);
            this.groupBox6.Controls.Add(this.label15);
            this.groupBox6.Controls.Add(this.label13);
            this.groupBox6.Controls.Add(this.label12);
            this.groupBox6.Controls.Add(this.label11);
            this.groupBox6.Controls.Add(this.label14);
            this.groupBox6.Location = new System.Drawing.Point(12, 46);
            this.groupBox6.Margin = new System.Windows.Forms.Padding(6);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Padding = new System.Windows.Forms.Padding(6);
            this.groupBox6.Size = new System.Drawing.Size(388, 310);
            this.groupBox6.TabIndex = 10;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Subrics";
            // 
            // txtD
            // 
            this.txtD.Location = new System.Drawing.Point(76, 244);
            this.txtD.Margin = new System.Windows.Forms.Padding(6);
            this.txtD.Name = "txtD";
            this.txtD.Size = new System.Drawing.Size(270, 31);
            this.txtD.TabIndex = 19;
            // 
            // txtC
            // 
            this.txtC.Location = new System.Drawing.Point(76, 192);
            this.txtC.Margin = new System.Windows.Forms.Padding(6);
            this.txtC.Name = "txtC";
            this.txtC.Size = new System.Drawing.Size(270, 31);
            this.txtC.TabIndex = 18;
            // 
            // txtB
            // 
            this.txtB.Location = new System.Drawing.Point(76, 137);
            this.txtB.Margin = new System.Windows.Forms.Padding(6);
            this.txtB.Name = "txtB";
            this.txtB.Size = new System.Drawing.Size(270, 31);
            this.txtB.TabIndex = 17;
            // 
            // txtA
            // 
            this.txtA.Location = new System.Drawing.Point(76, 81);
            this.txtA.Margin = new System.Windows.Forms.Padding(6);
            this.txtA.Name = "txtA";
            this.txtA.Size = new System.Drawing.Size(270, 31);
            this.txtA.TabIndex = 16;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(22, 250);
            this.label15.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(39, 25);
            this.label15.TabIndex = 15;
            this.label15.Text = "D: ";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(20, 198);
            this.label13.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(39, 25);
            this.label13.TabIndex = 14;
            this.label13.Text = "C: ";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(20, 142);
            this.label12.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(38, 25);
            this.label12.TabIndex = 13;
            this.label12.Text = "B: ";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(20, 88);
            this.label11.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(38, 25);
            this.label11.TabIndex = 12;
            this.label11.Text = "A: ";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(20, 42);
            this.label14.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(269, 25);
            this.label14.TabIndex = 11;
            this.label14.Text = "Festlegung der Funktionen";
            // 
            // groupBox14
            // 
            this.groupBox14.Controls.Add(this.button2);
            this.groupBox14.Location = new System.Drawing.Point(412, 44);
            this.groupBox14.Margin = new System.Windows.Forms.Padding(6);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Padding = new System.Windows.Forms.Padding(6);
            this.groupBox14.Size = new System.Drawing.Size(386, 115);
            this.groupBox14.TabIndex = 26;
            this.groupBox14.TabStop = false;
            this.groupBox14.Text = "Pocsagtext Ersetzung";
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(50, 44);
            this.button2.Margin = new System.Windows.Forms.Padding(6);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(284, 44);
            this.button2.TabIndex = 18;
            this.button2.Text = "Ersetzungen festlegen...";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // tabPageTetra
            // 
            this.tabPageTetra.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageTetra.Controls.Add(this.groupBox23);
            this.tabPageTetra.Controls.Add(this.groupBox22);
            this.tabPageTetra.Location = new System.Drawing.Point(8, 39);
            this.tabPageTetra.Margin = new System.Windows.Forms.Padding(6);
            this.tabPageTetra.Name = "tabPageTetra";
            this.tabPageTetra.Padding = new System.Windows.Forms.Padding(6);
            this.tabPageTetra.Size = new System.Drawing.Size(1472, 936);
            this.tabPageTetra.TabIndex = 3;
            this.tabPageTetra.Text = "Tetra";
            // 
            // groupBox23
            // 
            this.groupBox23.Controls.Add(this.checkDoNotShowHistory);
            this.groupBox23.Location = new System.Drawing.Point(428, 40);
            this.groupBox23.Margin = new System.Windows.Forms.Padding(6);
            this.groupBox23.Name = "groupBox23";
            this.groupBox23.Padding = new System.Windows.Forms.Padding(6);
            this.groupBox23.Size = new System.Drawing.Size(376, 196);
            this.groupBox23.TabIndex = 14;
            this.groupBox23.TabStop = false;
            this.groupBox23.Text = "LARDIS";
            // 
            // checkDoNotShowHistory
            // 
            this.checkDoNotShowHistory.AutoSize = true;
            this.checkDoNotShowHistory.Location = new System.Drawing.Point(12, 65);
            this.checkDoNotShowHistory.Margin = new System.Windows.Forms.Padding(6);
            this.checkDoNotShowHistory.Name = "checkDoNotShowHistory";
            this.checkDoNotShowHistory.Size = new System.Drawing.Size(354, 29);
            this.checkDoNotShowHistory.TabIndex = 0;
            this.checkDoNotShowHistory.Text = "History Telegramme ausblenden";
            this.checkDoNotShowHistory.UseVisualStyleBackColor = true;
            // 
            // groupBox22
            // 
            this.groupBox22.Controls.Add(this.checkStatusZero);
            this.groupBox22.Controls.Add(this.btnTetraStatus);
            this.groupBox22.Location = new System.Drawing.Point(30, 40);
            this.groupBox22.Margin = new System.Windows.Forms.Padding(6);
            this.groupBox22.Name = "groupBox22";
            this.groupBox22.Padding = new System.Windows.Forms.Padding(6);
            this.groupBox22.Size = new System.Drawing.Size(386, 196);
            this.groupBox22.TabIndex = 13;
            this.groupBox22.TabStop = false;
            this.groupBox22.Text = "Status";
            // 
            // checkStatusZero
            // 
            this.checkStatusZero.AutoSize = true;
            this.checkStatusZero.Location = new System.Drawing.Point(12, 65);
            this.checkStatusZero.Margin = new System.Windows.Forms.Padding(6);
            this.checkStatusZero.Name = "checkStatusZero";
            this.checkStatusZero.Size = new System.Drawing.Size(298, 29);
            this.checkStatusZero.TabIndex = 1;
            this.checkStatusZero.Text = "Status 0 ist Sprechwunsch";
            this.checkStatusZero.UseVisualStyleBackColor = true;
            // 
            // btnTetraStatus
            // 
            this.btnTetraStatus.Location = new System.Drawing.Point(12, 110);
            this.btnTetraStatus.Margin = new System.Windows.Forms.Padding(6);
            this.btnTetraStatus.Name = "btnTetraStatus";
            this.btnTetraStatus.Size = new System.Drawing.Size(328, 44);
            this.btnTetraStatus.TabIndex = 17;
            this.btnTetraStatus.Text = "Statusbelegung festlegen...";
            this.btnTetraStatus.UseVisualStyleBackColor = true;
            this.btnTetraStatus.Click += new System.EventHandler(this.btnTetraStatus_Click);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // txtProwlProviderKey
            // 
            this.txtProwlProviderKey.Location = new System.Drawing.Point(28, 55);
            this.txtProwlProviderKey.Margin = new System.Windows.Forms.Padding(6);
            this.txtProwlProviderKey.Name = "txtProwlProviderKey";
            this.txtProwlProviderKey.Size = new System.Drawing.Size(259, 31);
            this.txtProwlProviderKey.TabIndex = 30;
            // 
            // groupBox24
            // 
            this.groupBox24.Controls.Add(this.txtProwlProviderKey);
            this.groupBox24.Location = new System.Drawing.Point(818, 606);
            this.groupBox24.Name = "groupBox24";
            this.groupBox24.Size = new System.Drawing.Size(338, 157);
            this.groupBox24.TabIndex = 31;
            this.groupBox24.TabStop = false;
            this.groupBox24.Text = "Prowl Provider Schlüssel";
            // 
            // PageMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 25F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Margin = new System.Windows.Forms.Padding(6);
            this.Name = "PageMain";
            this.Size = new System.Drawing.Size(1566, 1148);
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.gbContacts.ResumeLayout(false);
            this.groupBox20.ResumeLayout(false);
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nrDays)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nrPOCTolerance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrFMSTolerance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrZVEITolerance)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox13.ResumeLayout(false);
            this.groupBox18.ResumeLayout(false);
            this.groupBox18.PerformLayout();
            this.groupBox17.ResumeLayout(false);
            this.groupBox17.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.groupBox21.ResumeLayout(false);
            this.groupBox21.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nrAfterSek)).EndInit();
            this.groupBox19.ResumeLayout(false);
            this.groupBox15.ResumeLayout(false);
            this.groupBox15.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.gbExpressAlarm.ResumeLayout(false);
            this.gbExpressAlarm.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nrSecExpressTextRicWaitFor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrExpressTextRicWaitFor)).EndInit();
            this.groupBox16.ResumeLayout(false);
            this.groupBox16.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox14.ResumeLayout(false);
            this.tabPageTetra.ResumeLayout(false);
            this.groupBox23.ResumeLayout(false);
            this.groupBox23.PerformLayout();
            this.groupBox22.ResumeLayout(false);
            this.groupBox22.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.groupBox24.ResumeLayout(false);
            this.groupBox24.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion
        /// <summary>
        /// Shared configuration object. OnInit and OnApply skip all config reads and writes when it
        /// is null, but still handle the combo boxes, the text RIC file and the exit options.
        /// </summary>
        VAkos.Xmlconfig xconfig;

		public PageMain()
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();
            // Taken after InitializeComponent so that OnInit, which runs later, can read settings
            // into the controls.
            xconfig = Globals.Config;
		}

        /// <summary>
        /// True only while OnInit runs. checkCollect_CheckedChanged reads it to tell loaded values
        /// from user clicks.
        /// </summary>
        bool _init = false;
        /// <summary>
        /// Set once the collection warning has been shown and never reset, so each page instance
        /// warns at most once.
        /// </summary>
        bool _warningCollectShown = false;

		public override void OnInit()
		{
            // Setting Checked below fires the CheckedChanged handlers. While _init is set,
            // checkCollect_CheckedChanged does not show its warning while values are loaded.
            _init = true;
            // Without a config, the controls keep their designer defaults. For example, nrDays
            // stays at 14 and the express alarm wait stays at 120 seconds.
            if (xconfig != null)
            {
                // Setting Checked to true fires checkPlaySound_CheckedChanged, which enables the
                // sound file box. A false value fires nothing, because the designer default is
                // already unchecked.
                checkPlaySound.Checked = xconfig.Settings["Sprechwunsch"]["PlaySound"].boolValue;
                txtSoundFile.Text = xconfig.Settings["Sprechwunsch"]["SoundFile"].Value;
                checkAndererStatus.Checked = xconfig.Settings["Sprechwunsch"]["DelAfterAnotherStatus"].boolValue;
                checkQuitt.Checked = xconfig.Settings["Sprechwunsch"]["DelAfterQuittung"].boolValue;
                checkSek.Checked = xconfig.Settings["Sprechwunsch"]["DelAfterSek"].boolValue;
                // Setting a NumericUpDown Value outside Minimum to Maximum throws
                // ArgumentOutOfRangeException. nrAfterSek and the three tolerance boxes keep the
                // default range of 0 to 100, so stored values must lie within it.
                nrAfterSek.Value = xconfig.Settings["Sprechwunsch"]["DelAfterSekValue"].intValue;
                checkJumpFrz.Checked = xconfig.Settings["View"]["DocJump"].boolValue;
                checkNotrufWindow.Checked = xconfig.Settings["Notruf"]["ShowWindow"].boolValue;
                checkNotrufTon.Checked = xconfig.Settings["Notruf"]["PlaySound"].boolValue;
                txtNotrufFile.Text = xconfig.Settings["Notruf"]["SoundFile"].Value;
                // The duplicate tolerances are stored under the lowercase keys fms, zvei and poc.
                // OnApply writes the same keys.
                nrFMSTolerance.Value = xconfig.Settings["DoubleTones"]["fms"].intValue;
                nrZVEITolerance.Value = xconfig.Settings["DoubleTones"]["zvei"].intValue;
                nrPOCTolerance.Value = xconfig.Settings["DoubleTones"]["poc"].intValue;
                txtA.Text = xconfig.Settings["SubRic"]["A"].Value;
                txtB.Text = xconfig.Settings["SubRic"]["B"].Value;
                txtC.Text = xconfig.Settings["SubRic"]["C"].Value;
                txtD.Text = xconfig.Settings["SubRic"]["D"].Value;
                txtRufnamePOL.Text = xconfig.Settings["Rufnamen"]["POL"].Value;
                
                // The collect flags are loaded before the filter flags. When a collect box turns
                // on, checkCollect_CheckedChanged enables its filter check box before that
                // filter's own value is set.
                checkCollectFMS.Checked = xconfig.Settings["Collect"]["FMS"].boolValue;
                checkCollectZVEI.Checked = xconfig.Settings["Collect"]["ZVEI"].boolValue;
                checkCollectPOC.Checked = xconfig.Settings["Collect"]["POC"].boolValue;

                // The filter flag and pattern are child nodes of the same Collect/FMS,
                // Collect/ZVEI and Collect/POC nodes whose boolValue holds the collect flag
                // itself.
                checkFmsCollectFilter.Checked = xconfig.Settings["Collect"]["FMS"]["Filter"].boolValue;
                checkZveiCollectFilter.Checked = xconfig.Settings["Collect"]["ZVEI"]["Filter"].boolValue;
                checkPocCollectFilter.Checked = xconfig.Settings["Collect"]["POC"]["Filter"].boolValue;
                // Patterns are loaded without a check. ValidatingFilter marks an invalid one only
                // after the user leaves the text box.
                txtFmsCollectFilter.Text = xconfig.Settings["Collect"]["FMS"]["FilterRegex"].Value;
                txtZveiCollectFilter.Text = xconfig.Settings["Collect"]["ZVEI"]["FilterRegex"].Value;
                txtPocCollectFilter.Text = xconfig.Settings["Collect"]["POC"]["FilterRegex"].Value;


                // Pushes the police call name into RufnamenStatic under key "1", which is also the
                // Polizei number in OrgaKlartextToNr.
                RufnamenStatic.SetRufname("1", xconfig.Settings["Rufnamen"]["POL"].Value);
                checkStatusPlusNr.Checked = xconfig.Settings["Lists"]["ShowStatusPlusNumber"].boolValue;
                checkFunctionPlusAlpha.Checked = xconfig.Settings["Lists"]["ShowFunctionPlusAlpha"].boolValue;

                // A stored value of 0 means the setting has never been saved, so it falls back to
                // the control's default of 14. Otherwise nrDays would be set below its minimum of
                // 1.
                int days = xconfig.Settings["Lists"]["Days"].intValue;
                if (days == 0)
                    days = 14;
                nrDays.Value = days;

                // Holds the state name last saved from cbLand. The same text is looked up in both
                // state lists.
                string fav = xconfig.Settings["Bundesland"]["Favorite"].Value;

                // An empty favourite selects the first state in both lists. Otherwise both lists
                // are searched for the exact stored text, which yields -1 (no selection) if the
                // text is not listed.
                if (fav != String.Empty)
                {
                    // FindStringExact returns -1 for text that is not in the list, and
                    // SelectedIndex -1 clears the selection. A favourite missing from the list
                    // therefore leaves the combo box empty.
                    cbLand.SelectedIndex = cbLand.FindStringExact(fav);
                    cbLandOrt.SelectedIndex = cbLandOrt.FindStringExact(fav);
                }
                else
                {
                    // Index 0 is Baden-Württemberg in cbLand but "Bund" in cbLandOrt, because only
                    // cbLandOrt lists "Bund" first.
                    cbLand.SelectedIndex = 0;
                    cbLandOrt.SelectedIndex = 0;
                }

                // The organisation choices are not stored, so both combo boxes always open on
                // Feuerwehr.
                cbOrgaTyp.SelectedIndex = 0;
                cbOrgaOrt.SelectedIndex = 0;
                checkMapAuto.Checked = xconfig.Settings["Map"]["Auto"].boolValue;
                checkMapFahrzeugAuto.Checked = xconfig.Settings["Map"]["FahrzeugAuto"].boolValue;
                // Each of these two assignments fires its CheckedChanged handler, which runs
                // CheckExitSaveStatus while the other box may still hold its old value.
                // CheckExitSaveStatus runs once more after loading.
                checkDontAskForSaving.Checked = xconfig.Settings["Lists"]["DontAskForSaving"].boolValue;
                checkSaveNeverOnExit.Checked = xconfig.Settings["Lists"]["SaveNeverOnExit"].boolValue;

                checkStartMin.Checked = xconfig.Settings["RO"]["StartMinimized"].boolValue;

                // A missing or non-positive value falls back to 100 alarms to wait for.
                if (xconfig.Settings["ExpressAlarm"]["WaitForTextRic"] != null && xconfig.Settings["ExpressAlarm"]["WaitForTextRic"].intValue > 0)
                    nrExpressTextRicWaitFor.Value = xconfig.Settings["ExpressAlarm"]["WaitForTextRic"].intValue;
                else
                    nrExpressTextRicWaitFor.Value = 100;

                // A missing or non-positive value falls back to 120 seconds, the control's
                // designer default.
                if (xconfig.Settings["ExpressAlarm"]["WaitSecForTextRic"] != null && xconfig.Settings["ExpressAlarm"]["WaitSecForTextRic"].intValue > 0)
                    nrSecExpressTextRicWaitFor.Value = xconfig.Settings["ExpressAlarm"]["WaitSecForTextRic"].intValue;
                else
                    nrSecExpressTextRicWaitFor.Value = 120;

                #region Nach Update fragen
                // Per-user registry key for the update check flag. OnApply writes the same value
                // under this path with a trailing backslash.
                string softName = @"Software\RadioOperator\Settings";
                // The key is opened for writing and created if absent, so it exists when OnApply
                // saves the update flag.
                Microsoft.Win32.RegistryKey info = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(softName, Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree);
                if (info == null)
                    info = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(softName, Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree);

                // SetValue stores a bool as the string "True" or "False", so the value is compared
                // as text.
                if ((info != null) && (info.GetValue("NoUpdateOnStart") != null) && (info.GetValue("NoUpdateOnStart", "False").ToString() == "True"))
                    checkNoUpdateOnStartup.Checked = true;
                else
                    checkNoUpdateOnStartup.Checked = false;
                if (info != null)
                    info.Close();
                #endregion

                // Runs only inside the config block, because SetGpsRaster reads xconfig without a
                // null check. It fills _raster before the raster dialog can be opened.
                SetGpsRaster();

                // The Tetra tab stays selectable but its controls are disabled outside the Pro
                // version. tabControl1_Selected adds a message.
                tabPageTetra.Enabled = Globals.IsProVersion();

                // These two flags live in separate LARDIS and Tetra sections. OnApply writes them
                // after its registry block.
                checkDoNotShowHistory.Checked = xconfig.Settings["LARDIS"]["DoNotShowHistory"].boolValue;
                checkStatusZero.Checked = xconfig.Settings["Tetra"]["SprechwunschZero"].boolValue;
            }

            // Runs whether or not a config exists. AddRange appends each line of the file as one
            // item to whatever the list already holds.
            if (File.Exists(Path.Combine(Globals.GetUserDataPath(), "textrics.xml")))
            {
                lbExpressAlarmTextRics.Items.AddRange(File.ReadAllLines(Path.Combine(Globals.GetUserDataPath(), "textrics.xml")));
            }

            if (xconfig != null)
            {
                // Loaded in a second config check that comes after the text RIC list.
                txtProwlProviderKey.Text = xconfig.Settings["Prowl"]["ProviderKey"].Value;
            }

            // Both are reset on every OnInit, so btnBelegung_Click always finds a SelectedItem.
            // The DropDownList style prevents free text.
            cbOrga.SelectedIndex = 0;
            cbDirection.SelectedIndex = 0;

            // Called again after all values are loaded, so the enabled states match the final pair
            // of exit options even without a config.
            CheckExitSaveStatus();

            // Contacts and express alarm settings are shown to every user but only editable in the
            // Pro version, as with the Tetra tab.
            gbContacts.Enabled = Globals.IsProVersion();
            gbExpressAlarm.Enabled = Globals.IsProVersion();

            // From here on, a click on a collect box can show the warning.
            _init = false;
		}

		/// <summary>
		/// Re-syncs the enabled state of dependent controls each time the page is shown. At that
		/// point the checkboxes already hold the loaded values.
		/// </summary>
		public override void OnSetActive()
		{
            // A check box loaded as unchecked does not fire CheckedChanged, because it was already
            // unchecked. Without these lines the file boxes, browse buttons and nrAfterSek would
            // stay enabled, as the designer left them.
            txtSoundFile.Enabled = checkPlaySound.Checked;
            button25.Enabled = checkPlaySound.Checked;
            nrAfterSek.Enabled = checkSek.Checked;
            txtNotrufFile.Enabled = checkNotrufTon.Checked;
            button1.Enabled = checkNotrufTon.Checked;
		}

		public override void OnApply()
		{
            // Without a config nothing is saved at all, including the text RIC file and the
            // registry flag.
            if (xconfig != null)
            {
                // The keys mirror those read in OnInit. A new setting needs a matching read and
                // write, or it is lost or never shown.
                xconfig.Settings["Sprechwunsch"]["PlaySound"].boolValue = checkPlaySound.Checked;
                xconfig.Settings["Sprechwunsch"]["SoundFile"].Value = txtSoundFile.Text;
                xconfig.Settings["Sprechwunsch"]["DelAfterAnotherStatus"].boolValue = checkAndererStatus.Checked;
                xconfig.Settings["Sprechwunsch"]["DelAfterQuittung"].boolValue = checkQuitt.Checked;
                xconfig.Settings["Sprechwunsch"]["DelAfterSek"].boolValue = checkSek.Checked;
                // NumericUpDown.Value is a decimal. The casts drop no fraction, because the boxes
                // keep the default of zero decimal places.
                xconfig.Settings["Sprechwunsch"]["DelAfterSekValue"].intValue = (int)nrAfterSek.Value;
                xconfig.Settings["View"]["DocJump"].boolValue = checkJumpFrz.Checked;
                xconfig.Settings["Notruf"]["ShowWindow"].boolValue = checkNotrufWindow.Checked;
                xconfig.Settings["Notruf"]["PlaySound"].boolValue = checkNotrufTon.Checked;
                xconfig.Settings["Notruf"]["SoundFile"].Value = txtNotrufFile.Text;
                xconfig.Settings["DoubleTones"]["fms"].intValue = (int)nrFMSTolerance.Value;
                xconfig.Settings["DoubleTones"]["zvei"].intValue = (int)nrZVEITolerance.Value;
                xconfig.Settings["DoubleTones"]["poc"].intValue = (int)nrPOCTolerance.Value;
                xconfig.Settings["SubRic"]["A"].Value = txtA.Text;
                xconfig.Settings["SubRic"]["B"].Value = txtB.Text;
                xconfig.Settings["SubRic"]["C"].Value = txtC.Text;
                xconfig.Settings["SubRic"]["D"].Value = txtD.Text;
                xconfig.Settings["Rufnamen"]["POL"].Value = txtRufnamePOL.Text;
                
                xconfig.Settings["Collect"]["FMS"].boolValue = checkCollectFMS.Checked;
                xconfig.Settings["Collect"]["ZVEI"].boolValue = checkCollectZVEI.Checked;
                xconfig.Settings["Collect"]["POC"].boolValue = checkCollectPOC.Checked;

                xconfig.Settings["Collect"]["FMS"]["Filter"].boolValue = checkFmsCollectFilter.Checked;
                xconfig.Settings["Collect"]["ZVEI"]["Filter"].boolValue = checkZveiCollectFilter.Checked;
                xconfig.Settings["Collect"]["POC"]["Filter"].boolValue = checkPocCollectFilter.Checked;
                // The pattern is saved exactly as typed, with its * and ? wildcards, even when
                // ValidatingFilter has marked it invalid.
                xconfig.Settings["Collect"]["FMS"]["FilterRegex"].Value = txtFmsCollectFilter.Text;
                xconfig.Settings["Collect"]["ZVEI"]["FilterRegex"].Value = txtZveiCollectFilter.Text;
                xconfig.Settings["Collect"]["POC"]["FilterRegex"].Value = txtPocCollectFilter.Text;

                // cbLand always has a selection after OnInit, unless the stored favourite was not
                // found in the list; then the stored favourite stays.
                if (cbLand.SelectedItem != null)
                    xconfig.Settings["Bundesland"]["Favorite"].Value = cbLand.SelectedItem.ToString();
                // Map/Auto and Map/FahrzeugAuto are the two independent jump options, one for the
                // control centre's incident location and one for vehicle positions.
                xconfig.Settings["Map"]["Auto"].boolValue = checkMapAuto.Checked;
                xconfig.Settings["Map"]["FahrzeugAuto"].boolValue = checkMapFahrzeugAuto.Checked;
                xconfig.Settings["Lists"]["DontAskForSaving"].boolValue = checkDontAskForSaving.Checked;
                xconfig.Settings["Lists"]["SaveNeverOnExit"].boolValue = checkSaveNeverOnExit.Checked;

                xconfig.Settings["RO"]["StartMinimized"].boolValue = checkStartMin.Checked;

                xconfig.Settings["Lists"]["ShowStatusPlusNumber"].boolValue = checkStatusPlusNr.Checked;
                xconfig.Settings["Lists"]["ShowFunctionPlusAlpha"].boolValue = checkFunctionPlusAlpha.Checked;

                // nrDays is limited to 1 to 365, so a saved value is never 0 and never triggers
                // the fallback to 14 in OnInit.
                xconfig.Settings["Lists"]["Days"].intValue = (int)nrDays.Value;

                // nrExpressTextRicWaitFor allows 0, but OnInit treats 0 as unset. For example,
                // saving 0 reloads as 100.
                xconfig.Settings["ExpressAlarm"]["WaitForTextRic"].intValue = (int)nrExpressTextRicWaitFor.Value;
                // This box has a minimum of 15, so a saved value is always positive and reloads
                // unchanged.
                xconfig.Settings["ExpressAlarm"]["WaitSecForTextRic"].intValue = (int)nrSecExpressTextRicWaitFor.Value;

                xconfig.Settings["Prowl"]["ProviderKey"].Value = txtProwlProviderKey.Text;

                // Writes the config settings assigned above.
                xconfig.Commit();

                // Text RICs are stored one per line in plain text, despite the .xml extension.
                // OnInit reads them back with ReadAllLines.
                using (StreamWriter sw = new StreamWriter(Path.Combine(Globals.GetUserDataPath(), "textrics.xml")))
                {
                    // Items are written in list order, so OnInit restores the same order.
                    foreach (string item in lbExpressAlarmTextRics.Items)
                    {
                        sw.WriteLine(item);
                    }
                }

                #region Nach Update fragen
                string softName = @"Software\RadioOperator\Settings\";
                // Opened with write access, because SetValue below needs it. A key that does not
                // exist yields null.
                Microsoft.Win32.RegistryKey info = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(softName, Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree);

                // When the option is checked, the key is created if it is missing. When unchecked,
                // the value is written only if the key already exists.
                if (checkNoUpdateOnStartup.Checked)
                {
                    if (info == null)
                        info = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(softName, Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree);
                    if (info != null)
                        info.SetValue("NoUpdateOnStart", checkNoUpdateOnStartup.Checked);
                }
                else
                {
                    // A missing key already reads as unchecked in OnInit, so skipping the write
                    // when the key is absent leaves the same result.
                    if (info != null)
                        info.SetValue("NoUpdateOnStart", checkNoUpdateOnStartup.Checked);
                }
                // Closed on both paths so that the registry handle is released.
                if (info != null)
                    info.Close();

                xconfig.Settings["LARDIS"]["DoNotShowHistory"].boolValue = checkDoNotShowHistory.Checked;
                xconfig.Settings["Tetra"]["SprechwunschZero"].boolValue = checkStatusZero.Checked;
                #endregion
            }
		}

        /// <summary>
        /// Loads the GPS raster offsets from the config. Values of 0 or below keep the offsets that
        /// _raster already has.
        /// </summary>
        private void SetGpsRaster()
        {
            int val = 0;

            // L1 and L2 feed the two OffsetLaenge values and B1 and B2 the two OffsetBreite
            // values. btnRaster_Click writes the same four keys.
            val = xconfig.Settings["GpsRaster"]["L1"].intValue;
            if (val > 0)
                _raster.OffsetLaenge1 = val;

            val = xconfig.Settings["GpsRaster"]["L2"].intValue;
            if (val > 0)
                _raster.OffsetLaenge2 = val;

            val = xconfig.Settings["GpsRaster"]["B1"].intValue;
            if (val > 0)
                _raster.OffsetBreite1 = val;

            val = xconfig.Settings["GpsRaster"]["B2"].intValue;
            if (val > 0)
                _raster.OffsetBreite2 = val;
        }

        private void checkedListBox1_Click(object sender, EventArgs e)
        {

        }

        private void checkPlaySound_CheckedChanged(object sender, EventArgs e)
        {
            // The same two lines run in OnSetActive, so the state is also correct when the box was
            // loaded as unchecked.
            txtSoundFile.Enabled = checkPlaySound.Checked;
            button25.Enabled = checkPlaySound.Checked;
        }

        private void button25_Click(object sender, EventArgs e)
        {
            // The WAV filter is listed first and is therefore preselected. "All files" is the
            // second choice.
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "wav files (*.wav)|*.wav|All files (*.*)|*.*";

            // Cancel leaves the existing path untouched.
            if (ofd.ShowDialog() == DialogResult.OK)
                txtSoundFile.Text = ofd.FileName;
        }

        private void checkNotrufTon_CheckedChanged(object sender, EventArgs e)
        {
            // Notification sound counterpart of checkPlaySound_CheckedChanged for the Notruf
            // group.
            txtNotrufFile.Enabled = checkNotrufTon.Checked;
            button1.Enabled = checkNotrufTon.Checked;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "wav files (*.wav)|*.wav|All files (*.*)|*.*";

            if (ofd.ShowDialog() == DialogResult.OK)
                txtNotrufFile.Text = ofd.FileName;
        }

        private void btnLookUpName_Click(object sender, EventArgs e)
        {
            // The lookup dialog starts from the current call name. Only OK copies its
            // SelectedRufname back into the text box.
            RufnameLookupDialog dlg = new RufnameLookupDialog(txtRufnamePOL.Text);
            if (DialogResult.OK == dlg.ShowDialog())
			{
				txtRufnamePOL.Text = dlg.SelectedRufname;
			}
        }

        private void btnBelegung_Click(object sender, EventArgs e)
        {
            // Both combo boxes are DropDownList boxes that OnInit sets to index 0, so SelectedItem
            // is available here.
            string org = cbOrga.SelectedItem.ToString();
            string fr = cbDirection.SelectedItem.ToString();

            string title = String.Format("Statusbelegung für {0} von {1}", org, fr);

            int orgaClass = OrgaKlartextToNr(org);
            // File name is the organisation number followed by the direction index. For example,
            // Feuerwehr from Leitstelle gives "61.xml". The order of items in cbDirection
            // therefore fixes the file names.
            string filename = String.Format( "{0}{1}.xml", orgaClass.ToString(), cbDirection.SelectedIndex.ToString() );
            // Stored in the Status subfolder of the user data path, one file per organisation and
            // direction.
            string filepath = Path.Combine(Globals.GetUserDataPath(), "Status\\" + filename);
            // The last argument is the token the dialog uses for an empty entry. It differs per
            // table, for example "0", "01", "1" or "nil".
            DgvDialog dia = new DgvDialog(title, filepath, new string[] { "Nummer", "Klartext" }, "0");
            // The dialog result is not checked, and this page keeps nothing from the edited table.
            dia.ShowDialog();
        }

        /// <summary>
        /// Maps the organisation names shown in the combo boxes to the numbers used in file names.
        /// Any text not listed maps to 0, so a renamed combo item silently points at "0…" files.
        /// </summary>
        private int OrgaKlartextToNr(string orga)
        {
            // The values 1 to 8 are each used once, so every listed organisation gets its own file
            // prefix.
            switch (orga)
            {
                case "Feuerwehr":
                    return 6;
                case "Rettungsdienst":
                    return 8;
                case "Polizei":
                    return 1;
                case "BPOL":
                    return 2;
                case "BKA":
                    return 3;
                case "KATs":
                    return 4;
                case "Zoll":
                    return 5;
                case "THW":
                    return 7;
                default:
                    break;
            }
            return 0;
        }

        /// <summary>
        /// Turns a list position into the single-character code used in file names for vehicle
        /// types and place codes. Examples: 2 gives "2", 9 gives "9", 10 gives "0", 11 is lowered
        /// to 10 and gives "A", 14 gives "D", and anything from 15 up gives "F".
        /// </summary>
        private string LandNrToKlartext(int l)
        {
            // Position 10 is written as "0" rather than as a hex digit.
            if (l == 10)
                return "0";

            if (l >= 15)
                return "F";

            // Positions 11 to 14 move down one place, so they become the hex digits "A" to "D".
            if (l >= 10)
                l--;

            // Format "X" gives uppercase hex. After lowering, position 12 becomes 11 and gives
            // "B".
            return l.ToString("X");
        }

        private void button3_Click(object sender, EventArgs e)
        {
            // Both SelectedItem values feed the title. The file name is built from the
            // organisation number and the state index.
            string org = cbOrgaTyp.SelectedItem.ToString();
            string fr = cbLand.SelectedItem.ToString();

            string title = String.Format("Fahrzeugtypen der/des {0} für {1}", org, fr);

            // cbLand starts at Baden-Württemberg, so adding 2 makes its first entry code 2.
            // cbLandOrt has "Bund" in front and adds 1, so every state gets the same code in both
            // lists.
            int ridx = cbLand.SelectedIndex + 2;

            // Positions 15 and up all map to "F". With the +2 shift, Mecklenburg-Vorpommern,
            // Sachsen-Anhalt, Brandenburg and Thüringen therefore share one file per organisation.
            int orgaClass = OrgaKlartextToNr(org);
            // File name is the organisation number followed by the state code. For example,
            // Feuerwehr (6) in Sachsen (index 8, plus 2 gives 10, which is "0") gives "60.xml".
            string filename = String.Format( "{0}{1}.xml", orgaClass.ToString(), LandNrToKlartext(ridx));
            // Vehicle type tables go to the Typen subfolder, named like the Orte files but in
            // their own folder.
            string filepath = Path.Combine(Globals.GetUserDataPath(), "Typen\\" + filename);
            DgvDialog dia = new DgvDialog(title, filepath, new string[] { "Nummer", "Bezeichnung" }, "01");
            dia.ShowDialog();
        }

        private void btnFormat_Click(object sender, EventArgs e)
        {
            // Shown without arguments. Any format it edits is handled inside the dialog.
            RufnameFormatDlg dlg = new RufnameFormatDlg();
            dlg.ShowDialog();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            string title = "Pocsagtext Ersetzungen";
            // Single replacement table in the user data path itself, with columns for the text to
            // replace and its replacement.
            string filepath = Path.Combine(Globals.GetUserDataPath(), "poc_replacements.xml");
            DgvDialog dia = new DgvDialog(title, filepath, new string[] { "Ersetzen", "durch" }, "nil");
            dia.ShowDialog();
        }

        private void btnOrteFestlegen_Click(object sender, EventArgs e)
        {
            // Place code tables are split by organisation and state, including "Bund", which
            // cbLand does not offer.
            string org = cbOrgaOrt.SelectedItem.ToString();
            string fr = cbLandOrt.SelectedItem.ToString();

            string title = String.Format("Ortskenner der/des {0} für {1}", org, fr);

            // cbLandOrt has "Bund" at index 0, which becomes code 1. Adding 1 keeps each state on
            // the same code as cbLand, where 2 is added.
            int ridx = cbLandOrt.SelectedIndex + 1;

            int orgaClass = OrgaKlartextToNr(org);
            // For example, Polizei (1) with Bund (index 0, plus 1 gives 1) gives "11.xml" in the
            // Orte subfolder.
            string filename = String.Format( "{0}{1}.xml", orgaClass.ToString(), LandNrToKlartext(ridx));
            string filepath = Path.Combine(Globals.GetUserDataPath(), "Orte\\" + filename);
            DgvDialog dia = new DgvDialog(title, filepath, new string[] {"Nummer", "Bezeichnung"}, "01");
            dia.ShowDialog();
        }

        /// <summary>
        /// Starts with the GpsRaster defaults. SetGpsRaster overrides any offset whose stored value
        /// is positive.
        /// </summary>
        private FahrzeugGps.GpsRaster _raster = new FahrzeugGps.GpsRaster();

        private void btnRaster_Click(object sender, EventArgs e)
        {
            // The dialog gets the current raster as its starting point. Cancel keeps the current
            // one.
            FahrzeugGps.OffsetDlg dia = new FahrzeugGps.OffsetDlg(_raster);
            if (DialogResult.OK == dia.ShowDialog())
            {
                // The dialog's raster replaces the current one, and its offsets are written back
                // to the config so that SetGpsRaster finds them next time.
                _raster = dia.Raster;
                // These keys are set on xconfig directly and are written when the next OnApply
                // commits the config.
                xconfig.Settings["GpsRaster"]["L1"].intValue = (int)_raster.OffsetLaenge1;
                xconfig.Settings["GpsRaster"]["L2"].intValue = (int)_raster.OffsetLaenge2;
                xconfig.Settings["GpsRaster"]["B1"].intValue = (int)_raster.OffsetBreite1;
                xconfig.Settings["GpsRaster"]["B2"].intValue = (int)_raster.OffsetBreite2;
            }
        }

        private void btnOrgaFestlegen_Click(object sender, EventArgs e)
        {
            string title =  "Organisationen festlegen";
            // Single organisation table with abbreviation and name columns in the user data path.
            string filepath = Path.Combine(Globals.GetUserDataPath(), "orgas.xml");
            DgvDialog dia = new DgvDialog(title, filepath, new string[] { "Kürzel", "Name" }, "1");
                dia.ShowDialog();
        }

        /// <summary>
        /// Both exit options go through CheckExitSaveStatus, so either click updates the other box.
        /// </summary>
        private void checkDontAskForSaving_CheckedChanged(object sender, EventArgs e)
        {
            CheckExitSaveStatus();
        }

        private void checkSaveNeverOnExit_CheckedChanged(object sender, EventArgs e)
        {
            CheckExitSaveStatus();
        }

        /// <summary>
        /// Keeps the two exit options mutually exclusive. Whichever box is checked disables and
        /// clears the other. If both are loaded as checked, checkDontAskForSaving wins, because it
        /// is evaluated first.
        /// </summary>
        private void CheckExitSaveStatus()
        {
            if (checkDontAskForSaving.Checked)
            {
                // Setting Checked here fires checkSaveNeverOnExit_CheckedChanged, which calls back
                // into this method. That nested call finds checkSaveNeverOnExit unchecked and ends
                // without changing anything further.
                checkSaveNeverOnExit.Checked = false;
                checkSaveNeverOnExit.Enabled = false;
            }
            else
                checkSaveNeverOnExit.Enabled = true;

            // When the first block has just cleared checkSaveNeverOnExit, this branch re-enables
            // checkDontAskForSaving. Checking both at once is therefore never left standing.
            if (checkSaveNeverOnExit.Checked)
            {
                // Fires checkDontAskForSaving_CheckedChanged, which re-enters this method. The
                // nested call finds both boxes unchecked and only sets enabled states.
                checkDontAskForSaving.Checked = false;
                checkDontAskForSaving.Enabled = false;
            }
            else
                checkDontAskForSaving.Enabled = true;
        }

        private void btnLogLevel_Click(object sender, EventArgs e)
        {
            // LogLevel.exe is expected in the program folder, not in the user data folder.
            string loglevelfile = Path.Combine(Globals.GetAppDir(), "LogLevel.exe");
            try
            {
                 // A missing or unstartable LogLevel.exe raises Win32Exception, which is
                 // swallowed, so the button then does nothing.
                 Process.Start(new ProcessStartInfo { FileName = loglevelfile } );
            } catch (System.ComponentModel.Win32Exception) {}
        }

        private void btnShowLog_Click(object sender, EventArgs e)
        {
            // The log file is looked for in the user data path.
            string logfilepath = Path.Combine(Globals.GetUserDataPath(), "radiooperator.log");

            // Checked first so that Notepad is not opened on a file that does not exist.
            if (File.Exists(logfilepath))
            {
                Process.Start(new ProcessStartInfo { FileName = "notepad.exe", Arguments = logfilepath } );
            }
            else
            {
                MessageBox.Show("Keine Logdatei vorhanden");
            }
        }

        /// <summary>
        /// Shared by all three collect check boxes. It re-evaluates all three regardless of which
        /// one sent the event.
        /// </summary>
        private void checkCollect_CheckedChanged(object sender, EventArgs e)
        {
            // Without collection the filter makes no sense, so it is unchecked as well as
            // disabled. Unchecking it in turn disables its text box through its own handler.
            if (!checkCollectFMS.Checked)
            {
                checkFmsCollectFilter.Enabled = false;
                // Unchecking fires the filter's own handler, which disables the matching pattern
                // box. A stored pattern stays in the box and is saved.
                checkFmsCollectFilter.Checked = false;
            }
            else
            {
                checkFmsCollectFilter.Enabled = true;
            }

            if (!checkCollectZVEI.Checked)
            {
                checkZveiCollectFilter.Enabled = false;
                checkZveiCollectFilter.Checked = false;
            }
            else
            {
                checkZveiCollectFilter.Enabled = true;
            }

            if (!checkCollectPOC.Checked)
            {
                checkPocCollectFilter.Enabled = false;
                checkPocCollectFilter.Checked = false;
            }
            else
            {
                checkPocCollectFilter.Enabled = true;
            }

            // The warning is considered whenever at least one collect box is on, including when
            // another box is just being turned off.
            if ( checkCollectFMS.Checked || checkCollectZVEI.Checked || checkCollectPOC.Checked )
            {
                // Warns only once per page instance, and only for a change the user makes, never
                // for values loaded in OnInit.
                if (_warningCollectShown == false && _init == false)
                {
                    MessageBox.Show("Wenn sehr viele Daten gesammelt werden kann das zu langen Ladezeiten beim Start des Radio Operator führen.", "Warnung", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    _warningCollectShown = true;
                }
            }
        }

        private void btnManageMailadresses_Click(object sender, EventArgs e)
        {
            // Mail addresses are edited in Contacts/mail.xml, with a sample address passed as the
            // empty token.
            ShowManageContactsDialog("Mailadresse", "mail.xml", "Adresse", "name@mail.example");
        }

        /// <summary>
        /// Rewrites the recipients of every Mail action in r, using changes as a map from old to
        /// new values.
        /// </summary>
        private static void UpdateProp(Rule r, Dictionary<string, string> changes)
        {
            foreach (var action in r.Actions)
            {
                if (action.Settings is Mail)
                {
                    Mail mail = (action.Settings as Mail);
                    for (int a = 0; a < mail.To.Count; a++)
                    {
                        // Compares the address without braces but replaces only that inner part,
                        // so any braces around it stay in place.
                        string temp = mail.To[a].CutBraces();
                        if (changes.ContainsKey(temp))
                        {
                            // Replace swaps every occurrence of the old value inside the entry.
                            // For example, with old mapped to new, "{old}" becomes "{new}".
                            mail.To[a] = mail.To[a].Replace(temp, changes[temp]);
                        }
                    }
                    action.Settings = mail;
                }
            }
        }

        /// <summary>
        /// Applies the same recipient rewrite as the Rule overload to the Mail actions of a
        /// ZveiRule.
        /// </summary>
        private static void UpdateProp(ref ZveiRule r, Dictionary<string, string> changes)
        {
            foreach (var action in r.Actions)
            {
                if (action.Settings is Mail)
                {
                    Mail mail = (action.Settings as Mail);
                    for (int a = 0; a < mail.To.Count; a++)
                    {
                        string temp = mail.To[a].CutBraces();
                        if (changes.ContainsKey(temp))
                        {
                            mail.To[a] = mail.To[a].Replace(temp, changes[temp]);
                        }
                    }
                    action.Settings = mail;
                }
            }
        }

        private void btnManageCellphoneNumbers_Click(object sender, EventArgs e)
        {
            // Cell phone numbers, Prowl keys and Android keys each get their own file in the
            // Contacts folder, all with the empty token "0".
            ShowManageContactsDialog("Handynummern", "cellphones.xml", "Nummer", "0");
        }

        private void btnManageProwlKeys_Click(object sender, EventArgs e)
        {
            ShowManageContactsDialog("Prowl Api Keys", "prowl.xml", "Key", "0");
        }

        private void btnMadnageAndroidKeys_Click(object sender, EventArgs e)
        {
            ShowManageContactsDialog("Android Api Keys", "android.xml", "Key", "0");
        }

        /// <summary>
        /// Creates the Contacts folder on demand, so the dialog can save its file there.
        /// </summary>
        private static string GetPathForContactsFile(string file)
        {
            // Contacts is a subfolder of the user data path, separate from Status, Typen and Orte.
            string fileDir = Path.Combine(Operator.Globals.GetUserDataPath(), "Contacts\\");
            if (!Directory.Exists(fileDir))
            {
                Directory.CreateDirectory(fileDir);
            }
            return Path.Combine(fileDir, file);
        }

        private Dictionary<string, string> ShowManageContactsDialog(string title, string file, 
            string entry, string emptyToken = "0")
        {
            Dictionary<string, string> oldnew = new Dictionary<string, string>();
            
            // Ensures the Contacts folder exists before DgvDialog gets the path.
            string filepath = GetPathForContactsFile(file);
            // Second column is always "Name". The first column header comes from the caller, for
            // example "Adresse" or "Key".
            DgvDialog dia = new DgvDialog(title, filepath, new string[] { entry, "Name" }, emptyToken);
            dia.ShowDialog();

            return oldnew;
        }

        private void checkSek_CheckedChanged_1(object sender, EventArgs e)
        {
            // The same state is set in OnSetActive for the case where checkSek loads as unchecked
            // and this handler never fires.
            nrAfterSek.Enabled = checkSek.Checked;
        }

        /// <summary>
        /// Only marks invalid input with the error icon. e.Cancel is never set, so focus can still
        /// leave the box.
        /// </summary>
        private void ValidatingFilter(object sender, CancelEventArgs e)
        {
            // Shared by the FMS, ZVEI and POCSAG filter boxes. The sender decides which box gets
            // the icon.
            if (sender is TextBox)
            {
                string val = ((TextBox)sender).Text;
                if (IsValidRegex(val))
                {
                    ((TextBox)sender).Text = val;
                    // An empty message clears the error icon from that box.
                    errorProvider1.SetError((TextBox)sender, "");
                }
                else
                {
                    errorProvider1.SetError((TextBox)sender, "Kein gültiger Ausdruck!");
                }
            }
        }

        /// <summary>
        /// An empty pattern counts as valid, which means no filter. The wildcards * and ? are
        /// turned into "." before the pattern is compiled. So input such as "12*" is checked as the
        /// regex "12.", and a lone "*" cannot fail as a quantifier with nothing before it.
        /// </summary>
        private static bool IsValidRegex(string pattern)
        {
            if (string.IsNullOrEmpty(pattern)) return true;

            // replace wilcards with valid regex
            pattern = pattern.Replace('*', '.').Replace('?', '.');

            try
            {
                // Matching against an empty string is only a way to compile the pattern. An
                // invalid pattern throws ArgumentException.
                Regex.Match("", pattern);
            }
            catch (ArgumentException)
            {
                // Parse errors in Regex surface as ArgumentException, so a pattern that does not
                // compile is reported as invalid here.
                return false;
            }

            // Only the wildcard-replaced copy is compiled. The text box and the config keep the
            // original wildcards.
            return true;
        }

        private void checkFmsCollectFilter_CheckedChanged(object sender, EventArgs e)
        {
            // Only reached while the matching collect box is on, because
            // checkCollect_CheckedChanged disables and unchecks the filter box otherwise.
            txtFmsCollectFilter.Enabled = checkFmsCollectFilter.Checked;
        }

        private void checkZveiCollectFilter_CheckedChanged(object sender, EventArgs e)
        {
            txtZveiCollectFilter.Enabled = checkZveiCollectFilter.Checked;
        }

        private void checkPocCollectFilter_CheckedChanged(object sender, EventArgs e)
        {
            txtPocCollectFilter.Enabled = checkPocCollectFilter.Checked;
        }

        private void btnAddTextRic_Click(object sender, EventArgs e)
        {
            // Null until the first dialog returns. The loop always assigns it before it is read.
            InputBoxSample.InputBoxResult result = null;
            // Asks again while the answer is empty. Cancel leaves without adding anything.
            do
            {
                // Places the input box near the centre of this page, using the page's own Location
                // and size.
                result = InputBoxSample.InputBox.Show("TextRic: ", "Adresse der TextRic", "0000000", null, Location.X + Width / 2 - 30, Location.Y + Height / 2 - 10);
                if (!result.OK)
                    return;
            } while (string.IsNullOrEmpty(result.Text));
            // Any non-empty text is accepted, without a check for digits or duplicates.
            lbExpressAlarmTextRics.Items.Add(result.Text);
        }

        private void btnDelTextRic_Click(object sender, EventArgs e)
        {
            DelSelectedItems();
        }

        private void lbExpressAlarmTextRics_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete removes the selected entries, as the minus button does.
            if (e.KeyCode == Keys.Delete)
            {
                DelSelectedItems();
                // Marks the key as handled so the list box does no further processing of Delete.
                e.Handled = true;
            }
        }

        /// <summary>
        /// The list box keeps the default SelectionMode One, so at most one entry is selected and
        /// the loop usually runs once.
        /// </summary>
        private void DelSelectedItems()
        {
            // Removes one selected entry per pass until none are selected. Remove drops the first
            // entry equal to the selected text, so duplicate RICs are removed one at a time.
            while (lbExpressAlarmTextRics.SelectedItems.Count > 0)
                lbExpressAlarmTextRics.Items.Remove(lbExpressAlarmTextRics.SelectedItem);
        }

        private void btnTetraStatus_Click(object sender, EventArgs e)
        {
            {
                // The Tetra status table sits in the Status folder next to the organisation and
                // direction files, under a fixed name.
                string filepath = Path.Combine(Globals.GetUserDataPath(), "Status\\tetra.xml");
                DgvDialog dia = new DgvDialog("Statusbelegung für Tetra", filepath, new string[] { "Nummer", "Klartext" }, "0");
                dia.ShowDialog();
            }
        }

        private void tabControl1_Selected(object sender, TabControlEventArgs e)
        {
            // The tab is identified by its caption, so renaming the Tetra tab page would stop this
            // message from appearing.
            if (e.TabPage.Text == "Tetra" && !Globals.IsProVersion())
            {
                // The Selected event comes after the switch, so the tab stays shown with its
                // disabled controls after the message.
                MessageBox.Show("Das Tetra-Tab steht nur in der Pro-Version zur Verfügung.");
            }
        }
    }
}
