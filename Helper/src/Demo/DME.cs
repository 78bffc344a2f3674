using System.Drawing;

namespace Demo
{
    /// <summary>
    /// Eine POCSAG-RIC mit den Texten der Subadressen A bis D und der Farbe der Listenzeile.
    /// </summary>
    public class DME
    {
        public string RIC { get; set; }
        public string Bezeichnung { get; set; }
        public string SubA { get; set; }
        public string SubB { get; set; }
        public string SubC { get; set; }
        public string SubD { get; set; }
        public Color BgColor { get; set; }
    }
}
