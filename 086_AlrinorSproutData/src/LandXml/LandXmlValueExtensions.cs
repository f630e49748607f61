namespace Alrinor.Sprout.Data.LandXml
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Math.Units;

    /// <summary>
    /// Value helpers the LandXML/HeXML imports and exports call on file values: unit conversions
    /// (the file's unit to the internal unit and back, through <see cref="UnitExtensions"/>),
    /// checks for unset (NaN) values and string comparisons.
    /// </summary>
    internal static class LandXmlValueExtensions
    {

        /// <summary>A direction in the unit, in radians wrapped into one turn.</summary>
        internal static double ToDirection(this double value, AngularUnit unit) => UnitExtensions.ToAngle(value, unit);

        /// <summary>A value given in one linear unit, in another.</summary>
        internal static double ConvertFromTo(this double value, LinearUnit from, LinearUnit to) => value.ToDistance(from).ToDistanceInUnit(to);

        /// <summary>Unset values are NaN.</summary>
        internal static bool IsNaN(this double value) => double.IsNaN(value);

        internal static bool IsNotNaN(this double value) => !double.IsNaN(value);

        internal static bool IsDefined(this double value) => !double.IsNaN(value);

        internal static bool IsUnknown(this double value) => double.IsNaN(value);

        internal static bool IsEmpty(this double value) => double.IsNaN(value);

        /// <summary>A distance not yet measured or derived (NaN) is approximate and may be replaced by a derived one.</summary>
        internal static bool IsApproximate(this double value) => double.IsNaN(value);

        internal static bool IsValid(this double value) => !double.IsNaN(value) && !double.IsInfinity(value);

        internal static bool IsInfinityOrNaN(this double value) => double.IsNaN(value) || double.IsInfinity(value);

        internal static bool IsNullOrNaNOrInfinity(this double value) => double.IsNaN(value) || double.IsInfinity(value);

        internal static bool IsNaNOrZero(this double value) => double.IsNaN(value) || value == 0.0;

        internal static bool IsZero(this double value) => value == 0.0;

        /// <summary>The unset marks of a value: NaN, <see cref="double.MinValue"/> or zero.</summary>
        internal static bool MinimumUandZero(this double value) => double.IsNaN(value) || value == double.MinValue || value == 0.0;

        /// <summary>The name a feature is written under: its feature id.</summary>
        internal static string ToName(this Alrinor.Sprout.Dom.Features.IFeature feature) => feature?.FeatureId;

        internal static bool IsNullOrWhiteSpace(this string value) => string.IsNullOrWhiteSpace(value);

        internal static bool IsEmptyOrNull(this string value) => string.IsNullOrEmpty(value);

        internal static bool IsEmptyString(this string value) => string.IsNullOrEmpty(value);

        internal static bool NotNullOrEmpty(this string value) => !string.IsNullOrEmpty(value);

        internal static bool EqualsIgnoreCase(this string value, string other) => string.Equals(value, other, StringComparison.OrdinalIgnoreCase);

        internal static bool EqualsOrdinalIgnoreCase(this string value, string other) => string.Equals(value, other, StringComparison.OrdinalIgnoreCase);

        internal static bool EqualsInvariantIgnoreCase(this string value, string other) => string.Equals(value, other, StringComparison.InvariantCultureIgnoreCase);

        internal static bool EqualsByUpper(this string value, string other) => string.Equals(value?.ToUpperInvariant(), other?.ToUpperInvariant(), StringComparison.Ordinal);

        internal static bool IsOneOfIgnoreCase(this string value, params string[] candidates) => candidates.Any(candidate => value.EqualsIgnoreCase(candidate));

        /// <summary>The number in a file text; NaN when the text holds none.</summary>
        internal static double ToDouble(this string value, IFormatProvider provider)
        {
            return double.TryParse(value, NumberStyles.Float, provider, out var result) ? result : double.NaN;
        }

        internal static T ToEnum<T>(this string value)
            where T : struct
        {
            return (T)Enum.Parse(typeof(T), value, true);
        }

        /// <summary>The path relative to <paramref name="basePath"/> (a folder, or a file whose folder is taken), or the path itself on another root.</summary>
        internal static string ToRelativePath(this string path, string basePath)
        {
            if (string.IsNullOrEmpty(path) || string.IsNullOrEmpty(basePath) || !Path.IsPathRooted(path))
            {
                return path;
            }

            var folder = (Directory.Exists(basePath) ? Path.GetFullPath(basePath) : Path.GetDirectoryName(Path.GetFullPath(basePath))).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            var folderUri = new Uri(folder);
            var pathUri = new Uri(Path.GetFullPath(path));
            if (folderUri.Scheme != pathUri.Scheme)
            {
                return path;
            }

            return Uri.UnescapeDataString(folderUri.MakeRelativeUri(pathUri).ToString()).Replace('/', Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// The point of a LandXML point text ("x y" or "x y z", invariant numbers separated by white
        /// space), in the file's numbers as they stand; null for an empty text.
        /// </summary>
        internal static Point3 ParseIt3(this string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return null;
            }

            var tokens = text.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(token => double.Parse(token, NumberStyles.Float, CultureInfo.InvariantCulture))
                .ToArray();
            return tokens.Length > 2 ? new Point3(tokens[0], tokens[1], tokens[2]) : new Point3(tokens[0], tokens[1]);
        }
    }
}
