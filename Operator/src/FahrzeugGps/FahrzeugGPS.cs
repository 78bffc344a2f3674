using System;
using System.Globalization;
using System.Text.RegularExpressions;
namespace FahrzeugGps
{
    public class FahrzeugGPS
    {
        /// <summary>
        /// Decodes an 8-digit hex telegram. Outputs are zeroed first, so they stay 0 whenever false
        /// is returned: bad length, null raster, non-hex text or wrong end marker.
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
                string ba2 = "";
                string b, b2, b3;
                double breite = 0;
                double laenge = 0;
                double teil = 0;
                double teil2 = 0;

                if (raster == null)
                {
                    return false;
                }
                double breite1 = raster.OffsetLaenge1;
                double breite2 = raster.OffsetLaenge2;
                double laenge1 = raster.OffsetBreite1;
                double laenge2 = raster.OffsetBreite2;

                if (OnlyHexInString(telegramm) == false)
                {
                    re = false;
                }
                else
                {
                    foreach (char tel in telegramm)
                    {

                        x = Int64.Parse(tel.ToString(), NumberStyles.HexNumber);
                        // ToBinary gives an empty string for 0. Padding and keeping the last four
                        // characters makes every digit exactly 4 bits, 32 in total.
                        string xx = "0000" + ToBinary(x);
                        xx = xx.Substring(xx.Length - 4);
                        ba2 += xx;

                    }

                    // Bits 0-14 feed gpslng and bits 15-29 feed gpslat. The final two bits must be
                    // "11".
                    b = ba2.Substring(0, 15);
                    b2 = ba2.Substring(15, 15);
                    b3 = ba2.Substring(ba2.Length - 2);
                    if (b3 == "11")
                    {

                        breite = ToInt64(b) * 128;
                        // Only field values below 128 pick the first offset. For example, 100 *
                        // 128 = 12800, so gpslng = (breite1 * 4194304 + 12800) / 1000000.
                        if (breite < 16384)
                        {
                            teil = breite1 * (2 * 2097152); //2^22
                        }
                        else
                        {
                            teil = breite2 * (2 * 2097152); //2^22
                        }
                        gpslng = ((teil + breite)) / 1000000;

                        laenge = ToInt64(b2) * 64;
                        // Here the switch happens at field value 256, since 256 * 64 = 16384.
                        if (laenge < 16384)
                        {
                            teil2 = laenge1 * (2 * 1048576); //2^21
                        }
                        else
                        {
                            teil2 = laenge2 * (2 * 1048576); //2^21
                        }

                        gpslat = ((teil2 + laenge)) / 1000000;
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

            // Zero and negative input give an empty string.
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
