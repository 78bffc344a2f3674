using System.Collections.Generic;

namespace Demo {
    // ********************************************************
    // Einstellungen der Aktionen (RuleAction.Settings), gespeichert in data.db4o.
    // ********************************************************

    /// <summary>
    /// SMS über ein Gateway; to sind die Nummern der Empfänger.
    /// </summary>
    public class SMS {
        public string provider { get; set; }
        public string subprovider { get; set; }
        public string type { get; set; }
        public string username { get; set; }
        public string password { get; set; }
        public string key { get; set; }
        public string from { get; set; }
        public string Sender { get; set; }
        public List<string> to { get; set; }
        public string text { get; set; }
        public bool noReload { get; set; }
        public Proxy ProxySettings { get; set; }
        public bool IsExpressAlarm { get; set; }
    }

    /// <summary>
    /// E-Mail (Utilities.Mailer); Port 0 heißt 25.
    /// </summary>
    public class Mail {
        public string From { get; set; }
        public List<string> To { get; set; }
        public string Subject { get; set; }
        public string Content { get; set; }
        public string SmtpServer { get; set; }
        public int Port { get; set; }
        public string User { get; set; }
        public string Pass { get; set; }
        public bool Ssl { get; set; }
        public bool IsExpressAlarm { get; set; }
    }

    /// <summary>
    /// Aufnahme (Utilities.Mp3Recorder); Duration in ms.
    /// </summary>
    public class Rec {
        public string DeviceName { get; set; }
        public string Line { get; set; }
        public string TargetDir { get; set; }
        public int Samplerate { get; set; }
        public int Bitrate { get; set; }
        public int Volume { get; set; }
        public string FileNameFormat { get; set; }
        public int Duration { get; set; }
    }

    /// <summary>
    /// Druck (Utilities.Printer); LogoBase64 ist ein Bild als Base64, leer für keines.
    /// </summary>
    public class Print {
        public string Head { get; set; }
        public string Body { get; set; }
        public string LogoBase64 { get; set; }
        public string PrinterName { get; set; }
    }

    /// <summary>
    /// Cityruf-Pager (Utilities.Cityrufer); To sind die Pager-Nummern.
    /// </summary>
    public class Cityruf {
        public string Message { get; set; }
        public List<string> To { get; set; }
    }

    /// <summary>
    /// XMPP-Nachricht (Utilities.XmppClient); To sind die Jabber-IDs.
    /// </summary>
    public class Xmpp {
        public string From { get; set; }
        public string Server { get; set; }
        public string Password { get; set; }
        public string Message { get; set; }
        public List<string> To { get; set; }
    }

    /// <summary>
    /// Windows Phone Toasty (Utilities.ToastySender); Keys sind die Geräte-IDs.
    /// </summary>
    public class Toasty {
        public List<string> Keys { get; set; }
        public string Title { get; set; }
        public string Text { get; set; }
        public string Sender { get; set; }
    }

    /// <summary>
    /// Cleware-Relais (Utilities.ClewareRelais).
    /// </summary>
    public class Cleware {
        public List<ClewareProduct> Products { get; set; }
    }

    /// <summary>
    /// Ein Cleware-USB-Gerät und die Nummern der Relais, die geschaltet werden.
    /// </summary>
    public class ClewareProduct {
        public int Id { get; set; }
        public List<int> RelaisToSwitch { get; set; }
    }

    /// <summary>
    /// Ein Key für Prowl und die Push-Dienste; nur aktive werden benutzt.
    /// </summary>
    public class AppKey {
        public string Key { get; set; }
        public bool Active { get; set; }
    }

    /// <summary>
    /// Proxy der SMS- und Push-Aktionen.
    /// </summary>
    public class Proxy {
    }

    /// <summary>
    /// Einstellungen der Aktion "Twitter".
    /// </summary>
    public class Twitter {
        public string ConsumerKey { get; set; }
        public string ConsumerSecret { get; set; }
        public string AccessToken { get; set; }
        public string AccessTokenSecret { get; set; }
        /// <summary>
        /// Text des Status, mit Platzhaltern.
        /// </summary>
        public string Message { get; set; }
    }

    /// <summary>
    /// Einstellungen der Aktion "Hue".
    /// </summary>
    public class Hue {
        /// <summary>
        /// Adresse der Hue Bridge (IP oder Name).
        /// </summary>
        public string Bridge { get; set; }
        /// <summary>
        /// Benutzername, den die Bridge vergeben hat.
        /// </summary>
        public string User { get; set; }
        /// <summary>
        /// Nummern der Lampen, die geschaltet werden.
        /// </summary>
        public List<int> Lights { get; set; }
        /// <summary>
        /// true: einschalten, false: ausschalten.
        /// </summary>
        public bool On { get; set; }
    }

    /// <summary>
    /// Einstellungen der Aktion "In Datei schreiben".
    /// </summary>
    public class FileWriterSettings {
        /// <summary>
        /// Zieldatei, mit Platzhaltern.
        /// </summary>
        public string FileName { get; set; }
        /// <summary>
        /// Geschriebener Text, mit Platzhaltern.
        /// </summary>
        public string Text { get; set; }
        /// <summary>
        /// true: anhängen, false: Datei überschreiben.
        /// </summary>
        public bool Append { get; set; }
    }
} // namespace Demo
