/*
 * Maps a lineworks role to its display string through one lazily created instance that holds the
 * feature coding settings in use.
 */
using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Persistence.Settings;

namespace Alrinor.Sprout.Windows.Components
{
    /// <summary>
    /// Converts <see cref="LineworksRole"/> to the localized culture-dependent string.
    /// </summary>
    public sealed class DisplayLineworksRole
    {
        private static readonly Lazy<DisplayLineworksRole> InstanceField =
            new Lazy<DisplayLineworksRole>(() => new DisplayLineworksRole());
        private readonly ActiveProjectSettingMediator<FeatureCodingSettings> featureCodingSettingsMediator;
        private FeatureCodingSettings featureCodingSettings;

        public static string ToDisplayLineworksRole(LineworksRole rawLineworksRole)
        {
            // The first call creates the instance; the string comes from whichever settings the
            // last refresh chose.
            return InstanceField.Value.featureCodingSettings.GetDisplayLineworksRole(rawLineworksRole);
        }

        private void OnFeatureCodingSettingsRefreshed(object source, ISettingsRefreshedEventArgs<FeatureCodingSettings> args)
        {

            // Null Settings makes the comparison null == false, which is false, so localized
            // defaults are used; only settings known to differ from the defaults switch to the
            // current ones.
            featureCodingSettings = featureCodingSettingsMediator.Settings?.EqualsDefault == false
                ? featureCodingSettingsMediator.CurrentSettings
                : FeatureCodingSettings.LocalizedDefaults;
        }
    }
}
