namespace Demo
{
    partial class PageWeb
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;



        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.checkFahrzeugTabs = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkAcceptAllCerts = new System.Windows.Forms.CheckBox();
            this.checkSSL = new System.Windows.Forms.CheckBox();
            this.btnTestLogin = new System.Windows.Forms.Button();
            this.btnGetAccount = new System.Windows.Forms.Button();
            this.gbTansferWhat = new System.Windows.Forms.GroupBox();
            this.lvLists = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.rbLists = new System.Windows.Forms.RadioButton();
            this.rbGeneral = new System.Windows.Forms.RadioButton();
            this.checkTransferPoc = new System.Windows.Forms.CheckBox();
            this.checkTransferZVEI = new System.Windows.Forms.CheckBox();
            this.checkTransferFms = new System.Windows.Forms.CheckBox();
            this.lblPass = new System.Windows.Forms.Label();
            this.lblUser = new System.Windows.Forms.Label();
            this.txtPass = new System.Windows.Forms.TextBox();
            this.txtUser = new System.Windows.Forms.TextBox();
            this.lblUrl = new System.Windows.Forms.Label();
            this.txtUrl = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.checkActivateTransfer = new System.Windows.Forms.CheckBox();
            this.checkTransferTetra = new System.Windows.Forms.CheckBox();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gbTansferWhat.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.checkFahrzeugTabs);
            this.groupBox2.Controls.Add(this.groupBox1);
            this.groupBox2.Controls.Add(this.btnTestLogin);
            this.groupBox2.Controls.Add(this.btnGetAccount);
            this.groupBox2.Controls.Add(this.gbTansferWhat);
            this.groupBox2.Controls.Add(this.lblPass);
            this.groupBox2.Controls.Add(this.lblUser);
            this.groupBox2.Controls.Add(this.txtPass);
            this.groupBox2.Controls.Add(this.txtUser);
            this.groupBox2.Controls.Add(this.lblUrl);
            this.groupBox2.Controls.Add(this.txtUrl);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.linkLabel1);
            this.groupBox2.Controls.Add(this.checkActivateTransfer);
            this.groupBox2.Location = new System.Drawing.Point(14, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(728, 507);
            this.groupBox2.TabIndex = 14;
            this.groupBox2.TabStop = false;
            // 
            // checkFahrzeugTabs
            // 
            this.checkFahrzeugTabs.AutoSize = true;
            this.checkFahrzeugTabs.Location = new System.Drawing.Point(390, 241);
            this.checkFahrzeugTabs.Name = "checkFahrzeugTabs";
            this.checkFahrzeugTabs.Size = new System.Drawing.Size(144, 17);
            this.checkFahrzeugTabs.TabIndex = 13;
            this.checkFahrzeugTabs.Text = "Fahrzeugtabs übertragen";
            this.checkFahrzeugTabs.UseVisualStyleBackColor = true;
            this.checkFahrzeugTabs.CheckedChanged += new System.EventHandler(this.checkFahrzeugTabs_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkAcceptAllCerts);
            this.groupBox1.Controls.Add(this.checkSSL);
            this.groupBox1.Location = new System.Drawing.Point(368, 153);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(345, 73);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Sicherheit";
            // 
            // checkAcceptAllCerts
            // 
            this.checkAcceptAllCerts.AutoSize = true;
            this.checkAcceptAllCerts.Location = new System.Drawing.Point(22, 42);
            this.checkAcceptAllCerts.Name = "checkAcceptAllCerts";
            this.checkAcceptAllCerts.Size = new System.Drawing.Size(239, 17);
            this.checkAcceptAllCerts.TabIndex = 14;
            this.checkAcceptAllCerts.Text = "Alle Zertifikate akzeptieren (Sicherheitsrisiko!)";
            this.checkAcceptAllCerts.UseVisualStyleBackColor = true;
            // 
            // checkSSL
            // 
            this.checkSSL.AutoSize = true;
            this.checkSSL.Location = new System.Drawing.Point(22, 19);
            this.checkSSL.Name = "checkSSL";
            this.checkSSL.Size = new System.Drawing.Size(312, 17);
            this.checkSSL.TabIndex = 13;
            this.checkSSL.Text = "Verschlüsselte Übertragung (Performance Einbußen möglich)";
            this.checkSSL.UseVisualStyleBackColor = true;
            this.checkSSL.CheckedChanged += new System.EventHandler(this.checkSSL_CheckedChanged);
            // 
            // btnTestLogin
            // 
            this.btnTestLogin.Location = new System.Drawing.Point(239, 109);
            this.btnTestLogin.Name = "btnTestLogin";
            this.btnTestLogin.Size = new System.Drawing.Size(123, 23);
            this.btnTestLogin.TabIndex = 11;
            this.btnTestLogin.Text = "Login testen";
            this.btnTestLogin.UseVisualStyleBackColor = true;
            this.btnTestLogin.Click += new System.EventHandler(this.btnTestLogin_Click);
            // 
            // btnGetAccount
            // 
            this.btnGetAccount.Location = new System.Drawing.Point(239, 83);
            this.btnGetAccount.Name = "btnGetAccount";
            this.btnGetAccount.Size = new System.Drawing.Size(123, 23);
            this.btnGetAccount.TabIndex = 10;
            this.btnGetAccount.Text = "Account registrieren";
            this.btnGetAccount.UseVisualStyleBackColor = true;
            this.btnGetAccount.Click += new System.EventHandler(this.btnGetAccount_Click);
            // 
            // gbTansferWhat
            // 
            this.gbTansferWhat.Controls.Add(this.checkTransferTetra);
            this.gbTansferWhat.Controls.Add(this.lvLists);
            this.gbTansferWhat.Controls.Add(this.rbLists);
            this.gbTansferWhat.Controls.Add(this.rbGeneral);
            this.gbTansferWhat.Controls.Add(this.checkTransferPoc);
            this.gbTansferWhat.Controls.Add(this.checkTransferZVEI);
            this.gbTansferWhat.Controls.Add(this.checkTransferFms);
            this.gbTansferWhat.Location = new System.Drawing.Point(17, 153);
            this.gbTansferWhat.Name = "gbTansferWhat";
            this.gbTansferWhat.Size = new System.Drawing.Size(345, 348);
            this.gbTansferWhat.TabIndex = 9;
            this.gbTansferWhat.TabStop = false;
            this.gbTansferWhat.Text = "Übertragung von";
            // 
            // lvLists
            // 
            this.lvLists.CheckBoxes = true;
            this.lvLists.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.lvLists.FullRowSelect = true;
            this.lvLists.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvLists.Location = new System.Drawing.Point(22, 168);
            this.lvLists.Name = "lvLists";
            this.lvLists.Size = new System.Drawing.Size(302, 161);
            this.lvLists.TabIndex = 5;
            this.lvLists.UseCompatibleStateImageBehavior = false;
            this.lvLists.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Listenname";
            this.columnHeader1.Width = 298;
            // 
            // rbLists
            // 
            this.rbLists.AutoSize = true;
            this.rbLists.Location = new System.Drawing.Point(6, 145);
            this.rbLists.Name = "rbLists";
            this.rbLists.Size = new System.Drawing.Size(107, 17);
            this.rbLists.TabIndex = 4;
            this.rbLists.TabStop = true;
            this.rbLists.Text = "Listen auswählen";
            this.rbLists.UseVisualStyleBackColor = true;
            this.rbLists.CheckedChanged += new System.EventHandler(this.rbGeneral_CheckedChanged);
            // 
            // rbGeneral
            // 
            this.rbGeneral.AutoSize = true;
            this.rbGeneral.Location = new System.Drawing.Point(6, 19);
            this.rbGeneral.Name = "rbGeneral";
            this.rbGeneral.Size = new System.Drawing.Size(64, 17);
            this.rbGeneral.TabIndex = 3;
            this.rbGeneral.TabStop = true;
            this.rbGeneral.Text = "Generell";
            this.rbGeneral.UseVisualStyleBackColor = true;
            this.rbGeneral.CheckedChanged += new System.EventHandler(this.rbGeneral_CheckedChanged);
            // 
            // checkTransferPoc
            // 
            this.checkTransferPoc.AutoSize = true;
            this.checkTransferPoc.Checked = true;
            this.checkTransferPoc.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkTransferPoc.Location = new System.Drawing.Point(22, 88);
            this.checkTransferPoc.Name = "checkTransferPoc";
            this.checkTransferPoc.Size = new System.Drawing.Size(62, 17);
            this.checkTransferPoc.TabIndex = 2;
            this.checkTransferPoc.Text = "Pocsag";
            this.checkTransferPoc.UseVisualStyleBackColor = true;
            // 
            // checkTransferZVEI
            // 
            this.checkTransferZVEI.AutoSize = true;
            this.checkTransferZVEI.Checked = true;
            this.checkTransferZVEI.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkTransferZVEI.Location = new System.Drawing.Point(22, 65);
            this.checkTransferZVEI.Name = "checkTransferZVEI";
            this.checkTransferZVEI.Size = new System.Drawing.Size(50, 17);
            this.checkTransferZVEI.TabIndex = 1;
            this.checkTransferZVEI.Text = "ZVEI";
            this.checkTransferZVEI.UseVisualStyleBackColor = true;
            // 
            // checkTransferFms
            // 
            this.checkTransferFms.AutoSize = true;
            this.checkTransferFms.Checked = true;
            this.checkTransferFms.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkTransferFms.Location = new System.Drawing.Point(22, 42);
            this.checkTransferFms.Name = "checkTransferFms";
            this.checkTransferFms.Size = new System.Drawing.Size(48, 17);
            this.checkTransferFms.TabIndex = 0;
            this.checkTransferFms.Text = "FMS";
            this.checkTransferFms.UseVisualStyleBackColor = true;
            // 
            // lblPass
            // 
            this.lblPass.AutoSize = true;
            this.lblPass.Location = new System.Drawing.Point(14, 114);
            this.lblPass.Name = "lblPass";
            this.lblPass.Size = new System.Drawing.Size(53, 13);
            this.lblPass.TabIndex = 8;
            this.lblPass.Text = "Passwort:";
            // 
            // lblUser
            // 
            this.lblUser.AutoSize = true;
            this.lblUser.Location = new System.Drawing.Point(14, 88);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(52, 13);
            this.lblUser.TabIndex = 7;
            this.lblUser.Text = "Benutzer:";
            // 
            // txtPass
            // 
            this.txtPass.Location = new System.Drawing.Point(72, 111);
            this.txtPass.Name = "txtPass";
            this.txtPass.Size = new System.Drawing.Size(153, 20);
            this.txtPass.TabIndex = 6;
            this.txtPass.UseSystemPasswordChar = true;
            // 
            // txtUser
            // 
            this.txtUser.Location = new System.Drawing.Point(72, 85);
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new System.Drawing.Size(153, 20);
            this.txtUser.TabIndex = 5;
            // 
            // lblUrl
            // 
            this.lblUrl.AutoSize = true;
            this.lblUrl.Location = new System.Drawing.Point(14, 62);
            this.lblUrl.Name = "lblUrl";
            this.lblUrl.Size = new System.Drawing.Size(32, 13);
            this.lblUrl.TabIndex = 4;
            this.lblUrl.Text = "URL:";
            // 
            // txtUrl
            // 
            this.txtUrl.Enabled = false;
            this.txtUrl.Location = new System.Drawing.Point(72, 59);
            this.txtUrl.Name = "txtUrl";
            this.txtUrl.Size = new System.Drawing.Size(153, 20);
            this.txtUrl.TabIndex = 3;
            this.txtUrl.Text = "http://web.alarm-portal.example";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(236, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "aktivieren";
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(125, 21);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(105, 13);
            this.linkLabel1.TabIndex = 1;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Radio Operator Web";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // checkActivateTransfer
            // 
            this.checkActivateTransfer.AutoSize = true;
            this.checkActivateTransfer.Location = new System.Drawing.Point(17, 19);
            this.checkActivateTransfer.Name = "checkActivateTransfer";
            this.checkActivateTransfer.Size = new System.Drawing.Size(107, 17);
            this.checkActivateTransfer.TabIndex = 0;
            this.checkActivateTransfer.Text = "Übertragung zum";
            this.checkActivateTransfer.UseVisualStyleBackColor = true;
            this.checkActivateTransfer.CheckedChanged += new System.EventHandler(this.checkActivateTransfer_CheckedChanged);
            // 
            // checkTransferTetra
            // 
            this.checkTransferTetra.AutoSize = true;
            this.checkTransferTetra.Checked = true;
            this.checkTransferTetra.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkTransferTetra.Location = new System.Drawing.Point(22, 111);
            this.checkTransferTetra.Name = "checkTransferTetra";
            this.checkTransferTetra.Size = new System.Drawing.Size(51, 17);
            this.checkTransferTetra.TabIndex = 6;
            this.checkTransferTetra.Text = "Tetra";
            this.checkTransferTetra.UseVisualStyleBackColor = true;
            // 
            // PageWeb
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Name = "PageWeb";
            this.Size = new System.Drawing.Size(757, 527);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbTansferWhat.ResumeLayout(false);
            this.gbTansferWhat.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.CheckBox checkActivateTransfer;
        private System.Windows.Forms.Label lblUrl;
        private System.Windows.Forms.TextBox txtUrl;
        private System.Windows.Forms.TextBox txtPass;
        private System.Windows.Forms.TextBox txtUser;
        private System.Windows.Forms.Label lblPass;
        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.GroupBox gbTansferWhat;
        private System.Windows.Forms.CheckBox checkTransferPoc;
        private System.Windows.Forms.CheckBox checkTransferZVEI;
        private System.Windows.Forms.CheckBox checkTransferFms;
        private System.Windows.Forms.Button btnGetAccount;
        private System.Windows.Forms.Button btnTestLogin;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkAcceptAllCerts;
        private System.Windows.Forms.CheckBox checkSSL;
        private System.Windows.Forms.RadioButton rbGeneral;
        private System.Windows.Forms.RadioButton rbLists;
        private System.Windows.Forms.ListView lvLists;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.CheckBox checkFahrzeugTabs;
        private System.Windows.Forms.CheckBox checkTransferTetra;
    }
}
