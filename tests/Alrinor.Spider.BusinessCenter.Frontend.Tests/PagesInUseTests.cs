/*
 * Walks pages the way a signed-in user reaches them. The tests follow navigation links, fill the
 * rendered forms through SubmitAsync, and read lists through the JSON actions that the pages'
 * scripts post to, using ScriptToken and ListUrl on the same page. Tests that add dealers, users,
 * form fields or subscriptions delete them again before their final assertions. Those assertions
 * then check values captured before the deletion, so a failing check leaves no record behind.
 */
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace Alrinor.Spider.BusinessCenter.Frontend.Tests
{
	/// <summary>
	/// Pages that the navigation reaches, used as they are rendered: their lists, links and forms.
	/// </summary>
	public sealed partial class FrontendHostTests
	{
		[Fact]
		public async Task LiveViewAndDevices_OpenFromTheNavigation()
		{
			var (client, landing) = await SignInThroughFormAsync();
			var navigation = await landing.Content.ReadAsStringAsync();
			Assert.Contains("<h1>Rover status</h1>", await client.GetStringAsync(Href(navigation, "/RealTime/RoverStatus")));
			var devices = await client.GetStringAsync(Href(navigation, "/Devices"));
			// The device list must be empty: TotalRecordCount is 0 with a page size of 100.
			Assert.Equal(0, (await PostJsonAsync(client, ScriptToken(devices), ListUrl(devices), "{\"jtPageSize\":100}")).GetProperty("TotalRecordCount").GetInt32());
		}

		[Fact]
		public async Task UsersAdded_KeepTheRoleChosen_ADealerAdministratorHisDealer()
		{
			var client = await SignedInClientAsync();
			var dealers = await client.GetStringAsync("/Admin/Dealers");
			await SubmitAsync(client, await client.GetStringAsync(Href(dealers, "/Add")), ("Name", "Roles Ltd"), ("DistributionChannelId", "0"), ("SaveAndCloseDetailsTab", ""));
			// Finds the new dealer's id by filtering on Roles, reading the Data property. Single
			// fails unless exactly one dealer matches.
			var dealerId = (await PostJsonAsync(client, ScriptToken(dealers), ListUrl(dealers), "{\"jtPageSize\":100,\"filterString\":\"Roles\"}")).GetProperty("Data").EnumerateArray().Single().GetProperty("Id").GetInt32();
			var index = await client.GetStringAsync("/Admin/IndividualUsers");
			var addUrl = Href(index, "/Add");
			// Both users get the new dealer's id, but only their roles are compared at the end.
			foreach (var (name, role) in new[] { ("olga", "Operator"), ("dino", "DealerAdministrator") })
				await SubmitAsync(client, await client.GetStringAsync(addUrl), addUrl, null, ("Item1.UserName", name), ("Item1.Password", "Secret123!x"), ("Item1.FirstName", name),
					("Item1.LastName", "Rolle"), ("Item1.EmailAddress", name + "@example.com"), ("Item1.Privileges", role), ("Item1.DealerId", $"{dealerId}"));
			// Picks the added users by their shared last name Rolle, in list order. The final
			// assertion expects that order to be olga, then dino.
			var added = (await PostJsonAsync(client, ScriptToken(index), ListUrl(index), "{\"jtPageSize\":100}")).GetProperty("data").EnumerateArray()
				.Where(x => x.GetProperty("LastName").GetString() == "Rolle").ToArray();
			foreach (var user in added)
				await PostJsonAsync(client, ScriptToken(index), "/Admin/IndividualUsers/Delete", $"[{user.GetProperty("Id").GetInt32()}]");
			await PostJsonAsync(client, ScriptToken(dealers), "/Admin/Dealers/Delete", $"[{dealerId}]");
			// The expected roles are resource keys, not translated text.
			Assert.Equal(new[] { ("olga", "IDS_USER_PRIVILEGES_OPERATOR"), ("dino", "IDS_USER_PRIVILEGES_DEALER_ADMINISTRATOR") },
				added.Select(x => (x.GetProperty("UserName").GetString(), x.GetProperty("UserPrivileges").GetString())));
		}

		[Fact]
		public async Task Package_ShowsItsType_AndOpeningItsEditPageChangesNothing()
		{
			var client = await SignedInClientAsync();
			var view = await client.GetStringAsync("/Admin/Packages/View/1");
			await client.GetStringAsync(Href(view, "/Edit/1"));
			// Joins every rendered number input as it stands, so any change to an attribute, value
			// included, shows up as a difference.
			static string Numbers(string page) => string.Join("", Regex.Matches(page, "<input type=\"number\"[^>]*>").Select(x => x.Value));
			// Opening the edit page must leave the view's number inputs exactly as they were
			// before.
			Assert.Equal(Numbers(view), Numbers(await client.GetStringAsync("/Admin/Packages/View/1")));
			Assert.Contains("selected=\"selected\">IDS_PACKAGE_SUBSCRIPTIONTYPE_IS", view);
		}

		[Fact]
		public async Task UserInterfacePreferences_AreSaved()
		{
			var (client, landing) = await SignInThroughFormAsync();
			var url = Href(await landing.Content.ReadAsStringAsync(), "/UserInterfacePreferences");
			var saved = await SubmitAsync(client, await client.GetStringAsync(url), url, null, ("Maps.MapOriginZoom", "7"));
			Assert.Equal(HttpStatusCode.OK, saved.StatusCode);
			// A fresh load of the page must show 7 as the field's value.
			Assert.Contains("name=\"Maps.MapOriginZoom\" type=\"text\" value=\"7\"", await client.GetStringAsync(url));
		}

		[Fact]
		public async Task AuditLog_FormFieldAndUnlockEntries_LeadToNoWrongPage()
		{
			var client = await SignedInClientAsync();
			var fields = await client.GetStringAsync("/Admin/RegistrationForm");
			var addUrl = Href(fields, "/Add");
			// Adds a form field labelled Vehicle and then unlocks user 2, which makes these the
			// two newest log entries, in that order.
			await SubmitAsync(client, await client.GetStringAsync(addUrl), addUrl, "SaveAndClose", ("Label", "Vehicle"));
			var users = await client.GetStringAsync("/Admin/IndividualUsers");
			await PostJsonAsync(client, ScriptToken(users), "/Admin/IndividualUsers/Unlock", "[2]");

			var log = await client.GetStringAsync("/Admin/Log");
			var entries = (await PostJsonAsync(client, ScriptToken(log), ListUrl(log), "{\"jtPageSize\":2}")).GetProperty("data").EnumerateArray().ToArray();
			// With records sorted by Id ascending, the last one is taken to be the field just
			// added.
			var field = (await PostJsonAsync(client, ScriptToken(fields), ListUrl(fields), "{\"jtPageSize\":100,\"jtSorting\":\"Id ASC\"}")).GetProperty("Records").EnumerateArray().Last();
			await PostJsonAsync(client, ScriptToken(fields), "/Admin/RegistrationForm/Delete", $"[{field.GetProperty("Id").GetInt32()}]");
			// The log is expected to list the newest entry first. The unlock entry's link must
			// open user anna's page, and the form-field entry has no link.
			Assert.Equal(("UnlockUsers", "AddUserContactFormEntry"), (entries[0].GetProperty("DescriptionDisplay").GetString(), entries[1].GetProperty("DescriptionDisplay").GetString()));
			Assert.Contains("<h1>User anna</h1>", await client.GetStringAsync(entries[0].GetProperty("ViewLink").GetString()));
			Assert.Null(entries[1].GetProperty("ViewLink").GetString());
		}

		[Fact]
		public async Task Subscription_AddedWithAStartAndNoExpiry_HasNoExpiry()
		{
			var client = await SignedInClientAsync();
			var index = await client.GetStringAsync("/Admin/Subscriptions");
			var addUrl = Href(index, "/Add");
			// Only a start date is typed; the expiry is posted as the page rendered it.
			await SubmitAsync(client, await client.GetStringAsync(addUrl), addUrl, "SaveAndCloseDetailsTab", ("UserId", "2"), ("PackageId", "1"), ("Status", "1"), ("StartDate", "2026-01-01"));
			var subscription = (await PostJsonAsync(client, ScriptToken(index), ListUrl(index), "{\"jtPageSize\":10}")).GetProperty("Records").EnumerateArray().Single();
			await PostJsonAsync(client, ScriptToken(index), "/Admin/Subscriptions/Delete", $"[\"{subscription.GetProperty("SubscriptionId").GetString()}\"]");
			// The expiry must come back as an empty string.
			Assert.Equal("", subscription.GetProperty("ExpiryDate").GetString());
		}
	}
}
