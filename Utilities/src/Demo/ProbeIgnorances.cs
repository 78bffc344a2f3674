using System.Collections.Generic;

namespace Demo
{
    /// <summary>
    /// Three opt-out flags carried alongside a test-alarm schedule; all default to false.
    /// </summary>
    public class ProbeIgnorances
    {
        public bool NoAuswertung { get; set; }
        public bool NoActions { get; set; }
        public bool NoStatics { get; set; }
        /// <summary>
        /// Texts of the actions not run in the period (PageProbe's list); null means all.
        /// </summary>
        public List<string> DisabledActions { get; set; }
        public ProbeIgnorances()
        {
        }
    }
}
