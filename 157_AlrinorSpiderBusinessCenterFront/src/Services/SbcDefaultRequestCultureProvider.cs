/*
 * Gives every request the culture named by ISbcApplicationSettings.DefaultLanguage, ignoring
 * anything the request itself carries.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Localization;
using Microsoft.Extensions.DependencyInjection;

namespace Alrinor.Spider.BusinessCenter.Frontend.Services
{
    internal class SbcDefaultRequestCultureProvider : IRequestCultureProvider
    {
        public Task<ProviderCultureResult> DetermineProviderCultureResult(HttpContext httpContext)
        {
            var settings = httpContext.RequestServices.GetRequiredService<ISbcApplicationSettings>();
            // The single-value constructor sets both the formatting culture and the UI culture to
            // this language.
            return Task.FromResult(new ProviderCultureResult(settings.DefaultLanguage));
        }
    }
}
