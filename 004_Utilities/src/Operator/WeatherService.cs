using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Drawing;

namespace Operator
{
    public static class WeatherService
    {
        public static IEnumerable<WeatherWarning> GetWarnings( string kfz )
        {
            string url = string.Format("http://web.weather-warnings.example/weather_warnings/{0}.xml", kfz );
            string rdata = Http.HttpGet(url);

            // Returns null rather than an empty sequence both when the request yields null and
            // when the service answers with its empty-array document; the string must match
            // exactly, including the single newline.
            if( rdata == null || rdata == "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<nil-classes type=\"array\"/>" ) return null;

            var doc = XDocument.Parse(rdata);

            // The query is deferred: parsing of elements, dates and grade runs only when the
            // caller enumerates, so format errors surface there, and each enumeration builds new
            // WeatherWarning objects.
            IEnumerable<WeatherWarning> warnings = from warning in doc.Descendants("weather-warning")
                                                    select new WeatherWarning()
                                                    {
                                                        // Each child element is required; a missing one
                                                        // makes Element return null and the Value access
                                                        // throws.
                                                        Region = warning.Element("report-region").Value,
                                                        Warnung = warning.Element("note-text").Value,
                                                        WarnungTitle = warning.Element("note-title").Value,
                                                        DateFrom = DateTime.Parse( warning.Element("note-date-from").Value ),
                                                        DateFor = DateTime.Parse(warning.Element("note-date-to").Value),
                                                        ChartUrl = warning.Element("report-timeline-url").Value,
                                                        Grade = Convert.ToInt32( warning.Element("note-grade").Value ),
                                                        CreatedAt = DateTime.Parse( warning.Element("report-created-at").Value )

                                                    };
            return warnings;

         }
    }

    public class WeatherWarning
    {
        public string Region { get; set; }

        public string Warnung { get; set; }

        public string WarnungTitle { get; set; }

        public DateTime DateFrom { get; set; }

        public DateTime DateFor { get; set; }

        public string ChartUrl { get; set; }

        /// <summary>
        /// GetWarnings never sets this; it stays the default Color.
        /// </summary>
        public Color WarnColor { get; set; }

        public int Grade { get; set; }

        public DateTime CreatedAt { get; set; }
    }

}
