using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Db4objects.Db4o;
using Demo;
using Helper;
using Operator.DB.Data;

namespace Operator
{
    using ExtensionMethods;

    /// <summary>
    /// Regeln: jedes Telegramm führt die Aktionen der passenden Regeln aus data.db4o aus, wie sie
    /// die Seite Regeln der Verwaltung festlegt; dazu Probealarme, das Sammeln unbekannter
    /// Kennungen und der Hinweis im Tray.
    /// </summary>
    public partial class BosFrame
    {
        private List<ZveiRule> _zveirules = new List<ZveiRule>();
        private List<FmsRule> _fmsrules = new List<FmsRule>();
        private List<PocRule> _pocrules = new List<PocRule>();
        private List<TetraRule> _tetrarules = new List<TetraRule>();
        private List<ProbeScheudleAndIgnorances> _probealarme = new List<ProbeScheudleAndIgnorances>();
        // letzte Ausführung je Regel, für die Reloadsperre
        private readonly Dictionary<Guid, DateTime> _lastRuleRun = new Dictionary<Guid, DateTime>();
        // eine Stelle der Bedingung: Bereich "[von-bis]" oder ein Zeichen
        private static readonly Regex Stelle = new Regex(@"(\[[^]]+\])|(.)");

        /// <summary>
        /// Lädt die Regeln und Probealarme aus data.db4o (bgwLoader).
        /// </summary>
        private void LoadRules()
        {
            string dbPath = Path.Combine(Globals.GetUserDataPath(), Properties.Settings.Default.DBPath);
            using (IObjectContainer db = Db4oFactory.OpenFile(dbPath))
            {
                _zveirules = db.Query<ZveiRule>().ToList();
                _fmsrules = db.Query<FmsRule>().ToList();
                _pocrules = db.Query<PocRule>().ToList();
                _tetrarules = db.Query<TetraRule>().ToList();
                _probealarme = db.Query<ProbeScheudleAndIgnorances>().ToList();
            }
            logger.InfoFormat("Regeln: {0} ZVEI, {1} FMS, {2} POCSAG, {3} TETRA; {4} Probealarme",
                _zveirules.Count, _fmsrules.Count, _pocrules.Count, _tetrarules.Count, _probealarme.Count);
        }

        /// <summary>
        /// Was der Probealarm, der gerade läuft, ausschließt; ohne Probealarm nichts.
        /// </summary>
        private ProbeIgnorances CheckIfProbealarm()
        {
            DateTime now = DateTime.Now;
            foreach (ProbeScheudleAndIgnorances psi in _probealarme)
            {
                if (psi.Schedule != null && psi.Ignorances != null && IsProbeTime(psi.Schedule, now))
                {
                    logger.DebugFormat("Probealarm {0}", psi.Schedule.ZName);
                    return psi.Ignorances;
                }
            }
            return new ProbeIgnorances();
        }

        /// <summary>
        /// Liegt now im Zeitraum des Plans: zwischen den Uhrzeiten (über Mitternacht, wenn das Ende
        /// vor dem Anfang liegt) am Tag, Wochentag (1 Mo bis 7 So), Monatstag (99 der letzte) oder
        /// Jahrestag? Der Intervallwert ("alle 2 Wochen") hat im Plan keinen Bezugstag und zählt nicht.
        /// </summary>
        private static bool IsProbeTime(ProbeSchedule s, DateTime now)
        {
            TimeSpan von = s.ZUhrzeitFrom.TimeOfDay, bis = s.ZUhrzeitTo.TimeOfDay, t = now.TimeOfDay;
            if (von <= bis ? (t < von || t >= bis) : (t < von && t >= bis))
                return false;
            switch (s.ZIntervall)
            {
                case "Tag":
                    return true;
                case "Woche":
                    return s.ZWochentage != null && s.ZWochentage.Contains(now.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)now.DayOfWeek);
                case "Monat":
                    return s.ZTag == now.Day || (s.ZTag == 99 && now.Day == DateTime.DaysInMonth(now.Year, now.Month));
                case "Jahr":
                    return s.ZMonat == now.Month && s.ZTag == now.Day;
            }
            return false;
        }

        private void ExecuteRules(DataZvei z, ProbeIgnorances i)
        {
            foreach (ZveiRule r in _zveirules)
            {
                if (IsMatching(r, z))
                    RunRule(r, z.GetDict(), i, () => Alarmtool.Send(z));
            }
        }

        private void ExecuteRules(DataFms f, ProbeIgnorances i)
        {
            foreach (FmsRule r in _fmsrules)
            {
                if (IsMatching(r, f))
                    RunRule(r, f.GetDict(), i, () => Alarmtool.Send(f));
            }
        }

        private void ExecuteRules(DataPoc p, ProbeIgnorances i)
        {
            foreach (PocRule r in _pocrules)
            {
                if (IsMatching(r, p))
                    RunRule(r, p.GetDict(), i, () => Alarmtool.Send(p));
            }
        }

