/*
 * Base Razor page that gives views the application settings, the session and the current culture
 * name, each resolved from the current request every time it is read.
 */
using System;
using Alrinor.Spider.BusinessCenter.Frontend.Services;
using Microsoft.AspNetCore.Localization;
using Microsoft.AspNetCore.Mvc.Razor;
using Microsoft.Extensions.DependencyInjection;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public abstract class SbcRazorPage<TModel> : RazorPage<TModel>
    {
        public ISbcApplicationSettings Application =>
            Context.RequestServices.GetRequiredService<ISbcApplicationSettings>();

        /// <summary>
        /// Needs the request culture feature to be present. A culture named "de-DE" yields "de-de".
        /// </summary>
        public string CurrentLanguage => Context.Features
            .Get<IRequestCultureFeature>().RequestCulture
            .Culture.Name.ToLowerInvariant();

        public ISbcSession Session => Context.RequestServices.GetRequiredService<ISbcSession>();
    }
}
