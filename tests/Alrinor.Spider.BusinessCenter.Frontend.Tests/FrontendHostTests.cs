using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Hosting;
using Xunit;

namespace Alrinor.Spider.BusinessCenter.Frontend.Tests
{
	/// <summary>
	/// One frontend host for all tests, started as Program starts it, all-in-one with the
	/// in-memory Spider server that its settings switch on: the live view's channels are read
	/// once per process.
	/// </summary>
	public sealed class FrontendHost : IDisposable
	{
		internal readonly IWebHost Host;
		internal readonly int Port;

		public FrontendHost()
		{
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			Port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			Host = Program.CreateWebHostBuilder(new[]
			{
				"--urls", $"http://127.0.0.1:{Port}", "--SBC:AllInOne=true",
				$"--SBC:Ports:RtdmControlChannelHttp={Port}", $"--SBC:Ports:RtdmDataChannelHttp={Port}",
				"--SBC:InMemorySpiderServer:Enabled=true", "--SBC:InMemorySpiderServer:Users:0:UserName=admin",
				"--SBC:InMemorySpiderServer:Users:0:Password=secret", "--SBC:InMemorySpiderServer:Users:0:Privileges=MasterAdmin"
			}).Build();
			Host.Start();
		}

		public void Dispose() => Host.Dispose();
	}

	public sealed class FrontendHostTests : IClassFixture<FrontendHost>
	{
		private readonly int _port;

		public FrontendHostTests(FrontendHost host)
		{
			_port = host.Port;
		}

		[Fact]
		public async Task LiveViewControlChannel_AcceptsWebSocket()
		{
			using var socket = new ClientWebSocket();
			await socket.ConnectAsync(new Uri($"ws://127.0.0.1:{_port}/SBC/RTDM/Control"), CancellationToken.None);
			Assert.Equal(WebSocketState.Open, socket.State);
		}

		[Fact]
		public async Task SignIn_RefusesWrongPassword_SignsInAndOut()
		{
			var (client, token) = await OpenSignInPageAsync();
			var refused = await SignInAsync(client, token, "wrong");
			Assert.Equal(HttpStatusCode.OK, refused.StatusCode);
			Assert.Contains("validation-summary-errors", await refused.Content.ReadAsStringAsync());
			Assert.Equal(HttpStatusCode.Redirect, (await client.GetAsync("/Admin/Dashboard")).StatusCode);

			Assert.Equal(HttpStatusCode.Redirect, (await SignInAsync(client, token, "secret")).StatusCode);
			var dashboard = await client.GetAsync("/Admin/Dashboard");
			Assert.Equal(HttpStatusCode.OK, dashboard.StatusCode);
			Assert.Contains("/Admin/DashboardGraph/NumberOfUsersByStatus", await dashboard.Content.ReadAsStringAsync());

			Assert.Equal(HttpStatusCode.Redirect, (await client.GetAsync("/Account/LogOff")).StatusCode);
			Assert.Equal(HttpStatusCode.Redirect, (await client.GetAsync("/Admin/Dashboard")).StatusCode);
		}

		[Fact]
		public async Task Users_AreAddedListedEditedAndDeleted()
		{
			var (client, token) = await OpenSignInPageAsync();
			await SignInAsync(client, token, "secret");
			token = Token(await client.GetStringAsync("/Admin/IndividualUsers/Add"));

			var added = await client.PostAsync("/Admin/IndividualUsers/Add", Form(token, ("Item1.UserName", "carol"), ("Item1.Password", "Carol123!x"), ("Item1.FirstName", "Carol"), ("Item1.LastName", "Smith"), ("Item1.EmailAddress", "carol@example.com"), ("Item1.Privileges", "User"), ("SaveAndCloseDetailsTab", "")));
			Assert.Equal(HttpStatusCode.Redirect, added.StatusCode);
			var id = (await ListAsync(client, token, "carol")).Single().GetProperty("Id").GetInt32();

			await client.PostAsync($"/Admin/IndividualUsers/Edit/{id}?frompage=IndividualUsers", Form(token, ("Item1.UserName", "carol"), ("Item1.FirstName", "Caroline"), ("Item1.LastName", "Smith"), ("Item1.EmailAddress", "carol@example.com"), ("Item1.Privileges", "User")));
			Assert.Contains("value=\"Caroline\"", await client.GetStringAsync($"/Admin/IndividualUsers/View/{id}"));

			var deleted = await client.PostAsync("/Admin/IndividualUsers/Delete", Json(token, $"[{id}]"));
			Assert.Contains("\"Records\":1", await deleted.Content.ReadAsStringAsync());
			Assert.Empty(await ListAsync(client, token, "carol"));
		}

		private async Task<(HttpClient, string)> OpenSignInPageAsync()
		{
			var client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = new CookieContainer() })
				{ BaseAddress = new Uri($"http://127.0.0.1:{_port}") };
			return (client, Token(await client.GetStringAsync("/Account/Index")));
		}

		private static Task<HttpResponseMessage> SignInAsync(HttpClient client, string token, string password) =>
			client.PostAsync("/Account/Index", Form(token, ("UserName", "admin"), ("Password", password)));

		private static async Task<JsonElement[]> ListAsync(HttpClient client, string token, string filter)
		{
			var list = await client.PostAsync("/Admin/IndividualUsers/List", Json(token, $"{{\"jtPageSize\":10,\"filterString\":\"{filter}\"}}"));
			return JsonDocument.Parse(await list.Content.ReadAsStringAsync()).RootElement.GetProperty("data").EnumerateArray().ToArray();
		}

		private static string Token(string page) => Regex.Match(page, "name=\"__RequestVerificationToken\" type=\"hidden\" value=\"([^\"]+)\"").Groups[1].Value;

		private static FormUrlEncodedContent Form(string token, params (string, string)[] fields) =>
			new FormUrlEncodedContent(fields.Select(x => new KeyValuePair<string, string>(x.Item1, x.Item2)).Append(new KeyValuePair<string, string>("__RequestVerificationToken", token)));

		private static StringContent Json(string token, string json)
		{
			var content = new StringContent(json, Encoding.UTF8, "application/json");
			content.Headers.Add("RequestVerificationToken", token);
			return content;
		}
	}
}
