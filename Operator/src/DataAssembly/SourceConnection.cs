using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;
using Operator;
using TetraControl;
using WebSocketSharp;

namespace DataAssembly
{
    /// <summary>
    /// Verbindung zu einer Quelle aus connections.xml: meldet sich an, wie das Programm es
    /// verlangt, und gibt jede empfangene Zeile (bei TetraControl jede Nachricht) weiter.
    /// monitord: "220:Benutzer hex:Passwort hex:0004"; Crusader und POC32: "PASS:Passwort";
    /// FMS32 und LARDIS ohne Anmeldung; TetraControl: Web-Socket /live.json?user=..&amp;pw=...
    /// </summary>
    public class SourceConnection
    {
        private TcpClient _client;
        private WebSocket _ws;

        public Demo.Config.Connection Connection { get; private set; }
        public sourcetype Source { get; private set; }
        public bool Connected { get; private set; }

        public SourceConnection(Demo.Config.Connection c)
        {
            Connection = c;
            Source = GetSourcetype(c.Type);
        }

        /// <summary>
        /// Program names of the admin's Quellen page ("FMS32", "FMS32-Pro", "Crusader", "Monitor",
        /// "POC32", "LARDIS", "Tetra Control").
        /// </summary>
        public static sourcetype GetSourcetype(string type)
        {
            if (type.Contains("FMS32")) return sourcetype.FMS32;
            if (type == "Crusader") return sourcetype.Crusader;
            if (type == "Monitor") return sourcetype.Monitord;
            if (type == "POC32") return sourcetype.POC32;
            if (type == "LARDIS") return sourcetype.Lardis;
            if (type == "Tetra Control") return sourcetype.TetraControl;
            throw new ArgumentException("Unbekannte Quelle " + type);
        }

        public override string ToString()
        {
            return string.Format("{0} {1}:{2}", Connection.Type, Connection.Host, Connection.Port);
        }

        /// <summary>
        /// Connects and hands each line to lineReceived until the program ends the connection
        /// or Close is called; a refused connection throws.
        /// </summary>
        public void Run(Action<sourcetype, string> lineReceived)
        {
            try
            {
                if (Source == sourcetype.TetraControl)
                {
                    RunWebSocket(lineReceived);
                    return;
                }
                using (_client = new TcpClient())
                {
                    _client.Connect(Connection.Host, Connection.Port);
                    Connected = true;
                    NetworkStream stream = _client.GetStream();
                    byte[] login = Encoding.Default.GetBytes(GetLogin());
                    stream.Write(login, 0, login.Length);
                    StreamReader reader = new StreamReader(stream, Encoding.Default);
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        if (line.Trim() != string.Empty)
                        {
                            lineReceived(Source, line);
                        }
                    }
                }
            }
            finally
            {
                Connected = false;
            }
        }

        private string GetLogin()
        {
            if (string.IsNullOrEmpty(Connection.Password))
                return string.Empty;
            if (Source == sourcetype.Monitord)
                return string.Format("220:{0}:{1}:0004\r\n", ToHex(Connection.User ?? string.Empty), ToHex(Connection.Password));
            if (Source == sourcetype.Crusader || Source == sourcetype.POC32)
                return "PASS:" + Connection.Password + "\r\n";
            return string.Empty;
        }

        private static string ToHex(string s)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in Encoding.Default.GetBytes(s))
            {
                sb.Append(b.ToString("X2"));
            }
            return sb.ToString();
        }

        private void RunWebSocket(Action<sourcetype, string> lineReceived)
        {
            using (ManualResetEvent closed = new ManualResetEvent(false))
            {
                _ws = new WebSocket(string.Format("ws://{0}:{1}/live.json?user={2}&pw={3}", Connection.Host, Connection.Port, Connection.User, Connection.Password));
                _ws.OnMessage += (s, e) => lineReceived(Source, e.Data);
                _ws.OnClose += (s, e) => closed.Set();
                _ws.Connect();
                if (_ws.ReadyState != WebSocketState.Open)
                {
                    throw new IOException("Keine Verbindung zu " + this);
                }
                Connected = true;
                closed.WaitOne();
            }
        }

        public void Close()
        {
            if (_client != null)
                _client.Close();
            if (_ws != null)
                _ws.Close();
        }

        /// <summary>
        /// One message of TetraControl: an SDS, a call, a status or a position; null for other
        /// types and for a call that ended before it began.
        /// </summary>
        public static DataTetra ParseTetraControl(string json)
        {
            JObject o = JObject.Parse(json);
            switch ((string)o["type"])
            {
                case "sds":
                    return DataTetra.Parse(o.ToObject<WSsds>());
                case "radio":
                    return DataTetra.Parse(o.ToObject<WScall>());
                case "status":
                    return DataTetra.Parse(o.ToObject<WSstatus>());
                case "pos":
                    return DataTetra.Parse(o.ToObject<WSpos>());
            }
            return null;
        }
    }
}
