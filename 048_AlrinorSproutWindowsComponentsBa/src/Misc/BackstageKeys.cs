// Image keys and small text/date helpers that 048's settings pages, services and views name but no part holds.
namespace Alrinor.Sprout.Windows.Components.Backstage
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Sprout.Math;

    /// <summary>Image keys of the backstage's settings pages (Screen.DisplayImageKey).</summary>
    internal static class BackstageImageKeys
    {
        public const string FeatureCodingParameters_32x32 = nameof(FeatureCodingParameters_32x32);
    }

    /// <summary>Image keys of the tools menu.</summary>
    internal static class LitImagesKeys
    {
        public const string ImageTool = nameof(ImageTool);
    }

    /// <summary>Application command keys the backstage invokes (registered by the part that owns the command).</summary>
    internal static class KeyToBeDefined
    {
        /// <summary>Registered by 042 (Components.Wizards).</summary>
        public const string OpenGeoreferencingWizard = nameof(OpenGeoreferencingWizard);
    }

    /// <summary>Image keys of the project info and settings pages.</summary>
    internal static class InfoSettingsSymbols
    {
        public const string StakedPointsSettings = nameof(StakedPointsSettings);
    }

    /// <summary>Image keys of the preferences pages.</summary>
    internal static class ResourceKeys
    {
        public const string WindowLayoutSettings = nameof(WindowLayoutSettings);
    }

    /// <summary>Image keys of the service pages.</summary>
    internal static class AlrinorStockIcons
    {
        public const string ServerRemoveIcon32 = nameof(ServerRemoveIcon32);
    }

    internal static class BackstageTextExtensions
    {
        /// <summary>The date part as the program shows dates everywhere (154's FastConvert).</summary>
        public static string ToDateString(this DateTime value) => FastConvert.ToDateString(value);

        /// <summary>The text with every character that a file name can't hold replaced by the given one.</summary>
        public static string InvalidFilePathCharsReplace(this string text, char replacement)
        {
            var invalid = System.IO.Path.GetInvalidFileNameChars();
            return new string(text.Select(c => invalid.Contains(c) ? replacement : c).ToArray());
        }

        /// <summary>The setting under the key, or the default when the key is not set.</summary>
        public static string GetValueOrDefault(this System.Collections.Specialized.NameValueCollection settings, string key, string defaultValue) => settings[key] ?? defaultValue;

        /// <summary>Whether two entity ids name the same entity (ids compare ordinally).</summary>
        public static bool IsIdentical(this string id, string otherId) => string.Equals(id, otherId, StringComparison.Ordinal);

        /// <summary>Whether the node or view model carries the given entity id (a null one never does).</summary>
        public static bool IsIdentical(this Alrinor.Sprout.Model.Identifyable identifyable, string id) => identifyable != null && identifyable.Id.IsIdentical(id);

    }
}

namespace Alrinor.Sprout.Workspace.Components
{
    /// <summary>
    /// Station label characters of the German chainage (Kilometrierung) choices that the infrastructure
    /// settings page offers besides its plain letters; the key's words stand as the text.
    /// </summary>
    internal static class PointOfInterestAbbreviations
    {
        public const string KileometrierungRefPoint = nameof(KileometrierungRefPoint);

        public const string KileometrierungMasstab = nameof(KileometrierungMasstab);
    }
}
