namespace Alrinor.Sprout.Configuration
{
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Sprout.Branding;

    /// <summary>
    /// The brandings are the settings declared with the kind <see cref="SettingKind.Branding"/>.
    /// </summary>
    internal static class BrandingManagerExtensions
    {
        public static IEnumerable<SettingValuePair> GetAllBrandings(this BrandingManager brandingManager)
        {
            return SettingManager.GetAllSettingDeclarations()
                .OfType<SettingMetadata>()
                .Where(s => s.SettingKind == SettingKind.Branding)
                .Select(s => new SettingValuePair(s, null));
        }
    }
}
