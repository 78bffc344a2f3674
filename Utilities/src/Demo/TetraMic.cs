/*
 * Defines two plain data holders: Mic, which describes a microphone by identifier, name, group,
 * display color and last-contact time, and TetraRule, a Rule that carries a display name, status
 * and message text.
 */
using System;
using System.Drawing;

namespace Demo {
    // ********************************************************
    public class Mic {

        public string Identifier { get; set; }
        public string Name { get; set; }
        public string GroupName { get; set; }
        public Color BgColor { get; set; }
        public DateTime LastContact { get; set; } // für Verzeichnisdienstanfragen
    } // class Mic
    // ********************************************************


    // ********************************************************
    public class TetraRule : Rule {

        /// <summary>
        /// Identifier is not declared in this class, so it comes from the Rule base, and here it
        /// receives the Guid.
        /// </summary>
        public TetraRule(string name, Guid g) {
            DisplayName = name;
            Identifier = g;
        }

        public string DisplayName { get; set; }
        public string Status { get; set; }
        public string Message { get; set; }

    } // class TetraRule : Rule
    // ********************************************************
} // namespace Demo
