// A plain OpenID Connect provider standing in for the identity provider (sign-in service) that single
// sign-on of the web back end (157) talks to; not rebuilt. It serves the authorization code flow
// (with PKCE and refresh tokens) through OpenIddict in its degraded mode (no store): discovery,
// signing keys, authorize with its own sign-in form over the users of its settings, token and user
// info, for the clients of its settings (Clients:n:ClientId, ClientSecret, RedirectUris:m; Users:n:
// UserName, Password, Email, GivenName, FamilyName, Subject). Keys are made anew at each start.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using System.Threading.Tasks;
using Microsoft.AspNetCore;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.IdentityModel.Tokens;
using OpenIddict.Abstractions;
using OpenIddict.Server.AspNetCore;
using static OpenIddict.Abstractions.OpenIddictConstants;
using static OpenIddict.Server.OpenIddictServerEvents;

namespace Sso.IdentityProvider
{
	public static class Program
	{
		/// <summary>
		/// The provider's own sign-in session (cookie scheme and name): cookies for 127.0.0.1 are shared
		/// across ports with the web back end.
		/// </summary>
		public const string SignInScheme = "sso-idp";

		public static void Main(string[] args) => CreateApp(args).Run();

		/// <summary>
		/// The provider built but not started, with the settings and address (--urls) of the command line.
		/// </summary>
		public static WebApplication CreateApp(string[] args)
		{
			var builder = WebApplication.CreateBuilder(args);
			var configuration = builder.Configuration;
			builder.Services.AddAuthentication().AddCookie(SignInScheme, options => options.Cookie.Name = SignInScheme);
			builder.Services.AddOpenIddict().AddServer(options =>
			{
				options.SetAuthorizationEndpointUris("connect/authorize")
					.SetTokenEndpointUris("connect/token")
					.SetUserInfoEndpointUris("connect/userinfo");
				options.AllowAuthorizationCodeFlow().AllowRefreshTokenFlow();
				options.RegisterScopes(Scopes.Profile, Scopes.Email, Scopes.OfflineAccess);
				options.AddEphemeralEncryptionKey().AddEphemeralSigningKey();
				options.EnableDegradedMode();
				options.UseAspNetCore().DisableTransportSecurityRequirement().EnableAuthorizationEndpointPassthrough();

				// Without a store, the clients of the settings are checked here: the id and redirect
				// address on authorize, the id and secret (client_secret_post or basic) on token.
				options.AddEventHandler<ValidateAuthorizationRequestContext>(handler => handler.UseInlineHandler(context =>
				{
					var client = FindClient(configuration, context.ClientId);
					if (client == null)
						context.Reject(Errors.InvalidClient, "The client_id is not one of the provider's clients.");
					else if (!client.GetSection("RedirectUris").GetChildren().Any(uri => uri.Value == context.RedirectUri))
						context.Reject(Errors.InvalidRequest, "The redirect_uri is not one of the client's.");
					return default;
				}));
				options.AddEventHandler<ValidateTokenRequestContext>(handler => handler.UseInlineHandler(context =>
				{
					var client = FindClient(configuration, context.Request.ClientId);
					if (client == null || client["ClientSecret"] != context.Request.ClientSecret)
						context.Reject(Errors.InvalidClient, "The client_id or client_secret is wrong.");
					return default;
				}));
				options.AddEventHandler<HandleUserInfoRequestContext>(handler => handler.UseInlineHandler(context =>
				{
					var principal = context.AccessTokenPrincipal;
					context.PreferredUsername = principal.GetClaim(Claims.PreferredUsername);
					context.GivenName = principal.GetClaim(Claims.GivenName);
					context.FamilyName = principal.GetClaim(Claims.FamilyName);
					context.Email = principal.GetClaim(Claims.Email);
					context.Claims[Claims.Name] = principal.GetClaim(Claims.Name);
					return default;
				}));
			});

			var app = builder.Build();
			app.UseAuthentication();
			app.MapMethods("/connect/authorize", new[] { HttpMethods.Get, HttpMethods.Post }, Authorize);
			return app;
		}

		/// <summary>
		/// Authorize: a visitor not signed in at the provider gets its sign-in form, which posts the
		/// request back with user name and password; a signed-in one gets the code (OpenIddict sends
		/// the browser back to the client).
		/// </summary>
		private static async Task<IResult> Authorize(HttpContext context, IConfiguration configuration)
		{
			IConfigurationSection user;
			if (context.Request.HasFormContentType && context.Request.Form.ContainsKey("username"))
			{
				user = FindUser(configuration, context.Request.Form["username"].ToString());
				if (user == null || user["Password"] != context.Request.Form["password"].ToString())
					return SignInForm.Render(context, "Unknown user or wrong password.");
				await context.SignInAsync(SignInScheme, new ClaimsPrincipal(new ClaimsIdentity(new[] { new Claim(ClaimTypes.Name, user["UserName"]) }, SignInScheme)));
			}
			else
			{
				var session = await context.AuthenticateAsync(SignInScheme);
				user = session.Succeeded ? FindUser(configuration, session.Principal.Identity.Name) : null;
				if (user == null)
					return SignInForm.Render(context, null);
			}

			var identity = new ClaimsIdentity(TokenValidationParameters.DefaultAuthenticationType, Claims.Name, Claims.Role);
			identity.AddClaim(Claims.Subject, user["Subject"] ?? user["UserName"]);
			identity.AddClaim(Claims.PreferredUsername, user["UserName"]);
			var name = string.Join(" ", new[] { user["GivenName"], user["FamilyName"] }.Where(part => !string.IsNullOrEmpty(part)));
			identity.AddClaim(Claims.Name, name.Length > 0 ? name : user["UserName"]);
			foreach (var (type, key) in new[] { (Claims.GivenName, "GivenName"), (Claims.FamilyName, "FamilyName"), (Claims.Email, "Email") })
				if (!string.IsNullOrEmpty(user[key]))
					identity.AddClaim(type, user[key]);
			identity.SetScopes(context.GetOpenIddictServerRequest().GetScopes());
			identity.SetDestinations(claim => new[] { Destinations.AccessToken, Destinations.IdentityToken });
			return Results.SignIn(new ClaimsPrincipal(identity), null, OpenIddictServerAspNetCoreDefaults.AuthenticationScheme);
		}

		private static IConfigurationSection FindClient(IConfiguration configuration, string clientId) =>
			configuration.GetSection("Clients").GetChildren().FirstOrDefault(client => !string.IsNullOrEmpty(clientId) && client["ClientId"] == clientId);

		private static IConfigurationSection FindUser(IConfiguration configuration, string userName) =>
			configuration.GetSection("Users").GetChildren().FirstOrDefault(user => string.Equals(user["UserName"], userName, StringComparison.OrdinalIgnoreCase));
	}
}
