// A plain OpenID Connect provider standing in for the identity provider (sign-in service) that single
// sign-on of the web back end (157) talks to; not rebuilt. This is its sign-in form: user name and
// password, with the authorization request's parameters carried along, posted back to authorize.
using System.Linq;
using System.Net;
using System.Text;
using Microsoft.AspNetCore.Http;

namespace Sso.IdentityProvider
{
	internal static class SignInForm
	{
		public static IResult Render(HttpContext context, string error)
		{
			var request = context.Request;
			var parameters = request.HasFormContentType ? request.Form.AsEnumerable() : request.Query.AsEnumerable();
			var html = new StringBuilder("<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"><title>Sign in</title></head><body>\n<h1>Sign in</h1>\n");
			if (error != null)
				html.Append("<p class=\"error\">").Append(WebUtility.HtmlEncode(error)).Append("</p>\n");
			html.Append("<form method=\"post\" action=\"").Append(WebUtility.HtmlEncode(request.PathBase + request.Path)).Append("\">\n");
			foreach (var parameter in parameters.Where(p => p.Key != "username" && p.Key != "password"))
				foreach (var value in parameter.Value)
					html.Append("<input type=\"hidden\" name=\"").Append(WebUtility.HtmlEncode(parameter.Key)).Append("\" value=\"").Append(WebUtility.HtmlEncode(value)).Append("\" />\n");
			html.Append("<label>User name <input name=\"username\" /></label>\n<label>Password <input type=\"password\" name=\"password\" /></label>\n");
			html.Append("<button type=\"submit\">Sign in</button>\n</form>\n</body></html>\n");
			return Results.Content(html.ToString(), "text/html; charset=utf-8", Encoding.UTF8, error == null ? 200 : 401);
		}
	}
}
