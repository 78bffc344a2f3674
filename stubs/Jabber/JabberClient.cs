// Stand-in for jabber-net's jabber.client.JabberClient: a small XMPP client (RFC 6120) over TCP.
// Connect() opens the stream on a worker thread (STARTTLS when the server offers it, SASL PLAIN,
// resource binding, session), raises OnAuthenticate when the client may send, and OnError when
// connecting, TLS or authentication fails. Message() sends a chat message, Close() ends the stream.
using System;
using System.IO;
using System.Linq;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using bedrock;

namespace jabber.client
{
    public class JabberClient
    {
        static readonly XNamespace NsStream = "http://etherx.jabber.org/streams";
        static readonly XNamespace NsTls = "urn:ietf:params:xml:ns:xmpp-tls";
        static readonly XNamespace NsSasl = "urn:ietf:params:xml:ns:xmpp-sasl";
        static readonly XNamespace NsBind = "urn:ietf:params:xml:ns:xmpp-bind";
        static readonly XNamespace NsSession = "urn:ietf:params:xml:ns:xmpp-session";
        static readonly XNamespace NsClient = "jabber:client";

        private readonly object _writeLock = new object();
        private TcpClient _tcp;
        private Stream _stream;
        private XmlReader _reader;
        private volatile bool _closing;
        private Thread _thread;

        /// <summary>
        /// The port is fixed at 5222 in this stub, while jabber-net's JabberClient has a settable
        /// Port property with 5222 as its default.
        /// </summary>
        private const int Port = 5222;
        /// <summary>
        /// The resource is fixed in this stub, while jabber-net's JabberClient exposes it as a
        /// settable Resource property.
        /// </summary>
        private const string Resource = "Jabber.Net";

        /// <summary>User name; a full address "name@domain" also gives the domain.</summary>
        public string User { get; set; }
        /// <summary>XMPP domain; also the host connected to.</summary>
        public string Server { get; set; }
        public string Password { get; set; }
        /// <summary>This client sends no presence.</summary>
        public bool AutoPresence { get; set; }
        /// <summary>This client asks for no roster.</summary>
        public bool AutoRoster { get; set; }
        /// <summary>Seconds before reconnecting after a lost connection; this client does not reconnect.</summary>
        public int AutoReconnect { get; set; }

        public event RemoteCertificateValidationCallback OnInvalidCertificate;
        public event ExceptionHandler OnError;
        public event ObjectHandler OnAuthenticate;

        /// <summary>Starts connecting; the result arrives as OnAuthenticate or OnError.</summary>
        public void Connect()
        {
            _closing = false;
            Thread t = new Thread(Run);
            _thread = t;
            t.IsBackground = true;
            t.Name = "JabberClient";
            t.Start();
        }

        /// <summary>Sends a chat message to the given address.</summary>
        public void Message(string to, string body)
        {
            XElement msg = new XElement(NsClient + "message",
                new XAttribute("to", to ?? ""),
                new XAttribute("type", "chat"),
                new XElement(NsClient + "body", body ?? ""));
            Write(Strip(msg));
        }

        /// <summary>Ends the stream and the connection, and waits until its reader has ended.</summary>
        public void Close()
        {
            _closing = true;
            try
            {
                if (_stream != null)
                    Write("</stream:stream>");
            }
            catch (Exception)
            {
            }
            TcpClient tcp = _tcp;
            _tcp = null;
            _stream = null;
            if (tcp != null)
                tcp.Close();
            // The reader of this connection ends before a new Connect() resets _closing.
            if (_thread != null && _thread != Thread.CurrentThread)
                _thread.Join();
        }

        private string LocalPart
        {
            get
            {
                string u = User ?? "";
                int at = u.IndexOf('@');
                return at >= 0 ? u.Substring(0, at) : u;
            }
        }

        private string Domain
        {
            get
            {
                string u = User ?? "";
                int at = u.IndexOf('@');
                return at >= 0 ? u.Substring(at + 1) : Server;
            }
        }

        private void Run()
        {
            try
            {
                _tcp = new TcpClient();
                _tcp.Connect(Server, Port);
                _stream = _tcp.GetStream();

                XElement features = OpenStream();
                if (features.Element(NsTls + "starttls") != null)
                {
                    Write("<starttls xmlns='urn:ietf:params:xml:ns:xmpp-tls'/>");
                    XElement answer = Next();
                    if (answer.Name != NsTls + "proceed")
                        throw new IOException("STARTTLS abgelehnt: " + answer.Name.LocalName);
                    SslStream ssl = new SslStream(_stream, false, ValidateCertificate);
                    ssl.AuthenticateAsClient(Domain);
                    _stream = ssl;
                    features = OpenStream();
                }

                // This stub tries only SASL PLAIN and fails when the server does not offer it,
                // while jabber-net's client also handles other mechanisms such as DIGEST-MD5.
                bool plain = false;
                XElement mechs = features.Element(NsSasl + "mechanisms");
                if (mechs != null)
                    foreach (XElement m in mechs.Elements(NsSasl + "mechanism"))
                        plain |= m.Value == "PLAIN";
                if (!plain)
                    throw new IOException("Server bietet keine Anmeldung mit PLAIN an.");

                string auth = Convert.ToBase64String(Encoding.UTF8.GetBytes("\0" + LocalPart + "\0" + (Password ?? "")));
                Write("<auth xmlns='urn:ietf:params:xml:ns:xmpp-sasl' mechanism='PLAIN'>" + auth + "</auth>");
                XElement result = Next();
                if (result.Name != NsSasl + "success")
                {
                    XElement reason = result.Elements().FirstOrDefault();
                    throw new System.Security.Authentication.AuthenticationException("Anmeldung fehlgeschlagen: " +
                        (reason != null ? reason.Name.LocalName : result.Name.LocalName));
                }

                features = OpenStream();
                if (features.Element(NsBind + "bind") != null)
                {
                    Write("<iq type='set' id='bind_1'><bind xmlns='urn:ietf:params:xml:ns:xmpp-bind'><resource>" +
                          SecurityElement(Resource) + "</resource></bind></iq>");
                    ExpectResult("bind_1");
                }
                if (features.Element(NsSession + "session") != null)
                {
                    Write("<iq type='set' id='sess_1'><session xmlns='urn:ietf:params:xml:ns:xmpp-session'/></iq>");
                    ExpectResult("sess_1");
                }

                if (OnAuthenticate != null)
                    OnAuthenticate(this);

                // Read on until the stream ends so the server's stanzas are taken off the socket.
                while (!_closing && Next() != null)
                {
                }
            }
            catch (Exception ex)
            {
                if (!_closing)
                {
                    _closing = true;
                    TcpClient tcp = _tcp;
                    if (tcp != null)
                        tcp.Close();
                    if (OnError != null)
                        OnError(this, ex);
                }
            }
        }

