using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Localization;
using Microsoft.Extensions.DependencyInjection;

namespace Alrinor.Spider.BusinessCenter.Frontend.Services
{
	/// <summary>
	/// The language chosen in the signed-in session; no result when the session has none.
	/// </summary>
	internal class SbcSessionRequestCultureProvider : IRequestCultureProvider
	{
		public Task<ProviderCultureResult> DetermineProviderCultureResult(HttpContext httpContext)
		{
			var language = httpContext.RequestServices.GetService<ISbcSession>()?.CurrentLanguage;
			return Task.FromResult(string.IsNullOrEmpty(language) ? null : new ProviderCultureResult(language));
		}
	}
}
