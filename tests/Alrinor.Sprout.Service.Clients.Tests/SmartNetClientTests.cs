/*
 * Checks SmartNetClient against an in-process SmartNetServer. Reading the server's status needs no
 * sign-in, while a Login that throws leaves the client with no session and no subscription.
 */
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
                // The client's own version differs from the server's, so the assertion below shows
                // that ServerVersion is read from the server's answer.
                var client = new SmartNetClient("1.0", new RestClient());

                var result = client.GetServerStatus(server.BaseUri);

                Assert.False(result.HasErrors);
                Assert.True(result.Result.IsOnline);
                // The server was given two site ids, so the count of two comes from its list.
                Assert.Equal(2, result.Result.AvailableSiteCount);
                Assert.Equal("4.2", result.Result.ServerVersion);
            }
        }

        [Fact]
        public void SignIn_WithoutThePackageCertificate_GrantsNoSessionAndNoSubscription()
        {
            using (var server = new SmartNetServer("4.2", new[] { "BASE1" }))
            {
                var client = new SmartNetClient("1.0", new RestClient());

                // The package certificate (an embedded resource with a hidden password) is not in the build: sign-in stops
                // at reading it, before its first call.
                Assert.Throws<System.NullReferenceException>(() => client.Login(server.BaseUri, "surveyor", "secret"));

                // Because Login threw, every later query must report the client as signed out.
                Assert.False(client.IsLoggedIn);
                Assert.True(client.GetUserStatus().HasErrors);
                Assert.False(client.HasVRinexSubscription());
            }
        }
    }
}
