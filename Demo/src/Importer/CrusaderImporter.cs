using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace Importer
{
    /// <summary>
    /// Reads a decoder's text file once and turns its lines into FME, DME and FMS entries.
    /// </summary>
    class CrusaderImporter
    {
        private string _file;
        private List<string> _lines = new List<string>();

        public CrusaderImporter(string file)
        {
            _file = file;
        }


        public bool ReadIn()
        {
            try
            {
                // Encoding.Default is the system's ANSI code page, so umlauts in files written
                // that way read correctly.
                using (StreamReader sr = new StreamReader(_file, Encoding.Default))
                {
                    string s;
                    while ((s = sr.ReadLine()) != null)
                    {
                        // Only lines that begin with "#" are dropped. A "#" further in marks where
                        // a designation starts or splits.
                        if (!s.StartsWith("#"))
                        {
                            _lines.Add(s);
                        }
                    }
                }
            }
            catch (Exception)
            {

                // Any read error returns false. Lines read before the error stay in _lines, and a
                // second ReadIn appends to them again.
                return false;
            }
            return true;
        }

        /// <summary>
        /// FMEs similar to BosMon are defined as: “FME 12110 O H Neuhof # FFW12/1:
        /// Neuhof 21/1, 21/11, FwKfz und LF 16-12“
        /// so they also consist of 4 parts:
        /// Type, Number, Plant code [O=Public Fire Brigade, B=Plant Brigade, W = Industrial Fire Brigade) and Brigade designation
        /// </summary>
        /// <returns></returns>
        public List<Demo.FME> GetFMEs()
        {
            List<Demo.FME> flist = new List<Demo.FME>();
            foreach (string s in _lines)
            {
                string[] split = s.Split(new char[] { ' ' });
                // Lines are split on single spaces, so repeated spaces produce empty fields and
                // shift the positions. A five-character second field marks an FME, and a longer
                // one marks a DME in GetDMEs.
                if (split.Length >= 6 && split[0] == "FME" && split[1].Length == 5)
                {
                    Demo.FME f = new Demo.FME();
                    f.Folge = split[1];
                    // The name starts at field index 5. A "#" is removed only from that first
                    // word. Later words are joined with single spaces.
                    f.Bezeichnung = split[5].Replace("#", "");
                    for (int i = 6; i < split.Length; i++)
                    {
                        f.Bezeichnung += " " + split[i];
                    }
                    f.Bezeichnung = f.Bezeichnung.Trim();
                    flist.Add(f);
                }
            }
            return flist;
        }


        /// <summary>
        /// similar to BosMon, the Datas are enlisted in the “rics.txt” in the format of “FME XXXXXXXX Name”
        /// So we also have four parts:
        /// Type, serial number, DME RIC in ten-digit format, DME Name
        /// </summary>
        /// <returns></returns>
        public List<Demo.DME> GetDMEs()
        {
            List<Demo.DME> flist = new List<Demo.DME>();
            foreach (string s in _lines)
            {
                string[] split = s.Split(new char[] { ' ' });
                if (split.Length >= 6 && split[0] == "FME" && split[1].Length > 5)
                {
                    Demo.DME f = new Demo.DME();
                    f.RIC = split[1];
                    f.Bezeichnung = split[5].Replace("#", "");
                    for (int i = 6; i < split.Length; i++)
                    {
                        f.Bezeichnung += " " + split[i];
                    }
                    f.Bezeichnung = f.Bezeichnung.Trim();
                    flist.Add(f);
                }
            }
            return flist;
        }

        /// <summary>
        /// also according to the classification of BosMon, the Fire Department (KFZ) in the “stats.txt” Definitions are similar to RIC.
        /// In the format: “KFZ ABCDEFGH Vehicle name + Additional info”
        /// The additional information was written in the INFO-table of radioOperator
        /// </summary>
        /// <returns></returns>
        public List<Demo.FMS> GetFMSs()
        {
            List<Demo.FMS> flist = new List<Demo.FMS>();
            foreach (string s in _lines) {
                string[] split = s.Split(new char[] { ' ' });
                // Only two fields are required. Words at positions 2 to 4 are skipped, the text
                // before the first "#" becomes Bezeichnung and the text after it becomes Info.
                // Anything after a second "#" is dropped. For example "KFZ 12345678 a b c LF 16 #
                // Info" gives "LF 16" and "Info".
                if (split.Length >= 2 && split[0] == "KFZ" && split[1].Length == 8)
                {
                    Demo.FMS f = new Demo.FMS();
                    f.Kennung = split[1];
                    string zw = "";
                    for (int i = 5; i < split.Length; i++)
                    {
                        zw += " " + split[i];
                    }
                    string[] zw2 = zw.Split(new char[] { '#' });
                    if (zw2.Length >= 1)
                    {
                        f.Bezeichnung = zw2[0].Trim();
                    }
                    if (zw2.Length >= 2)
                    {
                        f.Info = zw2[1].Trim();
                    }
                    flist.Add(f);
                }
            }
            return flist;
        }
    }
}
