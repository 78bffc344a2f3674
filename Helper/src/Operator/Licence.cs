/*
 * Holds the licence data of the running program and decides which licence file to use. The
 * constructor searches for that file in a fixed order and stores the activation path. Callers set
 * the other properties, and GetInfo and GetRemainingDays derive display text and remaining days
 * from them.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using log4net;
using System.Security.Cryptography;

namespace Operator
{
    public class Licence
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public string HwKey { get; set; }
        public DateTime ExpiryDate { get; set; }
        public bool IsExpress { get; set; }
        public bool IsPro { get; set; }
        public string LicenceFile { get; set; }
        public string ActivationFile { get; set; }
        public Helper.LicenceState ActivationState { get; set; }


        public Licence()
        {
            ID = "0";
            Name = "";
            IsExpress = false;
            IsPro = false;

            // Search order: license.talveto in the user data folder, then in the startup folder,
            // then the most recently written file whose name starts with "license" in the user
            // data folder, then the same in the startup folder; LicenceFile is null when none is
            // found.
            string filename = "license.talveto";
            LicenceFile = Path.Combine(Globals.GetUserDataPath(), filename);

            if (!File.Exists(LicenceFile))
            {
                LicenceFile = Path.Combine(System.Windows.Forms.Application.StartupPath, filename);

                if (!File.Exists(LicenceFile))
                {
                    DirectoryInfo d = new DirectoryInfo(Globals.GetUserDataPath());
                    // StartsWith is case-sensitive, so a file named "License..." is not picked.
                    FileInfo theOne = d.GetFiles()
                                        .Where(f => f.Name.StartsWith("license"))
                                        .OrderByDescending(f => f.LastWriteTime)
                                        .FirstOrDefault();
                    if (theOne != null)
                    {
                        LicenceFile = theOne.FullName;
                    }
                    else
                    {
                        DirectoryInfo application = new DirectoryInfo(System.Windows.Forms.Application.StartupPath);
                        FileInfo theOne2 = application.GetFiles()
                                            .Where(f => f.Name.StartsWith("license"))
                                            .OrderByDescending(f => f.LastWriteTime)
                                            .FirstOrDefault();

                        if (theOne2 != null)
                        {
                            LicenceFile = theOne2.FullName;
                        }
                        else
                        {
                            LicenceFile = null;
                        }
                    }
                }
            }

            ActivationFile = Globals.GetActivationCfgPath(false);
        }



        public string GetInfo()
        {
            if (Name != "")
            {
                // Name "Club" with ID "42" gives "Club (42)"; with an empty Name only the ID is
                // shown.
                return string.Format("{0} ({1})", Name, ID);
            }
            else
            {
                return ID;
            }
        }

        /// <summary>
        /// Gibt die Anzahl der verbleibenden Tage zurück
        /// </summary>
        /// <returns>Anzahl der vlb. Tage oder 0, falls abgelaufen</returns>
        public int GetRemainingDays()
        {
            int diff = 0;
            if (ExpiryDate >= DateTime.Today)
            {
                // One day is subtracted from the whole-day difference, so an expiry date ten days
                // ahead gives 9; a past expiry date keeps 0.
                diff = (ExpiryDate - DateTime.Today).Days - 1;
            }

            return diff;
        }

        public void SetState(Helper.LicenceState state)
        {
            ActivationState = state;
        }

        public Helper.LicenceState GetState()
        {
            return ActivationState;
        }
    }
}
