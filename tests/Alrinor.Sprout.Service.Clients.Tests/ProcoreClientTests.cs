/*
 * Tests ProcoreClient against an in-process ProcoreServer that knows one app id, its secret and
 * one authorisation code. Authorize exchanges the code and hands the resulting settings to a
 * callback, which SignIn captures. The later listing calls walk from company to project to files.
 * Each test builds its own server, so uploads and their versions never leak between tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Service.Clients.Procore;
using Alrinor.Sprout.Service.Contracts.Procore;
using CloudServices.Server;
using RestSharp;
using Xunit;

namespace Alrinor.Sprout.Service.Clients.Tests
{
    public class ProcoreClientTests
    {
        private static ProcoreServer StartServer()
        {
            // The third argument is the only code Authorize accepts. A project row is id, company
            // id and name, and the entry's parent is the project id written as a string.
            var server = new ProcoreServer("test-app", "test-app-secret", "code-42");
            server.Companies[7] = "Survey Ltd";
            server.Projects.Add(Tuple.Create(11L, 7L, "Bridge"));
            server.Entries.Add(new ProcoreEntry("11", null, "points.csv", new byte[] { 4, 5, 6 }));
            return server;
        }

        private static ProcoreClient SignIn(ProcoreServer server, string code, out IOAuth2Settings saved)
        {
            var client = new ProcoreClient(new RestClient(server.BaseUri));
            IOAuth2Settings settings = null;
            // The callback runs only on success, and the next assertion pins this: an error result
            // must come with no saved settings.
            var result = client.Authorize(code, s => settings = s, CancellationToken.None).Result;
            Assert.Equal(result.HasErrors, settings == null);
            saved = settings;
            return client;
        }

        [Fact]
        public void SignInListAndDownload_GetsTheFileOfTheProject()
        {
            using (var server = StartServer())
            {
                var client = SignIn(server, "code-42", out _);
                var company = client.GetCompanies(CancellationToken.None).Result.Result.Single();
                var project = client.GetProjects(company.Id, CancellationToken.None).Result.Result.Single();
                var file = client.GetFoldersAndFiles(project.Id, CancellationToken.None).Result.Result.Single();
                string path = Path.GetTempFileName();

                var downloaded = client.Download(new Dictionary<Asset, string> { { file, path } }, CancellationToken.None, _ => true).Result;

                Assert.Equal(new[] { "Survey Ltd", "Bridge", "points.csv" }, new[] { company.Name, project.Name, file.Name });
                // The error message is passed so that a failed download reports the server's
                // reason.
                Assert.False(downloaded.HasErrors, downloaded.ErrorMessage);
                Assert.Equal(new byte[] { 4, 5, 6 }, File.ReadAllBytes(path));
            }
        }

        [Fact]
        public void Upload_AddsANewFileThenANewVersionOfIt()
        {
            using (var server = StartServer())
            {
                var client = SignIn(server, "code-42", out _);
                // The company id is given as text, matching the key used when the server was
                // seeded.
                var project = client.GetProjects("7", CancellationToken.None).Result.Result.Single();
                string path = Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName, "stakeout.txt");
                File.WriteAllText(path, "v1");

                // The first upload targets the project and so creates the file.
                var first = client.Upload(path, project, CancellationToken.None).Result;
                var uploaded = client.GetFoldersAndFiles(project.Id, CancellationToken.None).Result.Result.Single(a => a.Name == "stakeout.txt");
                File.WriteAllText(path, "v2");
                // The second upload targets the file asset just listed, so the server adds a
                // version instead of a second entry.
                var second = client.Upload(path, uploaded, CancellationToken.None).Result;

                Assert.False(first.HasErrors || second.HasErrors);
                // Single confirms there is one entry, and its versions, in order, are the two file
                // contents.
                Assert.Equal(new[] { "v1", "v2" }, server.Entries.Single(e => e.Name == "stakeout.txt").Versions.Select(v => System.Text.Encoding.UTF8.GetString(v)));
            }
        }

        [Fact]
        public void SignIn_WithAnUnknownCode_IsRefusedAndListsNothing()
        {
            using (var server = StartServer())
            {
                var client = SignIn(server, "forged", out IOAuth2Settings saved);

                Assert.Null(saved);
                // Without saved settings, a listing after the refused code reports errors.
                Assert.True(client.GetCompanies(CancellationToken.None).Result.HasErrors);
            }
        }
    }
}
