using System;
using System.Globalization;

namespace Operator
{
    /// <summary>
    /// Eine Position in Grad; als Text "Breite, Länge" mit deutschem Dezimalkomma, z.B.
    /// "49,45, 11,07" (so liefert sie Helper.TetraLIP.Parse).
    /// </summary>
    public class GpsCoordinate
    {
        private static readonly CultureInfo German = new CultureInfo("de-DE");

        public double Latitude { get; set; }
        public double Longitude { get; set; }

        public GpsCoordinate()
        {
        }

        public GpsCoordinate(double lat, double lon)
        {
            Latitude = lat;
            Longitude = lon;
        }

        /// <summary>
        /// Null for null and for text that is not "lat, lon" with decimal commas.
        /// </summary>
        public static GpsCoordinate Parse(string s)
        {
            if (s == null)
                return null;
            string[] parts = s.Split(new string[] { ", " }, StringSplitOptions.None);
            double lat, lon;
            if (parts.Length != 2
                || !double.TryParse(parts[0].Trim(), NumberStyles.Float, German, out lat)
                || !double.TryParse(parts[1].Trim(), NumberStyles.Float, German, out lon))
                return null;
            return new GpsCoordinate(lat, lon);
        }

        public override string ToString()
        {
            return Latitude.ToString(German) + ", " + Longitude.ToString(German);
        }
    }
}
