namespace Demo
{
    /// <summary>
    /// Eine ZVEI-Schleife: Folge mit 5 Stellen und Bezeichnung.
    /// </summary>
    public class FME
    {
        public string Folge { get; set; }
        public string Bezeichnung { get; set; }
    }
}
