/*
 * Checks the branding Product class: its fixed name and version, the folders derived from local
 * application data and from the assembly's location, and the licensing calls when no licence is
 * present. A static constructor points Mono's registry at a new temporary folder before any test
 * runs, so the licence settings start from nothing. The last test checks how NormalizeSettings
 * rewrites the floating server entry.
 */
using System;
using System.IO;
using Xunit;

namespace Alrinor.Sprout.Branding.Tests
{
    public class ProductTests
    {
        static ProductTests()
        {
            // Mono keeps HKLM in files; the licence settings read it from a scratch folder.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), "branding-tests-" + Guid.NewGuid().ToString("N")));
        }

        [Fact]
        public void Product_GivesNameVersionAndPaths()
        {
            Assert.Equal("Infinity", Product.Name);
            Assert.Equal("3.4", Product.Version);
            Assert.Equal("Alrinor Geosystems " + " (" + typeof(Product).Assembly.GetName().Version + ")", Product.FullVersionedName);

            var local = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            Assert.Equal(Path.Combine(local, "Alrinor Geosystems", "Infinity"), Product.Folders.UserDataPath);
            Assert.Equal(Path.Combine(Product.Folders.UserDataPath, "icons"), Product.Folders.IconFolderPath);
            // CodeBase is the folder of the assembly's code-base URI, taken as a local path.
            Assert.Equal(Path.GetDirectoryName(new Uri(typeof(Product).Assembly.CodeBase).LocalPath), Product.Folders.CodeBase);
            // The shared folder is taken only when it exists and is writable; else the user's.
            var expectedData = Directory.Exists(Product.Folders.SharedDataPath) ? Product.Folders.SharedDataPath : Product.Folders.UserDataPath;
            Assert.Equal(expectedData, Product.Folders.DefaultDataPath);
        }

        [Fact]
        public void Licensing_WithoutLicence_RefusesTheBaseFeature()
        {
            // With no licence and before Initialize, the check answers false instead of throwing.
            Assert.False(Product.Licensing.TryVerifyBaseFeature());

            // Initialize and Uninitialize are paired in try/finally, so the licensing state is
            // released even when an assertion fails.
            Product.Licensing.Initialize();
            try
            {
                Assert.False(Product.Licensing.TryVerifyBaseFeature());
                DateTime? expiration;
                Assert.False(Product.Licensing.IsDemoLicense(out expiration));
                Assert.False(Product.Licensing.HasMaintenance());
                // Unlike TryVerifyBaseFeature, VerifyBaseFeature throws LicenseCheckoutException
                // when the base feature is refused.
                Assert.Throws<Alrinor.Sprout.Licensing.LicenseCheckoutException>(() => Product.Licensing.VerifyBaseFeature());
            }
            finally
            {
                Product.Licensing.Uninitialize();
            }
        }

        [Fact]
        public void LicenseSettings_NormalizeSettings_PutsTheDefaultPortBeforeTheServer()
        {
            // LicenseSettings.Instance is shared, so the FloatingServer value set here stays on it
            // after the test.
            var settings = LicenseSettings.Instance;
            // The surrounding spaces are trimmed and the default port is put in front: "  licsrv "
            // becomes "27000@licsrv".
            settings.FloatingServer = "  licsrv ";
            settings.NormalizeSettings();
            Assert.Equal("27000@licsrv", settings.FloatingServer);

            // A port with no host after the @ gets localhost: "27000@" becomes "27000@localhost".
            settings.FloatingServer = "27000@";
            settings.NormalizeSettings();
            Assert.Equal("27000@localhost", settings.FloatingServer);
        }
    }
}
