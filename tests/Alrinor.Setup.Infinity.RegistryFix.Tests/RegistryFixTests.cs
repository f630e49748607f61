/*
 * Runs the registry repair tool end to end against a throwaway Mono registry. Each test seeds an
 * upgrade-code entry, a component value and a startup Run value, calls the private Main with
 * /quiet and /log, then checks which values changed. The startup entry is removed only when the
 * component holds a value named like the upgrade-code entry; otherwise it is kept. Product codes
 * are also converted to the installer's packed form and back.
 */
using System;
using System.IO;
using System.Reflection;
using Alrinor.Setup.Infinity.RegistryFix.Configuration;
using Alrinor.Setup.Infinity.RegistryFix.Tools;
using Microsoft.Win32;
using Xunit;

namespace Alrinor.Setup.Infinity.RegistryFix.Tests
{
    public class RegistryFixTests
    {
        private const string UpgradeCodesKey = @"SOFTWARE\Classes\Installer\UpgradeCodes\53F740F0C9ACF5C44BD2A26CD9FBAF80";
        private const string ComponentKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Installer\UserData\S-1-5-18\Components\FCA83CB01D00CCB5D9D8AE1EB001D6D9";
        private const string RunKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";

        /// <summary>
        /// The static constructor runs before any test touches Registry.LocalMachine, so the
        /// variable is set in time; a fresh folder for each run keeps runs apart.
        /// </summary>
        static RegistryFixTests()
        {
            // Mono keeps HKLM in files; point it at a scratch folder so the tests never touch the machine store.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), "registryfix-tests-" + Guid.NewGuid().ToString("N")));
        }

        private static void RunProgram(string componentValueName)
        {
            var hklm = Registry.LocalMachine;
            try
            {
                // Keys are closed (written to disk) first, as the installer would have left them.
                using (var key = hklm.CreateSubKey(UpgradeCodesKey))
                    key.SetValue("A1B2C3D4E5F60718293A4B5C6D7E8F90", "");
                using (var key = hklm.CreateSubKey(ComponentKey))
                    key.SetValue(componentValueName, @"C:\Program Files\Infinity\MvsNotifications.exe");
                using (var key = hklm.CreateSubKey(RunKey))
                    key.SetValue("InfinityMvsNotifications", @"""C:\Program Files\Infinity\MvsNotifications.exe""");

                var log = Path.GetTempFileName();
                typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static)
                    .Invoke(null, new object[] { new[] { "/quiet", "/log", log } });
                Assert.Contains("A1B2C3D4E5F60718293A4B5C6D7E8F90", File.ReadAllText(log));
            }
            catch
            {
                hklm.DeleteSubKeyTree("SOFTWARE", false);
                throw;
            }
        }

        [Fact]
        public void MainClearsComponentValueAndRemovesStartupEntryOfInstalledProduct()
        {
            // The component value name is matched regardless of case.
            RunProgram("a1b2c3d4e5f60718293a4b5c6d7e8f90");
            try
            {
                Assert.Equal("", Registry.LocalMachine.OpenSubKey(ComponentKey).GetValue("a1b2c3d4e5f60718293a4b5c6d7e8f90"));
                Assert.Null(Registry.LocalMachine.OpenSubKey(RunKey).GetValue("InfinityMvsNotifications"));
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree("SOFTWARE", false);
            }
        }

        [Fact]
        public void MainKeepsStartupEntryWhenComponentHasNoValueForTheProduct()
        {
            RunProgram("FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF");
            try
            {
                Assert.NotEqual("", Registry.LocalMachine.OpenSubKey(ComponentKey).GetValue("FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF"));
                Assert.NotNull(Registry.LocalMachine.OpenSubKey(RunKey).GetValue("InfinityMvsNotifications"));
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree("SOFTWARE", false);
            }
        }

        [Fact]
        public void ProductCodeRoundTripsThroughInstallerRegistryFormat()
        {
            const string guid = "{12345678-ABCD-EF01-2345-6789ABCDEF01}";
            var encoded = RegistryKeyEncoder.EncodeToInstallerRegistryFormat(guid);

            // The first three groups come out with their characters reversed (12345678 becomes
            // 87654321), and every later byte has its two hex digits swapped (23 becomes 32).
            Assert.Equal("87654321DCBA10FE32547698BADCFE10", encoded);
            Assert.Equal(guid, RegistryKeyEncoder.DecodeFromInstallerRegistryFormat(encoded));
        }

        [Fact]
        public void ConfigReadsLogPathAndRejectsBadArguments()
        {
            // /quiet takes no value. A /log without a path and a bare value both throw.
            Assert.Equal("/tmp/x.log", new Config(new[] { "/quiet", "/log", "/tmp/x.log" }).LogFilePath);
            Assert.Throws<ArgumentException>(() => new Config(new[] { "/log" }));
            Assert.Throws<ArgumentException>(() => new Config(new[] { "value" }));
        }
    }
}
