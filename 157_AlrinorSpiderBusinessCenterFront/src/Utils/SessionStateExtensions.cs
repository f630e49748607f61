/*
 * Builds a language picker map from the installed languages in the application settings, keyed by
 * lowercased culture code with the culture's native name as value. Codes that fail are logged and
 * skipped, so one bad entry does not break the whole list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Frontend.Services;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;

namespace Alrinor.Spider.BusinessCenter.Frontend.Utils
{
    public static class SessionStateExtensions
    {
        private static readonly NLog.Logger Log = NLog.LogManager.GetCurrentClassLogger();

        public static Dictionary<string, string> GetLanguageDictionary(this HttpContext context)
        {
            var languageDictionary = new Dictionary<string, string>();
            // The not_translated entry is excluded from the installed languages.
            var frontendLanguages = context.RequestServices.GetRequiredService<ISbcApplicationSettings>().InstalledLanguages.Where(l => l != "not_translated");

            foreach (var currentLanguage in frontendLanguages)
            {
                try
                {
                    // Example: "de-DE" becomes key "de-de" with value "Deutsch (Deutschland)". An
                    // unknown culture name, or a second code that lowercases to an existing key,
                    // throws and is caught below.
                    languageDictionary.Add(currentLanguage.ToLowerInvariant(), new CultureInfo(currentLanguage).NativeName);
                }
                catch (Exception ex)
                {
                    Log.Error(ex, "Failed to handle language code " + currentLanguage);
                }
            }
            return languageDictionary;
        }
    }
}
