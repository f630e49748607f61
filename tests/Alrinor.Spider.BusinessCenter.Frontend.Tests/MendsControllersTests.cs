using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace Alrinor.Spider.BusinessCenter.Frontend.Tests
{
	/// <summary>
	/// Orders, user forms and bundled stylesheets on the ways that used to end in a server error or
	/// in outdated content.
	/// </summary>
	public sealed partial class FrontendHostTests
	{
		[Fact]
		public async Task Shop_AnOrderWithNoArticleChosen_GoesBackToTheOrderPage()
		{
			foreach (var (userName, password, area) in new[] { ("anna", "anna-pw", "User"), ("admin", "secret", "Admin") })
			{
				var client = await SignedInClientAsync(userName, password);
				var token = Token(await client.GetStringAsync($"/{area}/Shop/OrderArticle/1"));
				var back = await client.PostAsync($"/{area}/Shop/AddSubscription", Form(token, ("ArticleId", "0")));
				Assert.Equal($"/{area}/Shop/OrderArticle/0", back.Headers.Location?.OriginalString);
			}
		}
	}
}
