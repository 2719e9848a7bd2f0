using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace EvteLin
{
    // Kriptirane na stoinostite na licenza s kluch - unikalniq nomer na mashinata
    public static class Crypting
    {
        /// <summary>
        /// Encrypts the text with AES under a key made from the given key text, and returns it as
        /// Base64.
        /// </summary>
        public static string EncryptString(string text, string key)
        {
            using (Aes aes = makeAes(key))
            using (ICryptoTransform enc = aes.CreateEncryptor())
            {
                byte[] data = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(enc.TransformFinalBlock(data, 0, data.Length));
            }
        }

        /// <summary>
        /// Reverses EncryptString with the same key text. Text that was not encrypted with that key
        /// throws.
        /// </summary>
        public static string DecryptString(string text, string key)
        {
            using (Aes aes = makeAes(key))
            using (ICryptoTransform dec = aes.CreateDecryptor())
            {
                byte[] data = Convert.FromBase64String(text);
                return Encoding.UTF8.GetString(dec.TransformFinalBlock(data, 0, data.Length));
            }
        }

        private static Aes makeAes(string key)
        {
            Aes aes = Aes.Create();
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(key));
                aes.Key = hash;
                aes.IV = new byte[16];
                Array.Copy(hash, aes.IV, 16);
            }
            return aes;
        }
    }
}
