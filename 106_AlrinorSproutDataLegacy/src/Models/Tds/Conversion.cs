/*
 * Reads a line-oriented survey data file in which each line starts with a two-character record
 * code followed by that record's fields, and turns it into a list of record objects in file order.
 * Read splits every line with GetKeyword and GetValue, picks the record type's Parse method by
 * code, and passes each result to AddIfNotNull. GetFieldHeaders applies the same two-character
 * split to the comma-separated fields inside a record value, so record parsers can look fields up
 * by code. ToDerivationCode and TryGetIndexedValue convert single field values and report success
 * through their return value.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Globalization;
using System.IO;
using System.Linq;
using NLog;
using Alrinor.Sprout.Extensions;
using System.Xml.Serialization;
using System.Reflection;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    internal abstract partial class Conversion
    {
        /// <summary>
        /// Shared by every static member; Read logs unknown record codes at Info and read failures
        /// at Error through it.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Opens the file outside the try block, so a missing or unopenable file throws from the
        /// StreamReader constructor to the caller instead of being logged. After opening, an
        /// IOException while reading is logged and the records parsed so far are still returned.
        /// </summary>
        public static List<object> Read(string fileName)
        {
            // Records are appended in the order their lines appear, so callers can rely on file
            // order when relating records to each other.
            List<object> result = new List<object>();

            using (StreamReader reader = new StreamReader(fileName))
            {
                // Counts every line already handled, including blank, short and unknown ones, so
                // in the error log it is the zero-based index of the line being read when the
                // failure happened.
                int n = 0;
                try
                {
                    while (!reader.EndOfStream)
                    {
                        string line = reader.ReadLine();
                        // A line shorter than two characters yields an empty keyword and is
                        // skipped. For example "01NM:JOB1," gives keyword "01" and value
                        // "NM:JOB1".
                        string keyword = GetKeyword(line);

                        if (!string.IsNullOrEmpty(keyword))
                        {
                            string value = GetValue(line);
                            // A line carrying only a code, such as "01" or "01 ,", trims to an
                            // empty value and is skipped without logging, even if its code is
                            // unknown.
                            if (!string.IsNullOrEmpty(value))
                            {
                                // Codes are compared as exact, case-sensitive strings, so "gp"
                                // does not match "GP" and falls through to the default branch.
                                // Every parser receives only the value part, never the
                                // two-character code.
                                switch (keyword)
                                {
                                    case "00":
                                        result.AddIfNotNull(NoteRecord.Parse(value));
                                        break;
                                    case "01":
                                        result.AddIfNotNull(JobRecord.Parse(value));
                                        break;
                                    case "03":
                                        result.AddIfNotNull(ModeSetupRecord.Parse(value));
                                        break;
                                    case "04":
                                        result.AddIfNotNull(AdjustedPointRecord.Parse(value));
                                        break;
                                    case "05":
                                        result.AddIfNotNull(Attributes.Parse(value));
                                        break;
                                    case "06":
                                        result.AddIfNotNull(BacksightRecord.Parse(value));
                                        break;
                                    case "07":
                                        result.AddIfNotNull(CutSheetRecord.Parse(value));
                                        break;
                                    case "09":
                                        result.AddIfNotNull(DesignPointLocationRecord.Parse(value));
                                        break;
                                    case "12":
                                        result.AddIfNotNull(DefineLocationRecord.Parse(value));
                                        break;
                                    case "13":
                                        result.AddIfNotNull(DeletedPointRecord.Parse(value));
                                        break;
                                    case "14":
                                        result.AddIfNotNull(FeatureCode.Parse(value));
                                        break;
                                    case "15":
                                        result.AddIfNotNull(LineOfSightRecord.Parse(value));
                                        break;
                                    case "17":
                                        result.AddIfNotNull(MultipleDistancesRecord.Parse(value));
                                        break;
                                    case "18":
                                        result.AddIfNotNull(OccupyPointRecord.Parse(value));
                                        break;
                                    case "19":
                                        result.AddIfNotNull(OffsetDeltaRecord.Parse(value));
                                        break;
                                    case "20":
                                        result.AddIfNotNull(OffCenterShotRecord.Parse(value));
                                        break;
                                    case "23":
                                        {
                                            result.AddIfNotNull(RepeatBacksight.Parse(value));
                                            break;
                                        }
                                    case "24":
                                        {
                                            result.AddIfNotNull(RepeatDirectional.Parse(value));
                                            break;
                                        }
                                    case "25":
                                        result.AddIfNotNull(RemoteElevationRecord.Parse(value));
                                        break;
                                    case "26":
                                        {
                                            result.AddIfNotNull(RepeatForesight.Parse(value));
                                            break;
                                        }
                                    case "28":
                                        result.AddIfNotNull(ResectionRecord.Parse(value));
                                        break;
                                    case "30":
                                        result.AddIfNotNull(DeltasRecord.Parse(value));
                                        break;
                                    case "33":
                                        result.AddIfNotNull(StakeOutRecord.Parse(value));
                                        break;
                                    case "34":
                                        result.AddIfNotNull(SlopeStakingRecord.Parse(value));
                                        break;
                                    case "52":
                                        result.AddIfNotNull(StorePointRecord.Parse(value));
                                        break;
                                    case "55":
                                        result.AddIfNotNull(SlopeStakingReferenceOffsetRecord.Parse(value));
                                        break;
                                    case "57":
                                        result.AddIfNotNull(TraverseRecord.Parse(value));
                                        break;
                                    case "58":
                                        result.AddIfNotNull(SideshotRecord.Parse(value));
                                        break;
                                    case "61":
                                    case "62":
                                    case "65":
                                        // Three codes share one parser, so the keyword is passed
                                        // along as well, letting the parser tell the three record
                                        // kinds apart.
                                        result.AddIfNotNull(ObservationRecord.Parse(value, keyword));
                                        break;
                                    case "73":
                                        result.AddIfNotNull(GpsAntennaHeight.Parse(value));
                                        break;
                                    case "74":
                                        result.AddIfNotNull(GpsBaseLine.Parse(value));
                                        break;
                                    case "75":
                                        result.AddIfNotNull(SetBaseReceiverPosition.Parse(value));
                                        break;
                                    case "77":
                                        result.AddIfNotNull(CogoSettingsRecord.Parse(value));
                                        break;
                                    case "78":
                                        result.AddIfNotNull(CoordinateSystemIdentity.Parse(value));
                                        break;
                                    case "79":
                                        result.AddIfNotNull(CalibrationPoint.Parse(value));
                                        break;
                                    case "80":
                                        result.AddIfNotNull(RmsCovarianceOfGpsBaseLine.Parse(value));
                                        break;
                                    case "83":
                                        result.AddIfNotNull(DatumGridRecord.Parse(value));
                                        break;
                                    case "85":
                                        result.AddIfNotNull(DatumRecord.Parse(value));
                                        break;
                                    case "88":
                                        result.AddIfNotNull(GpsEditPointRecord.Parse(value));
                                        break;
                                    case "95":
                                        result.AddIfNotNull(GeodeticPosition.Parse(value));
                                        break;
                                    case "A0":
                                        {
                                            result.AddIfNotNull(EquipmentRecord.Parse(value));
                                            break;
                                        }
                                    case "E5":
                                        result.AddIfNotNull(EllipsoidRecord.Parse(value));
                                        break;
                                    case "GP":
                                        result.AddIfNotNull(GpsStakeoutRecord.Parse(value));
                                        break;
                                    case "GS":
                                        result.AddIfNotNull(GpsOffsetShotRecord.Parse(value));
                                        break;
                                    case "GV":
                                        result.AddIfNotNull(GpsPointRecord.Parse(value));
                                        break;
                                    case "GW":
                                        result.AddIfNotNull(GpsAdjustedPointRecord.Parse(value));
                                        break;
                                    case "GX":
                                        result.AddIfNotNull(GpsStorePoint.Parse(value));
                                        break;
                                    case "HC":
                                        result.AddIfNotNull(HorizontalCalibration.Parse(value));
                                        break;
                                    case "HE":
                                        result.AddIfNotNull(ExtendedProjectionRecord.Parse(value));
                                        break;
                                    case "HF":
                                        result.AddIfNotNull(ProjectionRecord.Parse(value));
                                        break;
                                    case "HI":
                                        result.AddIfNotNull(LocalCoordinatesOfCalibrationPoint.Parse(value));
                                        break;
                                    case "HP":
                                        {
                                            result.AddIfNotNull(ReceiverSetup.Parse(value));
                                            break;
                                        }
                                    case "HS":
                                        result.AddIfNotNull(LocalSiteSettings.Parse(value));
                                        break;
                                    case "HU":
                                        result.AddIfNotNull(VerticalCalibration.Parse(value));
                                        break;
                                    case "IL":
                                        {
                                            result.AddIfNotNull(AccumulatingAngleRight.Parse(value));
                                            break;
                                        }
                                    case "IN":
                                        result.AddIfNotNull(BenchLevelBacksight.Parse(value));
                                        break;
                                    case "IR":
                                        result.AddIfNotNull(BasePointGeoidModelElevation.Parse(value));
                                        break;
                                    case "IS":
                                        {
                                            result.AddIfNotNull(BenchLevelSideShots.Parse(value));
                                            break;
                                        }
                                    case "IT":
                                        result.AddIfNotNull(BenchLevelTraverse.Parse(value));
                                        break;
                                    case "IU":
                                        {
                                            result.AddIfNotNull(HorizontalControlPoint.Parse(value));
                                            break;
                                        }
                                    case "IV":
                                        result.AddIfNotNull(VerticalEllipsoidHeightSetup.Parse(value));
                                        break;
                                    case "IW":
                                        {
                                            result.AddIfNotNull(VerticalGeoidModelSetup.Parse(value));
                                            break;
                                        }
                                    case "L1":
                                        result.AddIfNotNull(HorizontalMappingPlaneSetup.Parse(value));
                                        break;
                                    case "L3":
                                        {
                                            result.AddIfNotNull(LocalTransformingCoefficientsHorizontal.Parse(value));
                                            break;
                                        }
                                    case "L4":
                                        result.AddIfNotNull(LocalTransformingCoefficientsVertical.Parse(value));
                                        break;
                                    case "VC":
                                        {
                                            result.AddIfNotNull(VerticalControlPoint.Parse(value));
                                            break;
                                        }
                                    // Lines with an unrecognised code are logged in full and left
                                    // out of the result, and reading goes on with the next line.
                                    default:
                                        Logger.Info("No implementation for: {0}", line);
                                        break;
                                }
                            }
                        }
                        // Incremented only after a line has been fully handled, which is why the
                        // logged count excludes the line that failed.
                        n++;
                    }
                }
                catch (IOException ex)
                {
                    // The exception is not rethrown, so a caller cannot tell a truncated read from
                    // a complete one by the return value alone.
                    Logger.Error("Failed to read {0} at line {1}: {2}", fileName, n, ex.Message);
                }
            }

            return result;
        }

        /// <summary>
        /// Trims spaces and commas from both ends of the input, splits it on commas, and maps each
        /// field's first two characters to the trimmed rest of that field. For example
        /// "PN5,NO100.0,PN6" gives PN→"5" and NO→"100.0"; the second PN is ignored because TryAdd
        /// keeps the first value. Fields are not trimmed before the split, so " NO1" gives the key
        /// " N". Fields shorter than two characters are skipped. Null or empty input returns null
        /// rather than an empty dictionary.
        /// </summary>
        internal static Dictionary<string, string> GetFieldHeaders(string input)
        {
            if (string.IsNullOrEmpty(input)) return null;

            var result = new Dictionary<string, string>();

            var fields = input.Trim(' ', ',').Split(',');
            foreach (var value in fields)
            {
                string keyword = GetKeyword(value);
                if (!string.IsNullOrEmpty(keyword)) {
                    result.TryAdd(keyword, GetValue(value));
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the first two characters exactly as written, with no trimming or case change.
        /// Null, empty or one-character input gives an empty string, which callers treat as "no
        /// code".
        /// </summary>
        internal static string GetKeyword(string input)
        {
            if (string.IsNullOrEmpty(input) || input.Length < 2)
            {
                return string.Empty;
            }

            return input.Substring(0, 2);
        }

        /// <summary>
        /// Returns everything after the two-character code with spaces and commas trimmed from both
        /// ends only; commas inside the value are kept for GetFieldHeaders to split. A
        /// two-character input gives Substring(2, 0), which is empty, the same as the shorter-input
        /// cases.
        /// </summary>
        internal static string GetValue(string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return string.Empty;
            }

            if (input.Length < 2)
            {
                return string.Empty;
            }

            return input.Substring(2, input.Length - 2).Trim(' ', ',');
        }

        /// <summary>
        /// Accepts either a number defined in DerivationCode or one of four text codes matched
        /// case-insensitively, so "rv", "Rv" and "RV" all give ModeRover. On failure it returns
        /// false and leaves the output at ModeBase, so callers must check the return value rather
        /// than the output. The input must not be null, because the text branch calls
        /// ToUpperInvariant on it.
        /// </summary>
        internal static bool ToDerivationCode(string derivationCodeValue, out DerivationCode derivationCode)
        {
            string valueUpper;
            int derivationCodeInt;

            derivationCode = DerivationCode.ModeBase;

            // NumberStyles.Any lets surrounding whitespace, a sign and group separators through.
            // Enum.IsDefined stops a well-formed number that names no member from being cast; such
            // a number then reaches the text match, finds no case and returns false.
            if (int.TryParse(derivationCodeValue, NumberStyles.Any, CultureInfo.InvariantCulture, out derivationCodeInt)
                && Enum.IsDefined(typeof(DerivationCode), derivationCodeInt))
            {
                derivationCode = (DerivationCode)derivationCodeInt;
                return true;
            }

            // Reached for any input that is not a defined number, including empty text, which
            // matches no case and returns false.
            valueUpper = derivationCodeValue.ToUpperInvariant();

            switch (valueUpper)
            {
                case "BASE":
                    derivationCode = DerivationCode.ModeBase;
                    return true;

                case "STAT":
                    derivationCode = DerivationCode.ModeStatic;
                    return true;

                case "GB":
                    derivationCode = DerivationCode.ModeGetBase;
                    return true;

                case "RV":
                    derivationCode = DerivationCode.ModeRover;
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Parses text of the form "index:value", such as "3:12.5", which gives index 3 and value
        /// 12.5 and returns true, using the invariant culture so the decimal point is always '.'.
        /// Surrounding whitespace is trimmed first.
        /// </summary>
        internal static bool TryGetIndexedValue(string input, out int index, out double value)
        {
            // These defaults survive only when the method fails before parsing starts. A failed
            // int.TryParse sets index to 0, and a failed double.TryParse sets value to 0, so
            // "3:abc" returns false with index 3 and value 0.
            index = -1;
            value = double.NaN;

            if (string.IsNullOrEmpty(input))
            {
                return false;
            }

            // Exactly one colon is required. "1:2:3" splits into three parts and "12.5" into one,
            // and both are rejected.
            string[] values = input.Trim().Split(':');
            if (values.Length != 2)
            {
                return false;
            }

            if (!int.TryParse(values[0], NumberStyles.Any, CultureInfo.InvariantCulture, out index))
            {
                return false;
            }

            // NumberStyles.Any also accepts group separators, so "2:1,000.5" gives value 1000.5.
            return double.TryParse(values[1], NumberStyles.Any, CultureInfo.InvariantCulture, out value);
        }

    }
}
