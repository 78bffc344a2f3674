/*
 * Holds settings for one numbered server entry: an index fixed by the constructor, plus a display
 * name, activation flags, a program index, a port and an address choice, all freely settable.
 */
namespace Demo {
    // ****************************************************************
    internal class Server {

        // *********************************************************
        // c'tor
        // *********************************************************
        // 
        public Server(int i) {
            // Only Index is set here; the other properties keep their defaults (null, false or 0)
            // until assigned.
            Index = i;
        } // Server()

        // *********************************************************
        // public properties
        // *********************************************************
        //
        public int Index { get; set; }
        public string DisplayName { get; set; }
        public bool Active { get; set; }
        public int ProgramIndex { get; set; }
        public bool ZveiActive { get; set; }
        public bool FmsActive { get; set; }
        public bool PocActive { get; set; }
        public int Port { get; set; }
        public bool Localhost { get; set; }
        public string IP { get; set; }

    } // class Server
    // ****************************************************************
}
