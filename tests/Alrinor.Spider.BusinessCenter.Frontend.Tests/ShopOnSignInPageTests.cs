/*
 * Checks that the public sign-in page lists a published package only while the shop setting is on.
 * An anonymous visitor reads the page before, during and after an administrator switches the
 * setting through the settings form.
 */
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace Alrinor.Spider.BusinessCenter.Frontend.Tests
{
	/// <summary>
	/// The shop on the sign-in page, which the administrator switches on in the system settings.
	/// </summary>
	public sealed partial class FrontendHostTests
	{
		[Fact]
		public async Task SignInPage_ShowsThePublishedPackages_WhileTheShopIsSwitchedOn()
		{
			var (visitor, _) = await OpenSignInPageAsync();
			Assert.DoesNotContain("RTK year", await visitor.GetStringAsync("/spider-business-center"));

			var (client, landing) = await SignInThroughFormAsync();
			var url = Href(await landing.Content.ReadAsStringAsync(), "/SystemSettings");
			// Reads the settings form again on every call, then either appends " checked" to the
			// shop checkbox or strips whatever followed its value attribute, and posts the form
			// back.
			async Task SwitchShopAsync(bool on) =>
				await SubmitAsync(client, Regex.Replace(await client.GetStringAsync(url), "(name=\"General.ShopOnLogin\" value=\"true\")[^>]*", on ? "$1 checked" : "$1"), url, null, ("Notification.SMTPServer", "localhost"));
			await SwitchShopAsync(true);
			var shown = await visitor.GetStringAsync("/spider-business-center");
			// Switched back off before any assertion runs, so the setting is restored even when
			// the captured page lacks the package.
			await SwitchShopAsync(false);

			Assert.Contains("<td>RTK year</td>", shown);
			Assert.Contains("href=\"/User/Shop/OrderArticle/1\"", shown);
			Assert.DoesNotContain("RTK year", await visitor.GetStringAsync("/spider-business-center"));
		}
	}
}
