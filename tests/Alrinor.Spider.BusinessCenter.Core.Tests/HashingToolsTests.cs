/*
 * Checks password hashing: a hash verifies only the original password, each call uses new salt,
 * and malformed input gives false rather than an exception.
 */
using Alrinor.Spider.BusinessCenter.Core.GlobalUtils;
using Xunit;

namespace Alrinor.Spider.BusinessCenter.Core.Tests
{
    public class HashingToolsTests
    {
        [Fact]
        public void HashedPasswordVerifiesOnlyWithTheSamePassword()
        {
            var hash = HashingTools.HashPasswordV1("s3cret!");

            Assert.NotEqual("s3cret!", hash);
            Assert.True(HashingTools.IsPasswordHashed(hash));
            Assert.True(HashingTools.VerifyPassword(hash, "s3cret!"));
            Assert.False(HashingTools.VerifyPassword(hash, "s3cret?"));
        }

        [Fact]
        public void HashingIsSaltedAndNotRepeated()
        {
            var first = HashingTools.HashPasswordV1("same");

            Assert.NotEqual(first, HashingTools.HashPasswordV1("same"));
            // Hashing a value that is already a hash returns it unchanged, so a stored hash saved
            // again is not hashed twice.
            Assert.Equal(first, HashingTools.HashPasswordV1(first));
        }

        [Theory]
        [InlineData(null, "pw")]
        [InlineData("\u0001AAAA", "")]
        [InlineData("\u0001not base64!", "pw")]
        [InlineData("\u0001AAAA", "pw")]
        public void MalformedOrEmptyInputDoesNotVerify(string hash, string password)
        {
            Assert.False(HashingTools.VerifyPassword(hash, password));
        }
    }
}
