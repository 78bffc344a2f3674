/*
 * Adds a ZVEI row with the sequence and the name from the FME data, unless MatchFilter returns
 * true for the sequence.
 */
using System.Drawing;

namespace Operator
{
    /// <summary>
    /// ZVEI-Liste: Folge und Bezeichnung aus den Daten.
    /// </summary>
    public class DummyZveiList : DummyListBase
    {
        public DummyZveiList()
            : base("ZVEI Liste", "zveilist", "Zvei", new string[] { "Folge", "Bezeichnung" }, new int[] { 70, 200 })
        {
            Name = "DummyZveiList";
        }

        public void Add(DataZvei z, Demo.FME fme)
        {
            if (!MatchFilter(z.Nr))
            {
                var lvi = NewItem(z.Time);
                lvi.SubItems.Add(z.Nr);
                lvi.SubItems.Add(fme != null ? fme.Bezeichnung : string.Empty);
                // Color.Empty gives the row no colour of its own; Insert still gets the sequence
                // and the FME entry.
                Insert(lvi, Color.Empty, z.Nr, fme);
            }
        }
    }
}
