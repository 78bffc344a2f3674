/*
 * Decodes an eight-hex-digit position telegram into latitude and longitude values. CalcPos expands
 * each hex digit into four bits through ToBinary and splits the 32 bits into two 15-bit fields and
 * a 2-bit end marker. It then scales each field and adds it to a coarse offset chosen from the
 * supplied GpsRaster. OnlyHexInString and ToInt64 support the validation and bit-to-number steps.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
namespace FahrzeugGps
{
    public class FahrzeugGPS
    {
        /// <summary>
        /// Returns false, with both outputs left at 0, when the telegram is not eight characters,
        /// the raster is null, a character is not hex, or the last two bits are not both set.
        /// </summary>
        public static bool CalcPos(string telegramm, ref double gpslat, ref double gpslng, GpsRaster raster)
        {
            bool re = true;


            gpslat = 0;
            gpslng = 0;
            if (telegramm.Length != 8)
            {
                re = false;
            }
            else
            {
                long x;
                string bits = "";
                string bitsLaenge, bitsBreite, endBits;
                double laenge = 0;
                double breite = 0;
                double teilLaenge = 0;
                double teilBreite = 0;

                if (raster == null)
                {
                    return false;
                }
                double laenge1 = raster.OffsetLaenge1;
                double laenge2 = raster.OffsetLaenge2;
                double breite1 = raster.OffsetBreite1;
                double breite2 = raster.OffsetBreite2;

                if (OnlyHexInString(telegramm) == false)
                {
                    re = false;
                }
                else
                {
                    foreach (char tel in telegramm)
                    {

                        // Each digit must yield exactly four bits: ToBinary omits leading zeros,
                        // so the result is left-padded and cut to its last four characters, e.g. 5
                        // gives "101", then "0000101", then "0101".
                        x = Int64.Parse(tel.ToString(), NumberStyles.HexNumber);
                        string xx = "0000" + ToBinary(x);
                        xx = xx.Substring(xx.Length - 4);
                        bits += xx;

                    }

                    // Bits 0-14 hold the longitude field and bits 15-29 hold the latitude field,
                    // while bits 30-31 must both be 1 for the telegram to be accepted.
                    bitsLaenge = bits.Substring(0, 15);
                    bitsBreite = bits.Substring(15, 15);
                    endBits = bits.Substring(bits.Length - 2);
                    if (endBits == "11")
                    {

                        laenge = ToInt64(bitsLaenge) * 128;
                        // Only field values below 128 pick the first offset. For example, 100 *
                        // 128 = 12800, so gpslng = (laenge1 * 4194304 + 12800) / 1000000.
                        if (laenge < 16384)
                        {
                            teilLaenge = laenge1 * (2 * 2097152); //2^22
                        }
                        else
                        {
                            teilLaenge = laenge2 * (2 * 2097152); //2^22
                        }
                        gpslng = ((teilLaenge + laenge)) / 1000000;

                        // Latitude steps are 64, so fields below 256 use the first offset, e.g.
                        // 200 * 64 = 12800 gives gpslat = (breite1 * 2097152 + 12800) / 1000000.
                        breite = ToInt64(bitsBreite) * 64;
                        if (breite < 16384)
                        {
                            teilBreite = breite1 * (2 * 1048576); //2^21
                        }
                        else
                        {
                            teilBreite = breite2 * (2 * 1048576); //2^21
                        }

                        gpslat = ((teilBreite + breite)) / 1000000;
                    }
                    else
                    {
                        re = false;
                    }



                }
            }
            return re;
        }

        private static bool OnlyHexInString(string test)
        {
            return Regex.IsMatch(test, @"\A\b[0-9a-fA-F]+\b\z");
        }

        private static Int64 ToInt64(string binary)
        {
            return Convert.ToInt64(binary, 2);
        }

        private static string ToBinary(Int64 Decimal)
        {
            // Declare a few variables we're going to need
            long BinaryHolder;
            char[] BinaryArray;
            string BinaryResult = "";

            // For 0 the loop never runs and an empty string is returned, which the caller's
            // padding turns into "0000".
            while (Decimal > 0)
            {
                BinaryHolder = (Decimal % 2);
                BinaryResult += BinaryHolder;
                Decimal /= 2;
            }

            BinaryArray = BinaryResult.ToCharArray();
            Array.Reverse(BinaryArray);
            BinaryResult = new string(BinaryArray);

            return BinaryResult;
        }
    }
}
