/*
 * Provides shared helpers: a per-user data folder under the roaming application data, a log4net
 * logger that writes to update.log in that folder, and checks or kills processes by name.
 * GetLogger calls GetUserDataPath, so the folder exists before the log file is opened. The logger
 * is configured on the first call and kept in a static field, and later calls return that
 * instance.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace CalnoTia
{
    public sealed class Globals
    {
        /// <summary>
        /// Null until the first GetLogger call configures log4net.
        /// </summary>
        private static log4net.ILog _logger;

        public static string GetUserDataPath()
        {
                string AppData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
                AppData = System.IO.Path.Combine(AppData, "RadioOperator");
                // Created here, so callers can write straight into the returned path.
                if (!System.IO.Directory.Exists(AppData))
                    System.IO.Directory.CreateDirectory(AppData);
                return AppData;
        }
        public static log4net.ILog GetLogger()
        {
            if (_logger == null)
            {
                String path = System.IO.Path.Combine(Globals.GetUserDataPath(), "update.log");

                log4net.Appender.FileAppender fAppender = new log4net.Appender.FileAppender();
                fAppender.Name = "LogFile";
                // Each process that configures the logger starts update.log empty.
                fAppender.AppendToFile = false;
                fAppender.File = path;
                // MinimalLock holds the file only while writing an event, so other processes can
                // open it in between.
                fAppender.LockingModel = new log4net.Appender.FileAppender.MinimalLock();
                fAppender.Layout = new log4net.Layout.PatternLayout("%date [%thread] %-5level %logger - %message%newline");
                fAppender.ImmediateFlush = true;
                fAppender.Threshold = log4net.Core.Level.All;
                fAppender.ActivateOptions();
                // Attaches the appender to the root logger, so the named logger below inherits it.
                log4net.Config.BasicConfigurator.Configure(fAppender);

                _logger = log4net.LogManager.GetLogger("RadioOperatorUpdater");
            }
            return _logger;
        }

        public static bool IsProcessRunning(string name)
        {
            // The name has no ".exe"; the loop returns true at the first match.
            var processes = Process.GetProcessesByName(name);
            foreach (System.Diagnostics.Process process in processes)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true when every match was killed or none exists; killed is true once any process
        /// ended, and error collects each failure's message.
        /// </summary>
        public static bool KillProcess(string name, ref string error, ref bool killed)
        {
            var processes = Process.GetProcessesByName(name);
            bool result = true;
            error = "";
            killed = false;

            foreach (System.Diagnostics.Process process in processes)
            {
                try
                {
                    process.Kill();
                    // Blocks until the process has ended, so it is gone when this returns.
                    process.WaitForExit();
                    killed = true;
                }
                catch (System.ComponentModel.Win32Exception wx)
                {
                    // A failure does not stop the loop; the remaining processes are still tried.
                    error = error + String.Format("WinException in KillProcess ({0}: {1}", name, wx.Message);
                    result = false;
                }
                catch (System.InvalidOperationException ex)
                {
                    error = error + String.Format("InvalidException in KillProcess ({0}: {1}", name, ex.Message);
                    result = false;
                }
            }
            return result;
        }
    }

	public enum ItemTyp
	{
		Bug,
		Task
	}
}
