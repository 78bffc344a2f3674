using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Db4objects.Db4o;
using Demo;
using Operator;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The admin's pages Regeln (PageRules, A7) and Probealarm (PageProbe, A10), driven through their
    /// own handlers; the modal dialogs they open are answered by a timer running in their message loop.
    /// </summary>
    [Collection("Actions")]
    public class RulesPageTests : IDisposable
    {
        readonly ActionStandIns _s;
        readonly string dir = Path.Combine(Path.GetTempPath(), "rulespage" + Guid.NewGuid().ToString("N"));
        readonly Queue<Action<Form>> answers = new Queue<Action<Form>>();
        readonly List<string> captions = new List<string>();
        readonly Timer timer = new Timer { Interval = 20 };
        Form answered;

        public RulesPageTests(ActionStandIns s)
        {
            _s = s;
            Directory.CreateDirectory(dir);
            Globals.SetUserDataPath(dir);
            Globals.SetConfig(new VAkos.Xmlconfig(Path.Combine(dir, "generalconfig.xml"), true));
            // The answer runs from the dialog's message loop, not inside Tick, so a message box it
            // opens is answered too; a dialog nobody expects is cancelled instead of hanging the test.
            timer.Tick += delegate
            {
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal);
                if (f == null || f == answered)
                    return;
                answered = f;
                captions.Add(f.Text);
                Action<Form> answer = answers.Count > 0 ? answers.Dequeue() : (x => x.DialogResult = DialogResult.Cancel);
                f.BeginInvoke((MethodInvoker)(() => answer(f)));
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Dispose();
            Globals.SetUserDataPath(null);
            Directory.Delete(dir, true);
        }

        static T F<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        static object Call(object o, string method, params object[] args)
        {
            var m = o.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance).First(x => x.Name == method && x.GetParameters().Length == args.Length);
            return m.Invoke(o, args);
        }

        /// <summary>Runs an event handler of the page, as a click on its control does.</summary>
        static void Click(object o, string handler)
        {
            Call(o, handler, null, EventArgs.Empty);
        }

        void Answer(Action<Form> a)
        {
            answers.Enqueue(a);
        }

        /// <summary>Types the name into the InputBox and presses OK.</summary>
        void Name(string name)
        {
            Answer(f => { f.Controls["txtInput"].Text = name; ((Button)f.AcceptButton).PerformClick(); });
        }

        void Press(DialogResult r)
        {
            Answer(f => f.DialogResult = r);
        }

        static void Fill(Form f, params string[] nameValue)
        {
            for (int i = 0; i < nameValue.Length; i += 2)
            {
                var c = f.Controls.Find(nameValue[i], true).Single();
                if (c is NumericUpDown)
                    ((NumericUpDown)c).Value = decimal.Parse(nameValue[i + 1]);
                else if (c is CheckBox)
                    ((CheckBox)c).Checked = bool.Parse(nameValue[i + 1]);
                else
                    c.Text = nameValue[i + 1];
            }
            ((Button)f.AcceptButton).PerformClick();
        }

        /// <summary>Fills the dialog when it shows, presses OK and expects it to close with OK.</summary>
        void Ok(Form dlg, params string[] nameValue)
        {
            Answer(f => Fill(f, nameValue));
            Assert.Equal(DialogResult.OK, dlg.ShowDialog());
        }

        static T Shown<T>(T page) where T : UserControl
        {
            new Form { Controls = { page } }.Show();
            return page;
        }

        static PageRules NewRulesPage()
        {
            var page = Shown(new PageRules());
            page.OnInit();
            return page;
        }

        static void Select(ListView lv, int index)
        {
            lv.SelectedItems.Cast<ListViewItem>().ToList().ForEach(i => i.Selected = false);
            if (index >= 0)
                lv.Items[index].Selected = true;
        }

        [Fact]
        public void Regeln_RulesAndActionsOfEachKindSurviveOkAndRestart()
        {
            using (var db = Db4oFactory.OpenFile(Path.Combine(dir, "data.db4o")))
            {
                db.Store(new FME { Folge = "12345", Bezeichnung = "FF Nord" });
                db.Commit();
            }
            // The status texts of the templates, as the admin's start copies them.
            Directory.CreateDirectory(Path.Combine(dir, "Status"));
            File.Copy(Path.Combine(_s.Stubs, "..", "Demo", "Templates", "Status", "60.xml"), Path.Combine(dir, "Status", "60.xml"));
            var p = NewRulesPage();
            var typ = F<ComboBox>(p, "cbRegelTyp");
            var more = F<CheckBox>(p, "checkMore");
            var txtBed = F<TextBox>(p, "txtBed");
            var lvBed = F<ListView>(p, "lvBed");
            var lvActions = F<ListView>(p, "lvActions");

            // ZVEI, simple view: picked from data.db4o, then a wildcard with one exception; an empty
            // name is asked for again, a condition of 3 digits is refused.
            more.Checked = false;
            Answer(f => { ((ListView)f.Controls["lvData"]).Items[0].Selected = true; ((Button)f.AcceptButton).PerformClick(); });
            Click(p, "btnFromData_Click");
            Assert.Equal("12345", txtBed.Text);
            txtBed.Text = "1234?";
            Click(p, "checkCbExceptions_DropDown");
            F<CheckedComboBox>(p, "checkCbExceptions").SetItemChecked(3, true);
            Name("");
            Name("Wehr A");
            Click(p, "btnAddRule_Click");
            txtBed.Text = "123";
            Press(DialogResult.OK);
            Click(p, "btnAddRule_Click");
            Assert.Equal("Fehler bei der Eingabe", captions.Last());
            Assert.Empty(answers);
            Assert.Single(lvBed.Items);

            // Actions of the rule: mail through its dialog, a gong; moved, tested, one deleted.
            Select(lvBed, 0);
            Call(p, "EditRule");
            F<ComboBox>(p, "cbActionWhat").SelectedIndex = 2;
            F<ComboBox>(p, "cbActionWhat2").SelectedIndex = 1;
            Answer(f => Fill(f, "SmtpServer", "127.0.0.1", "Port", _s.SmtpPort.ToString(), "User", "alarm", "Pass", "geheim",
                "From", "ils@example.org", "To", "wehr@example.org", "Subject", "Alarm {Folge}", "Content", "Einsatz"));
            Click(p, "btnConfig_Click");
            F<ComboBox>(p, "cbActionWhat").SelectedIndex = 0;
            Select(lvActions, -1);
            Click(p, "btnAddAction_Click");
            Select(lvActions, 1);
            Click(p, "btnUp_Click");
            Assert.Equal(new[] { "Gong", "Mail schicken" }, lvActions.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
            Select(lvActions, 1);
            Press(DialogResult.OK);
            Call(p, "RunRuleAction", Call(p, "GetCurAction"));
            Assert.Contains("wehr@example.org", _s.Read("mails"));
            Assert.Contains("Alarm {Folge}", _s.Read("mails"));
            Select(lvActions, 0);
            Call(p, "DeleteAction", Call(p, "GetCurAction"));
            // A copy of the rule: its action gets settings and an Identifier of its own.
            Guid mailId = F<List<ZveiRule>>(p, "_zveirules")[0].Actions[0].Identifier;
            Select(lvBed, 0);
            Name("Wehr B");
            Click(p, "btnDublicateRule_Click");

            // FMS, extended view: first digit 6, status 3 from the vehicle; the reload lock is set
            // before the rule is created.
            typ.SelectedIndex = 1;
            more.Checked = true;
            F<NumericUpDown>(p, "nrReload").Value = 30;
            F<ComboBox>(p, "cbZ1").SelectedIndex = 0;
            F<ComboBox>(p, "cbZ1Fill").SelectedIndex = 6;
            F<ComboBox>(p, "cbStatus").SelectedIndex = 4;
            Name("RTW");
            Click(p, "btnAddRule_Click");
            Assert.Equal("bei Status 3 (Einsatzauftrag übernommen) von Fahrzeug", lvBed.Items[0].SubItems[2].Text);
            // A program action of the rule, its line changed afterwards.
            Select(lvBed, 0);
            Call(p, "EditRule");
            F<ComboBox>(p, "cbActionWhat").SelectedIndex = 1;
            F<TextBox>(p, "txtCustomAction").Text = "alarm.sh";
            Select(lvActions, -1);
            Click(p, "btnAddAction_Click");
            Select(lvActions, 0);
            Click(p, "lvActions_Click");
            F<TextBox>(p, "txtCustomAction").Text = "einsatz.sh";
            Click(p, "btnAddAction_Click");

            // POCSAG: created, edited, renamed, copied, sorted; the copy is deleted.
            typ.SelectedIndex = 2;
            more.Checked = false;
            txtBed.Text = "1234567";
            F<TextBox>(p, "txtSubRic").Text = "B";
            Name("Vollalarm");
            Click(p, "btnAddRule_Click");
            Select(lvBed, 0);
            txtBed.Text = "7654321";
            Click(p, "btnAddRule_Click");
            Select(lvBed, 0);
            Name("Probe");
            Click(p, "btnRenameRule_Click");
            Select(lvBed, 0);
            Name("Alarm");
            Click(p, "btnDublicateRule_Click");
            Call(p, "lvBed_ColumnClick", lvBed, new ColumnClickEventArgs(0));
            Assert.Equal(new[] { "Alarm", "Probe" }, lvBed.Items.Cast<ListViewItem>().Select(i => i.Text));
            Select(lvBed, 0);
            Press(DialogResult.Yes);
            Call(p, "DeleteRule");
            p.OnApply();

            // Restart: everything is read back from data.db4o.
            using (var db = Db4oFactory.OpenFile(Path.Combine(dir, "data.db4o")))
            {
                var zvei = db.Query<ZveiRule>().Single(r => r.DisplayName == "Wehr A");
                Assert.Equal(new object[] { "Wehr A", "1234?", "12343" }, new object[] { zvei.DisplayName, zvei.Expression, zvei.ExceptFor.Single() });
                var mail = (Mail)zvei.Actions.Single().Settings;
                Assert.Equal(new object[] { "127.0.0.1", "wehr@example.org", "geheim" }, new object[] { mail.SmtpServer, mail.To.Single(), mail.Pass });
                var copy = db.Query<ZveiRule>().Single(r => r.DisplayName == "Wehr B").Actions.Single();
                Assert.Equal(mailId, zvei.Actions.Single().Identifier);
                Assert.NotEqual(mailId, copy.Identifier);
                Assert.NotSame(mail, copy.Settings);
                Assert.Equal("wehr@example.org", ((Mail)copy.Settings).To.Single());
                var fms = db.Query<FmsRule>().Single();
                Assert.Equal(new object[] { "RTW", "6[0-F][0-F][0-F][0-F][0-F][0-F][0-F]", 0, 3, 30 }, new object[] { fms.DisplayName, fms.Expression, fms.Dir, fms.Status, fms.ReloadSeconds });
                Assert.Equal("einsatz.sh", fms.Actions.Single().ActionLine);
                var poc = db.Query<PocRule>().Single();
                Assert.Equal(new[] { "Probe", "7654321B" }, new[] { poc.DisplayName, poc.Expression });
            }
            var again = NewRulesPage();
            Assert.Equal(new[] { "Wehr A", "Wehr B" }, F<ListView>(again, "lvBed").Items.Cast<ListViewItem>().Select(i => i.Text));
        }
    
        [Fact]
        public void Probealarm_PeriodsAreSavedAndReloaded()
        {
            // ROAForm adds this page only in the Pro version: the test starts behind that check.
            var page = Shown(new PageProbe());
            page.OnInit();
            var plan = new ProbeSchedule { ZName = "Samstagsprobe", ZIntervall = "Woche", ZWochentage = new List<int> { 6 },
                ZUhrzeitFrom = new DateTime(1900, 1, 1, 10, 0, 0), ZUhrzeitTo = new DateTime(1900, 1, 1, 11, 0, 0) };
            var control = F<ProbeDateControl>(page, "probeControl");
            control.ProbeModel = plan;
            control.LoadModel();
            F<CheckBox>(page, "checkNoAction").Checked = true;
            F<CheckedComboBox>(page, "checkcbActions").SetItemChecked(1, true);
            Click(page, "btnSave_Click");
            // A second period, on Sunday, that suppresses no single action.
            F<TextBox>(control, "txtTitle").Text = "Sonntagsprobe";
            F<CheckBox>(control, "checkSaturday").Checked = false;
            F<CheckBox>(control, "checkSunday").Checked = true;
            F<CheckedComboBox>(page, "checkcbActions").SetItemChecked(1, false);
            Click(page, "btnSave_Click");
            page.OnApply();

            var again = Shown(new PageProbe());
            again.OnInit();
            var rows = F<ListView>(again, "lvProben").Items.Cast<ListViewItem>().OrderBy(r => r.Text).ToList();
            Assert.Equal(new[] { "Samstagsprobe", plan.TextualIntervall, "Sonntagsprobe" }, new[] { rows[0].Text, rows[0].SubItems[1].Text, rows[1].Text });
            rows[0].Selected = true;
            Click(again, "lvProben_Click");
            Assert.True(F<CheckBox>(again, "checkNoAction").Checked);
            Assert.Equal("Mail schicken", F<CheckedComboBox>(again, "checkcbActions").Text);
            // Clicked after the first, the second shows none checked and only its own weekday.
            rows[0].Selected = false;
            rows[1].Selected = true;
            Click(again, "lvProben_Click");
            Assert.Equal("", F<CheckedComboBox>(again, "checkcbActions").Text);
            Assert.Equal(new List<int> { 7 }, F<ProbeDateControl>(again, "probeControl").GetPlan().ZWochentage);
        }

        /// <summary>A period from 10:30 to 10:30 is refused, whatever seconds the two time pickers hold.</summary>
        [Fact]
        public void Probealarm_PeriodUnderAMinuteIsRefused()
        {
            // ROAForm adds this page only in the Pro version: the test starts behind that check.
            var page = Shown(new PageProbe());
            page.OnInit();
            var control = F<ProbeDateControl>(page, "probeControl");
            control.ProbeModel = new ProbeSchedule { ZName = "Probe", ZIntervall = "Tag",
                ZUhrzeitFrom = new DateTime(1900, 1, 1, 10, 30, 5), ZUhrzeitTo = new DateTime(1900, 1, 1, 10, 30, 40) };
            control.LoadModel();
            Click(page, "btnSave_Click");
            Assert.Empty(F<ListView>(page, "lvProben").Items);
        }

        /// <summary>A yearly period on 29 February loads and is kept in any year.</summary>
        [Fact]
        public void Probealarm_YearlyPeriodOnLeapDayLoads()
        {
            // ROAForm adds this page only in the Pro version: the test starts behind that check.
            var page = Shown(new PageProbe());
            page.OnInit();
            var control = F<ProbeDateControl>(page, "probeControl");
            control.ProbeModel = new ProbeSchedule { ZName = "Schalttag", ZIntervall = "Jahr", ZMonat = 2, ZTag = 29,
                ZUhrzeitFrom = new DateTime(1900, 1, 1, 10, 0, 0), ZUhrzeitTo = new DateTime(1900, 1, 1, 11, 0, 0) };
            control.LoadModel();
            var plan = control.GetPlan();
            Assert.Equal(new[] { 2, 29 }, new[] { (int)plan.ZMonat, (int)plan.ZTag });
        }

        /// <summary>Chooses TETRA without the Pro check of cbRegelTyp_SelectedIndexChanged and sets
        /// the page up as that handler does behind it.</summary>
        static void ChooseTetra(PageRules p)
        {
            var typ = F<ComboBox>(p, "cbRegelTyp");
            var handler = (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), p,
                typeof(PageRules).GetMethod("cbRegelTyp_SelectedIndexChanged", BindingFlags.NonPublic | BindingFlags.Instance));
            typ.SelectedIndexChanged -= handler;
            typ.SelectedIndex = 3;
            typ.SelectedIndexChanged += handler;
            Call(p, "ShowGrpGroups");
            Call(p, "ReloadRuleList", true);
            Call(p, "checkMoreEvent");
        }

        [Fact]
        public void TetraRegeln_BehindTheProCheckSavedAndReloaded()
        {
            // Without Pro, choosing TETRA shows the Pro message and resets the type.
            var p = NewRulesPage();
            var typ = F<ComboBox>(p, "cbRegelTyp");
            Press(DialogResult.OK);
            typ.SelectedIndex = 3;
            Assert.Equal(-1, typ.SelectedIndex);
            Assert.Empty(answers);

            // Behind the check: an ISSI of 6 digits is refused, one of 7 makes the rule.
            ChooseTetra(p);
            F<CheckBox>(p, "checkMore").Checked = false;
            var txtBed = F<TextBox>(p, "txtBed");
            txtBed.Text = "123456";
            Press(DialogResult.OK);
            Click(p, "btnAddRule_Click");
            Assert.Equal("Fehler bei der Eingabe", captions.Last());
            txtBed.Text = "1234567";
            Name("Leitstelle");
            Click(p, "btnAddRule_Click");
            Assert.Empty(answers);
            p.OnApply();

            using (var db = Db4oFactory.OpenFile(Path.Combine(dir, "data.db4o")))
            {
                var tetra = db.Query<TetraRule>().Single();
                Assert.Equal(new object[] { "Leitstelle", "1234567", "ISSI", true, null }, new object[] { tetra.DisplayName, tetra.Expression, tetra.ExpressionBase, tetra.EnteredManual, tetra.Message });
            }
            var again = NewRulesPage();
            ChooseTetra(again);
            var row = F<ListView>(again, "lvBed").Items.Cast<ListViewItem>().Single();
            Assert.Equal(new[] { "Leitstelle", "1234567", "sendet" }, new[] { row.Text, row.SubItems[1].Text, row.SubItems[2].Text });
        }

        [Fact]
        public void ProPlugins_DialogsReturnTheirSettingsAndRefuseBadInput()
        {
            // PageRules offers these plugins (UpdateCombos), the recording (LoadProFeatures) and the
            // message filter only in the Pro version: the test opens what ShowConfig and
            // btnExpressionEditor open behind those checks.
            var hue = new Demo.AktionSettingsDialogs.HueDialog(null);
            Answer(f => Fill(f, "Bridge", "127.0.0.1", "User", "hueuser", "Lights", "1, x"));
            Press(DialogResult.OK);
            Ok(hue, "Lights", "1, 3", "On", "true");
            Assert.Equal(new[] { 1, 3 }, hue.Settings.Lights);

            var cleware = new ClewareDialog(null);
            Ok(cleware, "Products", "0: 1, 2\r\n3: 4");
            Assert.Equal(new[] { "0:1,2", "3:4" }, cleware.clewareSettings.Products.Select(c => c.Id + ":" + string.Join(",", c.RelaisToSwitch)));

            var print = new Demo.AktionSettingsDialogs.PrintDialog(new Print { LogoBase64 = "AAAA" });
            Ok(print, "Head", "Alarm {RIC}", "Body", "{Meldung}");
            Assert.Equal(new[] { "Alarm {RIC}", "{Meldung}", "AAAA", "" }, new[] { print.Settings.Head, print.Settings.Body, print.Settings.LogoBase64, print.Settings.PrinterName });

            Environment.SetEnvironmentVariable("RADIO_RECORDER_DEVICES", "Karte A=Line 1,Mikrofon;Karte B=Line 2");
            var rec = new RecordSettingsDialog(new Rec { DeviceName = "Karte A", Line = "Mikrofon", TargetDir = dir, Samplerate = 32000, Bitrate = 32, Volume = 50 });
            Ok(rec);
            Assert.Equal(new object[] { "Karte A", "Mikrofon", dir, 50 }, new object[] { rec.recsettings.DeviceName, rec.recsettings.Line, rec.recsettings.TargetDir, rec.recsettings.Volume });
            // A samplerate and bitrate that the lists do not offer are not saved as 0: OK asks for them.
            rec = new RecordSettingsDialog(new Rec { DeviceName = "Karte A", Line = "Mikrofon", TargetDir = dir, Samplerate = 22050, Bitrate = 64, Volume = 50 });
            Answer(f => Fill(f));
            Press(DialogResult.OK);
            Assert.Equal(DialogResult.Cancel, rec.ShowDialog());
            // Without the recorder the dialog opens with one empty card and input.
            string recorder = Path.Combine(Globals.GetAppDir(), "radio-recorder.exe");
            File.Move(recorder, recorder + ".weg");
            try
            {
                Assert.Equal(new object[] { "" }, F<ComboBox>(new RecordSettingsDialog(), "cbLine").Items.Cast<object>());
            }
            finally
            {
                File.Move(recorder + ".weg", recorder);
            }

            var expression = new ExpressionDialog("\"Brand\" AND (\"B3\" XOR \"B4\")");
            Answer(f => { f.Controls["txtSample"].Text = "Brand B3 B4"; f.Controls.OfType<Button>().Single(b => b.Text == "&Testen").PerformClick(); f.DialogResult = DialogResult.OK; });
            expression.ShowDialog();
            Assert.Equal("Die Meldung erfüllt den Filter nicht.", expression.Controls["lblResult"].Text);
            Assert.Empty(answers);
        }
    }
}
