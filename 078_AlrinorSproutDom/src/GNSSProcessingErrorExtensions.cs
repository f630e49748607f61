using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Resources;
using System.Text.RegularExpressions;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Properties;
using Alrinor.Sprout.Math.Units;
using NLog;

namespace Alrinor.Sprout.Dom
{
    /// <summary>
    ///     Extension methods for <see cref="IGNSSProcessingError" />
    /// </summary>
    public static class GNSSProcessingErrorExtensions
    {
        /// <summary>
        ///     The logger instance
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        ///     Mapping from property name to messages related to this property
        /// </summary>
        private static readonly Dictionary<string, HashSet<int>> RelatedMessages = new Dictionary<string, HashSet<int>>
                                 {
                                         {
                                                 nameof(IGNSSProcessingError.Epoch),
                                                 new HashSet<int>
                                                 {
                                                         8199, 8214, 8215, 8216, 8217, 8218, 8219, 8220, 8221,
                                                         8222, 8223, 8224
                                                 }
                                         },
                                         {
                                                 nameof(IGNSSProcessingError.SatelliteId),
                                                 new HashSet<int> {20481}
                                         },
                                         {
                                                 nameof(IGNSSProcessingError.Unknown1),
                                                 new HashSet<int> {8200, 16385, 16389}
                                         },
                                         {
                                                 nameof(IGNSSProcessingError.Unknown3),
                                                 new HashSet<int>
                                                 {
                                                         20482, 20495, 20496, 20497, 20498, 20499, 20500, 20501, 20502,
                                                         20503, 20504
                                                 }
                                         },
                                         {
                                                 nameof(IGNSSProcessingError.Unknown4),
                                                 new HashSet<int> {20506, 20507, 20508, 20509, 20510, 20511, 20512, 20513}
                                         }
                                 };

        /// <summary>
        ///     Set of message-ids which are visible in user interface
        /// </summary>
        private static readonly HashSet<int> PublicMessages = new HashSet<int>
                                                              {
                                                                      0x1001, 0x2007, 0x2008, 0x200B, 0x200F, 0x2010, 0x2011,
                                                                      0x2013, 0x2014, 0x2015, 0x2016, 0x2017, 0x2018, 0x2019,
                                                                      0x201A, 0x201B, 0x201C, 0x201D, 0x201E, 0x2021, 0x3001,
                                                                      0x4001, 0x4005, 0x4006, 0x5001, 0x5002, 0x5005, 0x5008,
                                                                      0x5009, 0x500A, 0x500F, 0x5010, 0x5011, 0x5012, 0x5013,
                                                                      0x5014, 0x5015, 0x5016, 0x5017, 0x5018, 0x501A, 0x501B,
                                                                      0x8005, 0x8006, 0xA019, 0xA01C, 0xA021, 0xA031, 0xA036,
                                                                      0xA039, 0xA03C, 0xA03F, 0xB001, 0xB002, 0xB004, 0xB005,
                                                                      0xB00A
                                                              };

        /// <summary>
        ///     Summarize type of erro model and the corresponding excepected parameter counts
        /// </summary>
        /// <remarks>
        ///     This is a performance optimization. So the format pattern have to be parsed once only. Not for every error message
        /// </remarks>
        private static readonly ConcurrentDictionary<int, int> ExpectedParametersCounts =
                new ConcurrentDictionary<int, int>();

        /// <summary>
        ///     Returns the human readable description of <paramref name="gnssProcessingError" />
        ///     The content depends on resource Culture
        /// </summary>
        /// <param name="gnssProcessingError">Source error object</param>
        /// <returns>Description of error</returns>
        public static string Description(this IGNSSProcessingError gnssProcessingError) =>
                gnssProcessingError.Description(null);

