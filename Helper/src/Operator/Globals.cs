using System;
using System.Collections.Generic;
namespace Operator {
	using VAkos;
	using Demo;
	using System.Runtime.InteropServices;
	public sealed class Globals {
		[DllImport("kernel32.dll", SetLastError = true)]
		private static extern int GetModuleFileName([In] IntPtr hModule, [Out] System.Text.StringBuilder lpFilename, [In] [MarshalAs(UnmanagedType.U4)] int nSize);
		private Globals() {
		    }
		private	static Xmlconfig _config=null;  
		public static Xmlconfig Config { get { return _config; } }
		public	static	void	SetConfig(Xmlconfig x) {
		    _config=x;
			}
		private	static string _userDataPath=null;
		/// <summary>
		/// Program's "-appdata": GetUserDataPath returns this folder from now on.
		/// </summary>
		public	static	void	SetUserDataPath(string path) {
		    _userDataPath=path;
			}
		/// <summary>
		/// Creates the per-user folder (the one set by SetUserDataPath, else RadioOperator under
		/// ApplicationData) on every call if it is absent, so callers may assume it exists.
		/// </summary>
		public static string GetUserDataPath() {
		  var myLocalPath = _userDataPath;
		  if (myLocalPath==null) {
		  myLocalPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
		  myLocalPath=System.IO.Path.Combine(myLocalPath,"RadioOperator");
		  }
		  if (!System.IO.Directory.Exists(myLocalPath)) System.IO.Directory.CreateDirectory(myLocalPath);
		  return myLocalPath;
		  }
		public static string GetAppDir() {
			return System.IO.Path.GetDirectoryName(
				System.Reflection.Assembly.GetExecutingAssembly().Location);
			}
		/// <summary>
		/// Compares the native module path with the WinForms executable path; any mismatch,
		/// including case-insensitive differences only, counts as running under the debugger host.
		/// </summary>
		public	static	bool	RunningInVisualStudio() {
		    System.Text.StringBuilder sb = new System.Text.StringBuilder(1024);
            GetModuleFileName(IntPtr.Zero, sb, sb.Capacity);
			string s2=System.Windows.Forms.Application.ExecutablePath.ToLower();
			if (s2!=sb.ToString().ToLower()) {
			    return	true;
				}
			return false;
		    }
		/// <summary>
		/// Full edition is reported only when RunningInVisualStudio returns true.
		/// </summary>
		public	static	bool IsProVersion() {
			if (RunningInVisualStudio()) return true;
			return false;
			}
		/// <summary>
		/// Checks only for invalid characters; empty names or reserved names still pass.
		/// </summary>
		public static	bool IsValidFileName(string proposedFilename) {
			if (proposedFilename.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) >= 0) return false;
			return true;
			}
		private	static	List<Ort> _notSavedOrte=new List<Ort>();
		public static List<Ort> NotSavedOrte { get { return _notSavedOrte; } set { _notSavedOrte=value; } }
		private	static	Licence _userLicence=null;
		/// <summary>
		/// The licence of this user, made on first use. Reading a licence file is not part of
		/// this code, so it stays the free licence (ID "0", IsPro false).
		/// </summary>
		public static Licence UserLicence { get { if (_userLicence==null) _userLicence=new Licence(); return _userLicence; } }
		/// <summary>
		/// Path of the activation file in the user data folder (Licence passes allUsers=false, the
		/// only value any caller gives).
		/// </summary>
		public static string GetActivationCfgPath(bool allUsers) {
			return System.IO.Path.Combine(GetUserDataPath(),"activation.cfg");
		    }
		/// <summary>
		/// Reads the version of RadioOperator.exe beside this tool, formatted as
		/// major.minor.private, skipping the build part, e.g. 2.3.17.
		/// </summary>
		public static	string	GetVersion() {
			string filename=System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath,"RadioOperator.exe");
			System.Diagnostics.FileVersionInfo myFileVersionInfo=
				System.Diagnostics.FileVersionInfo.GetVersionInfo(filename);
			return	myFileVersionInfo.FileMajorPart.ToString()+"."+
				myFileVersionInfo.FileMinorPart.ToString()+"."+
				myFileVersionInfo.FilePrivatePart.ToString();
		    }
	    }
    }
