using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Web;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Alrinor.Spider.UAMAdminServer;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Alrinor.Spider.BusinessCenter.Frontend.Tests
{
	/// <summary>
	/// Sign-up with its captcha, the activation link, and a profile picture (System.Drawing through
	/// libgdiplus). A test knows the captcha only as its image, as a visitor does.
	/// </summary>
	public sealed partial class FrontendHostTests
	{
		[Fact]
		public async Task SignUp_RendersAPngCaptcha_RefusesAWrongOrEmptyCaptchaAndATakenName()
		{
			var (client, _) = await OpenSignInPageAsync();
			var page = await client.GetStringAsync("/Account/Register");
			var captcha = Convert.FromBase64String(WebUtility.HtmlDecode(Regex.Match(page, "<img src=\"data:image/png;base64,([^\"]+)\"").Groups[1].Value));
			Assert.Equal((0x89504E47u, 150, 50), (BinaryPrimitives.ReadUInt32BigEndian(captcha), BinaryPrimitives.ReadInt32BigEndian(captcha.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(captcha.AsSpan(20))));

			(string, string)[] Visitor(string name, string code) => new[] { ("Item1.UserName", name), ("Item1.Password", "Erik123!xy"), ("Item1.FirstName", "Erik"),
				("Item1.LastName", "Lind"), ("Item1.EmailAddress", "erik@example.com"), ("Item1.Company", "Lind Survey"), ("captchaUserInput", code) };
			// The captcha's letters hold no O and no 1.
			var wrong = await (await SubmitMultipartAsync(client, page, "/Account/Register", "IsTermsOfUseAccepted", null, Visitor("erik", "WRONG1"))).Content.ReadAsStringAsync();
			Assert.Contains("IDS_CAPTCHA_MISMATCH_ERROR", wrong);
			Assert.DoesNotContain("IDS_REGISTRATION_CONFIRMATION_OK", wrong);
			var taken = await (await SubmitMultipartAsync(client, wrong, "/Account/Register", "IsTermsOfUseAccepted", null, Visitor("anna", ""))).Content.ReadAsStringAsync();
			Assert.Contains("IDS_CAPTCHA_EMPTY_ERROR_NEW", taken);
			Assert.Contains("IDS_ERROR_USER_NAME_MUST_BE_UNIQUE", taken);
		}

		[Fact]
		public async Task ActivationLink_ActivatesTheSignedUpUserOnce_AMadeUpTokenAnswersFalse()
		{
			var (client, token) = await OpenSignInPageAsync();
			Assert.Contains("could not be activated", await client.GetStringAsync("/Account/RegistrationConfirmation/0123456789abcdef"));

			// The user as the sign-up form registers it once its captcha is typed, and the token that
			// the activation mail would carry (the stand-in reaches no mail server).
			var user = WcfUser.ForNewUser();
			(user.UserName, user.Password, user.EmailAddress, user.Privileges, user.Status) = ("dora", "Dora123!xy", "dora@example.com", UserPrivileges.User, UserStatus.Inactive);
			var spider = _services.GetRequiredService<IUAMAdminServiceContract>();
			var id = spider.RegisterNewUser(user);
			var link = "/Account/RegistrationConfirmation/" + MailedActivationToken(spider, id);
			var admin = await SignedInClientAsync();
			var adminToken = Token(await admin.GetStringAsync("/Admin/IndividualUsers/Add"));
			Assert.Equal((int)UserStatus.Inactive, (await ListAsync(admin, adminToken, "dora")).Single().GetProperty("StatusLight").GetInt32());
			Assert.Contains("validation-summary-errors", await (await SignInAsync(client, token, "Dora123!xy", "dora")).Content.ReadAsStringAsync());

			Assert.Contains("Your account is active.", await client.GetStringAsync(link));
			Assert.Contains("could not be activated", await client.GetStringAsync(link));
			var (dora, doraToken) = await OpenSignInPageAsync();
			Assert.Equal(HttpStatusCode.Redirect, (await SignInAsync(dora, doraToken, "Dora123!xy", "dora")).StatusCode);
			await admin.PostAsync("/Admin/IndividualUsers/Delete", Json(adminToken, $"[{id}]"));
		}

		[Fact]
		public async Task CustomerProfile_SavedWithAPicture_KeepsIt()
		{
			var client = await SignedInClientAsync("anna", "anna-pw");
			var saved = await SubmitMultipartAsync(client, await client.GetStringAsync("/User/MyProfile"), "/User/MyProfile", null, Convert.FromBase64String(RedPixel),
				("Item1.FirstName", "Anna"), ("Item1.LastName", "Berg"), ("Item1.EmailAddress", "anna@example.com"));
			Assert.Equal(HttpStatusCode.Redirect, saved.StatusCode);
			// A later save with no picture chosen keeps it as well; it is stored as JPEG.
			await SubmitMultipartAsync(client, await client.GetStringAsync("/User/MyProfile"), "/User/MyProfile", null, null, ("Item1.FirstName", "Anna"));
			Assert.Contains("<img src=\"data:image/jpeg;base64,/9j/", await client.GetStringAsync("/User/MyProfile"));
		}

		/// <summary>
		/// The token that the user's activation mail carries: the stand-in sends none, so it is read
		/// from the stand-in's store behind the contract.
		/// </summary>
		private static string MailedActivationToken(IUAMAdminServiceContract spider, int userId)
		{
			var server = typeof(InMemoryUAMAdminService.Dispatcher).GetField("Target", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(spider);
			var tokens = (Dictionary<string, int>)typeof(InMemoryUAMAdminService).GetField("_activationTokens", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(server);
			return tokens.Single(x => x.Value == userId).Key;
		}

		/// <summary>
		/// Posts the page's form as SubmitAsync does, multipart as its enctype asks, with the box
		/// ticked and the PNG chosen as its picture.
		/// </summary>
		private static async Task<HttpResponseMessage> SubmitMultipartAsync(HttpClient client, string page, string url, string ticked, byte[] png, params (string, string)[] typed)
		{
			var form = new FormCapture();
			await SubmitAsync(new HttpClient(form) { BaseAddress = client.BaseAddress }, page, url, null, typed);
			var content = new MultipartFormDataContent();
			var fields = HttpUtility.ParseQueryString(form.Body);
			foreach (var name in fields.AllKeys)
				foreach (var value in fields.GetValues(name))
					content.Add(new StringContent(value), name);
			if (ticked != null)
			{
				Assert.Contains($"<input type=\"checkbox\" name=\"{ticked}\" value=\"true\"", page);
				content.Add(new StringContent("true"), ticked);
			}
			if (png != null)
			{
				Assert.Contains("<input name=\"picture\" type=\"file\"", page);
				var file = new ByteArrayContent(png);
				file.Headers.ContentType = new MediaTypeHeaderValue("image/png");
				content.Add(file, "picture", "picture.png");
			}
			return await client.PostAsync(form.Uri, content);
		}
	}
}
