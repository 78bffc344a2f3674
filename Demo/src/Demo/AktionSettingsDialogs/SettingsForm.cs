using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Demo
{
    /// <summary>
    /// Gemeinsame Grundlage der Einstellungsdialoge der Aktionen: eine Zeile je Eigenschaft des
    /// Einstellungsobjekts, OK/Abbrechen. Die Werte werden erst bei OK in das Objekt geschrieben,
    /// Abbrechen lässt es unverändert. Textfelder mit Platzhaltern bekommen eine Schaltfläche, die
    /// den WildCardDialog für den Regeltyp (Typ) öffnet.
    /// </summary>
    public class SettingsForm : Form
    {
        private readonly TableLayoutPanel _table = new TableLayoutPanel();
        private readonly List<Action> _writers = new List<Action>();
        private readonly Button _ok = new Button();

        /// <summary>
        /// Regeltyp (Index von PageRules.cbRegelTyp) für die angebotenen Platzhalter.
        /// </summary>
        public int Typ { get; set; }

        public SettingsForm(string title)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            _table.ColumnCount = 3;
            _table.AutoSize = true;
            _table.Padding = new Padding(6);
            Controls.Add(_table);

            _ok.Text = "&OK";
            _ok.Name = "btnOK";
            _ok.Click += delegate
            {
                if (!Check())
                    return;
                foreach (Action w in _writers)
                    w();
                Apply();
                DialogResult = DialogResult.OK;
            };
            AcceptButton = _ok;
            Button cancel = new Button { Text = "Abbre&chen", DialogResult = DialogResult.Cancel };
            CancelButton = cancel;
            FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true, Anchor = AnchorStyles.Right };
            buttons.Controls.Add(_ok);
            buttons.Controls.Add(cancel);
            Load += delegate { AddRow(null, buttons, null); };
        }

        /// <summary>
        /// Prüft die Eingaben vor dem Übernehmen; false lässt den Dialog offen.
        /// </summary>
        protected virtual bool Check()
        {
            return true;
        }

        /// <summary>
        /// Läuft bei OK, nachdem alle gebundenen Werte geschrieben sind.
        /// </summary>
        protected virtual void Apply()
        {
        }

        /// <summary>
        /// Fügt eine Zeile mit Beschriftung, Steuerelement und optional einer Schaltfläche an.
        /// </summary>
        protected T AddRow<T>(string label, T control, System.Windows.Forms.Control extra) where T : System.Windows.Forms.Control
        {
            int row = _table.RowCount++;
            if (label != null)
                _table.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left }, 0, row);
            _table.Controls.Add(control, 1, row);
            if (extra != null)
                _table.Controls.Add(extra, 2, row);
            return control;
        }

        /// <summary>
        /// Bindet die Eigenschaft prop des Objekts an ein passendes Steuerelement: string als
        /// Textfeld, bool als Häkchen, int als Zahlenfeld, List&lt;string&gt; als Textfeld mit einem
        /// Eintrag je Zeile, List&lt;AppKey&gt; als Tabelle. Das Steuerelement heißt wie die Eigenschaft.
        /// </summary>
        protected System.Windows.Forms.Control Bind(object settings, string prop, string label, bool wildcards = false, bool multiline = false, bool password = false)
        {
            PropertyInfo pi = settings.GetType().GetProperty(prop);
            object value = pi.GetValue(settings, null);
            Type t = pi.PropertyType;
            System.Windows.Forms.Control c;
            if (t == typeof(bool))
            {
                CheckBox cb = new CheckBox { Text = label, AutoSize = true, Checked = (bool)value };
                label = null;
                _writers.Add(() => pi.SetValue(settings, cb.Checked, null));
                c = cb;
            }
            else if (t == typeof(int))
            {
                NumericUpDown nr = new NumericUpDown { Minimum = -100000, Maximum = 100000, Value = (int)value };
                _writers.Add(() => pi.SetValue(settings, (int)nr.Value, null));
                c = nr;
            }
            else if (t == typeof(List<string>))
            {
                TextBox tb = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, Width = 260, Height = 60 };
                if (value != null)
                    tb.Lines = ((List<string>)value).ToArray();
                _writers.Add(() => pi.SetValue(settings, ToList(tb.Lines), null));
                label += "\n(je Zeile einer)";
                c = tb;
            }
            else if (t == typeof(List<AppKey>))
            {
                BindingList<AppKey> keys = new BindingList<AppKey>(value == null ? new List<AppKey>() : ((List<AppKey>)value).ToList());
                DataGridView grid = new DataGridView { DataSource = keys, Width = 260, Height = 90, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
                _writers.Add(() => pi.SetValue(settings, keys.Where(k => !string.IsNullOrEmpty(k.Key)).ToList(), null));
                c = grid;
            }
            else
            {
                TextBox tb = new TextBox { Text = value == null ? "" : value.ToString(), Width = 260 };
                if (multiline)
                {
                    tb.Multiline = true;
                    tb.ScrollBars = ScrollBars.Vertical;
                    tb.Height = 80;
                }
                if (password)
                    tb.UseSystemPasswordChar = true;
                _writers.Add(() => pi.SetValue(settings, tb.Text, null));
                c = tb;
            }
            c.Name = prop;
            Button wc = null;
            if (wildcards)
            {
                wc = new Button { Text = "{...}", Width = 40 };
                wc.Click += delegate { InsertWildCard((TextBox)c); };
            }
            return AddRow(label, c, wc);
        }

        /// <summary>
        /// Fügt den im WildCardDialog gewählten Platzhalter an der Schreibmarke ein.
        /// </summary>
        private void InsertWildCard(TextBox tb)
        {
            WildCardDialog win = new WildCardDialog(Typ);
            if (DialogResult.OK == win.ShowDialog(this))
            {
                int pos = tb.SelectionStart;
                tb.Text = tb.Text.Insert(pos, win.Card);
                tb.SelectionStart = pos + win.Card.Length;
            }
        }

        /// <summary>
        /// Liest durch Komma getrennte Zahlen, z.B. "1, 3"; mindestens eine.
        /// </summary>
        protected static bool TryParseNumbers(string text, out List<int> numbers)
        {
            numbers = new List<int>();
            foreach (string part in text.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int nr;
                if (!int.TryParse(part.Trim(), out nr))
                    return false;
                numbers.Add(nr);
            }
            return numbers.Count > 0;
        }

        /// <summary>
        /// Nicht leere, getrimmte Zeilen.
        /// </summary>
        protected static List<string> ToList(IEnumerable<string> lines)
        {
            return lines.Select(l => l.Trim()).Where(l => l != "").ToList();
        }
    }
}
