/*
 * Edits one PersonWeather. The name, mail and SMS members are bound through SettingsForm.Bind, and
 * each warning level gets a checkbox in a panel added with AddRow. The checkboxes start from the
 * flags set in Person.Grade. Check validates the bound controls by looking them up by name, and
 * Apply rebuilds Grade from the checkboxes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Helper;

namespace Demo
{
    /// <summary>
    /// Ein Empfänger der Unwetterwarnungen (PageWetter): Name, Mail und/oder SMS und die
    /// Warnstufen, die er bekommt.
    /// </summary>
    public class WeatherNotifyPerson : SettingsForm
    {
        /// <summary>
        /// Filled once in the constructor. Apply reads only this map to rebuild Grade, so every
        /// level checkbox must be stored here.
        /// </summary>
        private readonly Dictionary<WarningStufe, CheckBox> _stufen = new Dictionary<WarningStufe, CheckBox>();

        public PersonWeather Person { get; private set; }

        /// <summary>
        /// Opens the dialog for a new recipient with a default PersonWeather.
        /// </summary>
        public WeatherNotifyPerson() : this(null)
        {
        }

        public WeatherNotifyPerson(PersonWeather p) : base("Empfänger")
        {
            Person = p ?? new PersonWeather();
            Bind(Person, "Name", "Name:");
            Bind(Person, "SendMail", "Mail senden");
            Bind(Person, "Mail", "Mailadresse:");
            Bind(Person, "SendSMS", "SMS senden");
            Bind(Person, "MobileNr", "Handynummer:");
            FlowLayoutPanel panel = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.TopDown };
            // Enum.GetValues returns the values ordered by their underlying values, and the
            // checkboxes appear top to bottom in that order.
            foreach (WarningStufe stufe in Enum.GetValues(typeof(WarningStufe)))
            {
                // Keine gets no checkbox, because Apply uses it as the starting value of an empty
                // set of levels.
                if (stufe == WarningStufe.Keine)
                    continue;
                // Checked mirrors whether this level's flag is set in the current Grade.
                CheckBox cb = new CheckBox { Text = stufe.ToString(), Name = "check" + stufe, AutoSize = true, Checked = FlagsHelper.IsSet(Person.Grade, stufe) };
                _stufen.Add(stufe, cb);
                panel.Controls.Add(cb);
            }
            AddRow("Warnstufen:", panel, null);
        }

        /// <summary>
        /// Only the first failing rule is shown, and the method then returns false. The name is
        /// checked first, then mail, then SMS. Whitespace-only input counts as empty because of
        /// Trim.
        /// </summary>
        protected override bool Check()
        {
            string msg = null;
            // Find looks the controls up by the member names passed to Bind, so this check relies
            // on Bind naming its controls that way.
            if (Find("Name").Text.Trim() == "")
                msg = "Es muss ein Name angegeben werden";
            else if (((CheckBox)Find("SendMail")).Checked && Find("Mail").Text.Trim() == "")
                msg = "Für den Mailversand muss eine Mailadresse angegeben werden";
            else if (((CheckBox)Find("SendSMS")).Checked && Find("MobileNr").Text.Trim() == "")
                msg = "Für den SMS-Versand muss eine Handynummer angegeben werden";
            if (msg != null)
                MessageBox.Show(msg);
            return msg == null;
        }

        protected override void Apply()
        {
            // Starting from Keine and setting only the checked levels clears every unchecked one.
            // For example, two checked boxes give a Grade with exactly those two flags.
            WarningStufe grade = WarningStufe.Keine;
            foreach (KeyValuePair<WarningStufe, CheckBox> pair in _stufen)
            {
                if (pair.Value.Checked)
                    FlagsHelper.Set(ref grade, pair.Key);
            }
            Person.Grade = grade;
        }

        /// <summary>
        /// Searches child controls recursively and takes the first match. If no control has that
        /// name, indexing [0] throws IndexOutOfRangeException.
        /// </summary>
        private System.Windows.Forms.Control Find(string name)
        {
            return Controls.Find(name, true)[0];
        }
    }
}
