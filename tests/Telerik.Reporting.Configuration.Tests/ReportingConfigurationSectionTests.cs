/*
 * Checks that the reporting configuration section reads its cache provider, provider parameters,
 * render extensions and assembly references from an application configuration file, and that
 * defaults appear when no section is present. The first test writes the XML constant to a
 * temporary file, maps it as an exe configuration, casts the named section and checks each value,
 * then deletes the file. The second test reads the process-wide current configuration instead.
 */
using System.Configuration;
using System.IO;
using System.Linq;
using Telerik.Reporting.Configuration;
using Xunit;

namespace Telerik.Reporting.Configuration.Tests
{
    public class ReportingConfigurationSectionTests
    {
        /// <summary>
        /// The section name under configSections must match both the element name and the string
        /// passed to GetSection, and the Cache provider attribute names the single entry in
        /// Providers.
        /// </summary>
        const string Config = @"<?xml version=""1.0""?>
<configuration>
  <configSections>
    <section name=""Telerik.Reporting"" type=""Telerik.Reporting.Configuration.ReportingConfigurationSection, Telerik.Reporting.Configuration"" />
  </configSections>
  <Telerik.Reporting>
    <Cache provider=""Files"">
      <Providers>
        <Provider name=""Files"" type=""Some.Provider, Some.Assembly"">
          <Parameters>
            <Parameter name=""basePath"" value=""cache"" />
          </Parameters>
        </Provider>
      </Providers>
    </Cache>
    <Extensions>
      <Render>
        <Extension name=""PDF"" />
      </Render>
    </Extensions>
    <AssemblyReferences>
      <add name=""MyFunctions"" version=""1.2.3.4"" />
    </AssemblyReferences>
  </Telerik.Reporting>
</configuration>";

        [Fact]
        public void SectionLoadsCacheProvidersExtensionsAndAssemblyReferences()
        {
            // GetTempFileName creates the file on disk, so the finally block must delete it even
            // when an assertion fails.
            string path = Path.GetTempFileName();
            File.WriteAllText(path, Config);
            try
            {
                var map = new ExeConfigurationFileMap { ExeConfigFilename = path };
                // ConfigurationUserLevel.None opens only the mapped file, with no per-user
                // configuration layered on top.
                var configuration = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
                var section = (ReportingConfigurationSection)configuration.GetSection("Telerik.Reporting");

                Assert.Equal("Files", section.Cache.Provider);
                ProviderElement provider = section.Cache.Providers.Single();
                Assert.Equal("Some.Provider, Some.Assembly", provider.Type);
                Assert.Equal("cache", provider.Parameters["basePath"].Value);
                Assert.Equal("PDF", section.Extensions.All["PDF"].Name);
                AssemblyNameElement reference = section.AssemblyReferences.Single();
                Assert.Equal("MyFunctions", reference.AssemblyName.Name);
                Assert.Equal(new System.Version(1, 2, 3, 4), reference.AssemblyName.Version);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void MissingSectionGivesDefaults()
        {
            // Expects an empty string rather than null for the provider when the running process's
            // configuration has no reporting section.
            Assert.Equal(string.Empty, ReportingConfiguration.Current.Cache.Provider);
        }
    }
}
