/*
 * Runs the main program's rule evaluation from start to end. Start writes generalconfig.xml and
 * stores rules and test-alarm periods in data.db4o in a per-test user folder. It then builds a
 * BosFrame and calls its non-public LoadRules through reflection. Receive passes a receiver line
 * to the non-public SerialOutput, and actions are then observed through the ActionStandIns
 * fixture's files, local server and mail output, and through ActionHistory. Other tests call
 * IsMatching and IsProbeTime directly. The "Actions" collection keeps these tests from running in
 * parallel, since the user-data path and action history are process-wide.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using Db4objects.Db4o;
using Demo;
using Operator;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The main program's rules (R8): BosFrame runs the rules the admin saved in data.db4o on each
    /// telegram its receivers hand on; the actions are seen at their stand-ins.
    /// </summary>
    [Collection("Actions")]
    public class OperatorRulesTests : IDisposable
    {
        readonly ActionStandIns _s;
        /// <summary>
        /// The Guid suffix gives each test instance its own user folder.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "operatorrules" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Kept as a field so Dispose can release the frame that Start built, even after a failed
        /// assertion.
        /// </summary>
        BosFrame frame;

        public OperatorRulesTests(ActionStandIns s)
        {
            _s = s;
            Directory.CreateDirectory(dir);
            // The user-data path is process-wide. It is set before any BosFrame exists so the
            // frame reads config and data from this folder, and Dispose sets it back to null.
            Globals.SetUserDataPath(dir);
        }

        public void Dispose()
        {
            // The frame stays null in tests that never call Start, such as the test-period test.
            if (frame != null)
                frame.Dispose();
            // The path is reset before the folder is deleted, so no later code is pointed at a
            // removed folder.
            Globals.SetUserDataPath(null);
            Directory.Delete(dir, true);
        }

        static object Call(BosFrame frame, string method, params object[] args)
        {
            // The method is looked up by name and by the runtime types of args, so a null argument
            // would throw in a.GetType(). If no method fits, m is null and Invoke throws. For a
            // static method, Invoke ignores frame.
            var m = typeof(BosFrame).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static, null, args.Select(a => a.GetType()).ToArray(), null);
            return m.Invoke(frame, args);
        }

        /// <summary>The program, started on the user folder with these settings and the rules and
        /// test-alarm periods stored as the admin's pages store them.</summary>
        BosFrame Start(Action<VAkos.Xmlconfig> settings, params object[] stored)
        {
            // Each test writes its own settings through the callback before Commit saves them to
            // the user folder.
            var config = new VAkos.Xmlconfig(Path.Combine(dir, "generalconfig.xml"), true);
            settings(config);
            config.Commit();
            // All given objects go in one session with one commit. The using block closes the
            // container before BosFrame is built.
            using (var db = Db4oFactory.OpenFile(Path.Combine(dir, "data.db4o")))
            {
                foreach (object o in stored)
                    db.Store(o);
                db.Commit();
            }
            frame = new BosFrame();
            // Loads what was just stored into the frame. A test that changes data.db4o afterwards
            // must call LoadRules again, as the test-alarm test does.
            Call(frame, "LoadRules");
            return frame;
        }

        /// <summary>A call from the serial POCSAG receiver (four lines joined by "|": time, RIC,
        /// function 1-4, text) as BosFrame hands it on. The receiver is Pro: this starts behind the
        /// check of InitSerialPort.</summary>
        static void Receive(BosFrame frame, string ric, int function, string text)
        {
            // For example, Receive(frame, "1234567", 2, "Brand Scheune") sends "14.12.24
            // 03:15:00|1234567|2|Brand Scheune". The tests expect function 1, 2 and 3 to become
            // sub-RIC A, B and C.
            Call(frame, "SerialOutput", "14.12.24 03:15:00|" + ric + "|" + function + "|" + text);
        }

        static DataPoc Poc(string ric, string sub, string message)
        {
            return new DataPoc { Ric = ric, SubRic = sub, Message = message };
        }

        static RuleAction Action(int detail, string clearName, object settings, int delayInMs)
        {
            // Every action built here has ActionType 2 and TimeUnit 0; only detail, name, settings
            // and delay vary.
            return new RuleAction(Guid.NewGuid()) { ActionType = 2, ActionTypeDetail = detail, ClearName = clearName, Settings = settings, DelayInMs = delayInMs, TimeUnit = 0 };
        }

        static RuleAction WriteFile(string file, string text, int delayInMs)
        {
            // Append is true, so each matching call adds a line and the file collects them all.
            // For example, it reads "1234567B Brand Scheune\n7654321A Probe\n" after two calls,
            // with the writer adding each newline.
            return Action(17, "in Datei speichern", new FileWriterSettings { FileName = file, Text = text, Append = true }, delayInMs);
        }

        static T Simple<T>(T r, string what, string expression) where T : Rule
        {
            // ExpressionBase picks what Expression is compared against. These tests use "RIC",
            // "Folge", "Kenner", "ISSI" or "Bez.", the last meaning the name looked up for the
            // number.
            r.EnteredManual = true;
            r.ExpressionBase = what;
            r.Expression = expression;
            return r;
        }

        [Fact]
        public void Regeln_MatchingRuleActsAfterItsDelays_ExceptionAndReloadLockSkip_UnknownRicCollected()
        {
            string alarms = _s.Out("alarmtool-" + Guid.NewGuid().ToString("N"));
            // The fixture starts alarmtool.py writing what it receives to the alarms file, and
            // returns the port the Alarmtool setting below points to.
            int port = _s.Server("alarmtool.py", "--out", alarms);
            string file = Path.Combine(dir, "alarm.txt");
            // "12345[6-7]?B" matches RICs 123456x and 123457x with sub-RIC B. Both 1234567 and
            // 1234569 fit the pattern, but 1234569 is excepted.
            var vollalarm = Simple(new PocRule("Vollalarm", Guid.NewGuid()), "RIC", "12345[6-7]?B");
            // After acting, the rule ignores further matches for 3600 seconds, so the identical
            // second call below does nothing.
            vollalarm.ReloadSeconds = 3600;
            vollalarm.ExceptFor.Add("1234569");
            vollalarm.Actions.Add(Action(18, "Alarmtool", new ClassLibrary1.Ruling.ActionSettings.Alarmtool(), 500));
            vollalarm.Actions.Add(WriteFile(file, "{RIC}{Sub-RIC} {Meldung}", 1000));
            var probe = Simple(new PocRule("Probe", Guid.NewGuid()), "RIC", "7654321A");
            probe.Actions.Add(WriteFile(file, "{RIC}{Sub-RIC} {Meldung}", 1000));
            var frame = Start(c =>
            {
                c.Settings["Alarmtool"]["Host"].Value = "127.0.0.1";
                c.Settings["Alarmtool"]["Port"].intValue = port;
                // Collecting POCSAG is on, with filter "^12". Unknown RICs starting with 12 go to
                // dataCollect.db4o and 7654321 does not.
                c.Settings["Collect"]["POC"].boolValue = true;
                c.Settings["Collect"]["POC"]["Filter"].boolValue = true;
                c.Settings["Collect"]["POC"]["FilterRegex"].Value = "^12";
            }, vollalarm, probe);

            // The count before the calls lets the history check look only at entries this test
            // added.
            int history = ActionHistory.GetEntries().Count;
            var sw = Stopwatch.StartNew();
            Receive(frame, "1234567", 2, "Brand Scheune");
            string xml = _s.WaitFor(alarms, "</event>");
            // At least 500 ms passed before the Alarmtool event arrived, matching that action's
            // DelayInMs.
            Assert.True(sw.ElapsedMilliseconds >= 500);
            foreach (string part in new[] { "<name>POCSAG</name>", "<address>1234567</address>", "<user>1234567</user>", "<subric>B</subric>", "<longdescription>Brand Scheune</longdescription>" })
                Assert.Contains(part, xml);
            Assert.Equal("1234567B Brand Scheune\n", _s.WaitFor(file, "\n"));
            Assert.True(sw.ElapsedMilliseconds >= 1000);

            // Again within the reload lock, an excepted RIC, another sub-RIC: no action; then the
            // other rule's call, whose action has the same delay, comes alone.
            Receive(frame, "1234567", 2, "Brand Scheune");
            // 1234569 fits the pattern but is in ExceptFor, so no action runs. It is still
            // collected as an unknown RIC.
            Receive(frame, "1234569", 2, "Ausnahme");
            // Function 3 gives sub-RIC C, which does not fit the trailing B of the expression.
            Receive(frame, "1234567", 3, "andere Sub-RIC");
            Receive(frame, "7654321", 1, "Probe");
            // Exactly two lines in the file show that the locked repeat, the excepted RIC and
            // sub-RIC C produced nothing. Only the Probe rule's line was added.
            Assert.Equal("1234567B Brand Scheune\n7654321A Probe\n", _s.WaitFor(file, "Probe\n"));
            // Funktionen > Aktionsverlauf lists what was performed, under the rule's name.
            DateTime until = DateTime.Now.AddSeconds(60);
            // Polls every 50 ms, for at most 60 seconds, until three new entries exist. Fields 1
            // to 3 of an entry are joined and sorted ordinally before comparison.
            while (ActionHistory.GetEntries().Count < history + 3 && DateTime.Now < until)
                System.Threading.Thread.Sleep(50);
            // The Alarmtool's entry may come after the file's on a busy machine: their order is not compared.
            Assert.Equal(new[] { "Probe|in Datei speichern|ausgeführt", "Vollalarm|Alarmtool|ausgeführt", "Vollalarm|in Datei speichern|ausgeführt" },
                ActionHistory.GetEntries().Skip(history).Select(e => e[1] + "|" + e[2] + "|" + e[3]).OrderBy(e => e, StringComparer.Ordinal));

            // Unknown RICs are collected once each; 7654321 does not pass the filter.
            using (var db = Db4oFactory.OpenFile(Path.Combine(dir, "dataCollect.db4o")))
                Assert.Equal(new[] { "1234567", "1234569" }, db.Query<DME>().Select(d => d.RIC));
        }

        [Fact]
        public void Probealarm_SuppressesTheChosenActions_NoAuswertungStopsAll()
        {
            // The admin's Probealarm page (PageProbe) is Pro: the test starts behind that check and
            // stores the period as the page's OnApply does. The period runs from an hour ago to
            // an hour ahead, over midnight if need be.
            DateTime now = DateTime.Now;
            // Interval "Tag" with times an hour either side of now puts the first call inside the
            // period at any time of day.
            var plan = new ProbeSchedule { ZName = "Probe", ZIntervall = "Tag", ZUhrzeitFrom = now.AddHours(-1), ZUhrzeitTo = now.AddHours(1) };
            // With these settings, the listed "in Datei speichern" action is skipped while the
            // mail action still runs, as the checks below show.
            var nurMail = new ProbeIgnorances { NoActions = true, DisabledActions = new List<string> { "in Datei speichern" } };
            string file = Path.Combine(dir, "nicht.txt");
            // "111111??" accepts any seventh digit and any sub-RIC, so both 1111111 and 1111112
            // match.
            var rule = Simple(new PocRule("Probe", Guid.NewGuid()), "RIC", "111111??");
            rule.Actions.Add(WriteFile(file, "{RIC}", 0));
            rule.Actions.Add(Action(1, "Mail schicken", new Mail { From = "ro@example.org", To = new List<string> { "wehr@example.org" }, Subject = "Probe {RIC}",
                Content = "{Meldung}", SmtpServer = "localhost", Port = _s.SmtpPort, User = "alarm", Pass = "geheim" }, 0));
            // Collecting is on without a filter, so every unknown RIC reaching evaluation is
            // stored; the final check relies on this.
            var frame = Start(c => c.Settings["Collect"]["POC"].boolValue = true, new ProbeScheudleAndIgnorances(plan, nurMail), rule);

            Receive(frame, "1111111", 1, "Probealarm");
            Assert.Contains("\"subject\": \"Probe 1111111\"", _s.WaitFor(_s.Out("mails"), "Probe 1111111"));
            // Both actions have delay 0, and the mail has already arrived, so the missing file
            // means the file action was skipped.
            Assert.False(File.Exists(file));

            // No evaluation at all: nothing is even collected.
            using (var db = Db4oFactory.OpenFile(Path.Combine(dir, "data.db4o")))
            {
                // Single() requires exactly one stored period. The change is committed to
                // data.db4o and only takes effect after the frame reloads below.
                db.Query<ProbeScheudleAndIgnorances>().Single().Ignorances.NoAuswertung = true;
                db.Commit();
            }
            Call(frame, "LoadRules");
            // Only 1111111 from the first call is in the collection afterwards, so this call was
            // not even collected.
            Receive(frame, "1111112", 1, "Probealarm");
            using (var db = Db4oFactory.OpenFile(Path.Combine(dir, "dataCollect.db4o")))
                Assert.Equal(new[] { "1111111" }, db.Query<DME>().Select(d => d.RIC));
        }

        [Fact]
        public void Probezeitraum_DayWeekdayMonthEndYearAndOverMidnight()
        {
            // IsProbeTime is private static, so Invoke gets a null target.
            Func<ProbeSchedule, DateTime, bool> isProbeTime = (s, t) => (bool)typeof(BosFrame).GetMethod("IsProbeTime", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { s, t });
            // Only the time of day of von and bis counts, here 10:00 to 11:00; the checks on other
            // dates pass with these values.
            DateTime von = new DateTime(1900, 1, 1, 10, 0, 0), bis = new DateTime(1900, 1, 1, 11, 0, 0);
            // samstag is a Saturday that is also the last day of its month, at 10:30.
            DateTime samstag = new DateTime(2024, 8, 31, 10, 30, 0);
            // Weekday 6 is Saturday; the switch to 7 below makes the following Sunday match.
            var woche = new ProbeSchedule { ZIntervall = "Woche", ZWochentage = new List<int> { 6 }, ZUhrzeitFrom = von, ZUhrzeitTo = bis };
            Assert.True(isProbeTime(woche, samstag));
            Assert.False(isProbeTime(woche, samstag.AddDays(1)));
            // 11:30 is past the 11:00 end, so the right weekday alone is not enough.
            Assert.False(isProbeTime(woche, samstag.AddHours(1)));
            woche.ZWochentage = new List<int> { 7 };
            Assert.True(isProbeTime(woche, samstag.AddDays(1)));
            // ZTag 99 matches the month's last day: the 31st passes and the 30th does not.
            var monatsende = new ProbeSchedule { ZIntervall = "Monat", ZTag = 99, ZUhrzeitFrom = von, ZUhrzeitTo = bis };
            Assert.True(isProbeTime(monatsende, samstag));
            Assert.False(isProbeTime(monatsende, samstag.AddDays(-1)));
            var jahr = new ProbeSchedule { ZIntervall = "Jahr", ZMonat = 8, ZTag = 31, ZUhrzeitFrom = von, ZUhrzeitTo = bis };
            Assert.True(isProbeTime(jahr, samstag));
            // One month later the month no longer matches, so the yearly period fails.
            Assert.False(isProbeTime(jahr, samstag.AddMonths(1)));
            // The period runs from 23:00 to 01:00, over midnight. Here 23:30 and 00:30 of the next
            // day pass, and 10:30 does not.
            var nacht = new ProbeSchedule { ZIntervall = "Tag", ZUhrzeitFrom = von.AddHours(13), ZUhrzeitTo = von.AddHours(-9) };
            Assert.True(isProbeTime(nacht, samstag.AddHours(13)));
            Assert.True(isProbeTime(nacht, samstag.AddHours(14)));
            Assert.False(isProbeTime(nacht, samstag));
        }

        [Fact]
        public void Bedingungen_RangesWildcardsSubRicNamesDirectionStatusFilterAndExceptions()
        {
            // No settings and no rules are stored; only IsMatching is called.
            var frame = Start(c => { });
            // Replacing the frame's name tables names RIC 1234567 "Wehr" and ISSI 2620001 "HLF",
            // which the "Bez." conditions look up.
            typeof(BosFrame).GetField("dmedict", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(frame, new Dictionary<string, DME> { { "1234567", new DME { RIC = "1234567", Bezeichnung = "Wehr" } } });
            typeof(BosFrame).GetField("tetradict", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(frame, new Dictionary<string, Tetra> { { "2620001", new Tetra { ID = "2620001", Bezeichnung = "HLF" } } });
            Func<Rule, DataFunk, bool> passt = (r, t) => (bool)Call(frame, "IsMatching", r, t);

            // ZVEI: wildcard and range per position (extended view), exception, name
            var zvei = new ZveiRule("Z", Guid.NewGuid()) { EnteredManual = true, EnteredMore = true, Expression = "1?[2-4]56" };
            // In "1?[2-4]56", position 2 takes any digit and position 3 takes 2 to 4. So 10356 and
            // 19456 match, while 10556 (5 out of range) and 1035 (too short) do not.
            Assert.True(passt(zvei, new DataZvei { Nr = "10356" }));
            Assert.True(passt(zvei, new DataZvei { Nr = "19456" }));
            Assert.False(passt(zvei, new DataZvei { Nr = "10556" }));
            Assert.False(passt(zvei, new DataZvei { Nr = "1035" }));
            zvei = Simple(new ZveiRule("Z", Guid.NewGuid()), "Folge", "1234?");
            zvei.ExceptFor.Add("12343");
            // 12343 fits "1234?" but is in ExceptFor, and the exception wins.
            Assert.False(passt(zvei, new DataZvei { Nr = "12343" }));
            Assert.True(passt(zvei, new DataZvei { Nr = "12344" }));
            zvei = Simple(new ZveiRule("Z", Guid.NewGuid()), "Bez.", "FF Nord");
            // With "Bez.", the telegram's Name is compared, not its number.
            Assert.True(passt(zvei, new DataZvei { Nr = "55555", Name = "FF Nord" }));
            Assert.False(passt(zvei, new DataZvei { Nr = "55555", Name = "FF Süd" }));

            // FMS: hex range, direction and status (from the control centre 1 is "A"), message filter
            var fms = Simple(new FmsRule("F", Guid.NewGuid()) { Dir = 0, Status = 3 }, "Kenner", "6[0-F][0-F][0-F][0-F][0-F][0-F][0-F]");
            // Kenner, direction 0 and status 3 must all match. A wrong direction, a wrong status
            // or a first digit of 7 each fail.
            Assert.True(passt(fms, new DataFms { Kennung = "6A1B2C3D", Status = "3", Richtung = 0 }));
            Assert.False(passt(fms, new DataFms { Kennung = "6A1B2C3D", Status = "3", Richtung = 1 }));
            Assert.False(passt(fms, new DataFms { Kennung = "6A1B2C3D", Status = "4", Richtung = 0 }));
            Assert.False(passt(fms, new DataFms { Kennung = "7A1B2C3D", Status = "3", Richtung = 0 }));
            fms = Simple(new FmsRule("F", Guid.NewGuid()) { Dir = 1, Status = 1, Message = "\"Brand\" OR \"Feuer\"" }, "Kenner", "6???????");
            // The message condition "\"Brand\" OR \"Feuer\"" accepts text holding either word:
            // "Feuer B3" passes and "Unfall" does not.
            Assert.True(passt(fms, new DataFms { Kennung = "6A1B2C3D", Status = "1", Richtung = 1, Text = "Feuer B3" }));
            Assert.False(passt(fms, new DataFms { Kennung = "6A1B2C3D", Status = "1", Richtung = 1, Text = "Unfall" }));
            fms.Status = -1;
            fms.Message = @"^B\d";
            // Status -1 accepts any status, even "F". The message ^B\d is applied as a regular
            // expression: "B3 Scheune" passes and "THL 1" does not.
            Assert.True(passt(fms, new DataFms { Kennung = "6A1B2C3D", Status = "F", Richtung = 1, Text = "B3 Scheune" }));
            Assert.False(passt(fms, new DataFms { Kennung = "6A1B2C3D", Status = "F", Richtung = 1, Text = "THL 1" }));

            // POCSAG: sub-RIC letter or "?", exception with sub-RIC (extended view), name with sub-RIC
            var poc = Simple(new PocRule("P", Guid.NewGuid()), "RIC", "123456?B");
            // The trailing letter fixes the sub-RIC, so B matches and C does not.
            Assert.True(passt(poc, Poc("1234567", "B", "")));
            Assert.False(passt(poc, Poc("1234567", "C", "")));
            poc = new PocRule("P", Guid.NewGuid()) { EnteredManual = true, EnteredMore = true, Expression = "12[3-4]4567?" };
            poc.ExceptFor.Add("1234567B");
            // The trailing "?" accepts any sub-RIC. The exception "1234567B" removes only sub-RIC
            // B of that RIC, and 1254567 fails the [3-4] range.
            Assert.True(passt(poc, Poc("1234567", "D", "")));
            Assert.False(passt(poc, Poc("1234567", "B", "")));
            Assert.False(passt(poc, Poc("1254567", "D", "")));
            poc = Simple(new PocRule("P", Guid.NewGuid()), "Bez.", "Wehr-B");
            // A POCSAG name is the looked-up name, "-" and the sub-RIC, so 1234567 with B gives
            // "Wehr-B". 7654321 has no name.
            Assert.True(passt(poc, Poc("1234567", "B", "")));
            Assert.False(passt(poc, Poc("1234567", "A", "")));
            Assert.False(passt(poc, Poc("7654321", "B", "")));

            // TETRA: the sending ISSI, or its name from the data
            var tetra = Simple(new TetraRule("T", Guid.NewGuid()), "ISSI", "262000?");
            Assert.True(passt(tetra, new DataTetra("Status", "frei", "2620001", "", null)));
            // Only the third constructor argument is matched. 2620101 fails "262000?" even though
            // the next argument holds a matching number.
            Assert.False(passt(tetra, new DataTetra("Status", "frei", "2620101", "2620001", null)));
            tetra = Simple(new TetraRule("T", Guid.NewGuid()), "Bez.", "HLF");
            // The sender 2620001 is named "HLF" in the replaced table, so the name condition
            // matches.
            Assert.True(passt(tetra, new DataTetra("SDS", "Einsatz", "2620001", "", null)));
        }
    }
}