        /// <summary>
        ///     Returns the human readable description of <paramref name="gnssProcessingError" />
        ///     The content depends on resource Culture and requested date format
        /// </summary>
        /// <param name="gnssProcessingError">Source error object</param>
        /// <param name="dateFormat">The optional date format (Null means user setting)</param>
        /// <returns>Description of error</returns>
        public static string Description(this IGNSSProcessingError gnssProcessingError, DateTimeFormat dateFormat) {
            if (gnssProcessingError == null) throw new ArgumentNullException(nameof(gnssProcessingError));

            // The resource key is the low 16 bits of Error, and its decimal ToString form is the
            // resource name. For example, 0x2007 is looked up as "8199".
            var resourceKey = ResourceId(gnssProcessingError);

            var text = string.Empty;
            ResourceManager resourceManager = null;

            try {
                resourceManager = GNSSProcessingErrorResources.ResourceManager;

                // GetString returns null when the key is missing for this culture and its
                // fallbacks. That case skips formatting and ends in the empty string below.
                text =
                        resourceManager.GetString(resourceKey.ToString(), CultureInfo.CurrentUICulture);

                if (text != null) {
                    // The count is parsed from the text once per resource key and then reused for
                    // all later messages with that key. Texts that GetString returns as null are
                    // never parsed or cached.
                    var expectedParametersCount = ExpectedParametersCounts.GetOrAdd(resourceKey,
                                                                                    _ => ExpectedParametersCount(text));

                    // A text without placeholders is returned as it stands and is never passed to
                    // string.Format. Any braces in it are therefore not interpreted.
                    if (expectedParametersCount == 0) {
                        return text;
                    }

                    var parameters = new List<object>(expectedParametersCount);

                    // The arguments have a fixed order: the satellite id, or else the setup point,
                    // then the epoch start, then the epoch end. If both the satellite and the
                    // setup are null, the epoch values move down to {0} and {1}.
                    if (gnssProcessingError.SatelliteId != null) {
                        parameters.Add(gnssProcessingError.SatelliteId.ToString());
                    } else if (gnssProcessingError.Setup != null) {
                        parameters.Add(gnssProcessingError.Setup.PointId());
                    }

                    if (gnssProcessingError.Epoch != null) {
                        // The epoch is converted with DateTimeKind.Local before formatting, so the
                        // shown time is local time. A null dateFormat means the user setting is
                        // used.
                        parameters.Add(DateTimeFormatter.Default.ToString(gnssProcessingError.Epoch.ToDateTime(DateTimeKind.Local),
                                                                          dateFormat));
                        // The end of the window is the epoch plus Validity. For example, 10:00:00
                        // plus 30 s shows as 10:00:30.
                        parameters.Add(DateTimeFormatter.Default.ToString(gnssProcessingError.Epoch.ToDateTime(DateTimeKind.Local)
                                                                          + gnssProcessingError.Validity,
                                                                          dateFormat));
                    }

                    // The list is padded with empty strings up to the highest index, so
                    // string.Format does not throw on a placeholder that has no value. For
                    // example, if 3 are expected and only the satellite was added, {1} and {2}
                    // become empty.
                    if (parameters.Count < expectedParametersCount) {
                        parameters.AddRange(Enumerable.Repeat(string.Empty,
                                                              expectedParametersCount - parameters.Count));
                        Logger.Debug(()
                                             => $@"Not compatible parameters against pattern: Expected {expectedParametersCount}, Found {parameters.Count}");
                    }

                    // A FormatException from a badly formed pattern is caught below, and the
                    // method then returns an empty string.
                    return string.Format(CultureInfo.CurrentUICulture, text,
                                         parameters.ToArray());
                }
            }
            catch (FormatException) {
            }
            catch (MissingManifestResourceException exception) {
                // This handles the case where no resource set can be found at all. The message is
                // logged, and an empty description is returned instead of an exception.
                Logger.Warn(@"No resource string found for resource key:" + resourceKey.ToString(), exception);
            }


            // An empty string is the single result for a missing text, a format error, or a
            // missing resource.
            return string.Empty;
        }

        /// <summary>
        ///     Returns if <paramref name="gnssProcessingError" /> has error severity
        ///     Unexpected messages will be interpreted as information
        /// </summary>
        /// <param name="gnssProcessingError">Source error object</param>
        /// <returns><c>true</c> when <paramref name="gnssProcessingError" /> is error</returns>
        public static bool IsError(this IGNSSProcessingError gnssProcessingError) {
            if (gnssProcessingError == null) throw new ArgumentNullException(nameof(gnssProcessingError));

            // Severity is read from the full Error value, not from the masked resource id. The
            // value 0x8000 itself counts as neither error nor warning.
            return gnssProcessingError.Error > 0x8000;
        }

