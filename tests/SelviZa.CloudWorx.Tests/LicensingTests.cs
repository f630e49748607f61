/*
 * Checks that without a licence file the CloudWorx module is reported as unsupported and
 * validating it throws LicensingException.
 */
using SelviZa.Exceptions;
using SelviZa.Licensing;
using Xunit;

namespace SelviZa.CloudWorx.Tests
{
    public class LicensingTests
    {
        [Fact]
        public void WithoutALicenceFileModulesAreRefused()
        {
            Assert.False(LicenseUtilities.SupportsModule("CloudWorx"));
            Assert.Throws<LicensingException>(() => LicenseUtilities.ValidateModule("CloudWorx"));
        }
    }
}
