/*
 * Wraps the response cookie collection for the rest of the pipeline so that each appended cookie,
 * and each cookie deleted with explicit options, gets a Secure flag that matches whether the
 * request came over HTTPS. Only components running after this middleware see the wrapper, so it
 * has to be registered before anything that writes cookies. The wrapper forwards to the cookie
 * feature that was present before, or to a newly created one.
 */
namespace Alrinor.Spider.BusinessCenter.Frontend.Middlewares
{
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Http.Features;

    internal class SecureCookiesMiddleware
    {
        private readonly RequestDelegate _next;

        public SecureCookiesMiddleware(RequestDelegate next)
        {
            this._next = next ?? throw new ArgumentNullException(nameof(next));
        }

        public async Task InvokeAsync(HttpContext context)
        {
            // A fresh ResponseCookiesFeature is created when none is registered, so the wrapper
            // always has a target.
            IResponseCookiesFeature existingFeature =
                context.Features.Get<IResponseCookiesFeature>() ??
                new ResponseCookiesFeature(context.Features);

            ResponseCookiesAsSecureWrapper wrapper =
                new(context, existingFeature);

            // Replacing the feature is what makes later code that writes response cookies go
            // through the wrapper.
            context.Features.Set<IResponseCookiesFeature>(new CookiesWrapperFeature(wrapper));

            await this._next.Invoke(context);
        }

        private class ResponseCookiesAsSecureWrapper : IResponseCookies
        {
            private readonly HttpContext _context;
            private readonly IResponseCookiesFeature _feature;

            public ResponseCookiesAsSecureWrapper(HttpContext context, IResponseCookiesFeature feature)
            {
                this._context = context;
                this._feature = feature;
            }

            public void Append(string key, string value)
            {
                // A new options object starts from default values, then gets the Secure rule
                // below.
                this.Append(key, value, new CookieOptions());
            }

            public void Append(string key, string value, CookieOptions options)
            {
                // This overrides whatever Secure value the caller set and changes the caller's own
                // options object.
                options.Secure = this._context.Request.IsHttps;
                // SameSite=None (the sign-on's correlation and nonce cookies) is refused by browsers
                // without Secure, so over plain http such a cookie goes without the attribute, as
                // ASP.NET Core 2.2 wrote SameSiteMode.None.
                if (!options.Secure && options.SameSite == SameSiteMode.None) options.SameSite = SameSiteMode.Unspecified;
                this._feature.Cookies.Append(key, value, options);
            }

            public void Delete(string key)
            {
                // Without options the delete is passed through unchanged, so no Secure or SameSite
                // adjustment applies.
                this._feature.Cookies.Delete(key);
            }

            public void Delete(string key, CookieOptions options)
            {
                // Same rule as Append, so a delete with options matches how the cookie was set.
                options.Secure = this._context.Request.IsHttps;
                if (!options.Secure && options.SameSite == SameSiteMode.None) options.SameSite = SameSiteMode.Unspecified;
                this._feature.Cookies.Delete(key, options);
            }
        }

        private class CookiesWrapperFeature : IResponseCookiesFeature
        {
            public CookiesWrapperFeature(ResponseCookiesAsSecureWrapper responseCookies)
            {
                this.Cookies = responseCookies;
            }

            public IResponseCookies Cookies { get; }
        }
    }
}
