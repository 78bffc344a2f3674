using System;
using System.Collections.Generic;

namespace Operator
{
    /// <summary>
    /// Aktionsverlauf (Funktionen > Aktionsverlauf): die Aktionen, die die Regeln ausgeführt
    /// haben, seit dem Start des Programms. Wer eine Aktion ausführt, meldet sie mit Add; Add darf
    /// aus jedem Thread kommen (Aktionen laufen nach ihrer Verzögerung in eigenen Threads).
    /// </summary>
    public static class ActionHistory
    {
        private static readonly List<string[]> _eintraege = new List<string[]>();

        /// <summary>
        /// regel: Name der Regel, aktion: die ausgeführte Aktion, erfolg und meldung: Ergebnis von
        /// RuleAction.perform.
        /// </summary>
        public static void Add(string regel, Demo.RuleAction aktion, bool erfolg, string meldung)
        {
            lock (_eintraege)
            {
                _eintraege.Add(new string[] { DateTime.Now.ToString("G"), regel, aktion.ClearName,
                    erfolg ? "ausgeführt" : "fehlgeschlagen", meldung });
            }
        }

        /// <summary>
        /// Zeit, Regel, Aktion, Ergebnis, Meldung je ausgeführter Aktion, die älteste zuerst.
        /// </summary>
        public static List<string[]> GetEntries()
        {
            lock (_eintraege)
            {
                return new List<string[]>(_eintraege);
            }
        }
    }
}
