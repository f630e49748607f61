/*
 * Drives the web frontend over real HTTP. A class fixture starts one all-in-one host on a free
 * loopback port, with an in-memory backend seeded from command-line settings, and each test talks
 * to it through its own cookie-keeping HttpClient. A test loads the sign-in page for an
 * antiforgery token, signs in, then reads a fresh token from a form page; Form posts that token as
 * a field and Json sends it as a header. xUnit runs one class's tests one at a time on the same
 * data, so tests delete what they create and Single() lookups elsewhere still hold.
 */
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
		/// <summary>
		/// The port chosen in the constructor; every client address and WebSocket address is built
		/// from it.
		/// </summary>
		internal readonly int Port;

		public FrontendHost()
		{
			// Binding to port 0 lets the OS choose a free port. The listener is stopped straight
			// away so the host can bind that port itself.
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			Port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			// Settings are passed as command-line arguments. The seed holds two accounts: admin,
			// with MasterAdmin privileges, whom the tests address as user 1, and a second account
			// with User privileges. It also holds one package with id 1, one product whose host
			// name the product list returns, one thirty-minute connection on subscription R1 for
			// user 1, and two sites.
			Host = Program.CreateWebHostBuilder(new[]
			{
				"--urls", $"http://127.0.0.1:{Port}", "--SBC:AllInOne=true",
				"--SBC:InMemorySpiderServer:Enabled=true", "--SBC:InMemorySpiderServer:Users:0:UserName=admin",
				"--SBC:InMemorySpiderServer:Users:0:Password=secret", "--SBC:InMemorySpiderServer:Users:0:Privileges=MasterAdmin",
				"--SBC:InMemorySpiderServer:Users:1:UserName=anna", "--SBC:InMemorySpiderServer:Users:1:Password=anna-pw", "--SBC:InMemorySpiderServer:Users:1:Privileges=User",
				"--SBC:InMemorySpiderServer:Packages:0:Name=RTK year", "--SBC:InMemorySpiderServer:Packages:0:ArticleNumber=RTK-1Y",
				"--SBC:InMemorySpiderServer:Products:0:ProductName=RTK net", "--SBC:InMemorySpiderServer:Products:0:HostName=caster",
				"--SBC:InMemorySpiderServer:Connections:0:SubscriptionId=R1", "--SBC:InMemorySpiderServer:Connections:0:UserId=1",
				"--SBC:InMemorySpiderServer:Connections:0:Start=2026-03-01T10:00:00Z", "--SBC:InMemorySpiderServer:Connections:0:End=2026-03-01T10:30:00Z",
				"--SBC:InMemorySpiderServer:Sites:0:SiteCode=ALP1", "--SBC:InMemorySpiderServer:Sites:0:SiteName=Alpine ridge", "--SBC:InMemorySpiderServer:Sites:0:SiteServerName=north",
				"--SBC:InMemorySpiderServer:Sites:0:SiteLatitude=0.8203", "--SBC:InMemorySpiderServer:Sites:0:SiteLongitude=0.1299", "--SBC:InMemorySpiderServer:Sites:0:SiteHeight=956.3",
				"--SBC:InMemorySpiderServer:Sites:1:SiteCode=LAK2", "--SBC:InMemorySpiderServer:Sites:1:SiteName=Lakeside", "--SBC:InMemorySpiderServer:Sites:1:SiteServerName=north",
				"--SBC:InMemorySpiderServer:Sites:1:SiteLatitude=0.8290", "--SBC:InMemorySpiderServer:Sites:1:SiteLongitude=0.1502", "--SBC:InMemorySpiderServer:Sites:1:SiteHeight=412.5"
			}).Build();
			// Start returns once the server listens, so tests can connect as soon as the fixture
			// exists.
			Host.Start();
		}

		/// <summary>
		/// Stops the host and frees the port after the last test of the class.
		/// </summary>
		public void Dispose() => Host.Dispose();
	}

	public sealed partial class FrontendHostTests : IClassFixture<FrontendHost>
	{
		private readonly int _port;
		private readonly IServiceProvider _services;

		/// <summary>
		/// xUnit builds the fixture once and hands it to every test instance, so all tests share
		/// one host and its data.
		/// </summary>
		public FrontendHostTests(FrontendHost host)
		{
			_port = host.Port;
			_services = host.Host.Services;
		}

		[Fact]
		public async Task LiveViewControlChannel_AcceptsWebSocket()
		{
			using var socket = new ClientWebSocket();
			// The live-view control channel accepts the upgrade from a client that has no sign-in
			// cookie.
			await socket.ConnectAsync(new Uri($"ws://127.0.0.1:{_port}/SBC/RTDM/Control"), CancellationToken.None);
			Assert.Equal(WebSocketState.Open, socket.State);
		}

		[Fact]
		public async Task SignIn_RefusesWrongPassword_SignsInAndOut()
		{
			var (client, token) = await OpenSignInPageAsync();
			// A wrong password re-renders the form with status 200 and a validation summary
			// instead of redirecting.
			var refused = await SignInAsync(client, token, "wrong");
			Assert.Equal(HttpStatusCode.OK, refused.StatusCode);
			Assert.Contains("validation-summary-errors", await refused.Content.ReadAsStringAsync());
			// Still signed out, so the dashboard answers with a redirect.
			Assert.Equal(HttpStatusCode.Redirect, (await client.GetAsync("/Admin/Dashboard")).StatusCode);

			// With no active web licence the Spider server reports, an administrator lands on the licence page.
			var landing = await FollowAsync(client, await SignInAsync(client, token, "secret"));
			Assert.Equal("/Admin/SystemPanel/ClmInfo", landing.RequestMessage.RequestUri.AbsolutePath);
			Assert.Contains("<h1>Licence</h1>", await landing.Content.ReadAsStringAsync());
			var dashboard = await client.GetAsync("/Admin/Dashboard");
			Assert.Equal(HttpStatusCode.OK, dashboard.StatusCode);
			Assert.Contains("/Admin/DashboardGraph/NumberOfUsersByStatus", await dashboard.Content.ReadAsStringAsync());
			// Even the administrator is sent to the access-denied page for the admin shop.
			var denied = await FollowAsync(client, await client.GetAsync("/Admin/Shop"));
			Assert.Equal("/Account/AccessDenied", denied.RequestMessage.RequestUri.AbsolutePath);
			Assert.Contains("<h1>Access denied</h1>", await denied.Content.ReadAsStringAsync());

			// LogOff drops the sign-in, so the dashboard redirects again.
			Assert.Equal(HttpStatusCode.Redirect, (await client.GetAsync("/Account/LogOff")).StatusCode);
			Assert.Equal(HttpStatusCode.Redirect, (await client.GetAsync("/Admin/Dashboard")).StatusCode);
		}

		[Fact]
		public async Task Users_AreAddedListedEditedAndDeleted()
		{
			var (client, token) = await OpenSignInPageAsync();
			await SignInAsync(client, token, "secret");
			// The sign-in page's token was issued to an anonymous user, and ASP.NET Core
			// antiforgery tokens are bound to the signed-in identity, so a fresh token is read
			// from a form page after signing in.
			token = Token(await client.GetStringAsync("/Admin/IndividualUsers/Add"));

			// User fields carry the Item1. prefix that the add form binds to, and with
			// SaveAndCloseDetailsTab a successful save redirects.
			var added = await client.PostAsync("/Admin/IndividualUsers/Add", Form(token, ("Item1.UserName", "carol"), ("Item1.Password", "Carol123!x"), ("Item1.FirstName", "Carol"), ("Item1.LastName", "Smith"), ("Item1.EmailAddress", "carol@example.com"), ("Item1.Privileges", "User"), ("SaveAndCloseDetailsTab", "")));
			Assert.Equal(HttpStatusCode.Redirect, added.StatusCode);
			// The list is filtered by the new user name, so Single() holds as long as no other
			// user of that name exists in the shared data.
			var id = (await ListAsync(client, token, "carol")).Single().GetProperty("Id").GetInt32();

			// The edit posts no password field and changes only the first name.
			await client.PostAsync($"/Admin/IndividualUsers/Edit/{id}?frompage=IndividualUsers", Form(token, ("Item1.UserName", "carol"), ("Item1.FirstName", "Caroline"), ("Item1.LastName", "Smith"), ("Item1.EmailAddress", "carol@example.com"), ("Item1.Privileges", "User")));
			Assert.Contains("value=\"Caroline\"", await client.GetStringAsync($"/Admin/IndividualUsers/View/{id}"));

			// Delete takes a JSON array of ids and reports how many records it removed.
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

			// AssignedMemberIds 1 puts the seeded admin into the group.
			var added = await client.PostAsync("/Admin/UserGroups/Add", Form(token, ("UserGroupName", "crew"), ("Description", "field"), ("AssignedMemberIds", "1"), ("SaveAndCloseDetailsTab", "")));
			Assert.Equal(HttpStatusCode.Redirect, added.StatusCode);
			// This endpoint names its array "records" in lower case. Property names differ between
			// endpoints and GetProperty matches case exactly, so each read uses the exact name.
			var groups = await PostJsonAsync(client, token, "/Admin/UserGroups/List", "{\"jtPageSize\":10,\"filterString\":\"crew\"}");
			var groupId = groups.GetProperty("records").EnumerateArray().Single().GetProperty("Id").GetInt32();

			var page = await client.GetStringAsync($"/Admin/GroupSubscriptions/Add?userGroupId={groupId}");
			// The add page fills a generated subscription id into a hidden field; the test reads
			// it back and posts it with the form.
			var subscriptionId = Regex.Match(page, "name=\"GroupSubscriptionId\" value=\"([^\"]+)\"").Groups[1].Value;
			Assert.NotEmpty(subscriptionId);
			// The group subscription is added with Status 2 and then edited to Status 1 with a
			// start date; existingUserGroupId and alreadyActivated are fields of the edit form and
			// are posted with it.
			await client.PostAsync("/Admin/GroupSubscriptions/Add", Form(token, ("GroupSubscriptionId", subscriptionId), ("UserGroupId", $"{groupId}"), ("PackageId", "1"), ("Status", "2"), ("SaveAndCloseDetailsTab", "")));
			await client.PostAsync($"/Admin/GroupSubscriptions/Edit", Form(token, ("GroupSubscriptionId", subscriptionId), ("UserGroupId", $"{groupId}"), ("PackageId", "1"), ("Status", "1"),
				("StartDate", "2026-01-02"), ("existingUserGroupId", $"{groupId}"), ("alreadyActivated", "false")));
			var subscriptions = await PostJsonAsync(client, token, "/Admin/GroupSubscriptions/List", "{\"jtPageSize\":10}");
			var subscription = subscriptions.GetProperty("Records").EnumerateArray().Single();
			// PackageId 1 is the seeded package, so its name comes back as the service package
			// name, and the start date returns as it was posted.
			Assert.Equal(("crew", "RTK year", 1, "2026-01-02"), (subscription.GetProperty("UserGroupName").GetString(), subscription.GetProperty("ServicePackageName").GetString(),
				subscription.GetProperty("Status").GetInt32(), subscription.GetProperty("StartDate").GetString()));

			// This edit form takes the button choice through a submitAction field, not through a
			// named button field.
			await client.PostAsync($"/Admin/UserGroups/Edit/{groupId}", Form(token, ("UserGroupName", "crew"), ("Description", "office"), ("AssignedMemberIds", "1"), ("submitAction", "SaveAndCloseDetailsTab")));
			var view = await client.GetStringAsync($"/Admin/UserGroups/View/{groupId}");
			Assert.Contains("value=\"office\"", view);
			Assert.Contains(subscriptionId, view);

			// A group that holds a subscription stays until the subscription is deleted.
			var refused = await PostJsonAsync(client, token, "/Admin/UserGroups/Delete", $"[{groupId}]");
			Assert.Equal(0, refused.GetProperty("recordsDeletedCount").GetInt32());
			var deleted = await PostJsonAsync(client, token, "/Admin/GroupSubscriptions/Delete", $"[\"{subscriptionId}\"]");
			// Once the subscription is gone, the same group delete reports 1.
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
			// As with group subscriptions, the add page supplies the id that is posted back.
			var subscriptionId = Regex.Match(page, "name=\"SubscriptionId\" value=\"([^\"]+)\"").Groups[1].Value;
			Assert.NotEmpty(subscriptionId);

			var fields = new[] { ("SubscriptionId", subscriptionId), ("UserId", "1"), ("PackageId", "1"), ("Status", "2"), ("SaveAndCloseDetailsTab", "") };
			Assert.Equal(HttpStatusCode.Redirect, (await client.PostAsync("/Admin/Subscriptions/Add", Form(token, fields))).StatusCode);
			// The same user and package once more is refused.
			Assert.Equal(HttpStatusCode.OK, (await client.PostAsync("/Admin/Subscriptions/Add", Form(token, fields))).StatusCode);

			// Single() relies on no other test leaving a subscription behind; the shop test
			// deletes the one it buys.
			var subscription = (await PostJsonAsync(client, token, "/Admin/Subscriptions/List", "{\"jtPageSize\":10}")).GetProperty("Records").EnumerateArray().Single();
			Assert.Equal((subscriptionId, "admin", "RTK year"), (subscription.GetProperty("SubscriptionId").GetString(), subscription.GetProperty("UserName").GetString(),
				subscription.GetProperty("ServicePackageName").GetString()));
			// A subscription is opened by its user id and package id, not by its own id.
			Assert.Contains($"value=\"{subscriptionId}\"", await client.GetStringAsync("/Admin/Subscriptions/View?userId=1&packageId=1"));

			Assert.Contains($"value=\"{subscriptionId}\"", await client.GetStringAsync("/Admin/Subscriptions/Edit?userId=1&packageId=1"));
			var edited = await client.PostAsync("/Admin/Subscriptions/Edit", Form(token, ("SubscriptionId", subscriptionId), ("UserId", "1"), ("PackageId", "1"), ("Status", "1"),
				("StartDate", "2026-01-02"), ("RenewalDate", "2027-01-02"), ("existingUserId", "1"), ("SaveAndCloseDetailsTab", "")));
			Assert.Equal(HttpStatusCode.Redirect, edited.StatusCode);
			subscription = (await PostJsonAsync(client, token, "/Admin/Subscriptions/List", "{\"jtPageSize\":10}")).GetProperty("Records").EnumerateArray().Single();
			// This list spells the property "status" in lower case, unlike the group subscription
			// list.
			Assert.Equal((1, "2026-01-02"), (subscription.GetProperty("status").GetInt32(), subscription.GetProperty("StartDate").GetString()));
			// Here TotalRecordCount is the number of subscriptions deleted.
			Assert.Equal(1, (await PostJsonAsync(client, token, "/Admin/Subscriptions/Delete", $"[\"{subscriptionId}\"]")).GetProperty("TotalRecordCount").GetInt32());
			Assert.Equal(0, (await PostJsonAsync(client, token, "/Admin/Subscriptions/List", "{\"jtPageSize\":10}")).GetProperty("Records").GetArrayLength());

			// Packages and products come straight from the seed: the package's article number, and
			// the product's host name, which is listed as NetworkServer.
			var package = (await PostJsonAsync(client, token, "/Admin/Packages/List", "{\"jtPageSize\":10}")).GetProperty("items").EnumerateArray().Single();
			Assert.Equal("RTK-1Y", package.GetProperty("ArticleNumber").GetString());
			var product = (await PostJsonAsync(client, token, "/Admin/Products/ListProducts", "{\"jtPageSize\":10}")).GetProperty("Records").EnumerateArray().Single();
			Assert.Equal("caster", product.GetProperty("NetworkServer").GetString());
		}

		[Fact]
		public async Task DistributionChannelsDealersAndRegions_AreAddedListedEditedAndDeleted()
		{
			var client = await SignedInClientAsync();
			var token = Token(await client.GetStringAsync("/Admin/DistributionChannels/Add"));
			Assert.Equal(HttpStatusCode.Redirect, (await client.PostAsync("/Admin/DistributionChannels/Add", Form(token, ("Name", "North"), ("CompanyName", "North Ltd"), ("SaveAndClose", "")))).StatusCode);
			// The new channel is found by filtering on its name, and this list names its array
			// "data".
			var channel = (await PostJsonAsync(client, token, "/Admin/DistributionChannels/List", "{\"jtPageSize\":10,\"filterString\":\"North\"}")).GetProperty("data").EnumerateArray().Single();
			var channelId = channel.GetProperty("Id").GetInt32();
			Assert.Equal("North Ltd", channel.GetProperty("CompanyName").GetString());
			// A page size of 0 together with the channel id lists that channel's companies; the
			// company named on the new channel is the only one.
			var company = (await PostJsonAsync(client, token, "/Admin/Companies/List", $"{{\"jtPageSize\":0,\"distributionChannelId\":{channelId}}}")).GetProperty("soldToCompanyInfo").EnumerateArray().Single();

			// SoldToCompanies links the dealer to that company, and the dealer list then reports
			// the company by name together with the channel.
			await client.PostAsync("/Admin/Dealers/Add", Form(token, ("Name", "Dealer A"), ("DistributionChannelId", $"{channelId}"), ("SoldToCompanies", $"{company.GetProperty("Id").GetInt32()}"), ("SaveAndCloseDetailsTab", "")));
			var dealer = (await PostJsonAsync(client, token, "/Admin/Dealers/List", "{\"jtPageSize\":10}")).GetProperty("Data").EnumerateArray().Single();
			var dealerId = dealer.GetProperty("Id").GetInt32();
			Assert.Equal(("North", "North Ltd"), (dealer.GetProperty("DistributionChannelName").GetString(), dealer.GetProperty("SoldToCompanyName").GetString()));
			await client.PostAsync($"/Admin/Dealers/Edit/{dealerId}", Form(token, ("Name", "Dealer B"), ("DistributionChannelId", $"{channelId}"), ("SupportMail", "help@example.com")));
			Assert.Contains("value=\"help@example.com\"", await client.GetStringAsync($"/Admin/Dealers/View/{dealerId}"));

			// A channel that a dealer belongs to stays until the dealer is deleted.
			Assert.Equal(0, (await PostJsonAsync(client, token, "/Admin/DistributionChannels/Delete", $"[{channelId}]")).GetProperty("Success").GetInt32());
			// ReportCount is the number of dealers deleted, after which the channel delete
			// succeeds.
			Assert.Equal(1, (await PostJsonAsync(client, token, "/Admin/Dealers/Delete", $"[{dealerId}]")).GetProperty("ReportCount").GetInt32());
			Assert.Equal(1, (await PostJsonAsync(client, token, "/Admin/DistributionChannels/Delete", $"[{channelId}]")).GetProperty("Success").GetInt32());

			// A GeoJSON polygon ring has to end on its first point, so [8,47] closes the ring.
			var area = "{\"type\":\"Polygon\",\"coordinates\":[[[8,47],[9,47],[9,48],[8,47]]]}";
			Assert.Equal(HttpStatusCode.Redirect, (await client.PostAsync("/Admin/Regions/Add", Form(token, ("Name", "Alps"), ("GeographyGeoJSON", area), ("SaveAndClose", "1")))).StatusCode);
			// A name that differs only in case is refused: the form comes back with 200 instead of
			// a redirect.
			Assert.Equal(HttpStatusCode.OK, (await client.PostAsync("/Admin/Regions/Add", Form(token, ("Name", "alps"), ("GeographyGeoJSON", area), ("SaveAndClose", "1")))).StatusCode);
			var region = (await PostJsonAsync(client, token, "/Admin/Regions/List", "{\"jtPageSize\":10}")).GetProperty("Records").EnumerateArray().Single();
			Assert.Equal(("Alps", 1), (region.GetProperty("Name").GetString(), region.GetProperty("PolygonStatus").GetInt32()));
			var regionId = region.GetProperty("Id").GetInt32();
			await client.PostAsync($"/Admin/Regions/Edit/{regionId}", Form(token, ("Name", "Alps"), ("Description", "mountains"), ("GeographyGeoJSON", area), ("SaveAndClose", "1")));
			var view = await client.GetStringAsync($"/Admin/Regions/View/{regionId}");
			Assert.Contains("value=\"mountains\"", view);
			// The view embeds the GeoJSON HTML-encoded, so its quotes appear as &quot;.
			Assert.Contains("&quot;coordinates&quot;", view);
			// Region delete reports the number removed under Records.
			Assert.Equal(1, (await PostJsonAsync(client, token, "/Admin/Regions/Delete", $"[{regionId}]")).GetProperty("Records").GetInt32());
		}

		[Fact]
		public async Task Packages_AreAddedEditedViewedAndDeleted()
		{
			var client = await SignedInClientAsync();
			var token = Token(await client.GetStringAsync("/Admin/Packages/Add"));
			// Order matters: fields[5] below is the QuotaCode pair, so reordering this array
			// changes what the edit overwrites.
			var fields = new[] { ("Name", "DGPS month"), ("ArticleNumber", "DGPS-1M"), ("Status", "1"), ("Lifetime", "1"), ("SubscriptionType", "1"), ("QuotaCode", "0"),
				("AssignedProductIds", "1"), ("AssignedDistributionChannelIds", "0"), ("RestrictionType", "5"), ("SaveAndCloseDetailsTab", "") };
			Assert.Equal(HttpStatusCode.Redirect, (await client.PostAsync("/Admin/Packages/Add", Form(token, fields))).StatusCode);
			// A second package of the same name is refused.
			Assert.Equal(HttpStatusCode.OK, (await client.PostAsync("/Admin/Packages/Add", Form(token, fields))).StatusCode);
			var package = (await PostJsonAsync(client, token, "/Admin/Packages/List", "{\"jtPageSize\":10,\"filterString\":\"DGPS\"}")).GetProperty("items").EnumerateArray().Single();
			var id = package.GetProperty("Id").GetInt32();

			fields[5] = ("QuotaCode", "2");
			// The edit needs the package Id in the form as well. QuotaCode 2 is posted together
			// with a QuotaLimit of 5, and the view then shows that limit.
			var edited = await client.PostAsync($"/Admin/Packages/Edit/{id}", Form(token, fields.Append(("Id", $"{id}")).Append(("Description", "one month")).Append(("QuotaLimit", "5")).ToArray()));
			Assert.Equal(HttpStatusCode.Redirect, edited.StatusCode);
			var view = await client.GetStringAsync($"/Admin/Packages/View/{id}");
			Assert.Contains("value=\"one month\"", view);
			Assert.Contains("value=\"5\"", view);
			// Package delete reports the number removed under "deleted".
			Assert.Equal(1, (await PostJsonAsync(client, token, "/Admin/Packages/Delete", $"[{id}]")).GetProperty("deleted").GetInt32());
		}

		[Fact]
		public async Task AuditLog_ListsTheChangesMade()
		{
			var client = await SignedInClientAsync();
			// Once signed in, any form page gives a usable token; the dealer add page serves here.
			var token = Token(await client.GetStringAsync("/Admin/Dealers/Add"));
			await client.PostAsync("/Admin/Dealers/Add", Form(token, ("Name", "Audited"), ("DistributionChannelId", "0"), ("SaveAndCloseDetailsTab", "")));
			var dealerId = (await PostJsonAsync(client, token, "/Admin/Dealers/List", "{\"jtPageSize\":10}")).GetProperty("Data").EnumerateArray().Single().GetProperty("Id").GetInt32();
			await PostJsonAsync(client, token, "/Admin/Dealers/Delete", $"[{dealerId}]");

			// A page size of 2 returns the two newest entries, newest first: the delete, then the
			// add.
			var entries = (await PostJsonAsync(client, token, "/Admin/Log/List", "{\"jtPageSize\":2}")).GetProperty("data").EnumerateArray()
				.Select(x => (x.GetProperty("CreatedUser").GetString(), x.GetProperty("ActionTypeDisplay").GetString(), x.GetProperty("ObjectIdDisplay").GetString(), x.GetProperty("ViewLink").GetString()));
			Assert.Equal(new[] { ("admin", "Delete", $"{dealerId}", $"/Admin/Dealers/View/{dealerId}?urlSearchKey=Log"), ("admin", "Add", $"{dealerId}", $"/Admin/Dealers/View/{dealerId}?urlSearchKey=Log") }, entries);
		}

		[Fact]
		public async Task ConnectionReport_CountsTheLoggedConnectionsOfItsSubscriptions_PageNeedsLicence()
		{
			var client = await SignedInClientAsync();
			var token = Token(await client.GetStringAsync("/Admin/Dealers/Add"));
			// The one-day window holds the seeded 30-minute connection of subscription R1.
			var report = "{\"StartDate\":\"2026-03-01T00:00:00Z\",\"EndDate\":\"2026-03-02T00:00:00Z\",\"Lines\":[{\"SubscriptionId\":\"R1\"}]}";
			// Values are read with ToString because the counts come back as JSON numbers and the
			// duration as a string.
			var items = (await PostJsonAsync(client, token, "/Admin/Reports/GenerateGeneralConnectionLogReportMain", report)).GetProperty("queryResult").EnumerateArray()
				.ToDictionary(x => x.GetProperty("Id").GetString(), x => x.GetProperty("Value").ToString());
			// One user, one connection, and the 30 minutes between the seeded start and end.
			Assert.Equal(("1", "1", "00:30:00"), (items["NumberOfUsers"], items["NumberOfConnections"], items["ConnectionTime"]));
			// Subscription R2 has no logged connections, so its connection count is 0.
			var other = await PostJsonAsync(client, token, "/Admin/Reports/GenerateGeneralConnectionLogReportMain", report.Replace("R1", "R2"));
			Assert.Equal(0, other.GetProperty("queryResult").EnumerateArray().Single(x => x.GetProperty("Id").GetString() == "NumberOfConnections").GetProperty("Value").GetInt32());

			// Here the lines parameter is a JSON array encoded inside a string, not an array as in
			// the report call above.
			var list = await PostJsonAsync(client, token, "/Admin/Reports/ListConnections",
				"{\"jtPageSize\":10,\"lines\":\"[{\\\"SubscriptionId\\\":\\\"R1\\\"}]\",\"dateFrom\":\"2026-03-01T00:00:00Z\",\"dateTo\":\"2026-03-02T00:00:00Z\"}");
			var connection = list.GetProperty("data").EnumerateArray().Single();
			Assert.Equal(("R1", "admin"), (connection.GetProperty("SubscriptionId").GetString(), connection.GetProperty("UserName").GetString()));

			// The report page needs a web licence with a logging server, which the Spider server stand-in does not report.
			Assert.Equal(HttpStatusCode.Unauthorized, (await client.GetAsync("/Admin/Reports/ConnectionReport")).StatusCode);
		}

		[Fact]
		public async Task Notifications_AreSentToTheChosenUsers_AndNeedARecipient()
		{
			var client = await SignedInClientAsync();
			var token = Token(await client.GetStringAsync("/Admin/Notifications"));
			// Without selectedUserIds there is no recipient, and the form returns with a
			// validation summary.
			var refused = await client.PostAsync("/Admin/Notifications", Form(token, ("workingModeTab", "email"), ("EmailSubject", "Hi")));
			Assert.Contains("validation-summary-errors", await refused.Content.ReadAsStringAsync());
			// With user 1 chosen and a subject and body, the send succeeds with a redirect.
			var sent = await client.PostAsync("/Admin/Notifications", Form(token, ("workingModeTab", "email"), ("selectedUserIds", "1"), ("EmailSubject", "Hi"), ("EmailBody", "Maintenance")));
			Assert.Equal(HttpStatusCode.Redirect, sent.StatusCode);
			// The newest log entry records the send, with the recipient's user id as its object
			// id.
			var entry = (await PostJsonAsync(client, token, "/Admin/Log/List", "{\"jtPageSize\":1}")).GetProperty("data").EnumerateArray().Single();
			Assert.Equal(("SendEmailToUser", "1"), (entry.GetProperty("DescriptionDisplay").GetString(), entry.GetProperty("ObjectIdDisplay").GetString()));
		}

		[Fact]
		public async Task SystemSettings_AreSaved_WebApiNeedsLicence()
		{
			var client = await SignedInClientAsync();
			var token = Token(await client.GetStringAsync("/Admin/SystemSettings"));
			// SaveAll answers with 200, not with a redirect.
			var saved = await client.PostAsync("/Admin/SystemSettings/SaveAll", Form(token, ("General.AgencyName", "Alpine Net"), ("General.DefaultLanguage", "en"),
				("Infrastructure.FrontendUrl", "http://127.0.0.1:5000/"), ("Infrastructure.NtripCasterHostName", "caster"), ("Infrastructure.NtripCasterPort", "2101"),
				("Infrastructure.SbcHttpApiEnabled", "true"), ("Notification.SMTPServer", "localhost"), ("Notification.SMTPPort", "25")));
			Assert.Equal(HttpStatusCode.OK, saved.StatusCode);
			var page = await client.GetStringAsync("/Admin/SystemSettings");
			Assert.Contains("value=\"Alpine Net\"", page);
			Assert.Contains("value=\"2101\"", page);
			// Although true was posted for the web API switch, the page does not render it as
			// checked.
			Assert.DoesNotContain("name=\"Infrastructure.SbcHttpApiEnabled\" value=\"true\" checked", page);
		}

		[Fact]
		public async Task CustomMenus_AreAddedMovedEditedAndDeleted()
		{
			var client = await SignedInClientAsync();
			var token = Token(await client.GetStringAsync("/Admin/CustomMenu/Add"));
			// The two menus are added in this order, and the first list call keeps that order.
			foreach (var (label, url) in new[] { ("Help", "/help"), ("Docs", "https://example.com/docs") })
				Assert.Equal(HttpStatusCode.Redirect, (await client.PostAsync("/Admin/CustomMenu/Add", Form(token, ("Label", label), ("Url", url), ("Status", "1"), ("IsShownForUser", "true"), ("SaveAndCloseDetailsTab", "")))).StatusCode);
			// Labels are unique.
			Assert.Equal(HttpStatusCode.OK, (await client.PostAsync("/Admin/CustomMenu/Add", Form(token, ("Label", "help"), ("Url", "/other"), ("Status", "1")))).StatusCode);
			// Inside this test, this local ListAsync hides the class's user-list helper of the
			// same name.
			async Task<(int, string)[]> ListAsync() => (await PostJsonAsync(client, token, "/Admin/CustomMenu/List", "{\"jtPageSize\":10}")).GetProperty("resultList").EnumerateArray()
				.Select(x => (x.GetProperty("Id").GetInt32(), x.GetProperty("Label").GetString())).ToArray();
			var menus = await ListAsync();
			Assert.Equal(new[] { "Help", "Docs" }, menus.Select(x => x.Item2));

			// Moving the second menu, Docs, with IsSourceBelowTarget false puts it ahead of Help.
			await PostJsonAsync(client, token, $"/Admin/CustomMenu/Move/{menus[1].Item1}", "{\"IsSourceBelowTarget\":false}");
			Assert.Equal(new[] { "Docs", "Help" }, (await ListAsync()).Select(x => x.Item2));
			// menus[0] still refers to Help by its id, even though Help is now second in the list.
			await client.PostAsync($"/Admin/CustomMenu/Edit/{menus[0].Item1}", Form(token, ("Label", "Help"), ("Url", "/help/start"), ("Status", "2"), ("SaveAndCloseDetailsTab", "")));
			Assert.Contains("value=\"/help/start\"", await client.GetStringAsync($"/Admin/CustomMenu/View/{menus[0].Item1}"));
			// Delete takes both ids at once and reports "OK" in status.
			Assert.Equal("OK", (await PostJsonAsync(client, token, "/Admin/CustomMenu/Delete", $"[{menus[0].Item1},{menus[1].Item1}]")).GetProperty("status").GetString());
			Assert.Empty(await ListAsync());
		}

		[Fact]
		public async Task MobileSites_AreAddedSwappedEditedAndDeleted_ListPageNeedsLicence()
		{
			var client = await SignedInClientAsync();
			var token = Token(await client.GetStringAsync("/Admin/MobileSites/Add"));
			// A PNG image given as a data URL in the hidden image field; each site is posted with
			// it.
			var image = "data:image/png;base64,iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==";
			foreach (var label in new[] { "Map", "News" })
				Assert.Equal(HttpStatusCode.Redirect, (await client.PostAsync("/Admin/MobileSites/Add", Form(token, ("Label", label), ("Url", $"https://example.com/{label}"), ("imageHidden", image), ("SaveAndClose", "")))).StatusCode);
			async Task<(int, string)[]> ListAsync() => (await PostJsonAsync(client, token, "/Admin/MobileSites/List", "{\"jtPageSize\":10}")).GetProperty("list").EnumerateArray()
				.Select(x => (x.GetProperty("Id").GetInt32(), x.GetProperty("Label").GetString())).ToArray();
			var sites = await ListAsync();
			// Swap takes the target id in the body, and placing Map below News gives the order
			// News, then Map.
			await PostJsonAsync(client, token, $"/Admin/MobileSites/Swap/{sites[0].Item1}", $"{{\"TargetId\":{sites[1].Item1},\"IsSourceBelowTarget\":true}}");
			Assert.Equal(new[] { "News", "Map" }, (await ListAsync()).Select(x => x.Item2));

			await client.PostAsync($"/Admin/MobileSites/Edit/{sites[0].Item1}", Form(token, ("Label", "Map"), ("Url", "https://example.com/maps"), ("imageHidden", image)));
			Assert.Contains("value=\"https://example.com/maps\"", await client.GetStringAsync($"/Admin/MobileSites/View/{sites[0].Item1}"));
			Assert.Equal("OK", (await PostJsonAsync(client, token, "/Admin/MobileSites/Delete", $"[{sites[0].Item1},{sites[1].Item1}]")).GetProperty("status").GetString());
			// The JSON endpoints work, but the list page itself answers 401 without a web licence.
			Assert.Equal(HttpStatusCode.Unauthorized, (await client.GetAsync("/Admin/MobileSites")).StatusCode);
		}

		[Fact]
		public async Task RegistrationFields_AreAddedEditedAndDeleted_FixedFieldsStay()
		{
			// The form pages list the publishing states by PublishingStatus values that 163 numbers apart from InActive/Active, so they are not opened here.
			var client = await SignedInClientAsync();
			// The dealer add page supplies the token instead.
			var token = Token(await client.GetStringAsync("/Admin/Dealers/Add"));
			Assert.Equal(HttpStatusCode.Redirect, (await client.PostAsync("/Admin/RegistrationForm/Add", Form(token, ("Type", "6"), ("Label", "Vehicle"), ("Length", "20"), ("IsPublished", "true"), ("SaveAndClose", "")))).StatusCode);
			// A page size of 100 with ordering by Id fetches the fixed fields too, and the field
			// labelled Vehicle is picked out of them.
			async Task<JsonElement> FieldAsync() => (await PostJsonAsync(client, token, "/Admin/RegistrationForm/List", "{\"jtPageSize\":100,\"jtSorting\":\"Id ASC\"}")).GetProperty("Records").EnumerateArray()
				.Single(x => x.GetProperty("Label").GetString() == "Vehicle");
			var id = (await FieldAsync()).GetProperty("Id").GetInt32();

			// The edit repeats Type and Id, raises Length from 20 to 40 and makes the field
			// mandatory.
			await client.PostAsync($"/Admin/RegistrationForm/Edit/{id}", Form(token, ("Type", "6"), ("Id", $"{id}"), ("Label", "Vehicle"), ("Length", "40"), ("IsPublished", "true"), ("IsMandatory", "true"), ("SaveAndClose", "")));
			var field = await FieldAsync();
			Assert.Equal((40, true), (field.GetProperty("Length").GetInt32(), field.GetProperty("IsMandatory").GetBoolean()));
			Assert.Equal("OK", (await PostJsonAsync(client, token, "/Admin/RegistrationForm/Delete", $"[{id}]")).GetProperty("Result").GetString());
			// Field 1 is one of the fixed fields: deleting it returns an Errors object keyed by
			// its id, and the field is not removed.
			Assert.True((await PostJsonAsync(client, token, "/Admin/RegistrationForm/Delete", "[1]")).GetProperty("Errors").TryGetProperty("1", out _));
		}

		[Fact]
		public async Task ConnectivityChecks_ReachTheFrontendTheCasterAndTheStore()
		{
			var client = await SignedInClientAsync();
			var token = Token(await client.GetStringAsync("/Admin/Dealers/Add"));
			// Returns the raw response body, in which each check answers with a bare value.
			async Task<string> CheckAsync(string check, string json) => await (await client.PostAsync($"/Admin/CheckConnectivity/{check}", Json(token, json))).Content.ReadAsStringAsync();
			// Pointed at this very host, the frontend check succeeds.
			Assert.Equal("true", await CheckAsync("CheckFrontendUrl", $"{{\"Hostname\":\"http://127.0.0.1:{_port}\"}}"));
			Assert.Equal("true", await CheckAsync("CheckBackendApi", "{}"));

			var caster = new TcpListener(IPAddress.Loopback, 0);
			caster.Start();
			var casterPort = ((IPEndPoint)caster.LocalEndpoint).Port;
			// A one-shot caster that accepts one connection, reads the client's request and
			// answers with a source-table status line.
			var answer = Task.Run(async () =>
			{
				using var connection = await caster.AcceptTcpClientAsync();
				var stream = connection.GetStream();
				await stream.ReadAsync(new byte[256]);
				await stream.WriteAsync(Encoding.ASCII.GetBytes("SOURCETABLE 200 OK\r\n"));
			});
			// With the fake caster answering, the check returns "1".
			Assert.Equal("1", await CheckAsync("CheckNtripCaster", $"{{\"Hostname\":\"127.0.0.1\",\"Port\":{casterPort}}}"));
			// Awaiting the fake makes sure it has finished before its listener stops.
			await answer;
			caster.Stop();
			// Nothing listens on the port any more, and the same check now returns "2".
			Assert.Equal("2", await CheckAsync("CheckNtripCaster", $"{{\"Hostname\":\"127.0.0.1\",\"Port\":{casterPort}}}"));
		}

		[Fact]
		public async Task UserAppSettings_AreSetAndReadPerUser()
		{
			var client = await SignedInClientAsync();
			var token = Token(await client.GetStringAsync("/Admin/Dealers/Add"));
			// Each setting is posted under its own key in the path, with its value wrapped in an
			// object.
			await client.PostAsync("/userAppSettings/mapLayer", Json(token, "{\"Value\":\"satellite\"}"));
			await client.PostAsync("/userAppSettings/units", Json(token, "{\"Value\":\"metric\"}"));
			// Reading a single key returns its value as a JSON string, quotes included.
			Assert.Equal("\"satellite\"", await client.GetStringAsync("/userAppSettings/mapLayer"));
			// Reading without a key returns all of this user's settings as one object keyed by
			// setting name.
			var all = JsonDocument.Parse(await client.GetStringAsync("/userAppSettings")).RootElement;
			Assert.Equal("metric", all.GetProperty("units").GetString());
		}

		[Fact]
		public async Task Shop_BuysASubscription_WhichItsUserRenews()
		{
			var client = await SignedInClientAsync("anna", "anna-pw");
			// The seeded package, article 1, is offered in the shop to the User account.
			Assert.Contains("href=\"/User/Shop/OrderArticle/1\"", await client.GetStringAsync("/User/Shop"));
			var token = Token(await client.GetStringAsync("/User/Shop/OrderArticle/1"));
			var bought = await client.PostAsync("/User/Shop/AddSubscription", Form(token, ("ArticleId", "1")));
			// A purchase redirects to the user's subscriptions; Location is compared exactly as
			// sent, as a relative path.
			Assert.Equal("/User/MySubscriptions", bought.Headers.Location.OriginalString);
			// The new subscription's id is the table cell just before the package name.
			var id = Regex.Match(await client.GetStringAsync("/User/MySubscriptions"), "<td>(\\w+)</td><td>RTK year</td>").Groups[1].Value;
			Assert.Contains("id=\"subscribed\"", await client.GetStringAsync("/User/Shop/OrderArticle/1"));

			// Renewal is posted with an empty JSON body and the token in the header.
			Assert.Contains("\"Success\":true", await (await client.PostAsync($"/User/IndividualUsers/RenewSubscription/{id}", Json(token, ""))).Content.ReadAsStringAsync());
			Assert.Contains("Renewal requested", await client.GetStringAsync("/User/MySubscriptions"));

			// The admin deletes the bought subscription, so the admin subscription tests still
			// find a single record.
			var admin = await SignedInClientAsync();
			var adminToken = Token(await admin.GetStringAsync("/Admin/Dealers/Add"));
			Assert.Equal(1, (await PostJsonAsync(admin, adminToken, "/Admin/Subscriptions/Delete", $"[\"{id}\"]")).GetProperty("TotalRecordCount").GetInt32());
		}

		[Fact]
		public async Task UsersOwnUsageAndStatusLogs_NeedALicence()
		{
			// Both pages need a web licence with a logging server, which the Spider server stand-in does not report.
			var client = await SignedInClientAsync("anna", "anna-pw");
			Assert.Equal(HttpStatusCode.Unauthorized, (await client.GetAsync("/User/UsageReports")).StatusCode);
			Assert.Equal(HttpStatusCode.Unauthorized, (await client.GetAsync("/User/StatusLogs")).StatusCode);
		}

		/// <summary>
		/// Defaults to the seeded admin. The sign-in result is not checked here, so a bad password
		/// only shows up later in the calling test.
		/// </summary>
		private async Task<HttpClient> SignedInClientAsync(string userName = "admin", string password = "secret")
		{
			var (client, token) = await OpenSignInPageAsync();
			await SignInAsync(client, token, password, userName);
			return client;
		}

		/// <summary>
		/// Parses any response body as JSON, so a body that is not JSON, such as an HTML page,
		/// throws here.
		/// </summary>
		private static async Task<JsonElement> PostJsonAsync(HttpClient client, string token, string path, string json) =>
			JsonDocument.Parse(await (await client.PostAsync(path, Json(token, json))).Content.ReadAsStringAsync()).RootElement;

		private async Task<(HttpClient, string)> OpenSignInPageAsync()
		{
			// Auto-redirect is off so tests can assert redirect statuses, and the cookie container
			// keeps the antiforgery and sign-in cookies that the posted tokens must match.
			var client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = new CookieContainer() })
				{ BaseAddress = new Uri($"http://127.0.0.1:{_port}") };
			// /Account/Index is the sign-in page, and its token lets the sign-in form be posted.
			return (client, Token(await client.GetStringAsync("/Account/Index")));
		}

		private static async Task<HttpResponseMessage> FollowAsync(HttpClient client, HttpResponseMessage response)
		{
			// Only 302 is followed; any other status, including other redirect codes, ends the
			// loop.
			while (response.StatusCode == HttpStatusCode.Redirect)
			{
				response = await client.GetAsync(response.Headers.Location);
			}
			return response;
		}

		/// <summary>
		/// The password comes before the optional user name.
		/// </summary>
		private static Task<HttpResponseMessage> SignInAsync(HttpClient client, string token, string password, string userName = "admin") =>
			client.PostAsync("/Account/Index", Form(token, ("UserName", userName), ("Password", password)));

		private static async Task<JsonElement[]> ListAsync(HttpClient client, string token, string filter)
		{
			// Lists at most ten users that match the filter.
			var list = await client.PostAsync("/Admin/IndividualUsers/List", Json(token, $"{{\"jtPageSize\":10,\"filterString\":\"{filter}\"}}"));
			return JsonDocument.Parse(await list.Content.ReadAsStringAsync()).RootElement.GetProperty("data").EnumerateArray().ToArray();
		}

		/// <summary>
		/// The pattern expects the name, type and value attributes in exactly this order; if
		/// nothing matches, group 1 yields an empty string.
		/// </summary>
		private static string Token(string page) => Regex.Match(page, "name=\"__RequestVerificationToken\" type=\"hidden\" value=\"([^\"]+)\"").Groups[1].Value;

		/// <summary>
		/// Appends the token as the __RequestVerificationToken form field that the antiforgery
		/// check reads.
		/// </summary>
		private static FormUrlEncodedContent Form(string token, params (string, string)[] fields) =>
			new FormUrlEncodedContent(fields.Select(x => new KeyValuePair<string, string>(x.Item1, x.Item2)).Append(new KeyValuePair<string, string>("__RequestVerificationToken", token)));

		private static StringContent Json(string token, string json)
		{
			var content = new StringContent(json, Encoding.UTF8, "application/json");
			// JSON bodies carry no form fields, so the token goes in the RequestVerificationToken
			// header, the default header ASP.NET Core antiforgery checks.
			content.Headers.Add("RequestVerificationToken", token);
			return content;
		}
	}
}
