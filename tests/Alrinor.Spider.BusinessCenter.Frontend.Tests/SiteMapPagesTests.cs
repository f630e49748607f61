/*
 * Reads the reference-station sites that the host's settings add, through the admin pages, the
 * JSON calls and the KML download. The second test hides one site by its Id. It then checks that
 * four views leave that site out until it is shown again: the customer's site map, the mobile map,
 * the public map and the rover status page.
 */
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace Alrinor.Spider.BusinessCenter.Frontend.Tests
{
	/// <summary>
	/// The reference-station sites that the host's settings add, on the site maps and live views, in
	/// their JSON calls and in the KML download.
	/// </summary>
	public sealed partial class FrontendHostTests
	{
		[Fact]
		public async Task SiteMap_ItsChangedSitesAndKml_HoldTheSitesOfTheSettings()
		{
			var client = await SignedInClientAsync();
			var map = await client.GetStringAsync("/Admin/SiteMap/SiteMap");
			// The token is scraped from an admin page and sent with each JSON post.
			var token = Token(await client.GetStringAsync("/Admin/Dealers/Add"));
			var modified = await PostJsonAsync(client, token, "/Admin/SiteMap/GetModifiedSites", "{\"IfModifiedSince\":\"2026-01-01T00:00:00\",\"ExistingSites\":[]}");
			var kml = await client.GetStringAsync("/Admin/SiteMap/DownloadKml");

			Assert.Contains("<tr><td>Alpine ridge</td><td>ALP1</td><td>north</td><td>0.8203</td><td>0.1299</td><td>956.3</td></tr>", map);
			Assert.Contains("<td>Lakeside</td><td>LAK2</td>", map);
			// GetModifiedSites returns ALP1 and then LAK2, in that order.
			Assert.Equal(new[] { "ALP1", "LAK2" }, modified.EnumerateArray().Select(x => x.GetProperty("SiteCode").GetString()));
			Assert.Contains("<name>ALP1</name>", kml);
			Assert.Contains("<name>LAK2</name>", kml);
			Assert.Contains("<td>LAK2</td>", await client.GetStringAsync("/Admin/RealTime/RoverStatus"));
		}

		[Fact]
		public async Task SiteHiddenFromTheUserInterface_IsLeftOutOfTheCustomersMobileAndPublicSiteMapAndLiveView_UntilShownAgain()
		{
			var admin = await SignedInClientAsync();
			var token = Token(await admin.GetStringAsync("/Admin/Dealers/Add"));
			// UpdateSiteHideStatus needs the site's numeric Id, so the Id is looked up here by the
			// site code.
			var id = (await PostJsonAsync(admin, token, "/Admin/SiteMap/GetModifiedSites", "{\"IfModifiedSince\":\"2026-01-01T00:00:00\"}")).EnumerateArray()
				.Single(x => x.GetProperty("SiteCode").GetString() == "LAK2").GetProperty("Id").GetInt32();
			var customer = await SignedInClientAsync("anna", "anna-pw");
			// Uses the customer's base address but carries none of the customer's sign-in, so it
			// reads the public map as an anonymous visitor.
			using var visitor = new System.Net.Http.HttpClient { BaseAddress = customer.BaseAddress };
			// Fetches the four pages and reduces each one to the comma-joined site codes found in
			// table cells, each made of three capitals and a digit, for example "ALP1,LAK2".
			async Task<string[]> ShownAsync() => new[] { await customer.GetStringAsync("/User/SiteMap/SiteMap"), await customer.GetStringAsync("/Mobile/SiteMap/SiteMap"), await visitor.GetStringAsync("/SiteMap/SiteMapPublic"), await customer.GetStringAsync("/User/RealTime/RoverStatus") }
				.Select(x => string.Join(",", Regex.Matches(x, "<td>([A-Z]{3}\\d)</td>").Select(m => m.Groups[1].Value))).ToArray();

			Assert.True((await PostJsonAsync(admin, token, "/Admin/SiteMap/UpdateSiteHideStatus", $"[{{\"Id\":{id},\"HideFromUserInterface\":true}}]")).GetProperty("Data").GetBoolean());
			var hidden = await ShownAsync();
			// The site is shown again before the assertions, so a failed check still leaves it
			// visible to later tests.
			Assert.True((await PostJsonAsync(admin, token, "/Admin/SiteMap/UpdateSiteHideStatus", $"[{{\"Id\":{id},\"HideFromUserInterface\":false}}]")).GetProperty("Data").GetBoolean());
			// While LAK2 is hidden, every one of the four views lists ALP1 alone.
			Assert.Equal(new[] { "ALP1", "ALP1", "ALP1", "ALP1" }, hidden);
			Assert.Equal(new[] { "ALP1,LAK2", "ALP1,LAK2", "ALP1,LAK2", "ALP1,LAK2" }, await ShownAsync());
		}
	}
}
