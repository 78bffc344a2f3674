using System;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

namespace Demo.AktionSettingsDialogs
{
    /// <summary>
    /// Einstellungen der Aktion "Drucken": Drucker, Kopf und Text mit Platzhaltern, Logo.
    /// </summary>
    public class PrintDialog : SettingsForm
    {
        private readonly ComboBox cbPrinter = new ComboBox();
        private readonly Label lblLogo = new Label();
        private string _logo;

        public Print Settings { get; private set; }

        public PrintDialog(Print p) : base("Druck Einstellungen")
        {
            Settings = p ?? new Print();
            _logo = Settings.LogoBase64;

            cbPrinter.Name = "PrinterName";
            cbPrinter.Width = 260;
            foreach (string printer in PrinterSettings.InstalledPrinters)
                cbPrinter.Items.Add(printer);
            // Leer heißt: Standarddrucker.
            cbPrinter.Text = Settings.PrinterName ?? "";
            AddRow("Drucker (leer = Standard):", cbPrinter, null);
            Bind(Settings, "Head", "Kopf:", wildcards: true, multiline: true);
            Bind(Settings, "Body", "Text:", wildcards: true, multiline: true);

            Button btnLogo = new Button { Text = "...", Width = 40 };
            btnLogo.Click += delegate { ChooseLogo(); };
            lblLogo.AutoSize = true;
            ShowLogo();
            AddRow("Logo:", lblLogo, btnLogo);
        }

        private void ShowLogo()
        {
            lblLogo.Text = string.IsNullOrEmpty(_logo) ? "(kein Logo)" : "Bild, " + (_logo.Length * 3 / 4) + " Bytes";
        }

        /// <summary>
        /// Ein Bild wird als Base64 gespeichert; Abbrechen in der Dateiauswahl entfernt das Logo.
        /// </summary>
        private void ChooseLogo()
        {
            OpenFileDialog dlg = new OpenFileDialog { Filter = "Bilder (*.png;*.jpg;*.bmp;*.gif)|*.png;*.jpg;*.bmp;*.gif" };
            _logo = dlg.ShowDialog(this) == DialogResult.OK ? Convert.ToBase64String(File.ReadAllBytes(dlg.FileName)) : null;
            ShowLogo();
        }

        protected override void Apply()
        {
            Settings.PrinterName = cbPrinter.Text.Trim();
            Settings.LogoBase64 = _logo;
        }
    }
}
