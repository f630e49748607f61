using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace Alrinor.Sprout.Licensing.Tests
{
    public class LicenseManagerTests
    {
        static LicenseManagerTests()
        {
            // Mono keeps HKLM in files; the licence settings read it from a scratch folder.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), "licensing-tests-" + Guid.NewGuid().ToString("N")));
        }

        [Fact]
        public void CheckOut_WithoutLicence_IsRefused_AndReportedAsLost()
        {
            var manager = LicenseManager.Instance;
            var events = new List<LicenseEvent.LicenseEventKind>();
            manager.LicenseEvent += (s, e) => events.Add(e.Kind);
            FeatureInfo info;

            // Not initialized: licensing is disabled, the check refuses and nothing is reported.
            Assert.False(manager.TryCheckOut(Features.Base, out info));
            Assert.Null(info);
            Assert.Empty(events);

            manager.Initialize();
            try
            {
                // The licence client refuses: the program hears that the product licence is lost.
                Assert.False(manager.TryCheckOut(Features.Base, out info));
                Assert.Null(info);
                Assert.Equal(LicenseEvent.LicenseEventKind.ProductLicenseLost, Assert.Single(events));

                Assert.False(manager.TryVerifyBaseFeature());
                var ex = Assert.Throws<LicenseCheckoutException>(() => manager.VerifyBaseFeature());
                Assert.Same(Features.Base, ex.Feature);
                Assert.Null(manager.GetMaintenanceEndDate());
            }
            finally
            {
                manager.Uninitialize();
            }
        }

        [Fact]
        public void VersionDate_CountsDaysFromTheBuildDate()
        {
            Assert.Equal("00010", LicenseManager.ToVersionDateString(LicenseManager.AppBuildDate.AddDays(10)));
            Assert.Equal("00000", Features.Base.VersionDate);
            Assert.Equal("infp_base", Features.Base.Name);
        }
    }
}
