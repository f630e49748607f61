/*
 * Drives the signed-in front end over HTTP along three paths: an order posted with article id 0, a
 * pending user saved with the subscribe button, and the theme stylesheet fetched with
 * If-Modified-Since. Each test GETs a page first and posts with the token taken from it. The tests
 * that change stored data undo the change in a finally block, so the shared host is left as the
 * other tests expect, even after a failed assertion.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace Alrinor.Spider.BusinessCenter.Frontend.Tests
{
	/// <summary>
	/// Orders, user forms and bundled stylesheets on the ways that used to end in a server error or
	/// in outdated content.
	/// </summary>
	public sealed partial class FrontendHostTests
	{
		[Fact]
		public async Task Shop_AnOrderWithNoArticleChosen_GoesBackToTheOrderPage()
		{
			// The same post is tried in the User and Admin areas, each signed in with its own
			// account.
			foreach (var (userName, password, area) in new[] { ("anna", "anna-pw", "User"), ("admin", "secret", "Admin") })
			{
				var client = await SignedInClientAsync(userName, password);
				var token = Token(await client.GetStringAsync($"/{area}/Shop/OrderArticle/1"));
				// ArticleId 0 is the order with no article chosen. The answer must be a redirect
				// whose raw Location names OrderArticle with that same 0.
				var back = await client.PostAsync($"/{area}/Shop/AddSubscription", Form(token, ("ArticleId", "0")));
				Assert.Equal($"/{area}/Shop/OrderArticle/0", back.Headers.Location?.OriginalString);
			}
		}

		[Fact]
		public async Task PendingUser_SavedToSubscribe_OpensItsEditPageWithTheActivateFirstError()
		{
			var client = await SignedInClientAsync();
			var token = Token(await client.GetStringAsync("/Admin/IndividualUsers/Add"));
			var added = await client.PostAsync("/Admin/IndividualUsers/Add", Form(token, ("Item1.UserName", "penny"), ("Item1.Password", "Penny123!x"), ("Item1.FirstName", "Penny"),
				("Item1.LastName", "Lane"), ("Item1.EmailAddress", "penny@example.com"), ("Item1.Privileges", "User"), ("Item1.Status", "Pending"), ("SaveAndSubscribeDetailsTab", "")));
			try
			{
				Assert.Equal(HttpStatusCode.Redirect, added.StatusCode);
				// The redirect is followed, and the page it leads to must carry the untranslated
				// resource key of the activate-first error.
				Assert.Contains("IDS_USERS_VIEW_ERROR_ACTIVATE_TO_SUBSCRIBE", await (await FollowAsync(client, added)).Content.ReadAsStringAsync());
			}
			finally
			{
				// Every user that the listing returns for penny is deleted by id, one post each,
				// which also clears copies left by an earlier failed run.
				foreach (var user in await ListAsync(client, token, "penny"))
					await PostJsonAsync(client, token, "/Admin/IndividualUsers/Delete", $"[{user.GetProperty("Id").GetInt32()}]");
			}
		}

		[Fact]
		public async Task ThemeStylesheet_IsSentAgainToAClientWithAnOlderCopy_NotModifiedToOneWithTheCurrent()
		{
			var (client, landing) = await SignInThroughFormAsync();
			var url = Href(await landing.Content.ReadAsStringAsync(), "/UserInterfacePreferences");
			// Saves the preferences page after MarkActive with 1, with a table background colour
			// that the stylesheet can then be searched for.
			await SubmitAsync(client, MarkActive(await client.GetStringAsync(url), 1), url, null, ("TableBackground-1", "#5a3e8c"));
			try
			{
				var stylesheet = ThemeStylesheet(await client.GetStringAsync(url), "main").Url;
				// Value throws when the response has no Last-Modified header, which fails the test
				// at this point.
				var lastModified = (await client.GetAsync(stylesheet)).Content.Headers.LastModified.Value;
				async Task<HttpResponseMessage> SinceAsync(DateTimeOffset date)
				{
					var request = new HttpRequestMessage(HttpMethod.Get, stylesheet);
					request.Headers.IfModifiedSince = date;
					return await client.SendAsync(request);
				}

				// A date one day before Last-Modified stands for an older copy and must get the
				// full body with the saved colour. The exact Last-Modified date must get 304.
				var older = await SinceAsync(lastModified.AddDays(-1));
				Assert.Equal(HttpStatusCode.OK, older.StatusCode);
				Assert.Contains("table{background-color:#5a3e8c", await older.Content.ReadAsStringAsync());
				Assert.Equal(HttpStatusCode.NotModified, (await SinceAsync(lastModified)).StatusCode);
			}
			finally
			{
				// Posts the page after MarkActive with 0 and no typed values, to put the
				// preferences back the way they were before the test.
				await SubmitAsync(client, MarkActive(await client.GetStringAsync(url), 0), url, null);
			}
		}
	}
}
