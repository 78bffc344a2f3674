using System;
using System.Security.Cryptography;
using System.Text;

namespace Operator
{
    /// <summary>
    /// Keeps stored passwords (e.g. Web/Password in generalconfig.xml) unreadable in the file:
    /// AES with a key of this program, a new IV in front of each text, base64.
    /// </summary>
    public class Encryption
    {
        private static readonly byte[] Key = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes("RadioOperator"));

        public string encryptPassword(string password)
        {
            if (string.IsNullOrEmpty(password))
            {
                return "";
            }
            using (Aes aes = Aes.Create())
            {
                aes.Key = Key;
                aes.GenerateIV();
                byte[] plain = Encoding.UTF8.GetBytes(password);
                byte[] cipher = aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length);
                byte[] all = new byte[aes.IV.Length + cipher.Length];
                aes.IV.CopyTo(all, 0);
                cipher.CopyTo(all, aes.IV.Length);
                return Convert.ToBase64String(all);
            }
        }

        /// <summary>
        /// "" for an empty or unreadable text.
        /// </summary>
        public string decryptPassword(string encrypted)
        {
            try
            {
                byte[] all = Convert.FromBase64String(encrypted);
                using (Aes aes = Aes.Create())
                {
                    aes.Key = Key;
                    byte[] iv = new byte[16];
                    Array.Copy(all, iv, 16);
                    aes.IV = iv;
                    return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(all, 16, all.Length - 16));
                }
            }
            catch
            {
                return "";
            }
        }
    }
}
