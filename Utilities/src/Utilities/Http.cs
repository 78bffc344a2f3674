/*
 * Sends HTTP POST requests with a form-encoded or JSON body, and GET requests carrying an apikey
 * query value, returning the trimmed response text. HttpPost reports the status through an out
 * parameter and returns the body of error responses too, so callers can read a server's error
 * text. It returns null when no response arrived at all.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using log4net;

namespace Utilities
{
    public static class Http
    {
        private const string USER_AGENT = "Radio Operator";

        public static string HttpPost(string uri, string parameters, out HttpStatusCode code)
        {
            // Passes json=false, so the body is sent form-encoded as ASCII.
            return HttpPost(uri, parameters, out code, false);
        }

        public static string HttpPost(string uri, string parameters, out HttpStatusCode code, bool json)
        {
            var logger = LogManager.GetLogger(typeof(Http));
            // Stays Unused only when no response arrives at all, which goes with the null return
            // at the end.
            code = HttpStatusCode.Unused;
                        
            var req = (HttpWebRequest)WebRequest.Create(uri);
            req.Method = "POST";
            req.ContentType = "application/x-www-form-urlencoded";
            req.UserAgent = USER_AGENT;
            if (json)
            {
                // Replaces the form content type set above, so JSON bodies are sent as UTF-8 JSON.
                req.ContentType = "application/json; charset=utf-8";
                req.Accept = "application/json";
            }
            byte[] bytes;
            if (json)
            {
                bytes = Encoding.UTF8.GetBytes(parameters); 
            }
            else
            {
                // Encoding.ASCII turns any non-ASCII character into '?', so form parameters must
                // already be ASCII, for example URL-encoded.
                bytes = Encoding.ASCII.GetBytes(parameters);
            }
            Stream reqStream = null;
            try
            {
                // HttpWebRequest needs the length before the request stream is opened.
                req.ContentLength = bytes.Length;
                reqStream = req.GetRequestStream();

                reqStream.Write(bytes, 0, bytes.Length);
            }
            catch (WebException ex)
            {
                // A failed write is only logged, and execution still continues to the response
                // step below.
                logger.ErrorFormat("WebException in HttpPost: {0}", ex.Message);
            }
            finally
            {
                if (reqStream != null)
                {
                    // Closing the request stream finishes the body before GetResponse is called.
                    reqStream.Close();
                }
            }

            try
            {
                using (var response = req.GetResponse())
                {
                    if (response == null)
                    {
                        code = HttpStatusCode.NotFound;
                    }
                    else
                    {
                        code = ((HttpWebResponse)response).StatusCode;
                    }

                    using (var sr = new StreamReader(response.GetResponseStream()))
                        return sr.ReadToEnd().Trim();
                }
            }
            catch (WebException ex)
            {
                // A 4xx or 5xx status arrives as a WebException that carries the response, so its
                // status and body are returned as on success. Failures with no response, such as a
                // timeout, fall through to the null return.
                if (ex.Response != null)
                {
                    code = ((HttpWebResponse)ex.Response).StatusCode;

                    using (ex.Response)
                    using (var sr = new StreamReader(ex.Response.GetResponseStream()))
                        return sr.ReadToEnd().Trim();
                }
            }
            return null;
        }

        public static string HttpGet(string uri, string p)
        {
            // The value is appended exactly as given, so the uri must not already contain a query
            // string.
            uri += string.Format("?apikey={0}", p);
            WebRequest req = WebRequest.Create(new Uri(uri));
            System.Net.WebResponse resp = null;
            try
            {
                resp = req.GetResponse();
            }
            catch (Exception ex)
            {
                // Any failure returns the string "invalid", and an attached error response is
                // closed so its connection is freed.
                if (ex is WebException && ((WebException)ex).Response != null)
                    ((WebException)ex).Response.Close();
                return "invalid";
            }
            using (resp)
            using (var sr = new System.IO.StreamReader(resp.GetResponseStream()))
                return sr.ReadToEnd().Trim();
        }
    }
}
