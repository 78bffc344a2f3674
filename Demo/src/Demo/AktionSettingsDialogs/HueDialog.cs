using System.Collections.Generic;
using System.Windows.Forms;

namespace Demo.AktionSettingsDialogs
{
    /// <summary>
    /// Einstellungen der Aktion "Hue Licht schalten": Bridge, Benutzer, Lampen, an oder aus.
    /// </summary>
    public class HueDialog : SettingsForm
    {
        private readonly TextBox txtLights = new TextBox();
        private List<int> _lights;

        public Hue Settings { get; private set; }

        public HueDialog(Hue h) : base("Hue Einstellungen")
        {
            Settings = h ?? new Hue();
            Bind(Settings, "Bridge", "Bridge (IP oder Name):");
            Bind(Settings, "User", "Benutzer der Bridge:");
            txtLights.Name = "Lights";
            txtLights.Width = 260;
            txtLights.Text = Settings.Lights == null ? "" : string.Join(", ", Settings.Lights);
            AddRow("Lampen (z.B. 1, 3):", txtLights, null);
            Bind(Settings, "On", "Einschalten (sonst ausschalten)");
        }

        protected override bool Check()
        {
            if (!TryParseNumbers(txtLights.Text, out _lights))
            {
                MessageBox.Show(string.Format("\"{0}\" sind keine Lampennummern. Beispiel: 1, 3", txtLights.Text));
                return false;
            }
            return true;
        }

        protected override void Apply()
        {
            Settings.Lights = _lights;
        }
    }
}
