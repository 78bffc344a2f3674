using System.Windows.Forms;

namespace Demo
{
    /// <summary>
    /// Einstellungen der Aktion "Alarmtool": das Telegramm der Regel geht an das Alarmtool (Host
    /// und Port unter Alarmtool in der Konfiguration).
    /// </summary>
    public class AlarmtoolDialog : SettingsForm
    {
        public ClassLibrary1.Ruling.ActionSettings.Alarmtool alarmtoolsettings { get; private set; }

        public AlarmtoolDialog(ClassLibrary1.Ruling.ActionSettings.Alarmtool a, Rule rule) : base("Alarmtool Einstellungen")
        {
            alarmtoolsettings = a ?? new ClassLibrary1.Ruling.ActionSettings.Alarmtool();
            string regel = rule == null ? "" : rule.Expression;
            AddRow("Regel:", new Label { Text = regel, AutoSize = true }, null);
            Bind(alarmtoolsettings, "IsExpressAlarm", "Express-Alarm");
        }
    }
}
