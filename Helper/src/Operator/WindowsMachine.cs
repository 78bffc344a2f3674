/*
 * Builds a machine key from hardware identifiers read through WMI. It gathers the system drive's
 * volume serial, the first processor's ID and the baseboard serial, each with its own fallback on
 * failure. useSystemDrive chooses one of two layouts for combining them.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace Operator
{
    public static class WindowsMachine
    {
        /// <summary>
        /// This Win32 call is used only when the WMI volume query fails.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetVolumeInformation")]

        private static extern long GetVolumeInformation(
            string PathName,
            StringBuilder VolumeNameBuffer,
            UInt32 VolumeNameSize,
            ref UInt32 VolumeSerialNumber,
            ref UInt32 MaximumComponentLength,
            ref UInt32 FileSystemFlags, 
            StringBuilder FileSystemNameBuffer, 
            UInt32 FileSystemNameSize);

        public static string GetUniqueMachineKey(bool useSystemDrive)
        {           
            return getUniqueIDWindows(useSystemDrive);                  
        }


        private static string getUniqueIDWindows(bool useSystemDrive)
        {

            string drive;
            string volserial;
            string cpuid;
            string mb;

            // "C:" becomes "C", the form that getVolumeSerial and getVolumeSerialOldWay expect.
            drive = System.Environment.ExpandEnvironmentVariables("%SystemDrive%").Replace(":", "");

            if (drive == string.Empty)
            {
                // If the variable expands to empty, the root of the first ready drive is used,
                // e.g. "D:\", which is trimmed to "D" below.
                foreach (System.IO.DriveInfo di in System.IO.DriveInfo.GetDrives())
                {
                    if (di.IsReady)
                    {
                        drive = di.RootDirectory.ToString();
                        break;
                    }
                }
            }

            if (drive.EndsWith(":\\"))
            {
                //C:\ -> C
                drive = drive.Substring(0, drive.Length - 2);
            }

            volserial = getVolumeSerial(drive);
            cpuid = getCPUID();
            // All three values are read even though the second layout ignores the volume serial
            // and the first ignores the baseboard serial.
            mb = getMotherboard();



            if (useSystemDrive)
            {
                // Needs a processor ID of at least 13 characters; for "0123456789ABCDEF" the key
                // is "DEF" + "1234" + volume serial + "4567", and the 16-character fallback from
                // getCPUID also fits.
                return cpuid.Substring(13) + cpuid.Substring(1, 4) + volserial + cpuid.Substring(4, 4);
            }
            else
            {
                // Without the system drive, the key is the processor ID followed by the baseboard
                // serial.
                return cpuid + mb;
            }
        
        }

        private static string getMotherboard()
        {
            string ser = "";
           
            try
            {
                System.Management.ManagementObjectSearcher query = new System.Management.ManagementObjectSearcher("SELECT * FROM Win32_BaseBoard");
                System.Management.ManagementObjectCollection queryCollection = query.Get();

                // If there are several baseboard objects, the serial of the last one is kept.
                foreach (System.Management.ManagementObject mo in queryCollection)
                {
                    ser = (string)(mo["SerialNumber"]);
                }

                // That exact literal text is shortened to "OEM".
                if (ser == "To be filled by O.E.M.")
                {
                    ser = "OEM";
                }
            }
            catch
            {
                // Any WMI failure gives the fixed value "XXX" instead of an exception.
                ser = "XXX";
            }



            return ser;
        }

        private static string getVolumeSerial(string drive)
        {

            string volumeSerial = "";
            try
            {
                // Queries win32_logicaldisk by a device ID such as "C:", built from the drive
                // letter.
                System.Management.ManagementObject disk = new System.Management.ManagementObject(@"win32_logicaldisk.deviceid=""" + drive + @":""");
                disk.Get();
                volumeSerial = disk["VolumeSerialNumber"].ToString();
                disk.Dispose();
            }
            catch
            {
                // Any failure, including a missing VolumeSerialNumber, falls back to the Win32
                // call, whose serial is formatted as a decimal number.
                volumeSerial = getVolumeSerialOldWay(drive);
            }

            return volumeSerial;
            
        }

        private static string getVolumeSerialOldWay(string strDriveLetter)
        {
            uint serNum = 0;
            uint maxCompLen = 0;
            StringBuilder VolLabel = new StringBuilder(256);
            UInt32 VolFlags = new UInt32();
            StringBuilder FSName = new StringBuilder(256);

            // Turns "C" into the root path "C:\" that GetVolumeInformation expects.
            strDriveLetter += @":\";

            GetVolumeInformation(strDriveLetter,
                              VolLabel, (UInt32)VolLabel.Capacity,
                              ref serNum, ref maxCompLen,
                              ref VolFlags, FSName, (UInt32)FSName.Capacity);

            // serNum keeps 0 when the call does not fill it, which gives "0".
            return Convert.ToString(serNum);
        }

        private static string getCPUID()
        {
            string cpuInfo = "";

            try
            {
                System.Management.ManagementClass managClass = new System.Management.ManagementClass("win32_processor");
                System.Management.ManagementObjectCollection managCollec = managClass.GetInstances();

                foreach (System.Management.ManagementObject managObj in managCollec)
                {
                    // Only the first processor's ID is taken.
                    if (cpuInfo == "") //Get only the first CPU's ID 
                    {
                        cpuInfo = managObj.Properties["processorID"].Value.ToString();
                        break;
                    }
                }
            }
            catch
            {
                // A failed query or a missing processorID value gives sixteen X characters, which
                // is long enough for the substrings taken in getUniqueIDWindows.
                cpuInfo = "XXXXXXXXXXXXXXXX";
            }

            return cpuInfo;
        }
    }
}
