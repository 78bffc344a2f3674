/*
 * Posts a notification to a web endpoint once per configured key, after replacing placeholder
 * tokens in the title and text. The constructor loads log4net configuration and, at debug level,
 * dumps the settings object. Push builds form fields from the stored settings and uploads them
 * with a fresh WebClient for each key.
 */
using System;
using System.Collections.Generic;
using Demo;
using System.Collections.Specialized;
using System.Net;

namespace Utilities
{
  public  class ToastySender
    {
        private readonly log4net.ILog logger;
        private Toasty _toasty;

        public ToastySender(Toasty t)
        {
            logger = log4net.LogManager.GetLogger(typeof(ToastySender));
            log4net.Config.XmlConfigurator.Configure();

            if (logger.IsDebugEnabled)
            {
                ObjectDumperManager.ObjectDumper.DumpObject(t, "Toasty", true);
            }

            _toasty = t;
        }


        public bool Push(Dictionary<string, string> wildCards)
        {

            foreach (var key in _toasty.Keys)
            {
                var url = "http://api.supertoasty.com/notify/" + key;
                // Title and text restart from the stored templates for every key, so replacements
                // never build on the previous key's result.
                string title = _toasty.Title, text = _toasty.Text;

                if (wildCards != null && wildCards.Count > 0)
                {
                    if (logger.IsDebugEnabled)
                    {
                        ObjectDumperManager.ObjectDumper.DumpObject(wildCards, "wildCards", true);
                    }

                    // Replacements run in dictionary order, so a value containing another token
                    // can be replaced again; with %A mapped to %B and %B to x, %A can end up as x.
                    foreach (var pair in wildCards)
                    {
                        text = text.Replace(pair.Key, pair.Value);
                    }

                    foreach (var pair in wildCards)
                    {
                        title = title.Replace(pair.Key, pair.Value);
                    }
                }

                var parameters = new NameValueCollection();
                parameters["title"] = title;
                parameters["sender"] = _toasty.Sender;
                parameters["text"] = text;

                using (WebClient client = new WebClient())
                {
                     try
                    {
                        client.UploadValues(url, "POST", parameters);
                    }
                    catch (Exception)
                    {
                        // The first failed upload ends Push with false; keys already sent stay
                        // sent and later keys are skipped.
                        return false;
                    }
                }
            }

            // Also reached when there are no keys, so an empty key list counts as success.
            return true;
        }
    }
}
