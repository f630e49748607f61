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

        /// <summary>Whether two entity ids name the same entity (ids compare ordinally).</summary>
        public static bool IsIdentical(this string id, string otherId) => string.Equals(id, otherId, StringComparison.Ordinal);

    }
}
