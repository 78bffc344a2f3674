using System;
using System.Collections.Generic;

namespace Demo {
    // ********************************************************
    /// <summary>
    /// Bedingung mit ihren Aktionen, gespeichert in data.db4o. Alle Eigenschaften haben einen
    /// öffentlichen Setter: Extensions.CopyTo kopiert beim Duplizieren per Reflection.
    /// </summary>
    public class Rule {

        public Rule() {
            Actions = new List<RuleAction>();
            ExceptFor = new List<string>();
        }

        public Guid Identifier { get; set; }
        public List<RuleAction> Actions { get; set; }
        /// <summary>
        /// Kennung, Folge oder RIC; "?" und "[von-bis]" stehen für eine Stelle.
        /// </summary>
        public string Expression { get; set; }
        /// <summary>
        /// Text des Auswahlfelds (Nummer oder Name), aus dem die Bedingung eingegeben wurde.
        /// </summary>
        public string ExpressionBase { get; set; }
        public bool EnteredManual { get; set; }
        /// <summary>
        /// Bedingung in der erweiterten Ansicht (je Stelle) eingegeben.
        /// </summary>
        public bool EnteredMore { get; set; }
        public int ReloadSeconds { get; set; }
        /// <summary>
        /// Kennungen, für die die Regel nicht gilt (ZVEI, POCSAG).
        /// </summary>
        public List<string> ExceptFor { get; set; }

    } // class Rule
    // ********************************************************


    // ********************************************************
    public class ZveiRule : Rule {

        public ZveiRule(string name, Guid g) {
            DisplayName = name;
            Identifier = g;
        }

        public string DisplayName { get; set; }

    } // class ZveiRule : Rule
    // ********************************************************


    // ********************************************************
    public class FmsRule : Rule {

        public FmsRule(string name, Guid g) {
            DisplayName = name;
            Identifier = g;
        }

        public string DisplayName { get; set; }
        /// <summary>
        /// 0 vom Fahrzeug, 1 von der Leitstelle.
        /// </summary>
        public int Dir { get; set; }
        /// <summary>
        /// Statusnummer, -1 für jeden Status.
        /// </summary>
        public int Status { get; set; }
        public string Message { get; set; }

    } // class FmsRule : Rule
    // ********************************************************


    // ********************************************************
    public class PocRule : Rule {

        public PocRule(string name, Guid g) {
            DisplayName = name;
            Identifier = g;
        }

        public string DisplayName { get; set; }
        public string Message { get; set; }

    } // class PocRule : Rule
    // ********************************************************
} // namespace Demo
