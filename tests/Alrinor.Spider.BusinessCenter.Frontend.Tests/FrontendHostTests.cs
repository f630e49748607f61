using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Hosting;
using Xunit;

namespace Alrinor.Spider.BusinessCenter.Frontend.Tests
{
	/// <summary>
	/// One frontend host for all tests, started as Program starts it, all-in-one with the
	/// in-memory Spider server that its settings switch on: the live view's channels are read
	/// once per process.
	/// </summary>
	public sealed class FrontendHost : IDisposable
	{
		internal readonly IWebHost Host;
		internal readonly int Port;

		public FrontendHost()
		{
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			Port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			Host = Program.CreateWebHostBuilder(new[]
			{
				"--urls", $"http://127.0.0.1:{Port}", "--SBC:AllInOne=true",
				$"--SBC:Ports:RtdmControlChannelHttp={Port}", $"--SBC:Ports:RtdmDataChannelHttp={Port}",
				"--SBC:InMemorySpiderServer:Enabled=true", "--SBC:InMemorySpiderServer:Users:0:UserName=admin",
				"--SBC:InMemorySpiderServer:Users:0:Password=secret", "--SBC:InMemorySpiderServer:Users:0:Privileges=MasterAdmin",
				"--SBC:InMemorySpiderServer:Packages:0:Name=RTK year", "--SBC:InMemorySpiderServer:Packages:0:ArticleNumber=RTK-1Y",
				"--SBC:InMemorySpiderServer:Products:0:ProductName=RTK net", "--SBC:InMemorySpiderServer:Products:0:HostName=caster"
			}).Build();
			Host.Start();
		}

		public void Dispose() => Host.Dispose();
	}

	public sealed class FrontendHostTests : IClassFixture<FrontendHost>
	{
		private readonly int _port;

		public FrontendHostTests(FrontendHost host)
		{
			_port = host.Port;
		}

		[Fact]
		public async Task LiveViewControlChannel_AcceptsWebSocket()
		{
			using var socket = new ClientWebSocket();
			await socket.ConnectAsync(new Uri($"ws://127.0.0.1:{_port}/SBC/RTDM/Control"), CancellationToken.None);
			Assert.Equal(WebSocketState.Open, socket.State);
		}

		[Fact]
		public async Task SignIn_RefusesWrongPassword_SignsInAndOut()
		{
			var (client, token) = await OpenSignInPageAsync();
			var refused = await SignInAsync(client, token, "wrong");
			Assert.Equal(HttpStatusCode.OK, refused.StatusCode);
			Assert.Contains("validation-summary-errors", await refused.Content.ReadAsStringAsync());
			Assert.Equal(HttpStatusCode.Redirect, (await client.GetAsync("/Admin/Dashboard")).StatusCode);

			// With no active web licence the Spider server reports, an administrator lands on the licence page.
			var landing = await FollowAsync(client, await SignInAsync(client, token, "secret"));
			Assert.Equal("/Admin/SystemPanel/ClmInfo", landing.RequestMessage.RequestUri.AbsolutePath);
			Assert.Contains("<h1>Licence</h1>", await landing.Content.ReadAsStringAsync());
			var dashboard = await client.GetAsync("/Admin/Dashboard");
			Assert.Equal(HttpStatusCode.OK, dashboard.StatusCode);
			Assert.Contains("/Admin/DashboardGraph/NumberOfUsersByStatus", await dashboard.Content.ReadAsStringAsync());
			var denied = await FollowAsync(client, await client.GetAsync("/Admin/Shop"));
			Assert.Equal("/Account/AccessDenied", denied.RequestMessage.RequestUri.AbsolutePath);
			Assert.Contains("<h1>Access denied</h1>", await denied.Content.ReadAsStringAsync());

			Assert.Equal(HttpStatusCode.Redirect, (await client.GetAsync("/Account/LogOff")).StatusCode);
			Assert.Equal(HttpStatusCode.Redirect, (await client.GetAsync("/Admin/Dashboard")).StatusCode);
		}

