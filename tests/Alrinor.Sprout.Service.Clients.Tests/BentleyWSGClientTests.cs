/*
 * Exercises BentleyWSGClient against an in-process BentleyWsgServer seeded with one repository,
 * one project and one document. The tests cover sign-in, listing down the repository, project and
 * document chain, download, upload and a refused sign-in. Each test starts its own server through
 * StartServer and disposes it at the end of its using block, so no server state is shared between
 * tests. SignIn must come before any listing or transfer call: the wrong-password test shows that
 * listing reports errors when TryLogon was refused.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using Alrinor.Sprout.Service.Clients.BentleyWSG;
using Alrinor.Sprout.Service.Contracts.BentleyWSG;
using CloudServices.Server;
using RestSharp;
using Xunit;

namespace Alrinor.Sprout.Service.Clients.Tests
{
    public class BentleyWSGClientTests
    {
        /// <summary>
        /// The server accepts only the password given to its constructor. The document's fourth
        /// argument is the project id, which the upload test later checks through ParentId.
        /// </summary>
        private static BentleyWsgServer StartServer()
        {
            var server = new BentleyWsgServer("secret");
            server.AddRepository("repo1", "Survey data");
            server.Projects.Add(new WsgInstance("repo1", "p1", "Bridge", null));
            server.Documents.Add(new WsgInstance("repo1", "d1", "points.csv", "p1", new byte[] { 1, 2, 3 }));
            return server;
        }

        private static BentleyWSGClient SignIn(BentleyWsgServer server, string password)
        {
            var client = new BentleyWSGClient(new RestClient());
            // NetworkCredential is used only to turn the plain password into a SecurePassword. Its
            // user name stays empty because TryLogon takes the user separately.
            var result = client.TryLogon(server.BaseUri.AbsoluteUri, "surveyor", new NetworkCredential(string.Empty, password).SecurePassword, false, CancellationToken.None).Result;
            // Ties the reported result to the client's state: a refused logon must leave
            // IsLoggedIn false and an accepted one true. This lets SignIn serve both the
            // right-password and the wrong-password tests.
            Assert.Equal(client.IsLoggedIn, result.Result);
            return client;
        }

        [Fact]
        public void SignInListAndDownload_GetsTheDocumentOfTheProject()
        {
            using (var server = StartServer())
            {
                var client = SignIn(server, "secret");
                var repository = client.GetRepositories(CancellationToken.None).Result.Result.Single();
                var project = client.GetProjects(repository.Id, CancellationToken.None).Result.Result.Single();
                var document = client.GetDocuments(repository.Id, project.Id, CancellationToken.None).Result.Result.Single();
                string path = Path.GetTempFileName();

                // The callback answers whether an existing file may be overwritten.
                // GetTempFileName has already created an empty file at path, so the callback must
                // return true for the bytes to be written.
                var downloaded = client.Download(new Dictionary<Asset, string> { { document, path } }, CancellationToken.None, _ => true).Result;

                Assert.Equal(new[] { "Survey data", "Bridge", "points.csv" }, new[] { repository.Name, project.Name, document.Name });
                Assert.True(downloaded.Result);
                Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(path));
            }
        }

        [Fact]
        public void Download_KeepsAnExistingFileWhenOverwritingIsDeclined()
        {
            using (var server = StartServer())
            {
                var client = SignIn(server, "secret");
                var document = client.GetDocuments("repo1", "p1", CancellationToken.None).Result.Result.Single();
                string path = Path.GetTempFileName();
                // The single pre-filled byte lets the assertion tell a kept file from one replaced
                // by the three stored bytes.
                File.WriteAllBytes(path, new byte[] { 9 });

                client.Download(new Dictionary<Asset, string> { { document, path } }, CancellationToken.None, _ => false).Wait();

                Assert.Equal(new byte[] { 9 }, File.ReadAllBytes(path));
            }
        }

        [Fact]
        public void Upload_CreatesTheDocumentInTheProject()
        {
            using (var server = StartServer())
            {
                var client = SignIn(server, "secret");
                // A fresh random directory lets the file name stay fixed. The server stores the
                // document under that name without its extension, which is what the lookup below
                // expects.
                string path = Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName, "stakeout.txt");
                File.WriteAllText(path, "P1,10,20");

                // Only the ids are filled in: the target is project p1, addressed through its
                // repository, and that is all Upload needs to place the document.
                var result = client.Upload(path, new Asset { Id = "p1", Repository = new Repository { Id = "repo1" } }, CancellationToken.None).Result;

                Assert.True(result.Result);
                // Single also proves that exactly one document named stakeout exists beside the
                // seeded points.csv.
                WsgInstance created = server.Documents.Single(d => d.Name == "stakeout");
                Assert.Equal("p1", created.ParentId);
                Assert.Equal("P1,10,20", System.Text.Encoding.UTF8.GetString(created.Content));
            }
        }

        [Fact]
        public void SignIn_WithAWrongPassword_IsRefusedAndListsNothing()
        {
            using (var server = StartServer())
            {
                var client = SignIn(server, "wrong");

                Assert.False(client.IsLoggedIn);
                // After a refused logon, listing reports errors rather than returning an empty
                // list.
                Assert.True(client.GetRepositories(CancellationToken.None).Result.HasErrors);
            }
        }
    }
}
