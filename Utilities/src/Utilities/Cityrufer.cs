/*
 * Sends a text page to each receiver of a Demo.Cityruf by posting a form-encoded request to a
 * fixed HTTP gateway. The constructor stores the message and the receiver list. For each receiver,
 * Send substitutes the wildcards into the message, posts it and checks the reply text. An
 * unreachable server or an error reply ends the loop with false, after earlier receivers have
 * already been paged.
 */
using log4net;
using log4net.Config;
using System.Collections.Generic;
using System.Net;
using System.Web;

namespace Utilities {
    
    // ********************************************************
    class Cityrufer {
       
        // ****************************************************
        // member(s)
        // ****************************************************
        // 
        private readonly ILog logger;

        private string _message;
		List<string> _receivers = new List<string>();
		
        // ****************************************************
        // *C'tor*
        // ****************************************************
        // 
        public Cityrufer(Demo.Cityruf c) {
			logger = LogManager.GetLogger(typeof(Cityrufer));
			// Runs the log4net XML configuration each time an instance is constructed.
			XmlConfigurator.Configure();
			if(logger.IsDebugEnabled) {
                ObjectDumperManager.ObjectDumper.DumpObject(c, "Cityruf", true);
			}
            _message = c.Message;
            // Replaces the empty list from the field initializer with c.To, which must not be null
            // because Send iterates over it.
            _receivers = c.To;
		} // Cityrufer()
    

        /// <summary>
        /// Sendet den PageMessage
        /// Ersetzung der 'wildCards' im Nachrichtentext
        /// </summary>
        /// <param name="wildCards"></param>
        /// <returns>true, if the posted request was valid</returns>
        public bool Send(Dictionary<string, string> wildCards, out string resp) {
            // Rebuilt for each receiver. remLentext is 80 minus the length of the substituted,
            // unencoded message, so a 50-character message sends 30 and a message over 80
            // characters sends a negative number.
            string httpPostData;
            HttpStatusCode httpResult = HttpStatusCode.Unused;

            resp = "";
            foreach(var receiver in _receivers) {
                // **########################################################################
                // Klartexbeginn im Nachrichtenrumpf '{RIC}' wildCards
                // **########################################################################
                string message = _message;
                if (wildCards != null && wildCards.Count > 0) {
                    foreach(var pair in wildCards) {
                        // Keys are replaced in dictionary order, so text inserted by one value can
                        // be matched by a later key.
                        message = message.Replace(pair.Key, pair.Value);
                    }
                }

                // **########################################################################
                // HTTP POST request aufbauen & Senden
                // **########################################################################
                httpPostData = string.Format("number={0}&service=1&class=4&language=de&action=SendMessage&message={1}&remLentext={2}",
                    receiver,
                    HttpUtility.UrlEncode(message),
                    (80 - message.Length).ToString()
                    );


                // **########################################################################
                // **http-POST request absenden
                // **########################################################################
                resp = Http.HttpPost("http://inetgateway.emessage.de/cgi-bin/funkruf2.cgi", httpPostData, out httpResult);

                // **########################################################################
                // Antwort vom Server überprüfen
                // **########################################################################
                if (resp == null) {
                    resp = "Server nicht erreichbar.";
                    return false;
                }
                // Any reply containing the word Fehler counts as a failure, and resp keeps the
                // full reply for the caller.
                if(resp.Contains("Fehler")) {
                    return false;
                }
                // Cleared after each successful post, so a true result comes back with an empty
                // resp, also when there are no receivers.
                resp = "";
            }
            return true;
        } // Send()
    } // class Cityrufer
    // ********************************************************
}
