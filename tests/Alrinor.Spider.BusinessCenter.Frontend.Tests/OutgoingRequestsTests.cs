/*
 * Checks that requests the server makes on a caller's behalf go only where the code allows. The
 * mobile auth mock may only call this site's own addresses. The NTRIP caster check may only reach
 * the caster named in the signed-in user's saved settings. Each request posts JSON along with a
 * token read from a page.
 */
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace Alrinor.Spider.BusinessCenter.Frontend.Tests
{
	/// <summary>
	/// The addresses that the server itself connects to when a caller asks it to.
	/// </summary>
	public sealed partial class FrontendHostTests
	{
		[Fact]
		public async Task MobileAuthMock_RequestsOnlyThisSitesOwnAddresses()
		{
			var (client, token) = await OpenSignInPageAsync();
			var own = $"http://127.0.0.1:{_port}";
			// Each call posts one login together with the chosen base and page URLs, so the only
			// thing that differs between calls is the target address.
			Task<HttpResponseMessage> MockAuthAsync(string baseUrl, string pageUrl) => client.PostAsync("/GuiTests/MobileAuth/MockAuth",
				Json(token, $"{{\"Login\":\"anna\",\"Password\":\"anna-pw\",\"BaseUrl\":\"{baseUrl}\",\"PageUrl\":\"{pageUrl}\"}}"));

			// The REST API's login is closed here (503), so the site's own addresses end there.
			Assert.Equal("Got ServiceUnavailable from Login method", await (await MockAuthAsync(own + "/SbcApi/v11", own + "/Mobile/Account/LoginDetails")).Content.ReadAsStringAsync());
			// A base URL on another loopback port counts as foreign, and the call answers 400
			// instead of reaching the login result.
			Assert.Equal(HttpStatusCode.BadRequest, (await MockAuthAsync("http://127.0.0.1:1", own + "/Mobile/Account/LoginDetails")).StatusCode);
		}

		[Fact]
		public async Task NtripCasterCheck_ReachesOnlyTheCasterThatTheUsersSettingsName()
		{
			// A caster on a free port that reads one line and answers every connection with a
			// source table header, so any check that reaches it would succeed.
			var caster = new TcpListener(IPAddress.Loopback, 0);
			caster.Start();
			var port = ((IPEndPoint)caster.LocalEndpoint).Port;
			_ = Task.Run(async () =>
			{
				while (true)
				{
					using var peer = await caster.AcceptTcpClientAsync();
					await new StreamReader(peer.GetStream()).ReadLineAsync();
					await peer.GetStream().WriteAsync(Encoding.ASCII.GetBytes("SOURCETABLE 200 OK\r\n"));
				}
			});
			try
			{
				var client = await SignedInClientAsync("anna", "anna-pw");
				var token = Token(await client.GetStringAsync("/User/MyProfile"));
				Task<HttpResponseMessage> CheckAsync(string controller) => client.PostAsync($"/{controller}/CheckNtripCaster", Json(token, $"{{\"Hostname\":\"127.0.0.1\",\"Port\":{port}}}"));
				// While the profile names no caster, both user-facing checks answer false even
				// though the caster is listening, and the admin routes answer with a redirect.
				Assert.Equal("false", await (await CheckAsync("User/IndividualUsers")).Content.ReadAsStringAsync());
				Assert.Equal("false", await (await CheckAsync("Mobile/CheckConnectivity")).Content.ReadAsStringAsync());
				Assert.Equal(HttpStatusCode.Redirect, (await CheckAsync("Admin/CheckConnectivity")).StatusCode);
				Assert.Equal(HttpStatusCode.Redirect, (await client.PostAsync("/Admin/CheckConnectivity/CheckFrontendUrl", Json(token, $"{{\"Hostname\":\"http://127.0.0.1:{port}\"}}"))).StatusCode);

				// Once the user's settings name it, it is checked.
				await client.PostAsync("/User/MyProfile", Form(token, ("Item1.FirstName", "Anna"), ("Item1.LastName", "Berg"), ("Item1.EmailAddress", "anna@example.com"),
					("Preferences.NtripCaster.HostName", "127.0.0.1"), ("Preferences.NtripCaster.PortNo", $"{port}")));
				// After the profile save names this host and port, the same request reaches the
				// caster and answers true.
				Assert.Equal("true", await (await CheckAsync("User/IndividualUsers")).Content.ReadAsStringAsync());
			}
			finally
			{
				caster.Stop();
			}
		}
	}
}
