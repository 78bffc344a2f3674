/*
 * Sets up the configuration window. On load it copies a Templates folder next to the executable
 * into the per-user data folder, points the shared Globals config at a file there, then fills the
 * dialog with its pages. Template copying never replaces files that already exist, so user changes
 * survive each start.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Security.Permissions;
using System.IO;
using Operator;
namespace Demo {
	public partial class ROAForm : Form {
		public ROAForm() {
			InitializeComponent();
		}
		private	void Form1_Load(object sender, EventArgs e) {
			// The designer leaves ImageList null, so it is attached here before any page is added.
			firefoxDialog1.ImageList = imageList1;
			// Copying runs before the config is created, so template files are already in the user
			// folder when that path is opened.
			CopyFiles();
			string s=Path.Combine(Globals.GetUserDataPath(),Properties.Settings.Default.ConfigPath);
			Globals.SetConfig(new VAkos.Xmlconfig(s,true));
			firefoxDialog1.AddPage("Allgemein", new PageMain());
			firefoxDialog1.AddPage("Anzeige",new	PageDesign());
			firefoxDialog1.AddPage("Quellen",new PageServer());
			firefoxDialog1.AddPage("Daten",new PageData());
			firefoxDialog1.AddPage("Regeln",new PageRules());
			firefoxDialog1.AddPage("Übersicht",new PageOverview());
			firefoxDialog1.AddPage("Web",new PageWeb());
			// Globals.IsProVersion is true only when the module file name differs from the
			// executable path, so this page appears only then.
			if (Globals.IsProVersion()) {
				firefoxDialog1.AddPage("Probealarm", new PageProbe());
			    }
			firefoxDialog1.Init();
			}
		private	void		CopyFiles() {
			string templatesDir=Path.Combine(Application.StartupPath,"Templates");
			if (Directory.Exists(templatesDir)) {
			    DirectoryInfo	deploy=new	DirectoryInfo(templatesDir);
				DirectoryInfo	user=new DirectoryInfo(Globals.GetUserDataPath());
				CopyAll(deploy,user);
			    }
		    }
		private	static	void CopyAll(DirectoryInfo source,DirectoryInfo target) {
			if (!Directory.Exists(target.FullName)) {
			    Directory.CreateDirectory(target.FullName);
				}
			foreach (FileInfo fi in source.GetFiles()) {
			    string copyToTarget=Path.Combine(target.ToString(),fi.Name);
				// Existing files are kept. CreateSubdirectory below returns a folder that already
				// exists, so a rerun only adds missing files.
				if (!File.Exists(copyToTarget)) {
				    fi.CopyTo(copyToTarget,false);
					}
			    }
			foreach (DirectoryInfo diSourceSubDir in source.GetDirectories()) {
			    DirectoryInfo nextTargetSubDir = target.CreateSubdirectory(diSourceSubDir.Name);
				CopyAll(diSourceSubDir, nextTargetSubDir);
			    }
		    }
		private	void pbHelp_Click(object sender, EventArgs e) {
			DialogResult d = MessageBox.Show("Die Hilfe ist online verfügbar. Soll die Webseite dazu aufgerufen werden?", "Hilfe", MessageBoxButtons.YesNo);
			if (d == DialogResult.Yes) {
			    System.Diagnostics.Process.Start("http://wiki.product-help.example");
				}
		    }
	    }
    }
