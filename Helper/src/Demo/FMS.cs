using System.Collections.Generic;

namespace Demo
{
    /// <summary>
    /// Ein Fahrzeug: FMS-Kennung mit 8 Stellen (Orga, Land, Ort 2 Stellen, Fahrzeug 4 Stellen) oder
    /// bei KennungTyp 1 eine Tetra-ISSI.
    /// </summary>
    public class FMS
    {
        public string Kennung { get; set; }
        public int KennungTyp { get; set; }
        public string Bezeichnung { get; set; }
        public string Typ { get; set; }
        public string Ortsname { get; set; }
        public string Kennwort { get; set; }
        public string Info { get; set; }
        public string Opta { get; set; }
        public List<Tetra> ISSIs { get; set; }

        /// <summary>
        /// Der Ortskenner ist die 3. und 4. Stelle einer FMS-Kennung; ohne FMS-Kennung "".
        /// </summary>
        public string GetOrtsKenner()
        {
            if (KennungTyp == 1 || Kennung == null || Kennung.Length != 8)
            {
                return "";
            }
            return Kennung.Substring(2, 2);
        }
    }
}