        /// <summary>
        ///     Returns if <paramref name="gnssProcessingError" /> has info severity
        ///     Unexpected messages will be interpreted as information
        /// </summary>
        /// <param name="gnssProcessingError">Source error object</param>
        /// <returns><c>true</c> when <paramref name="gnssProcessingError" /> is informative</returns>
        public static bool IsInfo(this IGNSSProcessingError gnssProcessingError) {
            if (gnssProcessingError == null) throw new ArgumentNullException(nameof(gnssProcessingError));

            return false;
        }

        /// <summary>
        ///     Returns if <paramref name="gnssProcessingError" /> is a public or non-public (technical) message
        /// </summary>
        /// <param name="gnssProcessingError">Source error object</param>
        /// <returns><c>true</c> when <paramref name="gnssProcessingError" /> is public</returns>
        public static bool IsPublic(this IGNSSProcessingError gnssProcessingError) {
            if (gnssProcessingError == null) throw new ArgumentNullException(nameof(gnssProcessingError));

            // Membership is tested on the masked resource id, so the hex ids in PublicMessages
            // must be 16-bit values.
            return PublicMessages.Contains(gnssProcessingError.ResourceId());
        }

        /// <summary>
        ///     Returns whether <paramref name="gnssProcessingError" /> has semantic relation to property <paramref name="nameOfProperty" />
        /// </summary>
        /// <param name="gnssProcessingError">Source error object</param>
        /// <param name="nameOfProperty">Name of property</param>
        /// <returns><c>true</c> when <paramref name="gnssProcessingError" /> has semantic relation to property <paramref name="nameOfProperty" /></returns>
        public static bool IsRelated(this IGNSSProcessingError gnssProcessingError, string nameOfProperty) {
            if (gnssProcessingError == null) throw new ArgumentNullException(nameof(gnssProcessingError));

            HashSet<int> relatedMessages;
            // The sets in RelatedMessages are written in decimal but compared with the same masked
            // id. For example, 8199 is 0x2007. A property name that is not in the map gives false.
            // A null property name makes the dictionary lookup throw ArgumentNullException.
            return RelatedMessages.TryGetValue(nameOfProperty,
                                               out relatedMessages) && relatedMessages.Contains(gnssProcessingError
                    .ResourceId());
        }

        /// <summary>
        ///     Returns if <paramref name="gnssProcessingError" /> has warning severity
        /// </summary>
        /// <param name="gnssProcessingError">Source error object</param>
        /// <returns><c>true</c> when <paramref name="gnssProcessingError" /> is warning</returns>
        public static bool IsWarning(this IGNSSProcessingError gnssProcessingError) {
            if (gnssProcessingError == null) throw new ArgumentNullException(nameof(gnssProcessingError));

            // Any value below 0x8000 counts as a warning, including zero and negative values.
            return gnssProcessingError.Error < 0x8000;
        }

        /// <summary>
        ///     Returns the resource id of <paramref name="gnssProcessingError" />
        /// </summary>
        /// <param name="gnssProcessingError">source error object</param>
        /// <returns>resource id of error</returns>
        private static int ResourceId(this object gnssProcessingError) {
            if (gnssProcessingError == null) throw new ArgumentNullException(nameof(gnssProcessingError));

            // Only the low 16 bits are kept, so higher bits in Error do not affect the lookup. For
            // example, 0x12007 maps to 0x2007.
            return ((IGNSSProcessingError)gnssProcessingError).Error & 0xFFFF;
        }

        /// <summary>
        ///     Returns the count of expected parameters by parsing the placeholders
        /// </summary>
        /// <param name="formatPattern">Parameterized message format pattern ({0},{1},...)</param>
        /// <returns>Number of expected parameters</returns>
        private static int ExpectedParametersCount(object formatPattern) {
            // The result is the highest placeholder index plus one, not the number of
            // placeholders. "{0} at {2}" gives 3 and "{1} {1}" gives 2. Adding -1 to the set lets
            // Max run on a pattern with no placeholders, which then gives 0. A null or empty
            // pattern also gives 0.
            return string.IsNullOrEmpty((string)formatPattern)
                           ? 0
                           : Regex.Matches((string)formatPattern, @"{(\d+)}")
                                   .OfType<Match>()
                                   .Select(match => int.Parse(match.Groups[1].Value))
                                   .Union(Enumerable.Repeat(-1, 1))
                                   .Max()
                             + 1;
        }
    }
}
