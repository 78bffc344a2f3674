using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Reflection.Emit;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;
using Demo;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Starts the stand-ins of stubs/servers on 127.0.0.1, points the HTTP proxy at the gateway
    /// stand-in and puts stubs/bin first on PATH, so no action reaches a real host or this machine.
    /// </summary>
    public class ActionStandIns : IDisposable
    {
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "ro-actions-" + Guid.NewGuid().ToString("N"));
        public readonly string Stubs;
        public readonly int SmtpPort, GatewayPort;
        /// <summary>
        /// Every process started for the fixture; Start and Background add to it and Dispose kills
        /// them all.
        /// </summary>
        private readonly List<Process> _procs = new List<Process>();

        /// <summary>
        /// xUnit calls this parameterless constructor for the fixture; passing through the private
        /// one lets the compiler supply this file's path as source.
        /// </summary>
        public ActionStandIns() : this(null)
        {
        }

        private ActionStandIns(string unused, [System.Runtime.CompilerServices.CallerFilePath] string source = "")
        {
            Directory.CreateDirectory(Dir);
            // CallerFilePath gives this file's path at compile time, so two GetDirectoryName steps
            // climb from tests/ActionTests.cs to the repository root: /src/tests/ActionTests.cs
            // gives /src, and Stubs becomes /src/stubs. Moving this file to another folder depth
            // changes the result.
            Stubs = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(source)), "stubs");

            SmtpPort = Start("smtp.py", 0, "--out", Out("mails"), "--account", "alarm:geheim");
            GatewayPort = Start("gateways.py", 0, "--out", Out("gateways"),
                "--sms-account", "wehr:key123", "--hue-user", "hueuser", "--twitter", "csecret:tsecret");
            // JabberClient connects to port 5222 of the server named in the settings.
            Start("xmpp.py", 5222, "--domain", "localhost", "--out", Out("xmpp"), "--account", "alarm:geheim");

            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + GatewayPort);
            ServicePointManager.ServerCertificateValidationCallback = (s, c, ch, e) => true;
            // stubs/bin comes first so its programs are found before real ones of the same name;
            // /usr/sbin and /sbin come last so ip, lpadmin and cupsd are found too.
            // HostFactAttribute searches the same list.
            Environment.SetEnvironmentVariable("PATH", Path.Combine(Stubs, "bin") + ":" + Environment.GetEnvironmentVariable("PATH") + ":/usr/sbin:/sbin");
            Environment.SetEnvironmentVariable("RO_HOST_LOG", Out("host"));
            Environment.SetEnvironmentVariable("CLEWARE_RELAY_FILE", Out("relay"));
            Environment.SetEnvironmentVariable("ALSA_CONFIG_PATH", "/usr/share/alsa/alsa.conf:" + Path.Combine(Stubs, "sound", "asound.conf"));
            Environment.SetEnvironmentVariable("RO_SOUND_FILE", Out("sound"));
        }

        public string Out(string name)
        {
            return Path.Combine(Dir, name + ".log");
        }

        /// <summary>
        /// Gives "" while nothing has been written yet, so a Contains assertion fails and shows the
        /// log's text instead of throwing.
        /// </summary>
        public string Read(string name)
        {
            return File.Exists(Out(name)) ? File.ReadAllText(Out(name)) : "";
        }

        /// <summary>
        /// A port of 127.0.0.1 that nobody listens on: the socket holds it without listening until it
        /// is disposed, so no stand-in gets it and a connection to it is refused.
        /// </summary>
        internal static Socket ClosedPort(out int port)
        {
            var s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            s.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, false); // Mono sets it: no sharing
            s.Bind(new IPEndPoint(IPAddress.Loopback, 0));
            port = ((IPEndPoint)s.LocalEndPoint).Port;
            return s;
        }

        /// <summary>
        /// Starts a stand-in of stubs/servers on a free port and gives the port.
        /// </summary>
        public int Server(string script, params string[] args)
        {
            return Start(script, 0, args);
        }

        private int Start(string script, int port, params string[] args)
        {
            Process p;
            port = StandIn(Path.Combine(Stubs, "servers", script), port, string.Join(" ", args), out p);
            _procs.Add(p);
            return port;
        }

        /// <summary>
        /// Starts the stand-in script (a file of stubs/servers) on port, or with 0 on a free port that
        /// it takes itself, and gives its port once its own output says "listening on
        /// 127.0.0.1:PORT": no other process can answer for it. The other lines of its output, and
        /// its errors, go to output.
        /// </summary>
        internal static int StandIn(string script, int port, string args, out Process process, Action<string> output = null)
        {
            // The script gets --port first and then the caller's arguments as one string, so any
            // argument holding spaces must bring its own quotes.
            var psi = new ProcessStartInfo("python3", "\"" + script + "\" --port " + port + " " + args);
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            // Completes with the port from the ready line, or with 0 when the output ends before
            // such a line appeared.
            var listening = new TaskCompletionSource<int>();
            process = Process.Start(psi);
            process.OutputDataReceived += (s, e) =>
            {
                Match m = Regex.Match(e.Data ?? "", @"listening on 127\.0\.0\.1:(\d+)$");
                // A null line marks the end of output; TrySetResult then sets 0 only if no port
                // came first, because a completed task ignores later results. After the first
                // match, later ready lines go to output like any other line.
                if (e.Data == null || m.Success && !listening.Task.IsCompleted)
                    listening.TrySetResult(m.Success ? int.Parse(m.Groups[1].Value) : 0); // 0: it ended first
                else if (output != null)
                    output(e.Data);
            };
            // Handlers are attached before BeginOutputReadLine and BeginErrorReadLine, so no line
            // of output is missed.
            process.ErrorDataReceived += (s, e) => { if (e.Data != null && output != null) output(e.Data); };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            // Waits at most 60 s; a script that ends early or stays silent is killed, and the
            // fixture fails.
            if (!listening.Task.Wait(60000) || listening.Task.Result == 0)
            {
                // Kill throws InvalidOperationException when the process has already exited, and
                // that case needs nothing more.
                try { process.Kill(); } catch (InvalidOperationException) { }
                throw new Exception(Path.GetFileName(script) + " did not start");
            }
            return listening.Task.Result;
        }

        /// <summary>
        /// Starts a program that runs until the stand-ins stop.
        /// </summary>
        public void Background(string program, string args)
        {
            var psi = new ProcessStartInfo(program, args);
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            Process p = Process.Start(psi);
            // Output is read and dropped so that a chatty program never blocks on a full pipe.
            p.OutputDataReceived += (s, e) => { };
            p.ErrorDataReceived += (s, e) => { };
            p.BeginOutputReadLine();
            p.BeginErrorReadLine();
            _procs.Add(p);
        }

        /// <summary>
        /// Runs a host program (ip, lpadmin, mono) to its end; output and errors: what it wrote.
        /// </summary>
        public int Host(string program, string args, out string output, out string errors)
        {
            var psi = new ProcessStartInfo(program, args);
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            using (Process p = Process.Start(psi))
            {
                // Standard error is read at the same time as standard output, because reading the
                // two pipes one after the other can deadlock once the child fills the pipe that is
                // not being read.
                var err = p.StandardError.ReadToEndAsync();
                output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                errors = err.Result;
                return p.ExitCode;
            }
        }

        /// <summary>
        /// This overload fails the test on a non-zero exit code, with the command and everything it
        /// wrote as the message.
        /// </summary>
        public string Host(string program, string args)
        {
            string output, errors;
            Assert.True(Host(program, args, out output, out errors) == 0, program + " " + args + ": " + output + errors);
            return output;
        }

        /// <summary>
        /// Waits until the stand-in has written out something that holds text.
        /// </summary>
        public string WaitFor(string file, string text)
        {
            // Polls every 100 ms for up to 150 rounds, about 15 s; with text "" it only waits for
            // the file to exist.
            for (int i = 0; i < 150 && !(File.Exists(file) && File.ReadAllText(file).Contains(text)); i++)
                Thread.Sleep(100);
            // Returns whatever is there even after the timeout, so the caller's assertion then
            // shows the content.
            return File.Exists(file) ? File.ReadAllText(file) : "";
        }

        /// <summary>
        /// Runs perform in a program of its own, perform.exe, made here in the test's output folder. That
        /// folder holds radio-recorder.exe, as the program's folder does (in the test host,
        /// Application.StartupPath is the SDK's test host folder). netns: the network namespace to run
        /// it in. Settings travel as XML; the wildcards are ActionTests.Cards.
        /// </summary>
        public bool PerformInProgram(RuleAction a, out string msg, string netns = null)
        {
            // The ActionLine is quoted so that it stays a single argument even when it holds
            // spaces.
            string args = "\"" + MakeProgram("perform", typeof(ActionStandIns).GetMethod("PerformMain")) + "\" " + a.ActionType + " " + a.ActionTypeDetail + " \"" + a.ActionLine + "\"";
            // PerformMain finds the settings type by its assembly-qualified name, and
            // XmlSerializer needs that type to be public.
            if (a.Settings != null)
            {
                string xml = Path.Combine(Dir, "settings.xml");
                using (var w = File.CreateText(xml))
                    new XmlSerializer(a.Settings.GetType()).Serialize(w, a.Settings);
                args += " \"" + a.Settings.GetType().AssemblyQualifiedName + "\" \"" + xml + "\"";
            }
            string errors;
            // With a namespace, ip netns exec starts mono inside it, so the whole action, sockets
            // included, sees only that namespace's network.
            int rc = netns == null ? Host("mono", args, out msg, out errors) : Host("ip", "netns exec " + netns + " mono " + args, out msg, out errors);
            // Exit code 1 is PerformMain's own failure, whose message is already in msg; higher
            // codes come from mono or ip, so their error output is added.
            if (rc > 1)
                msg += errors;
            return rc == 0;
        }

        /// <summary>
        /// Makes name.exe in the test's output folder, whose Main is the static main(string[]) of
        /// this assembly, and gives its path.
        /// </summary>
        internal static string MakeProgram(string name, MethodInfo mainOfTests)
        {
            // perform.exe is written beside the test assembly so that, run with mono, it finds
            // this assembly and its references in its own folder.
            string dir = Path.GetDirectoryName(typeof(ActionStandIns).Assembly.Location);
            var ab = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName(name), AssemblyBuilderAccess.Save, dir);
            TypeBuilder tb = ab.DefineDynamicModule(name + ".exe", name + ".exe").DefineType("Program");
            MethodBuilder main = tb.DefineMethod("Main", MethodAttributes.Public | MethodAttributes.Static, typeof(int), new[] { typeof(string[]) });
            ILGenerator il = main.GetILGenerator();
            // The emitted Main only passes its arguments on and returns the called method's int as
            // the exit code, so mainOfTests must be static, take string[] and return int.
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Call, mainOfTests);
            il.Emit(OpCodes.Ret);
            tb.CreateType();
            // SetEntryPoint makes the saved assembly an executable that starts at the emitted
            // Main.
            ab.SetEntryPoint(main);
            ab.Save(name + ".exe");
            return Path.Combine(dir, name + ".exe");
        }

        /// <summary>
        /// Main of perform.exe: ActionType ActionTypeDetail ActionLine [settings type, settings XML file].
        /// Writes perform's message.
        /// </summary>
        public static int PerformMain(string[] a)
        {
            // Arguments come in PerformInProgram's order: ActionType, ActionTypeDetail and
            // ActionLine, then optionally the settings type name and the XML file.
            var action = new RuleAction(Guid.NewGuid()) { ActionType = int.Parse(a[0]), ActionTypeDetail = int.Parse(a[1]), ActionLine = a[2] };
            // a[3] is the type name and a[4] the file; PerformInProgram always passes both
            // together.
            if (a.Length > 3)
                using (var r = File.OpenText(a[4]))
                    action.Settings = new XmlSerializer(Type.GetType(a[3])).Deserialize(r);
            string msg;
            // This is the real run (false), with the shared wildcards, just as Run does in the
            // test process.
            bool ok = action.perform(false, ActionTests.Cards, out msg);
            // The message goes to standard output, where PerformInProgram reads it as msg.
            Console.Write(msg);
            return ok ? 0 : 1;
        }

        public void Dispose()
        {
            WebRequest.DefaultWebProxy = null;
            foreach (Process p in _procs)
            {
                // Kill throws for a process that has already ended; that case is ignored, like
                // every other failure here.
                try { p.Kill(); } catch (Exception) { }
            }
            try { Directory.Delete(Dir, true); } catch (Exception) { }
        }
    }

    /// <summary>
    /// A test that needs root and host programs (CUPS, ip); skipped with the reason where they are missing.
    /// </summary>
    public sealed class HostFactAttribute : FactAttribute
    {
        public HostFactAttribute(params string[] programs)
        {
            // Same search list as the fixture's PATH, including the sbin folders where root tools
            // live.
            string[] path = (Environment.GetEnvironmentVariable("PATH") + ":/usr/sbin:/sbin").Split(':');
            // Gives the first program found in no folder: with ("cupsd", "lpadmin") and only cupsd
            // installed, missing is "lpadmin".
            string missing = programs.FirstOrDefault(p => !path.Any(d => File.Exists(Path.Combine(d, p))));
            // Setting Skip makes xUnit report the test as skipped with this text; the root check
            // comes before the missing-program check.
            if (Environment.UserName != "root")
                Skip = "needs root for " + string.Join(", ", programs);
            else if (missing != null)
                Skip = missing + " is not installed";
        }
    }

    /// <summary>
    /// xUnit creates one ActionStandIns for all tests in this collection, disposes it after the
    /// last one, and runs these tests one after another, which the shared logs, proxy and
    /// environment depend on.
    /// </summary>
    [CollectionDefinition("Actions")]
    public class ActionCollection : ICollectionFixture<ActionStandIns> { }

    [Collection("Actions")]
    public class ActionTests
    {
        private readonly ActionStandIns _s;
        /// <summary>
        /// Wildcard values shared by the tests and PerformMain; the keys keep their braces as they
        /// appear in the settings texts.
        /// </summary>
        internal static readonly Dictionary<string, string> Cards = new Dictionary<string, string> {
            { "{RIC}", "1234567" }, { "{Meldung}", "Brand Scheune" }, { "{Datum}", "14-12-2024" }, { "{Uhrzeit}", "03:15:00" },
        };

        public ActionTests(ActionStandIns s)
        {
            _s = s;
        }

        /// <summary>
        /// Builds an action with ActionType 2, the given detail number and settings; line becomes
        /// its ActionLine.
        /// </summary>
        private static RuleAction Plugin(int detail, object settings, string line = null)
        {
            return new RuleAction(Guid.NewGuid()) { ActionType = 2, ActionTypeDetail = detail, Settings = settings, ActionLine = line };
        }

        /// <summary>
        /// Performs the action for real and asserts that its success equals expect, showing the
        /// message when it does not; the message is returned for further checks. cards may be null
        /// for actions without wildcards.
        /// </summary>
        private static string Run(RuleAction a, bool expect, Dictionary<string, string> cards = null)
        {
            string msg;
            bool ok = a.perform(false, cards, out msg);
            Assert.True(expect == ok, "perform gave " + ok + ": " + msg);
            return msg;
        }

        [Fact]
        public void Mail_GoesToSmtpWithWildcards_EmptyReceiverFails()
        {
            var m = new Mail {
                From = "Radio Operator <ro@example.org>", To = new List<string> { "wehr@example.org" }, Subject = "Alarm {RIC}",
                Content = "{Meldung} am {Datum}", SmtpServer = "localhost", Port = _s.SmtpPort, User = "alarm", Pass = "geheim"
            };
            Run(Plugin(1, m), true, Cards);
            string mails = _s.Read("mails");
            Assert.Contains("\"to\": [\"wehr@example.org\"]", mails);
            Assert.Contains("\"subject\": \"Alarm 1234567\"", mails);
            Assert.Contains("\"body\": \"Brand Scheune am 14-12-2024\"", mails);

            // The same Mail object is reused with only To changed, and an empty receiver must fail
            // with a non-empty message.
            m.To = new List<string> { "" };
            Assert.NotEqual("", Run(Plugin(1, m), false));
        }

        /// <summary>
        /// Three SMS actions on one telegram, then three pushes that the gateway refuses: each request
        /// gets its answer at once, none waits for a connection that an earlier answer still holds.
        /// </summary>
        [Fact]
        public void ThreeRequestsToOneGateway_EachGetsItsAnswer()
        {
            var sms = new SMS { username = "wehr", key = "key123", to = new List<string> { "01701234567" }, text = "{Meldung}", type = "direct", Sender = "RO" };
            // Assertion failures inside the tasks come back from WaitAll as an AggregateException
            // and fail the test.
            Task.WaitAll(Enumerable.Range(0, 3).Select(i => Task.Run(() => Run(Plugin(0, sms), true, Cards))).ToArray());
            HttpStatusCode code;
            Task.WaitAll(Enumerable.Range(0, 3).Select(i => Task.Run(() =>
                Assert.Contains("device not found", Utilities.Http.HttpPost("http://api.supertoasty.com/notify/", "text=Alarm", out code)))).ToArray());
        }

        [Fact]
        public void GatewaysAndPushes_GetTheTextAndAnswerWrongSettings()
        {
            // SMS (sms77)
            var sms = new SMS { username = "wehr", key = "key123", to = new List<string> { "01701234567" }, text = "RIC {RIC}: {Meldung}", type = "direct", Sender = "RO" };
            Run(Plugin(0, sms), true, Cards);
            Assert.Contains("\"text\": \"RIC 1234567: Brand Scheune\"", _s.Read("gateways"));
            sms.key = "falsch";
            Assert.Equal("Benutzername oder Passwort falsch.", Run(Plugin(0, sms), false));

            // Cityruf pager (e*Message)
            var cr = new Cityruf { Message = "Alarm {RIC}", To = new List<string> { "7654321" } };
            Run(Plugin(20, cr), true, Cards);
            Assert.Contains("\"number\": \"7654321\", \"service\": \"1\"", _s.Read("gateways"));
            Assert.Contains("\"message\": \"Alarm 1234567\"", _s.Read("gateways"));
            cr.Message = "Übung {RIC} & Zugführer: Stufe=2";
            Run(Plugin(20, cr), true, Cards);
            Assert.Contains("\"message\": \"Übung 1234567 & Zugführer: Stufe=2\"", _s.Read("gateways"));
            cr = new Cityruf { Message = "Alarm", To = new List<string> { "12" } };
            Assert.Contains("Fehler: Die Rufnummer ist ung", Run(Plugin(20, cr), false));

            // Prowl, NMA, Radio Operator push
            string prowlKey = new string('a', 40), nmaKey = new string('b', 48);
            // Keys of 40 and 48 characters; the second key is inactive and must not stop the send.
            var prowl = new Prowling { Keys = new List<AppKey> { new AppKey { Key = prowlKey, Active = true }, new AppKey { Key = "alt", Active = false } }, Event = "Alarm {RIC}", Desc = "{Meldung}", Prio = 2 };
            Run(Plugin(14, prowl), true, Cards);
            Assert.Contains("\"apikey\": \"" + prowlKey + "\", \"priority\": \"2\", \"application\": \"Radio Operator\", \"event\": \"Alarm 1234567\", \"description\": \"Brand Scheune\"", _s.Read("gateways"));
            prowl.Keys[0].Key = "kurz";
            Assert.Equal("Invalid API key(s).", Run(Plugin(14, prowl), false));
            prowl.Keys[0].Active = false;
            Assert.Equal("Es ist kein aktiver Key eingetragen.", Run(Plugin(14, prowl), false));

            var nma = new AndroidPush { Keys = new List<AppKey> { new AppKey { Key = nmaKey, Active = true } }, Event = "{RIC}", Desc = "NMA {Meldung}" };
            Run(Plugin(15, nma), true, Cards);
            Assert.Contains("http://www.notifymyandroid.com/publicapi/notify", _s.Read("gateways"));
            Assert.Contains("\"description\": \"NMA Brand Scheune\"", _s.Read("gateways"));
            // Version, IsExpressAlarm and ExpressAlarmRic have to show up as the version,
            // expressalarm and ric fields.
            var ro = new AndroidPush { Keys = new List<AppKey> { new AppKey { Key = "ro-key", Active = true } }, Event = "{RIC}", Desc = "RO {Meldung}", ExpressAlarmRic = "1234567", IsExpressAlarm = true, Version = 2 };
            Run(Plugin(16, ro), true, Cards);
            Assert.Contains("\"description\": \"RO Brand Scheune\", \"version\": \"2\", \"expressalarm\": \"1\", \"ric\": \"1234567\"", _s.Read("gateways"));

            // Windows Phone Toasty
            var toasty = new Toasty { Keys = new List<string> { "device1" }, Title = "Alarm {RIC}", Text = "{Meldung}", Sender = "RO" };
            Run(Plugin(23, toasty), true, Cards);
            Assert.Contains("http://api.supertoasty.com/notify/device1", _s.Read("gateways"));
            Assert.Contains("\"title\": \"Alarm 1234567\"", _s.Read("gateways"));
            // The rule's settings keep their placeholders for the next telegram.
            Run(Plugin(23, toasty), true, new Dictionary<string, string> { { "{RIC}", "7654321" }, { "{Meldung}", "Probe" } });
            Assert.Contains("\"title\": \"Alarm 7654321\"", _s.Read("gateways"));
            // An empty device key must make the action fail.
            Run(Plugin(23, new Toasty { Keys = new List<string> { "" }, Title = "t", Text = "x", Sender = "RO" }), false);

            // Hue
            Run(Plugin(24, new Hue { Bridge = "hue-bridge.example", User = "hueuser", Lights = new List<int> { 3 }, On = true }), true);
            Assert.Contains("\"url\": \"http://hue-bridge.example/api/hueuser/lights/3/state\"", _s.Read("gateways"));
            Assert.Equal("unauthorized user", Run(Plugin(24, new Hue { Bridge = "hue-bridge.example", User = "fremd", Lights = new List<int> { 3 }, On = false }), false));

            // Twitter (https through the proxy, OAuth signature checked by the stand-in)
            var tw = new Twitter { ConsumerKey = "ckey", ConsumerSecret = "csecret", AccessToken = "token", AccessTokenSecret = "tsecret", Message = "Einsatz {Meldung}" };
            Run(Plugin(13, tw), true, Cards);
            Assert.Contains("\"status\": \"Einsatz Brand Scheune\"", _s.Read("gateways"));
            tw.AccessTokenSecret = "falsch";
            Assert.Equal("Could not authenticate you.", Run(Plugin(13, tw), false));
        }

        [Fact]
        public void Xmpp_MessageReachesServer_WrongPasswordFails()
        {
            // Two receivers: one connection after the other, each gets the message.
            var x = new Xmpp { From = "alarm", Server = "localhost", Password = "geheim", Message = "Alarm {RIC} {Meldung}", To = new List<string> { "wehr@localhost", "leitung@localhost" } };
            // Run returns once both messages are sent, but the server may log them later, so the
            // test waits for the second receiver's entry.
            Run(Plugin(22, x), true, Cards);
            string messages = _s.WaitFor(_s.Out("xmpp"), "leitung@localhost");
            Assert.Contains("\"to\": \"wehr@localhost\", \"type\": \"chat\", \"body\": \"Alarm 1234567 Brand Scheune\"", messages);
            Assert.Contains("\"to\": \"leitung@localhost\", \"type\": \"chat\", \"body\": \"Alarm 1234567 Brand Scheune\"", messages);

            // Two clients with their own settings, the first sending twice: each message is the
            // first client's text with that call's wildcards.
            var first = new Utilities.XmppClient(new Xmpp { From = "alarm", Server = "localhost", Password = "geheim", Message = "Erster {RIC}", To = new List<string> { "wehr@localhost" } });
            // The second client is only created; its settings must not leak into the first
            // client's messages.
            new Utilities.XmppClient(new Xmpp { From = "alarm", Server = "localhost", Password = "geheim", Message = "Zweiter {RIC}", To = new List<string> { "wehr@localhost" } });
            string resp;
            Assert.True(first.Send(Cards, out resp), resp);
            // Each Send applies only its own wildcards to the first client's text: "Erster {RIC}"
            // gives Erster 1234567 and then Erster 7654321.
            Assert.True(first.Send(new Dictionary<string, string> { { "{RIC}", "7654321" } }, out resp), resp);
            messages = _s.WaitFor(_s.Out("xmpp"), "Erster 7654321");
            Assert.Contains("\"body\": \"Erster 1234567\"", messages);
            Assert.Contains("\"body\": \"Erster 7654321\"", messages);

            x.Password = "falsch";
            Assert.StartsWith("Fehler: ", Run(Plugin(22, x), false));
        }

        [Fact]
        public void HostActions_RunStandInPrograms()
        {
            // These actions take neither settings nor wildcards; the programs found first on PATH
            // write each command line they receive into the host log checked below.
            Run(Plugin(10, null), true);
            Run(Plugin(11, null), true);
            Run(Plugin(5, null), true);
            Run(Plugin(3, null), true);
            Run(Plugin(19, null), true);
            string host = _s.Read("host");
            Assert.Contains("shutdown.exe -s -t 0\n", host);
            Assert.Contains("shutdown.exe -r -t 0\n", host);
            Assert.Contains("rundll32.exe user32.dll,LockWorkStation\n", host);
            Assert.Contains("scrnsave.scr /s\n", host);
            Assert.Contains("nircmd.exe mutesysvolume 2\n", host);

            Assert.Equal("ERROR: The process \"nichtda.exe\" not found.", Run(Plugin(9, null, "nichtda"), false));
            Assert.Contains("taskkill.exe /F /IM nichtda.exe\n", _s.Read("host"));
            Assert.Equal("Es wurde kein Prozess angegeben.", Run(Plugin(9, null, ""), false));

            Run(Plugin(7, null, "+18005551234"), true);
            Assert.Contains("rundll32.exe url.dll,FileProtocolHandler skype:+18005551234?call\n", _s.Read("host"));
        }

        [Fact]
        public void AlarmWindow_ShowsTheTelegram()
        {
            // perform may return before the window is open, so the loop polls up to 50 times at
            // 100 ms, about 5 s.
            Run(Plugin(8, null), true, Cards);
            Form f = null;
            for (int i = 0; i < 50 && f == null; i++)
            {
                Thread.Sleep(100);
                f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Text == "Radio Operator - Alarm");
            }
            Assert.NotNull(f);
            // The form belongs to another thread, so its control is read, and the form closed,
            // through Invoke on that thread.
            string text = (string)f.Invoke(new Func<string>(() => f.Controls[0].Text));
            f.Invoke(new MethodInvoker(f.Close));
            // The expected text joins ALARM with the message, date and time from Cards, separated
            // by newlines.
            Assert.Equal("ALARM\nBrand Scheune\n14-12-2024\n03:15:00", text);
        }

        [Fact]
        public void WakeOnLan_BadMacGivesMessage()
        {
            // Five groups and a non-hex group are both refused with the input quoted back; a blank
            // line gets a message of its own.
            Assert.Equal("\"00:11:22:33:44\" ist keine gültige MAC-Adresse.", Run(Plugin(12, null, "00:11:22:33:44"), false));
            Assert.Equal("\"00:11:22:33:44:zz\" ist keine gültige MAC-Adresse.", Run(Plugin(12, null, "00:11:22:33:44:zz"), false));
            Assert.Equal("Es muss die MAC-Adresse des Zielcomputers angegeben werden.", Run(Plugin(12, null, " "), false));
        }

        [HostFact("ip")]
        public void WakeOnLan_MagicPacketReachesItsOwnNetworkNamespaceOnly()
        {
            // The broadcast goes out in a network namespace made here, over a veth pair to the
            // stand-in of the computer to wake; the machine's own network never sees it.
            string ns = "ro-wol-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // A namespace name with 8 random hex digits keeps runs apart; the finally block
            // deletes it, and the veth pair inside goes with it.
            _s.Host("ip", "netns add " + ns);
            try
            {
                // Both ends of the veth pair stay inside the namespace, so a broadcast sent out of
                // w0 arrives at w1 and nowhere else.
                _s.Host("ip", "-n " + ns + " link add w0 type veth peer name w1");
                _s.Host("ip", "-n " + ns + " link set w0 up");
                _s.Host("ip", "-n " + ns + " link set w1 up");
                _s.Host("ip", "-n " + ns + " route add default dev w0");
                _s.Background("ip", "netns exec " + ns + " python3 \"" + Path.Combine(_s.Stubs, "servers", "wol.py") + "\" --iface w1 --out " + _s.Out("wol"));
                _s.WaitFor(_s.Out("wol"), "");
                string msg;
                // The action runs in another process, because only a process started through ip
                // netns exec is inside the namespace.
                Assert.True(_s.PerformInProgram(Plugin(12, null, "00:1A:2b:3c:4d:5e"), out msg, ns), msg);
                // The logged MAC is lowercase although the line mixes cases, and the packet goes
                // to port 9 of the broadcast address.
                Assert.Equal("{\"mac\": \"00:1a:2b:3c:4d:5e\", \"dst\": \"255.255.255.255\", \"port\": 9}\n", _s.WaitFor(_s.Out("wol"), "\n"));
            }
            finally
            {
                _s.Host("ip", "netns del " + ns);
            }
        }

        [Fact]
        public void ClewareRelay_SwitchesOnAndOff()
        {
            var c = new Cleware { Products = new List<ClewareProduct> { new ClewareProduct { Id = 0, RelaisToSwitch = new List<int> { 1 } } } };
            Run(Plugin(25, c), true);
            // One call switches the relay on and then off again, so the relay log holds both lines
            // in that order.
            Assert.Equal("device=0 switch=16 state=1\ndevice=0 switch=16 state=0\n", _s.Read("relay"));
        }

        [Fact]
        public void FileWriter_WritesTextWithWildcards_AfterTheDelay()
        {
            // {RIC} in the file name is replaced as well, so the real run writes
            // alarm-1234567.txt.
            string file = Path.Combine(_s.Dir, "alarm-{RIC}.txt");
            var a = Plugin(17, new FileWriterSettings { FileName = file, Text = "{Datum} {Uhrzeit} {Meldung}", Append = true });
            // The real run waits this delay before writing, which the stopwatch checks.
            a.DelayInMs = 1000;
            var sw = Stopwatch.StartNew();
            Run(a, true, Cards);
            Assert.True(sw.ElapsedMilliseconds >= 1000);
            Assert.Equal("14-12-2024 03:15:00 Brand Scheune" + Environment.NewLine, File.ReadAllText(Path.Combine(_s.Dir, "alarm-1234567.txt")));

            // The test from PageRules skips the delay and leaves the placeholders.
            sw.Restart();
            string msg;
            // In the test run the file name keeps {RIC}, so this writes to the literal path in
            // file, which the assertion below reads.
            Assert.True(a.perform(true, out msg), msg);
            Assert.True(sw.ElapsedMilliseconds < 1000);
            Assert.Contains("{Datum} {Uhrzeit} {Meldung}", File.ReadAllText(file));

            // Actions of telegrams that come at the same moment all append their line to one file.
            string both = Path.Combine(_s.Dir, "both.txt");
            // 100 actions write to one file at once; every line must arrive whole and none may be
            // lost, so the file ends with exactly 100 lines.
            System.Threading.Tasks.Parallel.For(0, 100, n =>
            {
                string m;
                Assert.True(Plugin(17, new FileWriterSettings { FileName = both, Text = "Alarm " + n, Append = true }).perform(true, out m), m);
            });
            Assert.Equal(100, File.ReadAllLines(both).Length);
        }

        [Fact]
        public void SoundProgramAndRecording_RunTheirStandIns()
        {
            string wav = Path.Combine(_s.Dir, "ton.wav");
            using (var w = new BinaryWriter(File.Create(wav)))
            {
                int n = 32000;
                // A standard PCM WAV header: RIFF size 36 + 2n = 64036 for n = 32000, a 16-byte
                // fmt chunk, format 1 (PCM), 1 channel, 8000 Hz, 16000 bytes per second, block
                // align 2 and 16 bits per sample.
                w.Write("RIFF".ToCharArray()); w.Write(36 + 2 * n); w.Write("WAVEfmt ".ToCharArray());
                w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(8000); w.Write(16000); w.Write((short)2); w.Write((short)16);
                // The data chunk is 2n = 64000 bytes, four seconds of a sine with amplitude 8000
                // whose samples lie i / 3.0 radians apart.
                w.Write("data".ToCharArray()); w.Write(2 * n);
                for (int i = 0; i < n; i++) w.Write((short)(8000 * Math.Sin(i / 3.0)));
            }
            // Played for real; the sound ends up in the sound log checked below, through the ALSA
            // setup of the fixture.
            Run(new RuleAction(Guid.NewGuid()) { ActionType = 0, ActionTypeDetail = 2, ActionLine = wav }, true);
            // The sound output writes whole buffers, so at least part of the 64000 bytes is there.
            Assert.True(new FileInfo(_s.Out("sound")).Length > 0);
            Assert.Contains("nicht gefunden", Run(new RuleAction(Guid.NewGuid()) { ActionType = 0, ActionTypeDetail = 2, ActionLine = wav + ".fehlt" }, false));

            // Program with wildcards in its line, in the background
            string prog = Path.Combine(_s.Stubs, "bin", "scrnsave.scr");
            Run(new RuleAction(Guid.NewGuid()) { ActionType = 1, ActionTypeDetail = 1, ActionLine = prog + " {RIC}" }, true, Cards);
            Assert.Contains("scrnsave.scr 1234567\n", _s.Read("host"));

            // Recording: radio-recorder.exe is started from the program's folder; the test host's
            // folder has none, so the recorder's start error comes back.
            var rec = new Rec { DeviceName = "Line", Line = "Mikrofon", TargetDir = _s.Dir, Samplerate = 22050, Bitrate = 64, Volume = 80, FileNameFormat = "{RIC}_{Datum}_{Uhrzeit}{NoTimestamp}", Duration = 2000 };
            Assert.Equal("Cannot find the specified file", Run(new RuleAction(Guid.NewGuid()) { ActionType = 3, Settings = rec }, false, Cards));
            // Without Settings the recording action refuses with a message of its own.
            Assert.Equal("Erforderliche Einstellungen wurden nicht gemacht.", Run(new RuleAction(Guid.NewGuid()) { ActionType = 3 }, false));
            // A program whose folder holds the recorder starts it with the settings and the file name.
            string msg;
            Assert.True(_s.PerformInProgram(new RuleAction(Guid.NewGuid()) { ActionType = 3, Settings = rec }, out msg), msg);
            string log = _s.WaitFor(Path.Combine(_s.Dir, "radio-recorder.log"), "\n");
            Assert.Equal("{\"device\": \"Line\", \"line\": \"Mikrofon\", \"dir\": \"" + _s.Dir + "\", \"sr\": \"22050\", \"br\": \"64\", \"v\": \"80\", "
                + "\"filename\": \"1234567_14-12-2024_03-15-00.mp3\", \"duration\": \"2\"}\n", log);
            // 16000 bytes match 64 kbit/s for 2 s: 64000 × 2 / 8.
            Assert.Equal(16000, new FileInfo(Path.Combine(_s.Dir, "1234567_14-12-2024_03-15-00.mp3")).Length);
        }

        [HostFact("cupsd", "lpadmin")]
        public void Print_JobReachesThePrinterWithWildcards_BadLogoFails()
        {
            int port = _s.Server("printer.py", "--out", _s.Out("printer"));
            // cupsd is started only when lpstat does not report it running, and is then waited for
            // up to 50 × 100 ms.
            if (!_s.Host("lpstat", "-r").Contains("is running"))
            {
                // -f keeps cupsd in the foreground, so it stays the process that Background holds
                // and Dispose kills.
                _s.Background("cupsd", "-f");
                for (int i = 0; i < 50 && !_s.Host("lpstat", "-r").Contains("is running"); i++)
                    Thread.Sleep(100);
            }
            string queue = "ro-test-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            _s.Host("lpadmin", "-p " + queue + " -E -v socket://127.0.0.1:" + port + " -m raw");
            var p = new Print { PrinterName = queue, Head = "Alarm {RIC}", Body = "{Meldung}\r\nam {Datum} {Uhrzeit}" };
            try
            {
                // In a program of its own: Mono reads the list of printers once per process, so a queue
                // added after that is unknown to it.
                string msg;
                Assert.True(_s.PerformInProgram(Plugin(21, p), out msg), msg);
                Assert.Contains("\"text\": [\"Radio Operator Aktionsdruck\", \"Alarm 1234567\", \"Brand Scheune\", \"am 14-12-2024 03:15:00\"]",
                    _s.WaitFor(_s.Out("printer"), "\n"));
            }
            finally
            {
                // The queue is removed even when the assertion above fails.
                _s.Host("lpadmin", "-x " + queue);
            }

            // This runs in the test process after the queue is gone; the failure it expects is
            // about the logo text, not the printer.
            p.LogoBase64 = "kein Bild!";
            Assert.Contains("Base-64", Run(Plugin(21, p), false));
        }
    }
}
