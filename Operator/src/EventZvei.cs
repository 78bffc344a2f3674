/*
 * Turns a received ZVEI message into an event. The constructor sets the event name, and Parse
 * copies the number, name and time ticks, then builds the list of recipients.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Helper;
using Operator.DB.Data;

namespace Operator
{
    [XmlRoot("event")]
	public class EventZvei : Event
    {
        public EventZvei()
        {
            Name = "ZVEI";
        }

        /// <summary>
        /// Fills this ALarm from Zvei message
        /// </summary>
        public void Parse(DataZvei z)
        {
            Address = z.Nr;
            Shortdescription = z.Name;
            Longdescription = z.Name;
            Timestamp = z.Time.Ticks.ToString();
            Users = new List<string>();
            // Units from the comma-separated Alarmtool/Einheit setting are added only for the
            // license IDs checked in IsCalnefen and only when the setting is non-empty. The parts
            // are not trimmed, so "a, b" gives "a" and " b". The ZVEI number is always added last.
            if (IsCalnefen() && Globals.Config.Settings["Alarmtool"]["Einheit"] != null && Globals.Config.Settings["Alarmtool"]["Einheit"].Value != "")
                Users.AddRange(Globals.Config.Settings["Alarmtool"]["Einheit"].Value.Split(',').ToList());
            Users.Add(z.Nr);
        }

        private bool IsCalnefen() =>
            Globals.UserLicence != null && (Globals.UserLicence.ID == "2439036" || Globals.UserLicence.ID == "5780397" || Globals.UserLicence.ID == "5593749");
    }
}