        private bool ValidateCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            if (errors == SslPolicyErrors.None)
                return true;
            RemoteCertificateValidationCallback cb = OnInvalidCertificate;
            return cb != null && cb(sender, certificate, chain, errors);
        }

        /// <summary>Sends the stream header and returns the server's stream features.</summary>
        private XElement OpenStream()
        {
            Write("<?xml version='1.0'?><stream:stream to='" + SecurityElement(Domain) +
                  "' xmlns='jabber:client' xmlns:stream='http://etherx.jabber.org/streams' version='1.0'>");
            XmlReaderSettings s = new XmlReaderSettings();
            s.DtdProcessing = DtdProcessing.Prohibit;
            s.IgnoreWhitespace = true;
            s.CloseInput = false;
            _reader = XmlReader.Create(_stream, s);
            _reader.MoveToContent();
            if (_reader.LocalName != "stream" || _reader.NamespaceURI != NsStream.NamespaceName)
                throw new IOException("Keine XMPP-Antwort vom Server.");
            XElement features = Next();
            if (features == null || features.Name != NsStream + "features")
                throw new IOException("Server sendet keine Stream-Features.");
            return features;
        }

        /// <summary>Reads the next top-level element; null when the stream ended. A stream error throws.</summary>
        private XElement Next()
        {
            while (_reader.Read())
            {
                if (_reader.NodeType == XmlNodeType.EndElement && _reader.Depth == 0)
                    return null;
                if (_reader.NodeType == XmlNodeType.Element && _reader.Depth == 1)
                {
                    XElement el = ReadElement();
                    if (el.Name == NsStream + "error")
                    {
                        XElement cond = el.Elements().FirstOrDefault();
                        throw new IOException("Stream-Fehler: " + (cond != null ? cond.Name.LocalName : "unbekannt"));
                    }
                    return el;
                }
            }
            return null;
        }

        /// <summary>
        /// Builds the element the reader stands on and stops at its end tag: reading further
        /// would wait for the server's next stanza.
        /// </summary>
        private XElement ReadElement()
        {
            XElement el = new XElement(XName.Get(_reader.LocalName, _reader.NamespaceURI));
            bool empty = _reader.IsEmptyElement;
            if (_reader.MoveToFirstAttribute())
            {
                do
                {
                    if (_reader.Prefix != "xmlns" && _reader.LocalName != "xmlns")
                        el.SetAttributeValue(XName.Get(_reader.LocalName, _reader.NamespaceURI), _reader.Value);
                } while (_reader.MoveToNextAttribute());
                _reader.MoveToElement();
            }
            if (empty)
                return el;
            while (_reader.Read())
            {
                switch (_reader.NodeType)
                {
                    case XmlNodeType.Element:
                        el.Add(ReadElement());
                        break;
                    case XmlNodeType.Text:
                    case XmlNodeType.CDATA:
                    case XmlNodeType.SignificantWhitespace:
                        el.Add(new XText(_reader.Value));
                        break;
                    case XmlNodeType.EndElement:
                        return el;
                }
            }
            throw new IOException("Verbindung beendet.");
        }

        private void ExpectResult(string id)
        {
            XElement el;
            while ((el = Next()) != null)
            {
                if (el.Name.LocalName == "iq" && (string)el.Attribute("id") == id)
                {
                    if ((string)el.Attribute("type") != "result")
                        throw new IOException("Anfrage " + id + " abgelehnt.");
                    return;
                }
            }
            throw new IOException("Verbindung beendet.");
        }

        private void Write(string xml)
        {
            lock (_writeLock)
            {
                Stream st = _stream;
                if (st == null)
                    throw new InvalidOperationException("Nicht verbunden.");
                byte[] data = Encoding.UTF8.GetBytes(xml);
                st.Write(data, 0, data.Length);
                st.Flush();
            }
        }

        /// <summary>Element text without the jabber:client namespace declaration, which the stream already sets.</summary>
        private static string Strip(XElement el)
        {
            return el.ToString(SaveOptions.DisableFormatting).Replace(" xmlns=\"jabber:client\"", "");
        }

        private static string SecurityElement(string s)
        {
            return System.Security.SecurityElement.Escape(s ?? "");
        }
    }
}
