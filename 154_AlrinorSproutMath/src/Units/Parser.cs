/*
 * Turns latitude, longitude and plain angle text into double values by matching it against one of
 * three regular expressions and handing the captured pieces to the Latitude, Longitude and
 * RawAngle types. The static constructor fills hemisphere names and unit abbreviations from
 * Resources into the raw patterns once, before any call. Each entry method picks a regex through
 * TryGetMatch and pulls the hemisphere, degree, minute and second groups with TryGetValue. A Parse
 * helper then converts the numbers with TryParseAngularValue, settles the hemisphere and builds
 * the value. Failure at any step surfaces as NaN, which the TryParse methods turn into false.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Alrinor.Sprout.Math.Properties;

namespace Alrinor.Sprout.Math.Units
{
    internal static class Parser
    {
        private const RegexOptions Options = RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace;

        /// <summary>
        /// Format template where {0} becomes the hemisphere alternation and {1} and {2} the escaped
        /// degree and minute abbreviations. The abbreviations land inside character classes, so
        /// each of their characters on its own is accepted as a separator, not the whole word. The
        /// lazy deg group grows only until the rest can match, so "45 30.5" yields deg "45" and min
        /// "30.5".
        /// </summary>
        private const string RawDegreeMinutePattern = @"
^\s*                    # Ignore any whitespace at the start of the string
(?<hemisphere>{0})?  # Optional hemisphere
(?<deg>.+?)             # Match anything
[D\*\u00B0\u002F\u002D\u00BA{1}\s]           # Degree symbol or whitespace
(?<min>.+?)             # Now look for minutes
[M'\u2032\u2019{2}]?\s*    # Minute symbol [single quote, prime, smart quote, M] + whitespace
(?<hemisphere>{0})?  # Optional hemisphere
\s*$                    # Match the end of the string (ignoring whitespace)";

        /// <summary>
        /// Same layout with a seconds group. The minute separator also accepts a slash or hyphen.
        /// {3}, the escaped seconds abbreviation, sits in an alternation and must appear whole, as
        /// may two single quotes, two primes or two right single quotes. "12 34 56.7" gives deg
        /// "12", min "34" and sec "56.7".
        /// </summary>
        private const string RawDegreeMinuteSecondPattern = @"
^\s*                                # Ignore any whitespace at the start of the string
(?<hemisphere>{0})?              # Optional hemisphere
(?<deg>.+?)                         # Match anything
[D\*\u00B0\u002F\u002D\u00BA{1}\s]           # Degree symbol/whitespace
(?<min>.+?)                         # Now look for minutes
[M'\u2032\u2019\u002F\u002D{2}\s]      # Minute symbol/whitespace
(?<sec>.+?)                         # Look for seconds
([""\u2033\u201D]|\u0027\u0027|\u2032\u2032|\u2019\u2019|{3})?\s*                # Second symbol [double quote (c# escaped), double prime or smart double quote] + whitespace
(?<hemisphere>{0})?              # Optional hemisphere
\s*$                                # Match the end of the string (ignoring whitespace)";

        /// <summary>
        /// Serves both decimal degrees and decimal DMS, and only {0} is filled. The degree symbol
        /// is optional, so "-45.5" alone matches with deg "-45.5".
        /// </summary>
        private const string RawDegreePattern = @"
^\s*                    # Ignore any whitespace at the start of the string
(?<hemisphere>{0})?  # Optional hemisphere
(?<deg>.+?)             # Match anything and we'll try to parse it later
[D\*\u00B0]?\s*         # Degree symbol ([D|*|°] optional) followed by optional whitespace
(?<hemisphere>{0})?  # Optional hemisphere
\s*$                    # Match the end of the string (ignoring whitespace)";

        /// <summary>
        /// Built once in the static constructor from the templates above and shared by all parse
        /// calls; TryGetMatch chooses among the three by DMSKind.
        /// </summary>
        private static readonly Regex DegreeMinuteRegex;
        private static readonly Regex DegreeMinuteSecondRegex;
        private static readonly Regex DegreeRegex;

        /// <summary>
        /// Runs once before first use, so the regexes hold the hemisphere names and abbreviations
        /// that Resources returned at that moment and do not follow later changes.
        /// </summary>
        static Parser()
        {
            // Each name is escaped so regex metacharacters in it match literally, and wrapped in a
            // non-capturing group so the four alternatives stay separate inside the named
            // hemisphere group.
            string hemispherePattern = "(?:" + Regex.Escape(Resources.Hemisphere_North) + ")" +
                                       "|(?:" + Regex.Escape(Resources.Hemisphere_South) + ")" +
                                       "|(?:" + Regex.Escape(Resources.Hemisphere_East) + ")" +
                                       "|(?:" + Regex.Escape(Resources.Hemisphere_West) + ")";

            string degrees = Regex.Escape(Resources.Abbreviation_AngularUnit_Degree);
            string minutes = Regex.Escape(Resources.Abbreviation_AngularUnit_Minutes);
            string seconds = Regex.Escape(Resources.Abbreviation_AngularUnit_Seconds);

            // string.Format reads every brace as a placeholder, so the templates can contain only
            // these numbered slots; the degree-only template takes just the hemisphere slot.
            string degreeMinutePattern = string.Format(CultureInfo.InvariantCulture, RawDegreeMinutePattern, hemispherePattern, degrees, minutes);
            string degreeMinuteSecondPattern = string.Format(CultureInfo.InvariantCulture, RawDegreeMinuteSecondPattern, hemispherePattern, degrees, minutes, seconds);
            string degreePattern = string.Format(CultureInfo.InvariantCulture, RawDegreePattern, hemispherePattern);

            // IgnorePatternWhitespace is what lets the templates carry layout whitespace and #
            // comments, and IgnoreCase lets D, M and the hemisphere names match in either case.
            DegreeMinuteRegex = new Regex(degreeMinutePattern, RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace);
            DegreeMinuteSecondRegex = new Regex(degreeMinuteSecondPattern, RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace);
            DegreeRegex = new Regex(degreePattern, RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace);
        }

        /// <summary>
        /// Returns true only when the text matches the regex for dmsKind and yields a non-NaN
        /// latitude; latitude stays NaN on every failure path, including null or empty input.
        /// </summary>
        internal static bool TryParseLatitude(
            string value,
            DMSKind dmsKind,
            IFormatProvider formatProvider,
            out double latitude)
        {
            latitude = double.NaN;
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }

            Match match;

            // TryGetMatch returns false for a DMSKind it does not handle and leaves match null;
            // the short-circuit keeps match.Success from being read then.
            if (TryGetMatch(value, dmsKind, out match) && match.Success)
            {
                // A missing group comes through as null, and so does a hemisphere written both
                // before and after the number, which leaves the sign to decide.
                latitude = ParseLatitude(dmsKind, formatProvider, TryGetValue(match, "hemisphere"), TryGetValue(match, "deg"), TryGetValue(match, "min"), TryGetValue(match, "sec"));
            }

            // Success is judged only by the result not being NaN; there is no separate flag.
            return !double.IsNaN(latitude);
        }

        /// <summary>
        /// Mirrors TryParseLatitude but finishes through ParseLongitude, so the hemisphere must
        /// resolve to East or West.
        /// </summary>
        internal static bool TryParseLongitude(
            string value,
            DMSKind dmsKind,
            IFormatProvider formatProvider,
            out double longitude)
        {
            longitude = double.NaN;
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }

            Match match;

            if (TryGetMatch(value, dmsKind, out match) && match.Success)
            {
                longitude = ParseLongitude(dmsKind, formatProvider, TryGetValue(match, "hemisphere"), TryGetValue(match, "deg"), TryGetValue(match, "min"), TryGetValue(match, "sec"));
            }

            return !double.IsNaN(longitude);
        }

        internal static bool TryParseRawAngle(string value, DMSKind dmsKind, IFormatProvider formatProvider, out double rawAngle)
        {
            rawAngle = double.NaN;

            if (string.IsNullOrEmpty(value))
            {
                return false;
            }

            Match match;

            if (TryGetMatch(value, dmsKind, out match) && match.Success)
            {
                // Hemisphere text may still be present and matched, but it is not passed on and
                // has no effect on the raw angle.
                rawAngle = ParseRawAngle(dmsKind, formatProvider, TryGetValue(match, "deg"), TryGetValue(match, "min"), TryGetValue(match, "sec"));
            }

            return !double.IsNaN(rawAngle);
        }

        /// <summary>
        /// Settles the hemisphere first from signs and then from any suffix, then picks a Latitude
        /// constructor by which parts were present.
        /// </summary>
        private static double ParseLatitude(DMSKind dmsKind, IFormatProvider provider, string suffix, string degrees, string minutes, string seconds)
        {
            if (!TryParseAngularValue(provider, degrees, minutes, seconds, out double degreeValue, out double minuteValue, out double secondValue))
            {
                return double.NaN;
            }

            // Any negative part means South. Minutes and seconds carry the sign of the degree
            // text, so a zero degree value can still give South.
            Hemisphere hemisphere = (MathUtil.Sign(degreeValue) < 0 ||
                                    (!double.IsNaN(minuteValue) && System.Math.Sign(minuteValue) < 0) ||
                                    (!double.IsNaN(secondValue) && System.Math.Sign(secondValue) < 0))
                                        ? Hemisphere.South
                                        : Hemisphere.North;

            // A recognized suffix replaces the sign-based choice outright, and unrecognized suffix
            // text gives NaN. A suffix naming East or West passes here but is rejected just below,
            // since only North or South fit a latitude.
            if (!string.IsNullOrEmpty(suffix) && !TryParseHemisphere(suffix, out hemisphere))
            {
                return double.NaN;
            }
            else
            {
                if (hemisphere != Hemisphere.North && hemisphere != Hemisphere.South)
                {
                    return double.NaN;
                }
            }

            // The parts present decide the constructor. Degrees, and minutes when seconds exist,
            // are truncated to int, so "45.9 30" keeps 45 degrees and drops the .9.
            if (!double.IsNaN(secondValue))
            {
                return new Latitude((int)degreeValue, (int)minuteValue, secondValue, hemisphere).Value;
            }
            else if (!double.IsNaN(minuteValue))
            {
                return new Latitude((int)degreeValue, minuteValue, hemisphere).Value;
            }

            // With no minutes or seconds, dmsKind picks whether the single number counts as
            // decimal degrees (Degrees) or decimal DMS (DecimalDegreesMinutesSeconds).
            return new Latitude(degreeValue, dmsKind == DMSKind.Degrees ? AngularUnit.DecimalDegrees : AngularUnit.DecimalDMS, hemisphere).Value;
        }

        /// <summary>
        /// Same steps as ParseLatitude, with West for a negative part, East otherwise, and North or
        /// South suffixes rejected.
        /// </summary>
        private static double ParseLongitude(DMSKind dmsKind, IFormatProvider provider, string suffix, string degrees, string minutes, string seconds)
        {
            if (!TryParseAngularValue(provider, degrees, minutes, seconds, out double degreeValue, out double minuteValue, out double secondValue))
            {
                return double.NaN;
            }

            Hemisphere hemisphere = (MathUtil.Sign(degreeValue) < 0 ||
                                    (!double.IsNaN(minuteValue) && System.Math.Sign(minuteValue) < 0) ||
                                    (!double.IsNaN(secondValue) && System.Math.Sign(secondValue) < 0))
                                        ? Hemisphere.West
                                        : Hemisphere.East;

            if (!string.IsNullOrEmpty(suffix) && !TryParseHemisphere(suffix, out hemisphere))
            {
                return double.NaN;
            }
            else
            {
                if (hemisphere != Hemisphere.East && hemisphere != Hemisphere.West)
                {
                    return double.NaN;
                }
            }

            if (!double.IsNaN(secondValue))
            {
                return new Longitude((int)degreeValue, (int)minuteValue, secondValue, hemisphere).Value;
            }
            else if (!double.IsNaN(minuteValue))
            {
                return new Longitude((int)degreeValue, minuteValue, hemisphere).Value;
            }

            return new Longitude(degreeValue, dmsKind == DMSKind.Degrees ? AngularUnit.DecimalDegrees : AngularUnit.DecimalDMS, hemisphere).Value;
        }

        /// <summary>
        /// Like the latitude and longitude paths but with no hemisphere, so any sign stays in the
        /// parsed numbers and goes to RawAngle as is.
        /// </summary>
        private static double ParseRawAngle(DMSKind dmsKind, IFormatProvider provider, string degrees, string minutes, string seconds)
        {
            if (!TryParseAngularValue(provider, degrees, minutes, seconds, out double degreeValue, out double minuteValue, out double secondValue))
            {
                return double.NaN;
            }

            if (!double.IsNaN(secondValue))
            {
                return new RawAngle((int)degreeValue, (int)minuteValue, secondValue).Value;
            }
            else if (!double.IsNaN(minuteValue))
            {
                return new RawAngle((int)degreeValue, minuteValue).Value;
            }

            return new RawAngle(degreeValue, dmsKind == DMSKind.Degrees ? AngularUnit.DecimalDegrees : AngularUnit.DecimalDMS).Value;
        }

        /// <summary>
        /// Degrees and DecimalDegreesMinutesSeconds share the single-number regex; what separates
        /// them is the unit chosen later from dmsKind.
        /// </summary>
        private static bool TryGetMatch(string value, DMSKind dmsKind, out Match match)
        {
            match = null;
            switch (dmsKind)
            {
                case DMSKind.Degrees:
                case DMSKind.DecimalDegreesMinutesSeconds:
                    match = DegreeRegex.Match(value);
                    break;
                case DMSKind.DegreesMinutes:
                    match = DegreeMinuteRegex.Match(value);
                    break;
                case DMSKind.DegreesMinutesSeconds:
                    match = DegreeMinuteSecondRegex.Match(value);
                    break;
                default:
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Returns null for a group that did not take part and for one captured more than once. It
        /// also returns null for a name the regex lacks, such as min or sec with DegreeRegex.
        /// </summary>
        private static string TryGetValue(Match match, string groupName)
        {
            Group g = match.Groups[groupName];
            return g.Success && g.Captures.Count == 1 ? g.Value : null;
        }

        /// <summary>
        /// Degrees are required. Minutes and seconds are parsed only when present and otherwise
        /// stay NaN, which later tells the callers which parts existed.
        /// </summary>
        private static bool TryParseAngularValue(IFormatProvider provider, string degrees, string minutes, string seconds, out double degreeValue, out double minuteValue, out double secondValue)
        {
            minuteValue = double.NaN;
            secondValue = double.NaN;

            // NumberStyles.Float allows surrounding whitespace, a leading sign, a decimal point
            // and an exponent, but no thousands separators; the provider supplies the decimal and
            // sign symbols.
            if (!double.TryParse(degrees, NumberStyles.Float, provider, out degreeValue) ||
                (!string.IsNullOrEmpty(minutes) && !double.TryParse(minutes, NumberStyles.Float, provider, out minuteValue)) ||
                (!string.IsNullOrEmpty(seconds) && !double.TryParse(seconds, NumberStyles.Float, provider, out secondValue)))
            {
                return false;
            }

            // Signs written on minutes or seconds are discarded so only the degree text's sign
            // counts, and Math.Abs leaves NaN as NaN for missing parts.
            minuteValue = System.Math.Abs(minuteValue);
            secondValue = System.Math.Abs(secondValue);

            var negativeSign = NumberFormatInfo.GetInstance(provider).NegativeSign;
            // The text is checked, not the number, so a negative zero still counts. With "-0 30"
            // the minutes become -30, and the sign uses the provider's symbol just as
            // double.TryParse did.
            if (degrees.StartsWith(negativeSign, StringComparison.Ordinal))
            {
                minuteValue = -minuteValue;
                secondValue = -secondValue;
            }

            return true;
        }

        /// <summary>
        /// Upper-cases both sides with the invariant culture because the regex matched
        /// case-insensitively. Names are tried in the order North, East, South, West, and the first
        /// equal one wins. The East default means nothing when false is returned.
        /// </summary>
        private static bool TryParseHemisphere(string value, out Hemisphere hemisphere)
        {
            hemisphere = Hemisphere.East;

            if (string.IsNullOrEmpty(value))
            {
                return false;
            }

            value = value.ToUpperInvariant();
            if (value == Resources.Hemisphere_North.ToUpperInvariant())
            {
                hemisphere = Hemisphere.North;
            }
            else if (value == Resources.Hemisphere_East.ToUpperInvariant())
            {
                hemisphere = Hemisphere.East;
            }
            else if (value == Resources.Hemisphere_South.ToUpperInvariant())
            {
                hemisphere = Hemisphere.South;
            }
            else if (value == Resources.Hemisphere_West.ToUpperInvariant())
            {
                hemisphere = Hemisphere.West;
            }
            else
            {
                return false;
            }
            return true;
        }
    }
}
