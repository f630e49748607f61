/*
 * Writes each visible GNSS baseline that has a processing result to its own numbered XML file,
 * building a serializable object tree from the baseline, its points, instrument setups and stored
 * kernel results. Export must run first, because it loads the baselines, processing results,
 * antenna lookup and distance precision into fields that the Create methods read. Control runs
 * from CreateEllipseNeo through CreateApplication, CreateProject and CreateGpsResult to CreateSts.
 * CreateSts fills the target station and the coordinate differences, then adds antenna,
 * parameters, statistics and the reference station from matching kernel-result positions. Kernel
 * result groups are cached by processing result name for the life of the instance.
 */
using Alrinor.Sprout.Data.EllipseNeo.Base;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.EllipseNeo.Export
{
    internal sealed class EllipseNeoXmlExport
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private readonly DataContext context;
        /// <summary>
        /// Cache filled by TryGetResult, keyed by processing result name, so baselines that share
        /// one result load its kernel group only once per exporter instance.
        /// </summary>
        private readonly Dictionary<string, GNSSKernelResultGroup> dictionary = new Dictionary<string, GNSSKernelResultGroup>();
        /// <summary>
        /// Target directory; each export file name is combined with it.
        /// </summary>
        private readonly string path;
        /// <summary>
        /// The fields from here to linearPrecision are set by Export, and every Create method reads
        /// them, so they are unset or zero if a Create method runs first.
        /// </summary>
        private ICatalogOperationUnit catalogOperationUnit;
        private Dictionary<IGNSSAntenna, List<IGNSSAntenna>> gnssAntennas;
        private List<GNSSBaseline> gnssBaselines;
        private List<GNSSProcessingResult> gnssProcessingResults;
        /// <summary>
        /// Digits passed to Math.Round for lengths and standard deviations; with 3, a value of
        /// 12.34567 is written as 12.346, and with the default 0 it becomes 12.
        /// </summary>
        private int linearPrecision;
        /// <summary>
        /// Fallback used when the context has no application information; it supplies the product
        /// name, version and company name written to the file.
        /// </summary>
        private readonly ApplicationInformation undefinedApplicationInformation = new ApplicationInformation("geo-vendor.example", "Alrinor Infinity", "2.0", string.Empty);

        public EllipseNeoXmlExport(DataContext context, string path)
        {
            // Path is checked before context, so an empty path throws ArgumentNullException even
            // when context is also null.
            if (string.IsNullOrEmpty(path))
                throw new ArgumentNullException(nameof(path));
            this.path = path;
            if (context == null)
                throw new ArgumentNullException(nameof(context));
            this.context = context;
        }

        /// <summary>
        /// Returns null, with a warning, for a null point or a point whose position is missing or
        /// not WGS84. Otherwise the result always carries the position type, and gains WGS84 blocks
        /// only for the forms the extended position can supply.
        /// </summary>
        public Position CreatePosition(ITechnicalPoint technicalPoint)
        {
            if (technicalPoint != null)
            {
                if (technicalPoint.Position == null || !technicalPoint.Position.IsWGS84())
                {
                    Logger.Warn("Export of a position is only implemented for WGS84 positions.");
                    return null;
                }
            }
            else
            {
                Logger.Warn("When trying to export position 'null' technical point was provided.");
                return null;
            }

            var position = new Position { Type = EllipseNeoConversion.CreatePositionType(technicalPoint.Position) };

            // The extended position uses the context's ordinate and transformation providers to
            // derive the Cartesian and ellipsoidal WGS84 forms of the point.
            var extendedPosition = CreateExtendedPosition(technicalPoint);
            IPosition cartesianPosition = extendedPosition.WGS84CartesianPosition;
            IPosition ellipsoidalPosition = extendedPosition.WGS84EllipsoidalPosition;

            // With neither form available, the position holds only its Type and no W84 element.
            if (cartesianPosition == null && ellipsoidalPosition == null)
                return position;

            position.W84 = new PositionW84();

            if (cartesianPosition != null)
                position.W84.XYZ = CreateWgs84CartesianPosition(cartesianPosition);

            if (ellipsoidalPosition != null)
            {
                position.W84.LLH = CreateWgs84EllipsoidalPosition(ellipsoidalPosition);
                // Coordinate quality comes only from the ellipsoidal form and stays null when it
                // cannot be computed.
                position.CQ = CreateCoordinateQuality(ellipsoidalPosition);
            }

            return position;
        }

        public void Export(ICatalogOperationUnit unit, List<string> exportedFiles)
        {
            catalogOperationUnit = unit ?? throw new ArgumentNullException(nameof(unit));
            if (exportedFiles == null) throw new ArgumentNullException(nameof(exportedFiles));

            // Read on every call, so a change in project unit settings affects the next export.
            linearPrecision = context.ProjectSettings.UnitSettings.DistanceUnitPrecision;

            // One catalog query returns both entity types; they are split by OfType below.
            var entities = this.catalogOperationUnit.Get<Entity>(typeof(GNSSProcessingResult), typeof(GNSSBaseline));

            // Only baselines pass through the context filter; processing results are kept
            // unfiltered for lookup by Id.
            gnssBaselines = context.GetFiltered<GNSSBaseline>(entities.OfType<GNSSBaseline>()).ToList();
            gnssProcessingResults = entities.OfType<GNSSProcessingResult>().ToList();

            gnssAntennas = GNSSAntenna.CreateAntennaLookup(context.QueryCache.GNSSAntennas);

            // Returning early leaves exportedFiles unchanged and writes no file.
            if (!gnssBaselines.Any())
            {
                Logger.Warn("No GNSS network baseline found.");
                return;
            }

            // Hidden baselines and those without a processing result reference are skipped, so
            // file numbering counts only exported baselines.
            var exportBaselines = gnssBaselines.Where(bl => !bl.IsHidden() && bl.GNSSProcessingResult != null).ToList();

            if (!exportBaselines.Any())
            {
                Logger.Warn("No visible GNSS network baseline found.");
                return;
            }

            // Numbering starts at 1: the third exported baseline is written as
            // "3.EllipseNeo_GPS.xml" in the target directory.
            int index = 0;
            foreach (var baseline in exportBaselines)
            {
                var fileName = string.Concat(++index, ".EllipseNeo_GPS.xml");
                // This local path shadows the directory field and holds the full file path.
                var path = System.IO.Path.Combine(this.path, fileName);

                var computedBaseline = CreateEllipseNeo(baseline);

                var ns = new XmlSerializerNamespaces();
                ns.Add("qa", "EllipseNeo_QA");

                var serializer = new XmlSerializer(typeof(EllipseNeoXml));
                // Opening with append false replaces any existing file of the same name; the
                // XmlWriter is disposed inside, so it flushes before the stream closes.
                using (var streamWriter = new System.IO.StreamWriter(path, false, EllipseNeoFile.Encoding))
                {
                    var xmlWriterSettings = new XmlWriterSettings { Indent = true };
                    using (var writer = XmlWriter.Create(streamWriter, xmlWriterSettings))
                        serializer.Serialize(writer, computedBaseline, ns);
                }

                // Only the bare file name, not the full path, is reported, and only when the file
                // is present after writing.
                var fileExists = System.IO.File.Exists(path);

                if (fileExists)
                    exportedFiles.Add(fileName);
            }
        }

        /// <summary>
        /// Returns an empty AntennaInfo when the setup has no track antenna info or the lookup
        /// finds no antennas. Otherwise it fills the name and the rounded L1 and L2 GPS phase
        /// offsets from the first calibration that matches the processing parameters.
        /// </summary>
        private AntennaInfo CreateAntennaInfo(IGNSSInstrumentSetup gnssInstrumentSetup, IGNSSProcessingParameters processingParameters)
        {
            var antennaInfo = new AntennaInfo();

            var trackAntennaInfo = gnssInstrumentSetup?.Interval?.Track?.AntennaInfo;
            if (trackAntennaInfo == null)
            {
                Logger.Warn("No antenna information found for the GNSS instrument setup.");
                return antennaInfo;
            }

            antennaInfo.Name = trackAntennaInfo.IGSName;

            var l1Frequency = new GNSSFrequency(Dom.Gnss.SatelliteSystem.GPS, Dom.Gnss.FrequencyBand.L1);
            var l2Frequency = new GNSSFrequency(Dom.Gnss.SatelliteSystem.GPS, Dom.Gnss.FrequencyBand.L2);

            var antennas = new List<IGNSSAntenna>();
            // TryGetAntennas replaces the list created above through its out parameter.
            if (!GNSSAntenna.TryGetAntennas(gnssAntennas, trackAntennaInfo, out antennas))
                return antennaInfo;

            IGNSSAntennaCalibration selectedCalibration = null;
            foreach (var currentCalibration in antennas)
            {
                if (currentCalibration.Calibrations == null)
                    continue;
                foreach (var innerCalibration in currentCalibration.Calibrations)
                {
                    // Calibrations without values are skipped, so the later TryGetValue calls
                    // always have a dictionary to search.
                    if (innerCalibration.CalibrationValues == null)
                        continue;

                    if (innerCalibration.CorrectionKind == processingParameters.AntennaCalibrationCorrectionKind)
                    {
                        // The agency comparison is an ordinal, case-sensitive string.Equals.
                        if (string.Equals(innerCalibration.Agency, processingParameters.AntennaCalibrationAgency))
                        {
                            selectedCalibration = innerCalibration;
                            break;
                        }
                    }
                }

                // Together with the inner break, this stops at the first match, so earlier
                // antennas and earlier calibrations take precedence.
                if (selectedCalibration != null)
                    break;
            }

            if (selectedCalibration != null)
            {
                // A frequency missing from the calibration values leaves its three offset fields
                // at their defaults.
                if (selectedCalibration.CalibrationValues.TryGetValue(l1Frequency, out IGNSSAntennaFrequencyCalibration l1Calibration))
                {
                    antennaInfo.AntL1EPhO = System.Math.Round(l1Calibration.East, linearPrecision);
                    antennaInfo.AntL1NPhO = System.Math.Round(l1Calibration.North, linearPrecision);
                    antennaInfo.AntL1PhO = System.Math.Round(l1Calibration.Up, linearPrecision);
                }

                if (selectedCalibration.CalibrationValues.TryGetValue(l2Frequency, out IGNSSAntennaFrequencyCalibration l2Calibration))
                {
                    antennaInfo.AntL2EPhO = System.Math.Round(l2Calibration.East, linearPrecision);
                    antennaInfo.AntL2NPhO = System.Math.Round(l2Calibration.North, linearPrecision);
                    antennaInfo.AntL2PhO = System.Math.Round(l2Calibration.Up, linearPrecision);
                }
            }

            return antennaInfo;
        }

        private Application CreateApplication(IGNSSBaseline baseline)
        {
            var application = new Application();
            var currentApplicationInformation = context.ApplicationInformation ?? undefinedApplicationInformation;
            // The version text is split on dots, so "2.0" is passed as the parts "2" and "0".
            application.Version = EllipseNeoConversion.CreateVersion(currentApplicationInformation.Version.ToString().Split(new[] { '.' }));
            application.Name = currentApplicationInformation.ProductName;

            // SingleOrDefault yields null when no processing result has the referenced Id, and
            // throws InvalidOperationException when more than one does.
            var processingResult = gnssProcessingResults.SingleOrDefault(r => r.Id == baseline.GNSSProcessingResult.Result);
            application.Project = CreateProject(baseline, processingResult);

            return application;
        }

        /// <summary>
        /// Returns null when the position cannot compute its standard deviations; otherwise each
        /// value is rounded to the distance precision.
        /// </summary>
        private CoordinateQuality CreateCoordinateQuality(IPosition position)
        {
            if (position.ComputeCoordinateQuality(out var horizontalStdDev, out var verticalStdDev, out var horizontalVerticalStdDev))
            {
                var retValue = new CoordinateQuality();
                retValue.Hgt = new CoordinateQualityHgt { Value = System.Math.Round(verticalStdDev, linearPrecision) };
                retValue.Pos = new CoordinateQualityPos { Value = System.Math.Round(horizontalStdDev, linearPrecision) };
                retValue.PosHgt = new CoordinateQualityPosHgt { Value = System.Math.Round(horizontalVerticalStdDev, linearPrecision) };

                return retValue;
            }

            return null;
        }

        /// <summary>
        /// Cartesian differences are always written. The ellipsoidal block is added only when both
        /// ends are WGS84 with XYZ and are, or can be converted to, ellipsoidal.
        /// </summary>
        private DCrd CreateDCrd(IGNSSMeasurement baseline)
        {
            var retValue = new DCrd();

            retValue.W84 = new DCrdW84();
            retValue.W84.DXYZ = new DCrdW84DXYZ
            {
                DX = System.Math.Round(baseline.DX, linearPrecision),
                DY = System.Math.Round(baseline.DY, linearPrecision),
                DZ = System.Math.Round(baseline.DZ, linearPrecision)
            };

            var start = new Alrinor.Sprout.Dom.Position(baseline.SourcePosition());
            if (!start.IsWGS84() || !start.HasXYZ())
                return retValue;

            // Short-circuit: the conversion runs only when the start position is not already
            // ellipsoidal, and a failed conversion returns only the Cartesian part.
            if (!start.IsEllipsoidal() && !start.ConvertWGS84CartesianToEllipsoidal())
                return retValue;

            var target = new Alrinor.Sprout.Dom.Position(baseline.TargetPosition());
            if (!target.IsWGS84() || !target.HasXYZ())
                return retValue;

            if (!target.IsEllipsoidal() && !target.ConvertWGS84CartesianToEllipsoidal())
                return retValue;

            // After conversion, X, Y and Z hold latitude, longitude and height. The differences
            // are target minus start and are not rounded, so a start latitude of 47.1 and a target
            // of 47.2 give DLat 0.1; only the distance is rounded.
            retValue.W84.DLLH = new DCrdW84DLLH
            {
                DLat = target.X - start.X,
                DLon = target.Y - start.Y,
                DH = target.Z - start.Z,
                DistS = System.Math.Round(baseline.CalculateLength(), linearPrecision)
            };

            // The distance standard deviation block is omitted when it cannot be calculated.
            if (baseline.CalculateStandardDeviationLength(out double stdDeviationLength))
                retValue.W84.DLLH.SdAbs = new DCrdW84DLLHSdAbs { SdDistS = System.Math.Round(stdDeviationLength, linearPrecision) };

            return retValue;
        }

        private EllipseNeoXml CreateEllipseNeo(IGNSSBaseline computedBaseline)
        {
            // The root name is the company name, from the context or from the fallback
            // information.
            var retValue = new EllipseNeoXml { Name = context.ApplicationInformation != null ? context.ApplicationInformation.CompanyName : undefinedApplicationInformation.CompanyName };
            retValue.Application = CreateApplication(computedBaseline);

            return retValue;
        }

        private ExtendedPosition CreateExtendedPosition(ITechnicalPoint technicalPoint)
        {
            return new ExtendedPosition(technicalPoint, context.OrdinateProvider, context.TransformationSetProvider);
        }

        private GpsResult CreateGpsResult(IGNSSBaseline baseline, IGNSSProcessingResult processingResult)
        {
            var gpsResult = new GpsResult
            {
                Sts = CreateSts(baseline, processingResult)
            };

            // processingResult can be null when CreateApplication found no match; then only the
            // station block is written.
            if (processingResult?.Parameter != null)
                gpsResult.ProcPar = EllipseNeoConversion.CreateProcPar(processingResult.Parameter);

            return gpsResult;
        }

        /// <summary>
        /// Returns null, with a warning, for a null point; Crd may still be null when
        /// CreatePosition rejects the point's position.
        /// </summary>
        private Point CreatePoint(ITechnicalPoint technicalPoint)
        {
            if (technicalPoint == null)
            {
                Logger.Warn("When trying to export technicalPoint 'null' technical point was provided.");
                return null;
            }
            var point = new Point { Name = technicalPoint.PointId() };
            point.Cl = EllipseNeoConversion.ToPointClass(technicalPoint.PointRole);
            point.SCl = EllipseNeoConversion.ToPointSubClass(technicalPoint.PointRole);
            point.Epoch = EllipseNeoConversion.CreatePointEpoch(technicalPoint);
            point.Crd = CreatePosition(technicalPoint);

            return point;
        }

        private Project CreateProject(IGNSSBaseline baseline, IGNSSProcessingResult processingResult)
        {
            var retValue = new Project { Name = context.ProjectMetadata.Name };

            retValue.GpsResult = CreateGpsResult(baseline, processingResult);

            return retValue;
        }

        /// <summary>
        /// Copies the mean error and cofactor entries unrounded; the three standard deviations are
        /// added, rounded, only when they can be computed. Returns null for missing quality.
        /// </summary>
        private Quality CreateQuality(IQuality coordinateQuality)
        {
            if (coordinateQuality != null)
            {
                var retValue = new Quality();

                retValue.M0 = coordinateQuality.MeanError;
                retValue.Q11 = coordinateQuality.Q11;
                retValue.Q12 = coordinateQuality.Q12;
                retValue.Q13 = coordinateQuality.Q13;
                retValue.Q22 = coordinateQuality.Q22;
                retValue.Q23 = coordinateQuality.Q23;
                retValue.Q33 = coordinateQuality.Q33;

                // The out order here differs from CreateCoordinateQuality: the combined value
                // comes first and becomes Sd1.
                if (coordinateQuality.ComputeStandardDeviations(out var horizontalVerticalStdDev, out var horizontalStdDev, out var verticalStdDev))
                {
                    retValue.Sd1 = new QualitySd1 { Value = System.Math.Round(horizontalVerticalStdDev, linearPrecision) };
                    retValue.Sd2 = new QualitySd2 { Value = System.Math.Round(horizontalStdDev, linearPrecision) };
                    retValue.Sd3 = new QualitySd3 { Value = System.Math.Round(verticalStdDev, linearPrecision) };
                }

                return retValue;
            }

            return null;
        }

        /// <summary>
        /// Describes the source end of the baseline, which acts as the reference station, using the
        /// given parameters to select the antenna calibration.
        /// </summary>
        private Reference CreateReference(IMeasurement baseline, IGNSSProcessingParameters processingParameters)
        {
            var reference = new Reference();
            reference.Rec = EllipseNeoConversion.CreateReceiver(baseline.SourceGNSSInstrumentSetup());
            reference.Ant = CreateAntennaInfo(baseline.SourceGNSSInstrumentSetup(), processingParameters);
            reference.Pnt = CreatePoint(baseline.SourceTechnicalPoint());
            // A NaN default passes through Math.Round unchanged, so a missing antenna height is
            // written as NaN.
            reference.AntHgt = System.Math.Round(baseline.SourceGNSSInstrumentSetup().TrueVerticalAntennaHeight(double.NaN), linearPrecision);

            return reference;
        }

        /// <summary>
        /// Fills the target end: receiver, point, coordinate differences, occupation epoch, antenna
        /// height and DOPs. Result-dependent fields are added only when a processing result exists
        /// and its kernel result group can be loaded.
        /// </summary>
        private Sts CreateSts(IGNSSBaseline baseline, IGNSSProcessingResult processingResult)
        {
            var sts = new Sts();

            sts.Rec = EllipseNeoConversion.CreateReceiver(baseline.TargetGNSSInstrumentSetup());
            sts.Pnt = CreatePoint(baseline.TargetTechnicalPoint());
            sts.DCrd = CreateDCrd(baseline);
            sts.TSCE = EllipseNeoConversion.CreateEpoch(baseline.StartOfOccupation, baseline.EndOfOccupation(), baseline.OccupationTime);
            sts.AntHgt = System.Math.Round(baseline.TargetGNSSInstrumentSetup().TrueVerticalAntennaHeight(double.NaN), linearPrecision);

            sts.DOPs = EllipseNeoConversion.CreateDOPs(baseline);

            if (processingResult == null)
                return sts;
            var currentCache = context.QueryCache;
            // Ids of the GNSS positions stored for this result, gathered from the query cache
            // collections; only kernel positions in this set are used.
            var storedPositionIds = processingResult.GetStoredGNSSPositionIds(currentCache.TechnicalPoints, currentCache.GNSSInstrumentSetups, currentCache.GNSSBaselines, currentCache.GNSSChains);
            var result = TryGetResult(catalogOperationUnit, processingResult);
            if (result == null)
                return sts;
            var stateStates = result.KernelResults.WhereNotNull();

            // Every matching position overwrites the same fields, so the last match over all
            // kernel results determines what is written.
            foreach (var kernelResult in stateStates)
            {
                foreach (var kernelResultPosition in kernelResult.Positions)
                {
                    if (!storedPositionIds.Contains(kernelResultPosition.PositionId))
                        continue;
                    sts.Ant = CreateAntennaInfo(baseline.TargetGNSSInstrumentSetup(), kernelResult.UsedProcessingParameters);
                    sts.ProcPar = (ProcessingParameters)EllipseNeoConversion.CreateUsedProcPar(kernelResult.UsedProcessingParameters, baseline);
                    // The solution type is taken from the processing parameters just built, so
                    // those must be set first.
                    sts.SolTyp = sts.ProcPar.SolTyp;
                    sts.GnssType = EllipseNeoConversion.ToGnssType(((IGNSSMeasurement)baseline).SystemUsed);
                    sts.Freq = EllipseNeoConversion.ToFrequencyBand(baseline.FrequencyBand, kernelResult.UsedProcessingParameters.SolutionKind);
                    sts.Amb = EllipseNeoConversion.GetAmbuiguityStatisticsOverall(kernelResult.AmbiguityStatistic);
                    sts.TrackStat = EllipseNeoConversion.CreateTrackingStatistics(kernelResultPosition, kernelResult, kernelResult.UsedProcessingParameters.SatelliteSystem);
                    sts.AmbStat = EllipseNeoConversion.CreateAmbiguityStatistics(kernelResult.AmbiguityStatistic, kernelResult.UsedProcessingParameters.SatelliteSystem);
                    sts.Ref = CreateReference(baseline, kernelResult.UsedProcessingParameters);
                }
            }

            return sts;
        }

        /// <summary>
        /// All three Cartesian coordinates are rounded to the distance precision.
        /// </summary>
        private PositionW84XYZ CreateWgs84CartesianPosition(IPosition position)
        {
            var retValue = new PositionW84XYZ();
            retValue.X = System.Math.Round(position.X, linearPrecision);
            retValue.Y = System.Math.Round(position.Y, linearPrecision);
            retValue.Z = System.Math.Round(position.Z, linearPrecision);
            retValue.Qlty = CreateQuality(position.Quality);

            return retValue;
        }

        private PositionW84LLH CreateWgs84EllipsoidalPosition(IPosition position)
        {
            var retValue = new PositionW84LLH();

            // Latitude and longitude are written unrounded; only the ellipsoidal height is rounded
            // to the distance precision.
            retValue.Lat = position.X;
            retValue.Lon = position.Y;
            retValue.HE = System.Math.Round(position.Z, linearPrecision);
            retValue.Qlty = CreateQuality(position.Quality);

            return retValue;
        }

        /// <summary>
        /// Checks the cache first, then loads through the processing result. Only successful loads
        /// are cached, so a failed load is retried on every call and returns null each time.
        /// </summary>
        private GNSSKernelResultGroup TryGetResult(ICatalogOperationUnit unit, IResult gnssProcessingResult)
        {
            GNSSKernelResultGroup result;

            if (dictionary.TryGetValue(gnssProcessingResult.Name, out result))
                return result;

            if (gnssProcessingResult.TryGetResult(unit, out result))
            {
                dictionary.Add(gnssProcessingResult.Name, result);
                return result;
            }

            return null;
        }
    }
}
