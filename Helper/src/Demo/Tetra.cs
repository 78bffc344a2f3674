using System.Drawing;

namespace Demo
{
    /// <summary>
    /// Ein Tetra-Funkgerät (ISSI) mit der Farbe seiner Listenzeile.
    /// </summary>
    public class Tetra
    {
        public string ID { get; set; }
        public string Bezeichnung { get; set; }
        public string Ortsname { get; set; }
        public string Opta { get; set; }
        public Color BgColor { get; set; }
    }
}
