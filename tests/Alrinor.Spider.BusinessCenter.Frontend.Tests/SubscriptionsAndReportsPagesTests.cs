/*
 * Exercises admin and customer endpoints of the running frontend over HTTP. Helpers add a package,
 * a customer or a subscription through the same form posts a browser sends, then read the new id
 * back from a list call or from the form itself. Each test signs in, takes a request-verification
 * token from an admin page and sends it with its JSON posts. At the end a test deletes
 * subscriptions before the users and packages they name, and packages before their channel.
 * Several checks rely on records the host already holds: package 1, user 2, the users anna and
 * admin, and the one logged connection with subscription R1.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace Alrinor.Spider.BusinessCenter.Frontend.Tests
{
	/// <summary>
	/// Subscription lookups, packages and products, regions, the site map, the rover error logs,
	/// the connection report's search and export, and the users over their connections. What a
	/// test adds it deletes, as the other tests count the store's entries.
	/// </summary>
	public sealed partial class FrontendHostTests
	{
		/// <summary>
		/// Base64 text that is sent as a package picture inside a data URI; its decoded bytes are
		/// what the customer must get back.
		/// </summary>
		private const string RedPixel = "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8DwHwAFBQIAX8jx0gAAAABJRU5ErkJggg==";

		/// <summary>
		/// Adds a package on product 1 with the given channel ("0" unless stated) and an optional
		/// picture, then filters the package list by name and returns the Id of the one match.
		/// Single throws unless exactly one package matches, so names must be unique. The name is
		/// placed in the JSON unescaped, so it must not contain quotes.
		/// </summary>
		private static async Task<int> AddPackageAsync(HttpClient client, string token, string name, string channelId = "0", string picture = null)
		{
			// ArticleNumber is the name in upper case, so "H39B lookups" becomes "H39B LOOKUPS". A
			// missing picture is sent as an empty imageHidden field.
			await client.PostAsync("/Admin/Packages/Add", Form(token, ("Name", name), ("ArticleNumber", name.ToUpperInvariant()), ("Status", "1"), ("Lifetime", "1"), ("SubscriptionType", "1"),
				("QuotaCode", "0"), ("AssignedProductIds", "1"), ("AssignedDistributionChannelIds", channelId), ("RestrictionType", "5"), ("imageHidden", picture ?? ""), ("SaveAndCloseDetailsTab", "")));
			return (await PostJsonAsync(client, token, "/Admin/Packages/List", $"{{\"jtPageSize\":10,\"filterString\":\"{name}\"}}")).GetProperty("items").EnumerateArray().Single().GetProperty("Id").GetInt32();
		}

		/// <summary>
		/// Adds a customer with a fixed password and an example.com address built from the name. It
		/// returns the Id of the one user that the list call finds for that name.
		/// </summary>
		private static async Task<int> AddCustomerAsync(HttpClient client, string token, string name)
		{
			await client.PostAsync("/Admin/IndividualUsers/Add", Form(token, ("Item1.UserName", name), ("Item1.Password", "Carol123!x"), ("Item1.FirstName", name), ("Item1.LastName", "Test"),
				("Item1.EmailAddress", $"{name}@example.com"), ("Item1.Privileges", "User"), ("SaveAndCloseDetailsTab", "")));
			return (await ListAsync(client, token, name)).Single().GetProperty("Id").GetInt32();
		}

		/// <summary>
		/// Returns the subscription id so that the caller can delete the subscription later.
		/// </summary>
		private static async Task<string> AddSubscriptionAsync(HttpClient client, int userId, int packageId)
		{
			var page = await client.GetStringAsync("/Admin/Subscriptions/Add");
			// The add page proposes the subscription id itself. The id is read from the hidden
			// field and posted back unchanged, together with the token from that same page.
			var id = Regex.Match(page, "name=\"SubscriptionId\" value=\"([^\"]+)\"").Groups[1].Value;
			await client.PostAsync("/Admin/Subscriptions/Add", Form(Token(page), ("SubscriptionId", id), ("UserId", $"{userId}"), ("PackageId", $"{packageId}"), ("Status", "1"), ("SaveAndCloseDetailsTab", "")));
			return id;
		}

		[Fact]
		public async Task SubscriptionLookups_NameTheUsersAndPackagesHeld()
		{
			var client = await SignedInClientAsync();
			var token = Token(await client.GetStringAsync("/Admin/Dealers/Add"));
			var packageId = await AddPackageAsync(client, token, "H39B lookups");
			var userId = await AddCustomerAsync(client, token, "h39bdora");
			// Three subscriptions: the new customer holds package 1 and the new package, and user
			// 2 also holds the new package.
			var subscriptions = new[] { await AddSubscriptionAsync(client, userId, 1), await AddSubscriptionAsync(client, userId, packageId), await AddSubscriptionAsync(client, 2, packageId) };

			var details = await PostJsonAsync(client, token, $"/Admin/Subscriptions/GetUserDetails?userId={userId}&packageId={packageId}", "{}");
			// The first list holds the package ids the user already has (1 and the new package).
			// The second holds the user ids that already have the package (2 and the new
			// customer). Both lists are sorted before they are compared.
			Assert.Equal(new[] { 1, packageId }, details.GetProperty("usersAlreadyAssignedServicePackage").EnumerateArray().Select(x => x.GetInt32()).OrderBy(x => x));
			Assert.Equal(new[] { 2, userId }, details.GetProperty("servicePackagesAlreadyAssignedUsers").EnumerateArray().Select(x => x.GetInt32()).OrderBy(x => x));
			// No package chosen yet.
			Assert.Empty((await PostJsonAsync(client, token, $"/Admin/Subscriptions/GetUserDetails?userId={userId}&packageId=-1", "{}")).GetProperty("servicePackagesAlreadyAssignedUsers").EnumerateArray());

			// Lists user names from a paged list call with the given search type; the
			// individual-user list and the notification user list both answer with a "data" array.
			async Task<string[]> ListedAsync(string path, int type) => (await PostJsonAsync(client, token, path, $"{{\"jtPageSize\":100,\"filterString\":\"\",\"searchByType\":{type},\"workingModeTab\":\"email\"}}"))
				.GetProperty("data").EnumerateArray().Select(x => x.GetProperty("UserName").GetString()).ToArray();
			Assert.Contains("h39bdora", await ListedAsync("/Admin/IndividualUsers/List", 0));
			Assert.Contains("anna", await ListedAsync("/Admin/Notifications/ListUsers", 0));
			// With search type 2 the new customer drops out of the individual-user list, while
			// admin is still among the notification users.
			Assert.DoesNotContain("h39bdora", await ListedAsync("/Admin/IndividualUsers/List", 2));
			Assert.Contains("admin", await ListedAsync("/Admin/Notifications/ListUsers", 2));

			// Subscriptions go first, then the customer, then the package they named.
			await PostJsonAsync(client, token, "/Admin/Subscriptions/Delete", JsonSerializer.Serialize(subscriptions));
			await client.PostAsync("/Admin/IndividualUsers/Delete", Json(token, $"[{userId}]"));
			await PostJsonAsync(client, token, "/Admin/Packages/Delete", $"[{packageId}]");
		}

		[Fact]
		public async Task UsersOverTheirConnections_AreListedAndResolved()
		{
			var client = await SignedInClientAsync();
			var token = Token(await client.GetStringAsync("/Admin/Dealers/Add"));
			// Two new customers, each with one subscription to package 1, whose allowed
			// simultaneous connections are then set to 3 and 2.
			var users = new[] { await AddCustomerAsync(client, token, "h39bolga"), await AddCustomerAsync(client, token, "h39bpia") };
			var subscriptions = new[] { await AddSubscriptionAsync(client, users[0], 1), await AddSubscriptionAsync(client, users[1], 1) };
			// Posts each user's edit form again with MaxSimultaneousAccess set to that user's
			// connection count.
			foreach (var (id, name, connections) in new[] { (users[0], "h39bolga", "3"), (users[1], "h39bpia", "2") })
				await client.PostAsync($"/Admin/IndividualUsers/Edit/{id}?frompage=IndividualUsers", Form(token, ("Item1.UserName", name), ("Item1.FirstName", name), ("Item1.LastName", "Test"),
					("Item1.EmailAddress", $"{name}@example.com"), ("Item1.Privileges", "User"), ("MaxSimultaneousAccess", connections)));

			// Each entry is read as (user id, subscription count, allowed connections).
			async Task<(int, int, int)[]> OverAsync() => (await PostJsonAsync(client, token, "/Admin/SystemPanel/GetOverConsumptionUsers", "{\"jtPageSize\":10}")).GetProperty("data").EnumerateArray()
				.Select(x => (x.GetProperty("userId").GetInt32(), x.GetProperty("subsCount").GetInt32(), x.GetProperty("maxConn").GetInt32())).ToArray();
			// Both new customers are listed, in the order they were added.
			Assert.Equal(new[] { (users[0], 1, 3), (users[1], 1, 2) }, await OverAsync());
			// Resolving the first customer with ResetMaxConnOnly set removes that customer from
			// the list and leaves the second.
			await PostJsonAsync(client, token, "/Admin/SystemPanel/ResolveUserOverconsumption", $"{{\"UserIds\":[{users[0]}],\"ResetMaxConnOnly\":true}}");
			Assert.Equal(new[] { (users[1], 1, 2) }, await OverAsync());
			// An id that names no user is passed over.
			await PostJsonAsync(client, token, "/Admin/SystemPanel/ResolveUserOverconsumption", $"{{\"UserIds\":[{users[1]},9999],\"ResetMaxConnOnly\":false}}");
			// Once the second customer is resolved with ResetMaxConnOnly cleared, no user is left
			// over.
			Assert.Empty(await OverAsync());

			await PostJsonAsync(client, token, "/Admin/Subscriptions/Delete", JsonSerializer.Serialize(subscriptions));
			await client.PostAsync("/Admin/IndividualUsers/Delete", Json(token, $"[{users[0]},{users[1]}]"));
		}

		[Fact]
		public async Task ArticlePicture_IsHandedToTheCustomer()
		{
			var admin = await SignedInClientAsync();
			var token = Token(await admin.GetStringAsync("/Admin/Dealers/Add"));
			// One package gets a picture and the other gets none, so the customer's two downloads
			// can be told apart.
			var withPicture = await AddPackageAsync(admin, token, "H39B pictured", picture: "data:image/png;base64," + RedPixel);
			var without = await AddPackageAsync(admin, token, "H39B plain");

			var anna = await SignedInClientAsync("anna", "anna-pw");
			// The customer anna asks for the picture by article id and gets back exactly the
			// decoded bytes, without the data URI prefix.
			Assert.Equal(Convert.FromBase64String(RedPixel), await anna.GetByteArrayAsync($"/User/UsageReports/GetArticlePicture?articleId={withPicture}"));
			// A package without a picture answers with different bytes.
			Assert.NotEqual(Convert.FromBase64String(RedPixel), await anna.GetByteArrayAsync($"/User/UsageReports/GetArticlePicture?articleId={without}"));
			await PostJsonAsync(admin, token, "/Admin/Packages/Delete", $"[{withPicture},{without}]");
		}

		[Fact]
		public async Task SmartRoverCertificates_AreRead_NoneIsValid()
		{
			var client = await SignedInClientAsync();
			var token = Token(await client.GetStringAsync("/Admin/Dealers/Add"));
			// Package 1 has no SmartRover entries in its "Season" list.
			Assert.Empty((await PostJsonAsync(client, token, "/Admin/SmartRovers/List?servicePackageId=1", "{}")).GetProperty("Season").EnumerateArray());

			// Uploads the bytes as a multipart file named certificateFile, with the token in the
			// RequestVerificationToken header, and returns the validationResult object.
			async Task<JsonElement> ValidateAsync(byte[] file)
			{
				var content = new MultipartFormDataContent { { new ByteArrayContent(file), "certificateFile", "rover.cer" } };
				content.Headers.Add("RequestVerificationToken", token);
				return JsonDocument.Parse(await (await client.PostAsync("/Admin/Packages/ValidateSmartRoverCertificate", content)).Content.ReadAsStringAsync()).RootElement.GetProperty("validationResult");
			}
			// Two certificates with different subject names check that the client name is read
			// from CN and the company name from O.
			foreach (var (appName, company) in new[] { ("Rover App", "Acme Rovers"), ("Field Kit", "Survey Ltd") })
			{
				using var key = RSA.Create(2048);
				// Self-signed, valid from now for one day, and signed with SHA-256 and PKCS#1
				// padding; the key and the certificate are disposed at the end of each pass.
				using var certificate = new CertificateRequest($"CN={appName}, O={company}", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1).CreateSelfSigned(DateTimeOffset.Now, DateTimeOffset.Now.AddDays(1));
				// The certificate is sent in its DER export. The result must report code 2
				// together with the CN, the O and the same thumbprint.
				var result = await ValidateAsync(certificate.Export(X509ContentType.Cert));
				// Its chain does not end in the network maker's SmartRover root.
				Assert.Equal((2, appName, company, certificate.Thumbprint), (result.GetProperty("ValidationResultNumeric").GetInt32(), result.GetProperty("ClientName").GetString(),
					result.GetProperty("CompanyName").GetString(), result.GetProperty("Thumbprint").GetString()));
			}
			// Bytes that are not a certificate at all give code 3.
			Assert.Equal(3, (await ValidateAsync(Encoding.ASCII.GetBytes("not a certificate"))).GetProperty("ValidationResultNumeric").GetInt32());
		}

		[Fact]
		public async Task PackagesOfAChannel_AreCheckedBeforeUsersMove()
		{
			var client = await SignedInClientAsync();
			var token = Token(await client.GetStringAsync("/Admin/DistributionChannels/Add"));
			await client.PostAsync("/Admin/DistributionChannels/Add", Form(token, ("Name", "H39B west"), ("CompanyName", "West Ltd"), ("SaveAndClose", "")));
			// The new channel's Id is read back by filtering the channel list on its name.
			var channelId = (await PostJsonAsync(client, token, "/Admin/DistributionChannels/List", "{\"jtPageSize\":10,\"filterString\":\"H39B west\"}")).GetProperty("data").EnumerateArray().Single().GetProperty("Id").GetInt32();
			// One package is placed in the new channel and the other in channel "0".
			var west = await AddPackageAsync(client, token, "H39B west pack", $"{channelId}");
			var direct = await AddPackageAsync(client, token, "H39B direct pack");

			// Posts the package ids and a target channel to MigrateDCCheckSP and returns the raw
			// response text, so the exact JSON is compared, property order included.
			async Task<string> CheckAsync(string packages, int dcId) =>
				await (await client.PostAsync("/Admin/Packages/MigrateDCCheckSP", Json(token, $"{{\"Packages\":[{packages}],\"DcId\":{dcId}}}"))).Content.ReadAsStringAsync();
			// Checking both packages against the new channel names the direct package as the one
			// outside it.
			Assert.Equal($"{{\"errorMessageType\":\"PackagesNotInDistributionChannel\",\"errorData\":\"{direct}\"}}", await CheckAsync($"{west},{direct}", channelId));
			// Against channel 0 it is the west package that is named.
			Assert.Equal($"{{\"errorMessageType\":\"PackagesNotInDistributionChannel\",\"errorData\":\"{west}\"}}", await CheckAsync($"{west},{direct}", 0));
			// A package that is already in the target channel gives an empty object.
			Assert.Equal("{}", await CheckAsync($"{west}", channelId));

			await PostJsonAsync(client, token, "/Admin/Packages/Delete", $"[{west},{direct}]");
			await PostJsonAsync(client, token, "/Admin/DistributionChannels/Delete", $"[{channelId}]");
		}

		[Fact]
		public async Task Products_AreFoundByServer_AndMigratedToAnother()
		{
			var client = await SignedInClientAsync();
			var token = Token(await client.GetStringAsync("/Admin/Products/Add"));
			// Two products on host h39b-old and one on h39b-new.
			foreach (var (name, host) in new[] { ("H39B rover", "h39b-old"), ("H39B base", "h39b-old"), ("H39B tiles", "h39b-new") })
				await client.PostAsync("/Admin/Products/Add", Form(token, ("ProductName", name), ("HostName", host), ("SaveAndClose", "")));
			// Returns this test's products as (name, host, id), sorted by name, so added[0] is
			// "H39B base", added[1] is "H39B rover" and added[2] is "H39B tiles".
			async Task<(string, string, int)[]> ProductsAsync() => (await PostJsonAsync(client, token, "/Admin/Products/ListProducts", "{\"jtPageSize\":100}")).GetProperty("Records").EnumerateArray()
				.Select(x => (x.GetProperty("ProductName").GetString(), x.GetProperty("HostName").GetString(), x.GetProperty("Id").GetInt32())).Where(x => x.Item1.StartsWith("H39B")).OrderBy(x => x.Item1).ToArray();
			var added = await ProductsAsync();

			// Looking up a product by name and server answers with a redirect, and its Location
			// header is read from that response.
			var found = await client.GetAsync("/Admin/Products/ViewRTSpider?spiderProductName=H39B%20base&spiderNetworkServer=h39b-old");
			Assert.Equal($"/Admin/Products/ViewGNSSSpider/{added[0].Item3}", found.Headers.Location.OriginalString);
			// When the named product is not on the given server, the redirect goes to the product
			// list instead.
			Assert.Equal("/Admin/Products", (await client.GetAsync("/Admin/Products/ViewRTSpider?spiderProductName=H39B%20base&spiderNetworkServer=h39b-new")).Headers.Location.OriginalString);

			// Lists the old host's products, each with a flag telling whether a product of that
			// name exists on the new host; neither one does.
			var candidates = (await PostJsonAsync(client, token, "/Admin/Products/ListProductsForMigration", "{\"jtPageSize\":10,\"oldHostName\":\"h39b-old\",\"newHostName\":\"h39b-new\"}"))
				.GetProperty("Records").EnumerateArray().Select(x => (x.GetProperty("ProductName").GetString(), x.GetProperty("ExistsOnNew").GetBoolean()));
			Assert.Equal(new[] { ("H39B base", false), ("H39B rover", false) }, candidates);
			Assert.Equal("OK", (await PostJsonAsync(client, token, "/Admin/Products/MigrateProductsToNewServer", "{\"OldHostName\":\"h39b-old\",\"NewHostName\":\"h39b-new\"}")).GetProperty("result").GetString());
			// After the migration all three products, the tiles product included, are on h39b-new.
			Assert.All(await ProductsAsync(), x => Assert.Equal("h39b-new", x.Item2));
			Assert.Equal(3, (await PostJsonAsync(client, token, "/Admin/Products/Delete", $"[{added[0].Item3},{added[1].Item3},{added[2].Item3}]")).GetProperty("TotalRecordCount").GetInt32());
		}

		[Fact]
		public async Task RegionOutlines_AreLoadedByIds()
		{
			var client = await SignedInClientAsync();
			var token = Token(await client.GetStringAsync("/Admin/Regions/Add"));
			// A single closed GeoJSON ring, with its first point repeated at the end, serves both
			// regions.
			var area = "{\"type\":\"Polygon\",\"coordinates\":[[[8,47],[9,47],[9,48],[8,47]]]}";
			foreach (var name in new[] { "H39B north", "H39B south" })
				await client.PostAsync("/Admin/Regions/Add", Form(token, ("Name", name), ("GeographyGeoJSON", area), ("SaveAndClose", "1")));
			// Picks this test's region ids by their name prefix; using ids[0] and ids[1] relies on
			// exactly these two regions being present.
			var ids = (await PostJsonAsync(client, token, "/Admin/Regions/List", "{\"jtPageSize\":100}")).GetProperty("Records").EnumerateArray()
				.Where(x => x.GetProperty("Name").GetString().StartsWith("H39B")).Select(x => x.GetProperty("Id").GetInt32()).ToArray();

			// An id that names no region is passed over.
			var outlines = (await PostJsonAsync(client, token, "/Regions/LoadRegionsWithPolygonsByIds", $"[{ids[0]},{ids[1]},9999]")).GetProperty("Records");
			// Records is an object keyed by region id in the order of the request, and 9999 gets
			// no key.
			Assert.Equal(ids.Select(x => $"{x}"), outlines.EnumerateObject().Select(x => x.Name));
			// Each value holds the outline as GeoJSON text.
			Assert.Contains("\"Polygon\"", outlines.GetProperty($"{ids[1]}").GetString());
			await PostJsonAsync(client, token, "/Admin/Regions/Delete", $"[{ids[0]},{ids[1]}]");
		}

		[Fact]
		public async Task SiteMap_ReportsGoneSites_AndSavesWhatIsHidden()
		{
			// The sites the page holds that name no site of the host are gone.
			var client = await SignedInClientAsync();
			var token = Token(await client.GetStringAsync("/Admin/Dealers/Add"));
			// Both 9001 and 9002 are sent as ids the page holds, and the answer lists each of them
			// with Deleted set.
			var modified = await PostJsonAsync(client, token, "/Admin/SiteMap/GetModifiedSites", "{\"IfModifiedSince\":\"2026-01-01T00:00:00\",\"ExistingSites\":[9001,9002]}");
			Assert.Equal(new[] { 9001, 9002 }, modified.EnumerateArray().Where(x => x.GetProperty("Deleted").GetBoolean()).Select(x => x.GetProperty("Id").GetInt32()));

			// An entry without HideFromUserInterface is accepted as well.
			Assert.True((await PostJsonAsync(client, token, "/Admin/SiteMap/UpdateSiteHideStatus", "[{\"Id\":9001,\"HideFromUserInterface\":true},{\"Id\":9002}]")).GetProperty("Data").GetBoolean());
			// The same site twice is refused.
			Assert.False((await PostJsonAsync(client, token, "/Admin/SiteMap/UpdateSiteHideStatus", "[{\"Id\":9001},{\"Id\":9001}]")).GetProperty("Data").GetBoolean());
		}

		[Fact]
		public async Task RoverErrorLogs_SummariseAUsersConnections()
		{
			var admin = await SignedInClientAsync();
			var token = Token(await admin.GetStringAsync("/Admin/Dealers/Add"));
			// One period shared by the summary calls, with UTC as the time zone.
			var period = "\"From\":\"2026-03-01T00:00:00Z\",\"To\":\"2026-04-01T00:00:00Z\",\"TimeZone\":\"UTC\"";
			// The admin's connections fall on a single day, which starts at midnight UTC, lasts 30
			// minutes and has no error event.
			var day = (await PostJsonAsync(admin, token, "/Admin/RoverErrorMessages/GetConnectionSummary", $"{{\"UserName\":\"admin\",{period}}}")).EnumerateArray().Single();
			Assert.Equal(("2026-03-01T00:00:00+00:00", "00:30:00", 0), (day.GetProperty("StartOfDay").GetString(), day.GetProperty("ConnectionDuration").GetString(), day.GetProperty("ErrorEventCount").GetInt32()));
			// For an unknown user the answer is the JSON value false, not an empty array.
			Assert.Equal(JsonValueKind.False, (await PostJsonAsync(admin, token, "/Admin/RoverErrorMessages/GetConnectionSummary", $"{{\"UserName\":\"nobody\",{period}}}")).ValueKind);
			// The logged connections' events are of no error type.
			Assert.Empty((await PostJsonAsync(admin, token, "/Admin/RoverErrorMessages/ListConnections", "{\"Username\":\"admin\",\"StartDate\":\"2026-03-01T00:00:00Z\",\"EndDate\":\"2026-04-01T00:00:00Z\"}")).EnumerateArray());

			var anna = await SignedInClientAsync("anna", "anna-pw");
			var annaToken = Token(await anna.GetStringAsync("/User/MyProfile"));
			// anna's own summary and connection list are requested without a user name, and both
			// come back empty.
			Assert.Empty((await PostJsonAsync(anna, annaToken, "/User/StatusLogs/GetConnectionSummary", $"{{{period}}}")).EnumerateArray());
			Assert.Empty((await PostJsonAsync(anna, annaToken, "/User/StatusLogs/ListConnections", "{\"StartDate\":\"2026-03-01T00:00:00Z\",\"EndDate\":\"2026-04-01T00:00:00Z\"}")).EnumerateArray());

			// No logged connection has a detailed log to open or download.
			var connectionId = (await PostJsonAsync(admin, token, "/Admin/Reports/ListConnections", "{\"jtPageSize\":10,\"dateFrom\":\"2026-03-01T00:00:00Z\",\"dateTo\":\"2026-03-02T00:00:00Z\"}"))
				.GetProperty("data").EnumerateArray().Single().GetProperty("ConnectionId").GetString();
			// After its redirects are followed, the admin view of that connection ends on a page
			// reading UnauthorizedAccess.
			Assert.Contains("<p>UnauthorizedAccess</p>", await (await FollowAsync(admin, await admin.GetAsync($"/Admin/RoverErrorMessages/View/{connectionId}"))).Content.ReadAsStringAsync());
			// The customer is refused the detailed log XML with status 401.
			Assert.Equal(HttpStatusCode.Unauthorized, (await anna.PostAsync($"/User/UsageReports/GetDetailedConnectionLogXml?connectionId={connectionId}", Json(annaToken, ""))).StatusCode);
		}

		[Fact]
		public async Task ConnectionReport_SearchEntriesAndStreamedExport()
		{
			var client = await SignedInClientAsync();
			var token = Token(await client.GetStringAsync("/Admin/Dealers/Add"));
			// The one-day window yields one distinct subscription id and one user name, compared
			// as raw JSON text.
			var entries = await PostJsonAsync(client, token, "/Admin/Reports/GetConnectionSearchEntries", "{\"DateFrom\":\"2026-03-01T00:00:00Z\",\"DateTo\":\"2026-03-02T00:00:00Z\"}");
			Assert.Equal(("[\"R1\"]", "[\"admin\"]"), (entries.GetProperty("sbcSubscriptionIdsDistinct").GetRawText(), entries.GetProperty("sbcUserNamesDistinct").GetRawText()));

			// Starts a streamed export over a wider window and returns its session id.
			async Task<string> BeginAsync() => (await PostJsonAsync(client, token, "/Admin/Reports/ConnectionsStreamBegin", "{\"dateFrom\":\"2026-02-01T00:00:00Z\",\"dateTo\":\"2026-04-01T00:00:00Z\"}"))
				.GetProperty("sessionId").GetString();
			var session = await BeginAsync();
			var chunk = await PostJsonAsync(client, token, $"/Admin/Reports/ConnectionsStreamGetChunk?sessionId={session}&bucketSize=10", "{}");
			// A bucket of 10 holds the single R1 row and already marks the export as complete.
			Assert.Equal(("R1", true), (chunk.GetProperty("data").EnumerateArray().Single().GetProperty("SubscriptionId").GetString(), chunk.GetProperty("isCompleted").GetBoolean()));
			// A finished export hands out nothing more.
			Assert.True((await PostJsonAsync(client, token, $"/Admin/Reports/ConnectionsStreamGetChunk?sessionId={session}&bucketSize=10", "{}")).TryGetProperty("error", out _));

			// A fresh session is cancelled once, and a second cancel no longer finds it.
			session = await BeginAsync();
			Assert.Equal("Cancelled", (await PostJsonAsync(client, token, $"/Admin/Reports/ConnectionsStreamCancel?sessionId={session}", "{}")).GetProperty("result").GetString());
			Assert.Equal("NotFound", (await PostJsonAsync(client, token, $"/Admin/Reports/ConnectionsStreamCancel?sessionId={session}", "{}")).GetProperty("result").GetString());
		}
	}
}
