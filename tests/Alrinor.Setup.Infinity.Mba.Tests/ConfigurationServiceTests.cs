/*
 * Checks how ConfigurationService.OnDetectComplete picks the installation folder and reads data
 * folders from that folder's Infinity.exe.config, and how CommandLineParser options override it.
 * Each test gets a fresh temporary install folder holding a config that names only the common data
 * folder; registry results are supplied as FakeEngine variables.
 */
using System;
using System.IO;
using Alrinor.Setup.Infinity.Mba.Services;
using Alrinor.Setup.Infinity.Mba.Tools;
using Xunit;

namespace Alrinor.Setup.Infinity.Mba.Tests
{
    public class ConfigurationServiceTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets its own folder, which
        /// Dispose deletes.
        /// </summary>
        private readonly string installed = Path.Combine(Path.GetTempPath(), "mba-installed-" + Guid.NewGuid().ToString("N"));
        private readonly FakeEngine engine = new FakeEngine();

        public ConfigurationServiceTests()
        {
            Directory.CreateDirectory(installed);
            File.WriteAllText(Path.Combine(installed, "Infinity.exe.config"),
                "<configuration><appSettings><add key=\"Infinity.CommonApplicationData\" value=\"/data/common\" /></appSettings></configuration>");
        }

        public void Dispose() => Directory.Delete(installed, true);

        [Fact]
        public void DetectTakesTheInstalledFolderFromTheRegistryAndItsDataFoldersFromTheInstalledConfig()
        {
            // Both registry variables are set; the 32-bit InstallShield one is the one chosen.
            engine.Variables["InfinityFolderFromRegistry32InstallShield"] = installed;
            engine.Variables["InfinityFolderFromRegistry64"] = "/elsewhere";
            var service = new ConfigurationService(engine, new CommandLineParser(new string[0]));

            service.OnDetectComplete();

            // The detected folder is written back to the engine as a bundle variable.
            Assert.Equal(installed, engine.Variables["InfinityInstallFolder"]);
            Assert.Equal("/data/common", service.InfinityCommonApplicationDataFolderForAppConfig);
            // A folder that the installed config does not name falls back to its default and is
            // then not written to the new config.
            Assert.Null(service.InfinityLocalApplicationDataFolderForAppConfig);
            // No restart is requested without the command-line option.
            Assert.False(service.RestartAfterInstallation);
        }

        [Fact]
        public void CommandLineInstallPathAndRestartOverrideTheDetectedInstallation()
        {
            engine.Variables["InfinityFolderFromRegistry32InstallShield"] = "/old/install";
            // The command-line path wins over the registry folder "/old/install", and the bare
            // word "restart" turns restart on.
            var service = new ConfigurationService(engine, new CommandLineParser(new[] { "INSTALLPATH=" + installed, "restart" }));

            service.OnDetectComplete();

            Assert.Equal(installed, service.InfinityInstallFolder);
            Assert.Equal("/data/common", service.InfinityCommonApplicationDataFolder);
            Assert.True(service.RestartAfterInstallation);
        }

        [Fact]
        public void CommandLineParserReadsOnlyTheExactOptionForms()
        {
            // The lower-case "installpath=" is ignored; the value is everything after the first
            // "=", so "/a=b" stays whole, and "RESTART=1" is not the bare "restart" form.
            var parser = new CommandLineParser(new[] { "installpath=/lower", "INSTALLPATH=/a=b", "RESTART=1" });

            Assert.Equal("/a=b", parser.RequestedInstallPath);
            Assert.False(parser.RequestedRestartAfterInstallation);
        }
    }
}
