/*
 * Checks that the rule and settings model comes back unchanged from an object container file. Each
 * test works on its own data.db4o in a temporary folder and opens and disposes containers in
 * sequence, so every check reads what an earlier session committed. MakeRules builds one rule of
 * each of the four kinds with varied action settings. LoadRules reads them back in the same kind
 * order, so the lists line up by index. Dump turns a whole object graph into type-tagged JSON so
 * two graphs can be compared in one assertion.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Db4objects.Db4o;
using Db4objects.Db4o.Linq;
using Demo;
using Newtonsoft.Json;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The rule and data model of Utilities stored in data.db4o through the db4o stand-in, the way the
    /// admin's pages (PageRules, PageProbe, PageServer, PageData) use it.
    /// </summary>
    public class ModelTests : IDisposable
    {
        /// <summary>
        /// The Guid in "N" format is 32 hex digits without dashes; xUnit builds a new instance per
        /// test, so every test gets its own folder and no two tests share data.db4o.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "model" + Guid.NewGuid().ToString("N"));
        readonly string db;

        public ModelTests()
        {
            Directory.CreateDirectory(dir);
            // Only a path is built here; each test's first Db4oFactory.OpenFile creates the file.
            db = Path.Combine(dir, "data.db4o");
        }

        public void Dispose()
        {
            // The recursive delete also removes data.db4o. Every container is disposed by its
            // using block before this runs.
            Directory.Delete(dir, true);
        }

        static string Dump(object o)
        {
            // TypeNameHandling.All writes a $type entry for every object, so two Dumps match only
            // if runtime types match as well as field values. A settings object loaded back as
            // another type would change the string.
            return JsonConvert.SerializeObject(o, new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.All });
        }

        /// <summary>
        /// Returns the rules in the order ZVEI, FMS, POCSAG, TETRA, the same order LoadRules reads
        /// them in. Their actions number 2 + 2 + 1 + 1 = 6, the count asserted after reopening.
        /// </summary>
        static List<Rule> MakeRules()
        {
            // One Proxy instance goes to both the SMS and the AndroidPush settings, so the first
            // test can check that a shared reference comes back as one object.
            Proxy proxy = new Proxy();
            ZveiRule z = new ZveiRule("Schleife 1", Guid.NewGuid()) { Expression = "12345", EnteredManual = true, ReloadSeconds = 30 };
            z.ExceptFor.Add("12346");
            z.Actions.Add(new RuleAction(Guid.NewGuid())
            {
                ActionType = 2, ActionTypeDetail = 1, ClearName = "Mail schicken", DelayInMs = 2000, TimeUnit = 1,
                Settings = new Mail { From = "Leitstelle <ls@mail.example>", To = new List<string> { "a@mail.example" }, Port = 587, Ssl = true, Subject = "{Folge}" },
            });
            z.Actions.Add(new RuleAction(Guid.NewGuid())
            {
                ActionType = 2, ActionTypeDetail = 0, ClearName = "SMS schicken",
                Settings = new SMS { to = new List<string> { "0170" }, noReload = true, text = "{Folge}", ProxySettings = proxy },
            });
            FmsRule f = new FmsRule("RTW", Guid.NewGuid()) { Expression = "6[1-3]??1234", EnteredMore = true, Dir = 1, Status = 3, Message = "Einsatz" };
            f.Actions.Add(new RuleAction(Guid.NewGuid())
            {
                ActionType = 3, ActionLine = "60s",
                Settings = new Rec { DeviceName = "Karte", Line = "Mikrofon", Samplerate = 32000, Bitrate = 32, Volume = 80, Duration = 60000 },
            });
            f.Actions.Add(new RuleAction(Guid.NewGuid())
            {
                ActionType = 2, ActionTypeDetail = 25,
                Settings = new Cleware { Products = new List<ClewareProduct> { new ClewareProduct { Id = 0, RelaisToSwitch = new List<int> { 1, 3 } } } },
            });
            PocRule p = new PocRule("Wehr", Guid.NewGuid()) { Expression = "1234567A", ExpressionBase = "Nummer", Message = "Brand" };
            p.Actions.Add(new RuleAction(Guid.NewGuid())
            {
                ActionType = 2, ActionTypeDetail = 16, IsExpressAlarm = true, ExpressAlarmRic = "1234567",
                Settings = new AndroidPush { Keys = new List<AppKey> { new AppKey { Key = "k1", Active = true } }, Prio = 2, ProxySettings = proxy },
            });
            TetraRule t = new TetraRule("ISSI", Guid.NewGuid()) { Expression = "1234567", Status = "32768", Message = "Hilfe" };
            t.Actions.Add(new RuleAction(Guid.NewGuid())
            {
                ActionType = 2, ActionTypeDetail = 18,
                Settings = new ClassLibrary1.Ruling.ActionSettings.Alarmtool { IsExpressAlarm = true },
            });
            return new List<Rule> { z, f, p, t };
        }

        /// <summary>
        /// Appends each kind in the order MakeRules produced them, so index 0 is the ZVEI rule and
        /// index 3 the TETRA rule. Two kinds use the generic Query and two use QueryByExample with
        /// a Type, so both query styles are exercised. Each kind holds one rule here, so order
        /// within a kind does not matter.
        /// </summary>
        static List<Rule> LoadRules(IObjectContainer container)
        {
            List<Rule> rules = new List<Rule>();
            rules.AddRange(container.Query<ZveiRule>());
            rules.AddRange(container.Query<FmsRule>());
            rules.AddRange(container.QueryByExample(typeof(PocRule)).Cast<PocRule>());
            rules.AddRange(container.QueryByExample(typeof(TetraRule)).Cast<TetraRule>());
            return rules;
        }

        [Fact]
        public void RulesOfAllKindsWithTheirActionSettingsSurviveReopening()
        {
            List<Rule> rules = MakeRules();
            using (IObjectContainer container = Db4oFactory.OpenFile(db))
            {
                foreach (Rule r in rules)
                    container.Store(r);
                // One commit after all four stores; the container is then disposed, and the second
                // session must find everything.
                container.Commit();
            }

            using (IObjectContainer container = Db4oFactory.OpenFile(db))
            {
                List<Rule> loaded = LoadRules(container);
                // Comparing the Dump strings checks every field of every rule and action setting,
                // including nested lists, in one step.
                Assert.Equal(rules.Select(Dump), loaded.Select(Dump));
                // Index-based checks rely on LoadRules returning the kinds in MakeRules order.
                Assert.IsType<Mail>(loaded[0].Actions[0].Settings);
                Assert.IsType<ClassLibrary1.Ruling.ActionSettings.Alarmtool>(loaded[3].Actions[0].Settings);
                // One Proxy object shared by two settings stays one object.
                Assert.Same(((SMS)loaded[0].Actions[1].Settings).ProxySettings, ((AndroidPush)loaded[2].Actions[0].Settings).ProxySettings);
                // Objects held by stored objects are found by queries too, as in db4o.
                Assert.Equal(6, container.Query<RuleAction>().Count);
            }
        }

        [Fact]
        public void DeleteThenCommitRemovesTheRulesAndKeepsTheRest()
        {
            // The first session stores the rules plus a Soundcard. None of the later deletes
            // touches the Soundcard, so it must survive them.
            using (IObjectContainer container = Db4oFactory.OpenFile(db))
            {
                MakeRules().ForEach(container.Store);
                container.Store(new Soundcard("Karte", "Anschluss #1", Guid.NewGuid()) { LeftChannel = new SoundChannel { Fms = true } });
                container.Commit();
            }

            // PageRules.Store: delete all stored rules while going through them, commit.
            using (IObjectContainer container = Db4oFactory.OpenFile(db))
            {
                // Both the query-expression form and the plain Cast form enumerate stored objects
                // of one type. Deleting inside the loop must not skip items, which the empty
                // result in the third session confirms.
                foreach (FmsRule r in from f in container.Cast<FmsRule>() select f)
                    container.Delete(r);
                foreach (ZveiRule r in container.Cast<ZveiRule>())
                    container.Delete(r);
                foreach (PocRule r in container.Cast<PocRule>())
                    container.Delete(r);
                foreach (TetraRule r in container.Cast<TetraRule>())
                    container.Delete(r);
                // A single commit after all four loops persists the deletes together.
                container.Commit();
            }

            using (IObjectContainer container = Db4oFactory.OpenFile(db))
            {
                Assert.Empty(LoadRules(container));
                // The actions were stored only as members of the rules, yet must be gone too.
                // Deleting a rule therefore has to remove what it holds, though a query can find
                // those objects on their own.
                Assert.Empty(container.Query<RuleAction>());
                IObjectSet cards = container.QueryByExample(typeof(Soundcard));
                Assert.Equal(1, cards.Count);
                // The kept Soundcard still carries its nested channel flag, so deleting rules did
                // not disturb other objects.
                Assert.True(((Soundcard)cards[0]).LeftChannel.Fms);
            }
        }

        [Fact]
        public void StoringALoadedObjectUpdatesIt()
        {
            // The one-entry ZWochentage list is checked again below against { 6, 7 }, showing that
            // equality compares list contents.
            ProbeSchedule schedule = new ProbeSchedule { ZName = "Samstag", ZIntervall = "Woche", ZIntervallwert = 0, ZWochentage = new List<int> { 6 } };
            using (IObjectContainer container = Db4oFactory.OpenFile(db))
            {
                container.Store(new ProbeScheudleAndIgnorances(schedule, new ProbeIgnorances { NoActions = true }));
                container.Commit();
            }

            using (IObjectContainer container = Db4oFactory.OpenFile(db))
            {
                // Indexing [0] assumes exactly the one object stored in the first session.
                ProbeScheudleAndIgnorances psi = (ProbeScheudleAndIgnorances)container.QueryByExample(typeof(ProbeScheudleAndIgnorances))[0];
                // Fields are stored, not properties: ZIntervallwertAsString would turn 0 into 1.
                Assert.Equal(0, psi.Schedule.ZIntervallwert);
                // An original and a loaded copy are equal and hash equally, so ProbeSchedule
                // compares by value and not by reference.
                Assert.Equal(schedule, psi.Schedule);
                Assert.Equal(schedule.GetHashCode(), psi.Schedule.GetHashCode());
                Assert.NotEqual(schedule, new ProbeSchedule { ZName = "Samstag", ZIntervall = "Woche", ZIntervallwert = 0, ZWochentage = new List<int> { 6, 7 } });
                // The loaded object is changed and stored again. The third session expects Count 1
                // with the new flag, so storing a loaded object updates its record and adds no
                // second one.
                psi.Ignorances.NoStatics = true;
                container.Store(psi);
                container.Commit();
            }

            using (IObjectContainer container = Db4oFactory.OpenFile(db))
            {
                IObjectSet result = container.QueryByExample(typeof(ProbeScheudleAndIgnorances));
                Assert.Equal(1, result.Count);
                Assert.True(((ProbeScheudleAndIgnorances)result[0]).Ignorances.NoStatics);
            }
        }
    }
}
