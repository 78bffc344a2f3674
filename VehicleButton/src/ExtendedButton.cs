/*
 * Draws a vehicle tile as a WinForms button with up to four text labels and two lamps: one for
 * statuses that arrive with direction 0 (InnerButton) and one for direction 1 (InnerButton2). The
 * lamps are circles or squares, as set in generalconfig.xml. Each status change goes through
 * SetStatus, which filters the code, updates lamp text and colour, time-bearing labels,
 * StatusAsText and a newest-first history, then invalidates so OnPaint redraws. A Sprechwunsch
 * status starts a blink timer and adds a clearing menu item; CheckKillSprechwunsch, status 15, the
 * killer timer or that item end it. Fms must be assigned before Init, painting or the details
 * menu.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Utils = Helper.Utils;

namespace VehicleButton
{
    public class ExtendedButton : Button
    {
        /// <summary>
        /// Settings are looked up again at each use in SetStatus, OnPaint and
        /// CheckKillSprechwunsch, not only in the constructor.
        /// </summary>
        private VAkos.Xmlconfig xconfig;
        private readonly log4net.ILog logger;

        /// <summary>
        /// Opened for clicks outside the lamp hit area; position 2 is where the "Sprechwunsch
        /// löschen" item goes, and code finds it by checking the text at that index.
        /// </summary>
        private ContextMenu OuterMenu;
        private ContextMenu InnerMenu;
        /// <summary>
        /// Blink timer at 500 ms; each tick flips _Sprechwunsch, so the marker shows for one tick
        /// and hides for the next.
        /// </summary>
        private Timer _timerSprechwunsch = new Timer();
        /// <summary>
        /// Interval comes from DelAfterSekValue; the tick handler disables the timer, so it fires
        /// once per arming.
        /// </summary>
        private Timer _timerSprechwunschKiller = new Timer();
        private ToolTip _toolTip;

        private string _appdatadir;
        /// <summary>
        /// These four are read in the constructor; for KennungTyp 1 OnPaint overwrites the first
        /// three with the Tetra settings.
        /// </summary>
        private bool _square;
        private bool _doNotShowLstStatus;
        private int _boxArt;
        private bool _blinkWholeField;
        private Color _origBgColor;

        /// <summary>
        /// Blink phase that OnPaint reads: true draws the marker or orange field.
        /// </summary>
        private bool _Sprechwunsch;
        /// <summary>
        /// Set when a Sprechwunsch status arrives and kept while blinking is off, so
        /// CheckKillSprechwunsch still knows one is pending.
        /// </summary>
        private bool _lastWasSprechwunsch;

        #region Identifikatoren

        public Demo.FMS Fms { get; set; }
        public int Status { get; set; }
        public string KennungUnique { get; set; }
        public string Ortsname { get; set; }
        public string StatusAsText { get; set; }
        public DateTime TimeWhenSet { get; set; }
        public string StatusTime { get; set; }
        public string StatusDateAndTime { get; set; }
        public string StatusFromFrz { get; set; }
        public string StatusFromLst { get; set; }
        /// <summary>
        /// Newest entry at index 0; the history dialog is handed this list itself.
        /// </summary>
        private List<HistoryElement> _statusHistory = new List<HistoryElement>();

        #endregion

        #region Felder

        private InnerButton innerButton;
        private InnerButton innerButton2;
        private string _label1;
        private string _label2;
        private string _label3;
        private string _label4;
        /// <summary>
        /// Milliseconds the hover tooltip stays up.
        /// </summary>
        protected int _toolTipInterval = 1000;

        #endregion

        #region Konstruktor und Init

        public ExtendedButton(string l1, string l2, string l3, string l4, string status, Color c)
        {
            logger = log4net.LogManager.GetLogger(typeof(ExtendedButton));

            // The RadioOperator folder under application data is created before the config object
            // is built, so the settings file path has an existing directory.
            var appd = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            appd = System.IO.Path.Combine(appd, "RadioOperator");
            if (!System.IO.Directory.Exists(appd))
            {
                System.IO.Directory.CreateDirectory(appd);
            }
            _appdatadir = appd;
            xconfig = new VAkos.Xmlconfig(System.IO.Path.Combine(appd, "generalconfig.xml"), true);

            this.Label1 = l1;
            this.Label2 = l2;
            this.Label3 = l3;
            this.Label4 = l4;
            // Reading InnerButton creates the lamp on first access, so the lamp exists before
            // InitAll and OnPaint use it.
            this.InnerButton.Text = status;
            this.InnerButton.BackColor = c;

            // Menus, timers and tooltip must exist before anything can call SetStatus, which adds
            // menu items and enables the timers.
            InitAll();

            _square = xconfig.Settings["Fahrzeug"]["Square"].boolValue;
            _doNotShowLstStatus = xconfig.Settings["Fahrzeug"]["DoNotShowLst"].boolValue;
            _boxArt = xconfig.Settings["Fahrzeug"]["BoxArt"].intValue;
            _blinkWholeField = xconfig.Settings["Fahrzeug"]["BlinkField"].boolValue;

            this.StatusTime = String.Empty;
            this.StatusDateAndTime = String.Empty;
        }

        /// <summary>
        /// Relabels the tile and resets its background while leaving the lamps and history alone;
        /// the colour key is BgColorTetra when Fms.KennungTyp is 1, else BgColor, so Fms must
        /// already be set.
        /// </summary>
        public void Init(string l1, string l2, string l3, string l4)
        {
            //init without status
            this.Label1 = l1;
            this.Label2 = l2;
            this.Label3 = l3;
            this.Label4 = l4;
            Color newcolor;
            if (Fms.KennungTyp == 1)
            {
                newcolor = Utils.HexToColor(xconfig.Settings["Fahrzeug"]["BgColorTetra"].Value);
            }
            else
            {
                newcolor = Utils.HexToColor(xconfig.Settings["Fahrzeug"]["BgColor"].Value);
            }
            this.BackColor = newcolor;
        }

        /// <summary>
        /// Null gives "" and the rest is trimmed. Text shorter than max is kept; otherwise it is
        /// cut to max-1 characters plus ".", so a 20-character label with max 18 becomes 17
        /// characters and ".". If _doNotShowLstStatus is set, first-line labels may reach max+8:
        /// with max 18, anything under 26 is kept, and longer text becomes its first 26 characters
        /// plus ".".
        /// </summary>
        private string Shorten(string s, int max, bool firstline)
        {
            if (s == null) return "";
            s = s.Trim();
            if (s.Length < max) return s;
            if (_doNotShowLstStatus)
            {
                if (firstline)
                {
                    if (s.Length < max + 8) return s;
                    return s.Substring(0, max + 8) + ".";
                }
            }
            return s.Substring(0, max - 1) + ".";
        }

        /// <summary>
        /// A tile with no status text and a white vehicle lamp.
        /// </summary>
        public ExtendedButton(string l1, string l2, string l3, string l4)
            : this(l1, l2, l3, l4, "", Color.White)
        {
        }

        public ExtendedButton() : this("", "", "", "")
        {
        }

        private void InitAll()
        {
            OuterMenu = new ContextMenu();
            // Outer menu: details and history; the inner menu holds only the manual status change.
            OuterMenu.MenuItems.Add(new MenuItem("Fahrzeugdetails", menu_details));
            OuterMenu.MenuItems.Add(new MenuItem("Fahrzeughistorie", menu_history));
            InnerMenu = new ContextMenu();
            MenuItem m1 = new MenuItem("Status ändern");
            m1.Click += new EventHandler(menustatus_Click);
            InnerMenu.MenuItems.Add(m1);

            _timerSprechwunsch.Enabled = false;
            _timerSprechwunsch.Interval = 500;
            _timerSprechwunsch.Tick += new EventHandler(_timerSprechwunsch_Tick);

            _timerSprechwunschKiller.Enabled = false;
            _timerSprechwunschKiller.Tick += new EventHandler(_timerSprechwunschKiller_Tick);

            _toolTip = new ToolTip();
            _toolTip.AutoPopDelay = 1000; // Standwert: 5000 
            _toolTip.InitialDelay = 1000; // Standwert: 500 
            _toolTip.ReshowDelay = 500; // Standwert: 100 
            _toolTip.ShowAlways = true;
        }

        /// <summary>
        /// Only the phase flips here; the drawing happens in OnPaint after Invalidate.
        /// </summary>
        void _timerSprechwunsch_Tick(object sender, EventArgs e)
        {
            _Sprechwunsch = !_Sprechwunsch;
            this.Invalidate();
        }

        void menu_details(object sender, EventArgs e)
        {
            // Header and data are built in the same order and must stay the same length, since the
            // dialog pairs them by position.
            List<string> header = new List<string>();
            header.Add("Kennung");
            header.Add("Bezeichnung");
            header.Add("Funkrufname");
            header.Add("Ortsname");
            header.Add("Ortskenner");
            header.Add("Fahrzeugtyp");
            header.Add("Info");
            if (Fms.KennungTyp == 1)
            {
                header.Add("weitere ISSIs");
            }

            List<string> data = new List<string>();
            data.Add(Fms.Kennung);
            data.Add(Fms.Bezeichnung);
            data.Add(Fms.Kennwort);
            data.Add(Fms.Ortsname);
            data.Add(Fms.GetOrtsKenner());
            data.Add(Fms.Typ);
            data.Add(Fms.Info);
            if (Fms.KennungTyp == 1)
            {
                // Tetra vehicles always get the extra column: each ISSI as "ID (Opta)", joined
                // with commas, or an empty string if there are none.
                if (Fms.ISSIs != null && Fms.ISSIs.Count > 0)
                {
                    List<string> details = new List<string>();
                    foreach (Demo.Tetra t in Fms.ISSIs)
                    {
                        details.Add($"{t.ID} ({t.Opta})");
                    }
                    data.Add(String.Join(",", details.ToArray()));
                }
                else
                {
                    data.Add(string.Empty);
                }
            }

            FmsDetails d = new FmsDetails(header, data);
            d.AppDataPath = _appdatadir;
            d.ShowDialog();
        }

        void menu_history(object sender, EventArgs e)
        {
            // The window title is Label1, or KennungUnique when Label1 is exactly "".
            VehicleHistory vh = new VehicleHistory();
            //+++ wenn leer, zeige die Kennung an
            if (_label1 != "")
            {
                vh.Text = _label1;
            }
            else
            {
                vh.Text = this.KennungUnique;
            }
            //---

            vh.elements = _statusHistory;
            vh.FillList();
            vh.ShowDialog();
        }

        void menu_sprechwunschDel(object sender, EventArgs e)
        {
            RemoveSprechwunsch();
        }

        /// <summary>
        /// Stops blinking and clears both flags; the clearing item is removed only when it sits at
        /// index 2.
        /// </summary>
        private void RemoveSprechwunsch()
        {
            _timerSprechwunsch.Enabled = false;
            _Sprechwunsch = false;
            _lastWasSprechwunsch = false;
            this.Invalidate();
            if (OuterMenu.MenuItems.Count >= 3 && OuterMenu.MenuItems[2].Text == "Sprechwunsch löschen")
            {
                OuterMenu.MenuItems.RemoveAt(2);
            }
        }

        void menustatus_Click(object sender, EventArgs e)
        {
            // A confirmed choice is applied as a vehicle-side status (direction 0), with
            // Sprechwunsch handling on.
            ChangeStatusDialog diag = new ChangeStatusDialog(this.Label1, innerButton.Text);
            if (DialogResult.OK == diag.ShowDialog())
            {
                SetStatus(diag.Status, 0);
            }
        }

        // SetStatus, wobei man nicht weiß, ob es sich um einen "Anruf" handelt
        public void SetStatus(string p, int direction)
        {
            // Passes SprechwunschExec true, so Sprechwunsch codes are acted on; the out flag is
            // dropped.
            bool lastWasSprechwunsch;
            this.SetStatus(p, direction, out lastWasSprechwunsch);
        }

        // SetStatus, wobei sich bekannt ist, ob es sich um einen "Anruf" handelt
        public void SetStatus(string p, int direction, out bool sprechwunsch)
        {
            // Keeps Sprechwunsch handling on and reports through the out flag whether p was one.
            this.SetStatus(p, direction, out sprechwunsch, true);
        }

        private bool IsSprechwunsch(string p)
        {
            // "5" always counts; "9" counts only when the second character of KennungUnique is "3"
            // or "D". For "9", KennungUnique needs at least two characters, or Substring throws.
            bool _sprechwunsch = false;
            if (p == "5")
            {
                _sprechwunsch = true;
            }
            else if (p == "9" && (KennungUnique.Substring(1, 1) == "3" || KennungUnique.Substring(1, 1) == "D"))
            {
                _sprechwunsch = true;
            }
            else
            {
                _sprechwunsch = false;
            }
            return _sprechwunsch;
        }

        // SetStatus, wobei sich bekannt ist, ob es sich um einen "Anruf" handelt
        public void SetStatus(string p, int direction, out bool sprechwunsch, bool SprechwunschExec)
        {
            // p is a status code that must parse as hexadecimal; direction 1 targets the LST lamp,
            // and any other value the vehicle lamp.
            sprechwunsch = false;

            if (p == null || p == string.Empty)
                return;

            // A vehicle-side 14 is dropped before anything changes, so it leaves no history entry
            // either.
            if (direction == 0 && p == "14") //3D-07-14 als Status gilt als abgewiesen
                return;

            // With SprechwunschExec false, vehicle-side Sprechwunsch codes and 15 are ignored
            // entirely.
            if (!SprechwunschExec && direction == 0)
            {
                if (this.IsSprechwunsch(p) || p == "15")
                {
                    return;
                }
            }

            // The raw code is kept per side; a vehicle-side 15 does not replace StatusFromFrz.
            if (direction == 1)
            {
                this.StatusFromLst = p;
            }
            else
            {
                if (p != "15")
                    this.StatusFromFrz = p;
            }

            // Lamps and Status stay untouched here. Blinking starts, the clearing item is added
            // once, and if DelAfterSek is on, the killer timer is armed; for example, a value of
            // 30 gives 30000 ms, while 0 or less leaves it off.
            if (direction == 0 && this.IsSprechwunsch(p))
            {
                sprechwunsch = true;
                this._lastWasSprechwunsch = true;
                this._timerSprechwunsch.Enabled = true;
                //add remove "Sprechwunsch löschen" menü item
                bool addit = true;
                if (OuterMenu.MenuItems.Count >= 3 && OuterMenu.MenuItems[2].Text == "Sprechwunsch löschen")
                {
                    addit = false;
                }
                if (addit)
                {
                    OuterMenu.MenuItems.Add(new MenuItem("Sprechwunsch löschen", menu_sprechwunschDel));
                }
                //---
                // handle time to remove Sprechwunsch
                if (this.xconfig.Settings["Sprechwunsch"]["DelAfterSek"].boolValue)
                {
                    int sekunden = this.xconfig.Settings["Sprechwunsch"]["DelAfterSekValue"].intValue;
                    if (sekunden > 0)
                    {
                        _timerSprechwunschKiller.Interval = sekunden * 1000;
                        _timerSprechwunschKiller.Enabled = true;
                    }
                }
            }
            else if (direction == 0 && p == "15") //manual end of spechwunsch
            {
                // A vehicle-side 15 stops the blink and clears both flags; the lamp keeps its
                // previous status.
                this._Sprechwunsch = false;
                this._lastWasSprechwunsch = false;
                this._timerSprechwunsch.Enabled = false;
            }
            else
            {   // Status 14 (aka abgewiesen) vom FrZ schon rausgefiltert weiter oben 
                // LST side: every code but 15 is shown through NumberToDisplay, and a 15 clears
                // the lamp only while it reads "U". Vehicle side: the raw code is shown and labels
                // holding a time are refreshed.
                if (direction == 1)
                {
                    if (p != "15")
                    {
                        this.InnerButton2.Text = Helper.GlobalData.NumberToDisplay(p);
                    }
                    if (this.InnerButton2.Text == "U" && p == "15")
                    {
                        this.InnerButton2.Text = "";
                    }
                }
                else
                {
                    this.InnerButton.Text = p;
                    this.UpdateStatusTime(DateTime.Now.ToString("HH:mm:ss"));
                    this.UpdateStatusDateAndTime(DateTime.Now.ToString("dd.MM.yy HH:mm:ss"));
                    // Under the pro version, for the licence ID compared here, every vehicle-side
                    // status also blanks the LST lamp text.
                    if (Operator.Globals.IsProVersion())
                    {
                        if (Operator.Globals.UserLicence.ID == "8976859")
                        {
                            this.InnerButton2.Text = "";
                        }
                    }
                }
                // Parsed as hexadecimal, so "A" gives 10 and "15" gives 21; a non-hex p throws
                // FormatException.
                this.Status = int.Parse(p, System.Globalization.NumberStyles.HexNumber);
                if (direction == 1)
                {
                    // An LST-side 15 leaves the LST lamp colour unchanged.
                    if (p != "15")
                    {
                        this.InnerButton2.BackColor = Helper.StatusColor.GetColor(this.Status, direction);
                    }
                }
                else
                {
                    this.InnerButton.BackColor = Helper.StatusColor.GetColor(this.Status, direction);
                }
            }

            // Parsed as hexadecimal again, for the status text and history; every path that gets
            // here, Sprechwunsch and 15 included, records a history entry.
            int sval = -1;
            if (p != null && p != string.Empty)
            {
                sval = int.Parse(p, System.Globalization.NumberStyles.HexNumber);
            }

            // The first character of KennungUnique, read as hex, picks the text table: "3D…" gives
            // 3. KennungUnique must not be null here.
            if (this.KennungUnique != string.Empty)
            {
                Helper.Status stat = Helper.Status.GetInstance();
                int t = int.Parse(this.KennungUnique.Substring(0, 1), System.Globalization.NumberStyles.HexNumber);
                StatusAsText = stat.GetStatusText(t, direction, sval);
            }
            TimeWhenSet = DateTime.Now;

            // who cares ob es ein anruff war oder 
            if (sval >= 0)
            {
                // Inserted at the front, so the list runs newest first.
                this._statusHistory.Insert(0, new HistoryElement(KennungUnique, TimeWhenSet, sval, direction, Helper.StatusColor.GetColor(sval, direction)));
            }

            this.Invalidate();
            // Runs last, so the status just handled can end a pending Sprechwunsch.
            this.CheckKillSprechwunsch(direction, p);
        }

        /// <summary>
        /// Any label that currently parses as "dd.MM.yy HH:mm:ss" or "dd.M.yy HH:mm:ss" (invariant
        /// culture) is overwritten with dt. A label placed to show the status timestamp then
        /// follows each update, and other labels stay as they are.
        /// </summary>
        private void UpdateStatusDateAndTime(string dt)
        {
            System.DateTime dummy;
            if (DateTime.TryParseExact(this.Label1, "dd.MM.yy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture,
                        System.Globalization.DateTimeStyles.None, out dummy) ||
                DateTime.TryParseExact(this.Label1, "dd.M.yy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture,
                        System.Globalization.DateTimeStyles.None, out dummy))
            {
                this.Label1 = dt;
            }
            if (DateTime.TryParseExact(this.Label2, "dd.MM.yy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture,
                        System.Globalization.DateTimeStyles.None, out dummy) ||
                DateTime.TryParseExact(this.Label2, "dd.M.yy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture,
                        System.Globalization.DateTimeStyles.None, out dummy))
            {
                this.Label2 = dt;
            }
            if (DateTime.TryParseExact(this.Label3, "dd.MM.yy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture,
                        System.Globalization.DateTimeStyles.None, out dummy) ||
                DateTime.TryParseExact(this.Label3, "dd.M.yy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture,
                        System.Globalization.DateTimeStyles.None, out dummy))
            {
                this.Label3 = dt;
            }
            if (DateTime.TryParseExact(this.Label4, "dd.MM.yy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture,
                        System.Globalization.DateTimeStyles.None, out dummy) ||
                DateTime.TryParseExact(this.Label4, "dd.M.yy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture,
                        System.Globalization.DateTimeStyles.None, out dummy))
            {
                this.Label4 = dt;
            }
            this.StatusDateAndTime = dt;
        }

        /// <summary>
        /// Same as above for labels holding a bare "HH:mm:ss" time.
        /// </summary>
        private void UpdateStatusTime(string time)
        {
            System.DateTime dummy;
            if (DateTime.TryParseExact(this.Label1, "HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture,
                        System.Globalization.DateTimeStyles.None, out dummy))
            {
                this.Label1 = time;
            }
            if (DateTime.TryParseExact(this.Label2, "HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture,
                        System.Globalization.DateTimeStyles.None, out dummy))
            {
                this.Label2 = time;
            }
            if (DateTime.TryParseExact(this.Label3, "HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture,
                        System.Globalization.DateTimeStyles.None, out dummy))
            {
                this.Label3 = time;
            }
            if (DateTime.TryParseExact(this.Label4, "HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture,
                        System.Globalization.DateTimeStyles.None, out dummy))
            {
                this.Label4 = time;
            }
            this.StatusTime = time;
        }

        public void SetStatusDateAndTime(string proposedToBeDateAndTime)
        {
            System.DateTime dummy;
            // Uses the current culture's lenient parse only as a gate; the labels then update only
            // if they hold one of the exact formats above.
            if (DateTime.TryParse(proposedToBeDateAndTime, out dummy))
            {
                UpdateStatusDateAndTime(proposedToBeDateAndTime);
            }
        }

        public void SetStatusTime(string proposedToBeTime)
        {
            System.DateTime dummy;
            if (DateTime.TryParse(proposedToBeTime, out dummy))
            {
                UpdateStatusTime(proposedToBeTime);
            }
        }

        /// <summary>
        /// Acts only while a Sprechwunsch is pending. With DelAfterQuittung, an LST-side 15 ends
        /// it. With DelAfterAnotherStatus, any status ends it except an LST-side 15 or another
        /// Sprechwunsch code: a vehicle-side "3" ends it, a "5" keeps it.
        /// </summary>
        private void CheckKillSprechwunsch(int direction, string p)
        {
            bool timed = false;
            if (this._lastWasSprechwunsch || this._Sprechwunsch)
            {
                if (this.xconfig.Settings["Sprechwunsch"]["DelAfterQuittung"].boolValue)
                {
                    if (direction == 1 && p == "15")
                    {
                        timed = true;
                    }
                }
                if (this.xconfig.Settings["Sprechwunsch"]["DelAfterAnotherStatus"].boolValue)
                {
                    if (direction != 1 || p != "15")
                    {
                        if (!this.IsSprechwunsch(p))
                        {
                            timed = true;
                        }
                    }
                }
                if (timed)
                {
                    RemoveSprechwunsch();
                }
            }
        }

        void _timerSprechwunschKiller_Tick(object sender, EventArgs e)
        {
            // Ends the blink like RemoveSprechwunsch, but leaves the clearing menu item and
            // switches itself off.
            this._timerSprechwunsch.Enabled = false;
            this._Sprechwunsch = false;
            this._lastWasSprechwunsch = false;
            this._timerSprechwunschKiller.Enabled = false;
            this.Invalidate();
        }

        /// <summary>
        /// Reads the vehicle lamp text as a decimal number (a hex letter as its value), unlike
        /// Status, which is read as hexadecimal; an empty lamp reads as 2.
        /// </summary>
        public int GetFrzStatus()
        {
            int status;
            // Decimal is tried first, so "15" reads as 15 and not 21; "A" fails decimal and reads
            // 10.
            if (innerButton != null && (int.TryParse(innerButton.Text, out status) || int.TryParse(innerButton.Text, System.Globalization.NumberStyles.HexNumber, null, out status)))
            {
                return status;
            }
            return 2;
        }

        /// <summary>
        /// Returns the LST lamp text as displayed after NumberToDisplay, or "" if that lamp was
        /// never created.
        /// </summary>
        public string GetLstStatus()
        {
            if (innerButton2 != null)
            {
                return innerButton2.Text;
            }
            return "";
        }

        #endregion

        #region Properties

        /// <summary>
        /// Created lazily; OnPaint reads its Text, BackColor and Bounds to draw the vehicle lamp
        /// itself, and the click test uses its Bounds.
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public InnerButton InnerButton
        {
            get
            {
                if (innerButton == null)
                {
                    innerButton = new InnerButton();
                }
                return innerButton;
            }
        }

        /// <summary>
        /// Same lazy creation for the LST lamp; its Bounds also drive the hover tooltip.
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public InnerButton InnerButton2
        {
            get
            {
                if (innerButton2 == null)
                {
                    innerButton2 = new InnerButton();
                }
                return innerButton2;
            }
        }

        public string Label1 { get => _label1; set => _label1 = value; }
        public string Label2 { get => _label2; set => _label2 = value; }
        public string Label3 { get => _label3; set => _label3 = value; }
        public string Label4 { get => _label4; set => _label4 = value; }

        #endregion

        #region OnPaint and Events

        /// <summary>
        /// Labels are shortened in place on every paint, so the stored Label1–Label4 values change,
        /// not just the drawn text; Label3 for Tetra vehicles is left unshortened.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            this.Label1 = this.Shorten(this.Label1, 18, true);
            this.Label2 = this.Shorten(this.Label2, 18, true);
            this.Label4 = this.Shorten(this.Label4, 10, false);

            //+++ Upgrade von Tetra-Fahrzeugen
            if (Fms.KennungTyp == 1)
            {
                // mit Tetra werden auch immer die Einstellungen für Tetra gezogen.
                _square = xconfig.Settings["Fahrzeug"]["SquareTetra"].boolValue;
                // For Tetra vehicles the Tetra settings replace the cached ones on every paint;
                // BoxArtTetra 1 becomes 2, so Label3 is drawn as lines split on "|".
                _doNotShowLstStatus = xconfig.Settings["Fahrzeug"]["DoNotShowLstTetra"].boolValue;
                _boxArt = xconfig.Settings["Fahrzeug"]["BoxArtTetra"].intValue;
                if (xconfig.Settings["Fahrzeug"]["BoxArtTetra"].intValue == 1)
                {
                    _boxArt = 2;
                }

                // Zeilenumbruch für Tetra nach allen 3 Kommatas
                if (Label3.Contains(",") && !Label3.Contains("|")) // !!! nicht wenn pipe drin schon gemacht
                {
                    // basteln
                    string longString = "";
                    // Traced: "a,b,c,d,e" becomes "a,b,c,|d,e|", with breaks after the third part
                    // and then after every second. The resulting "|" stops the rewrite from
                    // running again on the next paint.
                    string[] part = this.Label3.Split(new char[] { ',' });
                    if (part.Length >= 2)
                    {
                        int c = 0;
                        for (int i = 0; i < part.Length; i++)
                        {
                            longString += part[i];
                            if (i != part.Length - 1) longString += ",";
                            if (c == 2)
                            {
                                longString += "|";
                                c = 0;
                            }
                            c++;
                        }
                        Label3 = longString;
                    }
                }
            }
            else
            {
                // auf 22 statt 18 angehoben (und für 'goto') weil der Ort verkürzend schoner ist
                this.Label3 = this.Shorten(this.Label3, 22, false);
            }
            //---

            base.OnPaint(e);

            // Lamp geometry from a 220×32 reference: r is (98,4) with size 24×24, and the LST lamp
            // bounds sit 25 to the right at X 123.
            int darg = 12;
            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            int bx = 220;
            int by = 32;
            Rectangle r = new Rectangle();
            r.X = bx / 2 - darg;
            r.Y = by / 2 - darg;
            r.Width = 2 * darg;
            r.Height = 2 * darg;
            this.InnerButton.Bounds = r;
            this.InnerButton2.Bounds = new Rectangle(r.X + 25, r.Y, r.Width, r.Height);


            // The orange fill covers the whole tile before lamps and text are drawn, so those stay
            // on top during the blink.
            if (this._Sprechwunsch && this._blinkWholeField)
            {
                //zusaetzliche Randlinien für Block bei Sprechwunsch
                g.DrawRectangle(new Pen(Color.Orange), this.ClientRectangle);
                //evtl. auch den kompletten Feldhintergrund färben für Blinken bei Sprechwunsch etc.
                g.FillRectangle(new SolidBrush(Color.OrangeRed), this.ClientRectangle);
            }

            // Optisch für FKs die Einstellung für 'nur FkZ Status zeigen' beachten
            int offsetOnlyFRZ = 25;
            // Square lamps sit 28 apart instead of 25.
            if (_square) offsetOnlyFRZ = +28;

            if (!_square)
            {
                // With only the vehicle lamp shown, its outline moves to the second slot, X 123;
                // its fill centre moves with bx raised by 50, giving a fill at X 124.
                int x1 = r.X;
                if (this._doNotShowLstStatus)
                {
                    x1 += offsetOnlyFRZ;
                }
                g.DrawEllipse(new Pen(Color.Black), x1, r.Y, r.Width, r.Height);

                if (!this._doNotShowLstStatus)
                {
                    g.DrawEllipse(new Pen(Color.Black), x1 + offsetOnlyFRZ, r.Y, r.Width, r.Height);
                }
                Brush b1 = new SolidBrush(this.InnerButton.BackColor);

                if (this._doNotShowLstStatus)
                {
                    bx += 50;
                }
                g.FillEllipse(b1, bx / 2 - (darg - 1), by / 2 - (darg - 1), 2 * (darg - 1), 2 * (darg - 1));

                if (!this._doNotShowLstStatus)
                {
                    g.FillEllipse(new SolidBrush(Color.White), //mal einfach weiß als hintergrund für den LST
                        (bx + 50) / 2 - (darg - 1), by / 2 - (darg - 1), 2 * (darg - 1), 2 * (darg - 1));
                }
            }
            else
            {
                // With only the vehicle lamp shown, it takes the second square's slot at X 126.
                Rectangle rect1 = new Rectangle(r.X, r.Y, r.Width, r.Height);
                Rectangle rect2 = new Rectangle(r.X + offsetOnlyFRZ, r.Y, r.Width, r.Height);

                if (this._doNotShowLstStatus)
                {
                    rect1 = rect2;
                }

                g.DrawRectangle(new Pen(Color.Black), rect1);
                if (!this._doNotShowLstStatus)
                {
                    g.DrawRectangle(new Pen(Color.Black), rect2);
                }

                g.FillRectangle(new SolidBrush(this.InnerButton.BackColor),
                    rect1.X + 1, rect1.Y + 1, rect1.Width - 1, rect1.Width - 1);

                if (!this._doNotShowLstStatus)
                {
                    g.FillRectangle(new SolidBrush(Color.White), //mal einfach weiß als hintergrund für den LST
                        rect2.X + 1, rect2.Y + 1, rect2.Width - 1, rect2.Width - 1);
                }
            }


            // The placeholder text "leer" is drawn italic, and any other text bold.
            FontStyle fs = FontStyle.Bold;
            if (this.Label1 == "leer")
            {
                fs = FontStyle.Italic;
            }
            g.DrawString(this.Label1, new Font("Arial", 7, fs), Brushes.Black, 4, 4);

            FontStyle fs2 = FontStyle.Bold;
            if (this.Label2 == "leer")
            {
                fs2 = FontStyle.Italic;
            }
            g.DrawString(this.Label2, new Font("Arial", 7, fs2), Brushes.Black, 4, 20);

            // Box art 1 puts Label3 and Label4 side by side on the third row. Box art 2 draws
            // Label3 one "|" segment per 16-pixel line and skips Label4. Other values draw
            // neither.
            if (_boxArt == 1)
            {
                FontStyle fs3 = FontStyle.Bold;
                if (this.Label3 == "leer")
                {
                    fs3 = FontStyle.Italic;
                }
                g.DrawString(this.Label3, new Font("Arial", 7, fs3), Brushes.Black, 4, 36);

                FontStyle fs4 = FontStyle.Bold;
                if (this.Label4 == "leer")
                {
                    fs4 = FontStyle.Italic;
                }
                g.DrawString(this.Label4, new Font("Arial", 7, fs4), Brushes.Black, 4 + 101, 36);
            }
            else if (_boxArt == 2)
            {
                FontStyle fs3 = FontStyle.Bold;
                if (this.Label3 == "leer")
                {
                    fs3 = FontStyle.Italic;
                }
                Font f1 = new Font("Arial", 7, fs3);

                string[] tmp = this.Label3.Split(new char[] { '|' });
                for (int c = 0; c <= tmp.Length - 1; c++)
                {
                    g.DrawString(tmp[c], f1, Brushes.Black, 4, 36 + (c * 16));
                }


            }


            // Two-character codes start 4 pixels in and others 7, roughly centring the text in the
            // 24-pixel lamp.
            int of = 7;
            if (this.InnerButton.Text != null && this.InnerButton.Text.Length == 2)
            {
                of = 4;
            }

            int x2 = r.X;
            if (this._doNotShowLstStatus)
            {
                x2 += 25;
                if (_square)
                {
                    x2 += 4;
                }
            }

            // The text colour is chosen from the lamp colour so the code stays readable.
            g.DrawString(this.InnerButton.Text, new Font("Arial", 9f, FontStyle.Bold), new SolidBrush(Helper.Utils.GetReadableForeColor(this.InnerButton.BackColor)), x2 + of, r.Y + 5);

            int of2 = 7;
            if (this.InnerButton2.Text != null && this.InnerButton2.Text.Length == 2)
            {
                of2 = 4;
            }
            if (!this._doNotShowLstStatus)
            {
                g.DrawString(this.InnerButton2.Text, new Font("Arial", 9f, FontStyle.Bold), Brushes.Black, r.X + of2 + offsetOnlyFRZ, r.Y + 5);
            }

            // Without whole-field blinking, a red dot (round lamps) or a red bar (square lamps)
            // appears in the blink-on phase only.
            if (this._Sprechwunsch && !this._blinkWholeField)
            {

                if (!_square)
                {
                    Rectangle bouncerect = new Rectangle(147, 4, 8, 8);
                    g.DrawEllipse(new Pen(Color.Black), bouncerect);
                    g.FillEllipse(new SolidBrush(Color.Red), bouncerect);
                }
                else
                {
                    Rectangle bouncerect = new Rectangle(152, 4, 3, 24);
                    g.FillRectangle(new SolidBrush(Color.Red), bouncerect);
                    g.DrawRectangle((new Pen(new SolidBrush(Color.Black))), bouncerect);
                }

            }
        }

        /// <summary>
        /// Every click opens a menu. A hit on the vehicle lamp's area opens the status-change menu,
        /// and anything else opens the outer menu. When only the vehicle lamp is shown, the hit
        /// area is InnerButton2's bounds, since that lamp is drawn in the second slot.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (this._doNotShowLstStatus)
            {
                this.logger.Debug("_doNotShowLstStatus = true");
            }
            else
            {
                this.logger.Debug("_doNotShowLstStatus = false");
            }
            Rectangle dagesetzt = this.InnerButton.Bounds;
            this.logger.DebugFormat("rect 1: {0} {1}", dagesetzt.X, dagesetzt.Y);
            if (this._doNotShowLstStatus)
            {
                dagesetzt = this.InnerButton2.Bounds;
            }
            this.logger.DebugFormat("rect 2: {0} {1}", dagesetzt.X, dagesetzt.Y);
            if (dagesetzt.Contains(e.Location))
            {
                this.InnerMenu.Show(this, new Point(e.X, e.Y));
            }
            else
            {
                this.OuterMenu.Show(this, new Point(e.X, e.Y));
            }
        }

        /// <summary>
        /// Hovering the LST lamp bounds shows StatusAsText, even when that lamp is not drawn.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (this.InnerButton2.Bounds.Contains(e.Location))
            {
                _toolTip.Show(this.StatusAsText, this, e.X, e.Y, this._toolTipInterval);
            }
        }

        #endregion
    }

    /// <summary>
    /// Plain data: a key string with a screen position.
    /// </summary>
    public class ExtendedButtonModel
    {
        public string UniqueKey { get; set; }
        public Point Location { get; set; }
    }
}
