/*
 * Checks which generated theme stylesheet the rendered pages link after a theme is marked active,
 * either globally or for a distribution channel. ThemeStylesheet pulls the stylesheet's URL and
 * theme id out of a page. MarkActive rewrites a form's theme checkboxes before the form is
 * submitted. Each test undoes its change in a finally block, so later tests see the default theme
 * and no extra channel or user.
 */
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace Alrinor.Spider.BusinessCenter.Frontend.Tests
{
	/// <summary>
	/// The corporate design themes: the global one on the user-interface page, a distribution
	/// channel's on its form, and the theme stylesheet that the pages link.
	/// </summary>
	public sealed partial class FrontendHostTests
	{
		[Fact]
		public async Task GlobalTheme_MarkedActive_IsLinkedByEveryPage_UntilTheDefaultThemeIsMarkedAgain()
		{
			var (client, landing) = await SignInThroughFormAsync();
			var url = Href(await landing.Content.ReadAsStringAsync(), "/UserInterfacePreferences");
			// An anonymous visitor's sign-in page supplies the theme id in use before the change.
			var (visitor, _) = await OpenSignInPageAsync();
			var before = ThemeStylesheet(await visitor.GetStringAsync("/spider-business-center"), "login");
			// Theme 1 is marked active with its table background set. The finally block marks
			// theme 0 again even when an assertion fails.
			var saved = await SubmitAsync(client, MarkActive(await client.GetStringAsync(url), 1), url, null, ("TableBackground-1", "#0a7b83"));
			try
			{
				Assert.Equal(HttpStatusCode.OK, saved.StatusCode);
				var signIn = ThemeStylesheet(await visitor.GetStringAsync("/spider-business-center"), "login");
				var admin = ThemeStylesheet(await client.GetStringAsync(url), "main");
				var (customer, customerLanding) = await SignInThroughFormAsync("anna", "anna-pw");
				var user = ThemeStylesheet(await customerLanding.Content.ReadAsStringAsync(), "user");
				// The sign-in, administrator and customer pages all link the id of the newly
				// active theme.
				Assert.NotEqual(before.Id, signIn.Id);
				Assert.Equal(new[] { signIn.Id, signIn.Id }, new[] { admin.Id, user.Id });
				// Each kind of stylesheet carries the table background that was submitted.
				foreach (var css in new[] { await visitor.GetStringAsync(signIn.Url), await client.GetStringAsync(admin.Url), await customer.GetStringAsync(user.Url) })
					Assert.Contains("table{background-color:#0a7b83", css);
			}
			finally
			{
				await SubmitAsync(client, MarkActive(await client.GetStringAsync(url), 0), url, null);
			}
			// After the revert, the sign-in page links the original theme again.
			Assert.Equal(before.Id, ThemeStylesheet(await visitor.GetStringAsync("/spider-business-center"), "login").Id);
		}

		[Fact]
		public async Task ChannelTheme_IsLinkedForTheChannelsCustomers_AnotherCustomerKeepsTheGlobalTheme()
		{
			var (client, landing) = await SignInThroughFormAsync();
			var addUrl = Href(await client.GetStringAsync(Href(await landing.Content.ReadAsStringAsync(), "/DistributionChannels")), "/Add");
			// The channel is added with its own theme 1 active and a table background that differs
			// from the global test's.
			var added = await SubmitAsync(client, MarkActive(await client.GetStringAsync(addUrl), 1), addUrl, "SaveAndClose", ("Name", "Teal"), ("CompanyName", "Teal Ltd"), ("TableBackground-1", "#2b6f5d"));
			var userForm = await client.GetStringAsync("/Admin/IndividualUsers/Add");
			// The channel id is read from the user form's option labelled Teal.
			var channelId = Regex.Match(userForm, "<option value=\"(\\d+)\">Teal</option>").Groups[1].Value;
			await SubmitAsync(client, userForm, "/Admin/IndividualUsers/Add", "SaveAndCloseDetailsTab", ("Item1.UserName", "tealy"), ("Item1.Password", "Teal123!xy"), ("Item1.FirstName", "Tea"),
				("Item1.LastName", "Ly"), ("Item1.EmailAddress", "tealy@example.com"), ("Item1.Privileges", "User"), ("Item1.DistributionChannelId", channelId));

			// The user form's token also serves the cleanup posts in the finally block.
			var token = Token(userForm);
			try
			{
				Assert.Equal(HttpStatusCode.Redirect, added.StatusCode);
				var (member, memberLanding) = await SignInThroughFormAsync("tealy", "Teal123!xy");
				// A member of the channel gets a user stylesheet with the channel's table
				// background.
				Assert.Contains("table{background-color:#2b6f5d", await member.GetStringAsync(ThemeStylesheet(await memberLanding.Content.ReadAsStringAsync(), "user").Url));
				// The global theme is the installation's default, for which customers' pages link no generated stylesheet.
				var (_, otherLanding) = await SignInThroughFormAsync("anna", "anna-pw");
				Assert.DoesNotContain("/css-gen/", await otherLanding.Content.ReadAsStringAsync());
			}
			finally
			{
				// Deletes every user the list finds for the name, then the channel.
				foreach (var user in await ListAsync(client, token, "tealy"))
					await PostJsonAsync(client, token, "/Admin/IndividualUsers/Delete", $"[{user.GetProperty("Id").GetInt32()}]");
				await PostJsonAsync(client, token, "/Admin/DistributionChannels/Delete", $"[{channelId}]");
			}
		}

		/// <summary>
		/// The theme stylesheet of that kind (login, main, user) that the page links, and its theme.
		/// </summary>
		private static (string Url, string Id) ThemeStylesheet(string page, string kind)
		{
			// The 36-character group of hex digits and dashes is the theme id. Group 1 is the
			// whole href.
			var link = Regex.Match(page, $"<link href=\"([^\"]*/css-gen/Theme-{kind}/([0-9a-f-]{{36}})[^\"]*)\" rel=\"stylesheet\"");
			Assert.True(link.Success, $"no {kind} theme stylesheet linked");
			// The href is HTML-decoded so that an encoded ampersand in its query can be requested.
			return (WebUtility.HtmlDecode(link.Groups[1].Value), link.Groups[2].Value);
		}

		/// <summary>
		/// Ticks the n-th theme's Active box of the page's form and clears the others.
		/// </summary>
		private static string MarkActive(string page, int n) =>
			Regex.Replace(page, "(name=\"isThemeMarkedDefault-(\\d+)\" value=\"true\")( checked=\"checked\")?", m => m.Groups[1].Value + (m.Groups[2].Value == $"{n}" ? " checked=\"checked\"" : ""));
	}
}
