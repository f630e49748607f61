/*
 * Reads a line-based record file into a list of IDcRecord objects and writes such a list back out
 * one line per record, and it holds the two-way mappings between the text codes in
 * ConversionConstants and the enums used for coded fields. Read takes the first two characters of
 * each line as its keyword and hands the raw line, with its zero-based position in the file, to
 * the Parse method of the matching record type. Many keywords are recognized but dropped without a
 * record, and unknown keywords are logged and skipped. Write emits each record's ToString output
 * in list order. Every method is static and the only shared state is the static logger, so no call
 * order is required.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums;
using Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Records;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility;
using NLog;

namespace Alrinor.Sprout.Data.Legacy.Models.TrimbleDC
{
    /// <summary>
    ///     Library functions being used for reading and writing the dc and rwk files.
    /// </summary>
    internal abstract class Conversion : Base.Conversion
    {
        /// <summary>
        ///     Empty 16 values used for output of dc records.
        /// </summary>
        internal const string Empty16 = "                ";

        /// <summary>
        ///     Empty values used for output of dc records.
        /// </summary>
        internal const string Empty4 = "    ";

        /// <summary>
        /// Shared by Read for the debug message on unknown keywords and the error message on a read
        /// failure.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Builds the record list in file order; a line yields a record only when its keyword has a
        /// Parse branch below, so the result may hold fewer entries than the file has lines, and an
        /// empty file gives an empty list.
        /// </summary>
        public static List<IDcRecord> Read(string fileName)
        {
            // Created before the reader so that a read failure part-way still returns whatever was
            // parsed up to that point.
            var dcRecords = new List<IDcRecord>();
            // The reader is opened outside the try block, so a failure to open the file propagates
            // to the caller instead of being logged below; the using block closes the file on
            // every exit path.
            using (var streamReader = new StreamReader(fileName))
            {
                // Zero-based position of the current line in the file, counted over every line
                // including blank, short, ignored and unknown ones, so for the third line of a
                // file each parser receives 2 no matter how many records came before it.
                var recordIndex = 0;
                try
                {
                    // EndOfStream is checked before each read, so the loop ends cleanly after the
                    // last line even when the file has no trailing newline.
                    while (!streamReader.EndOfStream)
                    {
                        var dcRecord = streamReader.ReadLine();
                        // GetKeyword returns the first two characters, or an empty string for a
                        // null line or one shorter than two characters; such a line is skipped
                        // below but still advances recordIndex.
                        var keyword = GetKeyword(dcRecord);
                        if (!string.IsNullOrEmpty(keyword))
                        {
                            // Case labels must be distinct constants, so a new record type whose
                            // Keyword equals an existing one will not compile here; matching is
                            // exact and case-sensitive.
                            switch (keyword)
                            {
                                case HeaderRecord.Keyword:
                                    // Handled keywords pass the whole raw line and its index to
                                    // that type's Parse, and the result goes through AddIfNotNull,
                                    // so record order in the list follows line order in the file.
                                    dcRecords.AddIfNotNull(HeaderRecord.Parse(dcRecord, recordIndex));
                                    break;

                                case VersionRecord.Keyword:
                                    // Keywords with an empty case are recognized and dropped: no
                                    // record is created and nothing is logged, unlike the default
                                    // branch.
                                    break;

                                case FixedRecord.Keyword:
                                    break;

                                case DistanceAndAngleRecord.Keyword:
                                    break;

                                case ManualRecord.Keyword:
                                    break;

                                case SignalsRecord.Keyword:
                                    break;

                                case AngleRecord.Keyword:
                                    break;

                                case DistanceRecord.Keyword:
                                    break;

                                case LevelRecord.Keyword:
                                    break;

                                case GpsPointRecord.Keyword:
                                    break;

                                case DistanceAndAngleSet2Record.Keyword:
                                    break;

                                case PositionRecord.Keyword:
                                    break;

                                case ControlRecord.Keyword:
                                    break;

                                case CentredRecord.Keyword:
                                    break;

                                case OffsetRecord.Keyword:
                                    break;

                                case ObservedRecord.Keyword:
                                    break;

                                case NorthSouthRecord.Keyword:
                                    break;

                                case EastWestRecord.Keyword:
                                    break;

                                case DirectionSetRecord.Keyword:
                                    break;

                                case StationObsoleteRecord.Keyword:
                                    // Of the keywords whose type names end in Obsolete, only this
                                    // one is parsed; the map grid, coordinate system and back
                                    // sight ones are dropped.
                                    dcRecords.AddIfNotNull(StationObsoleteRecord.Parse(dcRecord, recordIndex));
                                    break;

                                case TemperatureAndPressureRecord.Keyword:
                                    break;

                                case BackSightObsoleteRecord.Keyword:
                                    break;

                                case LevelCheckRecord.Keyword:
                                    break;

                                case LevelOffsetRecord.Keyword:
                                    break;

                                case PositionQualityRecord.Keyword:
                                    break;

                                case CoordinateSystemObsoleteRecord.Keyword:
                                    break;

                                case LsmRecord.Keyword:
                                    break;

                                case JobRecord.Keyword:
                                    dcRecords.AddIfNotNull(JobRecord.Parse(dcRecord, recordIndex));
                                    break;

                                case NoteRecord.Keyword:
                                    dcRecords.AddIfNotNull(NoteRecord.Parse(dcRecord, recordIndex));
                                    break;

                                case DatumRecord.Keyword:
                                    dcRecords.AddIfNotNull(DatumRecord.Parse(dcRecord, recordIndex));
                                    break;

                                case MapGridObsoleteRecord.Keyword:
                                    break;

                                case GpsProcessingRecord.Keyword:
                                    break;

                                case GpsSatellitesRecord.Keyword:
                                    break;

                                case GpsPointSetRecord.Keyword:
                                    break;

                                case ChainStartMarkerRecord.Keyword:
                                    break;

                                case ChainEndMarkerRecord.Keyword:
                                    break;

                                case ChainDistanceRecord.Keyword:
                                    break;

                                case ChainOffsetRecord.Keyword:
                                    break;

                                case ChainFreeRecord.Keyword:
                                    break;

                                case LevelGonAccuracyRecord.Keyword:
                                    break;

                                case WeatherRecord.Keyword:
                                    break;

                                // From here on most keywords are parsed; only the document change
                                // and stereographic double keywords in this stretch are dropped.
                                case HorizontalAdjustRecord.Keyword:
                                    dcRecords.AddIfNotNull(HorizontalAdjustRecord.Parse(dcRecord, recordIndex));
                                    break;

                                case VerticalAdjustRecord.Keyword:
                                    dcRecords.AddIfNotNull(VerticalAdjustRecord.Parse(dcRecord, recordIndex));
                                    break;

                                case DocumentChangeRecord.Keyword:
                                    break;

                                case StereographicDoubleRecord.Keyword:
                                    break;

                                case GpsAntennaHeightRecord.Keyword:
                                    dcRecords.AddIfNotNull(GpsAntennaHeightRecord.Parse(dcRecord, recordIndex));
                                    break;

                                case ProjectionRecord.Keyword:
                                    dcRecords.AddIfNotNull(ProjectionRecord.Parse(dcRecord, recordIndex));
                                    break;

                                case GpsCalibrationPointRecord.Keyword:
                                    dcRecords.AddIfNotNull(GpsCalibrationPointRecord.Parse(dcRecord, recordIndex));
                                    break;

                                case ExtendedProjectionRecord.Keyword:
                                    dcRecords.AddIfNotNull(ExtendedProjectionRecord.Parse(dcRecord, recordIndex));
                                    break;

                                case LocalEllipsoidRecord.Keyword:
                                    dcRecords.AddIfNotNull(LocalEllipsoidRecord.Parse(dcRecord, recordIndex));
                                    break;

                                case GpsPositionRecord.Keyword:
                                    dcRecords.AddIfNotNull(GpsPositionRecord.Parse(dcRecord, recordIndex));
                                    break;

                                case LocalPositionRecord.Keyword:
                                    dcRecords.AddIfNotNull(LocalPositionRecord.Parse(dcRecord, recordIndex));
                                    break;

                                case ProjectionShiftGridFileRecord.Keyword:
                                    dcRecords.AddIfNotNull(ProjectionShiftGridFileRecord.Parse(dcRecord, recordIndex));
                                    break;

                                case GridPositionRecord.Keyword:
                                    dcRecords.AddIfNotNull(GridPositionRecord.Parse(dcRecord, recordIndex));
                                    break;

                                case CoordinateSystemRecord.Keyword:
                                    dcRecords.AddIfNotNull(CoordinateSystemRecord.Parse(dcRecord, recordIndex));
                                    break;

                                case DatumGridFileRecord.Keyword:
                                    dcRecords.AddIfNotNull(DatumGridFileRecord.Parse(dcRecord, recordIndex));
                                    break;

                                case LocalSiteSettingsRecord.Keyword:
                                    dcRecords.AddIfNotNull(LocalSiteSettingsRecord.Parse(dcRecord, recordIndex));
                                    break;

                                default:
                                    // Lines whose keyword matches no record type end up here and
                                    // are skipped at debug level, so an unknown keyword never
                                    // stops the read.
                                    Logger.Debug("Ignored record", dcRecord);
                                    break;
                            }
                        }
                        // Runs after every line, whether it was parsed, dropped, unknown or too
                        // short, keeping recordIndex equal to the line's file position.
                        recordIndex++;
                    }
                }
                catch (IOException ex)
                {
                    // Only IOException is caught; the log entry carries the file name and the
                    // index of the line being processed, and reading stops while the records
                    // gathered so far are still returned. Exceptions of any other type, including
                    // those thrown by a Parse method, leave Read.
                    Logger.Error("{0} ({1}) {2}", fileName, recordIndex, ex.Message);
                }
            }
            // Returned even after a logged read error, so callers cannot tell a partial list from
            // a complete one by the return value alone.
            return dcRecords;
        }

        // ReSharper disable UnusedMember.Local
        public static void Write(IList<IDcRecord> records, string fileName)
        {
            // A null or empty file name makes Write return without creating a file or touching the
            // records.
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }
            // The false argument overwrites an existing file instead of appending, so the file
            // afterwards holds only the lines written in this call.
            using (var streamWriter = new StreamWriter(fileName, false))
            {
                foreach (var record in records)
                {
                    // Each record's ToString output is taken as its full line, and records are
                    // written in list order; an empty list leaves an empty file.
                    streamWriter.WriteLine(record.ToString());
                }
            }
        }
        // ReSharper restore UnusedMember.Local

        internal static string GetKeyword(string input) => string.IsNullOrEmpty(input) || input.Length < 2 ? string.Empty : input.Substring(0, 2);

        /// <summary>
        /// Exact, case-sensitive match of the code against the ConversionConstants values; a null
        /// string also falls to the default, since switching on a null string selects no case.
        /// ToString(Classification) is the inverse mapping.
        /// </summary>
        internal static Classification ToClassification(string classificationValue)
        {
            switch (classificationValue)
            {
                case ConversionConstants.Normal:
                    return Classification.Normal;

                case ConversionConstants.Control:
                    return Classification.Control;

                case ConversionConstants.Stakeout:
                    return Classification.Stakeout;

                case ConversionConstants.Check:
                    return Classification.Check;

                case ConversionConstants.BackSight:
                    return Classification.BackSight;

                case ConversionConstants.DeletedNormal:
                    return Classification.DeletedNormal;

                case ConversionConstants.DeletedControl:
                    return Classification.DeletedControl;

                case ConversionConstants.DeletedStakeout:
                    return Classification.DeletedStakeout;

                case ConversionConstants.DeletedCheck:
                    return Classification.DeletedCheck;

                case ConversionConstants.DeletedBackSight:
                    return Classification.DeletedBackSight;

                case ConversionConstants.Construction:
                    return Classification.Construction;

                case ConversionConstants.Adjusted:
                    return Classification.Adjusted;

                case ConversionConstants.Averaged:
                    return Classification.Averaged;

                case ConversionConstants.DeletedConstruction:
                    return Classification.DeletedConstruction;

                case ConversionConstants.DeletedAdjusted:
                    return Classification.DeletedAdjusted;

                case ConversionConstants.DeletedAveraged:
                    return Classification.DeletedAveraged;

                default:
                    // Any unmatched code, including one with padding spaces, becomes Undefined.
                    // Writing that value back produces the Normal code, so an unknown code read
                    // and written again comes out as Normal.
                    return Classification.Undefined;
            }
        }

        /// <summary>
        /// Same lookup pattern as ToClassification, keyed on the GPS method codes;
        /// ToString(GpsMethod) maps the values back.
        /// </summary>
        internal static GpsMethod ToGpsMethod(string gpsMethodValue)
        {
            switch (gpsMethodValue)
            {
                case ConversionConstants.UserInput:
                    return GpsMethod.UserInput;

                case ConversionConstants.Autonomous:
                    return GpsMethod.Autonomous;

                case ConversionConstants.RTKFloat:
                    return GpsMethod.RTKFloat;

                case ConversionConstants.RTKFixed:
                    return GpsMethod.RTKFixed;

                case ConversionConstants.CopiedPoint:
                    return GpsMethod.CopiedPoint;

                case ConversionConstants.RTCMCode:
                    return GpsMethod.RTCMCode;

                case ConversionConstants.WAAS:
                    return GpsMethod.WAAS;

                case ConversionConstants.Inertial:
                    return GpsMethod.Inertial;

                case ConversionConstants.WideAreaFloat:
                    return GpsMethod.WideAreaFloat;

                case ConversionConstants.WideAreaFixed:
                    return GpsMethod.WideAreaFixed;

                default:
                    // Unknown codes become Undefined, which ToString(GpsMethod) writes back as the
                    // UserInput code.
                    return GpsMethod.Undefined;
            }
        }

        /// <summary>
        /// Maps projection type codes to ProjectionType by exact string match;
        /// ToString(ProjectionType) is the inverse.
        /// </summary>
        internal static ProjectionType ToProjectionType(string projectionTypeValue)
        {
            switch (projectionTypeValue)
            {
                // None is a real code with its own enum value, distinct from Undefined, which only
                // the default branch returns.
                case ConversionConstants.None:
                    return ProjectionType.None;

                case ConversionConstants.Plane:
                    return ProjectionType.Plane;

                case ConversionConstants.TransverseMercator:
                    return ProjectionType.TransverseMercator;

                case ConversionConstants.Mercator:
                    return ProjectionType.Mercator;

                case ConversionConstants.LambertConformalConic1Parallel:
                    return ProjectionType.LambertConformalConic1Parallel;

                case ConversionConstants.LambertConformalConic2Parallel:
                    return ProjectionType.LambertConformalConic2Parallel;

                case ConversionConstants.NewZealandMapGrid:
                    return ProjectionType.NewZealandMapGrid;

                case ConversionConstants.RectifiedSkewOrthomorphic:
                    return ProjectionType.RectifiedSkewOrthomorphic;

                case ConversionConstants.CassiniSoldner:
                    return ProjectionType.CassiniSoldner;

                case ConversionConstants.ObliqueStereographic:
                    return ProjectionType.ObliqueStereographic;

                case ConversionConstants.RDStereographic:
                    return ProjectionType.RDStereographic;

                case ConversionConstants.UPSNorth:
                    return ProjectionType.UPSNorth;

                case ConversionConstants.UPSSouth:
                    return ProjectionType.UPSSouth;

                case ConversionConstants.ScaleOnly:
                    return ProjectionType.ScaleOnly;

                case ConversionConstants.ObliqueMercatorAngle:
                    return ProjectionType.ObliqueMercatorAngle;

                case ConversionConstants.ObliqueConformalCylindrical:
                    return ProjectionType.ObliqueConformalCylindrical;

                case ConversionConstants.PolarStereographic:
                    return ProjectionType.PolarStereographic;

                case ConversionConstants.AlbersEqualAreaConic:
                    return ProjectionType.AlbersEqualAreaConic;

                case ConversionConstants.Krovak:
                    return ProjectionType.Krovak;

                case ConversionConstants.UnitedKingdomNationalGrid:
                    return ProjectionType.UnitedKingdomNationalGrid;

                case ConversionConstants.Denmark:
                    return ProjectionType.Denmark;

                case ConversionConstants.Hungarian:
                    return ProjectionType.Hungarian;

                case ConversionConstants.StereographicDouble:
                    return ProjectionType.StereographicDouble;

                case ConversionConstants.ProjectionGrid:
                    return ProjectionType.ProjectionGrid;

                default:
                    // Undefined written back through ToString(ProjectionType) becomes the None
                    // code, so None and an unknown code give the same output.
                    return ProjectionType.Undefined;
            }
        }

        /// <summary>
        /// Maps stake method codes to StakeMethod by exact string match; ToString(StakeMethod) is
        /// the inverse.
        /// </summary>
        internal static StakeMethod ToStakeMethod(string stakeMethodValue)
        {
            switch (stakeMethodValue)
            {
                case ConversionConstants.ToThePoint:
                    return StakeMethod.ToThePoint;

                case ConversionConstants.FromAPoint:
                    return StakeMethod.FromAPoint;

                case ConversionConstants.FromStartPosition:
                    return StakeMethod.FromStartPosition;

                case ConversionConstants.FromLastPointStaked:
                    return StakeMethod.FromLastPointStaked;

                case ConversionConstants.ToTheLine:
                    return StakeMethod.ToTheLine;

                case ConversionConstants.ToTheArc:
                    return StakeMethod.ToTheArc;

                case ConversionConstants.PointsOffsetFromLine:
                    return StakeMethod.PointsOffsetFromLine;

                case ConversionConstants.PointsOffsetFromArc:
                    return StakeMethod.PointsOffsetFromArc;

                case ConversionConstants.OffsetLine:
                    return StakeMethod.OffsetLine;

                case ConversionConstants.OffsetArc:
                    return StakeMethod.OffsetArc;

                case ConversionConstants.PointsOnLine:
                    return StakeMethod.PointsOnLine;

                case ConversionConstants.PointsOnArc:
                    return StakeMethod.PointsOnArc;

                case ConversionConstants.IntersectPointOfArc:
                    return StakeMethod.IntersectPointOfArc;

                case ConversionConstants.CentrePointOfArc:
                    return StakeMethod.CentrePointOfArc;

                case ConversionConstants.SlopeFromLine:
                    return StakeMethod.SlopeFromLine;

                case ConversionConstants.SlopeFromArc:
                    return StakeMethod.SlopeFromArc;

                case ConversionConstants.PointOnRoad:
                    return StakeMethod.PointOnRoad;

                case ConversionConstants.ToTheDTM:
                    return StakeMethod.ToTheDTM;

                default:
                    // Unknown codes become Undefined, which ToString(StakeMethod) writes back as
                    // the ToThePoint code.
                    return StakeMethod.Undefined;
            }
        }

        /// <summary>
        /// Maps station class codes to StationClass by exact string match; ToString(StationClass)
        /// is the inverse.
        /// </summary>
        internal static StationClass ToStationClass(string stationClassValue)
        {
            switch (stationClassValue)
            {
                case ConversionConstants.Arbitrary:
                    return StationClass.Arbitrary;

                case ConversionConstants.StraightToSpiral:
                    return StationClass.StraightToSpiral;

                case ConversionConstants.SpiralToArc:
                    return StationClass.SpiralToArc;

                case ConversionConstants.ArcToSpiral:
                    return StationClass.ArcToSpiral;

                case ConversionConstants.SpiralToStraight:
                    return StationClass.SpiralToStraight;

                case ConversionConstants.SpiralToSpiral:
                    return StationClass.SpiralToSpiral;

                case ConversionConstants.StraightToArc:
                    return StationClass.StraightToArc;

                case ConversionConstants.ArcToStraight:
                    return StationClass.ArcToStraight;

                case ConversionConstants.Intersection:
                    return StationClass.Intersection;

                case ConversionConstants.CrossSection:
                    return StationClass.CrossSection;

                case ConversionConstants.VertCurveStart:
                    return StationClass.VertCurveStart;

                case ConversionConstants.VertCurveEnd:
                    return StationClass.VertCurveEnd;

                case ConversionConstants.VertPointIntersection:
                    return StationClass.VertPointIntersection;

                case ConversionConstants.StartOfRoad:
                    return StationClass.StartOfRoad;

                case ConversionConstants.EndOfRoad:
                    return StationClass.EndOfRoad;

                default:
                    // Unknown codes become Undefined, which ToString(StationClass) writes back as
                    // the Arbitrary code.
                    return StationClass.Undefined;
            }
        }

        /// <summary>
        /// Formats a number into a field exactly maxLength characters wide: NaN becomes maxLength
        /// spaces, so NaN with width 4 gives the same text as Empty4. Otherwise the FastConvert
        /// text is cut to its first maxLength characters, which requires that text to be at least
        /// maxLength long, since Substring throws ArgumentOutOfRangeException when it is shorter.
        /// </summary>
        internal static string ToString(double value, int maxLength) => double.IsNaN(value) ? new string(' ', maxLength) : FastConvert.ToString(value, 0, maxLength, MathNumberFormat.Invariant).Substring(0, maxLength);

        /// <summary>
        /// Inverse of ToClassification; each named value returns the constant that ToClassification
        /// maps to it, so such values survive a write and read unchanged.
        /// </summary>
        internal static string ToString(Classification classification)
        {
            switch (classification)
            {
                case Classification.Normal:
                    return ConversionConstants.Normal;

                case Classification.Control:
                    return ConversionConstants.Control;

                case Classification.Stakeout:
                    return ConversionConstants.Stakeout;

                case Classification.Check:
                    return ConversionConstants.Check;

                case Classification.BackSight:
                    return ConversionConstants.BackSight;

                case Classification.DeletedNormal:
                    return ConversionConstants.DeletedNormal;

                case Classification.DeletedControl:
                    return ConversionConstants.DeletedControl;

                case Classification.DeletedStakeout:
                    return ConversionConstants.DeletedStakeout;

                case Classification.DeletedCheck:
                    return ConversionConstants.DeletedCheck;

                case Classification.DeletedBackSight:
                    return ConversionConstants.DeletedBackSight;

                case Classification.Construction:
                    return ConversionConstants.Construction;

                case Classification.Adjusted:
                    return ConversionConstants.Adjusted;

                case Classification.Averaged:
                    return ConversionConstants.Averaged;

                case Classification.DeletedConstruction:
                    return ConversionConstants.DeletedConstruction;

                case Classification.DeletedAdjusted:
                    return ConversionConstants.DeletedAdjusted;

                case Classification.DeletedAveraged:
                    return ConversionConstants.DeletedAveraged;

                default:
                    // Undefined and any value outside the named cases are written as the Normal
                    // code, so output never contains an empty classification field.
                    return ConversionConstants.Normal;
            }
        }

        /// <summary>
        /// Inverse of ToGpsMethod for the named values, which round-trip unchanged.
        /// </summary>
        internal static string ToString(GpsMethod gpsMethod)
        {
            switch (gpsMethod)
            {
                case GpsMethod.UserInput:
                    return ConversionConstants.UserInput;

                case GpsMethod.Autonomous:
                    return ConversionConstants.Autonomous;

                case GpsMethod.RTKFloat:
                    return ConversionConstants.RTKFloat;

                case GpsMethod.RTKFixed:
                    return ConversionConstants.RTKFixed;

                case GpsMethod.CopiedPoint:
                    return ConversionConstants.CopiedPoint;

                case GpsMethod.RTCMCode:
                    return ConversionConstants.RTCMCode;

                case GpsMethod.WAAS:
                    return ConversionConstants.WAAS;

                case GpsMethod.Inertial:
                    return ConversionConstants.Inertial;

                case GpsMethod.WideAreaFloat:
                    return ConversionConstants.WideAreaFloat;

                case GpsMethod.WideAreaFixed:
                    return ConversionConstants.WideAreaFixed;

                default:
                    // Undefined and any other unnamed value fall back to the UserInput code.
                    return ConversionConstants.UserInput;
            }
        }

        /// <summary>
        /// Inverse of ToProjectionType for every named value from None to ProjectionGrid.
        /// </summary>
        internal static string ToString(ProjectionType projectionType)
        {
            switch (projectionType)
            {
                case ProjectionType.None:
                    return ConversionConstants.None;

                case ProjectionType.Plane:
                    return ConversionConstants.Plane;

                case ProjectionType.TransverseMercator:
                    return ConversionConstants.TransverseMercator;

                case ProjectionType.Mercator:
                    return ConversionConstants.Mercator;

                case ProjectionType.LambertConformalConic1Parallel:
                    return ConversionConstants.LambertConformalConic1Parallel;

                case ProjectionType.LambertConformalConic2Parallel:
                    return ConversionConstants.LambertConformalConic2Parallel;

                case ProjectionType.NewZealandMapGrid:
                    return ConversionConstants.NewZealandMapGrid;

                case ProjectionType.RectifiedSkewOrthomorphic:
                    return ConversionConstants.RectifiedSkewOrthomorphic;

                case ProjectionType.CassiniSoldner:
                    return ConversionConstants.CassiniSoldner;

                case ProjectionType.ObliqueStereographic:
                    return ConversionConstants.ObliqueStereographic;

                case ProjectionType.RDStereographic:
                    return ConversionConstants.RDStereographic;

                case ProjectionType.UPSNorth:
                    return ConversionConstants.UPSNorth;

                case ProjectionType.UPSSouth:
                    return ConversionConstants.UPSSouth;

                case ProjectionType.ScaleOnly:
                    return ConversionConstants.ScaleOnly;

                case ProjectionType.ObliqueMercatorAngle:
                    return ConversionConstants.ObliqueMercatorAngle;

                case ProjectionType.ObliqueConformalCylindrical:
                    return ConversionConstants.ObliqueConformalCylindrical;

                case ProjectionType.PolarStereographic:
                    return ConversionConstants.PolarStereographic;

                case ProjectionType.AlbersEqualAreaConic:
                    return ConversionConstants.AlbersEqualAreaConic;

                case ProjectionType.Krovak:
                    return ConversionConstants.Krovak;

                case ProjectionType.UnitedKingdomNationalGrid:
                    return ConversionConstants.UnitedKingdomNationalGrid;

                case ProjectionType.Denmark:
                    return ConversionConstants.Denmark;

                case ProjectionType.Hungarian:
                    return ConversionConstants.Hungarian;

                case ProjectionType.StereographicDouble:
                    return ConversionConstants.StereographicDouble;

                case ProjectionType.ProjectionGrid:
                    return ConversionConstants.ProjectionGrid;

                default:
                    // Undefined is written as the None code, the same text produced by
                    // ProjectionType.None.
                    return ConversionConstants.None;
            }
        }

        /// <summary>
        /// Inverse of ToStakeMethod for the named values.
        /// </summary>
        internal static string ToString(StakeMethod stakeMethod)
        {
            switch (stakeMethod)
            {
                case StakeMethod.ToThePoint:
                    return ConversionConstants.ToThePoint;

                case StakeMethod.FromAPoint:
                    return ConversionConstants.FromAPoint;

                case StakeMethod.FromStartPosition:
                    return ConversionConstants.FromStartPosition;

                case StakeMethod.FromLastPointStaked:
                    return ConversionConstants.FromLastPointStaked;

                case StakeMethod.ToTheLine:
                    return ConversionConstants.ToTheLine;

                case StakeMethod.ToTheArc:
                    return ConversionConstants.ToTheArc;

                case StakeMethod.PointsOffsetFromLine:
                    return ConversionConstants.PointsOffsetFromLine;

                case StakeMethod.PointsOffsetFromArc:
                    return ConversionConstants.PointsOffsetFromArc;

                case StakeMethod.OffsetLine:
                    return ConversionConstants.OffsetLine;

                case StakeMethod.OffsetArc:
                    return ConversionConstants.OffsetArc;

                case StakeMethod.PointsOnLine:
                    return ConversionConstants.PointsOnLine;

                case StakeMethod.PointsOnArc:
                    return ConversionConstants.PointsOnArc;

                case StakeMethod.IntersectPointOfArc:
                    return ConversionConstants.IntersectPointOfArc;

                case StakeMethod.CentrePointOfArc:
                    return ConversionConstants.CentrePointOfArc;

                case StakeMethod.SlopeFromLine:
                    return ConversionConstants.SlopeFromLine;

                case StakeMethod.SlopeFromArc:
                    return ConversionConstants.SlopeFromArc;

                case StakeMethod.PointOnRoad:
                    return ConversionConstants.PointOnRoad;

                case StakeMethod.ToTheDTM:
                    return ConversionConstants.ToTheDTM;

                default:
                    // Undefined and unnamed values fall back to the ToThePoint code, the first
                    // named stake method.
                    return ConversionConstants.ToThePoint;
            }
        }

        /// <summary>
        /// Inverse of ToStationClass for the named values.
        /// </summary>
        internal static string ToString(StationClass stationClass)
        {
            switch (stationClass)
            {
                case StationClass.Arbitrary:
                    return ConversionConstants.Arbitrary;

                case StationClass.StraightToSpiral:
                    return ConversionConstants.StraightToSpiral;

                case StationClass.SpiralToArc:
                    return ConversionConstants.SpiralToArc;

                case StationClass.ArcToSpiral:
                    return ConversionConstants.ArcToSpiral;

                case StationClass.SpiralToStraight:
                    return ConversionConstants.SpiralToStraight;

                case StationClass.SpiralToSpiral:
                    return ConversionConstants.SpiralToSpiral;

                case StationClass.StraightToArc:
                    return ConversionConstants.StraightToArc;

                case StationClass.ArcToStraight:
                    return ConversionConstants.ArcToStraight;

                case StationClass.Intersection:
                    return ConversionConstants.Intersection;

                case StationClass.CrossSection:
                    return ConversionConstants.CrossSection;

                case StationClass.VertCurveStart:
                    return ConversionConstants.VertCurveStart;

                case StationClass.VertCurveEnd:
                    return ConversionConstants.VertCurveEnd;

                case StationClass.VertPointIntersection:
                    return ConversionConstants.VertPointIntersection;

                case StationClass.StartOfRoad:
                    return ConversionConstants.StartOfRoad;

                case StationClass.EndOfRoad:
                    return ConversionConstants.EndOfRoad;

                default:
                    // Undefined and unnamed values fall back to the Arbitrary code.
                    return ConversionConstants.Arbitrary;
            }
        }

        /// <summary>
        /// Inverse of ToSurveyEvent, but it has no fallback code: callers must pass one of the
        /// eleven named events.
        /// </summary>
        internal static string ToString(SurveyEvent surveyEvent)
        {
            switch (surveyEvent)
            {
                case SurveyEvent.InfillSystemAdopted:
                    return ConversionConstants.InfillSystemAdopted;

                case SurveyEvent.RealTimeSystemAdopted:
                    return ConversionConstants.RealTimeSystemAdopted;

                case SurveyEvent.BasmiviLorStarted:
                    return ConversionConstants.BasmiviLorStarted;

                case SurveyEvent.RoverSurveyStarted:
                    return ConversionConstants.RoverSurveyStarted;

                case SurveyEvent.SurveyAborted:
                    return ConversionConstants.SurveyAborted;

                case SurveyEvent.SurveyEnded:
                    return ConversionConstants.SurveyEnded;

                case SurveyEvent.BaseReceiverStarted:
                    return ConversionConstants.BaseReceiverStarted;

                case SurveyEvent.ErrorWhileSettingReceiverMode:
                    return ConversionConstants.ErrorWhileSettingReceiverMode;

                case SurveyEvent.CommunicationsError:
                    return ConversionConstants.CommunicationsError;

                case SurveyEvent.StartContinuous:
                    return ConversionConstants.StartContinuous;

                case SurveyEvent.EndContinuous:
                    return ConversionConstants.EndContinuous;

                default:
                    // SurveyEvent.Undefined, the value ToSurveyEvent returns for an unknown code,
                    // lands here and throws, so a record holding an unrecognized event cannot be
                    // formatted through this method.
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Inverse of ToSurveyType; NonGPS is matched explicitly and is also the fallback.
        /// </summary>
        internal static string ToString(SurveyType surveyType)
        {
            switch (surveyType)
            {
                case SurveyType.RTK:
                    return ConversionConstants.RTK;

                case SurveyType.RTKAndInfill:
                    return ConversionConstants.RTKAndInfill;

                case SurveyType.RTKAndDataLogging:
                    return ConversionConstants.RTKAndDataLogging;

                case SurveyType.FastStatic:
                    return ConversionConstants.FastStatic;

                case SurveyType.PPKinematic:
                    return ConversionConstants.PPKinematic;

                case SurveyType.RTDifferential:
                    return ConversionConstants.RTDifferential;

                case SurveyType.RTDifferentialAndInfill:
                    return ConversionConstants.RTDifferentialAndInfill;

                case SurveyType.RTDifferentialAndDataLogging:
                    return ConversionConstants.RTDifferentialAndDataLogging;

                case SurveyType.PPDifferential:
                    return ConversionConstants.PPDifferential;

                case SurveyType.NonGPS:
                    return ConversionConstants.NonGPS;

                default:
                    // Undefined and any unnamed value are written as the NonGPS code, so an
                    // unknown survey type read in comes back out as NonGPS.
                    return ConversionConstants.NonGPS;
            }
        }

        /// <summary>
        /// Maps survey event codes to SurveyEvent by exact string match; unknown codes give
        /// Undefined, which ToString(SurveyEvent) rejects.
        /// </summary>
        internal static SurveyEvent ToSurveyEvent(string surveyEventValue)
        {
            switch (surveyEventValue)
            {
                case ConversionConstants.InfillSystemAdopted:
                    return SurveyEvent.InfillSystemAdopted;

                case ConversionConstants.RealTimeSystemAdopted:
                    return SurveyEvent.RealTimeSystemAdopted;

                case ConversionConstants.BasmiviLorStarted:
                    return SurveyEvent.BasmiviLorStarted;

                case ConversionConstants.RoverSurveyStarted:
                    return SurveyEvent.RoverSurveyStarted;

                case ConversionConstants.SurveyAborted:
                    return SurveyEvent.SurveyAborted;

                case ConversionConstants.SurveyEnded:
                    return SurveyEvent.SurveyEnded;

                case ConversionConstants.BaseReceiverStarted:
                    return SurveyEvent.BaseReceiverStarted;

                case ConversionConstants.ErrorWhileSettingReceiverMode:
                    return SurveyEvent.ErrorWhileSettingReceiverMode;

                case ConversionConstants.CommunicationsError:
                    return SurveyEvent.CommunicationsError;

                case ConversionConstants.StartContinuous:
                    return SurveyEvent.StartContinuous;

                case ConversionConstants.EndContinuous:
                    return SurveyEvent.EndContinuous;

                default:
                    // Undefined has no text code of its own; see the throwing default of
                    // ToString(SurveyEvent).
                    return SurveyEvent.Undefined;
            }
        }

        /// <summary>
        /// Maps survey type codes to SurveyType by exact string match; ToString(SurveyType) is the
        /// inverse.
        /// </summary>
        internal static SurveyType ToSurveyType(string surveyTypeValue)
        {
            switch (surveyTypeValue)
            {
                case ConversionConstants.RTK:
                    return SurveyType.RTK;

                case ConversionConstants.RTKAndInfill:
                    return SurveyType.RTKAndInfill;

                case ConversionConstants.RTKAndDataLogging:
                    return SurveyType.RTKAndDataLogging;

                case ConversionConstants.FastStatic:
                    return SurveyType.FastStatic;

                case ConversionConstants.PPKinematic:
                    return SurveyType.PPKinematic;

                case ConversionConstants.RTDifferential:
                    return SurveyType.RTDifferential;

                case ConversionConstants.RTDifferentialAndInfill:
                    return SurveyType.RTDifferentialAndInfill;

                case ConversionConstants.RTDifferentialAndDataLogging:
                    return SurveyType.RTDifferentialAndDataLogging;

                case ConversionConstants.PPDifferential:
                    return SurveyType.PPDifferential;

                case ConversionConstants.NonGPS:
                    return SurveyType.NonGPS;

                default:
                    // Unknown codes become Undefined, which ToString(SurveyType) writes back as
                    // NonGPS.
                    return SurveyType.Undefined;
            }
        }
    }
}
