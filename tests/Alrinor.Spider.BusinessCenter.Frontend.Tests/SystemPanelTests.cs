/*
 * Drives the administration pages over HTTP the way a signed-in browser does. Each test renders a
 * page, takes its links, token and form action out of the HTML, posts forms or JSON to the
 * controllers, and checks the replies, the rendered pages or the live-view sockets. Several tests
 * collect their results, remove what they added, and only then assert. SubmitWithFilesAsync runs
 * SubmitAsync through FormCapture to learn which fields the form would send, then resends them as
 * multipart with files. AuthenticateAsync opens one live-view socket and returns the first reply
 * to an authentication request.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.WebSockets;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Alrinor.Spider.BusinessCenter.RTDM.Dom;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Alrinor.Spider.BusinessCenter.Frontend.Tests
{
	/// <summary>
	/// The system panel, the settings pages' checks, documents and Xpos features, the lookups that
	/// the administration pages make, and the live view's sign-in, as an administrator (or the live
	/// view's client) uses them.
	/// </summary>
	public sealed partial class FrontendHostTests
	{
		[Fact]
		public async Task SystemPanel_ShowsNoLicenceInUse_ItsReleaseDate_AndTheSubscriptions()
		{
			var (client, landing) = await SignInThroughFormAsync();
			Assert.Equal("/Admin/SystemPanel/ClmInfo", landing.RequestMessage.RequestUri.AbsolutePath);
			var index = await client.GetStringAsync("/Admin/Subscriptions");
			// The token is read from the subscriptions index page's script and goes with every
			// JSON post in this test.
			var token = ScriptToken(index);
			var clm = await PostJsonAsync(client, token, "/Admin/SystemPanel/GetClmDetails", "{\"Refresh\":true}");
			// No licence is in use, so the status, the type and the number of features all read as
			// zero.
			Assert.Equal((0, 0, 0), (clm.GetProperty("LicenseStatusNumeric").GetInt32(), clm.GetProperty("LicenseTypeNumeric").GetInt32(), clm.GetProperty("Features").GetArrayLength()));
			// The release date arrives as a string under data. It must parse and lie between 2020
			// and the current time.
			var released = DateTime.Parse((await PostJsonAsync(client, token, "/Admin/SystemPanel/GetReleaseDate", "{}")).GetProperty("data").GetString());
			Assert.InRange(released, new DateTime(2020, 1, 1), DateTime.UtcNow);

			var addUrl = Href(index, "/Add");
			// Called after each change, so the count and the panel's additional class can be
			// compared with the state before it.
			async Task<JsonElement> SubscriptionsAsync() => await PostJsonAsync(client, token, "/Admin/SystemPanel/GetSubscriptionsDetails", "{}");
			var before = (await SubscriptionsAsync()).GetProperty("totalCount").GetInt32();
			// This subscription has only a start date. The panel then counts one more and reports
			// the class " system-panel-subs-onlyActiveOrPend"; the leading space is part of the
			// value.
			await SubmitAsync(client, await client.GetStringAsync(addUrl), addUrl, "SaveAndCloseDetailsTab", ("UserId", "1"), ("PackageId", "1"), ("Status", "1"), ("StartDate", "2026-01-01"));
			var current = await SubscriptionsAsync();
			Assert.Equal((before + 1, " system-panel-subs-onlyActiveOrPend"), (current.GetProperty("totalCount").GetInt32(), current.GetProperty("additionalClasses").GetString()));
			// A second subscription, for another user, this time with an expiry date. Once it
			// exists, the class switches to " system-panel-subs-exprOrExc".
			await SubmitAsync(client, await client.GetStringAsync(addUrl), addUrl, "SaveAndCloseDetailsTab", ("UserId", "2"), ("PackageId", "1"), ("Status", "1"), ("StartDate", "2024-01-01"), ("ExpiryDate", "2025-01-01"));
			var subscriptions = await SubscriptionsAsync();
			// System info and the external-sources check are read while both subscriptions still
			// exist, so before the cleanup below.
			var system = await PostJsonAsync(client, token, "/Admin/CheckConnectivity/GetSystemInfo", "{}");
			var external = await PostJsonAsync(client, token, "/Admin/CheckConnectivity/CheckExternalSourcesConnection", "{}");
			// Deletes every subscription on the list's first page of ten, one Delete post each
			// with a one-element id array. This runs before the final assertions, so a failing
			// check leaves no subscription behind.
			foreach (var subscription in (await PostJsonAsync(client, token, ListUrl(index), "{\"jtPageSize\":10}")).GetProperty("Records").EnumerateArray())
				await PostJsonAsync(client, token, "/Admin/Subscriptions/Delete", $"[\"{subscription.GetProperty("SubscriptionId").GetString()}\"]");

			// before + 2: both added subscriptions are counted, the one with an expiry date
			// included.
			Assert.Equal((before + 2, " system-panel-subs-exprOrExc"), (subscriptions.GetProperty("totalCount").GetInt32(), subscriptions.GetProperty("additionalClasses").GetString()));
			// The system info repeats the licence status that GetClmDetails reported and finds no
			// inconsistent subscriptions.
			Assert.Equal((0, 0), (system.GetProperty("clm").GetProperty("LicenseStatusNumeric").GetInt32(), system.GetProperty("subscriptions").GetProperty("inconsistentCount").GetInt32()));
			Assert.False(external.GetProperty("ExternalServerConnectionsAccessible").GetBoolean());
		}

		[Fact]
		public async Task TermsOfUseAndPrivacyNotice_AreUploadedReplacedAndRemoved_ANonPdfIsRefused()
		{
			var (client, landing) = await SignInThroughFormAsync();
			// The preferences page is reached through the landing page's link rather than a fixed
			// path.
			var url = Href(await landing.Content.ReadAsStringAsync(), "/UserInterfacePreferences");
			// Pairs a file input's name with bytes that begin with the PDF header. The text after
			// the header tells the uploads apart when they are read back.
			static (string, byte[]) Pdf(string input, string text) => (input, Encoding.ASCII.GetBytes("%PDF-1.4\n" + text));
			Assert.Equal(HttpStatusCode.OK, (await SubmitWithFilesAsync(client, await client.GetStringAsync(url), url, Pdf("TermsOfUseFile", "terms 1"), Pdf("PrivacyNoticeFile", "privacy 1"))).StatusCode);
			// Plain text under the terms input is refused, and the page shows the invalid-format
			// message key.
			var refused = await SubmitWithFilesAsync(client, await client.GetStringAsync(url), url, ("TermsOfUseFile", Encoding.ASCII.GetBytes("plain text")));
			Assert.Contains("IDS_SETTINGS_INVALID_FORMAT_TERMS_OF_USE", await refused.Content.ReadAsStringAsync());
			// Only the terms are replaced. The privacy notice keeps its first upload, as the reads
			// below show.
			await SubmitWithFilesAsync(client, await client.GetStringAsync(url), url, Pdf("TermsOfUseFile", "terms 2"));
			// The stored file name is the one SubmitWithFilesAsync gives every upload: the input
			// name plus .pdf.
			Assert.Contains("name=\"Documents.TermsOfUseFileName\" type=\"text\" value=\"TermsOfUseFile.pdf\"", await client.GetStringAsync(url));

			// The customer's shop links the terms of use.
			var customer = await SignedInClientAsync("anna", "anna-pw");
			// The customer's order page for article 1 carries the terms link. Reading it returns
			// the bytes of the latest terms upload.
			var terms = Href(await customer.GetStringAsync("/User/Shop/OrderArticle/1"), "/ReadTermsOfUse");
			Assert.Equal("%PDF-1.4\nterms 2", await customer.GetStringAsync(terms));
			Assert.Equal("%PDF-1.4\nprivacy 1", await client.GetStringAsync("/Account/ReadPrivacyNotice"));

			// Clearing both file-name fields removes the documents. After that the reads answer
			// the not-found message keys instead of a file.
			await SubmitAsync(client, await client.GetStringAsync(url), url, null, ("Documents.TermsOfUseFileName", ""), ("Documents.PrivacyNoticeFileName", ""));
			Assert.Equal("IDS_NO_TERMS_OF_USE_DOCUEMENT_NOT_FOUND", await customer.GetStringAsync(terms));
			Assert.Equal("IDS_PRIVACY_NOTICE_DOCUEMENT_NOT_FOUND", await client.GetStringAsync("/Account/ReadPrivacyNotice"));
		}

		[Fact]
		public async Task XposFeatures_StayOffWithoutTheirLicence_TheirOtherSettingsAreSaved_AndNoXposServerIsReached()
		{
			var client = await SignedInClientAsync();
			// The dealer form's token goes with the JSON posts of this test.
			var token = Token(await client.GetStringAsync("/Admin/Dealers/Add"));
			// Both Rinex page toggles are requested but come back unchecked. The charts access
			// value is still saved.
			var saved = await PostJsonAsync(client, token, "/Admin/Xpos/SaveGeneralSettings", "{\"DisplayRinexRequestPage\":true,\"DisplayVirtualRinexPage\":true,\"RinexDataAvailabilityChartsAccess\":2}");
			Assert.Equal((false, false), (saved.GetProperty("RinexChecked").GetBoolean(), saved.GetProperty("VirtualRinexChecked").GetBoolean()));
			// Reads the display field that follows the label div of a setting. Singleline lets the
			// lazy match span lines, and it stops at the first closing div. When nothing matches,
			// the result is an empty string.
			string Shown(string page, string setting) => Regex.Match(page, $">{setting}</div>\\s*<div class=\"display-field\">(.*?)</div>", RegexOptions.Singleline).Groups[1].Value;
			var settings = await client.GetStringAsync("/Admin/Xpos/Settings");
			// The saved value 2 is rendered as ButtonOnly.
			Assert.Equal("ButtonOnly", Shown(settings, "RinexDataAvailabilityChartsAccess"));
			Assert.DoesNotContain("checked", Shown(settings, "DisplayRinexRequestPage"));

			// QC integration is accepted and shown checked. DisableXposFeatures with
			// DisableQCIntegration then clears it again.
			Assert.True((await PostJsonAsync(client, token, "/Admin/Xpos/SaveGeneralSettings", "{\"EnableQCIntegration\":true}")).GetProperty("EnableQCIntegrationChecked").GetBoolean());
			Assert.Contains("checked", Shown(await client.GetStringAsync("/Admin/Xpos/Settings"), "EnableQCIntegration"));
			await client.PostAsync("/Admin/Xpos/DisableXposFeatures", Json(token, "{\"DisableQCIntegration\":true}"));
			Assert.DoesNotContain("checked", Shown(await client.GetStringAsync("/Admin/Xpos/Settings"), "EnableQCIntegration"));

			// A named host answers status 5. A hostname of a single space is reported as not used.
			Assert.Equal(5, (await PostJsonAsync(client, token, "/Admin/CheckConnectivity/CheckPrivateXposHostname", "{\"Hostname\":\"xpos.example.com\"}")).GetProperty("status").GetInt32());
			Assert.True((await PostJsonAsync(client, token, "/Admin/CheckConnectivity/CheckPrivateXposHostname", "{\"Hostname\":\" \"}")).GetProperty("notUsed").GetBoolean());
		}

		[Fact]
		public async Task NetworkServersAndSpiderProducts_AreThoseOfTheGnssSpiderProducts()
		{
			var client = await SignedInClientAsync();
			// The only network server host name listed is caster.
			var servers = await PostJsonAsync(client, Token(await client.GetStringAsync("/Admin/Dealers/Add")), "/Admin/Products/ListNetworkServerHostNames", "{}");
			Assert.Equal(new[] { "caster" }, servers.GetProperty("Records").EnumerateArray().Select(x => x.GetString()));
			// Product name and server are matched together. The name (with %20 decoded to a space)
			// on caster redirects to GNSS Spider product 1; the same name on another server
			// redirects back to the product list.
			var found = await client.GetAsync("/Admin/Products/ViewRTSpider?spiderProductName=RTK%20net&spiderNetworkServer=caster");
			Assert.Equal("/Admin/Products/ViewGNSSSpider/1", found.Headers.Location.OriginalString);
			Assert.Equal("/Admin/Products", (await client.GetAsync("/Admin/Products/ViewRTSpider?spiderProductName=RTK%20net&spiderNetworkServer=other")).Headers.Location.OriginalString);
		}

		[Fact]
		public async Task UsersBySubscriptions_AndTheSubscriptionsOfAUserAndAPackage_AreLookedUp()
		{
			var client = await SignedInClientAsync();
			var index = await client.GetStringAsync("/Admin/Subscriptions");
			var token = ScriptToken(index);
			var addUrl = Href(index, "/Add");
			// Adds one subscription for user 2 on package 1, with no dates given.
			await SubmitAsync(client, await client.GetStringAsync(addUrl), addUrl, "SaveAndCloseDetailsTab", ("UserId", "2"), ("PackageId", "1"), ("Status", "1"));
			// Lists user names by searchByType. This test checks only that type 0 gives exactly
			// one user and that type 2 leaves that user out.
			async Task<string[]> UsersAsync(int type) => (await PostJsonAsync(client, token, "/Admin/IndividualUsers/List", $"{{\"jtPageSize\":100,\"searchByType\":{type}}}"))
				.GetProperty("data").EnumerateArray().Select(x => x.GetProperty("UserName").GetString()).ToArray();
			var (active, none) = (await UsersAsync(0), await UsersAsync(2));
			// The assignments of user 2 and package 1 are read while the subscription exists. With
			// packageId -1, user 1 gets empty arrays.
			var details = await PostJsonAsync(client, token, "/Admin/Subscriptions/GetUserDetails?userId=2&packageId=1", "{}");
			var noPackage = await PostJsonAsync(client, token, "/Admin/Subscriptions/GetUserDetails?userId=1&packageId=-1", "{}");
			// Cleanup of every listed subscription runs before the assertions.
			foreach (var subscription in (await PostJsonAsync(client, token, ListUrl(index), "{\"jtPageSize\":10}")).GetProperty("Records").EnumerateArray())
				await PostJsonAsync(client, token, "/Admin/Subscriptions/Delete", $"[\"{subscription.GetProperty("SubscriptionId").GetString()}\"]");

			Assert.Equal(new[] { "anna" }, active);
			Assert.DoesNotContain("anna", none);
			// The arrays are compared as raw JSON text, so both order and formatting count.
			Assert.Equal(("[1]", "[2]"), (details.GetProperty("usersAlreadyAssignedServicePackage").GetRawText(), details.GetProperty("servicePackagesAlreadyAssignedUsers").GetRawText()));
			Assert.Equal(("[]", "[]"), (noPackage.GetProperty("usersAlreadyAssignedServicePackage").GetRawText(), noPackage.GetProperty("servicePackagesAlreadyAssignedUsers").GetRawText()));
		}

		[Fact]
		public async Task LiveView_LetsInTheSessionsOfItsUsers_NotAnUnknownOne()
		{
			var (client, landing) = await SignInThroughFormAsync();
			var map = await client.GetStringAsync(Href(await landing.Content.ReadAsStringAsync(), "/SiteMap/SiteMap"));
			var (control, data) = (Regex.Match(map, "<span id=\"control\">http([^<]+)</span>").Groups[1].Value, Regex.Match(map, "<span id=\"data\">http([^<]+)</span>").Groups[1].Value);
			// The REST API is closed, so the sessions are opened at the Spider server that the host holds.
			var spider = _services.GetRequiredService<IUAMAdminServiceContract>();
			foreach (var (user, password) in new[] { ("admin", "secret"), ("anna", "anna-pw") })
			{
				// The cast fails the test unless the sign-in succeeds. Its session token is the
				// credential the live view checks.
				var login = (UserLoginResultOK)spider.Login(new UserLogin { UserName = user, Password = password });
				// The same request, with one client id, is sent on both channels.
				var request = new RTDMAuthenticateRequestEvent { ClientId = Guid.NewGuid(), Credentials = login.SessionToken, Channels = RTDMEventChannels.RoverStatus };
				var (controlSocket, controlResult) = await AuthenticateAsync(control, request);
				// The control socket stays open while the data channel authenticates, and is
				// disposed only afterwards.
				using (controlSocket)
				{
					var (dataSocket, dataResult) = await AuthenticateAsync(data, request);
					dataSocket.Dispose();
					Assert.Equal((RTDMAuthenticateResult.Success, RTDMAuthenticateResult.Success), (controlResult, dataResult));
				}
			}
			// A credential that is no session token is refused on the control channel.
			var (socket, result) = await AuthenticateAsync(control, new RTDMAuthenticateRequestEvent { ClientId = Guid.NewGuid(), Credentials = "unknown" });
			socket.Dispose();
			Assert.Equal(RTDMAuthenticateResult.Failed, result);
		}

		/// <summary>
		/// Connects to the channel, sends the request as one binary message, and waits up to ten
		/// seconds for the first reply. A timed-out receive is cancelled, which fails the test.
		/// Only received.Count bytes of the buffer are deserialized, and the reply must be an
		/// authentication response. The socket is returned still open, and the caller disposes it.
		/// </summary>
		private static async Task<(ClientWebSocket, RTDMAuthenticateResult)> AuthenticateAsync(string channel, RTDMAuthenticateRequestEvent request)
		{
			var socket = new ClientWebSocket();
			await socket.ConnectAsync(new Uri("ws" + channel), CancellationToken.None);
			await socket.SendAsync(RTDMEventSerializer.Instance.Serialize(request), WebSocketMessageType.Binary, true, CancellationToken.None);
			using var timeout = new CancellationTokenSource(TimeSpan.FromSeconds(10));
			var buffer = new byte[65536];
			var received = await socket.ReceiveAsync(buffer, timeout.Token);
			return (socket, ((RTDMAuthenticateResponseEvent)RTDMEventSerializer.Instance.Deserialize(buffer.Take(received.Count).ToArray())).Result);
		}

		/// <summary>
		/// Posts the page's form as SubmitAsync does, with the files chosen in its file inputs.
		/// </summary>
		private static async Task<HttpResponseMessage> SubmitWithFilesAsync(HttpClient client, string page, string url, params (string, byte[])[] files)
		{
			// FormCapture is the handler here, so SubmitAsync's post is recorded and never sent.
			// It captures the URI and the url-encoded body the form would send.
			var form = new FormCapture();
			await SubmitAsync(new HttpClient(form) { BaseAddress = client.BaseAddress }, page, url, null);
			var content = new MultipartFormDataContent();
			// The captured body is split back into fields. GetValues keeps every value of a
			// repeated name.
			var fields = HttpUtility.ParseQueryString(form.Body);
			foreach (var name in fields.AllKeys)
				foreach (var value in fields.GetValues(name))
					content.Add(new StringContent(value), name);
			foreach (var (name, bytes) in files)
			{
				// The page must contain a file input with that name, so a renamed input fails the
				// test here.
				Assert.Contains($"<input type=\"file\" name=\"{name}\"", page);
				var file = new ByteArrayContent(bytes);
				// Every file is sent as application/pdf and named after its input, whatever its
				// bytes. The refusal of plain text therefore rests on the content alone.
				file.Headers.ContentType = new MediaTypeHeaderValue("application/pdf");
				content.Add(file, name, name + ".pdf");
			}
			// The real client posts the rebuilt multipart body to the captured URI.
			return await client.PostAsync(form.Uri, content);
		}

		/// <summary>
		/// A message handler that records the request's URI and body text and answers 200 without
		/// sending anything. Each send overwrites both fields.
		/// </summary>
		private sealed class FormCapture : HttpMessageHandler
		{
			internal string Body;
			internal Uri Uri;

			protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
			{
				(Uri, Body) = (request.RequestUri, await request.Content.ReadAsStringAsync(cancellationToken));
				return new HttpResponseMessage(HttpStatusCode.OK);
			}
		}
	}
}
