/*
 * Parses a line-based, keyed text format into nested dictionaries and maps its option strings to
 * Sprout domain enums and values. TryGetIdexSection is the entry point: it skips lines until a
 * start key, then sorts each following line by its key kind until the matching end key. Plain
 * elements and settings become trimmed strings, format blocks become IdexFormat tables, and nested
 * sections recurse. Every reader shares one StreamReader, so each nested call consumes its own
 * lines and the outer loop resumes after them. The TryParse helpers turn the stored string values
 * into typed values.
 */
#region namespaces

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;

#endregion

namespace Alrinor.Sprout.Data.Idex.Base
{
    #region class Conversion

    internal abstract class Conversion
    {
        #region fields

        internal const char DefaultSeparator = ',';

        internal const char DefaultTerminator = ';';

        internal const string ConstValue = @"TRUE";

        internal const string FreeValue = @"FALSE";

        /// <summary>
        /// The time format constants are picked by TryParseDateTime for options "1", "2" and "3",
        /// and the trailing ".f" reads tenths of a second.
        /// </summary>
        internal const string IdexTimeFormatDmy = "dd-MM-yyyy/HH:mm:ss.f";

        internal const string IdexTimeFormatMdy = "MM-dd-yyyy/HH:mm:ss.f";

        internal const string IdexTimeFormatYmd = "yyyy-MM-dd/HH:mm:ss.f";

        private static readonly char[] IdexFormatTrimChars;

        private static readonly char[] IdexValueTrimChars;

        #endregion

        #region methods

        #region Internal methods

        /// <summary>
        /// Builds the closing marker for a block, so "DATA" gives "/;DATA"; section and format
        /// readers compare it against whole trimmed lines with ordinal comparison.
        /// </summary>
        internal static string GetEndKey(string key)
        {
            return "/" + ";" + key;
        }

        internal static string GetKey(string input)
        {
            // Regex.Split always returns at least one element, so this is the text before the
            // first '<' or white space (the tab that IdexFileExport writes after each key), or the
            // whole input. For example "NAME<1>" and "NAME\t1" give "NAME".
            var keys = Regex.Split(input, @"[<\s]");
            return keys.Length != 0 ? keys.First() : input;
        }

        /// <summary>
        /// Inverse of ToCodeAttributeType for the three concrete types; None and any other value
        /// map to an empty string.
        /// </summary>
        internal static string ToAttributeDataType(CodeAttributeType codeAttributeType)
        {
            switch (codeAttributeType)
            {
            case CodeAttributeType.Char:
                return @"CHAR";
            case CodeAttributeType.Date:
                return @"DATE";
            case CodeAttributeType.Int:
                return @"INT";
            default:
                return string.Empty;
            }
        }

