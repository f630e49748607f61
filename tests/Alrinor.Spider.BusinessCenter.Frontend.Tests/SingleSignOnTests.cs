/*
 * Runs an identity provider app on a free loopback port and points the site at it through the
 * admin's system settings form. A new visitor then signs on through it twice. The test checks that
 * the provider's user is created once, with its given name, family name and email, and is found
 * again under the same id. The finally block clears the settings, deletes that user and stops the
 * provider, so the closing check and later tests see single sign-on refused even when a round
 * fails.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace Alrinor.Spider.BusinessCenter.Frontend.Tests
{
	/// <summary>
	/// Single sign-on, which the administrator configures in the system settings, through the
	/// identity provider's stand-in started on a port of its own.
	/// </summary>
	public sealed partial class FrontendHostTests
	{
		[Fact]
		public async Task SingleSignOn_CreatesTheProvidersUserOnce_AndFindsItAgain_OnlyWhileConfigured()
		{
			var (visitor, _) = await OpenSignInPageAsync();
			await AssertNoSingleSignOnAsync(visitor);

			// Port 0 yields a free port, which is released again so the provider can listen on it.
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			var providerUrl = $"http://127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}";
			listener.Stop();
			// Registers one client, whose redirect URI is this site's SignInCallback, and one
			// user; await using disposes the app when the test ends.
			await using var provider = Sso.IdentityProvider.Program.CreateApp(new[]
			{
				"--urls", providerUrl, "--Clients:0:ClientId=sbc", "--Clients:0:ClientSecret=sbc-secret", $"--Clients:0:RedirectUris:0=http://127.0.0.1:{_port}/SignInCallback",
				"--Users:0:UserName=dora", "--Users:0:Password=dora-pw", "--Users:0:Email=dora@example.com", "--Users:0:GivenName=Dora", "--Users:0:FamilyName=North"
			});
			await provider.StartAsync();

			var (admin, landing) = await SignInThroughFormAsync();
			var url = Href(await landing.Content.ReadAsStringAsync(), "/SystemSettings");
			// Submits the settings page's form with only these fields typed over it; the button
			// text set here is the link text SignOnAsync expects.
			async Task ConfigureAsync(string authority, string clientId, string secret, string buttonText) =>
				await SubmitAsync(admin, await admin.GetStringAsync(url), url, null, ("Sso.AuthorityUrl", authority), ("Sso.ClientId", clientId), ("Sso.ClientSecret", secret),
					("Sso.SsoConfiguration.SsoLoginBtnOverrideValue", buttonText), ("Notification.SMTPServer", "localhost"));
			await ConfigureAsync(providerUrl, "sbc", "sbc-secret", "Sign in with North ID");
			var token = Token(await admin.GetStringAsync("/Admin/IndividualUsers/Add"));
			var ids = new int[2];
			try
			{
				// Each round opens a fresh cookie jar in SignOnAsync, so the second round is a new
				// sign-on rather than a kept session.
				for (var round = 0; round < 2; round++)
				{
					var page = await SignOnAsync(providerUrl, "Sign in with North ID");
					Assert.Matches("<nav>\\s*dora\\s", page);
					Assert.Contains("href=\"/Account/LogOff\"", page);
					// Assert.Single shows the second round created no duplicate user.
					var user = Assert.Single(await ListAsync(admin, token, "dora"));
					Assert.Equal(("Dora", "North", "dora@example.com"), (user.GetProperty("FirstName").GetString(), user.GetProperty("LastName").GetString(), user.GetProperty("EmailAddress").GetString()));
					ids[round] = user.GetProperty("Id").GetInt32();
				}
				// Equal ids show that the second sign-on found the user the first one created.
				Assert.Equal(ids[0], ids[1]);
			}
			finally
			{
				// Empty values switch single sign-on off; the stopped provider alone would still
				// leave the entry link configured.
				await ConfigureAsync("", "", "", "");
				await admin.PostAsync("/Admin/IndividualUsers/Delete", Json(token, $"[{ids[0]}]"));
				await provider.StopAsync();
			}
			await AssertNoSingleSignOnAsync(visitor);
		}

		/// <summary>
		/// Refusal has two parts: the sign-in page carries no SsoLogin link, and requesting it
		/// directly answers 503 with this text.
		/// </summary>
		private static async Task AssertNoSingleSignOnAsync(HttpClient visitor)
		{
			Assert.DoesNotContain("/Account/SsoLogin", await visitor.GetStringAsync("/spider-business-center"));
			var refused = await visitor.GetAsync("/Account/SsoLogin");
			Assert.Equal((HttpStatusCode.ServiceUnavailable, "SSO not configured or not yet connected to CS"), (refused.StatusCode, await refused.Content.ReadAsStringAsync()));
		}

		/// <summary>
		/// A new visitor follows the sign-in page's single sign-on entry, signs in at the provider's
		/// form and posts the provider's answer back (its page's form, which its script submits);
		/// the page it lands on. One cookie jar for both, as a browser's: cookies don't tell ports apart.
		/// </summary>
		private async Task<string> SignOnAsync(string providerUrl, string entryText)
		{
			// Redirects are not followed automatically, so the challenge's Set-Cookie headers can
			// be inspected and FollowAsync steps through each hop itself.
			var cookies = new CookieContainer();
			var client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = cookies }) { BaseAddress = new Uri($"http://127.0.0.1:{_port}") };
			var idp = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = cookies }) { BaseAddress = new Uri(providerUrl) };
			// Captures the href ending in /SsoLogin and its link text, which must match the
			// configured button text.
			var entry = Regex.Match(await client.GetStringAsync("/spider-business-center"), "<a [^>]*href=\"([^\"]*/SsoLogin)\">([^<]*)</a>");
			Assert.Equal(("/Account/SsoLogin", entryText), (entry.Groups[1].Value, entry.Groups[2].Value));
			var challenge = await client.GetAsync(entry.Groups[1].Value);
			// Browsers refuse a SameSite=None cookie that is not Secure (this one is over plain http).
			Assert.DoesNotContain(challenge.Headers.GetValues("Set-Cookie"), c => c.Contains("samesite=none", StringComparison.OrdinalIgnoreCase));
			// The redirect chain must end at the provider's login form, proven by the request URI
			// starting with the provider URL.
			var form = await FollowAsync(client, challenge);
			Assert.StartsWith(providerUrl, form.RequestMessage.RequestUri.ToString());
			// Types the provider user's credentials into the provider's form; its response page
			// holds the form that posts back to this site.
			var answer = await SubmitAsync(idp, await form.Content.ReadAsStringAsync(), null, null, ("username", "dora"), ("password", "dora-pw"));
			// Posts that form to this site with nothing typed, then follows the redirects to the
			// landing page that is returned.
			return await (await FollowAsync(client, await SubmitAsync(client, await answer.Content.ReadAsStringAsync(), null, null))).Content.ReadAsStringAsync();
		}
	}
}
