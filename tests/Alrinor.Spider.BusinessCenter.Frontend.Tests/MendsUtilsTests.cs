/*
 * Checks two paths. A package whose quota is connection time keeps its limit across a save that
 * changes nothing. A mobile page requested with an unknown X-SBC-Token header sends the visitor to
 * sign-in, and the host keeps answering afterwards. The package test creates its own package and
 * deletes it in a finally block.
 */
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace Alrinor.Spider.BusinessCenter.Frontend.Tests
{
	/// <summary>
	/// Package quota limits and the mobile pages' token challenge.
	/// </summary>
	public sealed partial class FrontendHostTests
	{
		[Fact]
		public async Task PackageWithConnectionTimeQuota_SavedUnchanged_KeepsItsLimitInHours()
		{
			var client = await SignedInClientAsync();
			var token = Token(await client.GetStringAsync("/Admin/Packages/Add"));
			// The same field array is posted for Add and for Edit. QuotaLimit sits at index 6,
			// which the edit step replaces by position.
			var fields = new[] { ("Name", "RTK hours"), ("ArticleNumber", "RTK-H"), ("Status", "1"), ("Lifetime", "1"), ("SubscriptionType", "1"), ("QuotaCode", "1"), ("QuotaLimit", "3"),
				("AssignedProductIds", "1"), ("AssignedDistributionChannelIds", "0"), ("RestrictionType", "5"), ("SaveAndCloseDetailsTab", "") };
			Assert.Equal(HttpStatusCode.Redirect, (await client.PostAsync("/Admin/Packages/Add", Form(token, fields))).StatusCode);
			// Single fails when the filter finds no package or more than one, so a leftover RTK
			// hours package stops the test here.
			var id = (await PostJsonAsync(client, token, "/Admin/Packages/List", "{\"jtPageSize\":10,\"filterString\":\"RTK hours\"}")).GetProperty("items").EnumerateArray().Single().GetProperty("Id").GetInt32();
			// Reads the digits in the value of the QuotaLimit input. A missing or non-numeric
			// field gives an empty string, which fails the checks below.
			string Limit(string page) => Regex.Match(page, "name=\"QuotaLimit\" value=\"(\\d+)\"").Groups[1].Value;
			try
			{
				var shown = Limit(await client.GetStringAsync($"/Admin/Packages/Edit/{id}"));
				Assert.Equal("3", shown);
				// Posts back exactly what the edit page shows. If the page showed the limit in
				// another unit, the save would change it and the next read would no longer be 3.
				fields[6] = ("QuotaLimit", shown);
				Assert.Equal(HttpStatusCode.Redirect, (await client.PostAsync($"/Admin/Packages/Edit/{id}", Form(token, fields.Append(("Id", $"{id}")).ToArray()))).StatusCode);
				Assert.Equal("3", Limit(await client.GetStringAsync($"/Admin/Packages/Edit/{id}")));
			}
			finally
			{
				await PostJsonAsync(client, token, "/Admin/Packages/Delete", $"[{id}]");
			}
		}

		[Fact]
		public async Task MobilePage_WithAnUnknownToken_LeadsToSignIn_AndTheProgramServesOn()
		{
			var (visitor, _) = await OpenSignInPageAsync();
			var request = new HttpRequestMessage(HttpMethod.Get, "/Mobile/SiteMap/SiteMap");
			request.Headers.Add("X-SBC-Token", "expired");
			var refused = await visitor.SendAsync(request);
			Assert.Equal(HttpStatusCode.Redirect, refused.StatusCode);
			Assert.Contains("/Account/Index", refused.Headers.Location.OriginalString);
			// A plain request after the refusal must still answer OK.
			Assert.Equal(HttpStatusCode.OK, (await visitor.GetAsync("/Account/Index")).StatusCode);
		}
	}
}
