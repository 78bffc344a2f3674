using System.Text.RegularExpressions;

namespace Operator
{
    /// <summary>
    /// Filter einer weiteren Liste (TETRA+, ZVEI+, FMS+, POCSAG+): Titel der Liste, Art der
    /// Auswahl (Standorte, einzelne Kennungen oder Ausdruck), der daraus gebaute Ausdruck und ob
    /// nur passende (MatchAll) oder alle außer den passenden Telegrammen gezeigt werden.
    /// ListTyp ist null, solange die Liste neu ist.
    /// </summary>
    public class ListFilter
    {
        public enum Filtertyp { Ort, Spez, Regex }

        /// <summary>
        /// Listentypen für ListTyp
        /// </summary>
        public const int Fms = 0, Zvei = 1, Pocsag = 2, Tetra = 3;

        public int FilterTyp { get; set; }
        public string Title { get; set; }
        public Regex RegexFilter { get; set; }
        public int? ListTyp { get; set; }
        public bool MatchAll { get; set; }
    }
}
