using System;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace AppDemonstrator.Core.Misc
{
    public static class Utils
    {
        // Fixed AES key (256 bit) and IV shared with the game server; both ends must use the same.
        private static readonly byte[] Key = Encoding.UTF8.GetBytes("AppDemonstrator-Server-Key-2024!");
        private static readonly byte[] IV = Encoding.UTF8.GetBytes("AppDemo-IV-16byt");

        /// <summary>
        /// AES-encrypts the UTF-8 text and returns it as Base64 (which can contain '+').
        /// </summary>
        public static string Encrypt(string text)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = Key;
                return Convert.ToBase64String(aes.EncryptCbc(Encoding.UTF8.GetBytes(text), IV));
            }
        }

        /// <summary>
        /// Reverses Encrypt: Base64 text in, plain UTF-8 text out.
        /// </summary>
        public static string Decrypt(string text)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = Key;
                return Encoding.UTF8.GetString(aes.DecryptCbc(Convert.FromBase64String(text), IV));
            }
        }

        public static bool IsValidEmailAddress(string email)
        {
            return !string.IsNullOrEmpty(email) && Regex.IsMatch(email, @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        }
    }
}
