/*
 * Verifies that LocalizationFileDownloader copies a file from Azure file storage into a local
 * folder byte for byte, using a payload the test expects to arrive in more than one chunk. The
 * downloader takes its storage connection string from the ServicesConfiguration section. The test
 * therefore writes a configuration file, starts a separate AppDomain with it and calls the
 * downloader through a Runner proxy. The file is served by an in-process AzureFileServer, and the
 * local copy is compared only after the domain has been unloaded.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Alrinor.Sprout.Service.Clients.Localization;
using Alrinor.Sprout.Service.Localization.Contracts.Models;
using CloudServices.Server;
using Xunit;

namespace Alrinor.Sprout.Service.Clients.Tests
{
    public class LocalizationFileDownloaderTests
    {
        [Fact]
        public void DownloadAsync_WritesTheStoredFileInChunks()
        {
            // A seeded Random gives the same 250000 bytes on every run, so dropped or reordered
            // chunks would show up as a mismatch.
            var data = new byte[250000];
            new Random(1).NextBytes(data);
            var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            using (var server = new AzureFileServer("devstore"))
            {
                // The stored key is the share name followed by the relative download URL used
                // below; FileSharer in the configuration supplies the share part.
                server.Files["regional/geoids/egm.7z"] = data;
                // The storage setting is read once per process, so the download runs in its own domain
                // whose configuration file points the connection string at the stand-in.
                var connection = "DefaultEndpointsProtocol=http;AccountName=devstore;AccountKey=" + Convert.ToBase64String(new byte[64]) +
                    ";FileEndpoint=" + server.BaseUri.AbsoluteUri.TrimEnd('/');
                // The connection string is encrypted with DPAPI at machine scope and written as
                // Base64, the form in which the configuration section carries it. FileEndpoint
                // gets the server address without its trailing slash.
                var encrypted = Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(connection), null, DataProtectionScope.LocalMachine));
                var config = Path.Combine(folder, "test.config");
                // Besides the storage entry, the file redirects older Newtonsoft.Json references
                // to one version, because the new domain takes its binding rules only from this
                // file.
                File.WriteAllText(config,
                    "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><configSections>" +
                    "<section name=\"ServicesConfiguration\" type=\"Alrinor.Sprout.Service.Contracts.Configuration.ServicesConfiguration, Alrinor.Sprout.Service.Contracts.Configuration\" />" +
                    "</configSections><ServicesConfiguration><EndpointServices /><AzureStorageServices>" +
                    "<AzureStorage ServiceName=\"LocalizationStorage\" ConnectionString=\"" + encrypted + "\" FileSharer=\"regional\" />" +
                    "</AzureStorageServices></ServicesConfiguration><runtime><assemblyBinding xmlns=\"urn:schemas-microsoft-com:asm.v1\"><dependentAssembly>" +
                    "<assemblyIdentity name=\"Newtonsoft.Json\" publicKeyToken=\"30ad4fe6b2a6aeed\" culture=\"neutral\" />" +
                    "<bindingRedirect oldVersion=\"0.0.0.0-13.0.0.0\" newVersion=\"13.0.0.0\" /></dependentAssembly></assemblyBinding></runtime></configuration>");
                var domain = AppDomain.CreateDomain("download", null, new AppDomainSetup
                {
                    ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                    ConfigurationFile = config
                });
                try
                {
                    var runner = (Runner)domain.CreateInstanceAndUnwrap(typeof(Runner).Assembly.FullName, typeof(Runner).FullName);
                    // The size passed is the stored length, which reaches the downloader as
                    // DataItem.FileSize.
                    runner.Download("geoids/egm.7z", data.Length, folder);
                }
                finally
                {
                    // Unloading in finally frees the domain even if the download throws; the
                    // server is disposed right after.
                    AppDomain.Unload(domain);
                }
            }

            // The file lands in the folder under the last segment of the download URL.
            Assert.Equal(data, File.ReadAllBytes(Path.Combine(folder, "egm.7z")));
            Directory.Delete(folder, true);
        }

        public sealed class Runner : MarshalByRefObject
        {
            /// <summary>
            /// Runs inside the other domain. Wait blocks until the download ends, so a failure
            /// surfaces through the proxy call.
            /// </summary>
            public void Download(string url, long size, string folder) =>
                new LocalizationFileDownloader().DownloadAsync(new DataItem { DownloadUrl = url, FileSize = size }, folder, CancellationToken.None, null).Wait();
        }
    }
}
