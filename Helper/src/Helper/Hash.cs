/*
 * Hashes the ASCII bytes of a string with MD5 or SHA-1 and returns the digest as lowercase hex
 * with two characters per byte, which gives 32 characters for MD5 and 40 for SHA-1. Characters
 * outside ASCII are encoded as '?' before hashing.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace Helper
{
    public static class Hash
    {

        public static string GenerateMD5(string str)
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            byte[] result = System.Text.Encoding.ASCII.GetBytes(str);
            result = md5.ComputeHash(result);
            string hex = "";
            foreach (var b in result)
            {
                // "x2" pads each byte to two digits, so 10 becomes "0a".
                hex += b.ToString("x2");
            }
            return hex;
        }

        public static string GetSHA1Hash(string text)
        {
            SHA1CryptoServiceProvider cryptoServiceProvider = new SHA1CryptoServiceProvider();
            var result = cryptoServiceProvider.ComputeHash(Encoding.ASCII.GetBytes(text));
            //build the hashed text
            string hashtext = null;
            string hexNumber = null;

            foreach (var p in result)
            {
                hexNumber = Convert.ToString(p, 16);

                // Convert.ToString gives a single digit for bytes below 16, so a zero is prefixed
                // to match the format of GenerateMD5.
                if (hexNumber.Length == 1)
                {
                    hexNumber = "0" + hexNumber;
                }

                hashtext = hashtext + hexNumber;

            }

            return hashtext;
        }
    }

}
