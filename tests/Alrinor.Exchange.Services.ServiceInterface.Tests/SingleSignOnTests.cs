/*
 * Checks that a LogIn call made through a WCF web channel for ISingleSignOn sends the password
 * outside the request address. A WebServiceHost on a free loopback port runs SignOn, which copies
 * the matched request URI and the password it received into static fields. The test reads those
 * fields after the call returns, then checks that the user name is in the path and the password is
 * not.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.ServiceModel.Web;
using Xunit;

namespace Alrinor.Exchange.Services.ServiceInterface.Tests
{
    public class SingleSignOnTests
    {
        private sealed class SignOn : ISingleSignOn
        {
            /// <summary>
            /// Static because the host builds its own SignOn instances from the type, so the test
            /// cannot reach any instance's fields.
            /// </summary>
            internal static string RequestUri, Password;

            public LogInResult LogIn(string UserName, string Password, string SlaId)
            {
                RequestUri = WebOperationContext.Current.IncomingRequest.UriTemplateMatch.RequestUri.ToString();
                SignOn.Password = Password;
                return new LogInResult("token", null);
            }

            public void Logout(string AccessToken)
            {
            }
        }

        [Fact]
        public void LogInCarriesThePasswordOutsideTheAddress()
        {
            // Port 0 makes the operating system choose a free port, and the listener is stopped
            // before the host opens so that the host can bind it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var address = new Uri("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/");
            listener.Stop();
            var host = new WebServiceHost(typeof(SignOn), address);
            host.Open();
            try
            {
                using (var factory = new WebChannelFactory<ISingleSignOn>(new WebHttpBinding(), address))
                {
                    Assert.Equal("token", factory.CreateChannel().LogIn("anna", "secret", "sla").AccessToken);
                }

                Assert.Equal("secret", SignOn.Password);
                Assert.Contains("/v1/Authentication/anna/", SignOn.RequestUri);
                Assert.DoesNotContain("secret", SignOn.RequestUri);
            }
            finally
            {
                host.Close();
            }
        }
    }
}
