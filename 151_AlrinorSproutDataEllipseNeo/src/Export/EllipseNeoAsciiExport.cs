/*
 * Appends GNSS measurements from a catalog unit to the Ellipse-N baseline ASCII file in the export
 * directory, writing one comma-separated record per measurement followed by a blank line. Export
 * picks visible RTK baselines and PPP-measured technical points. It writes each baseline as a
 * start-station block, a target-station block and a baseline block, and each PPP point as an empty
 * start-station block followed by point data laid out in the same columns. The static Get helpers
 * each turn one value into a text field and return the PhysicalDimensions.EmptyString placeholder
 * when data is missing, so every record keeps its column count. Helpers that need coordinates
 * build an extended position from the shared data context's ordinate and transformation-set
 * providers.
 */
namespace Alrinor.Sprout.Data.EllipseNeo.Export
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using Alrinor.Sprout.Data.EllipseNeo.Base;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Extended;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Persistence.Contracts;
    using Alrinor.Sprout.Utility.Comparer;
    using Alrinor.Sprout.Workspace.Project;
    using NLog;

    /// <summary>
    /// Writes data to ellipse file (.asc) of Ellipse-N format.
    /// </summary>
    internal sealed class EllipseNeoAsciiExport
    {
        #region Private Fields

        /// <summary>
        /// Used only for the warning logged when a unit has nothing to export.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Three placeholders joined by commas, so an unknown position still fills the X, Y and Z
        /// columns and later fields keep their positions.
        /// </summary>
        private static readonly string UndefinedPosition = string.Join(",", new[] { PhysicalDimensions.EmptyString, PhysicalDimensions.EmptyString, PhysicalDimensions.EmptyString });

        /// <summary>
        /// Supplies the filtered baselines and points and the providers used to build extended
        /// positions.
        /// </summary>
        private readonly DataContext context;

        /// <summary>
        /// Directory that receives the export; Export combines it with the baseline file name.
        /// </summary>
        private readonly string path;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="EllipseNeoAsciiExport"/> class. 
        /// </summary>
        /// <param name="context">
        /// Data context to use.
        /// </param>
        /// <param name="path">
        /// Path to write to.
        /// </param>
        public EllipseNeoAsciiExport(DataContext context, string path)
        {
            // An empty path is rejected the same way as a null one, with ArgumentNullException.
            if (string.IsNullOrEmpty(path) == true)
            {
                throw new ArgumentNullException("path");
            }

            // The null check is folded into the assignment, so a null context throws before any
            // field is set.
            DataContext dataContext = context ?? throw new ArgumentNullException("context");

            this.context = dataContext;
            this.path = path;
        }

        #endregion Public Constructors

        #region Internal Methods

        /// <summary>
        /// Export data to ascii format.
        /// </summary>
        /// <param name="unit">
        /// Catalog unit to write.
        /// </param>
        /// <param name="exportedFiles">
        /// List receiving the names of the exported files.
        /// </param>
        public void Export(ICatalogOperationUnit unit, List<string> exportedFiles)
        {
            // Both arguments are checked before any query runs, so a bad call writes nothing and
            // opens no file.
            if (unit == null)
            {
                throw new ArgumentNullException("unit");
            }

            if (exportedFiles == null)
            {
                throw new ArgumentNullException("exportedFiles");
            }

            // Keeps only baselines whose target point role counts as RTK-measured and which are
            // not hidden. They are sorted by target point id with the natural comparer, so "P2"
            // comes before "P10".
            var baselines = this.context.GetFiltered<GNSSBaseline>(unit.Get<GNSSBaseline>())
                .Where(bl => bl.TargetTechnicalPoint().PointRole.IsGnssMeasuredRTK() && !bl.IsHidden())
                .OrderBy(bl => bl.TargetPointId(), NaturalStringComparer.DefaultInstance)
                .ToList();

            // The PPP filter runs on the unit's items before the context filter. The ids are
            // sorted with the default string comparer, not the natural one, so "P10" comes before
            // "P2" here.
            var technicalPoints = this.context.GetFiltered<TechnicalPoint>(
                unit.Get<TechnicalPoint>()
                .Where(tp => tp.IsGnssPhaseMeasuredPPP()))
                .OrderBy(tp => tp.AbstractPoint.PointId)
                .ToList();

            // Export only when there are measurements to write.
            if (baselines.Count == 0 && technicalPoints.Count == 0)
            {
                Logger.Warn("GNSS or GNSS PPP baselines are not available.");
                return;
            }

            // The second argument true opens the file in append mode. Each call adds records after
            // any already present, and the file is created if it is missing.
            using (var writer = new StreamWriter(
                Path.Combine(this.path, EllipseNeoFile.BaselineFile),
                true,
                EllipseNeoFile.Encoding))
            {
                // A baseline record is 10 start-station fields, 11 target-station fields and 21
                // baseline fields, each followed by a comma, which gives 42 fields.
                foreach (GNSSBaseline baseline in baselines)
                {
                    // Start data
                    var stationPoint = baseline.SourceTechnicalPoint();
                    var trackPointReference = baseline.SourceTrack();
                    var instrumentSetup = baseline.SourceGNSSInstrumentSetup();
                    // Passing true omits the point-role column for the start station, so this
                    // block has 10 fields.
                    this.WriteData(writer, stationPoint, trackPointReference, instrumentSetup, true);
                    writer.Write(',');

                    // Target data
                    var targetPoint = baseline.TargetTechnicalPoint();
                    var trackPointMonitor = baseline.TargetTrack();
                    var instrumentSetupMonitor = baseline.TargetGNSSInstrumentSetup();
                    // Passing false adds the point-role column, so the target block has 11 fields
                    // and its role is written as an integer.
                    this.WriteData(writer, targetPoint, trackPointMonitor, instrumentSetupMonitor, false);
                    writer.Write(',');

                    // Write baseline data
                    this.WriteBaselineData(writer, baseline);

                    // Two line breaks end the record and leave an empty line before the next one.
                    writer.Write(Environment.NewLine);
                    writer.Write(Environment.NewLine);
                }

                // PPP records follow all baseline records, in the same file and the same writer.
                foreach (TechnicalPoint technicalPoint in technicalPoints)
                {
                    // With null point, track and setup, every helper returns its placeholder, so
                    // the start-station block is 10 empty columns.
                    this.WriteData(writer, null, null, null, true);
                    writer.Write(',');
                    this.WritePPPPointData(writer, technicalPoint);

                    writer.Write(Environment.NewLine);
                    writer.Write(Environment.NewLine);
                }
            }

            // Only the bare file name is recorded, not the combined path. It is added when the
            // file exists after writing, including when earlier calls created it.
            if (File.Exists(Path.Combine(this.path, EllipseNeoFile.BaselineFile)) == true)
            {
                exportedFiles.Add(EllipseNeoFile.BaselineFile);
            }
        }

        #endregion Internal Methods

        #region Private Methods

        /// <summary>
        /// The setup arrives as object and is cast to IGNSSInstrumentSetup, so a value of another
        /// type throws InvalidCastException. NaN is passed as the fallback and a NaN result yields
        /// the placeholder. A valid height is formatted in metres with 3 decimals and left-padded
        /// to at least 10 characters; PadLeft never truncates longer text.
        /// </summary>
        private static string GetAntennaHeight(object gnssInstrumentSetup)
        {
            if (gnssInstrumentSetup != null)
            {
                var height = ((IGNSSInstrumentSetup)gnssInstrumentSetup).TrueVerticalAntennaHeight(double.NaN);
                if (double.IsNaN(height) == false)
                {
                    return Distance.ToString(height, LinearUnit.Meter, 3, false, MathNumberFormat.Invariant).PadLeft(10, ' ');
                }
            }

            return PhysicalDimensions.EmptyString;
        }

        /// <summary>
        /// Gives two fields, IGS antenna name padded to 20 and serial padded to 10. Each field
        /// falls back to the placeholder on its own, so a named antenna without a serial still
        /// fills both columns.
        /// </summary>
        private static string GetAntennaNameAndSerialNumber(object track)
        {
            string antennaName, antennaSerial;
            var antenna = (track != null) ? ((IGNSSTrack)track).AntennaInfo : null;

            if (antenna != null)
            {
                antennaName = (string.IsNullOrEmpty(antenna.IGSName) == false) ? antenna.IGSName.PadLeft(20, ' ') : PhysicalDimensions.EmptyString;
                antennaSerial = (string.IsNullOrEmpty(antenna.SerialNumber) == false) ? antenna.SerialNumber.PadLeft(10, ' ') : PhysicalDimensions.EmptyString;
            }
            else
            {
                antennaName = PhysicalDimensions.EmptyString;
                antennaSerial = PhysicalDimensions.EmptyString;
            }

            return ToString(antennaName, antennaSerial);
        }

        /// <summary>
        /// All three components must be non-NaN. Otherwise the method returns four placeholders, so
        /// the vector and its length still fill four columns.
        /// </summary>
        private static string GetBaselineVector(object baseline)
        {
            if ((baseline != null) &&
                (double.IsNaN(((IGNSSMeasurement)baseline).DX) == false) &&
                (double.IsNaN(((IGNSSMeasurement)baseline).DY) == false) &&
                (double.IsNaN(((IGNSSMeasurement)baseline).DZ) == false))
            {
                // The fourth field is the length computed from DX, DY and DZ, in metres with the
                // same formatting as the components.
                return ToString(
                    Distance.ToString(((IGNSSMeasurement)baseline).DX, LinearUnit.Meter, 10, false, MathNumberFormat.Invariant),
                    Distance.ToString(((IGNSSMeasurement)baseline).DY, LinearUnit.Meter, 10, false, MathNumberFormat.Invariant),
                    Distance.ToString(((IGNSSMeasurement)baseline).DZ, LinearUnit.Meter, 10, false, MathNumberFormat.Invariant),
                    Distance.ToString(((IGNSSMeasurement)baseline).CalculateLength(), LinearUnit.Meter, 10, false, MathNumberFormat.Invariant));
            }

            return ToString(PhysicalDimensions.EmptyString, PhysicalDimensions.EmptyString, PhysicalDimensions.EmptyString, PhysicalDimensions.EmptyString);
        }

        /// <summary>
        /// A missing data source and one with an empty name both give the placeholder; a valid name
        /// is left-padded to 20 characters.
        /// </summary>
        private static string GetDataSourceName(object dataSource)
        {
            var name = (dataSource != null) ? ((IDataSource)dataSource).Name : null;
            return (string.IsNullOrEmpty(name) == false) ? name.PadLeft(20, ' ') : PhysicalDimensions.EmptyString;
        }

        /// <summary>
        /// Seconds arrive as a fractional double and are rounded to a whole number here. Math.Round
        /// uses banker's rounding by default, so 12.5 gives 12 and 13.5 gives 14.
        /// </summary>
        private static string GetDateTime(DateTime dateTime, double seconds)
        {
            return string.Format(
                CultureInfo.InvariantCulture,
                "",
                dateTime.Month.ToString("", CultureInfo.InvariantCulture),
                dateTime.Day.ToString("", CultureInfo.InvariantCulture),
                dateTime.Year.ToString("", CultureInfo.InvariantCulture),
                dateTime.Hour.ToString("", CultureInfo.InvariantCulture),
                dateTime.Minute.ToString("", CultureInfo.InvariantCulture),
                ((int)System.Math.Round(seconds)).ToString("", CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// The cast to GNSSBaseline means only that concrete type is accepted. Milliseconds are
        /// added as a fraction, so 12 s and 600 ms give 12.6, which rounds to 13.
        /// </summary>
        private static string GetDuration(object baseline)
        {
            if (baseline == null)
            {
                return PhysicalDimensions.EmptyString;
            }

            var occupationTime = ((GNSSBaseline)baseline).OccupationTime;
            double seconds = occupationTime.Seconds + (occupationTime.Milliseconds / 1000.0);

            return string.Format(
                CultureInfo.InvariantCulture,
                "",
                occupationTime.Hours.ToString("", CultureInfo.InvariantCulture),
                occupationTime.Minutes.ToString("", CultureInfo.InvariantCulture),
                ((int)System.Math.Round(seconds)).ToString("", CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Sums the used-satellite counts of all five constellations, skipping any with no info.
        /// For example, GPS 8 and GLONASS 5 give 13, padded to "        13". A non-null baseline
        /// with a zero total gives the placeholder, while a null baseline gives a padded "0".
        /// </summary>
        private static string GetMaxNumberSatellitesUsed(object baseline)
        {
            int number = 0;
            if (baseline == null)
            {
                return number.ToString().PadLeft(10, ' ');
            }

            var gnssBaseline = (IGNSSBaseline)baseline;
            if (gnssBaseline.GpsSvInfo != null)
            {
                number += gnssBaseline.GpsSvInfo.SvUsedCount;
            }

            if (gnssBaseline.GlonassSvInfo != null)
            {
                number += gnssBaseline.GlonassSvInfo.SvUsedCount;
            }

            if (gnssBaseline.GalileoSvInfo != null)
            {
                number += gnssBaseline.GalileoSvInfo.SvUsedCount;
            }

            if (gnssBaseline.BeidouSvInfo != null)
            {
                number += gnssBaseline.BeidouSvInfo.SvUsedCount;
            }

            if (gnssBaseline.QzssSvInfo != null)
            {
                number += gnssBaseline.QzssSvInfo.SvUsedCount;
            }

            return (number > 0) ? number.ToString().PadLeft(10, ' ') : PhysicalDimensions.EmptyString;
        }

        /// <summary>
        /// A new extended position is built on each call, so a PPP point builds one for its
        /// coordinates and another for its cofactors.
        /// </summary>
        private Alrinor.Sprout.Dom.Extended.ExtendedPosition CreateExtendedPosition(ITechnicalPoint technicalPoint)
        {
            return new Alrinor.Sprout.Dom.Extended.ExtendedPosition(
                technicalPoint,
                this.context.OrdinateProvider,
                this.context.TransformationSetProvider);
        }

        /// <summary>
        /// The point's time is moved to UTC before its parts are taken, and milliseconds are folded
        /// into the seconds that the static overload rounds. A null point gives the placeholder.
        /// </summary>
        private string GetDateTime(TechnicalPoint point)
        {
            double seconds = default;
            DateTime dateTime = default;
            {
                if (point != null)
                {
                    dateTime = point.DateTime.ApplyTimeSystem(TimeSystemKind.Utc);
                    seconds = dateTime.Second + (dateTime.Millisecond / 1000.0);
                }
                else
                {
                    return PhysicalDimensions.EmptyString;
                }
            }
            return GetDateTime(dateTime, seconds);
        }

        /// <summary>
        /// Works like the TechnicalPoint overload but for a GPSTime epoch. Both the first and last
        /// common epoch are produced through it.
        /// </summary>
        private string GetEpoch(GPSTime epoch)
        {
            DateTime time = default;
            double seconds = default;
            {
                if (epoch != null)
                {
                    time = epoch.ApplyTimeSystem(TimeSystemKind.Utc);
                    seconds = time.Second + (time.Millisecond / 1000.0);
                }
                else
                {
                    return PhysicalDimensions.EmptyString;
                }
            }
            return GetDateTime(time, seconds);
        }

        /// <summary>
        /// A null start of occupation is handled inside GetEpoch, which returns the placeholder.
        /// </summary>
        private string GetFirstCommonEpoch(IGNSSMeasurement baseline)
        {
            if (baseline != null)
            {
                return this.GetEpoch(baseline.StartOfOccupation);
            }

            return PhysicalDimensions.EmptyString;
        }

        /// <summary>
        /// The last epoch is the start plus the occupation time. It is only computed when the start
        /// exists, so a baseline with no start gives the placeholder instead of adding to null.
        /// </summary>
        private string GetLastCommonEpoch(IGNSSBaseline baseline)
        {
            if ((baseline != null) && (baseline.StartOfOccupation != null))
            {
                return this.GetEpoch(baseline.StartOfOccupation + baseline.OccupationTime);
            }

            return PhysicalDimensions.EmptyString;
        }

        /// <summary>
        /// The mean error is written only when the quality exists and is not NaN; otherwise one
        /// placeholder column is written.
        /// </summary>
        private static string GetMeanError(object baseline)
        {
            var quality = (baseline != null) ? ((IGNSSMeasurement)baseline).Quality : null;
            if ((quality != null) && (double.IsNaN(quality.MeanError) == false))
            {
                return FastConvert.ToString(quality.MeanError, 0, 11, MathNumberFormat.Invariant);
            }

            return PhysicalDimensions.EmptyString;
        }

        /// <summary>
        /// Takes the mean error from the point's own position quality, not from the WGS84 extended
        /// position that GetQxx uses. A missing point, position or quality, or a NaN value, gives
        /// the placeholder.
        /// </summary>
        private static string GetPppMeanError(object pppPoint)
        {
            IQuality quality = null;
            if (pppPoint != null)
            {
                object position = ((ITechnicalPoint)pppPoint).Position;
                if (position != null)
                {
                    quality = ((IPosition)position).Quality;
                }
            }

            return ((quality != null) && (double.IsNaN(quality.MeanError) == false)) ? FastConvert.ToString(quality.MeanError, 0, 11, MathNumberFormat.Invariant) : PhysicalDimensions.EmptyString;
        }

        /// <summary>
        /// A missing BeiDou info and a count of zero both end up as 0 through GetValueOrDefault, so
        /// both give the placeholder. Positive counts are left-padded to 10 characters.
        /// </summary>
        private static string GetNumberBeidouSatellitesUsed(object baseline)
        {
            int? count;
            if (baseline != null)
            {
                var info = ((IGNSSBaseline)baseline).BeidouSvInfo;
                count = (info != null) ? new int?(info.SvUsedCount) : null;
            }
            else
            {
                count = null;
            }

            int number = count.GetValueOrDefault();
            return (number > 0) ? number.ToString().PadLeft(10, ' ') : PhysicalDimensions.EmptyString;
        }

        /// <summary>
        /// Same rule as the BeiDou count: no info or zero gives the placeholder, and 4 gives "
        /// 4".
        /// </summary>
        private static string GetNumberGalileoSatellitesUsed(object baseline)
        {
            int? count;
            if (baseline != null)
            {
                var galileoSvInfo = ((IGNSSBaseline)baseline).GalileoSvInfo;
                count = galileoSvInfo != null ? new int?(galileoSvInfo.SvUsedCount) : null;
            }
            else
            {
                count = null;
            }

            int number = count.GetValueOrDefault();
            return (number > 0) ? number.ToString().PadLeft(10, ' ') : PhysicalDimensions.EmptyString;
        }

        /// <summary>
        /// Same rule for GLONASS: a positive used count is padded to 10, and anything else gives
        /// the placeholder.
        /// </summary>
        private static string GetNumberGlonassSatellitesUsed(object baseline)
        {
            int? count;
            if (baseline != null)
            {
                var glonassSvInfo = ((IGNSSBaseline)baseline).GlonassSvInfo;
                count = glonassSvInfo != null ? new int?(glonassSvInfo.SvUsedCount) : null;
            }
            else
            {
                count = null;
            }

            int number = count.GetValueOrDefault();
            return (number > 0) ? number.ToString().PadLeft(10, ' ') : PhysicalDimensions.EmptyString;
        }

        /// <summary>
        /// Same rule for GPS; this column is independent of the combined total written earlier in
        /// the record.
        /// </summary>
        private static string GetNumberGpsSatellitesUsed(object baseline)
        {
            int? count;
            if (baseline != null)
            {
                var gpsSvInfo = ((IGNSSBaseline)baseline).GpsSvInfo;
                count = gpsSvInfo != null ? new int?(gpsSvInfo.SvUsedCount) : null;
            }
            else
            {
                count = null;
            }

            int number = count.GetValueOrDefault();
            return (number > 0) ? number.ToString().PadLeft(10, ' ') : PhysicalDimensions.EmptyString;
        }

        /// <summary>
        /// Same rule for QZSS, the last of the five per-constellation columns.
        /// </summary>
        private static string GetNumberQzssSatellitesUsed(object baseline)
        {
            int? count;
            if (baseline != null)
            {
                var qzssSvInfo = ((IGNSSBaseline)baseline).QzssSvInfo;
                count = (qzssSvInfo != null) ? new int?(qzssSvInfo.SvUsedCount) : null;
            }
            else
            {
                count = null;
            }

            int number = count.GetValueOrDefault();
            return (number > 0) ? number.ToString().PadLeft(10, ' ') : PhysicalDimensions.EmptyString;
        }

        /// <summary>
        /// The null-conditional call lets a null point through, and both a null and an empty id
        /// give the placeholder.
        /// </summary>
        private static string GetPointId(object technicalPoint)
        {
            var pointId = ((ITechnicalPoint)technicalPoint)?.PointId();
            return (string.IsNullOrEmpty(pointId) == false) ? pointId.PadLeft(20, ' ') : PhysicalDimensions.EmptyString;
        }

        /// <summary>
        /// The role is written as its underlying integer value left-padded to 20, not as its name.
        /// </summary>
        private static string GetPointRole(object technicalPoint)
        {
            if (technicalPoint != null)
            {
                var pointRole = ((ITechnicalPoint)technicalPoint).PointRole;
                return ((int)pointRole).ToString().PadLeft(20, ' ');
            }

            return PhysicalDimensions.EmptyString;
        }

        /// <summary>
        /// Reached through the object cast in WriteBaselineData. All six upper-triangle cofactors
        /// must be non-NaN; if any one is NaN, six placeholders are written instead.
        /// </summary>
        private static string GetQxx(object baseline)
        {
            var quality = (baseline != null) ? ((IGNSSMeasurement)baseline).Quality : null;
            if ((quality != null) &&
                (double.IsNaN(quality.Q11) == false) &&
                (double.IsNaN(quality.Q12) == false) &&
                (double.IsNaN(quality.Q13) == false) &&
                (double.IsNaN(quality.Q22) == false) &&
                (double.IsNaN(quality.Q23) == false) &&
                (double.IsNaN(quality.Q33) == false))
            {
                return ToString(
                    FastConvert.ToString(quality.Q11, 0, 11, MathNumberFormat.Invariant),
                    FastConvert.ToString(quality.Q12, 0, 11, MathNumberFormat.Invariant),
                    FastConvert.ToString(quality.Q13, 0, 11, MathNumberFormat.Invariant),
                    FastConvert.ToString(quality.Q22, 0, 11, MathNumberFormat.Invariant),
                    FastConvert.ToString(quality.Q23, 0, 11, MathNumberFormat.Invariant),
                    FastConvert.ToString(quality.Q33, 0, 11, MathNumberFormat.Invariant));
            }

            return ToString(
                PhysicalDimensions.EmptyString,
                PhysicalDimensions.EmptyString,
                PhysicalDimensions.EmptyString,
                PhysicalDimensions.EmptyString,
                PhysicalDimensions.EmptyString,
                PhysicalDimensions.EmptyString);
        }

        /// <summary>
        /// Requires the point's own position quality before building the extended position, but
        /// takes the six cofactors from the WGS84 cartesian position's quality. When that position
        /// is absent, six placeholders keep the columns aligned.
        /// </summary>
        private string GetQxx(ITechnicalPoint pppPoint)
        {
            if ((pppPoint != null) && (pppPoint.Position != null) && (pppPoint.Position.Quality != null))
            {
                var position = this.CreateExtendedPosition(pppPoint);

                if (position.WGS84CartesianPosition != null)
                {
                    var quality = position.WGS84CartesianPosition.Quality;

                    var q11 = FastConvert.ToString(quality.Q11, 0, 11, MathNumberFormat.Invariant);
                    var q12 = FastConvert.ToString(quality.Q12, 0, 11, MathNumberFormat.Invariant);
                    var q13 = FastConvert.ToString(quality.Q13, 0, 11, MathNumberFormat.Invariant);
                    var q22 = FastConvert.ToString(quality.Q22, 0, 11, MathNumberFormat.Invariant);
                    var q23 = FastConvert.ToString(quality.Q23, 0, 11, MathNumberFormat.Invariant);
                    var q33 = FastConvert.ToString(quality.Q33, 0, 11, MathNumberFormat.Invariant);

                    return ToString(
                        q11,
                        q12,
                        q13,
                        q22,
                        q23,
                        q33);
                }
            }

            return ToString(
                PhysicalDimensions.EmptyString,
                PhysicalDimensions.EmptyString,
                PhysicalDimensions.EmptyString,
                PhysicalDimensions.EmptyString,
                PhysicalDimensions.EmptyString,
                PhysicalDimensions.EmptyString);
        }

        /// <summary>
        /// Mirrors the antenna helper for the receiver: IGS name padded to 20, serial padded to 10,
        /// and each field falls back to the placeholder on its own.
        /// </summary>
        private static string GetSensorNameAndSerialNumber(object track)
        {
            string instrumentInfoName, instrumentSerial;
            var instrument = (track != null) ? ((IGNSSTrack)track).InstrumentInfo : null;

            if (instrument != null)
            {
                instrumentInfoName = (string.IsNullOrEmpty(instrument.IGSName) == false) ? instrument.IGSName.PadLeft(20, ' ') : PhysicalDimensions.EmptyString;
                instrumentSerial = (string.IsNullOrEmpty(instrument.SerialNumber) == false) ? instrument.SerialNumber.PadLeft(10, ' ') : PhysicalDimensions.EmptyString;
            }
            else
            {
                instrumentInfoName = PhysicalDimensions.EmptyString;
                instrumentSerial = PhysicalDimensions.EmptyString;
            }

            return ToString(instrumentInfoName, instrumentSerial);
        }

        /// <summary>
        /// The standard deviation of the slope distance is used only when quality exists and the
        /// extension method reports success; otherwise the out value is ignored.
        /// </summary>
        private static string GetStandardDeviationSlopeDistance(object baseline)
        {
            double length = default;
            if ((baseline != null) &&
                (((IGNSSMeasurement)baseline).Quality != null) &&
                (Alrinor.Sprout.Dom.GNSSMeasurementExtensions.CalculateStandardDeviationLength((IGNSSMeasurement)baseline, out length) == true))
            {
                return Distance.ToString(length, LinearUnit.Meter, 10, false, MathNumberFormat.Invariant);
            }

            return PhysicalDimensions.EmptyString;
        }

        /// <summary>
        /// A null point, or one whose extended position has no WGS84 cartesian form, gives
        /// UndefinedPosition, so three columns are written in every case.
        /// </summary>
        private string GetWgs1984CartesianCoordinates(ITechnicalPoint technicalPoint)
        {
            if (technicalPoint == null)
            {
                return UndefinedPosition;
            }

            var position = this.CreateExtendedPosition(technicalPoint);

            if (position.WGS84CartesianPosition != null)
            {
                return ToString(
                    Distance.ToString(position.WGS84CartesianX, LinearUnit.Meter, 10, false, MathNumberFormat.Invariant),
                    Distance.ToString(position.WGS84CartesianY, LinearUnit.Meter, 10, false, MathNumberFormat.Invariant),
                    Distance.ToString(position.WGS84CartesianZ, LinearUnit.Meter, 10, false, MathNumberFormat.Invariant));
            }

            return UndefinedPosition;
        }

        /// <summary>
        /// With a single argument the value comes back unchanged, which is why wrapping the point
        /// role in it adds no comma.
        /// </summary>
        private static string ToString(params string[] value)
        {
            return string.Join(",", value);
        }

        /// <summary>
        /// Writes 21 fields, each followed by a comma, including the last. The column order here is
        /// the one WritePPPPointData copies with placeholders.
        /// </summary>
        private void WriteBaselineData(TextWriter writer, GNSSBaseline baseline)
        {
            writer.Write(GetBaselineVector(baseline));
            writer.Write(',');

            writer.Write(this.GetFirstCommonEpoch(baseline));
            writer.Write(',');

            writer.Write(this.GetLastCommonEpoch(baseline));
            writer.Write(',');

            writer.Write(GetDuration(baseline));
            writer.Write(',');

            writer.Write(GetMaxNumberSatellitesUsed(baseline));
            writer.Write(',');

            // The object cast selects the static overload that reads the baseline's own quality,
            // not the PPP overload for technical points.
            writer.Write(GetQxx((object)baseline));
            writer.Write(',');

            writer.Write(GetStandardDeviationSlopeDistance(baseline));
            writer.Write(',');

            writer.Write(GetMeanError(baseline));
            writer.Write(',');

            writer.Write(GetNumberGpsSatellitesUsed(baseline));
            writer.Write(',');

            writer.Write(GetNumberGlonassSatellitesUsed(baseline));
            writer.Write(',');

            writer.Write(GetNumberGalileoSatellitesUsed(baseline));
            writer.Write(',');

            writer.Write(GetNumberBeidouSatellitesUsed(baseline));
            writer.Write(',');

            writer.Write(GetNumberQzssSatellitesUsed(baseline));
            writer.Write(',');
        }

        /// <summary>
        /// The comma after the point id joins the two parts. The role column is present only when
        /// ignorePointRole is false, giving 10 or 11 fields with no trailing comma.
        /// </summary>
        private void WriteData(TextWriter writer, ITechnicalPoint point, IGNSSTrack track, IGNSSInstrumentSetup instrumentSetup, bool ignorePointRole)
        {
            string dataString = ToString(
                GetDataSourceName(point?.DataSource),
                GetPointId(point)) + ",";

            if (ignorePointRole == false)
            {
                dataString += ToString(GetPointRole(point)) + ",";
            }

            dataString += ToString(
                GetSensorNameAndSerialNumber(track),
                GetAntennaNameAndSerialNumber(track),
                GetAntennaHeight(instrumentSetup),
                this.GetWgs1984CartesianCoordinates(point));
            writer.Write(dataString);
        }

        /// <summary>
        /// Fills the same 32 columns as a target block plus baseline block. Role and coordinates
        /// come first, the point's UTC time sits in the first-epoch column, then its cofactors and
        /// mean error; unused columns get placeholders.
        /// </summary>
        private void WritePPPPointData(TextWriter writer, TechnicalPoint pppPoint)
        {
            string dataString = ToString(
                GetDataSourceName(pppPoint?.DataSource),
                GetPointId(pppPoint),
                GetPointRole(pppPoint),
                PhysicalDimensions.EmptyString,
                PhysicalDimensions.EmptyString,
                PhysicalDimensions.EmptyString,
                PhysicalDimensions.EmptyString,
                PhysicalDimensions.EmptyString,
                this.GetWgs1984CartesianCoordinates(pppPoint),
                PhysicalDimensions.EmptyString,
                PhysicalDimensions.EmptyString,
                PhysicalDimensions.EmptyString,
                PhysicalDimensions.EmptyString,
                this.GetDateTime(pppPoint),
                PhysicalDimensions.EmptyString,
                PhysicalDimensions.EmptyString,
                PhysicalDimensions.EmptyString,
                this.GetQxx((ITechnicalPoint)pppPoint),
                PhysicalDimensions.EmptyString,
                GetPppMeanError(pppPoint),
                PhysicalDimensions.EmptyString,
                PhysicalDimensions.EmptyString,
                PhysicalDimensions.EmptyString,
                PhysicalDimensions.EmptyString,
                PhysicalDimensions.EmptyString);

            writer.Write(dataString);
            // Ends with a comma, just as WriteBaselineData ends a baseline record.
            writer.Write(',');
        }

        #endregion Private Methods
    }
}
