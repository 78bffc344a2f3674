using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using Demo;
using Helper;
using VehicleButton;

namespace Operator
{
    /// <summary>
    /// Fahrzeugübersicht: je Fahrzeug eine Kachel (ExtendedButton), auf Tabs verteilt wie auf der
    /// Seite "Übersicht" des Admins eingestellt (nach Standort, n Fahrzeuge je Tab oder frei nach
    /// free.xml; sonst alle auf einem Tab) und mit DocRaster in Reihen gelegt.
    /// </summary>
    public class DummyFahrzeugWindow : ToolWindow
    {
        private const int TileWidth = 160;

        private TabControl tabControl;
        private Dictionary<string, FMS> _fmsdict = new Dictionary<string, FMS>();
        private List<Ort> _orte = new List<Ort>();

        public DummyFahrzeugWindow()
        {
            tabControl = new TabControl { Name = "tabControl", Dock = DockStyle.Fill };
            Controls.Add(tabControl);
            Text = TabText = "Fahrzeugübersicht";
            HideOnClose = true;
        }

        /// <summary>
        /// Legt die Kacheln neu an; alle Status gehen dabei verloren.
        /// </summary>
        public void Fill(Dictionary<string, FMS> fmsdict, List<Ort> orte)
        {
            _fmsdict = fmsdict ?? new Dictionary<string, FMS>();
            _orte = orte ?? new List<Ort>();
            foreach (TabPage old in tabControl.TabPages.Cast<TabPage>().ToList())
                old.Dispose();
            foreach (KeyValuePair<string, List<FMS>> tab in GetTabs())
            {
                TabPage page = new TabPage(tab.Key) { AutoScroll = true };
                foreach (FMS fms in tab.Value)
                    page.Controls.Add(CreateTile(fms));
                page.Resize += delegate { LayoutTiles(page); };
                tabControl.TabPages.Add(page);
                LayoutTiles(page);
            }
        }

        /// <summary>
        /// Datei > Leeren > Fahrzeugübersicht: dieselben Fahrzeuge ohne Status.
        /// </summary>
        public void ClearItems()
        {
            Fill(_fmsdict, _orte);
        }

        /// <summary>
        /// Setzt den Status auf jeder Kachel des Fahrzeugs (ein Fahrzeug kann auf mehreren freien
        /// Tabs stehen); true, wenn er ein Sprechwunsch ist.
        /// </summary>
        public bool SetStatus(string kennung, string status, int richtung)
        {
            bool sprechwunsch = false;
            foreach (ExtendedButton tile in GetTiles().Where(t => t.KennungUnique == kennung))
            {
                bool sw;
                tile.SetStatus(status, richtung, out sw);
                sprechwunsch |= sw;
            }
            return sprechwunsch;
        }

        public IEnumerable<ExtendedButton> GetTiles()
        {
            return tabControl.TabPages.Cast<TabPage>().SelectMany(p => p.Controls.OfType<ExtendedButton>());
        }

        private List<KeyValuePair<string, List<FMS>>> GetTabs()
        {
            var aufteilung = Globals.Config.Settings["Aufteilung"];
            var tabs = new List<KeyValuePair<string, List<FMS>>>();
            List<FMS> alle = _fmsdict.Values.OrderBy(f => f.Kennung).ToList();
            string free = Path.Combine(Globals.GetUserDataPath(), "free.xml");
            if (aufteilung["Free"].boolValue && File.Exists(free))
            {
                // free.xml der Seite Übersicht: Wurzel "Tabs", darunter die Tabs mit ihren
                // Fahrzeugen "Bezeichnung (Kennung)" oder "Kennung"
                XmlDocument doc = new XmlDocument();
                doc.Load(free);
                foreach (XmlElement tab in doc.SelectNodes("/TreeView/Node/Node"))
                {
                    List<FMS> fahrzeuge = tab.SelectNodes("Node").Cast<XmlElement>()
                        .Select(n => Regex.Match(n.GetAttribute("Text"), @"\(([^()]*)\)$|^[^()]*$"))
                        .Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value)
                        .Where(k => _fmsdict.ContainsKey(k)).Select(k => _fmsdict[k]).ToList();
                    tabs.Add(new KeyValuePair<string, List<FMS>>(tab.GetAttribute("Text"), fahrzeuge));
                }
            }
            else if (aufteilung["NachOrt"].boolValue)
            {
                foreach (string name in Utils.StringToList(aufteilung["Standorte"].Value))
                {
                    Ort ort = _orte.Find(o => o.Name == name);
                    if (ort != null)
                        tabs.Add(new KeyValuePair<string, List<FMS>>(name, ort.GetFMSs().OrderBy(f => f.Kennung).ToList()));
                }
            }
            else if (aufteilung["PerTab"].boolValue)
            {
                int n = Math.Max(1, aufteilung["AnzFahrzeuge"].intValue);
                for (int i = 0; i < alle.Count; i += n)
                    tabs.Add(new KeyValuePair<string, List<FMS>>(string.Format("Fahrzeuge {0}", i / n + 1), alle.Skip(i).Take(n).ToList()));
            }
            if (tabs.Count == 0)
                tabs.Add(new KeyValuePair<string, List<FMS>>("Fahrzeuge", alle));
            return tabs;
        }

