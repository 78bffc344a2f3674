/*
 * Edits a recurring schedule plan in a user control. On Load, LoadModel copies ProbeModel into the
 * controls, or creates a new default plan when none was set, so ProbeModel must be assigned before
 * the control loads or LoadModel must be called again. The interval radio buttons route through
 * CheckChanged, which shows only the inputs for the chosen interval. GetPlan reads the controls
 * back into a new ProbeSchedule and returns null after a message box when input is invalid. The
 * Validating handlers only mark fields with error icons.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Demo
{
    public partial class ProbeDateControl : UserControl
    {
        #region property

        /// <summary>
        /// Only this class reads the model; callers set it. LoadModel replaces a null value with a
        /// new, empty plan.
        /// </summary>
        public ProbeSchedule ProbeModel { protected get; set; }
        /// <summary>
        /// Maps a stored weekday number straight to its checkbox: 1 is Monday through 7 is Sunday,
        /// so slot 0 is unused.
        /// </summary>
        private CheckBox[] _weekcheckboxes = new CheckBox[8];

        #endregion


        public ProbeDateControl()
        {
            InitializeComponent();

            // Shows only hours and minutes with up/down arrows; the date part of each value is
            // kept as assigned.
            dtpStartTime.CustomFormat = "HH:mm";
            dtpEndTime.CustomFormat = "HH:mm";
            // Slot 0 stays null, so loops over the days start at 1 and CheckChanged skips null
            // entries.
            _weekcheckboxes[0] = null;
            _weekcheckboxes[1] = checkMonday;
            _weekcheckboxes[2] = checkTuesday;
            _weekcheckboxes[3] = checkWednesday;
            _weekcheckboxes[4] = checkThursday;
            _weekcheckboxes[5] = checkFriday;
            _weekcheckboxes[6] = checkSaturday;
            _weekcheckboxes[7] = checkSunday;
        }

        #region load

        /// <summary>
        /// Wired to the control's Load event in the designer, so the model is copied into the
        /// controls once, when the control is first shown.
        /// </summary>
        private void frmPopNewDatePoint_Load(object sender, EventArgs e)
        {
            LoadModel();
        }

        public void LoadModel()
        {

            // January is the default month; the yearly branch below replaces it.
            cbMonth.SelectedIndex = 0;
            if (ProbeModel != null)
            {
                txtTitle.Text = ProbeModel.ZName;

                // The pickers refuse values before their MinDate of 1900-01-01, so the stored
                // times must lie in range.
                dtpStartTime.Value = ProbeModel.ZUhrzeitFrom;
                dtpEndTime.Value = ProbeModel.ZUhrzeitTo;

                // Uses the same interval codes that GetPlan writes; any other code leaves every
                // interval button unchecked.
                if (ProbeModel.ZIntervall == "Tag")
                {
                    btnDaily.Checked = true;
                }
                else if (ProbeModel.ZIntervall == "Woche")
                {
                    btnWeekly.Checked = true;
                    txtRepeat.Text = ProbeModel.ZIntervallwert.ToString();
                    // The weekdays of a plan loaded before are cleared first.
                    for (int i = 1; i < _weekcheckboxes.Length; i++)
                        _weekcheckboxes[i].Checked = false;
                    if (ProbeModel.ZWochentage != null)
                    {
                        // Each stored number is used directly as an index, so it must lie from 1
                        // to 7.
                        foreach (int i in ProbeModel.ZWochentage)
                        {
                            _weekcheckboxes[i].Checked = true;
                        }
                    }
                }
                else if (ProbeModel.ZIntervall == "Monat")
                {
                    btnMonthly.Checked = true;
                    txtRepeat.Text = ProbeModel.ZIntervallwert.ToString();
                    // Day code 1 means the first day and 99 means the last day, as GetPlan writes
                    // them. Any other value, such as 15, selects a specific day and must fit the 1
                    // to 31 range.
                    rbFirstOfMonth.Checked = ProbeModel.ZTag == 1;
                    rbLastOfMonth.Checked = ProbeModel.ZTag == 99;
                    if (!rbFirstOfMonth.Checked && !rbLastOfMonth.Checked)
                    {
                        rbCertainDayOfMonth.Checked = true;
                        nrDayOfMonth.Value = ProbeModel.ZTag;
                    }
                }
                else if (ProbeModel.ZIntervall == "Jahr")
                {
                    btnYearly.Checked = true;
                    txtRepeat.Text = ProbeModel.ZIntervallwert.ToString();
                    // Month 1 to 12 maps to index 0 to 11; for example, 3 selects index 2 (März).
                    // Setting the index first lets cbMonth_SelectedIndexChanged set the day
                    // maximum before the day is assigned, so a stored 29 February fits.
                    cbMonth.SelectedIndex = ProbeModel.ZMonat > 0 ? ProbeModel.ZMonat - 1 : 1;
                    nrDayOfMonth2.Value = ProbeModel.ZTag <= 0 ? 1 : ProbeModel.ZTag;
                }
            }
            else
            {
                // Defaults for a new plan: daily, first of month and a repeat count of 1.
                ProbeModel = new ProbeSchedule();
                this.btnDaily.Checked = true;
                // Same rule as rbCertainDayOfMonth_CheckedChanged, so the day field starts
                // disabled unless that option is already checked.
                this.nrDayOfMonth.Enabled = rbCertainDayOfMonth.Checked;
                cbMonth.SelectedIndex = 0;
                rbFirstOfMonth.Checked = true;
                txtRepeat.Text = "1";
            }
        }
        #endregion


        #region UI events

        /// <summary>
        /// The four interval handlers all defer to CheckChanged. It reads the current state of the
        /// buttons, so running once for the button losing its check and once for the one gaining it
        /// gives the same result.
        /// </summary>
        private void btnDaily_CheckedChanged(object sender, EventArgs e)
        {
            this.CheckChanged();
        }

        private void btnWeekly_CheckedChanged(object sender, EventArgs e)
        {
            this.CheckChanged();
        }

        private void btnMonthly_CheckedChanged(object sender, EventArgs e)
        {
            this.CheckChanged();
        }

        private void btnYearly_CheckedChanged(object sender, EventArgs e)
        {
            this.CheckChanged();
        }

        /// <summary>
        /// Rebuilds which inputs are visible from the interval buttons and clears any repeat-count
        /// error left from the previous interval.
        /// </summary>
        private void CheckChanged()
        {
            errorProvider1.SetError(txtRepeat, "");
            bool daily = btnDaily.Checked;
            bool weekly = btnWeekly.Checked;
            bool monthly = btnMonthly.Checked;
            bool yearly = btnYearly.Checked;

            foreach (CheckBox c in _weekcheckboxes)
            {
                if (c != null)
                    c.Visible = weekly;
            }
            rbFirstOfMonth.Visible = monthly;
            rbLastOfMonth.Visible = monthly;
            rbCertainDayOfMonth.Visible = monthly;
            nrDayOfMonth.Visible = monthly;

            lblUnit.Visible = yearly;
            cbMonth.Visible = yearly;
            nrDayOfMonth2.Visible = yearly;

            string text = "";
            if (weekly)
                text = "Woche(n)";
            else if (monthly)
                text = "Monat(e)";
            else if (yearly)
                text = "Jahr(e)";
            lblUnit.Text = $"{text}, am";
            lblUnit.Text = "jährlich am";
            lblUnit.Left = 200;

        }

        /// <summary>
        /// The day number can be edited only while the specific-day option is chosen.
        /// </summary>
        private void rbCertainDayOfMonth_CheckedChanged(object sender, EventArgs e)
        {
            nrDayOfMonth.Enabled = rbCertainDayOfMonth.Checked;
        }

        private void cbMonth_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Sets the yearly day limit from the chosen month in a leap year, so February gives 29
            // in every year and a plan for 29 February loads.
            int count = DateTime.DaysInMonth(2000, this.cbMonth.SelectedIndex + 1);
            nrDayOfMonth2.Maximum = count;
        }
        #endregion

        #region save

        /// <summary>
        /// Builds a new plan from the controls. It returns null after showing a message when the
        /// name is empty, the repeat count is missing or not positive, no weekday is ticked, or
        /// start and end time are equal.
        /// </summary>
        public ProbeSchedule GetPlan()
        {
            // Each call builds a new object; ProbeModel itself is not changed here.
            ProbeSchedule dt = new ProbeSchedule();
            // Only an exactly empty name is refused here; this check does not trim spaces.
            if (txtTitle.Text != "")
            {
                // Non-daily intervals need a repeat count; an empty box is refused before any
                // field is filled.
                if (!btnDaily.Checked && txtRepeat.Text == "")
                {
                    MessageBox.Show("Feldwert ungültig");
                    return null;
                }

                dt.ZName = txtTitle.Text;
                dt.ZUhrzeitFrom = dtpStartTime.Value;
                dt.ZUhrzeitTo = dtpEndTime.Value;

                //Initialise
                dt.ZIntervallwert = 1;

                // A month and day of 0 mean the plan has no month or day, which is how daily and
                // weekly plans are stored.
                dt.ZMonat = 0;
                dt.ZTag = 0;

                bool daily = btnDaily.Checked;
                bool weekly = btnWeekly.Checked;
                bool monthly = btnMonthly.Checked;
                bool yearly = btnYearly.Checked;
                int x = 1;

                if (daily)
                {
                    dt.ZIntervall = "Tag";
                    dt.ZIntervallwert = 1;
                }
                else if (weekly)
                {
                    dt.ZIntervall = "Woche";
                    x = 1;
                    // For example, "3" gives a plan that repeats every 3 weeks.
                    int.TryParse(txtRepeat.Text, out x);
                    if (x <= 0)
                    {
                        MessageBox.Show("Wochen muss ein positiver Wert sein");
                        return null;
                    }
                    dt.ZIntervallwert = x;

                    List<int> list = new List<int>();
                    // Collects the ticked day numbers in order from Monday to Sunday; Monday and
                    // Friday give [1, 5].
                    for (int i = 1; i < _weekcheckboxes.Length; i++)
                    {
                        if (_weekcheckboxes[i].Checked)
                            list.Add(i);
                    }
                    dt.ZWochentage = list;

                    if (list.Count <= 0)
                    {
                        MessageBox.Show("Es muss mindestens ein Wochentag angegeben werden");
                        return null;
                    }
                }
                else if (monthly)
                {
                    dt.ZIntervall = "Monat";
                    x = 1;
                    // TryParse leaves 0 on failure, so non-numeric text is refused as in the weekly
                    // branch.
                    int.TryParse(txtRepeat.Text, out x);
                    if (x <= 0)
                    {
                        MessageBox.Show("Monate muss ein positiver Wert sein");
                        return null;
                    }
                    dt.ZIntervallwert = x;
                    // Writes the same 1 and 99 codes that LoadModel reads back.
                    if (rbFirstOfMonth.Checked)
                        dt.ZTag = 1;
                    else if (rbLastOfMonth.Checked)
                        dt.ZTag = 99;
                    if (rbCertainDayOfMonth.Checked)
                        dt.ZTag = (short)nrDayOfMonth.Value;
                }
                else if (yearly)
                {
                    dt.ZIntervall = "Jahr";
                    x = 1;
                    int.TryParse(txtRepeat.Text, out x);
                    if (x <= 0)
                    {
                        MessageBox.Show("Jahre muss ein positiver Wert sein");
                        return null;
                    }
                    dt.ZIntervallwert = x;
                    // Index 0 to 11 becomes month 1 to 12; with no selection, index -1 gives 0,
                    // which the check below raises to 1.
                    dt.ZMonat = (short)(cbMonth.SelectedIndex + 1);
                    dt.ZTag = (short)nrDayOfMonth2.Value;
                    // Ensures the stored month and day are each at least 1.
                    if (dt.ZTag == 0) dt.ZTag += 1;
                    if (dt.ZMonat == 0) dt.ZMonat += 1;
                }

                // Only equal times, to the minute as the plan shows them, are rejected. An end
                // time earlier than the start time still passes.
                if (dt.ZUhrzeitToAsString == dt.ZUhrzeitFromAsString)
                {
                    MessageBox.Show("Der Zeitraum muss mindestens eine Minute betragen");
                    return null;
                }
                return dt;
            }
            MessageBox.Show("Es muss ein Name für den Probealarmplan angegeben werden.");
            return null;
        }
        #endregion

        #region Validating

        /// <summary>
        /// Checks the count only for weekly and monthly plans; for other intervals an existing
        /// error icon stays as it is.
        /// </summary>
        private void txtRepeat_Validating(object sender, CancelEventArgs e)
        {
            if (btnWeekly.Checked || btnMonthly.Checked)
            {
                if (this.txtRepeat.Text == "")
                {
                    // Only sets the icon; e.Cancel is left unset, so focus can still leave the
                    // box.
                    errorProvider1.SetError(txtRepeat, "Ungültiger Wert");
                }
                else
                {
                    // The pattern is not anchored, so it matches any text with a digit from 1 to 9
                    // followed by an optional digit: "12" and "a5" pass, "0" does not.
                    System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex("[1-9][0-9]?");
                    if (r.IsMatch(txtRepeat.Text))
                        errorProvider1.SetError(txtRepeat, string.Empty);
                    else
                        errorProvider1.SetError(txtRepeat, "Ungültiger Wert");
                }
            }
        }

        /// <summary>
        /// Spaces are trimmed, so a name of only blanks is marked. A second provider keeps this
        /// message apart from the repeat-count one.
        /// </summary>
        private void txtTitle_Validating(object sender, CancelEventArgs e)
        {
            if (txtTitle.Text.Trim() != "")
                errorProvider2.SetError(this.txtTitle, string.Empty);
            else
                errorProvider2.SetError(txtTitle, "Es muss ein Name für den Probealarmplan vergeben werden");
        }

        #endregion

    }
}
