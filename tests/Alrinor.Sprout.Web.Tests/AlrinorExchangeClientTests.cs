/*
 * Runs the exchange client against an in-process exchange server seeded with two accounts, ids 1
 * and 2. It checks login, sending a folder, listing the inbox, downloading and error reporting.
 * Each test instance gets its own server and a random temp folder, and Dispose removes both.
 * Messages are sent from account 1 and read from account 2. Errors from synchronous calls are
 * expected wrapped in AggregateException, while awaited calls throw the exchange exception itself.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Alrinor.Exchange.Services;
using Alrinor.Exchange.Services.ServiceInterface;
using Alrinor.Sprout.Web;
using Xunit;

namespace Alrinor.Sprout.Web.Tests
{
    public sealed class AlrinorExchangeClientTests : IDisposable
    {
        private readonly ExchangeServer server = new ExchangeServer(new ExchangeService());
        /// <summary>
        /// The folder is only created when a test needs it, so Dispose checks that it exists before
        /// deleting it.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public AlrinorExchangeClientTests()
        {
            server.Service.AddAccount("anna", "pw-a", new LexUser(1, "Anna", "Alder"));
            server.Service.AddAccount("bert", "pw-b", new LexUser(2, "Bert", "Birch"));
        }

        public void Dispose()
        {
            server.Dispose();
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }

        /// <summary>
        /// Fails the test at once if login is refused, so any later failure points at the step
        /// actually under test.
        /// </summary>
        private AlrinorExchangeClient LoggedIn(string user, string password)
        {
            var client = new AlrinorExchangeClient(server.BaseAddress);
            Assert.True(client.Login(user, password));
            return client;
        }

        [Fact]
        public async Task SentFolderArrivesInRecipientsInboxAndDownloads()
        {
            var source = Directory.CreateDirectory(Path.Combine(folder, "job")).FullName;
            Directory.CreateDirectory(Path.Combine(source, "sub"));
            File.WriteAllText(Path.Combine(source, "a.txt"), "alpha");
            File.WriteAllText(Path.Combine(source, "sub", "b.txt"), "beta");

            var bert = new AlrinorExchangeManager(LoggedIn("bert", "pw-b"));
            await bert.PopulateContentsAsync();
            Assert.Empty(bert.InboxMessages);
            // The manager already knows the sender's user record before any message arrives.
            Assert.Equal("Anna", bert.UsersById[1].FirstName);

            var anna = LoggedIn("anna", "pw-a");
            // Sends to every user the service lists, and that list includes the recipient.
            anna.SendMessage(anna.GetUsers(), source, DataType.Folder, AlrinorExchangeClient.NotificationSettings.Default);

            await bert.PopulateContentsAsync();
            var message = Assert.Single(bert.InboxMessages);
            // The message takes the last segment of the source folder as its name, and every entry
            // from the folder is listed as a data file.
            Assert.Equal("job", message.Name);
            Assert.Equal(1, message.SenderId);
            Assert.All(message.Files, f => Assert.Equal(DataType.DataFile, f.Type));

            var target = Path.Combine(folder, "in");
            bert.Client.DownloadMessage(message, target);
            Assert.Equal("alpha", File.ReadAllText(Path.Combine(target, "a.txt")));
            Assert.Equal("beta", File.ReadAllText(Path.Combine(target, "sub", "b.txt")));
            // Once downloaded, a message is no longer listed in the inbox.
            Assert.Empty(await bert.Client.GetInboxMessagesAsync());
        }

        [Fact]
        public async Task DownloadIntoAFolderHoldingItsFilesFailsAsUnzip()
        {
            var source = Directory.CreateDirectory(Path.Combine(folder, "job")).FullName;
            File.WriteAllText(Path.Combine(source, "a.txt"), "alpha");
            var anna = LoggedIn("anna", "pw-a");
            anna.SendMessage(anna.GetUsers(), source, DataType.Folder, AlrinorExchangeClient.NotificationSettings.Default);

            var bert = LoggedIn("bert", "pw-b");
            var message = Assert.Single(await bert.GetInboxMessagesAsync());
            var target = Directory.CreateDirectory(Path.Combine(folder, "in")).FullName;
            // A file already in the target with the same name as one in the message makes the
            // download fail with the unzip result code.
            File.WriteAllText(Path.Combine(target, "a.txt"), "old");
            var ex = Assert.Throws<AggregateException>(() => bert.DownloadMessage(message, target));
            Assert.Equal(ServiceResultCode.E_UNZIP, ((AlrinorExchangeException)ex.InnerException).ResultCode);
        }

        [Fact]
        public void LoginFailsOnWrongPasswordAndAsksForTermsUntilAccepted()
        {
            var client = new AlrinorExchangeClient(server.BaseAddress);
            Assert.False(client.Login("anna", "wrong"));
            Assert.False(client.IsLoggedIn);

            server.Service.RequiredSlaId = "sla-7";
            server.Service.SlaUrl = "http://127.0.0.1/terms";
            // Once the service requires a terms id, the correct password alone is refused. The
            // client keeps the terms id and address that the service returned.
            Assert.False(client.Login("anna", "pw-a"));
            Assert.Equal("sla-7", client.SlaId);
            Assert.Equal("http://127.0.0.1/terms", client.SlaUrl);

            // Passing the stored id back accepts the terms and completes the login.
            Assert.True(client.Login("anna", "pw-a", client.SlaId));
            Assert.Equal(1, client.User.Id);
        }

        [Fact]
        public async Task ServiceErrorsArriveWithTheirResultCode()
        {
            var client = new AlrinorExchangeClient(server.BaseAddress);
            var notLoggedIn = await Assert.ThrowsAsync<AlrinorExchangeException>(() => client.GetInboxMessagesAsync());
            Assert.Equal(ServiceResultCode.E_ACCESSTOKEN_INVALID, notLoggedIn.ResultCode);

            client = LoggedIn("anna", "pw-a");
            // No message with this id exists on the server, so the download is expected to report
            // resource-not-found.
            var missing = new LexMessage { Id = 99, PackedLength = 1 };
            var ex = Assert.Throws<AggregateException>(() => client.DownloadMessage(missing, Path.Combine(folder, "x")));
            Assert.Equal(ServiceResultCode.E_RESOURCE_NOT_FOUND, ((AlrinorExchangeException)ex.InnerException).ResultCode);

            client.Logout();
            Assert.False(client.IsLoggedIn);
        }
    }
}
