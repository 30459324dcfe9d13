/*
 * Small string, encryption and random-number helpers, sharing no state beyond one Random instance.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Obsalin
{
    public static class StringHelper
    {
        /// <summary>
        /// A text no longer than length comes back whole.
        /// </summary>
        public static string Right(string text, int length) => text.Length <= length ? text : text.Substring(text.Length - length);

        public static string Left(string text, int length) => text.Length <= length ? text : text.Substring(0, length);

        public static string GetBetween(string text, string start, string end)
        {
            // The search is ordinal: GetBetween("id=9&x", "id=", "&") gives "9", and a missing
            // start or end marker gives "".
            int from = text.IndexOf(start, StringComparison.Ordinal);
            if (from < 0) return "";
            from += start.Length;
            int to = text.IndexOf(end, from, StringComparison.Ordinal);
            return to < 0 ? "" : text.Substring(from, to - from);
        }
    }

    public static class Extensions
    {
        /// <summary>
        /// Wraps the string-separator overload of String.Split for a single separator.
        /// </summary>
        public static string[] Split(this string text, string separator, StringSplitOptions options) => text.Split(new[] { separator }, options);

        // key names the RSA key pair kept for this user; "" is the program's own.
        public static string EncryptRSA(this string text, string key)
        {
            // Uses OAEP padding; DecryptRSA must be given the same key name to read the result.
            using (var rsa = Rsa(key)) return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(text), true));
        }

        public static string DecryptRSA(this string text, string key)
        {
            using (var rsa = Rsa(key)) return Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(text), true));
        }

        /// <summary>
        /// The container name is "Obsalin" plus key, so each key name selects its own stored key
        /// pair.
        /// </summary>
        private static RSACryptoServiceProvider Rsa(string key) => new RSACryptoServiceProvider(new CspParameters { KeyContainerName = "Obsalin" + key });
    }

    public class RandomGenerator
    {
        /// <summary>
        /// Shared so that instances made in quick succession do not draw equal numbers from equal
        /// seeds.
        /// </summary>
        private static readonly Random Random = new Random();

        /// <summary>
        /// Both bounds are included: RandomNumber(2, 5) returns 2 to 5, and equal bounds return
        /// that value.
        /// </summary>
        public int RandomNumber(int min, int max) => Random.Next(min, max + 1);
    }
}
