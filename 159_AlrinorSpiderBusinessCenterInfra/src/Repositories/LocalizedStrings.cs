using Alrinor.Spider.BusinessCenter.Infrastructure.LocalizedStrings;

namespace Alrinor.Spider.BusinessCenter.Infrastructure.Impl.Repositories
{
    /// <summary>
    /// Texts that the device list shows, by key; every language reads the English text, and an
    /// unknown key reads as itself.
    /// </summary>
    internal static class LocalizedStrings
    {
        internal static string GetString(string key, string language)
        {
            return DeviceTexts.English.TryGetValue(key, out var text) ? text : key;
        }
    }
}
