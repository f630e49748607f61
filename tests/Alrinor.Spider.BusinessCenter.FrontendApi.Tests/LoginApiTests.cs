using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Alrinor.Spider.UAMAdminServer;
using Xunit;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Tests
{
	/// <summary>
	/// REST API v11 through SbcApiHttpService on Kestrel, with the in-memory server stand-in
	/// registered as the UAM admin service.
	/// </summary>
	public sealed partial class LoginApiTests : IAsyncLifetime
	{
		private readonly SbcApiHttpService _service = new SbcApiHttpService();
		private readonly InMemoryUAMAdminService _server = new InMemoryUAMAdminService();
		private HttpClient _client;

		public async Task InitializeAsync()
		{
			_server.AddUser("admin", "secret", UserPrivileges.MasterAdmin);
			_server.AddUser("rover7", "pw", UserPrivileges.User).FirstName = "Rosa";
			_service.RegisterUAMAdminService(_server.Contract);
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			var baseUrl = $"http://127.0.0.1:{port}";
			await _service.StartAsync(new[] { baseUrl }, new string[0]);
			_client = new HttpClient { BaseAddress = new Uri(baseUrl) };
		}

		public async Task DisposeAsync()
		{
			_client?.Dispose();
			await _service.StopAsync();
		}

		private async Task<HttpResponseMessage> SendAsync(HttpMethod method, string path, string json = null)
		{
			var token = (await Login("secret")).Headers.GetValues("X-SBC-Auth").Single();
			var request = new HttpRequestMessage(method, path);
			request.Headers.Add("X-SBC-Auth", token);
			if (json != null) request.Content = new StringContent(json, Encoding.UTF8, "application/json");
			return await _client.SendAsync(request);
		}

		[Fact]
		public async Task SubscriptionsAreCreatedReadListedEditedAndDeleted()
		{
			_server.AddPackage("RTK year", "RTK-1Y");
			var created = await SendAsync(HttpMethod.Post, "/v11/subscriptions", "{\"userId\":2,\"articleId\":1,\"status\":\"Active\",\"expiryDate\":\"2027-01-31T00:00:00\"}");
			Assert.Equal(HttpStatusCode.Created, created.StatusCode);
			var id = JsonDocument.Parse(await created.Content.ReadAsStringAsync()).RootElement.GetProperty("id").GetString();
			Assert.Equal(HttpStatusCode.Conflict, (await SendAsync(HttpMethod.Post, $"/v11/subscriptions/{id}", "{\"userId\":2,\"articleId\":1,\"status\":\"Active\"}")).StatusCode);

			Assert.Contains("\"userId\":2", await (await SendAsync(HttpMethod.Get, $"/v11/subscriptions/{id}")).Content.ReadAsStringAsync());
			Assert.Contains($"\"id\":\"{id}\"", await (await SendAsync(HttpMethod.Get, "/v11/subscriptions")).Content.ReadAsStringAsync());
			Assert.Equal(HttpStatusCode.OK, (await SendAsync(HttpMethod.Patch, $"/v11/subscriptions/{id}", "{\"expiryDate\":\"2028-01-31T00:00:00\"}")).StatusCode);
			Assert.Contains("2028-01-31", await (await SendAsync(HttpMethod.Get, "/v11/subscriptions/2/1")).Content.ReadAsStringAsync());

			Assert.True((await SendAsync(HttpMethod.Delete, $"/v11/subscriptions/{id}")).IsSuccessStatusCode);
			Assert.Equal(HttpStatusCode.NotFound, (await SendAsync(HttpMethod.Get, $"/v11/subscriptions/{id}")).StatusCode);
		}

		[Fact]
		public async Task ReadOnlyListsShowTheStoredEntries()
		{
			var token = ((UserLoginResultOK)_server.Login(new UserLogin { UserName = "admin", Password = "secret" })).SessionToken;
			_server.AddPackage("RTK year", "RTK-1Y");
			var channel = _server.AddDistributionChannel(new DistributionChannel { Name = "North" }, token);
			_server.AddDealer(new DealerAddDto { Name = "Dealer A", DistributionChannelId = channel }, token);
			_server.AddRegion(new Region { Name = "Alps", WcfGeography = new NetTopologySuite.IO.WKBWriter().Write(new NetTopologySuite.IO.WKTReader().Read("POLYGON((8 47,9 47,9 48,8 47))")) }, token);
			_server.AddSite(new Site { SiteCode = "ZIM2", SiteServerName = "zimmerwald" });

			foreach (var (path, entry) in new[] { ("articles", "RTK-1Y"), ("salesOrganizations", "North"), ("dealers", "Dealer A"), ("regions", "Alps"), ("sites", "ZIM2"), ("roverErrorLogs/timezones", "UTC") })
			{
				var list = await SendAsync(HttpMethod.Get, "/v11/" + path);
				Assert.Equal((path, HttpStatusCode.OK), (path, list.StatusCode));
				Assert.Contains(entry, await list.Content.ReadAsStringAsync());
			}
		}

		private Task<HttpResponseMessage> Login(string password) =>
			_client.PostAsync("/v11/login", new StringContent("{\"userName\":\"admin\",\"password\":\"" + password + "\"}", Encoding.UTF8, "application/json"));

		[Fact]
		public async Task LoginGivesTokenThatOpensTheSession()
		{
			var login = await Login("secret");
			Assert.Equal(HttpStatusCode.OK, login.StatusCode);
			var token = login.Headers.GetValues("X-SBC-Auth").Single();

			var request = new HttpRequestMessage(HttpMethod.Get, "/v11/session");
			request.Headers.Add("X-SBC-Auth", token);
			var session = await _client.SendAsync(request);

			Assert.Equal(HttpStatusCode.OK, session.StatusCode);
			Assert.Contains("admin", await session.Content.ReadAsStringAsync());
		}

		[Fact]
		public async Task WrongPasswordIsRefusedWithRemainingCount()
		{
			var login = await Login("wrong");
			Assert.Equal(HttpStatusCode.Unauthorized, login.StatusCode);
			Assert.Equal("2", login.Headers.GetValues("X-SBC-RemainingLoginCount").Single());
			Assert.False(login.Headers.Contains("X-SBC-Auth"));
		}

		[Fact]
		public async Task UsersListNeedsASessionAndListsTheStoredUsers()
		{
			Assert.Equal(HttpStatusCode.Unauthorized, (await _client.GetAsync("/v11/users")).StatusCode);

			var token = (await Login("secret")).Headers.GetValues("X-SBC-Auth").Single();
			var request = new HttpRequestMessage(HttpMethod.Get, "/v11/users");
			request.Headers.Add("X-SBC-Auth", token);
			var users = await _client.SendAsync(request);

			Assert.Equal(HttpStatusCode.OK, users.StatusCode);
			var body = await users.Content.ReadAsStringAsync();
			Assert.Contains("\"id\":2", body);
			Assert.Contains("\"name\":\"Rosa\"", body);
		}

		[Fact]
		public async Task SwaggerDocumentListsTheLoginOperation()
		{
			var doc = await _client.GetAsync("/swagger/vLatest/swagger.json");
			Assert.Equal(HttpStatusCode.OK, doc.StatusCode);
			Assert.Contains("\"/login\"", await doc.Content.ReadAsStringAsync());
		}

		[Fact]
		public async Task SessionWithoutTokenIsNotFound()
		{
			var session = await _client.GetAsync("/v11/session");
			Assert.Equal(HttpStatusCode.NotFound, session.StatusCode);
		}
	}
}
