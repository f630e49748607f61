using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
using Xunit;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Tests
{
	public sealed partial class LoginApiTests
	{
		[Fact]
		public async Task UsersSubscriptionsAreDeletedTogether_OthersStay()
		{
			_server.AddPackage("RTK year", "RTK-1Y");
			foreach (var userId in new[] { 2, 2, 1 })
				Assert.Equal(HttpStatusCode.Created, (await SendAsync(HttpMethod.Post, "/v11/subscriptions", $"{{\"userId\":{userId},\"articleId\":1,\"status\":\"Active\"}}")).StatusCode);

			Assert.Equal(HttpStatusCode.NoContent, (await SendAsync(HttpMethod.Delete, "/v11/users/2/subscriptions")).StatusCode);
			var left = JsonDocument.Parse(await (await SendAsync(HttpMethod.Get, "/v11/subscriptions")).Content.ReadAsStringAsync()).RootElement.GetProperty("subscriptions");
			Assert.Equal(new[] { 1 }, left.EnumerateArray().Select(x => x.GetProperty("userId").GetInt32()));
			Assert.Equal(HttpStatusCode.NotFound, (await SendAsync(HttpMethod.Delete, "/v11/users/99/subscriptions")).StatusCode);
		}
	}
}
