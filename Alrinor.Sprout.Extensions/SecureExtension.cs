namespace Alrinor.Sprout.Extensions
{
    using System;
    using System.Security.Cryptography;
    using System.Text;

    /// <summary>
    /// Hashing and encryption of values that leave the machine (telemetry).
    /// Partial so that other callers' members can be added in files of their own.
    /// </summary>
    public static partial class SecureExtension
    {
        /// <summary>
        /// The key telemetry values are encrypted with.
        /// </summary>
        public const string TelemetrySecureKey = "Alrinor.Sprout.Telemetry";

        /// <summary>
        /// The SHA-256 hash of the text, as lower-case hex.
        /// </summary>
        public static string SecureHash(this string value)
        {
            using (var sha = SHA256.Create())
            {
                var hash = sha.ComputeHash(Encoding.UTF8.GetBytes(value ?? string.Empty));
                return BitConverter.ToString(hash).Replace("-", string.Empty).ToLowerInvariant();
            }
        }

        /// <summary>
        /// Encrypts the text with AES under a key derived from <paramref name="key"/>; the result is
        /// the base-64 of the random IV followed by the cipher text.
        /// </summary>
        public static string Encrypt(this string value, string key)
        {
            using (var aes = Aes.Create())
            using (var sha = SHA256.Create())
            {
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(key));
                aes.GenerateIV();
                var plain = Encoding.UTF8.GetBytes(value);
                using (var encryptor = aes.CreateEncryptor())
                {
                    var cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
                    var result = new byte[aes.IV.Length + cipher.Length];
                    aes.IV.CopyTo(result, 0);
                    cipher.CopyTo(result, aes.IV.Length);
                    return Convert.ToBase64String(result);
                }
            }
        }
    }
}
