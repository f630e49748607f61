/*
 * Converts theme values between a key/value dictionary and a list of ThemeValues rows. ToListModel
 * copies every pair as it is. ToDictionaryModel is driven by ThemeKeys.Keys, so its result always
 * holds exactly those keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    internal static class ThemeValueExtensions
    {
        internal static IList<ThemeValues> ToListModel(this IDictionary<string, string> themeValuesDictionary)
        {
            var themeValuesList = new List<ThemeValues>();
            foreach (var kvp in themeValuesDictionary)
            {
                themeValuesList.Add(new ThemeValues { Key = kvp.Key, Value = kvp.Value });
            }
            return themeValuesList;
        }

        internal static IDictionary<string, string> ToDictionaryModel(this ICollection<ThemeValues> themeValues)
        {
            var themeValuesDictionary = new Dictionary<string, string>();

            // Row keys missing from ThemeKeys.Keys are dropped; a known key with no row gets an
            // empty string.
            foreach (var key in ThemeKeys.Keys)
            {
                // Keys are compared case-sensitively, and if keys repeat, the first matching row
                // wins.
                var themeValue = themeValues.FirstOrDefault(s => s.Key.Equals(key));
                var value = themeValue != null ? themeValue.Value : string.Empty;
                themeValuesDictionary.Add(key, value);
            }

            return themeValuesDictionary;
        }
    }
}
