/*
 * Runs AutodeskBim360Client against a local Bim360Server that accepts the test's client id and
 * secret and grants only the refresh token "refresh-1". Each test points the static Forge BasePath
 * at its own server before creating a client. Sign-in goes through Authorize with settings whose
 * tokens are encrypted with KeyFile.Key. Authorize reports success by invoking a callback, which
 * each test turns into a ManualResetEventSlim signal and waits for with a timeout.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Service.Clients.AutodeskBim360;
using Alrinor.Sprout.Service.Contracts.AutodeskBim360;
using CloudServices.Server;
using Xunit;

namespace Alrinor.Sprout.Service.Clients.Tests
{
    public class AutodeskBim360ClientTests
    {
        [Fact]
        public void SignInListDownloadAndUpload_ReachesTheFilesOfTheProject()
        {
            using (var server = new Bim360Server(AuthorizationInfo.ClientId, AuthorizationInfo.ClientSecret, "refresh-1"))
            {
                // One hub, one project Bridge in it, a top folder with no parent and no content,
                // and a file of three bytes inside that folder.
                server.Hubs["hub-1"] = "Survey Hub";
                server.Projects.Add(Tuple.Create("b.project-1", "hub-1", "Bridge"));
                var top = new ProcoreEntry("b.project-1", null, "Project Files", null);
                server.Entries.Add(top);
                server.Entries.Add(new ProcoreEntry("b.project-1", top.Id, "points.csv", new byte[] { 4, 5, 6 }));
                // Set after the server exists, since it uses the server's own BaseUri. The client
                // is created afterwards.
                Autodesk.Forge.Configuration.Default.BasePath = server.BaseUri.AbsoluteUri;

                var client = new AutodeskBim360Client();
                var signedIn = new ManualResetEventSlim();
                // The access token "old" is not one the server issued, so signing in depends on
                // the refresh token "refresh-1" being accepted.
                client.Authorize(new OAuth2Settings { AccessToken = "old".Encrypt(KeyFile.Key), RefreshToken = "refresh-1".Encrypt(KeyFile.Key) }, _ => signedIn.Set());
                Assert.True(signedIn.Wait(TimeSpan.FromSeconds(20)) && client.HasValidAuthorization());

                // Each level holds exactly one item, so Single throws if the listing returns more
                // or fewer. The walk goes hub, project, top folder, file, latest version.
                Asset hub = client.GetHubs().Result.Single();
                Asset project = client.GetHubProjects(hub).Result.Single();
                Asset folder = client.GetProjectTopFolders(project).Result.Single();
                Asset file = client.GetFolderContents(folder).Result.Single();
                Asset version = client.GetItemMostRecentVersion(file).Result;
                Assert.Equal(new[] { "Survey Hub", "Bridge", "Project Files", "points.csv" }, new[] { hub.Name, project.Name, folder.Name, file.Name });
                Assert.Equal(new[] { AssetKind.Project, AssetKind.Folder, AssetKind.Item, AssetKind.Version }, new[] { project.AssetKind, folder.AssetKind, file.AssetKind, version.AssetKind });
                // The version size is the length of the file's content, the three bytes 4, 5, 6.
                Assert.Equal(3, version.StorageSize);

                string downloaded = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");
                string completed = null;
                // Maps the version to a fresh temporary path. The second argument returns true for
                // every call. The third receives the path of a finished download, which must equal
                // the target.
                client.Download(new System.Collections.Generic.Dictionary<Asset, string> { { version, downloaded } }, _ => true, p => completed = p).Wait();
                Assert.Equal(downloaded, completed);
                Assert.Equal(new byte[] { 4, 5, 6 }, File.ReadAllBytes(downloaded));

                string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");
                File.WriteAllBytes(path, new byte[] { 1, 2 });
                client.Upload(path, folder).Wait();

                // The server keeps the upload under the file name of the local path, with one
                // version holding the bytes 1, 2.
                Assert.Equal(new byte[] { 1, 2 }, server.Entries.Single(e => e.Name == Path.GetFileName(path)).Versions.Single());
                // The folder now lists points.csv and the uploaded file.
                Assert.Equal(2, client.GetFolderContents(folder).Result.Count);
            }
        }

        [Fact]
        public void SignIn_WithARefreshTokenTheServiceDidNotGrant_StaysSignedOut()
        {
            using (var server = new Bim360Server(AuthorizationInfo.ClientId, AuthorizationInfo.ClientSecret, "refresh-1"))
            {
                Autodesk.Forge.Configuration.Default.BasePath = server.BaseUri.AbsoluteUri;
                var client = new AutodeskBim360Client();
                var called = new ManualResetEventSlim();

                // The refresh token "other" is not the one the server grants, so the callback must
                // not run within the two-second wait.
                client.Authorize(new OAuth2Settings { AccessToken = "old".Encrypt(KeyFile.Key), RefreshToken = "other".Encrypt(KeyFile.Key) }, _ => called.Set());

                Assert.False(called.Wait(TimeSpan.FromSeconds(2)));
                Assert.False(client.HasValidAuthorization());
            }
        }

        [Fact]
        public void SignIn_SavesTheNewTokens_SoTheNextSignInSucceeds()
        {
            using (var server = new Bim360Server(AuthorizationInfo.ClientId, AuthorizationInfo.ClientSecret, "refresh-1"))
            {
                Autodesk.Forge.Configuration.Default.BasePath = server.BaseUri.AbsoluteUri;
                IOAuth2Settings saved = null;
                var signedIn = new ManualResetEventSlim();
                // The settings handed to the callback are captured.
                new AutodeskBim360Client().Authorize(new OAuth2Settings { AccessToken = "old".Encrypt(KeyFile.Key), RefreshToken = "refresh-1".Encrypt(KeyFile.Key) }, s => { saved = s; signedIn.Set(); });
                Assert.True(signedIn.Wait(TimeSpan.FromSeconds(20)));

                // A fresh client gets only those captured settings, so its sign-in can succeed
                // only if the callback carried working tokens.
                var client = new AutodeskBim360Client();
                var signedInAgain = new ManualResetEventSlim();
                client.Authorize(saved, _ => signedInAgain.Set());

                Assert.True(signedInAgain.Wait(TimeSpan.FromSeconds(20)) && client.HasValidAuthorization());
            }
        }
    }
}
