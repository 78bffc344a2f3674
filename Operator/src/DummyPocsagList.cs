using Demo;

namespace Operator
{
    /// <summary>
    /// POCSAG-Liste: RIC, Sub-RIC (mit dem Namen der Unteradresse aus den Daten oder aus
    /// SubRic/A-D), Bezeichnung und Meldung; die Zeile in der Farbe der RIC.
    /// </summary>
    public class DummyPocsagList : DummyListBase
    {
        public DummyPocsagList()
            : base("Pocsag Liste", "poclist", "Poc",
                new string[] { "RIC", "Sub-RIC", "Bezeichnung", "Meldung" }, new int[] { 70, 80, 120, 250 })
        {
            Name = "DummyPocsagList";
        }

        public void Add(DataPoc p, DME dme)
        {
            if (!MatchFilter(p.Ric))
            {
                var lvi = NewItem(p.Time);
                lvi.SubItems.Add(p.Ric);
                lvi.SubItems.Add(GetSubRicText(p.SubRic, dme));
                lvi.SubItems.Add(dme != null ? dme.Bezeichnung : string.Empty);
                lvi.SubItems.Add(p.Message);
                Insert(lvi, dme != null ? dme.BgColor : System.Drawing.Color.Empty, p.Ric, dme);
            }
        }

        /// <summary>
        /// "A (Alarm)": the letter with the name of the sub address from the DME, else from the
        /// settings SubRic/A-D; only the letter when neither has one.
        /// </summary>
        public static string GetSubRicText(string sub, DME dme)
        {
            string name = null;
            if (dme != null)
            {
                name = sub == "A" ? dme.SubA : sub == "B" ? dme.SubB : sub == "C" ? dme.SubC : dme.SubD;
            }
            if (string.IsNullOrEmpty(name))
            {
                name = Globals.Config.Settings["SubRic"][sub].Value;
            }
            return string.IsNullOrEmpty(name) ? sub : string.Format("{0} ({1})", sub, name);
        }
    }
}
