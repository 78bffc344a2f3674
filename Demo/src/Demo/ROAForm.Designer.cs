namespace Demo {
	partial class ROAForm {
		/// <summary>
		///required  Designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		///Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
				}
			base.Dispose(disposing);
			}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ROAForm));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.firefoxDialog1 = new Control.FirefoxDialog.FirefoxDialog();
            this.pbHelp = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbHelp)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "general.png");
            this.imageList1.Images.SetKeyName(1, "shield_32.png");
            this.imageList1.Images.SetKeyName(2, "pc.png");
            this.imageList1.Images.SetKeyName(3, "floppy.png");
            this.imageList1.Images.SetKeyName(4, "flag.png");
            this.imageList1.Images.SetKeyName(5, "docsheet.png");
            this.imageList1.Images.SetKeyName(6, "Globe.png");
            this.imageList1.Images.SetKeyName(7, "calendar.png");
            this.imageList1.Images.SetKeyName(8, "settings.png");
            this.imageList1.Images.SetKeyName(9, "chart.png");
            this.imageList1.Images.SetKeyName(10, "key.png");
            // 
            // firefoxDialog1
            // 
            this.firefoxDialog1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.firefoxDialog1.ImageList = null;
            this.firefoxDialog1.Location = new System.Drawing.Point(0, 0);
            this.firefoxDialog1.Name = "firefoxDialog1";
            this.firefoxDialog1.Size = new System.Drawing.Size(890, 605);
            this.firefoxDialog1.TabIndex = 0;
            // 
            // pbHelp
            // 
            this.pbHelp.Image = global::Demo.Properties.Resources.help;
            this.pbHelp.Location = new System.Drawing.Point(872, 1);
            this.pbHelp.Name = "pbHelp";
            this.pbHelp.Size = new System.Drawing.Size(16, 16);
            this.pbHelp.TabIndex = 2;
            this.pbHelp.TabStop = false;
            this.pbHelp.Click += new System.EventHandler(this.pbHelp_Click);
            // 
            // ROAForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(890, 605);
            this.Controls.Add(this.pbHelp);
            this.Controls.Add(this.firefoxDialog1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "ROAForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Radio Operator Konfiguration";
            this.Load += new System.EventHandler(this.Form1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbHelp)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

		private Control.FirefoxDialog.FirefoxDialog firefoxDialog1;
		private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.PictureBox pbHelp;
	}
}
