/*
 * Goes through jobs the way a user does. Each test loads a page, finds the next URL, form or list
 * action in its HTML, and posts back what the page rendered plus a few typed values. SubmitAsync
 * rebuilds a form post the way a browser would. ScriptToken and ListUrl pull the token and the
 * list action out of the page's script. The tests read the JSON lists to check their results and
 * then delete what they created.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace Alrinor.Spider.BusinessCenter.Frontend.Tests
{
	/// <summary>
	/// Jobs gone through as a user goes: from the page the navigation opens, through the forms and
	/// links that the pages render.
	/// </summary>
	public sealed partial class FrontendHostTests
	{
		[Fact]
		public async Task DashboardPanels_AnswerTheStoresFigures()
		{
			var client = await SignedInClientAsync();
			var page = await client.GetStringAsync("/Admin/Dashboard");
			var charts = new Dictionary<string, JsonElement>();
			// Each dashboard panel is its own form posting to a DashboardGraph action. The capture
			// names the chart, and the form's text is passed as the whole page, so SubmitAsync
			// picks that form and posts to its own action.
			foreach (Match panel in Regex.Matches(page, "<form method=\"post\" action=\"[^\"]*/DashboardGraph/(\\w+)\".*?</form>", RegexOptions.Singleline))
				charts[panel.Groups[1].Value] = JsonDocument.Parse(await (await SubmitAsync(client, panel.Value, null, null)).Content.ReadAsStringAsync()).RootElement;
			// Any panel form that the pattern misses brings the count below eleven.
			Assert.Equal(11, charts.Count);
			// Of the users but the administrator, anna: active, registered this month, with no subscription.
			Assert.Equal("[1,0,0]", charts["NumberOfUsersByStatus"].GetProperty("Data").GetRawText());
			Assert.Equal(1, charts["EvolutionOfUserRegistrationChart"].GetProperty("ChartDataSet").GetProperty("Data").EnumerateArray().Last().GetInt32());
			Assert.Equal("[0,0,1]", charts["ActiveUserSubscriptionCounts"].GetProperty("Data").GetRawText());
		}

		[Fact]
		public async Task UsersList_NamesTheAdministratorsRole()
		{
			var client = await SignedInClientAsync();
			var page = await client.GetStringAsync("/Admin/IndividualUsers");
			// ToDictionary throws if two users share a name, which would fail the test before the
			// comparison.
			var roles = (await PostJsonAsync(client, ScriptToken(page), ListUrl(page), "{\"jtPageSize\":100}")).GetProperty("data").EnumerateArray()
				.ToDictionary(x => x.GetProperty("UserName").GetString(), x => x.GetProperty("UserPrivileges").GetString());
			Assert.NotEqual(roles["anna"], roles["admin"]);
		}

		/// <summary>
		/// Adds a subscription with an expiry and then saves it again, unchanged, through its edit
		/// page; the expiry must survive both saves. The final delete runs only when every
		/// assertion before it passes.
		/// </summary>
		[Fact]
		public async Task Subscription_KeepsItsTypedExpiry_AndSaveAndCloseLeadsToTheList()
		{
			var client = await SignedInClientAsync();
			var index = await client.GetStringAsync("/Admin/Subscriptions");
			// The Add link is read from the rendered href, so the test follows the route the page
			// gives.
			var addUrl = Regex.Match(index, "href=\"([^\"]+/Add)\"").Groups[1].Value;
			var added = await SubmitAsync(client, await client.GetStringAsync(addUrl), addUrl, "SaveAndCloseDetailsTab",
				("UserId", "2"), ("PackageId", "1"), ("Status", "1"), ("StartDate", "2026-01-01"), ("ExpiryDate", "2026-12-31"));
			// Save and close must redirect straight to the list path, compared as the raw
			// Location.
			Assert.Equal("/Admin/Subscriptions", added.Headers.Location.OriginalString);
			var listed = await PostJsonAsync(client, ScriptToken(index), ListUrl(index), "{\"jtPageSize\":10}");
			var subscription = listed.GetProperty("Records").EnumerateArray().Single();
			Assert.Equal("2026-12-31", subscription.GetProperty("ExpiryDate").GetString());

			// The page's edit link carries ?userId=. Only the path before it is kept, and the ids
			// of the subscription just added, user 2 and package 1, are appended.
			var editUrl = Regex.Match(index, "href=\"([^\"]+/Edit)\\?userId=").Groups[1].Value + "?userId=2&packageId=1";
			// No values are typed, so the form posts the expiry that the edit page rendered.
			var edited = await SubmitAsync(client, await client.GetStringAsync(editUrl), editUrl, "SaveAndCloseDetailsTab");
			Assert.Equal("/Admin/Subscriptions", edited.Headers.Location.OriginalString);
			subscription = (await PostJsonAsync(client, ScriptToken(index), ListUrl(index), "{\"jtPageSize\":10}")).GetProperty("Records").EnumerateArray().Single();
			Assert.Equal("2026-12-31", subscription.GetProperty("ExpiryDate").GetString());
			await PostJsonAsync(client, ScriptToken(index), "/Admin/Subscriptions/Delete", $"[\"{subscription.GetProperty("SubscriptionId").GetString()}\"]");
		}

		[Fact]
		public async Task Products_AreAddedAndEdited()
		{
			var client = await SignedInClientAsync();
			var list = await client.GetStringAsync("/Admin/Products/VariousTypes");
			var addUrl = Regex.Match(list, "href=\"([^\"]+/Add)\"").Groups[1].Value;
			var added = await SubmitAsync(client, await client.GetStringAsync(addUrl), addUrl, "SaveAndClose", ("ProductName", "Tiles"), ("Description", "map tiles"));
			Assert.Equal("/Admin/Products/VariousTypes", added.Headers.Location.OriginalString);
			var id = (await PostJsonAsync(client, ScriptToken(list), ListUrl(list), "{\"jtPageSize\":10}")).GetProperty("Records").EnumerateArray()
				.Single(x => x.GetProperty("ProductName").GetString() == "Tiles").GetProperty("Id").GetInt32();

			// The edit link is built by script. The capture is the literal prefix before ' + a,
			// and Edit/{id} is appended to it; the view link below uses the same prefix.
			var editUrl = Regex.Match(list, "<a href=\"([^\"]+)' \\+ a").Groups[1].Value + $"Edit/{id}";
			var edited = await SubmitAsync(client, await client.GetStringAsync(editUrl), editUrl, "SaveAndClose", ("Description", "street tiles"));
			Assert.Equal(HttpStatusCode.Redirect, edited.StatusCode);
			Assert.Contains("street tiles", await client.GetStringAsync(Regex.Match(list, "<a href=\"([^\"]+)' \\+ a").Groups[1].Value + $"ViewVariousTypes/{id}"));
			// The delete must answer with TotalRecordCount 1.
			Assert.Equal(1, (await PostJsonAsync(client, ScriptToken(list), "/Admin/Products/Delete", $"[{id}]")).GetProperty("TotalRecordCount").GetInt32());
		}

		[Fact]
		public async Task AuditLog_SubscriptionEntryLinksToTheSubscription()
		{
			var client = await SignedInClientAsync();
			var addUrl = Regex.Match(await client.GetStringAsync("/Admin/Subscriptions"), "href=\"([^\"]+/Add)\"").Groups[1].Value;
			var page = await client.GetStringAsync(addUrl);
			// The add form renders the subscription id as a field, so it is read before saving.
			// The log entry's link must lead back to a page showing this value.
			var subscriptionId = Regex.Match(page, "name=\"SubscriptionId\" value=\"([^\"]+)\"").Groups[1].Value;
			await SubmitAsync(client, page, addUrl, "SaveAndCloseDetailsTab", ("UserId", "2"), ("PackageId", "1"), ("Status", "1"));

			var log = await client.GetStringAsync("/Admin/Log");
			// A page size of 1 takes only the newest log entry, which must be the subscription
			// just added.
			var entry = (await PostJsonAsync(client, ScriptToken(log), ListUrl(log), "{\"jtPageSize\":1}")).GetProperty("data").EnumerateArray().Single();
			var view = await client.GetAsync(entry.GetProperty("ViewLink").GetString());
			Assert.Equal(HttpStatusCode.OK, view.StatusCode);
			Assert.Contains($"value=\"{subscriptionId}\"", await view.Content.ReadAsStringAsync());
			await PostJsonAsync(client, ScriptToken(log), "/Admin/Subscriptions/Delete", $"[\"{subscriptionId}\"]");
		}

		[Fact]
		public async Task CustomerProfile_IsSaved_ARefusedSaveChangesNothing()
		{
			var client = await SignedInClientAsync("anna", "anna-pw");
			var saved = await SubmitAsync(client, await client.GetStringAsync("/User/MyProfile"), "/User/MyProfile", null,
				("Item1.FirstName", "Anna"), ("Item1.LastName", "Berg"), ("Item1.EmailAddress", "anna@example.com"), ("Item1.MobilePhone", "+41 79 123 45 67"));
			Assert.Equal(HttpStatusCode.Redirect, saved.StatusCode);

			// A 40-digit mobile number must be refused, showing the validation summary. The last
			// name must then still be Berg from the first save, not Other.
			var refused = await SubmitAsync(client, await client.GetStringAsync("/User/MyProfile"), "/User/MyProfile", null, ("Item1.LastName", "Other"), ("Item1.MobilePhone", new string('1', 40)));
			Assert.Contains("validation-summary-errors", await refused.Content.ReadAsStringAsync());
			Assert.Contains("value=\"Berg\"", await client.GetStringAsync("/User/MyProfile"));
		}

		[Fact]
		public async Task MobileContact_IsSent()
		{
			var client = await SignedInClientAsync("anna", "anna-pw");
			var page = await client.GetStringAsync("/Mobile/Notifications/MobileContact");
			// Posts to the URL in the page's fetch call, as JSON with the page's token.
			var sent = await client.PostAsync(Regex.Match(page, "fetch\\('([^']+/MobileContact)'").Groups[1].Value, Json(ScriptToken(page), "{\"EmailSubject\":\"Help\",\"EmailBody\":\"No fix\"}"));
			// Only the kind of Value is checked: it must be a string, whatever its text.
			Assert.Equal(JsonValueKind.String, JsonDocument.Parse(await sent.Content.ReadAsStringAsync()).RootElement.GetProperty("Value").ValueKind);
		}

		/// <summary>
		/// Posts the page's form that holds the pressed button (or else the first field typed into)
		/// as a browser does: its inputs (checked boxes only), selected options (none of a select
		/// without options) and text areas, the values typed into fields it shows, and the button;
		/// a form with no action posts to the page's own URL.
		/// </summary>
		private static Task<HttpResponseMessage> SubmitAsync(HttpClient client, string page, string url, string button, params (string, string)[] typed)
		{
			// The button name chooses the form; without one, the first typed field does. With
			// neither, FirstOrDefault on the empty array gives a tuple of nulls, so key is null
			// and the page's first form is used.
			var key = button ?? typed.FirstOrDefault().Item1;
			// First throws when no form holds a field of that name.
			var form = Regex.Matches(page, "<form.*?</form>", RegexOptions.Singleline).First(m => key == null || m.Value.Contains($"name=\"{key}\"")).Value;
			// The pattern is anchored, so only the opening form tag's action counts. An action
			// attribute that is present but empty still counts as found.
			var action = Regex.Match(form, "^<form[^>]*action=\"([^\"]*)\"");
			var fields = new List<KeyValuePair<string, string>>();
			foreach (Match tag in Regex.Matches(form, "<input[^>]*>|<select.*?</select>|<textarea.*?</textarea>", RegexOptions.Singleline))
			{
				// Reads an attribute from the opening tag only and HTML-decodes it. A missing
				// attribute gives an empty string, so an input without a type has the type "".
				string Attribute(string text, string name) => WebUtility.HtmlDecode(Regex.Match(text, $"^<\\w+[^>]*?\\s{name}=\"([^\"]*)\"").Groups[1].Value);
				var (type, name) = (Attribute(tag.Value, "type"), Attribute(tag.Value, "name"));
				// Skips what a browser would not send: file inputs, unnamed fields, unchecked
				// boxes and selects with no options.
				if (type == "file" || name == "" || (type == "checkbox" && !tag.Value.Contains(" checked")) || (tag.Value.StartsWith("<select") && !tag.Value.Contains("<option"))) continue;
				var options = Regex.Matches(tag.Value, "<option[^>]*>").Select(o => o.Value).ToArray();
				// A select sends the option marked selected, or else its first option; for
				// example, two unmarked options with values 3 and 5 send 3. A text area sends its
				// decoded content.
				var value = tag.Value.StartsWith("<select") ? Attribute(options.FirstOrDefault(o => o.Contains("selected")) ?? options.First(), "value")
					: tag.Value.StartsWith("<textarea") ? WebUtility.HtmlDecode(Regex.Match(tag.Value, ">(.*)</").Groups[1].Value) : Attribute(tag.Value, "value");
				fields.Add(new KeyValuePair<string, string>(name, value));
			}
			foreach (var (name, value) in typed)
			{
				// A typed name must already be in the form, so a misspelled field name fails the
				// test instead of adding a new field.
				Assert.Contains(fields, f => f.Key == name);
				// Every earlier value under that name, such as several checked boxes, is dropped,
				// and the typed value is appended at the end.
				fields = fields.Where(f => f.Key != name).Append(new KeyValuePair<string, string>(name, value)).ToList();
			}
			// The pressed button goes last, with an empty value.
			if (!string.IsNullOrEmpty(button)) fields.Add(new KeyValuePair<string, string>(button, ""));
			// FormUrlEncodedContent keeps the list's order and any repeated names.
			return client.PostAsync(action.Success ? action.Groups[1].Value : url, new FormUrlEncodedContent(fields));
		}

		/// <summary>
		/// Takes the token from either of two script forms, a var token assignment or a
		/// RequestVerificationToken entry. The result is empty when the page has neither.
		/// </summary>
		private static string ScriptToken(string page) => Regex.Match(page, "(?:var token = |'RequestVerificationToken': )'([^']+)'").Groups[1].Value;

		/// <summary>
		/// The list action that the page's script posts to.
		/// </summary>
		private static string ListUrl(string page)
		{
			var direct = Regex.Match(page, "fetch\\('([^']+/List)'");
			// If no fetch ends in /List, the URL is the fetch prefix that precedes + action,
			// joined to the name in the post call that contains List. For example,
			// fetch('/Admin/Log/' + action with post('GetList') gives /Admin/Log/GetList.
			return direct.Success ? direct.Groups[1].Value : Regex.Match(page, "fetch\\('([^']+)' \\+ action").Groups[1].Value + Regex.Match(page, "post\\('(\\w*List\\w*)'").Groups[1].Value;
		}
	}
}
