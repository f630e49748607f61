using System;
using System.Security.Cryptography;
using System.Text;

namespace Secure.SBC.Infrastructure.Impl
{
    /// <summary>
    /// Encrypts the passwords and tokens that are stored in the database (AES, a random IV in
    /// front of the cipher text, Base64). The key is derived from the SBC_CRYPTO_KEY environment
    /// variable; without it, nothing can be encrypted or decrypted. Null stays null.
    /// </summary>
    public sealed class Crypto
    {
        public static Crypto Instance { get; } = new Crypto();

        private static byte[] Key()
        {
            var secret = Environment.GetEnvironmentVariable("SBC_CRYPTO_KEY");
            if (string.IsNullOrEmpty(secret))
            {
                throw new InvalidOperationException("SBC_CRYPTO_KEY is not set.");
            }

            return SHA256.HashData(Encoding.UTF8.GetBytes(secret));
        }

        public string Encrypt(string plainText)
        {
            if (plainText == null)
            {
                return null;
            }

            using var aes = Aes.Create();
            aes.Key = Key();
            var cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(plainText), aes.IV);
            var result = new byte[aes.IV.Length + cipher.Length];
            aes.IV.CopyTo(result, 0);
            cipher.CopyTo(result, aes.IV.Length);
            return Convert.ToBase64String(result);
        }

        public string Decrypt(string cipherText)
        {
            if (cipherText == null)
            {
                return null;
            }

            var data = Convert.FromBase64String(cipherText);
            using var aes = Aes.Create();
            aes.Key = Key();
            var ivLength = aes.BlockSize / 8;
            var plain = aes.DecryptCbc(data.AsSpan(ivLength), data.AsSpan(0, ivLength));
            return Encoding.UTF8.GetString(plain);
        }
    }
}