        /// <summary>
        /// The match is exact and case-sensitive, so null, empty, "true" and " TRUE" all give
        /// false.
        /// </summary>
        internal static bool ToBool(string value)
        {
            if (!string.IsNullOrEmpty(value) && value == @"TRUE")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Only the exact text "TRUE" marks an attribute as Automatic; null and every other value
        /// fall back to Manual.
        /// </summary>
        internal static CodeAttributeKind ToCodeAttributeKind(string mandatoryOption)
        {
            if (!string.IsNullOrEmpty(mandatoryOption) && mandatoryOption == @"TRUE")
            {
                return CodeAttributeKind.Automatic;
            }

            return CodeAttributeKind.Manual;
        }

        /// <summary>
        /// Case-sensitive exact matches; null or any unlisted text maps to None.
        /// </summary>
        internal static CodeAttributeType ToCodeAttributeType(string dataTypeOption)
        {
            if (dataTypeOption == @"INT")
            {
                return CodeAttributeType.Int;
            }

            if (dataTypeOption == @"DATE")
            {
                return CodeAttributeType.Date;
            }

            if (dataTypeOption == @"CHAR")
            {
                return CodeAttributeType.Char;
            }

            return CodeAttributeType.None;
        }

        /// <summary>
        /// Unrecognised or null object types map to CodeKind.None rather than failing.
        /// </summary>
        internal static CodeKind ToCodeKind(string codeObjectType)
        {
            if (codeObjectType == @"STRING")
            {
                return CodeKind.AlphaNumeric;
            }

            if (codeObjectType == "NUMERIC")
            {
                return CodeKind.Numeric;
            }

            if (codeObjectType == @"LIST")
            {
                return CodeKind.List;
            }

            if (codeObjectType == @"INCREMENTAL")
            {
                return CodeKind.Incremental;
            }

            return CodeKind.None;
        }

        /// <summary>
        /// Null yields a default VersionInfo, but any other text goes through System.Version, which
        /// throws on malformed input or a single component such as "1".
        /// </summary>
        internal static VersionInfo ToVersionInfo(string idexVersion)
        {
            var versionInfo = new VersionInfo();
            if (idexVersion != null)
            {
                var version = new Version(idexVersion);
                versionInfo.Major = version.Major;
                versionInfo.Minor = version.Minor;
            }

            return versionInfo;
        }

        /// <summary>
        /// With startIdentificator false, lines are skipped until one equals key exactly; recursive
        /// calls pass true because the start line has already been consumed. Returns false, with
        /// idexData null, for a null reader or a block whose lines are all skipped. Reading stops
        /// at the end key or the end of the stream.
        /// </summary>
        internal static bool TryGetIdexSection(StreamReader streamReader, string key, out Dictionary<string, object> idexData,
                                               bool startIdentificator = false, char seperator = ',',
                                               char terminator = ';')
        {
            idexData = null;
            if (streamReader == null)
            {
                return false;
            }

            string endKey = GetEndKey(key);

            while (!streamReader.EndOfStream)
            {
                // ReadLine cannot return null here because EndOfStream was checked, and trimming
                // lets indented keys and end markers match.
                string line = streamReader.ReadLine().Trim();
                if (!startIdentificator)
                {
                    // The continue keeps the start line itself from being parsed as content.
                    startIdentificator = string.Equals(key, line, StringComparison.Ordinal);
                    continue;
                }

                if (string.Equals(endKey, line, StringComparison.Ordinal))
                {
                    break;
                }

                string subKey = GetKey(input: line);
                if (string.IsNullOrEmpty(subKey))
                {
                    continue;
                }

                IdexKeyKind idexKeyKind = IdexFields.GetKeyKind(subKey);
                // Unknown keys, where GetKeyKind returns the default value, are ignored, and so
                // are operation and data-name lines.
                if (idexKeyKind == default(IdexKeyKind) || idexKeyKind == IdexKeyKind.Operation ||
                    idexKeyKind == IdexKeyKind.DataName)
                {
                    continue;
                }

                // The dictionary is created lazily so that a block with nothing usable reports
                // false.
                if (idexData == null)
                {
                    idexData = new Dictionary<string, object>();
                }

                switch (idexKeyKind)
                {
                case IdexKeyKind.Element:
                    if (TryGetIdexValue(subKey: subKey, line: line, value: out object value))
                    {
                        // Dictionary.Add throws if the same key appears twice in one block.
                        idexData.Add(key: subKey, value: value);
                    }

                    break;

                case IdexKeyKind.Format:
                    if (TryGetIdexFormat(streamReader: streamReader, key: subKey, line: line,
                                         formatValue: out IdexFormat valueFormat, separator: seperator, terminator: terminator))
                    {
                        idexData.Add(key: subKey, value: valueFormat);
                    }

                    break;

                case IdexKeyKind.Section:
                case IdexKeyKind.Subsection:
                    // The nested call reads from the same stream up to and including its own end
                    // key, so the loop continues after it. It always uses ',' and ';' whatever
                    // separator and terminator this call received.
                    if (TryGetIdexSection(streamReader: streamReader, key: subKey, idexData: out var sectionValue, startIdentificator: true,
                                          seperator: ',', terminator: ';'))
                    {
                        idexData.Add(key: subKey, value: sectionValue);
                    }

                    break;

                case IdexKeyKind.Setting:
                    if (TryGetIdexValue(subKey: subKey, line: line, value: out object valueString))
                    {
                        idexData.Add(key: subKey, value: valueString);
                    }

                    break;
                }
            }

            return idexData != null;
        }

        #endregion

        #region TryParse

        /// <summary>
        /// Strips every double-backslash pair before checking for exactly one remaining character,
        /// so the three characters backslash, backslash, ';' yield ';'. Non-strings and other
        /// lengths give false and '\0'.
        /// </summary>
        internal static bool TryParseChar(object idex, out char value)
        {
            var tmp = idex as string;
            tmp = tmp?.Replace(@"\\", string.Empty);

            if (tmp?.Length == 1)
            {
                value = tmp[0];
                return true;
            }

            value = default(char);
            return false;
        }

        /// <summary>
        /// Option "0" reads the text as a Modified Julian Date number using the given styles and
        /// provider and converts it to UTC. Options "1" to "3" parse exactly against the matching
        /// format in the invariant culture. Any other option leaves value at MinValue and so fails.
        /// </summary>
        internal static bool TryParseDateTime(object idex, string defaultTimeFormatOption, NumberStyles mumberStyles,
                                              IFormatProvider formatProvider, out DateTime value)
        {
            var tmp = idex as string;
            value = DateTime.MinValue;

            if (tmp == null)
            {
                return false;
            }

            if (defaultTimeFormatOption == @"0")
            {
                if (!double.TryParse(tmp, mumberStyles, formatProvider, out var mjd))
                {
                    return false;
                }

                value = Alrinor.Sprout.Math.Units.Conversion.ModifiedJulianDateToDateTime(mjd, DateTimeKind.Utc);
            }
            else if (defaultTimeFormatOption == @"1")
            {
                return DateTime.TryParseExact(tmp, IdexTimeFormatDmy, CultureInfo.InvariantCulture, DateTimeStyles.None, out value);
            }
            else if (defaultTimeFormatOption == @"2")
            {
                return DateTime.TryParseExact(tmp, IdexTimeFormatMdy, CultureInfo.InvariantCulture, DateTimeStyles.None, out value);
            }
            else if (defaultTimeFormatOption == @"3")
            {
                return DateTime.TryParseExact(tmp, IdexTimeFormatYmd, CultureInfo.InvariantCulture, DateTimeStyles.None, out value);
            }

            // Reached only for option "0" and for unknown options, where success means the
            // converted date is neither MinValue nor MaxValue.
            return value != DateTime.MaxValue && value != DateTime.MinValue;
        }

        internal static bool TryParseString(object idex, out string value)
        {
            value = idex as string;
            return value != null;
        }

        #endregion

        /// <summary>
        /// The text after the key on the header line supplies the data names. Following non-empty
        /// lines are concatenated with nothing between them until one ends with the terminator;
        /// that combined text, without the terminator, becomes one row. For example, "1,2," then
        /// "3;" gives the row "1,2,3". Succeeds only when the end key is found; reaching the end of
        /// the stream discards the table.
        /// </summary>
        private static bool TryGetIdexFormat(StreamReader streamReader, string key, string line, out IdexFormat formatValue,
                                             char separator = ',', char terminator = ';')
        {
            formatValue = null;
            if (streamReader == null || string.IsNullOrEmpty(key) || string.IsNullOrEmpty(line))
            {
                return false;
            }

            line = line.Trim();
            if (!line.StartsWith(key, StringComparison.Ordinal))
            {
                return false;
            }

            // Replace removes every occurrence of the key in the line, not only the leading one,
            // before the remainder is trimmed into the data-name list.
            line = line.Replace(key, string.Empty).Trim(IdexFormatTrimChars);
            IdexFormat idexFormat = new IdexFormat(separator, DefaultTerminator);
            idexFormat.AddDataNames(line);
            string endKey = GetEndKey(key);
            string value = string.Empty;
            while (!streamReader.EndOfStream)
            {
                line = streamReader.ReadLine().Trim();
                if (string.IsNullOrEmpty(line))
                {
                    continue;
                }

                if (string.Equals(endKey, line, StringComparison.Ordinal))
                {
                    formatValue = idexFormat;
                    return true;
                }

                // The empty-line check above guarantees at least one character for Last.
                char terminatorLast = line.Last();
                if (terminatorLast.Equals(terminator))
                {
                    line = value + line;
                    value = string.Empty;
                    idexFormat.AddRow(line.Remove(line.Length - 1));
                }
                else
                {
                    // A line without the terminator is held in value and glued to the next line,
                    // so one row may span several physical lines.
                    value = value + line;
                }
            }

            return false;
        }

        /// <summary>
        /// Requires the trimmed line to begin with subKey; the value is what remains after removing
        /// the key, trimmed with IdexValueTrimChars, and can be an empty string.
        /// </summary>
        private static bool TryGetIdexValue(string subKey, string line, out object value)
        {
            value = null;

            if (string.IsNullOrEmpty(subKey) || string.IsNullOrEmpty(line))
            {
                return false;
            }

            line = line.Trim();
            if (!line.StartsWith(subKey, StringComparison.Ordinal))
            {
                return false;
            }

            value = line.Replace(subKey, string.Empty).Trim(IdexValueTrimChars);
            return true;
        }

        #endregion
    }

    #endregion
}
