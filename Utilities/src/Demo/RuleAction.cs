using System;

namespace Demo {
    // ********************************************************
    /// <summary>
    /// Eine Aktion einer Regel. Ausgeführt wird sie von perform (RuleAction.Perform.cs).
    /// </summary>
    public partial class RuleAction {

        public RuleAction(Guid g) {
            Identifier = g;
        }

        public Guid Identifier { get; set; }
        /// <summary>
        /// 0 Ton abspielen, 1 Programm ausführen, 2 Plugin, 3 Aufnahme.
        /// </summary>
        public int ActionType { get; set; }
        /// <summary>
        /// Eintrag der Auswahl zum ActionType; beim Plugin der Wert von PageRules.ConfigType.
        /// </summary>
        public int ActionTypeDetail { get; set; }
        /// <summary>
        /// Sounddatei, Programmzeile, MAC-Adresse oder Aufnahmedauer ("60s").
        /// </summary>
        public string ActionLine { get; set; }
        /// <summary>
        /// Anzeigename der Aktion (Text der Auswahl).
        /// </summary>
        public string ClearName { get; set; }
        public int DelayInMs { get; set; }
        /// <summary>
        /// Einheit der Verzögerung: 0 ms, 1 s, 2 m, 3 h.
        /// </summary>
        public int TimeUnit { get; set; }
        /// <summary>
        /// Einstellungen der Aktion (SMS, Mail, Rec, Print, ...).
        /// </summary>
        public object Settings { get; set; }
        public bool IsExpressAlarm { get; set; }
        public string ExpressAlarmRic { get; set; }

    } // class RuleAction
    // ********************************************************
} // namespace Demo
