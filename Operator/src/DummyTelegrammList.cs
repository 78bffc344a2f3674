using System.Drawing;
using System.Globalization;
using Helper;

namespace Operator
{
    /// <summary>
    /// FMS-Telegrammliste: Kennung, Bezeichnung aus den Daten, Richtung, Status im Klartext (mit
    /// Nummer oder Buchstabe, wenn Lists/ShowStatusPlusNumber bzw. ShowFunctionPlusAlpha gesetzt
    /// ist) und Meldung; die Zeile in der Farbe des Status.
    /// </summary>
    public class DummyTelegrammList : DummyListBase
    {
        public DummyTelegrammList()
            : base("Telegrammliste", "fmslist", "Fms",
                new string[] { "Kennung", "Bezeichnung", "Richtung", "Status", "Meldung" },
                new int[] { 70, 120, 70, 200, 150 })
        {
            Name = "DummyTelegrammList";
        }

        public void Add(DataFms f, Demo.FMS fz)
        {
            if (!MatchFilter(f.Kennung))
            {
                var lvi = NewItem(f.Time);
                lvi.SubItems.Add(f.Kennung);
                lvi.SubItems.Add(fz != null ? fz.Bezeichnung : string.Empty);
                lvi.SubItems.Add(f.Richtung == 0 ? "Fahrzeug" : "Leitstelle");
                lvi.SubItems.Add(GetStatusText(f));
                lvi.SubItems.Add(f.Text);
                Insert(lvi, StatusColor.GetColor(f.GetStatusNumber(), f.Richtung), f.Kennung, fz);
            }
        }

        /// <summary>
        /// Text of the status for the organisation (first digit of the Kennung) and direction; the
        /// number (vehicle) or letter (control centre) is added when set or when there is no text.
        /// </summary>
        public static string GetStatusText(DataFms f)
        {
            int orga = int.Parse(f.Kennung.Substring(0, 1), NumberStyles.HexNumber);
            int status = f.GetStatusNumber();
            string text = Status.GetInstance().GetStatusText(orga, f.Richtung, status);
            string nr = f.Richtung == 0 ? status.ToString() : GlobalData.NumberToDisplay(status);
            bool plus = f.Richtung == 0 ? Globals.Config.Settings["Lists"]["ShowStatusPlusNumber"].boolValue
                                        : Globals.Config.Settings["Lists"]["ShowFunctionPlusAlpha"].boolValue;
            if (text == string.Empty)
                return nr;
            return plus ? string.Format("{0} ({1})", text, nr) : text;
        }
    }
}
