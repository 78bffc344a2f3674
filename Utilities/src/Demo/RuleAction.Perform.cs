/*
 * Runs one configured rule action. perform first waits out DelayInMs unless testing, logs the
 * action, then dispatches on ActionType to sound playback, a program start, a plugin or a
 * recording, and RunPlugin dispatches further on ActionTypeDetail. Every path reports through a
 * bool result and an out message that stays empty unless there is something to tell the user.
 * Texts reach the senders with their placeholders replaced by Replace from the wildCards
 * dictionary, which may be null. Exceptions thrown anywhere below perform are caught there, logged
 * and turned into the message with a false result.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Media;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using System.Xml.Linq;
using log4net;
using Utilities;

namespace Demo {
    // ********************************************************
    /// <summary>
    /// Ausführen einer Aktion: PageRules testet sie ("Aktion testen"), PageWetter verschickt damit
    /// Unwetterwarnungen, das Hauptprogramm führt sie mit den Platzhaltern des Telegramms aus.
    /// </summary>
    public partial class RuleAction {

        /// <summary>
        /// Shared by all instances; it logs each run and any exception caught in perform.
        /// </summary>
        private static readonly ILog actionLogger = LogManager.GetLogger(typeof(RuleAction));

        /// <summary>
        /// Führt die Aktion ohne Platzhalter aus (PageWetter: der Text ist schon fertig).
        /// </summary>
        public bool perform(out string msg) {
            // Not a test run, so DelayInMs still applies before the action starts; null wildCards
            // leave every text exactly as configured.
            return perform(false, null, out msg);
        }

        /// <summary>
        /// test: aus PageRules "Aktion testen"; die Verzögerung entfällt, der Text geht ohne
        /// ersetzte Platzhalter hinaus.
        /// </summary>
        public bool perform(bool test, out string msg) {
            // Null wildCards make Replace return texts unchanged and leave the alarm window with
            // only its fixed heading.
            return perform(test, null, out msg);
        }

        /// <summary>
        /// Führt die Aktion aus. wildCards ({RIC}, {Meldung}, {Datum}, ...) kommen vom Telegramm
        /// (z. B. DataTetra.GetDict) und werden in Texten, Dateinamen und Programmzeilen ersetzt.
        /// Ohne test wartet die Aktion vorher DelayInMs (in PageRules aus Wert und TimeUnit
        /// berechnet). msg: Meldung für den Benutzer, leer wenn es keine gibt.
        /// </summary>
        public bool perform(bool test, Dictionary<string, string> wildCards, out string msg) {
            msg = "";
            // The delay blocks the calling thread for the whole time; a test run skips it so the
            // user sees the result at once.
            if (!test && DelayInMs > 0) {
                Thread.Sleep(DelayInMs);
            }
            actionLogger.InfoFormat("Aktion {0} ({1}/{2}){3}", ClearName, ActionType, ActionTypeDetail, test ? " Test" : "");
            try {
                // Each branch returns its own result and message; only an ActionType outside 0 to
                // 3 falls through to the unknown-action message.
                switch (ActionType) {
                    case 0: return PlaySound(out msg);
                    case 1: return RunProgram(wildCards, out msg);
                    case 2: return RunPlugin(wildCards, out msg);
                    case 3: return Record(wildCards, out msg);
                }
                msg = "Unbekannte Aktion.";
            } catch (Exception ex) {
                actionLogger.Error(ex.Message);
                actionLogger.Debug(ex.StackTrace);
                msg = ex.Message;
            }
            // Reached only after the unknown-action message or a caught exception.
            return false;
        }

        // ****************************************************
        // Ton abspielen: Gong, Beep, eigene wav-Datei (ActionLine)
        // ****************************************************
        private bool PlaySound(out string msg) {
            msg = "";
            // Details 0 and 1 play a system sound and return at once; any other detail plays the
            // wav file whose path is in ActionLine.
            switch (ActionTypeDetail) {
                case 0:
                    SystemSounds.Asterisk.Play();
                    return true;
                case 1:
                    SystemSounds.Beep.Play();
                    return true;
                default:
                    // Checking first turns a missing or unset file into a user message instead of
                    // an exception from the player.
                    if (string.IsNullOrEmpty(ActionLine) || !System.IO.File.Exists(ActionLine)) {
                        msg = string.Format("Die Sounddatei \"{0}\" wurde nicht gefunden.", ActionLine);
                        return false;
                    }
                    using (SoundPlayer player = new SoundPlayer(ActionLine)) {
                        // PlaySync blocks until the file has finished, so perform returns only
                        // after the sound has played.
                        player.PlaySync();
                    }
                    return true;
            }
        }

        // ****************************************************
        // Programm ausführen: 0 im Vordergrund, 1 im Hintergrund
        // ****************************************************
        private bool RunProgram(Dictionary<string, string> wildCards, out string msg) {
            msg = "";
            if (string.IsNullOrEmpty(ActionLine)) {
                msg = "Es wurde kein Programm angegeben.";
                return false;
            }
            // ActionTypeDetail 1 is passed as the background flag and the wildCards go along for
            // the command line; Run's result is returned while msg stays empty.
            return new ShellExecuter(ActionLine, ActionTypeDetail == 1, wildCards).Run();
        }

        // ****************************************************
        // Aufnahme (radio-recorder.exe)
        // ****************************************************
        private bool Record(Dictionary<string, string> wildCards, out string msg) {
            // The as-cast yields null when Settings is not a Rec; the recorder fills msg itself.
            return new Mp3Recorder(Settings as Rec).Record(wildCards, out msg);
        }

        // ****************************************************
        // Plugins, ActionTypeDetail = PageRules.ConfigType
        // ****************************************************
        private bool RunPlugin(Dictionary<string, string> wildCards, out string msg) {
            msg = "";
            // Aktionen ohne Einstellungsdialog
            switch (ActionTypeDetail) {
                case 2:
                    msg = "ICQ wird nicht mehr unterstützt.";
                    return false;
                case 3: return RunHostProgram("scrnsave.scr", "/s", out msg);
                case 4: return RunHostProgram("taskkill.exe", "/IM scrnsave.scr", out msg);
                case 5: return RunHostProgram("rundll32.exe", "user32.dll,LockWorkStation", out msg);
                case 6: return WindowToFront(out msg);
                case 7: return SkypeCall(out msg);
                case 8: return ShowAlarmWindow(wildCards, out msg);
                case 9: return KillProcess(out msg);
                case 10: return RunHostProgram("shutdown.exe", "-s -t 0", out msg);
                case 11: return RunHostProgram("shutdown.exe", "-r -t 0", out msg);
                case 12: return WakeOnLan(out msg);
                case 18:
                    msg = "Ein Ausführen ist nur im Radio Operator direkt möglich.";
                    return false;
                case 19: return RunHostProgram("nircmd.exe", "mutesysvolume 2", out msg);
            }

            // From here every detail casts Settings to its own settings type; a Settings object of
            // another type throws, and perform catches it.
            if (Settings == null) {
                msg = "Es wurden noch keine Einstellungen für die Aktion festgelegt.";
                return false;
            }
            switch (ActionTypeDetail) {
                case 0: return SendSms((SMS)Settings, wildCards, out msg);
                case 1: return new Mailer((Mail)Settings).Send(wildCards, out msg);
                case 13: return Tweet((Twitter)Settings, wildCards, out msg);
                case 14: return Prowl((Prowling)Settings, wildCards, out msg);
                case 15: return PushAndroid((AndroidPush)Settings, false, wildCards, out msg);
                case 16: return PushAndroid((AndroidPush)Settings, true, wildCards, out msg);
                case 17: return new FileWriter((FileWriterSettings)Settings).Write(wildCards, out msg);
                case 20: return new Cityrufer((Cityruf)Settings).Send(wildCards, out msg);
                case 21:
                    // Print gives no result, so success is reported whenever it returns without
                    // throwing.
                    new Printer((Print)Settings).Print(wildCards);
                    return true;
                case 22: return new XmppClient((Xmpp)Settings).Send(wildCards, out msg);
                // Push here and Switch for detail 25 return only a bool, so a failure leaves msg
                // empty.
                case 23: return new ToastySender((Toasty)Settings).Push(wildCards);
                case 24: return SwitchHue((Hue)Settings, out msg);
                case 25: return new ClewareRelais((Cleware)Settings).Switch();
            }
            // All details from 0 to 25 are handled above, so only values outside that range reach
            // this point.
            msg = "Unbekannte Aktion.";
            return false;
        }

        /// <summary>
        /// Startet ein Windows-Programm (shutdown.exe, rundll32.exe, taskkill.exe, ...) und wartet
        /// auf sein Ende; bei einem Fehler ist msg die Ausgabe des Programms.
        /// </summary>
        private static bool RunHostProgram(string program, string arguments, out string msg) {
            msg = "";
            // Shell execute must be off for standard output and error to be redirected; no console
            // window appears.
            ProcessStartInfo p = new ProcessStartInfo(program, arguments);
            p.UseShellExecute = false;
            p.CreateNoWindow = true;
            p.RedirectStandardOutput = true;
            p.RedirectStandardError = true;
            // A program that cannot be started throws from Process.Start, and perform's catch
            // turns that into the message.
            using (Process proc = Process.Start(p)) {
                // Output and error are joined so that either one can become the user message.
                string output = proc.StandardOutput.ReadToEnd() + proc.StandardError.ReadToEnd();
                proc.WaitForExit();
                // Only a non-zero exit code counts as failure; the program's trimmed text is then
                // shown to the user.
                if (proc.ExitCode != 0) {
                    msg = output.Trim();
                    return false;
                }
            }
            return true;
        }

        private bool KillProcess(out string msg) {
            // ActionLine holds the process image name; null and blank values count as empty.
            string name = (ActionLine ?? "").Trim();
            if (name == "") {
                msg = "Es wurde kein Prozess angegeben.";
                return false;
            }
            // The /IM filter matches image names, so a bare name gets the extension: "notepad"
            // becomes "notepad.exe", while "Notepad.EXE" stays as it is.
            if (!name.EndsWith(".exe", StringComparison.OrdinalIgnoreCase)) {
                name += ".exe";
            }
            // /F forces the process to end; the quotes keep a name with spaces as one argument.
            return RunHostProgram("taskkill.exe", "/F /IM \"" + name + "\"", out msg);
        }

        /// <summary>
        /// ActionLine: MAC-Adresse des Zielcomputers (aa:bb:cc:dd:ee:ff).
        /// </summary>
        private bool WakeOnLan(out string msg) {
            msg = "";
            string line = (ActionLine ?? "").Trim();
            if (line == "") {
                msg = "Es muss die MAC-Adresse des Zielcomputers angegeben werden.";
                return false;
            }
            try {
                // WOL parses the address and sends the packet; its result is returned unchanged.
                return new WOL(line).SendMagicPaket();
            } catch (Exception ex) {
                // These three exception types are taken to mean a malformed address and become a
                // user message; any other exception is rethrown to perform.
                if (ex is FormatException || ex is IndexOutOfRangeException || ex is OverflowException) {
                    msg = string.Format("\"{0}\" ist keine gültige MAC-Adresse.", line);
                    return false;
                }
                throw;
            }
        }

        /// <summary>
        /// ActionLine: Telefonnummer; der Skype-Client ruft über den skype:-Link an, den Windows'
        /// URL-Handler öffnet.
        /// </summary>
        private bool SkypeCall(out string msg) {
            msg = "";
            string nr = (ActionLine ?? "").Trim();
            if (nr == "") {
                msg = "Es muss eine Telefonnummer angegeben werden.";
                return false;
            }
            // The link is handed to the URL protocol handler, so the call starts in whatever
            // program is registered for that scheme; a non-zero exit from rundll32 is the only
            // failure detected here.
            return RunHostProgram("rundll32.exe", "url.dll,FileProtocolHandler skype:" + nr + "?call", out msg);
        }

        /// <summary>
        /// Holt das Hauptfenster des laufenden Programms in den Vordergrund.
        /// </summary>
        private static bool WindowToFront(out string msg) {
            msg = "";
            // The first open form that is not an AlarmForm is taken as the main window, so the
            // alarm windows opened by ShowAlarmWindow are never chosen.
            Form main = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !(f is AlarmForm));
            if (main == null) {
                msg = "Es ist kein Fenster geöffnet.";
                return false;
            }
            // Setting TopMost to true and then back to false lifts the window above all others
            // without leaving it pinned on top.
            MethodInvoker front = () => {
                if (main.WindowState == FormWindowState.Minimized) {
                    main.WindowState = FormWindowState.Normal;
                }
                main.Show();
                main.TopMost = true;
                main.Activate();
                main.BringToFront();
                main.TopMost = false;
            };
            // perform can run off the UI thread, so the steps are marshalled to the form's thread
            // with Invoke, which waits until they have finished.
            if (main.InvokeRequired) {
                main.Invoke(front);
            } else {
                front();
            }
            return true;
        }

        // ****************************************************
        // Alarmfenster: bleibt über allen Fenstern bis zum Schließen
        // ****************************************************
        internal class AlarmForm : Form {
            /// <summary>
            /// Builds the whole window in code: a red, screen-centred, 500 by 250 form whose single
            /// label fills it and shows the text in white, with its line breaks kept.
            /// </summary>
            public AlarmForm(string text) {
                Text = "Radio Operator - Alarm";
                TopMost = true;
                StartPosition = FormStartPosition.CenterScreen;
                BackColor = Color.Red;
                Size = new Size(500, 250);
                Label l = new Label();
                l.Dock = DockStyle.Fill;
                l.TextAlign = ContentAlignment.MiddleCenter;
                l.Font = new Font(FontFamily.GenericSansSerif, 16, FontStyle.Bold);
                l.ForeColor = Color.White;
                l.Text = text;
                Controls.Add(l);
            }
        }

        private static bool ShowAlarmWindow(Dictionary<string, string> wildCards, out string msg) {
            msg = "";
            // The text starts with ALARM and adds one line for each of the four placeholders that
            // has a non-empty value, in this fixed order; for example, only {Meldung}="Brand" and
            // {Uhrzeit}="12:00" give "ALARM\nBrand\n12:00".
            StringBuilder sb = new StringBuilder("ALARM");
            if (wildCards != null) {
                foreach (string key in new[] { "{Bezeichnung}", "{Meldung}", "{Datum}", "{Uhrzeit}" }) {
                    string val;
                    if (wildCards.TryGetValue(key, out val) && !string.IsNullOrEmpty(val)) {
                        sb.Append("\n").Append(val);
                    }
                }
            }
            string text = sb.ToString();
            // Each alarm gets its own thread with its own message loop, so the window stays
            // responsive while the caller's thread is blocked, and several alarms can be open at
            // the same time.
            Thread t = new Thread(() => Application.Run(new AlarmForm(text)));
            // Windows Forms needs a single-threaded apartment on the thread that runs the form.
            t.SetApartmentState(ApartmentState.STA);
            // As a background thread it does not keep the process alive once all foreground
            // threads have ended.
            t.IsBackground = true;
            t.Start();
            // Returns right after the start without waiting for the window to close.
            return true;
        }

        /// <summary>
        /// Null text becomes empty; the pairs are applied in dictionary order as plain,
        /// case-sensitive string replacements, with null values written as empty.
        /// </summary>
        private static string Replace(string text, Dictionary<string, string> wildCards) {
            if (text == null) {
                return "";
            }
            if (wildCards != null) {
                foreach (var pair in wildCards) {
                    text = text.Replace(pair.Key, pair.Value ?? "");
                }
            }
            return text;
        }

        /// <summary>
        /// Form-style URL encoding of the UTF-8 bytes with null taken as empty; a space becomes a
        /// plus sign.
        /// </summary>
        private static string Enc(string s) {
            return HttpUtility.UrlEncode(s ?? "", Encoding.UTF8);
        }

        // ****************************************************
        // SMS über das Gateway (sms77)
        // ****************************************************
        private static readonly Dictionary<string, string> SmsErrors = new Dictionary<string, string> {
            { "201", "Absender ungültig." },
            { "202", "Empfängernummer ungültig." },
            { "300", "Benutzername oder Passwort falsch." },
            { "301", "Empfänger fehlt." },
            { "305", "Text ungültig." },
            { "401", "Text zu lang." },
            { "402", "Diese SMS wurde innerhalb der letzten 180 Sekunden schon verschickt." },
            { "500", "Guthaben reicht nicht aus." },
            { "600", "Fehler beim Versand." },
            { "900", "Benutzername oder Passwort falsch." },
        };

        private static bool SendSms(SMS s, Dictionary<string, string> wildCards, out string msg) {
            msg = "";
            // An empty or missing recipient list fails before any request is made.
            if (s.to == null || s.to.Count == 0) {
                msg = "Es wurde kein Empfänger angegeben.";
                return false;
            }
            string text = Replace(s.text, wildCards);
            // from overrides Sender when it is set.
            string from = !string.IsNullOrEmpty(s.from) ? s.from : s.Sender;
            foreach (string nr in s.to) {
                // One request is made per recipient; key, when set, is sent in place of password,
                // and CutBraces is applied to each number.
                string param = string.Format("u={0}&p={1}&to={2}&text={3}&type={4}&from={5}",
                    Enc(s.username), Enc(!string.IsNullOrEmpty(s.key) ? s.key : s.password), Enc(nr.CutBraces()),
                    Enc(text), Enc(s.type), Enc(from));
                if (s.noReload) {
                    param += "&no_reload=1";
                }
                HttpStatusCode code;
                // A null response is reported as an unreachable server.
                string resp = Http.HttpPost("http://gateway.sms77.de/", param, out code);
                if (resp == null) {
                    msg = "Server nicht erreichbar.";
                    return false;
                }
                // The gateway answers with a bare code, and anything but "100" ends the loop, so
                // recipients before a failing one have already been sent the SMS and those after
                // it get nothing; for example, "401" maps to the too-long text, and an unlisted
                // "999" becomes "Fehler 999".
                if (resp != "100") {
                    string err;
                    msg = SmsErrors.TryGetValue(resp, out err) ? err : "Fehler " + resp;
                    return false;
                }
            }
            return true;
        }

        // ****************************************************
        // Push: Prowl (iPhone), NMA (Android) und Radio Operator Push
        // ****************************************************
        private static bool Prowl(Prowling p, Dictionary<string, string> wildCards, out string msg) {
            // GetActiveKeys gives the enabled keys; when none is active the single AppKey is used
            // instead, and with neither one PushPost rejects the call.
            string[] keys = p.Keys != null ? p.GetActiveKeys() : new string[0];
            if (keys.Length == 0 && !string.IsNullOrEmpty(p.AppKey)) {
                keys = new[] { p.AppKey };
            }
            string providerKey = "";
            try {
                // A missing setting throws somewhere along this lookup chain; the empty catch
                // leaves providerKey empty, so it is not sent.
                providerKey = Operator.Globals.Config.Settings["Prowl"]["ProviderKey"].Value;
            } catch (Exception) {
            }
            // The keys go as one comma-separated apikey value; Event and Desc have their
            // placeholders replaced before encoding.
            string param = string.Format("apikey={0}&priority={1}&application={2}&event={3}&description={4}",
                Enc(string.Join(",", keys)), p.Prio, Enc("Radio Operator"), Enc(Replace(p.Event, wildCards)), Enc(Replace(p.Desc, wildCards)));
            if (!string.IsNullOrEmpty(providerKey)) {
                param += "&providerkey=" + Enc(providerKey);
            }
            return PushPost("http://api.prowlapp.com/publicapi/add", param, keys, out msg);
        }

        private static bool PushAndroid(AndroidPush a, bool radioOperator, Dictionary<string, string> wildCards, out string msg) {
            string[] keys = a.Keys != null ? a.GetActiveKeys() : new string[0];
            if (keys.Length == 0 && !string.IsNullOrEmpty(a.AppKey)) {
                keys = new[] { a.AppKey };
            }
            // UseSSL picks the scheme for both targets.
            string scheme = a.UseSSL ? "https" : "http";
            string param = string.Format("apikey={0}&priority={1}&application={2}&event={3}&description={4}",
                Enc(string.Join(",", keys)), a.Prio, Enc("Radio Operator"), Enc(Replace(a.Event, wildCards)), Enc(Replace(a.Desc, wildCards)));
            // Detail 15 passes false and posts only the shared parameters to the public notify
            // service; detail 16 passes true and appends version, the express-alarm flag as 1 or
            // 0, and the RIC before posting to the other service.
            if (!radioOperator) {
                return PushPost(scheme + "://www.notifymyandroid.com/publicapi/notify", param, keys, out msg);
            }
            param += string.Format("&version={0}&expressalarm={1}&ric={2}", a.Version, a.IsExpressAlarm ? 1 : 0, Enc(a.ExpressAlarmRic));
            return PushPost(scheme + "://web.alarm-portal.example/publicapi/notify", param, keys, out msg);
        }

        /// <summary>
        /// Die Push-Dienste antworten mit XML: &lt;success code="200"/&gt; oder
        /// &lt;error code="401"&gt;Text&lt;/error&gt;.
        /// </summary>
        private static bool PushPost(string url, string param, string[] keys, out string msg) {
            msg = "";
            // The key check comes first so that no request is made without a key.
            if (keys.Length == 0) {
                msg = "Es ist kein aktiver Key eingetragen.";
                return false;
            }
            HttpStatusCode code;
            string resp = Http.HttpPost(url, param, out code);
            if (resp == null) {
                msg = "Server nicht erreichbar.";
                return false;
            }
            XElement error = null;
            try {
                // An error element anywhere in the reply decides the result; a reply that is not
                // XML throws in Parse, the empty catch leaves error null, and the status code then
                // decides.
                error = XElement.Parse(resp).DescendantsAndSelf("error").FirstOrDefault();
            } catch (Exception) {
            }
            if (error != null) {
                msg = error.Value;
                return false;
            }
            // With no error element, only HTTP 200 counts as success; any other status makes the
            // raw reply the message.
            if (code != HttpStatusCode.OK) {
                msg = resp;
                return false;
            }
            return true;
        }

        // ****************************************************
        // Twitter: Status setzen (OAuth 1.0a, HMAC-SHA1)
        // ****************************************************
        private static string OAuthEnc(string s) {
            // Percent-encodes the UTF-8 bytes of s and keeps only letters, digits and -._~ as they
            // are, in uppercase hex; for example, "a b/ü" becomes "a%20b%2F%C3%BC". Unlike Enc, a
            // space becomes %20, as OAuth signing requires.
            StringBuilder sb = new StringBuilder();
            foreach (byte b in Encoding.UTF8.GetBytes(s ?? "")) {
                char c = (char)b;
                if ((c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || (c >= '0' && c <= '9') || "-._~".IndexOf(c) >= 0) {
                    sb.Append(c);
                } else {
                    sb.AppendFormat("%{0:X2}", b);
                }
            }
            return sb.ToString();
        }

        private static bool Tweet(Twitter t, Dictionary<string, string> wildCards, out string msg) {
            msg = "";
            // Only the consumer key and the access token are checked here.
            if (string.IsNullOrEmpty(t.ConsumerKey) || string.IsNullOrEmpty(t.AccessToken)) {
                msg = "Es fehlen die Zugangsdaten für Twitter.";
                return false;
            }
            const string url = "https://api.twitter.com/1.1/statuses/update.json";
            string status = Replace(t.Message, wildCards);
            // Ordinal sorting gives the parameter order the signature base string needs, and the
            // status is included because body parameters are signed too; the timestamp is whole
            // seconds since 1970 in UTC and the nonce is a fresh GUID without dashes.
            SortedDictionary<string, string> p = new SortedDictionary<string, string>(StringComparer.Ordinal) {
                { "oauth_consumer_key", t.ConsumerKey },
                { "oauth_nonce", Guid.NewGuid().ToString("N") },
                { "oauth_signature_method", "HMAC-SHA1" },
                { "oauth_timestamp", ((long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds).ToString() },
                { "oauth_token", t.AccessToken },
                { "oauth_version", "1.0" },
                { "status", status },
            };
            // Each key and value is encoded and then joined, and the joined string is encoded once
            // more inside the base string.
            string paramString = string.Join("&", p.Select(kv => OAuthEnc(kv.Key) + "=" + OAuthEnc(kv.Value)));
            string baseString = "POST&" + OAuthEnc(url) + "&" + OAuthEnc(paramString);
            // The signing key is the two encoded secrets joined by &, which stays valid with an
            // empty token secret.
            string signKey = OAuthEnc(t.ConsumerSecret) + "&" + OAuthEnc(t.AccessTokenSecret);
            string signature;
            // All parts are percent-encoded by now, so ASCII bytes are enough; the Base64 of the
            // HMAC-SHA1 hash is the signature.
            using (var hmac = new System.Security.Cryptography.HMACSHA1(Encoding.ASCII.GetBytes(signKey))) {
                signature = Convert.ToBase64String(hmac.ComputeHash(Encoding.ASCII.GetBytes(baseString)));
            }
            // The header carries only the oauth_ values, so status is removed and the signature is
            // added after signing; the sorted dictionary keeps the remaining keys in order.
            p.Remove("status");
            p.Add("oauth_signature", signature);
            string header = "OAuth " + string.Join(", ", p.Select(kv => OAuthEnc(kv.Key) + "=\"" + OAuthEnc(kv.Value) + "\""));

            using (WebClient client = new WebClient()) {
                client.Headers[HttpRequestHeader.Authorization] = header;
                client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                client.Encoding = Encoding.UTF8;
                try {
                    // The body encodes status exactly as it was signed, which is why OAuthEnc is
                    // used here rather than Enc.
                    client.UploadString(url, "POST", "status=" + OAuthEnc(status));
                } catch (WebException ex) {
                    msg = ex.Message;
                    // On an error response the body is searched for the first "message" value, and
                    // that text replaces the exception message.
                    if (ex.Response != null) {
                        string body = new System.IO.StreamReader(ex.Response.GetResponseStream()).ReadToEnd();
                        var m = System.Text.RegularExpressions.Regex.Match(body, "\"message\"\\s*:\\s*\"([^\"]*)\"");
                        if (m.Success) {
                            msg = m.Groups[1].Value;
                        }
                    }
                    return false;
                }
            }
            return true;
        }

        // ****************************************************
        // Hue: Lampen über die Bridge schalten
        // ****************************************************
        private static bool SwitchHue(Hue h, out string msg) {
            msg = "";
            if (string.IsNullOrEmpty(h.Bridge) || string.IsNullOrEmpty(h.User)) {
                msg = "Es fehlen Bridge oder Benutzer der Hue Bridge.";
                return false;
            }
            if (h.Lights == null || h.Lights.Count == 0) {
                msg = "Es wurde keine Lampe ausgewählt.";
                return false;
            }
            // One PUT is sent per selected light; the first reply containing an error description
            // ends the loop, so the lights after it are not switched.
            foreach (int light in h.Lights) {
                string url = string.Format("http://{0}/api/{1}/lights/{2}/state", h.Bridge, h.User, light);
                string resp;
                using (WebClient client = new WebClient()) {
                    client.Headers[HttpRequestHeader.ContentType] = "application/json";
                    // On switches every light on, otherwise off; a failed request throws from
                    // UploadString and reaches perform.
                    resp = client.UploadString(url, "PUT", h.On ? "{\"on\":true}" : "{\"on\":false}");
                }
                // Die Bridge meldet Fehler im Inhalt: [{"error":{"type":1,"address":"/","description":"unauthorized user"}}]
                var m = System.Text.RegularExpressions.Regex.Match(resp, "\"error\".*?\"description\"\\s*:\\s*\"([^\"]*)\"");
                // With the example reply in the comment above, msg becomes "unauthorized user".
                if (m.Success) {
                    msg = m.Groups[1].Value;
                    return false;
                }
            }
            return true;
        }
    } // class RuleAction
    // ********************************************************
} // namespace Demo
