using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Demo
{
    /// <summary>
    /// Einstellungen der Aktion "Cleware schalten": je Zeile ein USB-Gerät mit den Relais, die
    /// geschaltet werden, z.B. "0: 1, 2" für Gerät 0, Relais 1 und 2.
    /// </summary>
    public class ClewareDialog : SettingsForm
    {
        private readonly TextBox txtProducts = new TextBox();
        private List<ClewareProduct> _products;

        public Cleware clewareSettings { get; private set; }

        public ClewareDialog(Cleware c) : base("Cleware Einstellungen")
        {
            clewareSettings = c ?? new Cleware();
            txtProducts.Name = "Products";
            txtProducts.Multiline = true;
            txtProducts.Width = 260;
            txtProducts.Height = 80;
            if (clewareSettings.Products != null)
                txtProducts.Lines = clewareSettings.Products.Select(p => p.Id + ": " + string.Join(", ", p.RelaisToSwitch)).ToArray();
            AddRow("Gerät: Relais\n(je Zeile eines)", txtProducts, null);
        }

        protected override bool Check()
        {
            _products = new List<ClewareProduct>();
            foreach (string line in ToList(txtProducts.Lines))
            {
                string[] parts = line.Split(':');
                int id = 0;
                List<int> relais = null;
                if (parts.Length != 2 || !int.TryParse(parts[0], out id) || !TryParseNumbers(parts[1], out relais))
                {
                    MessageBox.Show(string.Format("\"{0}\" ist keine gültige Angabe. Beispiel: 0: 1, 2", line));
                    return false;
                }
                _products.Add(new ClewareProduct { Id = id, RelaisToSwitch = relais });
            }
            return true;
        }

        protected override void Apply()
        {
            clewareSettings.Products = _products;
        }
    }
}
