using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Geomatics.Geospatial
{
    /// <summary>
    /// The password forms that <see cref="ServiceServer"/> calls: a password is held as a <see cref="SecureString"/>
    /// and stored protected for the current user; one stored before under the shared text encryption is still read.
    /// </summary>
    internal static class SecureStringExtensions
    {
        /// <summary>Decrypts a password protected for the current user, or one encrypted under <paramref name="key"/>.</summary>
        internal static SecureString Decrypt(this string encrypted, string key)
        {
            string text;
            try
            {
                text = Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(encrypted), null, DataProtectionScope.CurrentUser));
            }
            catch (CryptographicException)
            {
                text = SecureExtension.Decrypt(encrypted, key);
            }

            var password = new SecureString();
            foreach (var c in text ?? string.Empty)
            {
                password.AppendChar(c);
            }

            password.MakeReadOnly();
            return password;
        }

        /// <summary>Protects a password for the current user.</summary>
        internal static string Encrypt(this SecureString password)
        {
            var pointer = Marshal.SecureStringToGlobalAllocUnicode(password);
            try
            {
                return Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(Marshal.PtrToStringUni(pointer)), null, DataProtectionScope.CurrentUser));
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
