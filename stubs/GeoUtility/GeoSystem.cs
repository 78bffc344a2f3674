// Stands in for the outside coordinate library GeoUtility: a geographic WGS84 coordinate and its
// explicit conversion to UTM (transverse Mercator on the WGS84 ellipsoid, scale 0.9996 on the zone's
// central meridian, 500 000 m false easting, 10 000 000 m false northing south of the equator).
using System;
using System.Globalization;

namespace GeoUtility.GeoSystem
{
    /// <summary>Geographic coordinate in degrees on WGS84; longitude first.</summary>
    public class Geographic
    {
        private readonly double longitude;
        private readonly double latitude;

        public Geographic(double lon, double lat)
        {
            this.longitude = lon;
            this.latitude = lat;
        }

        /// <summary>UTM coordinate of the point; outside the UTM range (80° S to 84° N) it throws.</summary>
        public static explicit operator UTM(Geographic geo)
        {
            double lat = geo.latitude, lon = geo.longitude;
            if (lat < -80 || lat > 84 || lon < -180 || lon > 180)
                throw new ArgumentOutOfRangeException("geo", "Position outside the UTM range");

            const string bands = "CDEFGHJKLMNPQRSTUVWX";
            string band = bands[Math.Min((int)Math.Floor((lat + 80) / 8), bands.Length - 1)].ToString();
            int zone = Math.Min((int)Math.Floor((lon + 180) / 6) + 1, 60);
            // the grid's exceptions: zone 32V is widened over south-west Norway, Svalbard (band X) has 31, 33, 35, 37
            if (band == "V" && zone == 31 && lon >= 3)
                zone = 32;
            else if (band == "X" && zone >= 32 && zone <= 36)
                zone = lon < 9 ? 31 : lon < 21 ? 33 : lon < 33 ? 35 : 37;

            const double a = 6378137.0, f = 1 / 298.257223563, k0 = 0.9996;
            double e2 = f * (2 - f), e4 = e2 * e2, e6 = e4 * e2, ep2 = e2 / (1 - e2);
            double phi = lat * Math.PI / 180;
            double dLambda = (lon - (zone * 6 - 183)) * Math.PI / 180;
            double sin = Math.Sin(phi), cos = Math.Cos(phi), tan = Math.Tan(phi);
            double n = a / Math.Sqrt(1 - e2 * sin * sin);
            double t = tan * tan, c = ep2 * cos * cos, A = cos * dLambda;
            // meridian arc from the equator
            double m = a * ((1 - e2 / 4 - 3 * e4 / 64 - 5 * e6 / 256) * phi
                - (3 * e2 / 8 + 3 * e4 / 32 + 45 * e6 / 1024) * Math.Sin(2 * phi)
                + (15 * e4 / 256 + 45 * e6 / 1024) * Math.Sin(4 * phi)
                - (35 * e6 / 3072) * Math.Sin(6 * phi));
            double east = 500000 + k0 * n * (A + (1 - t + c) * Math.Pow(A, 3) / 6
                + (5 - 18 * t + t * t + 72 * c - 58 * ep2) * Math.Pow(A, 5) / 120);
            double north = k0 * (m + n * tan * (A * A / 2 + (5 - t + 9 * c + 4 * c * c) * Math.Pow(A, 4) / 24
                + (61 - 58 * t + t * t + 600 * c - 330 * ep2) * Math.Pow(A, 6) / 720));
            if (lat < 0)
                north += 10000000;
            return new UTM(zone, band, east, north);
        }
    }

    /// <summary>UTM coordinate: zone, latitude band letter, easting and northing in metres.</summary>
    public class UTM
    {
        private readonly double east;
        private readonly double north;

        internal UTM(int zone, string band, double east, double north)
        {
            this.Zone = zone;
            this.Band = band;
            this.east = east;
            this.north = north;
        }

        public int Zone { get; private set; }
        public string Band { get; private set; }

        /// <summary>Easting in whole metres.</summary>
        public string EastString
        {
            get { return Math.Round(this.east).ToString("0", CultureInfo.InvariantCulture); }
        }

        /// <summary>Northing in whole metres.</summary>
        public string NorthString
        {
            get { return Math.Round(this.north).ToString("0", CultureInfo.InvariantCulture); }
        }
    }
}