		[Fact]
		public async Task Users_AreAddedListedEditedAndDeleted()
		{
			var (client, token) = await OpenSignInPageAsync();
			await SignInAsync(client, token, "secret");
			token = Token(await client.GetStringAsync("/Admin/IndividualUsers/Add"));

			var added = await client.PostAsync("/Admin/IndividualUsers/Add", Form(token, ("Item1.UserName", "carol"), ("Item1.Password", "Carol123!x"), ("Item1.FirstName", "Carol"), ("Item1.LastName", "Smith"), ("Item1.EmailAddress", "carol@example.com"), ("Item1.Privileges", "User"), ("SaveAndCloseDetailsTab", "")));
			Assert.Equal(HttpStatusCode.Redirect, added.StatusCode);
			var id = (await ListAsync(client, token, "carol")).Single().GetProperty("Id").GetInt32();

			await client.PostAsync($"/Admin/IndividualUsers/Edit/{id}?frompage=IndividualUsers", Form(token, ("Item1.UserName", "carol"), ("Item1.FirstName", "Caroline"), ("Item1.LastName", "Smith"), ("Item1.EmailAddress", "carol@example.com"), ("Item1.Privileges", "User")));
			Assert.Contains("value=\"Caroline\"", await client.GetStringAsync($"/Admin/IndividualUsers/View/{id}"));

			var deleted = await client.PostAsync("/Admin/IndividualUsers/Delete", Json(token, $"[{id}]"));
			Assert.Contains("\"Records\":1", await deleted.Content.ReadAsStringAsync());
			Assert.Empty(await ListAsync(client, token, "carol"));
		}

		[Fact]
		public async Task UserGroupsAndGroupSubscriptions_AreAddedListedEditedAndDeleted()
		{
			var (client, token) = await OpenSignInPageAsync();
			await SignInAsync(client, token, "secret");
			token = Token(await client.GetStringAsync("/Admin/UserGroups/Add"));

			var added = await client.PostAsync("/Admin/UserGroups/Add", Form(token, ("UserGroupName", "crew"), ("Description", "field"), ("AssignedMemberIds", "1"), ("SaveAndCloseDetailsTab", "")));
			Assert.Equal(HttpStatusCode.Redirect, added.StatusCode);
			var groups = await PostJsonAsync(client, token, "/Admin/UserGroups/List", "{\"jtPageSize\":10,\"filterString\":\"crew\"}");
			var groupId = groups.GetProperty("records").EnumerateArray().Single().GetProperty("Id").GetInt32();

			var page = await client.GetStringAsync($"/Admin/GroupSubscriptions/Add?userGroupId={groupId}");
			var subscriptionId = Regex.Match(page, "name=\"GroupSubscriptionId\" value=\"([^\"]+)\"").Groups[1].Value;
			Assert.NotEmpty(subscriptionId);
			await client.PostAsync("/Admin/GroupSubscriptions/Add", Form(token, ("GroupSubscriptionId", subscriptionId), ("UserGroupId", $"{groupId}"), ("PackageId", "1"), ("Status", "2"), ("SaveAndCloseDetailsTab", "")));
			await client.PostAsync($"/Admin/GroupSubscriptions/Edit", Form(token, ("GroupSubscriptionId", subscriptionId), ("UserGroupId", $"{groupId}"), ("PackageId", "1"), ("Status", "1"),
				("StartDate", "2026-01-02"), ("existingUserGroupId", $"{groupId}"), ("alreadyActivated", "false")));
			var subscriptions = await PostJsonAsync(client, token, "/Admin/GroupSubscriptions/List", "{\"jtPageSize\":10}");
			var subscription = subscriptions.GetProperty("Records").EnumerateArray().Single();
			Assert.Equal(("crew", "RTK year", 1, "2026-01-02"), (subscription.GetProperty("UserGroupName").GetString(), subscription.GetProperty("ServicePackageName").GetString(),
				subscription.GetProperty("Status").GetInt32(), subscription.GetProperty("StartDate").GetString()));

			await client.PostAsync($"/Admin/UserGroups/Edit/{groupId}", Form(token, ("UserGroupName", "crew"), ("Description", "office"), ("AssignedMemberIds", "1"), ("submitAction", "SaveAndCloseDetailsTab")));
			var view = await client.GetStringAsync($"/Admin/UserGroups/View/{groupId}");
			Assert.Contains("value=\"office\"", view);
			Assert.Contains(subscriptionId, view);

			// A group that holds a subscription stays until the subscription is deleted.
			var refused = await PostJsonAsync(client, token, "/Admin/UserGroups/Delete", $"[{groupId}]");
			Assert.Equal(0, refused.GetProperty("recordsDeletedCount").GetInt32());
			var deleted = await PostJsonAsync(client, token, "/Admin/GroupSubscriptions/Delete", $"[\"{subscriptionId}\"]");
			Assert.Equal(1, deleted.GetProperty("SuccessDeletedCount").GetInt32());
			Assert.Equal(1, (await PostJsonAsync(client, token, "/Admin/UserGroups/Delete", $"[{groupId}]")).GetProperty("recordsDeletedCount").GetInt32());
		}

