/*
 * Checks for a newer version of an executable that sits beside this program, then either prints
 * the result to a console or opens the main window. Main reads only the first argument: "-check"
 * prints the result and ends, "-quiet" opens the window only when an update exists, and anything
 * else opens the window directly. GetCurrentVersion reads the local file version, and
 * GetNewVersion posts it with the OS architecture to an update server. GetNewVersion also fills
 * the static download, signature and changelog fields from the reply.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CalnoTia
{
    internal static class Program
    {
        /// <summary>
        /// Passing -1 to AttachConsole attaches to the console of the parent process, so output
        /// reaches the shell that started the program.
        /// </summary>
        const int ATTACH_PARENT_PROCESS = -1;

        public static String download_url;
        public static String signature;
        public static String changelog_url;
        public static String cur_version;
        public static String new_version;
        /// <summary>
        /// Set only when started with "-quiet" and a newer version was found.
        /// </summary>
        public static Boolean quiet;

        [DllImport("kernel32.dll")]
        static extern bool AttachConsole(int dwProcessId);

        [STAThread]
        private static void Main(string[] args)
        {
            var log = Globals.GetLogger();
            log.Debug("Logger was initialized");
            string str = "";
            foreach (string s in args)
            {
                // Arguments are joined with no separator, so "-check" and "x" are logged as
                // "-checkx".
                str += s;
            }
            log.DebugFormat("args ({0}): {1}",args.Count(), str);

            if (args.Length > 0)
            {
                log.Debug("params");
                if (args[0] == "-check")
                {
                    log.Debug("Started with -check param");

                    // A windows program has no console of its own, so without this
                    // Console.WriteLine output would not appear in the calling shell.
                    AttachConsole(ATTACH_PARENT_PROCESS);
                    log.Debug("Console was attached");
                    try
                    {
                        log.Debug("Attempting to detect the current version");
                        cur_version = GetCurrentVersion();
                        log.Debug("Looking on the server for a newer version");
                        new_version = GetNewVersion(cur_version);
                        if (new_version != "")
                        {
                            log.Debug("new version availabe");
                            Console.WriteLine(new_version);
                        }
                        else
                        {
                            log.Debug("No newer version");
                            Console.WriteLine("no newer version available");
                        }
                    }
                    catch (Exception ex)
                    {
                        log.ErrorFormat("Excption in Main: {0}", ex.Message);
                        log.DebugFormat("StackTrace: {0}", ex.StackTrace);
                        // Any failure ends the check with nothing printed; the error only goes to
                        // the log.
                        Application.Exit();
                        return;
                    }

                    log.Debug("App exit");
                    Application.Exit();
                    return;
                }


                // Reached only when the first argument is not "-check", because that branch always
                // returns.
                if (args[0] == "-quiet")
                        {
                            log.Debug("Started with -quiet param");
                            try
                            {
                                log.Debug("Attempting to detect the current version");
                                cur_version = GetCurrentVersion();
                                log.Debug("Looking on the server for a newer version");
                                new_version = GetNewVersion(cur_version);
                                if (new_version == "")
                                {
                                    log.Debug("No newer version - App exit");
                                    Application.Exit();
                                    return;
                                }
                            }
                            catch (Exception ex)
                            {
                                log.ErrorFormat("Excption in Main: {0}", ex.Message);
                                log.DebugFormat("StackTrace: {0}", ex.StackTrace);
                                Application.Exit();
                                return;
                            }
                            // Falls through to open the main window, since an update exists.
                            quiet = true;
                        }
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainFrm());

        }

        public static String GetCurrentVersion()
        {
            var log = Globals.GetLogger();
            String fullfileName = Path.Combine(Application.StartupPath, "RadioOperator.exe");
            log.DebugFormat("RadioOperator.exe is located at: {0}", fullfileName);
            String version;
            
            try
            {
                log.Debug("Trying to get Version of RadioOperator.exe");
                FileVersionInfo fileVersion = FileVersionInfo.GetVersionInfo(fullfileName);
                version =  fileVersion.FileMajorPart.ToString() + "." + fileVersion.FileMinorPart.ToString() + "." + fileVersion.FilePrivatePart.ToString();
                log.DebugFormat("Local Version is: {0}", version);
            }
            catch (Exception ex)
            {
                log.ErrorFormat("Excption in GetCurrentVersion: {0}", ex.Message);
                log.DebugFormat("StackTrace: {0}", ex.StackTrace);
                // The original exception is replaced, so callers see only this message; its
                // details survive only in the log.
                throw new Exception("RadioOperator.exe wurde nicht gefunden.");
            }

            return version;
        }

        public static String GetNewVersion(String version)
        {
            var log = Globals.GetLogger();

            String url = "http://updates.example/update.php";
            String rawData = String.Format("version={0}&arch={1}", version, GetOSArchitecture());
            log.DebugFormat("Sending request with the following params: {0}", rawData);
            String response = Http.HttpPost(url, rawData);
            log.DebugFormat("Response is: {0}", response);

            // Checked before "FALSE", so a reply containing both is treated as an error.
            if (response.Contains("SERVER ERROR"))
            {
                string str = string.Format("Fehler beim Prüfen auf Updates (1):\r\n{0}", response);
                log.DebugFormat("Exception: {0}", str);
                throw new Exception(str);
            }
            
            if (response.Contains("FALSE"))
            {
                return "";
            }

            // The reply must hold at least four non-empty lines: version, download URL, signature
            // and changelog URL. For "1.2.3\nA\nB\nC", parts[0] is "1.2.3" and A, B and C go into
            // the static fields.
            char[] delimiterChars = { '\n' };
            string[] parts = response.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);

            if (parts.Length<4)
            {
                string str = "Fehler beim Prüfen auf Updates (2)";
                log.DebugFormat("Exception: {0}", str);
                throw new Exception(str);
            }
            else
            {
                download_url = parts[1];
                signature = parts[2];
                changelog_url = parts[3];
                return parts[0];
            }

        }

        public static string GetOSArchitecture()
        {
            var log = Globals.GetLogger();
            log.Debug("Attempting to find out OS Arch");
            var pa = Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE");
            // This variable is set only for a 32-bit process on a 64-bit OS, where
            // PROCESSOR_ARCHITECTURE reports the process and not the OS.
            var paW = Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432");
            log.DebugFormat("arch: {0}", pa);
            log.DebugFormat("archWOW: {0}", paW);
            var ret = "";
            // A 32-bit process on 64-bit Windows sees "x86" and "AMD64" here, giving "x64". The
            // later check on "x86" does not change that, because it has no "64".
            if (paW != null && paW != "" && paW.Contains("64"))
                ret = "x64";

            // On native 64-bit Windows, pa is "AMD64": it has no "86", so the next check sets
            // "x64". On 32-bit Windows, "x86" stays.
            if (ret == "" && pa.Contains("86"))
                ret = "x86";
            if (pa.Contains("64"))
                ret = "x64";

                
            // Returns an empty string when neither variable contains "86" or "64".
            log.DebugFormat("Return Value: {0}", ret);
            return ret;
        }
    }
}
