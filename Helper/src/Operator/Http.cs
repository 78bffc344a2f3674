using System;
using System.IO;
using System.Net;
using System.Text;
using log4net;

namespace Operator
{
    /// <summary>
    /// HTTP calls of the weather service and the web portal.
    /// </summary>
    public static class Http
    {
        /// <summary>
        /// The trimmed body, or null when the request fails or the server answers with an error.
        /// </summary>
        public static string HttpGet(string url)
        {
            try
            {
                using (WebResponse resp = WebRequest.Create(url).GetResponse())
                using (StreamReader sr = new StreamReader(resp.GetResponseStream()))
                {
                    return sr.ReadToEnd().Trim();
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(typeof(Http)).ErrorFormat("HttpGet {0}: {1}", url, ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Asks the portal at url for login.xml with the user's credentials: OK, Unauthorized,
        /// Forbidden..., or Unused when no answer came.
        /// </summary>
        public static HttpStatusCode CheckLogin(string url, string user, string pass)
        {
            if (!url.EndsWith("/"))
            {
                url += "/";
            }
            return Send("GET", url + "login.xml", new NetworkCredential(user, pass));
        }

        public static HttpStatusCode HttpDelete(string url, NetworkCredential credential)
        {
            return Send("DELETE", url, credential);
        }

        /// <summary>
        /// The credentials go with the first request (Basic), not only after a challenge.
        /// </summary>
        private static HttpStatusCode Send(string method, string url, NetworkCredential credential)
        {
            try
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
                req.Method = method;
                req.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(
                    Encoding.UTF8.GetBytes(credential.UserName + ":" + credential.Password));
                using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
                {
                    return resp.StatusCode;
                }
            }
            catch (WebException ex)
            {
                if (ex.Response != null)
                {
                    return ((HttpWebResponse)ex.Response).StatusCode;
                }
                LogManager.GetLogger(typeof(Http)).ErrorFormat("{0} {1}: {2}", method, url, ex.Message);
                return HttpStatusCode.Unused;
            }
        }
    }
}
