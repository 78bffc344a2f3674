/*
 * Shows the list display options of generalconfig.xml as one control per key and writes them back
 * on apply. The constructor stacks the rows in call order, because each row's y position comes
 * from the current number of controls on the page. OnInit reads each key into its control,
 * converting empty or invalid values into usable defaults. OnApply writes every control back and
 * commits the configuration once.
 */
using System;
using System.Windows.Forms;
using Control.FirefoxDialog;
using Operator;

namespace Demo
{
    /// <summary>
    /// Seite "Anzeige": die Darstellung der Listen im RadioOperator, die sonst keine Seite einstellt.
    /// Ein Steuerelement je Schlüssel der generalconfig.xml.
    /// </summary>
    public class PageDesign : PropertyPage
    {
        CheckBox checkGridlinesMic = new CheckBox();
        CheckBox checkGridlinesTetra = new CheckBox();
        NumericUpDown nrFontSize = new NumericUpDown();
        CheckBox checkInsertAtTop = new CheckBox();
        CheckBox checkTetraOnlyFromData = new CheckBox();
        CheckBox checkHideUnkown = new CheckBox();

        public PageDesign()
        {
            Size = new System.Drawing.Size(757, 506);
            AddRow(checkGridlinesMic, "Gitternetzlinien in der GPS-Mic-Liste");
            AddRow(checkGridlinesTetra, "Gitternetzlinien in der TETRA-Liste");
            AddRow(checkInsertAtTop, "Neue Einträge oben in die Listen einfügen");
            AddRow(checkTetraOnlyFromData, "TETRA-Liste: nur Teilnehmer aus den Daten zeigen");
            AddRow(checkHideUnkown, "TETRA-Liste: unbekannte Teilnehmer ausblenden");

            Label lblFontSize = new Label();
            lblFontSize.Text = "Schriftgröße der Listen:";
            lblFontSize.AutoSize = true;
            // Five checkboxes exist at this point, so the font row starts at 16 + 28 × 5 = 156 for
            // the field and 159 for its label, which sits 3 pixels lower to line up the text.
            lblFontSize.Location = new System.Drawing.Point(12, 16 + 28 * Controls.Count + 3);
            nrFontSize.Location = new System.Drawing.Point(170, 16 + 28 * Controls.Count);
            nrFontSize.DecimalPlaces = 2;
            nrFontSize.Increment = 0.25m;
            nrFontSize.Minimum = 6;
            nrFontSize.Maximum = 30;
            nrFontSize.Width = 70;
            Controls.Add(lblFontSize);
            Controls.Add(nrFontSize);
        }

        private void AddRow(CheckBox check, string text)
        {
            check.Text = text;
            check.AutoSize = true;
            // Each call adds exactly one control, so the rows land 28 pixels apart in the order of
            // the calls.
            check.Location = new System.Drawing.Point(12, 16 + 28 * Controls.Count);
            Controls.Add(check);
        }

        public override void OnInit()
        {
            checkGridlinesMic.Checked = Globals.Config.Settings["Gridlines"]["Mic"].boolValue;
            checkGridlinesTetra.Checked = Globals.Config.Settings["Gridlines"]["Tetra"].boolValue;
            // Leer heißt oben einfügen, wie die Listen des RadioOperators es lesen.
            checkInsertAtTop.Checked = Globals.Config.Settings["Lists"]["InsertAtTop"].Value == string.Empty
                || Globals.Config.Settings["Lists"]["InsertAtTop"].boolValue;
            checkTetraOnlyFromData.Checked = Globals.Config.Settings["Lists"]["TetraOnlyFromData"].boolValue;
            checkHideUnkown.Checked = Globals.Config.Settings["Lists"]["HideUnkown"].boolValue;
            // 0 oder nichts gespeichert: 8,25 wie im RadioOperator
            float fontSize = Globals.Config.Settings["ListViews"]["FontSize"].floatValue;
            if (fontSize <= 0)
                fontSize = 8.25f;
            // NumericUpDown rejects values outside Minimum and Maximum, so the stored size is
            // clamped to 6–30 first; for example, 40 becomes 30 and 4 becomes 6.
            nrFontSize.Value = Math.Max(nrFontSize.Minimum, Math.Min(nrFontSize.Maximum, (decimal)fontSize));
        }

        public override void OnApply()
        {
            Globals.Config.Settings["Gridlines"]["Mic"].boolValue = checkGridlinesMic.Checked;
            Globals.Config.Settings["Gridlines"]["Tetra"].boolValue = checkGridlinesTetra.Checked;
            // The value is always written as an explicit bool, so after applying it is no longer
            // empty.
            Globals.Config.Settings["Lists"]["InsertAtTop"].boolValue = checkInsertAtTop.Checked;
            Globals.Config.Settings["Lists"]["TetraOnlyFromData"].boolValue = checkTetraOnlyFromData.Checked;
            Globals.Config.Settings["Lists"]["HideUnkown"].boolValue = checkHideUnkown.Checked;
            Globals.Config.Settings["ListViews"]["FontSize"].floatValue = (float)nrFontSize.Value;
            // One Commit after all the keys writes them together.
            Globals.Config.Commit();
        }
    }
}
