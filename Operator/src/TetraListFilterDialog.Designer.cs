using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Helper;

namespace Operator {
    public partial class TetraListFilterDialog : Form {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            // components is never assigned in this class, so it stays null.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// btnOK has no DialogResult, so failed validation in btnOK_Click keeps the dialog open.
        /// </summary>
        private void InitializeComponent() {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.rbOrt = new System.Windows.Forms.RadioButton();
            this.rbISSI = new System.Windows.Forms.RadioButton();
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.txtRegex = new System.Windows.Forms.TextBox();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.lbSel = new System.Windows.Forms.ListBox();
            this.lbAll = new System.Windows.Forms.ListBox();
            this.rbNotAll = new System.Windows.Forms.RadioButton();
            this.rbAll = new System.Windows.Forms.RadioButton();
            this.rbRegex = new System.Windows.Forms.RadioButton();
            this.gb1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(314, 177);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Abbre&chen";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(233, 177);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(30, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Titel:";
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(48, 10);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(180, 20);
            this.txtTitle.TabIndex = 3;
            // 
            // rbOrt
            // 
            this.rbOrt.AutoSize = true;
            this.rbOrt.Location = new System.Drawing.Point(15, 47);
            this.rbOrt.Name = "rbOrt";
            this.rbOrt.Size = new System.Drawing.Size(65, 17);
            this.rbOrt.TabIndex = 4;
            this.rbOrt.TabStop = true;
            this.rbOrt.Text = "Standort";
            this.rbOrt.UseVisualStyleBackColor = true;
            this.rbOrt.CheckedChanged += new System.EventHandler(this.rbOrt_CheckedChanged);
            // 
            // rbISSI
            // 
            this.rbISSI.AutoSize = true;
            this.rbISSI.Location = new System.Drawing.Point(86, 47);
            this.rbISSI.Name = "rbISSI";
            this.rbISSI.Size = new System.Drawing.Size(45, 17);
            this.rbISSI.TabIndex = 5;
            this.rbISSI.TabStop = true;
            this.rbISSI.Text = "ISSI";
            this.rbISSI.UseVisualStyleBackColor = true;
            this.rbISSI.CheckedChanged += new System.EventHandler(this.rbKennung_CheckedChanged);
            // 
            // gb1
            // 
            this.gb1.Controls.Add(this.txtRegex);
            this.gb1.Controls.Add(this.treeView1);
            this.gb1.Controls.Add(this.btnDel);
            this.gb1.Controls.Add(this.btnAdd);
            this.gb1.Controls.Add(this.lbSel);
            this.gb1.Controls.Add(this.lbAll);
            this.gb1.Controls.Add(this.rbNotAll);
            this.gb1.Controls.Add(this.rbAll);
            this.gb1.Location = new System.Drawing.Point(12, 70);
            this.gb1.Name = "gb1";
            this.gb1.Size = new System.Drawing.Size(377, 101);
            this.gb1.TabIndex = 6;
            this.gb1.TabStop = false;
            this.gb1.Text = "Bedingung";
            // 
            // txtRegex
            // 
            this.txtRegex.Location = new System.Drawing.Point(96, 13);
            this.txtRegex.Name = "txtRegex";
            this.txtRegex.Size = new System.Drawing.Size(119, 20);
            this.txtRegex.TabIndex = 8;
            this.txtRegex.Text = "1234???";
            // 
            // treeView1
            // 
            this.treeView1.Location = new System.Drawing.Point(96, 13);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(119, 82);
            this.treeView1.TabIndex = 6;
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(221, 39);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(26, 23);
            this.btnDel.TabIndex = 5;
            this.btnDel.Text = "<-";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(221, 13);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(26, 23);
            this.btnAdd.TabIndex = 4;
            this.btnAdd.Text = "->";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // lbSel
            // 
            this.lbSel.FormattingEnabled = true;
            this.lbSel.Location = new System.Drawing.Point(251, 13);
            this.lbSel.Name = "lbSel";
            this.lbSel.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.lbSel.Size = new System.Drawing.Size(120, 82);
            this.lbSel.TabIndex = 3;
            // 
            // lbAll
            // 
            this.lbAll.FormattingEnabled = true;
            this.lbAll.Location = new System.Drawing.Point(96, 13);
            this.lbAll.Name = "lbAll";
            this.lbAll.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.lbAll.Size = new System.Drawing.Size(120, 82);
            this.lbAll.TabIndex = 2;
            // 
            // rbNotAll
            // 
            this.rbNotAll.AutoSize = true;
            this.rbNotAll.Location = new System.Drawing.Point(6, 42);
            this.rbNotAll.Name = "rbNotAll";
            this.rbNotAll.Size = new System.Drawing.Size(72, 17);
            this.rbNotAll.TabIndex = 1;
            this.rbNotAll.TabStop = true;
            this.rbNotAll.Text = "Alle außer";
            this.rbNotAll.UseVisualStyleBackColor = true;
            // 
            // rbAll
            // 
            this.rbAll.AutoSize = true;
            this.rbAll.Location = new System.Drawing.Point(6, 19);
            this.rbAll.Name = "rbAll";
            this.rbAll.Size = new System.Drawing.Size(42, 17);
            this.rbAll.TabIndex = 0;
            this.rbAll.TabStop = true;
            this.rbAll.Text = "Alle";
            this.rbAll.UseVisualStyleBackColor = true;
            // 
            // rbRegex
            // 
            this.rbRegex.AutoSize = true;
            this.rbRegex.Location = new System.Drawing.Point(150, 47);
            this.rbRegex.Name = "rbRegex";
            this.rbRegex.Size = new System.Drawing.Size(110, 17);
            this.rbRegex.TabIndex = 7;
            this.rbRegex.TabStop = true;
            this.rbRegex.Text = "Ausdruck (Regex)";
            this.rbRegex.UseVisualStyleBackColor = true;
            this.rbRegex.CheckedChanged += new System.EventHandler(this.rbRegex_CheckedChanged);
            // 
            // TetraListFilterDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(396, 208);
            this.Controls.Add(this.rbRegex);
            this.Controls.Add(this.gb1);
            this.Controls.Add(this.rbISSI);
            this.Controls.Add(this.rbOrt);
            this.Controls.Add(this.txtTitle);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TetraListFilterDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Neue Tetraliste anlegen";
            this.Load += new System.EventHandler(this.TetraListFilterDialog_Load);
            this.gb1.ResumeLayout(false);
            this.gb1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
