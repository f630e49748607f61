/*
 * Hashes passwords with PBKDF2 and checks plain passwords against stored hashes. HashPasswordV1
 * derives a 32-byte key from a random 16-byte salt with 10000 HMAC-SHA256 iterations, packs
 * parameters, salt and key into one buffer, and returns it as base64 behind a one-character
 * marker. VerifyPassword strips that marker, decodes the buffer and re-derives the key with the
 * parameters read back from it. The network-byte-order helpers fix the header layout that both
 * sides share.
 */
using System;
using System.Security.Cryptography;

namespace Alrinor.Spider.BusinessCenter.Core.GlobalUtils
{
    using Microsoft.AspNetCore.Cryptography.KeyDerivation;

    public static class HashingTools
    {
        /// <summary>
        /// Written twice: as the leading character of the returned string and as byte 0 of the
        /// packed buffer. IsPasswordHashed checks only the character.
        /// </summary>
        private const byte PasswordMagicByte = 0x01;

        public static string HashPasswordV1(string password)
        {
            if (string.IsNullOrEmpty(password))
            {
                // Null or empty input comes back unchanged, so no hash exists for an empty
                // password.
                return password;
            }

            if (IsPasswordHashed(password)) // better than nothing ;-)
            {
                return password;
            }

            var hash = HashPasswordImpl(password, 10000, 16, 32, KeyDerivationPrf.HMACSHA256);

            // Example: 13 + 16 + 32 = 61 bytes encode to 84 base64 characters, so the stored
            // string is 85 characters long.
            return (char)PasswordMagicByte + Convert.ToBase64String(hash);
        }

        public static bool VerifyPassword(string passwordHash, string plainPassword)
        {
            if (string.IsNullOrEmpty(plainPassword) || string.IsNullOrEmpty(passwordHash))
            {
                return false;
            }

            byte[] hashed;
            try
            {
                // Drops the first character without checking it. A one-character hash decodes to
                // an empty array, which fails header reading and ends up false.
                hashed = Convert.FromBase64String(passwordHash.Substring(1));
            }
            catch (FormatException)
            {
                return false;
            }
            return VerifyHashedPasswordImpl(hashed, plainPassword);
        }

        public static bool IsPasswordHashed(string password)
        {
            return !string.IsNullOrEmpty(password) && password[0] == PasswordMagicByte;
        }

        private static byte[] HashPasswordImpl(string password, int iterCount, int saltSize, int numBytesRequested, KeyDerivationPrf prf)
        {
            // Produce a password hash.
            var salt = new byte[saltSize];
            using (var provider = new RNGCryptoServiceProvider())
            {
                provider.GetBytes(salt);
            }

            var subkey = KeyDerivation.Pbkdf2(password, salt, prf, iterCount, numBytesRequested);

            // Layout: byte 0 marker, bytes 1-4 PRF, 5-8 iteration count, 9-12 salt size, salt from
            // 13, then the derived key.
            var outputBytes = new byte[13 + salt.Length + subkey.Length];
            outputBytes[0] = PasswordMagicByte;

            WriteNetworkByteOrder(outputBytes, 1, (uint)prf);
            // Example: 10000 is 0x2710, stored as bytes 00 00 27 10.
            WriteNetworkByteOrder(outputBytes, 5, (uint)iterCount);
            WriteNetworkByteOrder(outputBytes, 9, (uint)saltSize);
            Buffer.BlockCopy(salt, 0, outputBytes, 13, salt.Length);
            Buffer.BlockCopy(subkey, 0, outputBytes, 13 + saltSize, subkey.Length);

            return outputBytes;
        }

        private static bool VerifyHashedPasswordImpl(byte[] hashedPassword, string password)
        {
            try
            {
                // Parameters come from the hash itself, so hashes made with other iteration counts
                // or PRFs still verify.
                var prf = (KeyDerivationPrf)ReadNetworkByteOrder(hashedPassword, 1);
                var iterCount = (int)ReadNetworkByteOrder(hashedPassword, 5);
                var saltLength = (int)ReadNetworkByteOrder(hashedPassword, 9);

                // Salts shorter than 128 bits are rejected.
                if (saltLength < 128 / 8)
                {
                    return false;
                }

                var salt = new byte[saltLength];
                Buffer.BlockCopy(hashedPassword, 13, salt, 0, salt.Length);

                // The key length is not stored; it is whatever remains after header and salt.
                var subkeyLength = hashedPassword.Length - 13 - salt.Length;
                if (subkeyLength < 128 / 8)
                {
                    return false;
                }
                var expectedSubkey = new byte[subkeyLength];
                Buffer.BlockCopy(hashedPassword, 13 + salt.Length, expectedSubkey, 0, expectedSubkey.Length);

                // Hash the incoming password and verify it
                var actualSubkey = KeyDerivation.Pbkdf2(password, salt, prf, iterCount, subkeyLength);
                // Returns at the first differing byte.
                for (var i = 0; i < actualSubkey.Length; i++)
                {
                    if (actualSubkey[i] != expectedSubkey[i])
                    {
                        return false;
                    }
                }

                return true;
            }
            catch
            {
                // Any exception, such as a buffer shorter than the header, a salt length past the
                // end, or a PRF or iteration count Pbkdf2 rejects, yields false.
                return false;
            }
        }

        /// <summary>
        /// Big-endian: the most significant byte goes first, matching ReadNetworkByteOrder.
        /// </summary>
        private static void WriteNetworkByteOrder(byte[] buffer, int offset, uint value)
        {
            buffer[offset + 0] = (byte)(value >> 24);
            buffer[offset + 1] = (byte)(value >> 16);
            buffer[offset + 2] = (byte)(value >> 8);
            buffer[offset + 3] = (byte)(value >> 0);
        }

        private static uint ReadNetworkByteOrder(byte[] buffer, int offset)
        {
            return ((uint)(buffer[offset + 0]) << 24)
                 | ((uint)(buffer[offset + 1]) << 16)
                 | ((uint)(buffer[offset + 2]) << 8)
                 | ((uint)(buffer[offset + 3]));
        }
    }
}
