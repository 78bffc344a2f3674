/*
 * Lists the placeholders that GetWildCards gives for one rule type and returns the chosen one in
 * Card. The insert button, Enter and a double-click all go through Choose, which closes the form
 * only when an entry is selected. Cancel and Esc close it and leave Card null.
 */
using System;
using System.Windows.Forms;

namespace Demo
{
    /// <summary>
    /// Auswahl eines Platzhalters, den die Aktionen beim Ausführen durch die Werte des Telegramms
    /// ersetzen. Welche es gibt, hängt vom Regeltyp ab (0 ZVEI, 1 FMS, 2 POCSAG, 3 TETRA).
    /// </summary>
    public class WildCardDialog : Form
    {
        private readonly ListBox lbCards = new ListBox();

        /// <summary>
        /// Der gewählte Platzhalter, z.B. "{RIC}".
        /// </summary>
        public string Card { get; private set; }

        public WildCardDialog(int regelTyp)
        {
            Text = "Platzhalter";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            ClientSize = new System.Drawing.Size(220, 260);

            lbCards.Name = "lbCards";
            lbCards.Dock = DockStyle.Fill;
            // The items are the strings from GetWildCards, which is why Choose can cast
            // SelectedItem to string.
            lbCards.Items.AddRange(GetWildCards(regelTyp));
            lbCards.DoubleClick += delegate { Choose(); };

            // This button has no DialogResult, so clicking it with nothing selected keeps the
            // dialog open instead of closing with an empty Card.
            Button btnOk = new Button { Text = "&Einfügen", Dock = DockStyle.Bottom };
            btnOk.Click += delegate { Choose(); };
            AcceptButton = btnOk;
            Button btnCancel = new Button { Text = "Abbre&chen", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            CancelButton = btnCancel;

            // Controls with a higher index dock first: btnCancel takes the bottom edge, btnOk sits
            // above it, and the Fill list box takes what is left.
            Controls.Add(lbCards);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
        }

        private void Choose()
        {
            // With no selection, nothing changes and the form stays open.
            if (lbCards.SelectedItem == null)
                return;
            Card = (string)lbCards.SelectedItem;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Die Platzhalter der Telegramme des Regeltyps, dazu Datum und Uhrzeit.
        /// </summary>
        public static string[] GetWildCards(int regelTyp)
        {
            // Every list ends with the same three date and time placeholders. For example,
            // regelTyp 2 gives seven entries, from "{RIC}" to "{Uhrzeit}".
            switch (regelTyp)
            {
                case 0:
                    return new[] { "{Folge}", "{Bezeichnung}", "{Datum}", "{Datum-hyphen}", "{Uhrzeit}" };
                case 1:
                    return new[] { "{Kennung}", "{Status}", "{Bezeichnung}", "{Meldung}", "{Datum}", "{Datum-hyphen}", "{Uhrzeit}" };
                case 2:
                    return new[] { "{RIC}", "{Sub-RIC}", "{Bezeichnung}", "{Meldung}", "{Datum}", "{Datum-hyphen}", "{Uhrzeit}" };
                case 3:
                    return new[] { "{Sender}", "{Nr}", "{Bezeichnung}", "{Empfaenger}", "{Meldung}", "{Status}", "{GPS}", "{GPSLat}", "{GPSLng}", "{Datum}", "{Datum-hyphen}", "{Uhrzeit}" };
            }
            // Any other value, such as -1 or 4, yields only the date and time placeholders. A new
            // array is built on each call, so callers may change it.
            return new[] { "{Datum}", "{Datum-hyphen}", "{Uhrzeit}" };
        }
    }
}
