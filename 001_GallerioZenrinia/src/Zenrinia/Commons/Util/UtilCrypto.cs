using System.Security.Cryptography;
using System.Text;

namespace Zenrinia.Commons.Util
{
    public static class UtilCrypto
    {
        /// <summary>
        /// Hex text (lower case) of the SHA-1 hash of the UTF-8 bytes of the text.
        /// </summary>
        public static string GetSHA1Hash(string text)
        {
            return Convert.ToHexStringLower(SHA1.HashData(Encoding.UTF8.GetBytes(text)));
        }

        /// <summary>
        /// A short text for a number in links: the number in base 36, lower case.
        /// </summary>
        public static string SimpleNumberEncode(long number)
        {
            const string digits = "0123456789abcdefghijklmnopqrstuvwxyz";
            if (number == 0)
                return "0";

            var result = new StringBuilder();
            ulong value = number < 0 ? (ulong)(-(number + 1)) + 1 : (ulong)number;
            while (value > 0)
            {
                result.Insert(0, digits[(int)(value % 36)]);
                value /= 36;
            }
            return (number < 0 ? "-" : string.Empty) + result;
        }

        /// <summary>
        /// Keeps a value the program writes to browser storage from being read at a glance
        /// (Base64 of its UTF-8 bytes). Not a protection.
        /// </summary>
        public static string Obfuscate(string value)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(value));
        }

        /// <summary>
        /// Reads back a value written by Obfuscate; text that Obfuscate cannot have written gives
        /// the empty string.
        /// </summary>
        public static string Deobfuscate(string? value)
        {
            if (string.IsNullOrEmpty(value))
                return string.Empty;
            try
            {
                return Encoding.UTF8.GetString(Convert.FromBase64String(value));
            }
            catch (FormatException)
            {
                return string.Empty;
            }
        }
    }
}
