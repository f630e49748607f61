using System;
using System.Runtime.InteropServices;
using System.Security;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Geomatics.Geospatial
{
    /// <summary>
    /// The password forms of the shared text encryption that <see cref="ServiceServer"/> calls: a password is held
    /// as a <see cref="SecureString"/> and stored encrypted.
    /// </summary>
    internal static class SecureStringExtensions
    {
        /// <summary>Decrypts an encrypted password.</summary>
        internal static SecureString Decrypt(this string encrypted, string key)
        {
            var password = new SecureString();
            foreach (var c in SecureExtension.Decrypt(encrypted, key) ?? string.Empty)
            {
                password.AppendChar(c);
            }

            password.MakeReadOnly();
            return password;
        }

        /// <summary>Encrypts a password.</summary>
        internal static string Encrypt(this SecureString password, string key)
        {
            var pointer = Marshal.SecureStringToGlobalAllocUnicode(password);
            try
            {
                return SecureExtension.Encrypt(Marshal.PtrToStringUni(pointer), key);
            }
            finally
            {
                Marshal.ZeroFreeGlobalAllocUnicode(pointer);
            }
        }

        /// <summary>The texts that are neither null nor empty.</summary>
        internal static System.Collections.Generic.IEnumerable<string> WhereNotNullOrEmpty(this string[] texts)
        {
            foreach (var text in texts)
            {
                if (!string.IsNullOrEmpty(text))
                {
                    yield return text;
                }
            }
        }
    }
}