        private void ExecuteRules(DataTetra t, ProbeIgnorances i)
        {
            foreach (TetraRule r in _tetrarules)
            {
                if (IsMatching(r, t))
                    RunRule(r, t.GetDict(), i, () => Alarmtool.Send(t));
            }
        }

        private bool IsMatching(ZveiRule r, DataZvei z)
        {
            return Matches(r, z.Nr, z.Name, null) && !IsException(r, z.Nr);
        }

        /// <summary>
        /// Dazu Richtung und Status (-1 jeder; von der Leitstelle 1 für "A" bis 14 für "u", wie
        /// GlobalData.NumberToDisplay) und der Meldungsfilter.
        /// </summary>
        private bool IsMatching(FmsRule r, DataFms f)
        {
            return Matches(r, f.Kennung, f.Name, null) && r.Dir == f.Richtung
                && (r.Status == -1 || r.Status == int.Parse(f.Status, NumberStyles.HexNumber)) && MessageMatches(r.Message, f.Text);
        }

        /// <summary>
        /// Die Bedingung hat 7 Stellen der RIC und die Sub-RIC; eine Ausnahme ist eine RIC, in der
        /// erweiterten Ansicht mit Sub-RIC.
        /// </summary>
        private bool IsMatching(PocRule r, DataPoc p)
        {
            DME d;
            string name = dmedict != null && dmedict.TryGetValue(p.Ric, out d) ? d.Bezeichnung : null;
            return Matches(r, p.Ric + p.SubRic, name, p.SubRic) && !IsException(r, p.Ric, p.Ric + p.SubRic)
                && MessageMatches(r.Message, p.Message);
        }

        /// <summary>
        /// Die Bedingung ist die sendende ISSI.
        /// </summary>
        private bool IsMatching(TetraRule r, DataTetra t)
        {
            Tetra te;
            string name = tetradict != null && tetradict.TryGetValue(t.Sender, out te) ? te.Bezeichnung : null;
            return Matches(r, t.Sender, name, null) && MessageMatches(r.Message, t.Text);
        }

