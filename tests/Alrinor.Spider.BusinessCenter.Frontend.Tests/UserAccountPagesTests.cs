/*
 * Walks the password recovery pages as an anonymous visitor and checks the user form's GPUID1
 * uniqueness rule as an administrator, going by the message keys the pages render.
 */
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Xunit;

namespace Alrinor.Spider.BusinessCenter.Frontend.Tests
{
	/// <summary>
	/// The forgotten and recovered password forms and the user form's GPUID1 check.
	/// </summary>
	public sealed partial class FrontendHostTests
	{
		[Fact]
		public async Task ForgottenPasswordIsSent_UnknownRecoveryTokenLeadsBackToTheForm()
		{
			var (client, _) = await OpenSignInPageAsync();
			// The form's token is reused for both posts.
			var token = Token(await client.GetStringAsync("/Account/ForgottenPassword"));
			// An address with nothing after the @ gets the format error key. A complete address
			// gets the sent message.
			var wrong = await client.PostAsync("/Account/ForgottenPassword", Form(token, ("Email", "anna@")));
			Assert.Contains("IDS_FORGOTTEN_PASSWORD_PAGE_EMAIL_FORMAT_ERROR", await wrong.Content.ReadAsStringAsync());
			var sent = await client.PostAsync("/Account/ForgottenPassword", Form(token, ("Email", "anna@example.com")));
			Assert.Contains("IDS_EMAIL_SENT_SUCCESS_MESSAGE", await sent.Content.ReadAsStringAsync());

			// An unknown recovery token still renders the form. Posting it redirects to the
			// forgotten-password page with the invalid-token key.
			token = Token(await client.GetStringAsync("/Account/RecoverPassword/unknown"));
			var refused = await FollowAsync(client, await client.PostAsync("/Account/RecoverPassword", Form(token, ("Token", "unknown"), ("Password", "Anna123!xy"))));
			Assert.Equal("/Account/ForgottenPassword", refused.RequestMessage.RequestUri.AbsolutePath);
			Assert.Contains("IDS_RECOVER_PASSWORD_ERROR_TOKENINVALID", await refused.Content.ReadAsStringAsync());
		}

		[Fact]
		public async Task Users_KeepTheirGpuid1_AnotherUserWithItIsRefused()
		{
			var client = await SignedInClientAsync();
			var token = Token(await client.GetStringAsync("/Admin/IndividualUsers/Add"));
			(string, string)[] User(string name) => new[] { ("Item1.UserName", name), ("Item1.Password", "Gpu123!xyz"), ("Item1.FirstName", name), ("Item1.LastName", "Rover"),
				("Item1.EmailAddress", name + "@example.com"), ("Item1.Privileges", "User"), ("Item1.GPUID1", "RX100"), ("SaveAndCloseDetailsTab", "") };

			// Every user built here carries the same GPUID1. The first add redirects; the second
			// is rendered again with the uniqueness error and is not stored.
			Assert.Equal(HttpStatusCode.Redirect, (await client.PostAsync("/Admin/IndividualUsers/Add", Form(token, User("gpuowner")))).StatusCode);
			var refused = await client.PostAsync("/Admin/IndividualUsers/Add", Form(token, User("gpusecond")));
			Assert.Contains("IDS_ERROR_GPUID1_MUST_BE_UNIQUE", await refused.Content.ReadAsStringAsync());
			Assert.Empty(await ListAsync(client, token, "gpusecond"));

			var id = (await ListAsync(client, token, "gpuowner")).Single().GetProperty("Id").GetInt32();
			// The owner's own edit, resending the same GPUID1 without a password field, still
			// redirects: a user keeps its own value.
			var edited = await client.PostAsync($"/Admin/IndividualUsers/Edit/{id}?frompage=IndividualUsers", Form(token, User("gpuowner").Where(x => x.Item1 != "Item1.Password").ToArray()));
			Assert.Equal(HttpStatusCode.Redirect, edited.StatusCode);
			// The added user is removed at the end.
			await client.PostAsync("/Admin/IndividualUsers/Delete", Json(token, $"[{id}]"));
		}
	}
}
