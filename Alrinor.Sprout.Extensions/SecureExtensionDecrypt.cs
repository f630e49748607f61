/*
 * Reverses Encrypt. The Base64 text holds an initialization vector followed by the ciphertext, and
 * the AES key is the SHA-256 hash of the UTF-8 bytes of the key string, which makes it 32 bytes.
 */
namespace Alrinor.Sprout.Extensions
{
    using System;
    using System.Security.Cryptography;
    using System.Text;

    public static partial class SecureExtension
    {
        /// <summary>
        /// Decrypts text made by <see cref="Encrypt"/> under the same <paramref name="key"/>.
        /// </summary>
        public static string Decrypt(this string value, string key)
        {
            var data = Convert.FromBase64String(value);
            using (var aes = Aes.Create())
            using (var sha = SHA256.Create())
            {
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(key));
                // The IV is one AES block, 16 bytes, taken from the front of the data.
                var iv = new byte[aes.BlockSize / 8];
                Array.Copy(data, iv, iv.Length);
                aes.IV = iv;
                using (var decryptor = aes.CreateDecryptor())
                {
                    // Only the bytes after the IV are decrypted, using CBC with PKCS7 padding, the
                    // defaults of Aes.Create; the result is decoded as UTF-8.
                    var plain = decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
                    return Encoding.UTF8.GetString(plain);
                }
            }
        }
    }
}
