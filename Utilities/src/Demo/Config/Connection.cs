namespace Demo.Config {
    /// <summary>
    /// Eine Quelle (Programm, das Telegramme liefert); die Liste steht in connections.xml
    /// (XmlSerializer).
    /// </summary>
    public class Connection {
        public string Type { get; set; }
        public string Host { get; set; }
        public int Port { get; set; }
        public string Password { get; set; }
        public string User { get; set; }
        public bool Active { get; set; }
    }
}
