/*
 * Exercises TelematicsService over an HttpClient that wraps TelematicsHttpHandler around a plain
 * HttpClientHandler and uses the server's address as its base. LoginAsync sets CurrentUser and
 * raises UserChanged. The user id then lists projects, a project id lists designs, and downloads
 * or uploads go through the same signed-in client. UserId and ProjectId are generated once per
 * run, so the seeded server rows and the assertions agree.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using Alrinor.Sprout.Service.Clients.Telematics;
using Alrinor.Sprout.Service.Contracts.Telematics;
using CloudServices.Server;
using Xunit;

namespace Alrinor.Sprout.Service.Clients.Tests
{
    public class TelematicsServiceTests
    {
        /// <summary>
        /// Static fields, so they are shared by all tests; each Server call seeds a fresh server
        /// with them.
        /// </summary>
        static readonly Guid UserId = Guid.NewGuid();
        static readonly Guid ProjectId = Guid.NewGuid();

        static TelematicsServer Server()
        {
            var server = new TelematicsServer();
            server.Users.Add(Tuple.Create("surveyor", "secret", UserId));
            server.Projects.Add(Tuple.Create(ProjectId, UserId, "Road"));
            return server;
        }

        /// <summary>The service as the program registers it: its handler, and the portal's address as base address.</summary>
        static TelematicsService Service(TelematicsServer server) =>
            new TelematicsService(new HttpClient(new TelematicsHttpHandler(new HttpClientHandler())) { BaseAddress = server.BaseUri });

        [Fact]
        public void SignInListAndDownload_WritesTheDesignOfTheProject()
        {
            using (var server = Server())
            {
                server.Designs.Add(new TelematicsServer.StoredDesign { Id = Guid.NewGuid(), ProjectId = ProjectId, Name = "road.xml", Content = new byte[] { 1, 2 } });
                var service = Service(server);
                int userChanged = 0;
                service.UserChanged += (s, e) => userChanged++;

                service.LoginAsync("surveyor", "secret", CancellationToken.None).Wait();
                Project project = service.GetProjectListAsync(service.CurrentUser.Id, CancellationToken.None).Result.Single();
                Design design = service.GetDataListAsync(project.Id, 1, CancellationToken.None).Result.Single();
                string path = Path.GetTempFileName();
                // Four bytes are written first, so the two-byte result proves the download
                // replaced the file rather than writing over its start.
                File.WriteAllBytes(path, new byte[] { 9, 9, 9, 9 });
                service.DownloadDesignAsync(project.Id, design, path, CancellationToken.None).Wait();

                // UserChanged must fire exactly once for the single sign-in.
                Assert.Equal(new object[] { "surveyor", 1, "Road", "road.xml" }, new object[] { service.CurrentUser.Name, userChanged, project.Name, design.Name });
                Assert.Equal(new byte[] { 1, 2 }, File.ReadAllBytes(path));
            }
        }

        [Fact]
        public void CreateDesign_UploadsTheFileToTheProject()
        {
            using (var server = Server())
            {
                var service = Service(server);
                int created = 0;
                service.DesignCreated += (s, e) => created++;
                service.LoginAsync("surveyor", "secret", CancellationToken.None).Wait();
                string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
                File.WriteAllBytes(path, new byte[] { 5, 6, 7 });
                Guid machine = Guid.NewGuid();

                // The machine id must become the design's only permission, and the stored name is
                // the upload path's file name with its extension.
                Design design = service.CreateDesignAsync(path, new[] { machine }, ProjectId, CancellationToken.None).Result;

                TelematicsServer.StoredDesign stored = server.Designs.Single();
                Assert.Equal(new object[] { design.Id, Path.GetFileName(path), machine, 1 }, new object[] { stored.Id, stored.Name, stored.Permissions.Single(), created });
                Assert.Equal(new byte[] { 5, 6, 7 }, stored.Content);
            }
        }

        [Fact]
        public void WrongCredentials_AreRefusedAndSignNobodyIn()
        {
            using (var server = Server())
            {
                var service = Service(server);

                // TestCredentialsAsync only answers true or false and does not sign in. That is
                // why CurrentUser is still null after the failed LoginAsync, even though valid
                // credentials were tested just before.
                Assert.False(service.TestCredentialsAsync("surveyor", "wrong").Result);
                Assert.True(service.TestCredentialsAsync("surveyor", "secret").Result);
                // A refused LoginAsync faults its task, and Wait surfaces that as
                // AggregateException.
                Assert.Throws<AggregateException>(() => service.LoginAsync("surveyor", "wrong", CancellationToken.None).Wait());
                Assert.Null(service.CurrentUser);
            }
        }
    }
}
