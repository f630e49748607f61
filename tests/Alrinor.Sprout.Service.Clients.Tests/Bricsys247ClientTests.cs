/*
 * Runs a full sequence of sign-in, browse, download, upload and sign-off with Bricsys247Client
 * against an in-process Bricsys247Server. The client reads its service address from the
 * ServicesConfiguration section, so the steps run inside a separate AppDomain whose configuration
 * file is written to point at the server. Runner crosses the domain boundary by reference and
 * returns only strings, so none of the client's types are marshalled back. The server's users,
 * projects and entries are filled before the domain starts and are inspected after
 * InConfiguredDomain has unloaded it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Alrinor.Sprout.Service.Clients.Bricsys247;
using Alrinor.Sprout.Service.Contracts.Bricsys247;
using CloudServices.Server;
using Xunit;

namespace Alrinor.Sprout.Service.Clients.Tests
{
    public class Bricsys247ClientTests
    {
        [Fact]
        public void SignInListDownloadAndUpload_ReachTheDocumentsOfTheProject()
        {
            using (var server = new Bricsys247Server())
            {
                server.Users["surveyor"] = "secret";
                server.Projects["p1"] = "Bridge";
                // The folder is added first so that its generated Id can be the parent of the
                // document. The same Id is later the upload target the assertion looks for.
                var folder = new ProcoreEntry("p1", null, "Drawings", null);
                server.Entries.Add(folder);
                server.Entries.Add(new ProcoreEntry("p1", folder.Id, "plan.dwg", new byte[] { 4, 5, 6 }));
                // The unique working directory holds the downloaded copy under down and the upload
                // source. It is deleted only when every assertion has passed.
                string work = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(work);

                string[] seen = InConfiguredDomain(server, runner => runner.Run(work));

                // Expected order: the refused first logon gives False, then one Name:ItemType pair
                // for each level, then the sign-off result True.
                Assert.Equal(new[] { "False", "Bridge:Project", "Drawings:Folder", "plan.dwg:Document", "True" }, seen);
                Assert.Equal(new byte[] { 4, 5, 6 }, File.ReadAllBytes(Path.Combine(work, "down", "plan.dwg")));
                // The uploaded bytes must be the single version of a new entry under the same
                // folder, not an extra version of plan.dwg.
                Assert.Equal(new byte[] { 1, 2 }, server.Entries.Single(e => e.Name == "up.txt" && e.ParentId == folder.Id).Versions.Single());
                Directory.Delete(work, true);
            }
        }

        /// <summary>
        /// The service address is read once per process from the services configuration, so the client runs in its own
        /// domain whose configuration file points the "Bricsys247" endpoint at the stand-in.
        /// </summary>
        static T InConfiguredDomain<T>(StandInServer server, Func<Runner, T> run)
        {
            // A unique file name keeps concurrent tests from overwriting each other's
            // configuration. Only the Bricsys247 endpoint is set, and the storage list is left
            // empty.
            string config = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".config");
            File.WriteAllText(config,
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><configSections>" +
                "<section name=\"ServicesConfiguration\" type=\"Alrinor.Sprout.Service.Contracts.Configuration.ServicesConfiguration, Alrinor.Sprout.Service.Contracts.Configuration\" />" +
                "</configSections><ServicesConfiguration><EndpointServices>" +
                "<service ServiceName=\"Bricsys247\" EndpointAddress=\"" + server.BaseUri.AbsoluteUri + "\" />" +
                "</EndpointServices><AzureStorageServices /></ServicesConfiguration></configuration>");
            // ApplicationBase is the test's own directory, so the new domain can load both the
            // client and this test assembly.
            AppDomain domain = AppDomain.CreateDomain("bricsys", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            try
            {
                // CreateInstanceAndUnwrap returns a proxy because Runner derives from
                // MarshalByRefObject. run is called while the domain is still alive, before
                // finally unloads it.
                return run((Runner)domain.CreateInstanceAndUnwrap(typeof(Runner).Assembly.FullName, typeof(Runner).FullName));
            }
            finally
            {
                // Unloading discards the client together with the address it read. The
                // configuration file is removed even when run throws.
                AppDomain.Unload(domain);
                File.Delete(config);
            }
        }

        /// <summary>
        /// Public, sealed and with a default constructor, so that CreateInstanceAndUnwrap can build
        /// it by name in the other domain.
        /// </summary>
        public sealed class Runner : MarshalByRefObject
        {
            /// <summary>
            /// Signs in (first with a wrong password), lists a project's folder down to its document, downloads it to
            /// work/down, uploads work/up.txt to the folder, and signs off; returns what each step saw.
            /// </summary>
            public string[] Run(string work)
            {
                var client = new Bricsys247Client();
                // The first logon uses a wrong password, so the sequence also shows that a refused
                // attempt does not block the correct one that follows.
                var seen = new List<string> { client.TryLogon("surveyor", "wrong").Result.ToString() };
                client.TryLogon("surveyor", "secret").Wait();
                Asset project = client.GetProjects(CancellationToken.None).Result.Single();
                Asset folder = client.GetFolders(project.Id, CancellationToken.None).Result.Single();
                Asset document = client.GetDocuments(folder.Id, CancellationToken.None).Result.Single();
                seen.AddRange(new[] { project, folder, document }.Select(a => a.Name + ":" + a.ItemType));
                // The folder holds only a document, so the separate sub-folder query must return
                // nothing.
                Assert.Empty(client.GetSubFolders(folder.Id, CancellationToken.None).Result);

                // The down directory does not exist yet, so Download must create it for the file
                // to be written.
                client.Download(new Dictionary<Asset, string> { { document, Path.Combine(work, "down", document.Name) } }, CancellationToken.None, _ => true).Wait();
                string upload = Path.Combine(work, "up.txt");
                File.WriteAllBytes(upload, new byte[] { 1, 2 });
                client.Upload(upload, folder, CancellationToken.None).Wait();
                seen.Add(client.TryLogoff().Result.ToString());
                return seen.ToArray();
            }
        }
    }
}
