using System;
using System.Net;
using Alrinor.Sprout.Extensions;
using Xunit;

namespace Alrinor.Sprout.Geomatics.Geospatial.Tests
{
    public class ServicePasswordTests
    {
        /// <summary>
        /// A saved service password can't be read back with the key in the code, while the program still reads it
        /// and the passwords saved before under that key.
        /// </summary>
        [Fact]
        public void SavedPassword_IsNotReadWithTheKeyInTheCode()
        {
            var saved = ServiceServer.EncryptPassword(new NetworkCredential("surveyor", "secret").SecurePassword);
            string withCodeKey;
            try
            {
                withCodeKey = SecureExtension.Decrypt(saved, "PASSWORD_ENCRYPTION_KEY");
            }
            catch (Exception)
            {
                withCodeKey = null;
            }

            Assert.NotEqual("secret", withCodeKey);
            Assert.Equal("secret", new NetworkCredential("surveyor", ServiceServer.DecryptPassword(saved)).Password);
            var savedBefore = SecureExtension.Encrypt("secret", "PASSWORD_ENCRYPTION_KEY");
            Assert.Equal("secret", new NetworkCredential("surveyor", ServiceServer.DecryptPassword(savedBefore)).Password);
        }
    }
}
