/*
 * Builds an XML telegram from one list item and posts it to the web portal on a thread-pool
 * thread. Send collects the column texts and the portal settings on the calling thread. It then
 * hands only strings and the encoded body to Post, which reports success or failure only through
 * the log.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using log4net;

namespace Operator
{
    /// <summary>
    /// Sendet Einträge einer Liste an das Web-Portal (Web/Url mit Web/User und Web/Password):
    /// POST Url/telegrams.xml mit dem Listennamen und den Texten der Spalten.
    /// </summary>
    public class WebSender
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof(WebSender));
        private readonly string _listName;

        public WebSender(string listName)
        {
            _listName = listName;
        }

        /// <summary>
        /// Sends in the background; a failure is only logged. The icon and hidden columns are not
        /// sent.
        /// </summary>
        public void Send(ref ListViewItem lvi)
        {
            XElement telegram = new XElement("telegram", new XAttribute("list", _listName));
            ListView lv = lvi.ListView;
            // Starts at column 1, so column 0 is never sent; stops at the first header ending in
            // "_hidden", so later columns are dropped too; an item outside any list sends only the
            // list attribute.
            for (int i = 1; lv != null && i < lv.Columns.Count && i < lvi.SubItems.Count && !lv.Columns[i].Text.EndsWith("_hidden"); i++)
            {
                telegram.Add(new XElement("field", new XAttribute("name", lv.Columns[i].Text), lvi.SubItems[i].Text));
            }
            string url = Globals.Config.Settings["Web"]["Url"].Value.TrimEnd('/') + "/telegrams.xml";
            string user = Globals.Config.Settings["Web"]["User"].Value;
            string pass = new Encryption().decryptPassword(Globals.Config.Settings["Web"]["Password"].Value);
            byte[] body = Encoding.UTF8.GetBytes(telegram.ToString());
            // The settings are read before queueing, so a change after Send returns does not
            // affect this post.
            ThreadPool.QueueUserWorkItem(delegate { Post(url, user, pass, body); });
        }

        private static void Post(string url, string user, string pass, byte[] body)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "POST";
                request.ContentType = "application/xml; charset=utf-8";
                request.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(user + ":" + pass));
                using (Stream s = request.GetRequestStream())
                {
                    s.Write(body, 0, body.Length);
                }
                // GetResponse throws a WebException for 4xx and 5xx statuses, so those reach the
                // catch; only successful statuses are logged at debug level.
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    logger.DebugFormat("WebSender: {0} {1}", url, response.StatusCode);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("WebSender: {0} {1}", url, ex.Message);
            }
        }
    }
}