		[Fact]
		public async Task Subscriptions_AreAddedListedAndViewed_PackagesAndProductsListed()
		{
			var (client, token) = await OpenSignInPageAsync();
			await SignInAsync(client, token, "secret");
			var page = await client.GetStringAsync("/Admin/Subscriptions/Add");
			token = Token(page);
			var subscriptionId = Regex.Match(page, "name=\"SubscriptionId\" value=\"([^\"]+)\"").Groups[1].Value;
			Assert.NotEmpty(subscriptionId);

			var fields = new[] { ("SubscriptionId", subscriptionId), ("UserId", "1"), ("PackageId", "1"), ("Status", "2"), ("SaveAndCloseDetailsTab", "") };
			Assert.Equal(HttpStatusCode.Redirect, (await client.PostAsync("/Admin/Subscriptions/Add", Form(token, fields))).StatusCode);
			// The same user and package once more is refused.
			Assert.Equal(HttpStatusCode.OK, (await client.PostAsync("/Admin/Subscriptions/Add", Form(token, fields))).StatusCode);

			var subscription = (await PostJsonAsync(client, token, "/Admin/Subscriptions/List", "{\"jtPageSize\":10}")).GetProperty("Records").EnumerateArray().Single();
			Assert.Equal((subscriptionId, "admin", "RTK year"), (subscription.GetProperty("SubscriptionId").GetString(), subscription.GetProperty("UserName").GetString(),
				subscription.GetProperty("ServicePackageName").GetString()));
			Assert.Contains($"value=\"{subscriptionId}\"", await client.GetStringAsync("/Admin/Subscriptions/View?userId=1&packageId=1"));

			var package = (await PostJsonAsync(client, token, "/Admin/Packages/List", "{\"jtPageSize\":10}")).GetProperty("items").EnumerateArray().Single();
			Assert.Equal("RTK-1Y", package.GetProperty("ArticleNumber").GetString());
			var product = (await PostJsonAsync(client, token, "/Admin/Products/ListProducts", "{\"jtPageSize\":10}")).GetProperty("Records").EnumerateArray().Single();
			Assert.Equal("caster", product.GetProperty("NetworkServer").GetString());
		}

		private static async Task<JsonElement> PostJsonAsync(HttpClient client, string token, string path, string json) =>
			JsonDocument.Parse(await (await client.PostAsync(path, Json(token, json))).Content.ReadAsStringAsync()).RootElement;

		private async Task<(HttpClient, string)> OpenSignInPageAsync()
		{
			var client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = new CookieContainer() })
				{ BaseAddress = new Uri($"http://127.0.0.1:{_port}") };
			return (client, Token(await client.GetStringAsync("/Account/Index")));
		}

		private static async Task<HttpResponseMessage> FollowAsync(HttpClient client, HttpResponseMessage response)
		{
			while (response.StatusCode == HttpStatusCode.Redirect)
			{
				response = await client.GetAsync(response.Headers.Location);
			}
			return response;
		}

		private static Task<HttpResponseMessage> SignInAsync(HttpClient client, string token, string password) =>
			client.PostAsync("/Account/Index", Form(token, ("UserName", "admin"), ("Password", password)));

		private static async Task<JsonElement[]> ListAsync(HttpClient client, string token, string filter)
		{
			var list = await client.PostAsync("/Admin/IndividualUsers/List", Json(token, $"{{\"jtPageSize\":10,\"filterString\":\"{filter}\"}}"));
			return JsonDocument.Parse(await list.Content.ReadAsStringAsync()).RootElement.GetProperty("data").EnumerateArray().ToArray();
		}

		private static string Token(string page) => Regex.Match(page, "name=\"__RequestVerificationToken\" type=\"hidden\" value=\"([^\"]+)\"").Groups[1].Value;

		private static FormUrlEncodedContent Form(string token, params (string, string)[] fields) =>
			new FormUrlEncodedContent(fields.Select(x => new KeyValuePair<string, string>(x.Item1, x.Item2)).Append(new KeyValuePair<string, string>("__RequestVerificationToken", token)));

		private static StringContent Json(string token, string json)
		{
			var content = new StringContent(json, Encoding.UTF8, "application/json");
			content.Headers.Add("RequestVerificationToken", token);
			return content;
		}
	}
}
