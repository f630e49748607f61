/*
 * Exercises per-user settings through JSON and form endpoints: the language switch's redirect, the
 * dashboard's panel order, the live view's and site map's layer settings, a group subscription's
 * member subscriptions, and the NTRIP credentials list. Tests that need users create them with
 * AddUserAsync, which submits the rendered user form and looks the new id up through ListAsync.
 * They delete those users at the end. Tokens come from a page rendered for the signed-in client
 * and go with each post.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace Alrinor.Spider.BusinessCenter.Frontend.Tests
{
	/// <summary>
	/// The language switch, the user preferences (dashboard panel order, map layers, base map), a
	/// user group's member subscriptions and the users' rover credentials, as a signed-in user goes
	/// through them.
	/// </summary>
	public sealed partial class FrontendHostTests
	{
		[Fact]
		public async Task LanguageSwitch_ReturnsToThePage_NotToAnotherSite()
		{
			var client = await SignedInClientAsync("anna", "anna-pw");
			var page = $"http://127.0.0.1:{_port}/User/MyProfile";
			// Sends the switch as a GET whose Referer header names the page the user came from.
			Task<HttpResponseMessage> SwitchAsync(string path, string referer) =>
				client.SendAsync(new HttpRequestMessage(HttpMethod.Get, path) { Headers = { Referrer = new Uri(referer) } });
			// Switching to German redirects to the referring page's path. It also sets the culture
			// cookie with culture and UI culture both de, URL-encoded.
			var german = await SwitchAsync("/Home/SetLanguage?lang=de", page);
			Assert.Equal("/User/MyProfile", german.Headers.Location?.OriginalString);
			Assert.Contains(german.Headers.GetValues("Set-Cookie"), x => x.StartsWith(".AspNetCore.Culture=c%3Dde%7Cuic%3Dde;"));
			// A referrer on another site sends the user to the root instead.
			Assert.Equal("/", (await SwitchAsync("/Home/SetLanguage?lang=fr", "http://example.com/")).Headers.Location?.OriginalString);
			// The account variant answers the full referring URL rather than its path.
			Assert.Equal(page, (await SwitchAsync("/Account/SetLanguage?lang=en", page)).Headers.Location?.OriginalString);
		}

		[Fact]
		public async Task DashboardPanelOrder_IsSavedAndShown_UnknownPanelsLeftOut()
		{
			var client = await SignedInClientAsync();
			// Panel names come from the form actions ending in /DashboardGraph/Name, in page
			// order.
			static string[] Panels(string page) => Regex.Matches(page, "action=\"[^\"]*/DashboardGraph/(\\w+)\"").Select(x => x.Groups[1].Value).ToArray();
			var page = await client.GetStringAsync("/Admin/Dashboard");
			// The order is given in camelCase and rendered with PascalCase names. noSuchPanel is
			// dropped, and only the listed panels appear.
			await client.PostAsync("/Admin/Dashboard/ChangeOrder", Json(Token(page), "{\"Order\":\"subscriptionsByStatus,numberOfUsersByStatus,noSuchPanel\"}"));
			Assert.Equal(new[] { "SubscriptionsByStatus", "NumberOfUsersByStatus" }, Panels(await client.GetStringAsync("/Admin/Dashboard")));
			// No order saved is the default order.
			await client.PostAsync("/Admin/Dashboard/ChangeOrder", Json(Token(page), "{\"Order\":\"\"}"));
			Assert.Equal(Panels(page), Panels(await client.GetStringAsync("/Admin/Dashboard")));
		}

		[Fact]
		public async Task MapLayersAndBaseMap_AreSaved_AnUnknownBaseMapIsNot()
		{
			var admin = await SignedInClientAsync();
			var token = Token(await admin.GetStringAsync("/Admin/Dashboard"));
			// The local function reads token when it runs. Reassigning token below therefore makes
			// the second user's posts carry that user's own token.
			async Task<string> PostAsync(HttpClient client, string path, string json) => await (await client.PostAsync(path, Json(token, json))).Content.ReadAsStringAsync();
			var layers = "{\"Regions\":[7,3],\"Clusters\":[2],\"SiteSelected\":true,\"NetworkStatus\":false,\"MapTableView\":\"1\",\"LogView\":true}";
			// Each reply is the saved layers as one comma-joined string ending with the regions in
			// ascending order, so 7,3 comes back as 3,7. The cluster 2 appears in neither reply.
			Assert.Equal("\"True,1,True,3,7\"", await PostAsync(admin, "/Admin/RealTime/ChangeLayerSettings", layers));
			Assert.Equal("\"True,False,3,7\"", await PostAsync(admin, "/Admin/SiteMap/ChangeLayerSettings", layers));
			// The live view opens with the saved layers: the table view orientation and the log view.
			Assert.Matches("MapTableViewOrientation</div>\\s*<div class=\"display-field\">1</div>[\\s\\S]*IsLogViewSelected</div>\\s*<div class=\"display-field\"><input checked",
				await admin.GetStringAsync("/Admin/RealTime/RoverStatus"));

			var anna = await SignedInClientAsync("anna", "anna-pw");
			token = Token(await anna.GetStringAsync("/User/MyProfile"));
			// With fewer fields given, the omitted flags come back False.
			Assert.Equal("\"False,2,4\"", await PostAsync(anna, "/User/RealTime/ChangeLayerSettings", "{\"Regions\":[4],\"MapTableView\":\"2\"}"));
			Assert.Equal("\"False,True,4\"", await PostAsync(anna, "/User/SiteMap/ChangeLayerSettings", "{\"Regions\":[4],\"NetworkStatus\":true}"));
			// Base map style 0 is saved. Style 5 is refused with Success false.
			Assert.Contains("\"Success\":true", await PostAsync(anna, "/Account/SaveBasemapToUserProfile", "{\"BasemapStyle\":0}"));
			Assert.Contains("\"Success\":false", await PostAsync(anna, "/Account/SaveBasemapToUserProfile", "{\"BasemapStyle\":5}"));
		}

		[Fact]
		public async Task GroupSubscription_GivesItsMembersSubscriptions_ThatLeaveWithThem()
		{
			var client = await SignedInClientAsync();
			var token = Token(await client.GetStringAsync("/Admin/IndividualUsers/Add"));
			// Two users of the same company are added before a group is formed from both.
			var (gina, hugo) = (await AddUserAsync(client, "gina.surveyor", "Field"), await AddUserAsync(client, "hugo.surveyor", "Field"));
			// AssignedMemberIds is repeated once per member.
			await client.PostAsync("/Admin/UserGroups/Add", Form(token, ("UserGroupName", "surveyors"), ("AssignedMemberIds", $"{gina}"), ("AssignedMemberIds", $"{hugo}"), ("SaveAndCloseDetailsTab", "")));
			// Single fails the test unless exactly one group matches the filter.
			var groupId = (await PostJsonAsync(client, token, "/Admin/UserGroups/List", "{\"jtPageSize\":10,\"filterString\":\"surveyors\"}")).GetProperty("records").EnumerateArray().Single().GetProperty("Id").GetInt32();
			// Counts the member subscriptions that a group subscription on package 1 would still
			// create: two before it exists, none after.
			async Task<int> ToCreateAsync() => (await PostJsonAsync(client, token, "/Admin/GroupSubscriptions/GetMemberSubscriptionsToCreateCount", $"{{\"UserGroupId\":{groupId},\"PackageId\":1}}")).GetProperty("Count").GetInt32();
			// Returns the group's selected package ids as raw JSON: empty at first, [1] once the
			// group subscription exists.
			async Task<string> PairsAsync() => JsonDocument.Parse(await client.GetStringAsync($"/Admin/GroupSubscriptions/GetUserGroupDetails?userGroupId={groupId}&packageId=1")).RootElement.GetProperty("selectedGroupPackageIds").GetRawText();
			// Returns each member subscription as user name and start date, filtered by text and
			// package.
			async Task<string[]> MembersAsync(string filter = "", int packageId = 1) => (await PostJsonAsync(client, token, "/Admin/GroupSubscriptions/ListMemberSubscriptions",
				$"{{\"jtPageSize\":10,\"userGroupId\":{groupId},\"packageId\":{packageId},\"filterString\":\"{filter}\"}}")).GetProperty("Records").EnumerateArray().Select(x => x.GetProperty("UserName").GetString() + " " + x.GetProperty("StartDate").GetString()).ToArray();
			Assert.Equal((2, "[]"), (await ToCreateAsync(), await PairsAsync()));

			var page = await client.GetStringAsync($"/Admin/GroupSubscriptions/Add?userGroupId={groupId}");
			// The group subscription id is already rendered on the add page. It is captured before
			// saving so it can be deleted later.
			var subscriptionId = Regex.Match(page, "name=\"GroupSubscriptionId\" value=\"([^\"]+)\"").Groups[1].Value;
			await SubmitAsync(client, page, "/Admin/GroupSubscriptions/Add", "SaveAndCloseDetailsTab", ("PackageId", "1"), ("Status", "1"), ("StartDate", "2026-02-01"));
			Assert.Equal(new[] { "gina.surveyor 2026-02-01", "hugo.surveyor 2026-02-01" }, await MembersAsync());
			Assert.Equal(new[] { "hugo.surveyor 2026-02-01" }, await MembersAsync("hugo"));
			// A package the group has no subscription for lists no members.
			Assert.Empty(await MembersAsync(packageId: 99));
			Assert.Equal((0, "[1]"), (await ToCreateAsync(), await PairsAsync()));

			// Hugo leaves the group: the page shows his member subscription as one to delete, and the save deletes it.
			var removal = $"{{\"groupId\":{groupId},\"currentUserSelection\":\"{gina}\",\"type\":\"delete\"}}";
			// The selection names only the first member, so the check finds the second member's
			// subscription as one to delete, and the list returns that member alone.
			Assert.True((await PostJsonAsync(client, token, "/Admin/UserGroups/CheckMemberSubscriptionsByGroupIdAndUserIds", removal)).GetProperty("subscriptionExists").GetBoolean());
			Assert.Equal("hugo.surveyor", (await PostJsonAsync(client, token, "/Admin/UserGroups/ListMemberSubscriptionsByGroupIdAndUserIds", removal)).GetProperty("records").EnumerateArray().Single().GetProperty("UserName").GetString());
			// Saving the group with one member left deletes the other member's subscription.
			await client.PostAsync($"/Admin/UserGroups/Edit/{groupId}", Form(token, ("UserGroupName", "surveyors"), ("AssignedMemberIds", $"{gina}"), ("submitAction", "SaveAndCloseDetailsTab")));
			Assert.Equal(new[] { "gina.surveyor 2026-02-01" }, await MembersAsync());

			// The group subscription's member subscriptions go with it.
			Assert.Equal(1, (await PostJsonAsync(client, token, "/Admin/GroupSubscriptions/Delete", $"[\"{subscriptionId}\"]")).GetProperty("SuccessDeletedCount").GetInt32());
			Assert.Empty(await MembersAsync());
			// No subscription of either user remains in the ordinary subscription list.
			Assert.Equal(0, (await PostJsonAsync(client, token, "/Admin/Subscriptions/List", "{\"jtPageSize\":10,\"filterString\":\".surveyor\"}")).GetProperty("Records").GetArrayLength());
			// The group and both users are removed last.
			await PostJsonAsync(client, token, "/Admin/UserGroups/Delete", $"[{groupId}]");
			await PostJsonAsync(client, token, "/Admin/IndividualUsers/Delete", $"[{gina},{hugo}]");
		}

		[Fact]
		public async Task RoverCredentials_AreListedByAuthenticationAndFilter()
		{
			var admin = await SignedInClientAsync();
			// Both users share the company that serves as the filter below.
			var (nina, otto) = (await AddUserAsync(admin, "nina.rover", "Geo AG"), await AddUserAsync(admin, "otto.rover", "Geo AG"));
			// The first user signs in with the fixed password AddUserAsync gives every user, then
			// sets NTRIP credentials on the profile page.
			var client = await SignedInClientAsync("nina.rover", "Secret123!x");
			await SubmitAsync(client, await client.GetStringAsync("/User/MyProfile"), "/User/MyProfile", null, ("Item1.NtripUserName", "nina-rover"), ("Item1.NtripPassword", "np-7"));

			var page = await admin.GetStringAsync("/Admin/IndividualUsers/Credentials");
			// Within this test, the local ListAsync hides the class's method of that name. Each
			// row becomes user name, NTRIP user name and NTRIP password joined by spaces, so empty
			// credentials leave two trailing spaces.
			async Task<string[]> ListAsync(string json) => (await PostJsonAsync(admin, ScriptToken(page), ListUrl(page), json)).GetProperty("data").EnumerateArray()
				.Select(x => string.Join(" ", x.GetProperty("SbcUserName").GetString(), x.GetProperty("NtripUserName").GetString(), x.GetProperty("NtripPassword").GetString())).ToArray();
			// The password is masked unless showPasswordStatus is true.
			Assert.Equal(new[] { "nina.rover nina-rover *******", "otto.rover  " }, await ListAsync("{\"jtPageSize\":10,\"filterString\":\"Geo AG\"}"));
			Assert.Contains("nina.rover nina-rover np-7", await ListAsync("{\"jtPageSize\":10,\"searchByType\":0,\"showPasswordStatus\":true}"));
			// The user who set no NTRIP credentials is not in the type-0 list.
			Assert.DoesNotContain(await ListAsync("{\"jtPageSize\":10,\"searchByType\":0}"), x => x.StartsWith("otto.rover"));
			// A company filter that matches no one gives an empty list.
			Assert.Empty(await ListAsync("{\"jtPageSize\":10,\"filterString\":\"Geo AB\"}"));
			await PostJsonAsync(admin, ScriptToken(page), "/Admin/IndividualUsers/Delete", $"[{nina},{otto}]");
		}

		/// <summary>
		/// Adds an active user through the rendered form and answers its id.
		/// </summary>
		private static async Task<int> AddUserAsync(HttpClient client, string name, string company)
		{
			// Every user added here gets the same fixed password and the last name Field. The id
			// is found by listing the name; Single fails unless exactly one user matches.
			var page = await client.GetStringAsync("/Admin/IndividualUsers/Add");
			await SubmitAsync(client, page, "/Admin/IndividualUsers/Add", "SaveAndCloseDetailsTab", ("Item1.UserName", name), ("Item1.Password", "Secret123!x"), ("Item1.FirstName", name),
				("Item1.LastName", "Field"), ("Item1.EmailAddress", $"{name}@example.com"), ("Item1.Company", company), ("Item1.Privileges", "User"));
			return (await ListAsync(client, Token(page), name)).Single().GetProperty("Id").GetInt32();
		}
	}
}
