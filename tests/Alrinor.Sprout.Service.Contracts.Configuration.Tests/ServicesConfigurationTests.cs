/*
 * Reads a ServicesConfiguration section from a configuration file written to disk and checks that
 * endpoint entries and Azure storage entries are parsed with their attributes.
 * OpenMappedExeConfiguration loads that file directly, so the test does not depend on the test
 * host's own configuration.
 */
using System.Configuration;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Service.Contracts.Configuration;
using Xunit;

namespace Alrinor.Sprout.Service.Contracts.Configuration.Tests
{
    public class ServicesConfigurationTests
    {
        /// <summary>
        /// The section is registered in configSections under the name the test later passes to
        /// GetSection. It holds two endpoints and one storage entry, and the connection string is
        /// not checked.
        /// </summary>
        private const string ConfigText =
            "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<configuration>\n  <configSections>\n" +
            "    <section name=\"ServicesConfiguration\" type=\"Alrinor.Sprout.Service.Contracts.Configuration.ServicesConfiguration, Alrinor.Sprout.Service.Contracts.Configuration\" />\n" +
            "  </configSections>\n  <ServicesConfiguration>\n    <EndpointServices>\n" +
            "      <service ServiceName=\"LocalizationRepository\" EndpointAddress=\"http://127.0.0.1:5000/\" />\n" +
            "      <service ServiceName=\"GNSSDownload\" EndpointAddress=\"http://127.0.0.1:5001/\" />\n" +
            "    </EndpointServices>\n    <AzureStorageServices>\n" +
            "      <AzureStorage ServiceName=\"LocalizationStorage\" ConnectionString=\"AA==\" FileSharer=\"share\" />\n" +
            "    </AzureStorageServices>\n  </ServicesConfiguration>\n</configuration>\n";

        [Fact]
        public void ReadsEndpointsAndStorageFromTheSection()
        {
            var path = Path.GetTempFileName();
            File.WriteAllText(path, ConfigText);
            try
            {
                var map = new ExeConfigurationFileMap { ExeConfigFilename = path };
                var configuration = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
                // The cast succeeds only because configSections maps this name to the
                // ServicesConfiguration type in its assembly.
                var section = (ServicesConfiguration)configuration.GetSection(nameof(ServicesConfiguration));

                // SingleOrDefault together with ?. makes a missing or misnamed entry fail on the
                // value comparison instead of throwing here.
                var endpoint = section.ServiceEndpoints.OfType<ServiceEndpointConfiguration>()
                    .SingleOrDefault(ep => ep.ServiceName == ServicesConfiguration.LocalizationRepositoryService);
                Assert.Equal("http://127.0.0.1:5000/", endpoint?.EndpointAddress);
                // Indexing by position shows that the collection keeps the order of the file.
                Assert.Equal("GNSSDownload", section.ServiceEndpoints[1].ServiceName);

                var storage = section.AzureStorageElements.OfType<AzureStorageConfiguration>().Single();
                // The constant must equal the ServiceName written in the file.
                Assert.Equal(ServicesConfiguration.LocalizationStorageService, storage.ServiceName);
                Assert.Equal("share", storage.FileSharer);
            }
            finally
            {
                // The temporary file is removed whether or not an assertion fails.
                File.Delete(path);
            }
        }
    }
}
