/*
 * Sends a form-encoded POST and returns the trimmed response body, or null when no response object
 * is returned. Failures while sending and while reading are logged with message and stack trace.
 * They are rethrown as plain exceptions numbered (1) and (2), so the text shows which phase
 * failed.
 */
using System;
using System.Text;
using System.Net;

namespace CalnoTia
{
    public static class Http
    {
        // HTTP POST to server
        public static String HttpPost(string uri, string parameters)
        {
            log4net.ILog _logger = Globals.GetLogger();
            WebRequest webRequest = WebRequest.Create(uri);

            webRequest.ContentType = "application/x-www-form-urlencoded";
            webRequest.Method = "POST";
            // ASCII turns non-ASCII characters into '?', so parameters must already be
            // URL-encoded.
            byte[] bytes = Encoding.ASCII.GetBytes(parameters);
            System.IO.Stream os = null;
            try
            {
                // Must be set before GetRequestStream opens the body.
                webRequest.ContentLength = bytes.Length;
                os = webRequest.GetRequestStream();
                os.Write(bytes, 0, bytes.Length);
            }
            catch (WebException ex1)
            {
                _logger.ErrorFormat("Excption in HttpPost #1: {0}", ex1.Message);
                _logger.DebugFormat("StackTrace: {0}", ex1.StackTrace);
                // Callers get only this text; the WebException details remain in the log.
                throw new Exception("Fehlerhafte Verbindung (1).");
            }
            finally
            {
                // Runs whether or not writing succeeded.
                if (os != null)
                {
                    os.Close();
                }
            }
            try
            {
                // An HTTP error status raises a WebException here, which is handled by the second
                // catch.
                WebResponse webResponse = webRequest.GetResponse();
                if (webResponse == null)
                {
                    _logger.Debug("WebResponse is null");
                    return null;
                }

                using (webResponse)
                using (System.IO.StreamReader sr = new System.IO.StreamReader(webResponse.GetResponseStream()))
                    return sr.ReadToEnd().Trim();
            }
            catch (WebException ex2)
            {
                _logger.ErrorFormat("Excption in HttpPost #2: {0}", ex2.Message);
                _logger.DebugFormat("StackTrace: {0}", ex2.StackTrace);
                throw new Exception("Fehlerhafte Verbindung (2).");
            }
        }
    }
}
