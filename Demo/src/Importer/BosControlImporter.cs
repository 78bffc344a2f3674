/*
 * Reads a text file in which a "[Rufnamen]" header opens a block of vehicle lines and a
 * "[Selektiv]" header opens a block of loop lines, each block ending at the next empty line.
 * ReadIn must run first. It fills two line lists, and GetFMEs and GetFMSs later split those lines
 * on spaces into FME and FMS objects. A second ReadIn call appends to the same lists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Demo;

namespace Importer
{
    class BosControlImporter
    {
        string _file = null;
        List<string> _SchleifenLines = new List<string>();
        List<string> _FahrzeugLines = new List<string>();
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="file">Datei des Imports</param>
        public BosControlImporter(string file)
        {
            _file = file;
        }
        /// <summary>
        /// Einlesen der Importdatei
        /// </summary>
        /// <returns>Erfolg des Einlesens</returns>
        public bool ReadIn()
        {
            try
            {
                using (StreamReader sr = new StreamReader(_file, System.Text.Encoding.Default))
                {
                    string line;
                    bool inFahrzeug = false; //Anfang Fahrzeugname
                    bool inSelektiv = false; //Anfang Schleifen
                    while ((line = sr.ReadLine()) != null)
                    {
                        // The empty line itself is never stored, because both flags are cleared
                        // before the checks below.
                        if (line == "")
                        {
                            inFahrzeug = false; //Fahrzeugname endet
                            inSelektiv = false; //Schleifenier enden
                        }
                        #region Erkennung von Fahrzeugname und Schleifennamen
                        // Header lines are not stored. A line containing "[Rufnamen]" is not
                        // tested for "[Selektiv]".
                        if (line.Contains("[Rufnamen]"))
                            inFahrzeug = true;
                        else
                        {
                            // Both blocks can be open at once, so one line may go into both lists.
                            if (inFahrzeug)
                                _FahrzeugLines.Add(line);

                            if (line.Contains("[Selektiv]"))
                                inSelektiv = true;
                            else if (inSelektiv)
                                _SchleifenLines.Add(line);
                        }
                        #endregion
                    }
                }
            }
            catch (Exception ex)
            {
                // Lines read before the error stay in the lists.
                return false;
            }
            return true;
        }

        public List<FME> GetFMEs()
        {
            List<FME> l1 = new List<FME>();
            string[] t1;
            FME f1;
            for (int i = 0; i < _SchleifenLines.Count; i++)
            {
                t1 = _SchleifenLines[i].Split(' ');
                f1 = new FME();
                // For example, "12-345 Wache Nord" gives Folge "12345" and Bezeichnung "Wache
                // Nord".
                f1.Folge = t1[0].Replace("-", "");
                for (int j = 1; j < t1.Length; j++)
                {
                    f1.Bezeichnung = f1.Bezeichnung + " " + t1[j];
                }
                f1.Bezeichnung = f1.Bezeichnung.Trim();
                l1.Add(f1);
            }
            return l1;
        }

        public List<FMS> GetFMSs()
        {
            List<FMS> l1 = new List<FMS>();
            string[] t1;
            FMS f1;
            string Kennung;
            for (int i = 0; i < _FahrzeugLines.Count; i++)
            {
                t1 = _FahrzeugLines[i].Split(' ');
                f1 = new FMS();
                // The first two tokens form the Kennung, and the third is skipped. For example,
                // "12-34 567 x Florian 1" gives "1234567" and "Florian 1". Each line needs at
                // least two tokens.
                Kennung = t1[0] + t1[1];
                f1.Kennung = Kennung.Replace("-","");
                for (int j = 3; j < t1.Length; j++)
                {
                    f1.Bezeichnung = f1.Bezeichnung + " " + t1[j];
                }
                f1.Bezeichnung = f1.Bezeichnung.Trim();
                l1.Add(f1);
            }
            return l1;
        }
    }
}