        /// <summary>
        /// Passt die Kennung (bei POCSAG RIC und Sub-RIC) zur Bedingung der Regel? Nach Name
        /// ("Name", "Bez.") eingegeben muss der Name aus den Daten gleich sein, bei POCSAG mit "-"
        /// und der Sub-RIC oder "?" dahinter. Sonst zählt jede Stelle: "?" passt immer, "[von-bis]"
        /// ist ein Bereich (hexadezimal, bei FMS bis F), jedes andere Zeichen muss gleich sein.
        /// </summary>
        private static bool Matches(Rule r, string kennung, string name, string subRic)
        {
            if (string.IsNullOrEmpty(r.Expression) || kennung == null)
                return false;
            if (!r.EnteredMore && (r.ExpressionBase == "Name" || r.ExpressionBase == "Bez."))
            {
                if (subRic == null)
                    return r.Expression == name;
                return r.Expression == name + "-" + subRic || r.Expression == name + "-?";
            }
            MatchCollection stellen = Stelle.Matches(r.Expression.ToUpper());
            if (stellen.Count != kennung.Length)
                return false;
            for (int n = 0; n < kennung.Length; n++)
            {
                string s = stellen[n].Value;
                char c = char.ToUpper(kennung[n]);
                if (s.StartsWith("["))
                {
                    string[] bereich = s.Trim('[', ']').Split('-');
                    int wert;
                    if (!int.TryParse(c.ToString(), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out wert)
                        || wert < Convert.ToInt32(bereich[0], 16) || wert > Convert.ToInt32(bereich[1], 16))
                        return false;
                }
                else if (s != "?" && s[0] != c)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Steht eine der Kennungen unter den Ausnahmen der Regel (ZVEI, POCSAG)?
        /// </summary>
        private static bool IsException(Rule r, params string[] kennungen)
        {
            return r.ExceptFor != null && kennungen.Any(r.ExceptFor.Contains);
        }

        /// <summary>
        /// Der Meldungsfilter der Regel, geprüft wie im Ausdruckseditor der Verwaltung; ein leerer
        /// Filter lässt jede Meldung durch, ein fehlerhafter regulärer Ausdruck keine.
        /// </summary>
        private bool MessageMatches(string filter, string message)
        {
            string error = "";
            bool passt;
            try
            {
                passt = ConditionParser.ParseExpressionInMessage(filter, message ?? "", ref error);
            }
            catch (ArgumentException ex)
            {
                passt = false;
                error = ex.Message;
            }
            if (error != "")
                logger.WarnFormat("Meldungsfilter {0}: {1}", filter, error);
            return passt;
        }

        /// <summary>
        /// Führt die Aktionen einer passenden Regel aus, jede in einem eigenen Thread nach ihrer
        /// Verzögerung; nicht während der Reloadsperre der Regel, und ohne die Aktionen, die ein
        /// Probealarm ausschließt (die ausgewählten; ohne Auswahlliste alle).
        /// </summary>
        private void RunRule(Rule r, Dictionary<string, string> wildCards, ProbeIgnorances i, Action alarmtool)
        {
            lock (_lastRuleRun)
            {
                DateTime last;
                if (_lastRuleRun.TryGetValue(r.Identifier, out last) && DateTime.Now < last.AddSeconds(r.ReloadSeconds))
                {
                    logger.InfoFormat("Regel {0}: Reloadsperre", r.Expression);
                    return;
                }
                _lastRuleRun[r.Identifier] = DateTime.Now;
            }
            foreach (RuleAction a in r.Actions)
            {
                if (i.NoActions && (i.DisabledActions == null || i.DisabledActions.Contains(a.ClearName)))
                {
                    logger.InfoFormat("Aktion {0} wegen Probealarm nicht ausgeführt", a.ClearName);
                    continue;
                }
                RuleAction aktion = a;
                Thread t = new Thread(() => RunAction(r, aktion, wildCards, alarmtool));
                t.IsBackground = true;
                t.Start();
            }
        }

        private void RunAction(Rule r, RuleAction a, Dictionary<string, string> wildCards, Action alarmtool)
        {
            string msg = "";
            bool ok = true;
            // Das Alarmtool bekommt das Telegramm selbst: das geht nur im Hauptprogramm.
            if (a.ActionType == 2 && a.ActionTypeDetail == 18)
            {
                Thread.Sleep(a.DelayInMs);
                alarmtool();
            }
            else
            {
                ok = a.perform(false, wildCards, out msg);
            }
            if (!ok)
                logger.WarnFormat("Aktion {0}: {1}", a.ClearName, msg);
            ActionHistory.Add(RuleName(r), a, ok, msg);
        }

        /// <summary>
        /// Der Name, unter dem die Verwaltung die Regel zeigt.
        /// </summary>
        private static string RuleName(Rule r)
        {
            if (r is ZveiRule) return ((ZveiRule)r).DisplayName;
            if (r is FmsRule) return ((FmsRule)r).DisplayName;
            if (r is PocRule) return ((PocRule)r).DisplayName;
            if (r is TetraRule) return ((TetraRule)r).DisplayName;
            return r.Expression;
        }

        private void Collect(DataFms f)
        {
            Collect("FMS", f.Kennung, new FMS { Kennung = f.Kennung }, x => x.Kennung == f.Kennung);
        }

        private void Collect(DataZvei z)
        {
            Collect("ZVEI", z.Nr, new FME { Folge = z.Nr }, x => x.Folge == z.Nr);
        }

        private void Collect(DataPoc p)
        {
            Collect("POC", p.Ric, new DME { RIC = p.Ric }, x => x.RIC == p.Ric);
        }

        /// <summary>
        /// Die Verwaltung hat kein Sammeln für TETRA (Collect kennt FMS, ZVEI und POC).
        /// </summary>
        private void Collect(DataTetra t)
        {
        }

        /// <summary>
        /// Sammelt eine unbekannte Kennung in dataCollect.db4o, wenn Collect/typ es will und die
        /// Kennung, falls Collect/typ/Filter gesetzt ist, den regulären Ausdruck FilterRegex erfüllt.
        /// </summary>
        private void Collect<T>(string typ, string kennung, T item, Func<T, bool> same)
        {
            try
            {
                VAkos.ConfigSetting c = xconfig.Settings["Collect"][typ];
                if (c.boolValue && (!c["Filter"].boolValue || Regex.IsMatch(kennung, c["FilterRegex"].Value))
                    && DataCollector.Collect(item, same))
                    logger.InfoFormat("{0} {1} gesammelt", typ, kennung);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("Sammeln von {0} {1}: {2}", typ, kennung, ex.Message);
            }
        }

        private void SetTrayTip(DataPoc p, DME d)
        {
            ShowTrayTip("POCSAG " + p.Ric + p.SubRic, (d != null ? d.Bezeichnung + ": " : "") + p.Message);
        }

        private void SetTrayTip(DataFms f, FMS fz)
        {
            string status = f.Richtung == 1 ? GlobalData.NumberToDisplay(int.Parse(f.Status, NumberStyles.HexNumber)) : f.Status;
            ShowTrayTip("FMS " + f.Kennung, (fz != null ? fz.Bezeichnung + ": " : "") + "Status " + status);
        }

        private void SetTrayTip(DataZvei z, FME fe)
        {
            ShowTrayTip("ZVEI " + z.Nr, fe != null ? fe.Bezeichnung : "");
        }

        private void SetTrayTip(DataTetra t, Tetra te)
        {
            ShowTrayTip("TETRA " + t.Sender, (te != null ? te.Bezeichnung + ": " : "") + t.Text);
        }

        /// <summary>
        /// Sprechblase am Tray-Symbol; ohne Text steht der Titel darin.
        /// </summary>
        private void ShowTrayTip(string titel, string text)
        {
            this.ExecuteThreadSafe(() => notifyIcon1.ShowBalloonTip(5000, titel, string.IsNullOrEmpty(text) ? titel : text, ToolTipIcon.Info));
        }
    }
}
