using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace Demo
{
	/// <summary>
	/// Entry point of the admin tool: enforces a single instance, optionally runs the updater or
	/// switches the data folder, then syncs templates before showing the main form.
	/// </summary>
	static class Program
	{
		/// <summary>
		/// Der Haupteinstiegspunkt für die Anwendung.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			bool createdNew;
			// The "Global\" prefix makes the mutex machine-wide, so a copy in another user session
			// also blocks this start.
			System.Threading.Mutex mutex = new System.Threading.Mutex(true, "Global\\Radio Operator Admin", out createdNew);
			// Under Mono a named mutex is seen only inside its own process: a locked file in the temp
			// folder marks the running admin as well.
			FileStream instanceLock = new FileStream(Path.Combine(Path.GetTempPath(), "Radio Operator Admin.lock"), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
			try { instanceLock.Lock(0, 1); } catch (IOException) { createdNew = false; }

			if (!createdNew)
			{
				MessageBox.Show("Radio Operator Admin bereits erfolgreich gestartet", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				return;
			}
			
			// Under Visual Studio the handlers are not attached, so the debugger sees the
			// exceptions.
			if (!Operator.Globals.RunningInVisualStudio())
			{
				// Global Exceptions abfangen
				AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
				Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
			}

			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			// "-noupdatecheck" skips both the updater and the "-appdata" handling.
			if (!(args.Length > 0 && args[0] == "-noupdatecheck"))
			{
				if (args.Length > 1 && args[0] == "-appdata")
				{
					//Es kann auch ein einzelner Pfadname ohne Anführungszeichen angegeben werden (enthält dann Leerzeichen im Beispiel -adppdata C:\A B C D mit folgendem Anführungszeichen)
					string path = args[1];
					// Rejoins an unquoted path split at spaces, e.g. "-appdata C:\A B" gives "C:\A
					// B".
					for (int i = 2; i < args.Length; i++)
					{
						path = path + " " + args[i];
					}
					// Accepts the parent of a RadioOperator folder as well as the folder itself.
					if (new DirectoryInfo(path).Name != "RadioOperator" && Directory.Exists(Path.Combine(path, "RadioOperator")))
					{
						path = Path.Combine(path, "RadioOperator");
					}
					Operator.Globals.SetUserDataPath(path);
				}
				else
				{
					//Update-Programm ausführen
					string registryPath = @"Software\RadioOperator\Settings";
					Microsoft.Win32.RegistryKey registry = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(registryPath, Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree);
					if (registry == null) { registry = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(registryPath, Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree); }

					//Prüfen, ob Update verfügbar ist, nur wenn es nicht zusätlich(!) in den Optionen abgeschaltet ist.
					if (registry == null || registry.GetValue("NoUpdateOnStart") == null || !(registry.GetValue("NoUpdateOnStart", "False").ToString() == "True"))
					{
						string filename = Path.Combine(Application.StartupPath, "RadioOperator Updater.exe");
						if (File.Exists(filename))
						{
							ProcessStartInfo pInfo = new ProcessStartInfo(filename, "-quiet");
							pInfo.UseShellExecute = false;
							Process p = Process.Start(pInfo);
							p.WaitForInputIdle();
							// Waits for the updater so templates are copied from the updated
							// install.
							p.WaitForExit();
						}
					}
					if (registry != null) { registry.Close(); }
				}
			}

			string copyfrompath = Path.Combine(Application.StartupPath, "Templates");
			if (Directory.Exists(copyfrompath))
			{
				//Wenn nach Update die Vorlagen aktualisiert werden müssen
				bool copyTemplateUpdate = false;
				string registryPath = @"Software\RadioOperator\Settings";
				Microsoft.Win32.RegistryKey registry = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(registryPath, Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree);
				if (registry == null) { registry = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(registryPath, Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree); }
				if (registry == null) { copyTemplateUpdate = true; }
				else if (registry.GetValue("TemplateUpdate") != null && registry.GetValue("TemplateUpdate", "").ToString() == Operator.Globals.GetVersion()) { copyTemplateUpdate = false; }
				else { copyTemplateUpdate = true; }
				if (registry != null) { registry.Close(); }

				if (copyTemplateUpdate)
				{
					//Schon existierende Files auf Update prüfen
					DirectoryInfo dirInfoSource = new DirectoryInfo(@copyfrompath);
					FileInfo[] files = dirInfoSource.GetFiles("*.xml", SearchOption.AllDirectories);
					List<FileInfo> filelist = new List<FileInfo>();

					foreach (FileInfo fileInfo in files)
					{
						// The folders below Templates are kept, as CopyAll keeps them, e.g.
						// Templates\Forms\Sub\a.xml maps to Forms\Sub\a.xml.
						string subfolder = fileInfo.DirectoryName.Substring(dirInfoSource.FullName.Length).TrimStart(Path.DirectorySeparatorChar) + "\\";
						// Files directly in Templates go to the root of the user data path.
						if (subfolder == @"\") { subfolder = ""; }
						string targetFullname = Path.Combine(Operator.Globals.GetUserDataPath(), subfolder + fileInfo.Name);

						//Prüfen ob eine Datei aktualisiert werden kann: Sie muss existieren und sie muss neuer sein
						if (File.Exists(targetFullname))
						{
							DateTime date = fileInfo.LastWriteTime;
							DateTime targetDate = new FileInfo(targetFullname).LastWriteTime;
							// Only files that already exist in the target and are older are
							// offered; missing files are copied by CopyAll anyway.
							if (date > targetDate)
							{
								filelist.Add(fileInfo);
							}
						}
					}

					//FileReplacementDialog
					if (filelist.Count > 0)
					{
						FileReplaceDlg fileReplaceDlg = new FileReplaceDlg(filelist);
						if (fileReplaceDlg.ShowDialog() == DialogResult.OK)
						{
							string checkedFilenames = "";
							foreach (string fn in fileReplaceDlg.Fullfilenames)
							{
								// Stores full source paths, because IsOnTheList compares against
								// fi.FullName of the source file; the trailing comma is dropped by
								// RemoveEmptyEntries.
								checkedFilenames = checkedFilenames + fn + ",";
							}
							File.WriteAllText(Path.Combine(Operator.Globals.GetUserDataPath(), "updatefiles.dat"), checkedFilenames);
						}
					}
				}

				//Templates aktualisieren
				DirectoryInfo sourceDirectory = new DirectoryInfo(copyfrompath);
				DirectoryInfo targetDirectory = new DirectoryInfo(Operator.Globals.GetUserDataPath());
				// Must run before the delete below, because CopyAll reads updatefiles.dat to
				// decide which files to overwrite.
				CopyAll(sourceDirectory, targetDirectory);

				//Aufsammeln, löschen
				string filename = Path.Combine(Operator.Globals.GetUserDataPath(), "updatefiles.dat");
				if (File.Exists(filename))
				{
					// Removing the list ensures later starts never overwrite user files without
					// being asked again.
					File.Delete(filename);
				}
			}

			Application.Run(new ROAForm());
			// Keeps the mutex reachable until Application.Run returns, so it cannot be collected
			// and released while the form is still open.
			GC.KeepAlive(mutex);
			GC.KeepAlive(instanceLock);
		}

		/// <summary>
		/// Copies source into target recursively; new files are always copied, existing ones only
		/// when listed in updatefiles.dat.
		/// </summary>
		private static void CopyAll(DirectoryInfo source, DirectoryInfo target)
		{
			if (!Directory.Exists(target.FullName))
			{
				Directory.CreateDirectory(target.FullName);
			}

			// Copy each file into the new directory.
			foreach (FileInfo fi in source.GetFiles())
			{
				string targetFullname = Path.Combine(target.ToString(), fi.Name);
				// Existing files are never overwritten unless the user chose them.
				if (!File.Exists(targetFullname))
				{
					fi.CopyTo(targetFullname, false);
				}
				else if (IsOnTheList(fi.FullName))
				{
					//Wenn in updatefiles.dat drin: Dann überschreiben, wenn's die Datei noch nicht gibt normal kopieren
					fi.CopyTo(targetFullname, true);
				}
			}

			// Copy each subdirectory using recursion.
			foreach (DirectoryInfo diSourceSubDir in source.GetDirectories())
			{
				DirectoryInfo nextTargetSubDir =
					target.CreateSubdirectory(diSourceSubDir.Name);
				CopyAll(diSourceSubDir, nextTargetSubDir);
			}
		}

		private static bool IsOnTheList(string targetFile)
		{
			List<string> checkFilesArray = new List<string>();
			//UpdateFileList-Datei prüfen, ob die aktuelle Datei aktualisiert werden soll
			string filename = Path.Combine(Operator.Globals.GetUserDataPath(), "updatefiles.dat");
			if (File.Exists(filename))
			{
				// The list is read again for every existing file; missing list means nothing is
				// overwritten.
				checkFilesArray.AddRange(File.ReadAllText(filename).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
			}

			return checkFilesArray.Contains(targetFile);
		}

		static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			Exception ex = (Exception)e.ExceptionObject;
			ShowCustomExceptionDialog(ex);
		}


		public static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
		{
			Exception ex = e.Exception;
			ShowCustomExceptionDialog(ex);
		}

		static void RestartApp()
		{
			if (DialogResult.Yes == MessageBox.Show("Soll die Anwendung neu gestartet werden?\nFalls nicht wird versucht die Anwendung weiter auszuführen.", "Radio Operator Admin", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
			{
				Application.Restart();
			}
		}

		public static void ShowCustomExceptionDialog(Exception ex)
		{
			ExceptionDialog dialog = new ExceptionDialog(new UnhandledException(DateTime.Now, ex));
		    dialog.ShowDialog();
		}
	}
}