        /// <summary>
        /// Beschriftung nach Fahrzeug/Line1..4 (Tetra: Line1Tetra..3Tetra), leer wie die Vorgabe
        /// der Seite Übersicht; Größe nach Fahrzeug/BoxArt bzw. BoxArtTetra.
        /// </summary>
        private ExtendedButton CreateTile(FMS fms)
        {
            var fahrzeug = Globals.Config.Settings["Fahrzeug"];
            bool tetra = fms.KennungTyp == 1;
            string[] vorgabe = tetra ? new[] { "Kennung", "Bezeichnung", "weitere ISSIs", "Leerzeile" }
                                     : new[] { "Bezeichnung", "Info", "Rufname", "Statusuhrzeit" };
            string[] zeilen = new string[4];
            for (int i = 0; i < 4; i++)
            {
                string wahl = (tetra && i == 3) ? "" : fahrzeug[string.Format("Line{0}{1}", i + 1, tetra ? "Tetra" : "")].Value;
                zeilen[i] = GetLabel(fms, wahl == "" ? vorgabe[i] : wahl);
            }

            ExtendedButton tile = new ExtendedButton();
            tile.Fms = fms;
            tile.KennungUnique = fms.Kennung;
            tile.Ortsname = fms.Ortsname;
            tile.Init(zeilen[0], zeilen[1], zeilen[2], zeilen[3]);
            bool erweitert = fahrzeug[tetra ? "BoxArtTetra" : "BoxArt"].intValue == 1;
            tile.Size = new Size(TileWidth, !erweitert ? 36 : tetra ? 68 : 52);
            return tile;
        }

        /// <summary>
        /// Wert einer Auswahl der Seite Übersicht; ein freier Text bleibt wie er ist. Rufname und
        /// Typ wie in den Fahrzeugdetails (Funkrufname = Kennwort, Fahrzeugtyp = Typ); die
        /// Statusuhrzeit steht bis zum ersten Status auf 0 Uhr.
        /// </summary>
        private static string GetLabel(FMS fms, string wahl)
        {
            switch (wahl)
            {
                case "Bezeichnung": return fms.Bezeichnung;
                case "Info": return fms.Info;
                case "Typ": return fms.Typ;
                case "Kennung": return fms.Kennung;
                case "OPTA": return fms.Opta;
                case "weitere ISSIs": return fms.ISSIs == null ? "" : string.Join(",", fms.ISSIs.Select(t => t.ID));
                case "Rufname": return fms.Kennwort;
                case "Standort": return fms.Ortsname;
                case "Statusuhrzeit": return "00:00:00";
                case "Statusuhrzeit und -datum": return "01.01.00 00:00:00";
                case "Leerzeile": return "";
                default: return wahl;
            }
        }

        private void LayoutTiles(TabPage page)
        {
            List<Control> tiles = page.Controls.Cast<Control>().ToList();
            if (tiles.Count == 0)
                return;
            int leftRight = Globals.Config.Settings["View"]["SpaceLeftRight"].intValue;
            int topBottom = Globals.Config.Settings["View"]["SpaceTopBottom"].intValue;
            if (leftRight <= 0)
                leftRight = 15;
            if (topBottom <= 0)
                topBottom = 5;
            int fieldWidth = TileWidth + leftRight;
            DocRaster raster = new DocRaster(Math.Max(page.ClientSize.Width, fieldWidth), fieldWidth, tiles.Max(t => t.Height) + topBottom, leftRight, topBottom);
            raster.AutoOrder(ref tiles);
        }
    }
}
