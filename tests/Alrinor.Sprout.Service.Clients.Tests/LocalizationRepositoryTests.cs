/*
 * Drives LocalizationRepository against an in-process LocalizationServer that accepts a single
 * user name and password. One test adds a bundle, uploads a file as an item of it, and reads the
 * item back both through the bundle listing and through a lookup by name and type. The other test
 * shows that with wrong credentials the bundle list comes back empty instead of failing.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using Alrinor.Sprout.Service.Clients.Localization;
using Alrinor.Sprout.Service.Localization.Contracts.Models;
using CloudServices.Server;
using Xunit;

namespace Alrinor.Sprout.Service.Clients.Tests
{
    public class LocalizationRepositoryTests
    {
        [Fact]
        public void UploadData_SignsInAndStoresTheItemInItsBundle()
        {
            var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            var file = Path.Combine(folder, "geoid.txt");
            File.WriteAllText(file, "geoid data");
            using (var server = new LocalizationServer("tester", "secret"))
            {
                var repository = new LocalizationRepository(server.BaseUri, new HttpClient(), LocalizationRepository.Role.User, new NetworkCredential("tester", "secret"));

                var bundle = repository.AddBundle(null, new DataBundle { Name = "Europe" });
                // UploadData takes the type before the name, while GetDataItemAsync below takes
                // the name before the type.
                var item = repository.UploadData(bundle.Id, "Geoid", "EGM", file, new List<int>(), new DataItemContent[0]);

                Assert.NotNull(item);
                Assert.Equal("geoid.txt", item.FileName);
                // The server stores content by item id, so a non-empty entry proves that the file
                // body arrived, not just the metadata.
                Assert.True(server.Files[item.Id].Length > 0);
                Assert.Equal("EGM", repository.GetBundles().Single().Items.Single().Name);
                Assert.Equal(item.Id, repository.GetDataItemAsync(bundle.Id, "EGM", "Geoid", CancellationToken.None).Result.Id);
            }
            Directory.Delete(folder, true);
        }

        [Fact]
        public void GetBundles_WithRefusedSignIn_IsEmpty()
        {
            using (var server = new LocalizationServer("tester", "secret"))
            {
                // The password differs from the one the server was built with, so sign-in is
                // refused before the listing.
                var repository = new LocalizationRepository(server.BaseUri, new HttpClient(), LocalizationRepository.Role.User, new NetworkCredential("tester", "wrong"));

                Assert.Empty(repository.GetBundles());
            }
        }
    }
}
