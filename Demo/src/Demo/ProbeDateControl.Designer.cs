namespace Demo
{
    partial class ProbeDateControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.nrDayOfMonth2 = new System.Windows.Forms.NumericUpDown();
            this.lblComma = new System.Windows.Forms.Label();
            this.cbMonth = new System.Windows.Forms.ComboBox();
            this.lblUnit = new System.Windows.Forms.Label();
            this.lblAll = new System.Windows.Forms.Label();
            this.txtRepeat = new System.Windows.Forms.TextBox();
            this.nrDayOfMonth = new System.Windows.Forms.NumericUpDown();
            this.rbCertainDayOfMonth = new System.Windows.Forms.RadioButton();
            this.rbLastOfMonth = new System.Windows.Forms.RadioButton();
            this.rbFirstOfMonth = new System.Windows.Forms.RadioButton();
            this.checkSaturday = new System.Windows.Forms.CheckBox();
            this.checkSunday = new System.Windows.Forms.CheckBox();
            this.checkThursday = new System.Windows.Forms.CheckBox();
            this.checkFriday = new System.Windows.Forms.CheckBox();
            this.checkWednesday = new System.Windows.Forms.CheckBox();
            this.checkTuesday = new System.Windows.Forms.CheckBox();
            this.checkMonday = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnYearly = new System.Windows.Forms.RadioButton();
            this.btnMonthly = new System.Windows.Forms.RadioButton();
            this.btnWeekly = new System.Windows.Forms.RadioButton();
            this.btnDaily = new System.Windows.Forms.RadioButton();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.dtpEndTime = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.lblStartTime = new System.Windows.Forms.Label();
            this.dtpStartTime = new System.Windows.Forms.DateTimePicker();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorProvider2 = new System.Windows.Forms.ErrorProvider(this.components);
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nrDayOfMonth2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrDayOfMonth)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider2)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.nrDayOfMonth2);
            this.groupBox1.Controls.Add(this.lblComma);
            this.groupBox1.Controls.Add(this.cbMonth);
            this.groupBox1.Controls.Add(this.lblUnit);
            this.groupBox1.Controls.Add(this.lblAll);
            this.groupBox1.Controls.Add(this.txtRepeat);
            this.groupBox1.Controls.Add(this.nrDayOfMonth);
            this.groupBox1.Controls.Add(this.rbCertainDayOfMonth);
            this.groupBox1.Controls.Add(this.rbLastOfMonth);
            this.groupBox1.Controls.Add(this.rbFirstOfMonth);
            this.groupBox1.Controls.Add(this.checkSaturday);
            this.groupBox1.Controls.Add(this.checkSunday);
            this.groupBox1.Controls.Add(this.checkThursday);
            this.groupBox1.Controls.Add(this.checkFriday);
            this.groupBox1.Controls.Add(this.checkWednesday);
            this.groupBox1.Controls.Add(this.checkTuesday);
            this.groupBox1.Controls.Add(this.checkMonday);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Location = new System.Drawing.Point(9, 39);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(696, 131);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // nrDayOfMonth2
            // 
            this.nrDayOfMonth2.Location = new System.Drawing.Point(274, 24);
            this.nrDayOfMonth2.Maximum = new decimal(new int[] {
            31,
            0,
            0,
            0});
            this.nrDayOfMonth2.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nrDayOfMonth2.Name = "nrDayOfMonth2";
            this.nrDayOfMonth2.Size = new System.Drawing.Size(40, 20);
            this.nrDayOfMonth2.TabIndex = 22;
            this.nrDayOfMonth2.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblComma
            // 
            this.lblComma.AutoSize = true;
            this.lblComma.Location = new System.Drawing.Point(398, 29);
            this.lblComma.Name = "lblComma";
            this.lblComma.Size = new System.Drawing.Size(10, 13);
            this.lblComma.TabIndex = 21;
            this.lblComma.Text = ",";
            this.lblComma.Visible = false;
            // 
            // cbMonth
            // 
            this.cbMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMonth.FormattingEnabled = true;
            this.cbMonth.Items.AddRange(new object[] {
            "Januar",
            "Februar",
            "März",
            "April",
            "Mai",
            "Juni",
            "Juli",
            "August",
            "September",
            "Oktober",
            "November",
            "Dezember"});
            this.cbMonth.Location = new System.Drawing.Point(320, 24);
            this.cbMonth.Name = "cbMonth";
            this.cbMonth.Size = new System.Drawing.Size(75, 21);
            this.cbMonth.TabIndex = 20;
            this.cbMonth.SelectedIndexChanged += new System.EventHandler(this.cbMonth_SelectedIndexChanged);
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new System.Drawing.Point(246, 27);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(68, 13);
            this.lblUnit.TabIndex = 17;
            this.lblUnit.Text = "Wochen, am";
            // 
            // lblAll
            // 
            this.lblAll.AutoSize = true;
            this.lblAll.Location = new System.Drawing.Point(162, 27);
            this.lblAll.Name = "lblAll";
            this.lblAll.Size = new System.Drawing.Size(24, 13);
            this.lblAll.TabIndex = 16;
            this.lblAll.Text = "Alle";
            this.lblAll.Visible = false;
            // 
            // txtRepeat
            // 
            this.txtRepeat.Location = new System.Drawing.Point(192, 24);
            this.txtRepeat.Name = "txtRepeat";
            this.txtRepeat.Size = new System.Drawing.Size(31, 20);
            this.txtRepeat.TabIndex = 15;
            this.txtRepeat.Visible = false;
            this.txtRepeat.Validating += new System.ComponentModel.CancelEventHandler(this.txtRepeat_Validating);
            // 
            // nrDayOfMonth
            // 
            this.nrDayOfMonth.Location = new System.Drawing.Point(307, 94);
            this.nrDayOfMonth.Maximum = new decimal(new int[] {
            31,
            0,
            0,
            0});
            this.nrDayOfMonth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nrDayOfMonth.Name = "nrDayOfMonth";
            this.nrDayOfMonth.Size = new System.Drawing.Size(40, 20);
            this.nrDayOfMonth.TabIndex = 14;
            this.nrDayOfMonth.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // rbCertainDayOfMonth
            // 
            this.rbCertainDayOfMonth.AutoSize = true;
            this.rbCertainDayOfMonth.Location = new System.Drawing.Point(165, 96);
            this.rbCertainDayOfMonth.Name = "rbCertainDayOfMonth";
            this.rbCertainDayOfMonth.Size = new System.Drawing.Size(143, 17);
            this.rbCertainDayOfMonth.TabIndex = 13;
            this.rbCertainDayOfMonth.TabStop = true;
            this.rbCertainDayOfMonth.Text = "Bestimmten des Monats: ";
            this.rbCertainDayOfMonth.UseVisualStyleBackColor = true;
            this.rbCertainDayOfMonth.CheckedChanged += new System.EventHandler(this.rbCertainDayOfMonth_CheckedChanged);
            // 
            // rbLastOfMonth
            // 
            this.rbLastOfMonth.AutoSize = true;
            this.rbLastOfMonth.Location = new System.Drawing.Point(165, 73);
            this.rbLastOfMonth.Name = "rbLastOfMonth";
            this.rbLastOfMonth.Size = new System.Drawing.Size(118, 17);
            this.rbLastOfMonth.TabIndex = 12;
            this.rbLastOfMonth.TabStop = true;
            this.rbLastOfMonth.Text = "Letzten des Monats";
            this.rbLastOfMonth.UseVisualStyleBackColor = true;
            // 
            // rbFirstOfMonth
            // 
            this.rbFirstOfMonth.AutoSize = true;
            this.rbFirstOfMonth.Location = new System.Drawing.Point(165, 50);
            this.rbFirstOfMonth.Name = "rbFirstOfMonth";
            this.rbFirstOfMonth.Size = new System.Drawing.Size(113, 17);
            this.rbFirstOfMonth.TabIndex = 11;
            this.rbFirstOfMonth.TabStop = true;
            this.rbFirstOfMonth.Text = "Ersten des Monats";
            this.rbFirstOfMonth.UseVisualStyleBackColor = true;
            // 
            // checkSaturday
            // 
            this.checkSaturday.AutoSize = true;
            this.checkSaturday.Location = new System.Drawing.Point(234, 75);
            this.checkSaturday.Name = "checkSaturday";
            this.checkSaturday.Size = new System.Drawing.Size(67, 17);
            this.checkSaturday.TabIndex = 10;
            this.checkSaturday.Text = "Samstag";
            this.checkSaturday.UseVisualStyleBackColor = true;
            // 
            // checkSunday
            // 
            this.checkSunday.AutoSize = true;
            this.checkSunday.Location = new System.Drawing.Point(307, 75);
            this.checkSunday.Name = "checkSunday";
            this.checkSunday.Size = new System.Drawing.Size(66, 17);
            this.checkSunday.TabIndex = 9;
            this.checkSunday.Text = "Sonntag";
            this.checkSunday.UseVisualStyleBackColor = true;
            // 
            // checkThursday
            // 
            this.checkThursday.AutoSize = true;
            this.checkThursday.Location = new System.Drawing.Point(382, 51);
            this.checkThursday.Name = "checkThursday";
            this.checkThursday.Size = new System.Drawing.Size(81, 17);
            this.checkThursday.TabIndex = 8;
            this.checkThursday.Text = "Donnerstag";
            this.checkThursday.UseVisualStyleBackColor = true;
            // 
            // checkFriday
            // 
            this.checkFriday.AutoSize = true;
            this.checkFriday.Location = new System.Drawing.Point(165, 75);
            this.checkFriday.Name = "checkFriday";
            this.checkFriday.Size = new System.Drawing.Size(58, 17);
            this.checkFriday.TabIndex = 7;
            this.checkFriday.Text = "Freitag";
            this.checkFriday.UseVisualStyleBackColor = true;
            // 
            // checkWednesday
            // 
            this.checkWednesday.AutoSize = true;
            this.checkWednesday.Location = new System.Drawing.Point(307, 51);
            this.checkWednesday.Name = "checkWednesday";
            this.checkWednesday.Size = new System.Drawing.Size(69, 17);
            this.checkWednesday.TabIndex = 6;
            this.checkWednesday.Text = "Mittwoch";
            this.checkWednesday.UseVisualStyleBackColor = true;
            // 
            // checkTuesday
            // 
            this.checkTuesday.AutoSize = true;
            this.checkTuesday.Location = new System.Drawing.Point(233, 51);
            this.checkTuesday.Name = "checkTuesday";
            this.checkTuesday.Size = new System.Drawing.Size(68, 17);
            this.checkTuesday.TabIndex = 5;
            this.checkTuesday.Text = "Dienstag";
            this.checkTuesday.UseVisualStyleBackColor = true;
            // 
            // checkMonday
            // 
            this.checkMonday.AutoSize = true;
            this.checkMonday.Location = new System.Drawing.Point(165, 51);
            this.checkMonday.Name = "checkMonday";
            this.checkMonday.Size = new System.Drawing.Size(62, 17);
            this.checkMonday.TabIndex = 4;
            this.checkMonday.Text = "Montag";
            this.checkMonday.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.groupBox3);
            this.groupBox2.Controls.Add(this.btnYearly);
            this.groupBox2.Controls.Add(this.btnMonthly);
            this.groupBox2.Controls.Add(this.btnWeekly);
            this.groupBox2.Controls.Add(this.btnDaily);
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(146, 131);
            this.groupBox2.TabIndex = 19;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Periodische Wiederkehr";
            // 
            // groupBox3
            // 
            this.groupBox3.Location = new System.Drawing.Point(3, 130);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(474, 30);
            this.groupBox3.TabIndex = 4;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "groupBox3";
            // 
            // btnYearly
            // 
            this.btnYearly.AutoSize = true;
            this.btnYearly.Location = new System.Drawing.Point(16, 96);
            this.btnYearly.Name = "btnYearly";
            this.btnYearly.Size = new System.Drawing.Size(61, 17);
            this.btnYearly.TabIndex = 3;
            this.btnYearly.TabStop = true;
            this.btnYearly.Text = "Jährlich";
            this.btnYearly.UseVisualStyleBackColor = true;
            this.btnYearly.CheckedChanged += new System.EventHandler(this.btnYearly_CheckedChanged);
            // 
            // btnMonthly
            // 
            this.btnMonthly.AutoSize = true;
            this.btnMonthly.Location = new System.Drawing.Point(16, 73);
            this.btnMonthly.Name = "btnMonthly";
            this.btnMonthly.Size = new System.Drawing.Size(71, 17);
            this.btnMonthly.TabIndex = 2;
            this.btnMonthly.TabStop = true;
            this.btnMonthly.Text = "Monatlich";
            this.btnMonthly.UseVisualStyleBackColor = true;
            this.btnMonthly.CheckedChanged += new System.EventHandler(this.btnMonthly_CheckedChanged);
            // 
            // btnWeekly
            // 
            this.btnWeekly.AutoSize = true;
            this.btnWeekly.Location = new System.Drawing.Point(16, 50);
            this.btnWeekly.Name = "btnWeekly";
            this.btnWeekly.Size = new System.Drawing.Size(85, 17);
            this.btnWeekly.TabIndex = 1;
            this.btnWeekly.TabStop = true;
            this.btnWeekly.Text = "Wöchentlich";
            this.btnWeekly.UseVisualStyleBackColor = true;
            this.btnWeekly.CheckedChanged += new System.EventHandler(this.btnWeekly_CheckedChanged);
            // 
            // btnDaily
            // 
            this.btnDaily.AutoSize = true;
            this.btnDaily.Location = new System.Drawing.Point(16, 27);
            this.btnDaily.Name = "btnDaily";
            this.btnDaily.Size = new System.Drawing.Size(60, 17);
            this.btnDaily.TabIndex = 0;
            this.btnDaily.TabStop = true;
            this.btnDaily.Text = "Täglich";
            this.btnDaily.UseVisualStyleBackColor = true;
            this.btnDaily.CheckedChanged += new System.EventHandler(this.btnDaily_CheckedChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.dtpEndTime);
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Controls.Add(this.lblStartTime);
            this.groupBox4.Controls.Add(this.dtpStartTime);
            this.groupBox4.Location = new System.Drawing.Point(12, 176);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(693, 50);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Uhrzeit";
            // 
            // dtpEndTime
            // 
            this.dtpEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEndTime.Location = new System.Drawing.Point(157, 22);
            this.dtpEndTime.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtpEndTime.Name = "dtpEndTime";
            this.dtpEndTime.ShowUpDown = true;
            this.dtpEndTime.Size = new System.Drawing.Size(76, 20);
            this.dtpEndTime.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(127, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(24, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Bis:";
            // 
            // lblStartTime
            // 
            this.lblStartTime.AutoSize = true;
            this.lblStartTime.Location = new System.Drawing.Point(10, 26);
            this.lblStartTime.Name = "lblStartTime";
            this.lblStartTime.Size = new System.Drawing.Size(29, 13);
            this.lblStartTime.TabIndex = 1;
            this.lblStartTime.Text = "Von:";
            // 
            // dtpStartTime
            // 
            this.dtpStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStartTime.Location = new System.Drawing.Point(45, 22);
            this.dtpStartTime.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtpStartTime.Name = "dtpStartTime";
            this.dtpStartTime.ShowUpDown = true;
            this.dtpStartTime.Size = new System.Drawing.Size(76, 20);
            this.dtpStartTime.TabIndex = 0;
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(55, 9);
            this.txtTitle.MaxLength = 100;
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(650, 20);
            this.txtTitle.TabIndex = 4;
            this.txtTitle.Validating += new System.ComponentModel.CancelEventHandler(this.txtTitle_Validating);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(9, 12);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(41, 13);
            this.lblName.TabIndex = 5;
            this.lblName.Text = "Name: ";
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // errorProvider2
            // 
            this.errorProvider2.ContainerControl = this;
            // 
            // ProbeDateControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtTitle);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox1);
            this.Name = "ProbeDateControl";
            this.Size = new System.Drawing.Size(712, 234);
            this.Load += new System.EventHandler(this.frmPopNewDatePoint_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nrDayOfMonth2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrDayOfMonth)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton btnDaily;
        private System.Windows.Forms.RadioButton btnYearly;
        private System.Windows.Forms.RadioButton btnMonthly;
        private System.Windows.Forms.RadioButton btnWeekly;
        private System.Windows.Forms.CheckBox checkFriday;
        private System.Windows.Forms.CheckBox checkWednesday;
        private System.Windows.Forms.CheckBox checkTuesday;
        private System.Windows.Forms.CheckBox checkMonday;
        private System.Windows.Forms.CheckBox checkThursday;
        private System.Windows.Forms.CheckBox checkSunday;
        private System.Windows.Forms.CheckBox checkSaturday;
        private System.Windows.Forms.RadioButton rbFirstOfMonth;
        private System.Windows.Forms.RadioButton rbLastOfMonth;
        private System.Windows.Forms.RadioButton rbCertainDayOfMonth;
        private System.Windows.Forms.Label lblAll;
        private System.Windows.Forms.TextBox txtRepeat;
        private System.Windows.Forms.NumericUpDown nrDayOfMonth;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label lblStartTime;
        private System.Windows.Forms.DateTimePicker dtpStartTime;
        private System.Windows.Forms.Label lblComma;
        private System.Windows.Forms.ComboBox cbMonth;
        private System.Windows.Forms.NumericUpDown nrDayOfMonth2;
        private System.Windows.Forms.TextBox txtTitle;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.ErrorProvider errorProvider2;
        private System.Windows.Forms.DateTimePicker dtpEndTime;
        private System.Windows.Forms.Label label1;
    }
}
