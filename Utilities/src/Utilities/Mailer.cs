/*
 * Sends one e-mail per receiver over SMTP, built from a Demo.Mail. The constructor parses the
 * sender, stores the subject, body and receivers, and configures the SmtpClient: server, port,
 * optional credentials and SSL. Send then addresses the shared MailMessage to one receiver at a
 * time, substitutes the wildcards into body and subject, and sends it, stopping at the first
 * failure.
 */
using log4net;
using log4net.Config;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Mail;
using System.Text;
using Demo;

namespace Utilities {


    
	// ********************************************************
    /// <summary>
    /// EMail versenden.
    /// </summary>
	public class Mailer {
        
        // ********************************************************
        // member(s)
        // ********************************************************
        // 
		
		private readonly ILog logger;

		SmtpClient _smtpClient;
		MailMessage _message;
		List<string> _receivers = new List<string>();

		public Mailer(Demo.Mail m) {
			logger = LogManager.GetLogger(typeof (Mailer));
			XmlConfigurator.Configure();

            if(logger.IsDebugEnabled) {
                ObjectDumperManager.ObjectDumper.DumpObject(m, "Mail", true);
            }

			_message = new MailMessage();
			// Exceptions in this setup are logged and not rethrown, so the object still exists
			// with only the steps before the failure applied.
			try {
				// **********************************************
				// Zb: Name <adresse>
				// **********************************************
				// 
                if(m.From.Contains("<") && m.From.Contains(">")) {
                    // 'Name <addr>' splits into 'Name ' (trailing space kept) and 'addr'. A sender
                    // with nothing before '<' yields one entry, so x[1] throws and the catch below
                    // logs it.
                    string[] x = m.From.Split(new char[] { '<', '>' }, StringSplitOptions.RemoveEmptyEntries);
                    string name = x[0];
                    string mail = x[1];
                    _message.From = new MailAddress(mail, name);
                } else {
                    _message.From = new MailAddress(m.From);
                }

				_receivers.AddRange(m.To);

				_message.Subject = m.Subject;
				_message.Body = m.Content;
				_message.BodyEncoding = Encoding.UTF8;

				_smtpClient = new SmtpClient(m.SmtpServer);
				// Port 25 is used unless m.Port is positive.
				_smtpClient.Port = 25;
				if (m.Port > 0) {
					_smtpClient.Port = m.Port;
				}
				// ===============================================
				if (m.User != "") {
					// Credentials are set whenever User differs from the empty string, null
					// included. Otherwise the client keeps its default credential setting.
					_smtpClient.UseDefaultCredentials = false;
					NetworkCredential basicCredential = new NetworkCredential(m.User, m.Pass);
					_smtpClient.Credentials = basicCredential;
				}
				// ===============================================
				/* You must do this, otherwise it will not send email - System.Net.Mail.SmtpDeliveryMethod.Network */
				_smtpClient.DeliveryMethod = SmtpDeliveryMethod.Network;
                _smtpClient.EnableSsl = m.Ssl;
			} catch (Exception ex) {
				logger.Error(ex.Message);
				logger.Debug(ex.StackTrace);
			}
        } // Mailer()


        /// <summary>
        /// Senden
        /// </summary>
        /// <param name="wildCards">Dictionary, Keys are wildcards og the Body / subject. The values will be searched and replaced</param>
        /// <param name="resp">short description for the error</param>
        /// <returns>true, if the posted request was valid</returns>
        public bool Send(Dictionary<string, string> wildCards, out string resp) {
		    resp = "";

            foreach(var receiver in _receivers) {
			    // Cleared first so that each send goes to exactly one receiver instead of
			    // accumulating addresses.
			    _message.To.Clear();
			    _message.To.Add(receiver.CutBraces());

			    // **********************************************************************
			    // Klartexbeginn im Betreff & Inhalt'wildCard'im
			    // **********************************************************************
			    if (wildCards != null && wildCards.Count > 0) {
				    foreach (var s in wildCards) {
					    // Replacement rewrites the stored Body and Subject, so the placeholders
					    // are gone after the first receiver, and later receivers and later Send
					    // calls reuse the substituted text.
					    _message.Body = _message.Body.Replace(s.Key, s.Value);
				    }
				    foreach (var s in wildCards) {
					    _message.Subject = _message.Subject.Replace(s.Key, s.Value);
				    }
			    }

			    try {
				    _smtpClient.Send(_message);
				    logger.InfoFormat("Mail from {0} to {1} was sent", _message.From, _message.To);
			    } catch (Exception ex) {
				    logger.Error(ex.Message);
				    logger.Debug(ex.StackTrace);
				    resp = ex.Message;
				    // The first failed send returns its exception message; receivers before it
				    // have already been mailed.
				    return false;
			    }
            }
		    return true;
        } // Send()

    } // class Mailer
    // ********************************************************
}
