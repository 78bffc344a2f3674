using System;
using System.Globalization;

namespace Helper
{
    /// <summary>
    /// Tetra LIP (Location Information Protocol) position decoding.
    /// </summary>
    public static class TetraLIP
    {
        /// <summary>
        /// Reads a LIP short location report given in hex (optionally led by the SDS protocol
        /// identifier 0A): 2 bits PDU type 0, 2 bits time elapsed, 25 bits longitude and 24 bits
        /// latitude, both two's complement in units of 360/2^25 and 180/2^24 degrees. Returns
        /// "lat, lon" with German decimal commas as GpsCoordinate.Parse reads it, e.g.
        /// "49,45, 11,07"; null for anything else.
        /// </summary>
        public static string Parse(string hex)
        {
            if (hex == null)
            {
                return null;
            }
            hex = hex.Trim();
            if (hex.Length > 20 && hex.StartsWith("0A", StringComparison.OrdinalIgnoreCase))
            {
                hex = hex.Substring(2);
            }
            // 53 bits hold type, time and position: 14 hex digits.
            ulong bits;
            if (hex.Length < 14 || !ulong.TryParse(hex.Substring(0, 14), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out bits))
            {
                return null;
            }
            bits >>= 3; // 56 bits read, 53 used
            if ((bits >> 51) != 0)
            {
                return null; // only the short location report
            }
            long lon = (long)((bits >> 24) & 0x1FFFFFF);
            long lat = (long)(bits & 0xFFFFFF);
            if (lon >= 1 << 24) lon -= 1 << 25;
            if (lat >= 1 << 23) lat -= 1 << 24;
            double longitude = Math.Round(lon * 360.0 / (1 << 25), 5);
            double latitude = Math.Round(lat * 180.0 / (1 << 24), 5);
            return string.Format(new CultureInfo("de-DE"), "{0}, {1}", latitude, longitude);
        }
    }
}
