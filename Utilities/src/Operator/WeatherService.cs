/*
 * Fetches weather warnings for a region code as XML over HTTP, maps each weather-warning element
 * to a WeatherWarning, renders those matching a recipient's grade flags as German text, and sends
 * that text by mail and/or SMS. GetWarnings returns a deferred LINQ query, so elements are read
 * and parsed only when the sequence is enumerated, which happens once per person inside
 * FormatWeatherWarnings. Each send runs on a new thread through PerformAction, and errors and
 * missing settings go back through the caller's meldung callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Drawing;
using System.Text;
using System.Threading;
using Demo;
using Helper;

namespace Operator
{
    public static class WeatherService
    {
        /// <summary>
        /// Returns null when the HTTP call yields null or the exact empty-array reply, otherwise a
        /// lazy sequence, so callers must check for null before enumerating.
        /// </summary>
        public static IEnumerable<WeatherWarning> GetWarnings( string kfz )
        {
            string url = string.Format("http://web.weather-warnings.example/weather_warnings/{0}.xml", kfz );
            string rdata = Http.HttpGet(url);

            // The comparison is exact, including the single newline. An empty-array reply
            // formatted any other way is parsed instead and gives an empty sequence rather than
            // null.
            if( rdata == null || rdata == "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<nil-classes type=\"array\"/>" ) return null;

            var doc = XDocument.Parse(rdata);

            // Deferred query: a missing child element, or a date or grade that does not parse,
            // throws only when the result is enumerated, not here. DateTime.Parse uses the current
            // culture.
            IEnumerable<WeatherWarning> warnings = from warning in doc.Descendants("weather-warning")
                                                    select new WeatherWarning()
                                                    {
                                                        Region = warning.Element("report-region").Value,
                                                        Warnung = warning.Element("note-text").Value,
                                                        WarnungTitle = warning.Element("note-title").Value,
                                                        DateFrom = DateTime.Parse( warning.Element("note-date-from").Value ),
                                                        DateFor = DateTime.Parse(warning.Element("note-date-to").Value),
                                                        ChartUrl = warning.Element("report-timeline-url").Value,
                                                        Grade = Convert.ToInt32( warning.Element("note-grade").Value ),
                                                        CreatedAt = DateTime.Parse( warning.Element("report-created-at").Value )

                                                    };
            return warnings;

         }

        /// <summary>
        /// Appends one text block per warning whose grade passes the filter. The result is an empty
        /// string when none pass, which SendWeatherWarnings reads as nothing to send.
        /// </summary>
        public static string FormatWeatherWarnings(IEnumerable<WeatherWarning> wlist, WarningStufe warningStufe) {
            StringBuilder sb = new StringBuilder();
            foreach (WeatherWarning ww in wlist) {
                // For example, a grade of 2 is cast to the WarningStufe value 2 and included only
                // if FlagsHelper.IsSet returns true for it against the recipient's setting.
                if (FlagsHelper.IsSet(warningStufe, (WarningStufe)ww.Grade)) {
                    // ToShortDateString follows the current culture, while HH:mm always gives
                    // 24-hour time.
                    sb.Append(String.Format("Amtlich Warnung für {0} vom {1} um {2} Uhr\n", ww.Region, ww.DateFrom.ToShortDateString(), ww.DateFrom.ToString("HH:mm")));
                    sb.Append(String.Format("für {0} um {1} Uhr\n\n", ww.DateFor.ToShortDateString(), ww.DateFor.ToString("HH:mm")));
                    sb.Append(String.Format("{0}\n\n", ww.WarnungTitle));
                    sb.Append(String.Format("{0}", ww.Warnung));
                    sb.Append("\n\nQuelle: Deutscher Wetterdienst");
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Sendet Unwetterwarnungen an die Empfänger
        /// </summary>
        /// <param name="wlist"></param>
        /// <param name="persons">Empfänger (PageWetter: die Tabelle, Hauptprogramm: data.db4o)</param>
        /// <param name="meldung">zeigt dem Benutzer fehlende Einstellungen und Fehler</param>
        public static void SendWeatherWarnings(IEnumerable<WeatherWarning> wlist, IEnumerable<PersonWeather> persons, GeneralMail mailSettings, GeneralSMS smsSettings, Action<string> meldung) {
            foreach (PersonWeather p in persons) {
                // Formatting is done per person because each has their own grade filter. Each call
                // enumerates wlist again and re-parses the XML elements.
                string txt = FormatWeatherWarnings(wlist, p.Grade);
                if (!string.IsNullOrEmpty(txt)) {
                    if (p.SendMail) {
                        if (mailSettings == null) {
                            // A missing configuration is reported once for each person who wants
                            // mail. The loop still goes on to the SMS branch and to the other
                            // persons.
                            meldung("Es müssen erst die Einstellungen für den Mailversand vorgenommen werden");
                        }
                        else {
                            // Each message is sent on its own thread, so a slow mail or SMS
                            // provider does not block the caller. Each action gets a fresh Guid and
                            // exactly one recipient.
                            ParameterizedThreadStart starter = new ParameterizedThreadStart(o => PerformAction(o, meldung));
                            Thread run = new Thread(starter);
                            // ActionType 2 together with ActionTypeDetail 1 and Mail settings
                            // here, against detail 0 with SMS settings below, is the only thing
                            // that tells the two kinds of RuleAction apart.
                            RuleAction action = new RuleAction(Guid.NewGuid());
                            action.ActionType = 2;
                            action.ActionTypeDetail = 1;
                            List<string> mailaddr = new List<string>();
                            mailaddr.Add(p.Mail);
                            action.Settings = new Mail() {
                                From = mailSettings.From,
                                Content = txt,
                                Pass = mailSettings.Pass,
                                Port = mailSettings.Port,
                                SmtpServer = mailSettings.SmtpServer,
                                Ssl = mailSettings.Ssl,
                                Subject = "Radio Operator - Unwetterwarnung",
                                To = mailaddr,
                                User = mailSettings.User
                            };
                            // A new Thread is a foreground thread by default, so the process does
                            // not exit until started sends have returned.
                            run.Start(action);
                        }
                    }
                    if (p.SendSMS) {
                        if (smsSettings == null) {
                            meldung("Es müssen erst die Einstellungen für den SMS-Versand vorgenommen werden");
                        }
                        else {
                            ParameterizedThreadStart starter = new ParameterizedThreadStart(o => PerformAction(o, meldung));
                            Thread run = new Thread(starter);
                            RuleAction action = new RuleAction(Guid.NewGuid());
                            action.ActionType = 2;
                            action.ActionTypeDetail = 0;
                            List<string> smsnr = new List<string>();
                            smsnr.Add(p.MobileNr);
                            // Copies the stored SMS settings but puts in this person's number and
                            // the formatted text. An empty Sender falls back to "Radio Operator".
                            action.Settings = new SMS() {
                                from = smsSettings.from,
                                key = smsSettings.key,
                                noReload = smsSettings.noReload,
                                password = smsSettings.password,
                                provider = smsSettings.provider,
                                ProxySettings = smsSettings.ProxySettings,
                                Sender = string.IsNullOrEmpty(smsSettings.Sender) ? "Radio Operator" : smsSettings.Sender,
                                subprovider = smsSettings.subprovider,
                                text = txt,
                                to = smsnr,
                                type = smsSettings.type,
                                username = smsSettings.username
                            };
                            run.Start(action);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This runs on the worker thread. Catching here keeps a failed send from ending the
        /// process, because an unhandled exception on a thread would terminate it. The error goes
        /// to meldung instead.
        /// </summary>
        static void PerformAction(object o, Action<string> meldung) {
            string s = "";
            try {
                ((RuleAction)o).perform(out s);
            }
            catch (Exception e) {
                // Only the exception message reaches meldung, and it is called on the worker
                // thread, not the caller's thread.
                meldung(e.Message);
            }
        }
    }

    /// <summary>
    /// Plain data holder filled by GetWarnings. WarnColor is not set there and keeps its default
    /// value.
    /// </summary>
    public class WeatherWarning
    {
        public string Region { get; set; }

        public string Warnung { get; set; }

        public string WarnungTitle { get; set; }

        public DateTime DateFrom { get; set; }

        /// <summary>
        /// End of the warning period, read from note-date-to.
        /// </summary>
        public DateTime DateFor { get; set; }

        public string ChartUrl { get; set; }

        public Color WarnColor { get; set; }

        public int Grade { get; set; }

        public DateTime CreatedAt { get; set; }
    }

}
