namespace Alrinor.Sprout.Utility
{
    using System.IO;
    using System.Security.Cryptography;

    /// <summary>
    /// Encryption helpers.
    /// </summary>
    public static class EncryptionUtils
    {
        /// <summary>
        /// Decrypts AES (CBC, PKCS7 padding) encrypted bytes with the given key and initialization vector.
        /// </summary>
        public static byte[] AesDecryptBytes(byte[] key, byte[] iv, byte[] encrypted)
        {
            using (Aes aes = Aes.Create())
            using (ICryptoTransform decryptor = aes.CreateDecryptor(key, iv))
            using (MemoryStream output = new MemoryStream())
            {
                using (CryptoStream stream = new CryptoStream(output, decryptor, CryptoStreamMode.Write))
                {
                    stream.Write(encrypted, 0, encrypted.Length);
                }
                return output.ToArray();
            }
        }
    }
}
