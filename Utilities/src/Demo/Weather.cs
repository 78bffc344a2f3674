using System;

namespace Demo {
    // ********************************************************
    // Unwetterwarnungen (PageWetter), gespeichert in data.db4o.
    // ********************************************************

    /// <summary>
    /// Warnstufen; ein Bit je Wert von note-grade der Wetterwarnungen (WeatherWarning.Grade),
    /// mehrere können gewählt sein.
    /// </summary>
    [Flags]
    public enum WarningStufe {
        Keine = 0,
        Wetterwarnung = 1,
        MarkantesWetter = 2,
        Unwetter = 4,
        ExtremesUnwetter = 8,
    }

    /// <summary>
    /// Empfänger der Warnungen der Stufen in Grade, per Mail und/oder SMS.
    /// </summary>
    public class PersonWeather {
        public string Name { get; set; }
        public string Mail { get; set; }
        public bool SendMail { get; set; }
        public string MobileNr { get; set; }
        public bool SendSMS { get; set; }
        public WarningStufe Grade { get; set; }
    }

    /// <summary>
    /// Absender der Warnungen per Mail.
    /// </summary>
    public class GeneralMail {
        public string From { get; set; }
        public string SmtpServer { get; set; }
        public int Port { get; set; }
        public string User { get; set; }
        public string Pass { get; set; }
        public bool Ssl { get; set; }
    }

    /// <summary>
    /// Zugang zum SMS-Gateway für die Warnungen.
    /// </summary>
    public class GeneralSMS {
        public string provider { get; set; }
        public string subprovider { get; set; }
        public string type { get; set; }
        public string username { get; set; }
        public string password { get; set; }
        public string key { get; set; }
        public string from { get; set; }
        public string Sender { get; set; }
        public bool noReload { get; set; }
        public Proxy ProxySettings { get; set; }
    }
} // namespace Demo
