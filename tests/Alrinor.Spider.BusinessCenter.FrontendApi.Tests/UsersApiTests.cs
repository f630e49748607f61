using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
using Xunit;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Tests
{
	/// <summary>
	/// The users routes of v9, v10 and v11, their GNSS settings and password resets.
	/// </summary>
	public sealed partial class LoginApiTests
	{
		private static string NewUser(string userName, string email) =>
			$"{{\"userName\":\"{userName}\",\"password\":\"Pass123!xy\",\"firstName\":\"Carol\",\"lastName\":\"Smith\",\"email\":\"{email}\",\"companyName\":\"ACME\",\"status\":\"Active\",\"privileges\":\"User\"}}";

		[Fact]
		public async Task UsersAreCreatedFoundByEmailListedInEveryVersionEditedAndDeleted()
		{
			var created = await SendAsync(HttpMethod.Post, "/v11/users", NewUser("carol", "carol@example.com"));
			Assert.Equal(HttpStatusCode.Created, created.StatusCode);
			var id = JsonDocument.Parse(await created.Content.ReadAsStringAsync()).RootElement.GetProperty("id").GetInt32();
			Assert.Equal(HttpStatusCode.Created, (await SendAsync(HttpMethod.Post, "/v10/users", NewUser("dave", "carol@example.com"))).StatusCode);
			Assert.Equal(HttpStatusCode.BadRequest, (await SendAsync(HttpMethod.Post, "/v11/users", NewUser("carol", "other@example.com"))).StatusCode);

			foreach (var version in new[] { "v9", "v10", "v11" })
			{
				var found = await SendAsync(HttpMethod.Get, $"/{version}/users/email/carol@example.com");
				Assert.Equal((version, HttpStatusCode.OK), (version, found.StatusCode));
				Assert.Equal(2, JsonDocument.Parse(await found.Content.ReadAsStringAsync()).RootElement.GetProperty("users").GetArrayLength());
				Assert.Equal(HttpStatusCode.NotFound, (await SendAsync(HttpMethod.Get, $"/{version}/users/email/nobody@example.com")).StatusCode);
				var list = await SendAsync(HttpMethod.Get, $"/{version}/users");
				Assert.Equal((version, HttpStatusCode.OK), (version, list.StatusCode));
				Assert.Contains("carol@example.com", await list.Content.ReadAsStringAsync());
				Assert.Equal((version, HttpStatusCode.OK), (version, (await SendAsync(HttpMethod.Get, $"/{version}/session")).StatusCode));
			}
			Assert.Contains($"\"userId\":{id},", await (await SendAsync(HttpMethod.Get, "/v9/users")).Content.ReadAsStringAsync());

			var edited = await SendAsync(HttpMethod.Put, $"/v11/users/{id}", NewUser("carol", "carol@example.org").Replace("Pass123!xy", ""));
			Assert.Equal(HttpStatusCode.OK, edited.StatusCode);
			Assert.Contains("carol@example.org", await edited.Content.ReadAsStringAsync());
			Assert.Equal(HttpStatusCode.NoContent, (await SendAsync(HttpMethod.Delete, $"/v10/users/{id}", "{\"delete\":true}")).StatusCode);
			Assert.Equal(HttpStatusCode.NotFound, (await SendAsync(HttpMethod.Get, $"/v11/users/{id}/gnss")).StatusCode);
		}

		[Fact]
		public async Task GnssSettingsAreSavedAndRead()
		{
			var saved = await SendAsync(HttpMethod.Put, "/v11/users/2/gnss", "{\"maxSimultaneousAccess\":3,\"disconnectTime\":60}");
			Assert.Equal(HttpStatusCode.OK, saved.StatusCode);
			await SendAsync(HttpMethod.Put, "/v9/users/2/gnss", "{\"incognitoLiveView\":false}");

			var gnss = JsonDocument.Parse(await (await SendAsync(HttpMethod.Get, "/v10/users/2/gnss")).Content.ReadAsStringAsync()).RootElement;
			Assert.Equal((3, 60, false, true), (gnss.GetProperty("maxSimultaneousAccess").GetInt32(), gnss.GetProperty("disconnectTime").GetInt32(),
				gnss.GetProperty("incognitoLiveView").GetBoolean(), gnss.GetProperty("includeInConnectionLog").GetBoolean()));
			Assert.Equal(HttpStatusCode.NotFound, (await SendAsync(HttpMethod.Put, "/v11/users/99/gnss", "{\"maxSimultaneousAccess\":2}")).StatusCode);
		}

		[Fact]
		public async Task ForgottenPasswordsAreAcceptedByEmailUserNameAndId()
		{
			await SendAsync(HttpMethod.Post, "/v11/users", NewUser("erin", "erin@example.com"));
			foreach (var path in new[] { "/v11/users/email/erin@example.com/password", "/v10/users/username/erin/password", "/v9/users/2/password", "/v11/users/username/nobody/password" })
				Assert.Equal((path, HttpStatusCode.NoContent), (path, (await _client.DeleteAsync(path)).StatusCode));
		}
	}
}
