using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace Alrinor.Spider.BusinessCenter.Frontend.Tests
{
	/// <summary>
	/// A browser's call to the REST API from another site, with no allowed origins set (the all-in-one start sets none).
	/// </summary>
	public sealed partial class FrontendHostTests
	{
		[Fact]
		public async Task RestApi_CrossOriginCall_GetsTheLicenceAnswer_AndNoOriginGrant()
		{
			using var client = new HttpClient { BaseAddress = new Uri($"http://127.0.0.1:{_port}/SbcApi/") };
			using var request = new HttpRequestMessage(HttpMethod.Post, "v11/login")
				{ Content = new StringContent("{\"userName\":\"admin\",\"password\":\"secret\"}", Encoding.UTF8, "application/json") };
			request.Headers.Add("Origin", "http://other.example");
			var response = await client.SendAsync(request);
			Assert.Equal((HttpStatusCode.ServiceUnavailable, "FrontendAPI is currently not operational"), (response.StatusCode, response.ReasonPhrase));
			Assert.False(response.Headers.Contains("Access-Control-Allow-Origin"));
		}
	}
}
