/*
 * Reads a tab-separated text file into memory and turns each usable line into a DME record. ReadIn
 * must run first, because GetDMEs only walks the lines ReadIn stored. Calling ReadIn again appends
 * the file's lines a second time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Operator;

namespace Demo
{
    class Poc32Importer
    {
        private string _file;
        private List<string> _lines = new List<string>();

        public Poc32Importer(string file)
        {
            _file = file;
        }

        public bool ReadIn()
        {
            try
            {
                using (StreamReader sr = new StreamReader(_file, Encoding.Default))
                {
                    String line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        _lines.Add(line);
                    }
                }

            }
            catch
            {
                // Any read error yields false, but lines added before the failure stay in the
                // list.
                return false;
            }
            return true;
        }


        public List<DME> GetDMEs()
        {
            List<DME> lstDmes = new List<DME>();
            foreach (string line in _lines)
            {
                if (line.Trim() != String.Empty)
                {
                    string[] props = line.Split('\t');
                    // Lines with fewer than two tab-separated fields are skipped.
                    if (props.Length >= 2)
                    {
                        DME d = new DME();
                        string ric = props[0];
                        // Left-pads the first field with zeros to seven characters, so "4521"
                        // becomes "0004521"; longer values are left unchanged.
                        for (int i = ric.Length; i < 7; i++)
                        {
                            ric = "0" + ric;
                        }
                        d.RIC = ric;
                        // The third field becomes the description; the second field is never read.
                        if (props.Length >= 3)
                        {
                            d.Bezeichnung = props[2];
                        }
                        else
                        {
                            d.Bezeichnung = "";
                        }
                        lstDmes.Add(d);
                    }
                }
            }
            return lstDmes;
        }
    }

 
}
