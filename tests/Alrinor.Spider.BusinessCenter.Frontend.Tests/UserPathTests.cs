/*
 * Follows a user through the rendered sign-in form, the navigation menu, the closed REST API and
 * the live-view channels. SignInThroughFormAsync builds a client with its own cookies and no
 * automatic redirects. Each call is therefore a separate session, and FollowAsync decides which
 * redirects are taken. SubmitAsync posts a page's first form to its action with the page's token.
 * Href picks a link by how its path ends.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.WebSockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace Alrinor.Spider.BusinessCenter.Frontend.Tests
{
	/// <summary>
	/// The ways a user goes: the sign-in form as it is rendered, the links of the rendered
	/// navigation, the REST API under /SbcApi and the live-view channels that the site map hands out.
	/// </summary>
	public sealed partial class FrontendHostTests
	{
		[Fact]
		public async Task SignIn_ThroughTheRenderedForm_OpensTheAdministratorsLandingPage()
		{
			var (_, landing) = await SignInThroughFormAsync();
			Assert.Equal(HttpStatusCode.OK, landing.StatusCode);
			Assert.Equal("/Admin/SystemPanel/ClmInfo", landing.RequestMessage.RequestUri.AbsolutePath);
		}

		[Fact]
		public async Task RestApi_IsClosedBehindItsLicenceFeature_SwaggerStillAnswers()
		{
			// The Spider server stand-in never grants the REST API's licence feature.
			using var client = new HttpClient { BaseAddress = new Uri($"http://127.0.0.1:{_port}/SbcApi/") };
			// The base address ends with a slash, so the relative version paths resolve under
			// /SbcApi/. Every version's login answers 503 with the same reason phrase.
			foreach (var version in new[] { "v9", "v10", "v11" })
			{
				var login = await client.PostAsync($"{version}/login", new StringContent("{\"userName\":\"admin\",\"password\":\"secret\"}", Encoding.UTF8, "application/json"));
				Assert.Equal((HttpStatusCode.ServiceUnavailable, "FrontendAPI is currently not operational"), (login.StatusCode, login.ReasonPhrase));
			}
			Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("swagger/index.html")).StatusCode);
		}

		[Fact]
		public async Task Navigation_IsTheRolesMenu_WithTheCustomMenuTheAdministratorAdds()
		{
			var (client, landing) = await SignInThroughFormAsync();
			// The custom menu list and its add form are both reached through rendered links.
			var form = await client.GetStringAsync(Href(await client.GetStringAsync(Href(await landing.Content.ReadAsStringAsync(), "/CustomMenu")), "/CustomMenu/Add"));
			var saved = await (await FollowAsync(client, await SubmitAsync(client, form, ("Label", "Docs"), ("Url", "https://example.com/docs"), ("Status", "1"),
				("SideNavigationDisplayType", "2"), ("IsShownInSideNavigationBar", "true"), ("IsShownForMasterAdmin", "true"), ("SaveAndCloseDetailsTab", "")))).Content.ReadAsStringAsync();
			// The new entry's link is found by its label. Group 2 is the trailing id used to
			// delete it.
			var link = Regex.Match(saved, "<a href=\"([^\"]*/(\\d+))\"[^>]*>Docs</a>");
			var embedded = await (await client.GetAsync(link.Groups[1].Value)).Content.ReadAsStringAsync();
			// The entry is deleted before the assertions, so it never outlives the test.
			await client.PostAsync("/Admin/CustomMenu/Delete", Json(Token(form), $"[{link.Groups[2].Value}]"));

			// The saved page still carries the role's own menu alongside the custom entry.
			Assert.Contains("href=\"/Admin/Products/GNSSSpider\"", saved);
			Assert.Contains("<iframe src=\"https://example.com/docs\"", embedded);
		}

		[Fact]
		public async Task LiveView_ChannelsTheSiteMapHandsOut_AnswerOnTheProgramsPort()
		{
			var (client, landing) = await SignInThroughFormAsync();
			var map = await client.GetStringAsync(Href(await landing.Content.ReadAsStringAsync(), "/SiteMap/SiteMap"));
			// Holds the raw URLs of the two channels, each starting with http.
			var urls = new[] { "control", "data" }.Select(id => Regex.Match(map, $"<span id=\"{id}\">([^<]+)</span>").Groups[1].Value).ToArray();
			Assert.NotEqual(urls[0], urls[1]);
			foreach (var url in urls)
			{
				using var socket = new ClientWebSocket();
				// Replacing the leading http with ws keeps the host, port and path.
				await socket.ConnectAsync(new Uri("ws" + url.Substring("http".Length)), CancellationToken.None);
				Assert.Equal(WebSocketState.Open, socket.State);
			}
		}

		private async Task<(HttpClient, HttpResponseMessage)> SignInThroughFormAsync(string userName = "admin", string password = "secret")
		{
			var client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = new CookieContainer() })
				{ BaseAddress = new Uri($"http://127.0.0.1:{_port}") };
			// The root redirects to the sign-in page. FollowAsync takes those redirects so the
			// form can be read.
			var page = await (await FollowAsync(client, await client.GetAsync("/"))).Content.ReadAsStringAsync();
			return (client, await FollowAsync(client, await SubmitAsync(client, page, ("UserName", userName), ("Password", password))));
		}

		/// <summary>
		/// The form action is HTML-decoded because the rendered attribute may encode ampersands.
		/// </summary>
		private static Task<HttpResponseMessage> SubmitAsync(HttpClient client, string page, params (string, string)[] fields) =>
			client.PostAsync(WebUtility.HtmlDecode(Regex.Match(page, "<form [^>]*action=\"([^\"]*)\"").Groups[1].Value), Form(Token(page), fields));

		/// <summary>
		/// Takes the first href that ends in pathEnd. When there is none, the result is an empty
		/// string.
		/// </summary>
		private static string Href(string page, string pathEnd) => Regex.Match(page, $"href=\"([^\"]*{pathEnd})\"").Groups[1].Value;
	}
}
