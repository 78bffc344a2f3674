/*
 * Sends a templated chat message to each configured receiver over XMPP, connecting once per
 * receiver. Send puts the current recipient and expanded message into shared fields, connects, and
 * blocks on a ManualResetEvent until either the authentication handler has sent the message or the
 * error handler has recorded a failure; both handlers set the event. The _error field carries a
 * failure from the handler back to Send.
 */
using System;
using System.Collections.Generic;
using jabber.connection;
using jabber.client;
using bedrock;
using Demo;
using System.Threading;

namespace Utilities
{
    public class XmppClient
    {
        private readonly log4net.ILog logger;

        private List<string> _receivers = new List<string>();
        string _template;
        string _to;
        string _message;


        private JabberClient j;

        public XmppClient(Xmpp x)
        {
            j = new JabberClient();
            j.User = x.From;
            j.Server = x.Server;
            j.Password = x.Password;
            j.AutoPresence = false;
            j.AutoRoster = false;
            j.AutoReconnect = 30;
            // A server certificate is accepted only when it has no SSL policy errors.
            j.OnInvalidCertificate += new System.Net.Security.RemoteCertificateValidationCallback(j_OnInvalidCertificate);
            j.OnError += new ExceptionHandler(j_OnError);
            j.OnAuthenticate += new ObjectHandler(j_OnAuthenticate);
            _template = x.Message;
            _receivers = x.To;
        }

        public bool Send(Dictionary<string, string> wildCards, out string resp)
        {
            // Cleared up front so an error from an earlier Send does not fail this one.
            _error = "";
            resp = "";

            foreach (var receiver in _receivers)
            {
                // The message is rebuilt from the template for each receiver, so every receiver
                // gets the same expansion.
                _message = _template;
                if (wildCards != null && wildCards.Count > 0)
                {
                    foreach (var pair in wildCards)
                    {
                        _message = _message.Replace(pair.Key, pair.Value);
                    }
                }

                 // j_OnAuthenticate reads _to and _message, so both must be set before
                 // Connect.
                 _to = receiver;

                // Resetting ensures WaitOne waits for this connection's handler rather than a Set
                // left over from the previous receiver.
                done.Reset();
                  j.Connect();
                  // There is no timeout, so Send blocks until one of the two handlers fires.
                  done.WaitOne();
                  j.Close();

                  if (!string.IsNullOrEmpty(_error))
                  {
                      resp =  _error;
                      // Stops at the first failing receiver; earlier receivers have already been
                      // messaged.
                      return false;
                  }
            }
            return true;
        }

        private static bool j_OnInvalidCertificate(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
        }


        void j_OnAuthenticate(object sender)
        {
            JabberClient jc = (JabberClient)sender;
            jc.Message(_to, _message);
            // Set only after Message returns, so Close in Send runs after the message has been
            // handed to the client.
            done.Set();
        }

        /// <summary>
        /// Shared by every Send call and both handlers.
        /// </summary>
        ManualResetEvent done = new ManualResetEvent(false);
        string _error = "";

 

        void j_OnError(object sender, Exception ex)
        {
            _error = "Fehler: " + ex.ToString();
            done.Set();
        }

    }
}
