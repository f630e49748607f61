using System.Net;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Xunit;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Tests
{
	public sealed partial class LoginApiTests
	{
		private async Task<string> CreateSubscriptionAsync(int userId, int articleId)
		{
			var created = await SendAsync(HttpMethod.Post, "/v11/subscriptions", $"{{\"userId\":{userId},\"articleId\":{articleId},\"status\":\"Active\"}}");
			return JsonDocument.Parse(await created.Content.ReadAsStringAsync()).RootElement.GetProperty("id").GetString();
		}

		[Fact]
		public async Task SubscriptionsAreClaimedFromTheirOwners()
		{
			_server.AddUser("rover8", "pw", UserPrivileges.User);
			_server.AddPackage("RTK year", "RTK-1Y");
			_server.AddPackage("DGPS month", "DGPS-1M");
			var first = await CreateSubscriptionAsync(2, 1);
			var second = await CreateSubscriptionAsync(3, 2);

			// The caller takes the first one; its customer, left with none, is deleted.
			var claimed = await SendAsync(HttpMethod.Post, $"/v11/subscriptions/{first}/claim", "{}");
			Assert.Equal(HttpStatusCode.OK, claimed.StatusCode);
			Assert.Contains("\"oldOwnerWasDeleted\":true", await claimed.Content.ReadAsStringAsync());
			Assert.Contains("\"userId\":1", await (await SendAsync(HttpMethod.Get, $"/v11/subscriptions/{first}")).Content.ReadAsStringAsync());
			Assert.DoesNotContain("{\"id\":2,", await (await SendAsync(HttpMethod.Get, "/v11/users")).Content.ReadAsStringAsync());

			var kept = await SendAsync(HttpMethod.Post, $"/v9/subscriptions/{second}/claim", "{\"tryDeleteOldOwner\":false}");
			Assert.Equal(HttpStatusCode.OK, kept.StatusCode);
			Assert.Contains("\"oldOwnerWasDeleted\":false", await kept.Content.ReadAsStringAsync());
			Assert.Contains("{\"id\":3,", await (await SendAsync(HttpMethod.Get, "/v11/users")).Content.ReadAsStringAsync());

			Assert.Equal(HttpStatusCode.Forbidden, (await SendAsync(HttpMethod.Post, $"/v11/subscriptions/{second}/claim", "{}")).StatusCode);
			Assert.Equal(HttpStatusCode.BadRequest, (await SendAsync(HttpMethod.Post, $"/v10/subscriptions/{second}/claim", "{\"newSubscriptionOwnerUserId\":99}")).StatusCode);
			Assert.Equal(HttpStatusCode.NotFound, (await SendAsync(HttpMethod.Post, "/v11/subscriptions/S999999/claim", "{}")).StatusCode);
		}

		[Fact]
		public async Task AUsersSubscriptionsAreDeletedTogether()
		{
			_server.AddPackage("RTK year", "RTK-1Y");
			_server.AddPackage("DGPS month", "DGPS-1M");
			await CreateSubscriptionAsync(2, 1);
			await CreateSubscriptionAsync(2, 2);
			var other = await CreateSubscriptionAsync(1, 1);

			Assert.Equal(HttpStatusCode.NoContent, (await SendAsync(HttpMethod.Delete, "/v10/users/2/subscriptions")).StatusCode);
			var left = await (await SendAsync(HttpMethod.Get, "/v11/subscriptions")).Content.ReadAsStringAsync();
			Assert.DoesNotContain("\"userId\":2", left);
			Assert.Contains($"\"id\":\"{other}\"", left);
			// A user that holds none is answered as not found.
			Assert.Equal(HttpStatusCode.NotFound, (await SendAsync(HttpMethod.Delete, "/v11/users/2/subscriptions")).StatusCode);
		}

		[Fact]
		public async Task DealersOfEveryChannelAreListed()
		{
			var token = ((UserLoginResultOK)_server.Login(new UserLogin { UserName = "admin", Password = "secret" })).SessionToken;
			var channel = _server.AddDistributionChannel(new DistributionChannel { Name = "North" }, token);
			_server.AddDealer(new DealerAddDto { Name = "Dealer A", DistributionChannelId = channel }, token);
			_server.AddDealer(new DealerAddDto { Name = "Dealer D", DistributionChannelId = DistributionChannel.Direct }, token);

			foreach (var version in new[] { "v9", "v10", "v11" })
			{
				var list = await SendAsync(HttpMethod.Get, $"/{version}/dealers");
				Assert.Equal((version, HttpStatusCode.OK), (version, list.StatusCode));
				var body = await list.Content.ReadAsStringAsync();
				Assert.Contains($"\"name\":\"Dealer A\",\"description\":null,\"salesOrgId\":{channel}", body);
				Assert.Contains("\"name\":\"Dealer D\",\"description\":null,\"salesOrgId\":0", body);
			}
		}
	}
}
