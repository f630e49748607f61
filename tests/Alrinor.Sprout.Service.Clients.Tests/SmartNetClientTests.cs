using Alrinor.Sprout.Service.Clients.SmartNet;
using RestSharp;
using CloudServices.Server;
using Xunit;

namespace Alrinor.Sprout.Service.Clients.Tests
{
    public class SmartNetClientTests
    {
        [Fact]
        public void GetServerStatus_ReadsTheServersDiagnostics()
        {
            using (var server = new SmartNetServer("4.2", new[] { "BASE1", "BASE2" }))
            {
                var client = new SmartNetClient("1.0", new RestClient());

                var result = client.GetServerStatus(server.BaseUri);

                Assert.False(result.HasErrors);
                Assert.True(result.Result.IsOnline);
                Assert.Equal(2, result.Result.AvailableSiteCount);
                Assert.Equal("4.2", result.Result.ServerVersion);
            }
        }
    }
}
