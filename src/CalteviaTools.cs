using System;
using System.Text;
using System.Security.Cryptography;

namespace ToolConfig
{
    public class CalteviaTools
    {
        /// <summary>
        /// Returns the lowercase hex of the hash of the UTF-8 bytes. For SHA-256, 32 bytes become
        /// 64 hex digits.
        /// </summary>
        public static string GetHash(HashAlgorithm hashAlgorithm, string input)
        {

            // Convert the input string to a byte array and compute the hash.
            byte[] data = hashAlgorithm.ComputeHash(Encoding.UTF8.GetBytes(input));

            // Create a new Stringbuilder to collect the bytes
            // and create a string.
            var sBuilder = new StringBuilder();

            // Loop through each byte of the hashed data 
            // and format each one as a hexadecimal string.
            for (int i = 0; i < data.Length; i++)
            {
                sBuilder.Append(data[i].ToString("x2"));
            }

            // Return the hexadecimal string.
            return sBuilder.ToString();
        }

        /// <summary>
        /// Case-insensitive, so a hash stored in uppercase hex still matches the lowercase output
        /// of GetHash.
        /// </summary>
        public static bool VerifyHash(HashAlgorithm hashAlgorithm, string input, string hash)
        {
            // Hash the input.
            var hashOfInput = GetHash(hashAlgorithm, input);

            // Create a StringComparer an compare the hashes.
            StringComparer comparer = StringComparer.OrdinalIgnoreCase;

            return comparer.Compare(hashOfInput, hash) == 0;
        }

        /// <summary>
        /// Returns "salt:hash" in hex: PBKDF2 (HMAC-SHA-256, 600,000 rounds) of the UTF-8 bytes with
        /// a random 16-byte salt, so equal passwords are stored differently and slow to guess.
        /// </summary>
        public static string GetPasswordHash(string input)
        {
            byte[] salt = RandomNumberGenerator.GetBytes(16);
            byte[] hash = Pbkdf2(input, salt);
            return Convert.ToHexStringLower(salt) + ":" + Convert.ToHexStringLower(hash);
        }

        /// <summary>
        /// Checks a GetPasswordHash value; a value without a salt is a plain hex hash stored before
        /// salting and is checked with VerifyHash.
        /// </summary>
        public static bool VerifyPasswordHash(HashAlgorithm hashAlgorithm, string input, string stored)
        {
            string[] parts = stored.Split(':');
            if (parts.Length != 2)
            {
                return VerifyHash(hashAlgorithm, input, stored);
            }
            byte[] hash = Pbkdf2(input, Convert.FromHexString(parts[0]));
            return CryptographicOperations.FixedTimeEquals(hash, Convert.FromHexString(parts[1]));
        }

        static byte[] Pbkdf2(string input, byte[] salt)
        {
            return Rfc2898DeriveBytes.Pbkdf2(input, salt, 600000, HashAlgorithmName.SHA256, 32);
        }
    }
}
