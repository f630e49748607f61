/*
 * Writes survey points, and optionally the GNSS baselines measured between them, from a data
 * context into a fixed-width text file with optional record keywords. The constructor opens the
 * output file, and Export then does all the work. Export reads the options and unit settings into
 * fields, opens a catalog read unit, and writes a header. It then writes either points chosen by
 * role or the points touched by visible baselines. Every point goes through WriteTechnicalPoint,
 * which resolves coordinates through TryGetPosition and then calls the optional record writers.
 * The writers depend on the fields that Export sets, so they are valid only during Export.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

using Alrinor.Sprout.Data.SkiAscii.Base;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility.Comparer;

namespace Alrinor.Sprout.Data.SkiAscii.Export
{
    /// <summary>
    /// Export target for one file: the stream opened in the constructor is handed to the
    /// StreamWriter in Export, and disposing that writer closes it, so a second Export call has no
    /// open stream to write to.
    /// </summary>
    internal sealed class SkiAsciiFileExport : SkiAsciiFile
    {
        /// <summary>
        /// Kept so that the ExportResult can name the written file.
        /// </summary>
        private readonly FileInfo fileInfo;
        /// <summary>
        /// Read from the catalog in Export and may be null, in which case WriteCode writes no code
        /// records.
        /// </summary>
        private CodeLookupTable codeLookupTable;
        private DataContext dataContext;
        /// <summary>
        /// Decimal places used for latitude and longitude when the file is ellipsoidal.
        /// </summary>
        private int latLongUnitPrecision;
        /// <summary>
        /// File unit used by every ToDistanceString call and named in the header.
        /// </summary>
        private LinearUnit linearUnit;
        private int linearUnitPrecision;
        /// <summary>
        /// Export options; when the context holds none of this kind, a default
        /// SkiAsciiExportOptions instance is used.
        /// </summary>
        private ISkiAsciiExportOptions skiAsciiExportOptions;
        /// <summary>
        /// Built in Export from the datum, coordinate system and height kind chosen in the options;
        /// every position written is converted into it.
        /// </summary>
        private CoordinateReferenceSystem targetCRS;
        /// <summary>
        /// Maps each point that owns baselines to those baselines; built only for non-Points kinds
        /// and read when writing Baselines files.
        /// </summary>
        private EntityDictionary<ITechnicalPoint, IList<IGNSSBaseline>> technicalPointToBaselines;
        /// <summary>
        /// Taken from the data context without a null check; TryGetPosition refuses points that
        /// need a transformation while it is null.
        /// </summary>
        private ITransformationSetProvider transformationSetProvider;

        /// <summary>
        /// Throws ArgumentNullException for a null file before anything is opened.
        /// </summary>
        public SkiAsciiFileExport(FileInfo fileInfo)
        {
            this.fileInfo = fileInfo != null ? fileInfo : throw new ArgumentNullException(nameof(fileInfo));
            // The file is opened for writing as soon as the object is built. FileMode.Create
            // truncates an existing file, so none of its old bytes remain after the export.
            this.SkiAsciiFileStream = (FileStream)fileInfo.Open(FileMode.Create, FileAccess.Write);
        }

        /// <summary>
        /// Fills the shared fields, writes the header and the point records, and always reports
        /// HasDataExported as true, even when no point passed the filters.
        /// </summary>
        public override ExportResult Export(DataContext context)
        {
            this.dataContext = context ?? throw new ArgumentNullException(nameof(context));

            // The options must implement ISkiAsciiExportOptions to take effect; any other options
            // object falls back to defaults.
            this.skiAsciiExportOptions = this.dataContext.Options as ISkiAsciiExportOptions ?? new SkiAsciiExportOptions();
            this.transformationSetProvider = this.dataContext.TransformationSetProvider;
            // Positions are converted into this CRS when points and baseline source positions are
            // written.
            this.targetCRS = new CoordinateReferenceSystem
            {
                GeodeticDatum = this.skiAsciiExportOptions.GeodeticDatum,
                CoordinateSystem = this.skiAsciiExportOptions.CoordinateSystem,
                HeightKind = this.skiAsciiExportOptions.HeightKind,
            };

            var exportResult = new ExportResult(this.fileInfo) { DataFormat = "SKI-Ascii" };

            // With no project settings, or none for units, the default UnitSettings supply the
            // unit and both precisions.
            IUnitSettings unitSettings = (this.dataContext.ProjectSettings?.UnitSettings) ?? new UnitSettings();

            // Maps the project distance unit onto the unit enum used in this file.
            this.linearUnit = Conversion.ToSkiAsciiUnit(unitSettings.DistanceUnit);
            if (this.linearUnit == LinearUnit.Undefined)
            {
                this.linearUnit = LinearUnit.Undefined;
            }

            this.linearUnitPrecision = unitSettings.DistanceUnitPrecision;
            this.latLongUnitPrecision = unitSettings.LatLongUnitPrecision;

            // All catalog reads, including the lazy point and baseline queries below, happen
            // inside this read unit, so the writing must finish before it is disposed.
            using (var catalogOperationUnit = (ICatalogOperationUnit)this.dataContext.Catalog.BeginRead())
            {
                this.codeLookupTable = catalogOperationUnit.Get<CodeLookupTable>().FirstOrDefault();

                using (StreamWriter textWriter = new StreamWriter(this.SkiAsciiFileStream))
                {
                    // Called once before any point is written, so WriteCode lookups run against a
                    // synchronized table.
                    this.codeLookupTable?.Synchronize();

                    if (this.skiAsciiExportOptions.IncludeHeader)
                    {
                        this.WriteHeader(textWriter);
                    }

                    // Every kind other than Points exports only the points that are endpoints of
                    // visible, filtered baselines; points with no baseline are not written.
                    if (this.skiAsciiExportOptions.Kind != SkiAsciiFileKind.Points)
                    {
                        // Hidden baselines are dropped before the context filter runs, and the
                        // result is materialized because it is walked once here and then kept in
                        // the map.
                        var gnssBaselines = this.dataContext.GetFiltered(catalogOperationUnit.Get<GNSSBaseline>().Where(b => !b.IsHidden())).ToList();

                        this.technicalPointToBaselines = new EntityDictionary<ITechnicalPoint, IList<IGNSSBaseline>>();

                        var measuredTechnicalPoints = new EntitySet<ITechnicalPoint>();

                        foreach (GNSSBaseline gnssBaseline in gnssBaselines)
                        {
                            // Both endpoints are collected for output, and the set keeps each
                            // point once even when it ends many baselines.
                            measuredTechnicalPoints.AddIfNotNull(gnssBaseline.SourceTechnicalPoint());
                            measuredTechnicalPoints.AddIfNotNull(gnssBaseline.TargetTechnicalPoint());

                            // Picks which endpoint owns the baseline in the file: the target point
                            // in Ski2 compatible mode and the source point otherwise. The baseline
                            // is written beneath that point's record.
                            ITechnicalPoint baselineTechnicalPoint = this.skiAsciiExportOptions.Ski2Compatible
                                ? gnssBaseline.TargetTechnicalPoint()
                                : gnssBaseline.SourceTechnicalPoint();
                            // A baseline whose owning endpoint is missing is still counted through
                            // its other endpoint, but it is never written.
                            if (baselineTechnicalPoint == null)
                            {
                                continue;
                            }

                            this.technicalPointToBaselines.GetOrAdd(baselineTechnicalPoint, tc => new List<IGNSSBaseline>()).Add(gnssBaseline);
                        }

                        // Points whose raw data is deleted are skipped after sorting, and any
                        // baselines they own are skipped with them.
                        foreach (ITechnicalPoint technicalPoint in OrderBy(measuredTechnicalPoints, this.skiAsciiExportOptions.SortKind).Where(tp => !tp.IsRawDataDeleted()))
                        {
                            this.WriteTechnicalPoint(technicalPoint, textWriter);
                        }
                    }
                    else
                    {
                        // The selected role categories are expanded into the set of roles that may
                        // be exported.
                        HashSet<PointRole> exportablePointRoles = this.skiAsciiExportOptions.PointRoleCategories.PointRoles();

                        IEnumerable<TechnicalPoint> technicalPoints = this.dataContext.GetFiltered(catalogOperationUnit.Get<TechnicalPoint>());

                        // A non-empty role set acts as a filter. An empty one selects the points
                        // that the role comparer ranks highest, rather than all points.
                        if (exportablePointRoles.Count != 0)
                        {
                            technicalPoints = technicalPoints.Where(tp => exportablePointRoles.Contains(tp.PointRole)).ToList();
                        }
                        else
                        {
                            technicalPoints = TechnicalPointByRoleComparer.Instance.GetHighestPointRoles(technicalPoints).OfType<TechnicalPoint>().ToList();
                        }

                        foreach (ITechnicalPoint technicalPoint in OrderBy(technicalPoints, this.skiAsciiExportOptions.SortKind).Where(tp => !tp.IsRawDataDeleted()))
                        {
                            this.WriteTechnicalPoint(technicalPoint, textWriter);
                        }
                    }
                }
            }

            exportResult.HasDataExported = true;
            return exportResult;
        }

        /// <summary>
        /// Orders the points for output. Name uses natural string order, so "P2" comes before
        /// "P10". DateTime sorts on the point's timestamp, and any other kind keeps the incoming
        /// order.
        /// </summary>
        private static IEnumerable<ITechnicalPoint> OrderBy(IEnumerable<ITechnicalPoint> technicalPoints, DataSortKind dataSortKind)
        {
            switch (dataSortKind)
            {
                case DataSortKind.Name:
                    return technicalPoints.OrderBy(tp => tp.PointId(), NaturalStringComparer.DefaultInstance);
                case DataSortKind.DateTime:
                    return technicalPoints.OrderBy(tp => tp.DateTime);
                default:
                    return technicalPoints;
            }
        }

        /// <summary>
        /// Turns a baseline vector into differences of ellipsoidal coordinates. The source point is
        /// taken in WGS84 both ellipsoidally and cartesian, the vector DX/DY/DZ is added to the
        /// cartesian form, and the sum is converted back to ellipsoidal. The outputs are target
        /// minus source, for example in latitude, longitude and height. It returns false, with NaN
        /// outputs and null quality, when the source point, its position or either conversion is
        /// missing.
        /// </summary>
        private bool TryConvertWGS84CartesianToEllipsoidal(IGNSSMeasurement gnssMeasurement, out double dx, out double dy, out double dz, out IQuality quality)
        {
            dx = double.NaN;
            dy = double.NaN;
            dz = double.NaN;
            quality = null;

            ITechnicalPoint technicalPoint = (ITechnicalPoint)gnssMeasurement.SourceTechnicalPoint();
            if (technicalPoint?.Position == null)
            {
                return false;
            }

            // This ellipsoidal WGS84 position is the reference that the converted target is
            // subtracted from.
            IPosition positionInSourceDatum = Conversion.ToCRS(this.transformationSetProvider, technicalPoint.DataSource, technicalPoint.Position, CoordinateReferenceSystem.WGS84);
            if (positionInSourceDatum == null)
            {
                return false;
            }

            IPosition wgs84CartesianPosition = Conversion.ToCRS(this.transformationSetProvider, technicalPoint.DataSource, technicalPoint.Position, CoordinateReferenceSystem.WGS84Cartesian);
            if (wgs84CartesianPosition == null)
            {
                return false;
            }

            // The measurement's quality travels with the target position so that it comes out of
            // the ellipsoidal conversion together with the coordinates.
            Position wgs84Position = new Position(wgs84CartesianPosition)
            {
                Quality = new Quality(gnssMeasurement.Quality),
            };

            // Adds the vector in the cartesian frame; for example a source at X=4000000.000 with
            // DX=12.345 gives a target at X=4000012.345 before conversion.
            wgs84Position.X += gnssMeasurement.DX;
            wgs84Position.Y += gnssMeasurement.DY;
            wgs84Position.Z += gnssMeasurement.DZ;

            Position result = new Position(wgs84Position);

            // Converts in place and reports failure, which turns into a false return with the NaN
            // defaults left in the outputs.
            if (!result.ConvertWGS84CartesianToEllipsoidal())
            {
                return false;
            }

            dx = result.X - positionInSourceDatum.X;
            dy = result.Y - positionInSourceDatum.Y;
            dz = result.Z - positionInSourceDatum.Z;
            quality = result.Quality;
            return true;
        }

        /// <summary>
        /// Resolves a point into the three file ordinates, the geoid separation, a coordinate type
        /// and two quality sets. It returns false when there is no point, when a transformation is
        /// needed but no provider is set, when the conversion fails, or when the coordinate type is
        /// unknown.
        /// </summary>
        private bool TryGetPosition(ITechnicalPoint technicalPoint, out double firstOrdinate, out double secondOrdinate, out double thirdOrdinate, out double geoidSeparation, out CoordinateType coordinateType, out IQuality quality, out IQuality additionalQuality)
        {
            firstOrdinate = double.NaN;
            secondOrdinate = double.NaN;
            thirdOrdinate = double.NaN;
            geoidSeparation = double.NaN;
            quality = null;
            additionalQuality = null;
            coordinateType = CoordinateType.Unknown;

            if (technicalPoint == null)
            {
                return false;
            }

            // A point already in the target coordinate system can be written without a
            // transformation provider; any other point cannot.
            if (technicalPoint.CRS().CoordinateSystemEquals(this.targetCRS) == false && this.transformationSetProvider == null)
            {
                return false;
            }

            IPosition positionInTargetCRS = Conversion.ToCRS(this.transformationSetProvider, technicalPoint.DataSource, technicalPoint.Position, this.targetCRS);
            if (positionInTargetCRS == null)
            {
                return false;
            }

            // For a local grid the file's first ordinate is Y and the second is X; for other
            // systems they keep the X, Y order.
            if (this.targetCRS.IsLocalGrid())
            {
                firstOrdinate = positionInTargetCRS.Y;
                secondOrdinate = positionInTargetCRS.X;
            }
            else
            {
                firstOrdinate = positionInTargetCRS.X;
                secondOrdinate = positionInTargetCRS.Y;
            }

            thirdOrdinate = positionInTargetCRS.Z;
            geoidSeparation = positionInTargetCRS.Undulation;
            // The type is derived from both the converted and the original position, and an
            // Unknown result makes the point unwritable.
            coordinateType = Conversion.ToCoordinateType(positionInTargetCRS, technicalPoint.Position);

            if (coordinateType == CoordinateType.Unknown)
            {
                return false;
            }

            quality = positionInTargetCRS.Quality;

            // For a cartesian target the second quality is taken from an ellipsoidal conversion in
            // the same datum, and that quality feeds the coordinate quality and error ellipse.
            // Other targets reuse the quality of the target position.
            if (this.targetCRS.IsCartesian())
            {
                CoordinateReferenceSystem geodeticCrs = new CoordinateReferenceSystem(this.targetCRS);
                geodeticCrs.CoordinateSystem = CoordinateSystemKind.Ellipsoidal;
                positionInTargetCRS = Conversion.ToCRS(this.transformationSetProvider, technicalPoint.DataSource, technicalPoint.Position, geodeticCrs);
            }

            // The ellipsoidal conversion may return null, which leaves the second quality null.
            additionalQuality = positionInTargetCRS?.Quality;

            // A point with no horizontal ordinates still counts when it has a height, so
            // height-only points are written. A point with neither horizontal ordinates nor a
            // height is rejected.
            if (double.IsNaN(firstOrdinate) || double.IsNaN(secondOrdinate))
            {
                return !double.IsNaN(thirdOrdinate);
            }

            return true;
        }

        /// <summary>
        /// Writes one baseline as a BS line holding the source position and an OB line holding the
        /// target point and the vector components, followed by the optional records. Baselines are
        /// written only when the target CRS is WGS84 and all three vector components are numbers.
        /// </summary>
        private void WriteBaseline(IGNSSMeasurement gnssMeasurement, TextWriter textWriter)
        {
            if (this.targetCRS.IsWGS84() == false)
            {
                return;
            }

            if (double.IsNaN(gnssMeasurement.DX))
            {
                return;
            }

            if (double.IsNaN(gnssMeasurement.DY))
            {
                return;
            }

            if (double.IsNaN(gnssMeasurement.DZ))
            {
                return;
            }

            ITechnicalPoint sourceTechnicalPoint = (ITechnicalPoint)gnssMeasurement.SourceTechnicalPoint();
            string sourcePointId = sourceTechnicalPoint?.PointId();

            ITechnicalPoint targetTechnicalPoint = (ITechnicalPoint)gnssMeasurement.TargetTechnicalPoint();
            string targetPointId = targetTechnicalPoint?.PointId();

            // Both endpoint ids are needed, because the BS line names the source and the OB line
            // names the target.
            if (string.IsNullOrEmpty(sourcePointId) || string.IsNullOrEmpty(targetPointId))
            {
                return;
            }

            IPosition sourcePosition = Conversion.ToCRS(this.transformationSetProvider, sourceTechnicalPoint.DataSource, sourceTechnicalPoint.Position, this.targetCRS);
            if (sourcePosition == null)
            {
                return;
            }

            // Ellipsoidal files print the source position with 11 decimals in 18 columns; other
            // files print distances in 13 columns. A missing height prints as '*' right-aligned in
            // 14 columns.
            textWriter.WriteLine($"{(this.skiAsciiExportOptions.IncludeKeywords ? "BS  " : string.Empty)}{sourcePointId.PadRight(16)}{(this.skiAsciiExportOptions.CoordinateSystem != CoordinateSystemKind.Ellipsoidal ? sourcePosition.X.ToDistanceString(this.linearUnit, this.linearUnitPrecision, false, MathNumberFormat.Invariant).PadLeft(13) : FastConvert.ToString(sourcePosition.X, 0, 11, MathNumberFormat.Invariant).PadLeft(18))}{(this.skiAsciiExportOptions.CoordinateSystem != CoordinateSystemKind.Ellipsoidal ? sourcePosition.Y.ToDistanceString(this.linearUnit, this.linearUnitPrecision, false, MathNumberFormat.Invariant).PadLeft(13) : FastConvert.ToString(sourcePosition.Y, 0, 11, MathNumberFormat.Invariant).PadLeft(18))}{(double.IsNaN(sourcePosition.Z) ? $"{'*',14}" : sourcePosition.Z.ToDistanceString(this.linearUnit, this.linearUnitPrecision, false, MathNumberFormat.Invariant).PadLeft(13))}");

            double dx, dy, dz;
            IQuality quality;

            // The BS line is already written when this runs, so a failed conversion leaves that BS
            // line without a following OB line.
            if (this.TryConvertWGS84CartesianToEllipsoidal(gnssMeasurement, out dx, out dy, out dz, out quality) == false)
            {
                return;
            }

            // For a cartesian target the raw cartesian vector is written, replacing the
            // ellipsoidal differences just computed. The conversion above still has to succeed
            // first.
            if (this.targetCRS.IsCartesian())
            {
                dx = gnssMeasurement.DX;
                dy = gnssMeasurement.DY;
                dz = gnssMeasurement.DZ;
            }

            textWriter.WriteLine($"{(this.skiAsciiExportOptions.IncludeKeywords ? "OB  " : string.Empty)}{targetPointId.PadRight(16)}{(this.skiAsciiExportOptions.CoordinateSystem != CoordinateSystemKind.Ellipsoidal ? dx.ToDistanceString(this.linearUnit, this.linearUnitPrecision, false, MathNumberFormat.Invariant).PadLeft(13) : FastConvert.ToString(dx, 0, 11, MathNumberFormat.Invariant).PadLeft(18))}{(this.skiAsciiExportOptions.CoordinateSystem != CoordinateSystemKind.Ellipsoidal ? dy.ToDistanceString(this.linearUnit, this.linearUnitPrecision, false, MathNumberFormat.Invariant).PadLeft(13) : FastConvert.ToString(dy, 0, 11, MathNumberFormat.Invariant).PadLeft(18))}{dz.ToDistanceString(this.linearUnit, this.linearUnitPrecision, false, MathNumberFormat.Invariant).PadLeft(13)}");

            if (skiAsciiExportOptions.IncludeBaselineCovariance)
            {
                // Non-ellipsoidal files get the measurement's own covariance, while ellipsoidal
                // files get the quality carried through the ellipsoidal conversion.
                WriteQuality(this.skiAsciiExportOptions.CoordinateSystem != CoordinateSystemKind.Ellipsoidal ? gnssMeasurement.Quality : quality, "BQ", textWriter);
            }

            if (skiAsciiExportOptions.IncludeAntennaHeightAndOffset)
            {
                WriteBaselineAntennaHeightAndOffset(gnssMeasurement, textWriter);
            }

            if (skiAsciiExportOptions.IncludeEpochInfo)
            {
                WriteEpochInfo(gnssMeasurement, textWriter);
            }

            if (skiAsciiExportOptions.IncludeRelativeErrorEllipses)
            {
                // The relative ellipse always uses the quality from the ellipsoidal conversion,
                // whatever the file's coordinate system.
                WriteErrorEllipse(quality, textWriter);
            }
        }

        /// <summary>
        /// Writes a BP line for the source antenna and a BT line for the target antenna. Both
        /// setups and both true vertical heights must exist, otherwise neither line is written. The
        /// second value on each line, the offset, is always written as zero.
        /// </summary>
        private void WriteBaselineAntennaHeightAndOffset(IMeasurement gnssMeasurement, TextWriter textWriter)
        {
            IGNSSInstrumentSetup sourceInstrumentSetup = (IGNSSInstrumentSetup)gnssMeasurement.SourceGNSSInstrumentSetup();
            if (sourceInstrumentSetup == null)
            {
                return;
            }

            double sourceVerticalAntennaHeight = sourceInstrumentSetup.TrueVerticalAntennaHeight(double.NaN);
            if (double.IsNaN(sourceVerticalAntennaHeight))
            {
                return;
            }

            IGNSSInstrumentSetup targetInstrumentSetup = (IGNSSInstrumentSetup)gnssMeasurement.TargetGNSSInstrumentSetup();
            if (targetInstrumentSetup == null)
            {
                return;
            }

            double targetVerticalAntennaHeight = targetInstrumentSetup.TrueVerticalAntennaHeight(double.NaN);
            if (double.IsNaN(targetVerticalAntennaHeight))
            {
                return;
            }

            textWriter.WriteLine($"{(this.skiAsciiExportOptions.IncludeKeywords ? "BP  " : string.Empty)}{sourceVerticalAntennaHeight.ToDistanceString(this.linearUnit, this.linearUnitPrecision, false, MathNumberFormat.Invariant).PadLeft(14)}{0d.ToDistanceString(this.linearUnit, this.linearUnitPrecision, false, MathNumberFormat.Invariant).PadLeft(14)}");
            textWriter.WriteLine($"{(this.skiAsciiExportOptions.IncludeKeywords ? "BT  " : string.Empty)}{targetVerticalAntennaHeight.ToDistanceString(this.linearUnit, this.linearUnitPrecision, false, MathNumberFormat.Invariant).PadLeft(14)}{0d.ToDistanceString(this.linearUnit, this.linearUnitPrecision, false, MathNumberFormat.Invariant).PadLeft(14)}");
        }

        /// <summary>
        /// Writes the code records of the point's first code instance only. Each guard ends the
        /// method silently, so a point without an abstract point, code instances, lookup table
        /// entry or code name gets no code records.
        /// </summary>
        private void WriteCode(ITechnicalPoint technicalPoint, TextWriter textWriter)
        {
            IAbstractPoint abstractPoint = (IAbstractPoint)technicalPoint.AbstractPoint;
            if (abstractPoint == null)
            {
                return;
            }

            IEnumerable<ICodeInstance> codeInstances = abstractPoint.CodeInstances;
            if (codeInstances == null)
            {
                return;
            }

            if (codeInstances.Any() == false)
            {
                return;
            }

            ICodeInstance codeInstance = codeInstances.FirstOrDefault();
            if (codeInstance == null)
            {
                return;
            }

            if (this.codeLookupTable == null)
            {
                return;
            }

            CodeInfo codeInfo = null;
            if (this.codeLookupTable.TryGet(codeInstance, CodeKind.Point, out codeInfo) == false)
            {
                return;
            }

            if (codeInfo == null)
            {
                return;
            }

            ICode code = codeInfo.Code;
            if (code == null)
            {
                return;
            }

            string pointCode = code.Name;
            if (string.IsNullOrEmpty(pointCode))
            {
                return;
            }

            // The KC line carries the code name cut to at most 16 characters, so a 20-character
            // name loses its last 4.
            textWriter.WriteLine($"{(this.skiAsciiExportOptions.IncludeKeywords ? "KC  " : string.Empty)}{code.Name.Substring(0, ((code.Name.Length) < (16)) ? code.Name.Length : 16)}");

            if (string.IsNullOrEmpty(code.Description) == false)
            {
                // The description is cut to 30 characters, and the line is left out when the
                // description is empty.
                textWriter.WriteLine($"{(this.skiAsciiExportOptions.IncludeKeywords ? "KD  " : string.Empty)}{code.Description.Substring(0, ((code.Description.Length) < (30)) ? code.Description.Length : 30)}");
            }

            ICodeGroup codeGroup = codeInfo.CodeGroup;
            if (codeGroup != null && string.IsNullOrEmpty(codeGroup.Name) == false)
            {
                // The group name is cut to 30 characters, and the line is written only when a
                // group with a name exists.
                textWriter.WriteLine($"{(this.skiAsciiExportOptions.IncludeKeywords ? "KG  " : string.Empty)}{codeGroup.Name.Substring(0, ((codeGroup.Name.Length) < (30)) ? codeGroup.Name.Length : 30)}");
            }

            if (this.skiAsciiExportOptions.IncludeCodeAttributes)
            {
                IDictionary<string, object> attributes = codeInstance.Attributes;
                if (attributes != null)
                {
                    foreach (KeyValuePair<string, object> kvp in attributes)
                    {
                        // Each attribute gets its own KA line as key=value, in the dictionary's
                        // enumeration order and with the value's default string form.
                        textWriter.WriteLine($"{(this.skiAsciiExportOptions.IncludeKeywords ? "KA  " : string.Empty)}{kvp.Key}={kvp.Value}");
                    }
                }
            }
        }

        /// <summary>
        /// Writes the start of occupation as local time in an invariant date pattern; the line is
        /// left out when the start is unknown.
        /// </summary>
        private void WriteEpochInfo(IGNSSMeasurement gnssMeasurement, TextWriter textWriter)
        {
            GPSTime startOfOccupation = gnssMeasurement.StartOfOccupation;
            if (startOfOccupation == null)
            {
                return;
            }

            DateTime dateTime = startOfOccupation.ToDateTime(DateTimeKind.Local);
            textWriter.WriteLine($"{(this.skiAsciiExportOptions.IncludeKeywords ? "EI  " : string.Empty)}{dateTime.ToString("yyyy-MM-dd hh:mm:ss", CultureInfo.InvariantCulture)}");
        }

        /// <summary>
        /// Writes an EE line with semi-major axis, semi-minor axis, azimuth and sigma, each in 10
        /// columns with 8 decimals. When the ellipse cannot be computed, all four values are
        /// written as zero instead of leaving the line out.
        /// </summary>
        private void WriteErrorEllipse(IQuality quality, TextWriter textWriter)
        {
            double semiMajorAxis = 0d;
            double semiMinorAxis = 0d;
            double azimuth = 0d;
            double sigma = 0d;
            if (quality.ComputeErrorEllipse(out semiMajorAxis, out semiMinorAxis, out sigma, out azimuth) == false)
            {
                semiMajorAxis = 0d;
                semiMinorAxis = 0d;
                azimuth = 0d;
                sigma = 0d;
            }

            textWriter.WriteLine($"{(this.skiAsciiExportOptions.IncludeKeywords ? "EE  " : string.Empty)}{semiMajorAxis.ToDistanceString(this.linearUnit, 8, false, MathNumberFormat.Invariant).PadLeft(10)}{semiMinorAxis.ToDistanceString(this.linearUnit, 8, false, MathNumberFormat.Invariant).PadLeft(10)}{FastConvert.ToString(azimuth, 0, 8, MathNumberFormat.Invariant).PadLeft(10)}{sigma.ToDistanceString(this.linearUnit, 8, false, MathNumberFormat.Invariant).PadLeft(10)}");
        }

        /// <summary>
        /// Writes the header lines, each label padded to 21 columns. The ellipsoid is "WGS84"
        /// unless the datum is Local, in which case the master transformation's ellipsoid is used,
        /// falling back to "Unknown". The projection line appears only for a Local datum with a
        /// named projection.
        /// </summary>
        private void WriteHeader(TextWriter streamWriter)
        {
            streamWriter.WriteLine($"{(this.skiAsciiExportOptions.IncludeKeywords ? "$$$" : string.Empty)}{"Map units:".PadRight(21)}{Conversion.ToString(this.linearUnit)}");
            streamWriter.WriteLine($"{(this.skiAsciiExportOptions.IncludeKeywords ? "$$$" : string.Empty)}{"Coordinate system:".PadRight(21)}{Conversion.ToString(this.skiAsciiExportOptions.CoordinateSystem)}");

            string ellipsoid = "WGS84";
            string projectionName = string.Empty;

            if (this.skiAsciiExportOptions.GeodeticDatum == GeodeticDatumKind.Local)
            {
                ellipsoid = transformationSetProvider?.Master?.Ellipsoid?.Name;
                projectionName = transformationSetProvider?.Master?.Projection?.Name;
            }

            if (string.IsNullOrEmpty(ellipsoid))
            {
                ellipsoid = "Unknown";
            }

            streamWriter.WriteLine($"{(this.skiAsciiExportOptions.IncludeKeywords ? "$$$" : string.Empty)}{"Ellipsoid:".PadRight(21)}{ellipsoid}");

            if (!string.IsNullOrEmpty(projectionName))
            {
                streamWriter.WriteLine($"{(this.skiAsciiExportOptions.IncludeKeywords ? "$$$" : string.Empty)}{"Map projection:".PadRight(21)}{projectionName}");
            }
        }

        /// <summary>
        /// Skips empty annotations and cuts the others to 40 characters on a PA line.
        /// </summary>
        private void WritePointAnnotation(TextWriter textWriter, string annotation)
        {
            if (string.IsNullOrEmpty(annotation)) return;

            textWriter.WriteLine($"{(this.skiAsciiExportOptions.IncludeKeywords ? "PA  " : string.Empty)}{annotation.Substring(0, ((annotation.Length) < (40)) ? annotation.Length : 40)}");
        }

        /// <summary>
        /// Writes up to four PA lines in annotation order, leaving out the empty ones.
        /// </summary>
        private void WritePointAnnotations(ITechnicalPoint technicalPoint, TextWriter textWriter)
        {
            IPointInfo info = (IPointInfo)technicalPoint.Info;

            if (info == null)
            {
                return;
            }

            WritePointAnnotation(textWriter, info.Annotation1);
            WritePointAnnotation(textWriter, info.Annotation2);
            WritePointAnnotation(textWriter, info.Annotation3);
            WritePointAnnotation(textWriter, info.Annotation4);
        }

        /// <summary>
        /// Writes the mean error followed by the six upper-triangle cofactors Q11 to Q33, each with
        /// 12 decimals in 13 columns. A missing quality is written as all zeros, so the record is
        /// always present. The keyword is written exactly as passed.
        /// </summary>
        private void WriteQuality(IQuality quality, string keyword, TextWriter textWriter)
        {
            if (quality == null)
            {
                quality = new Quality
                {
                    MeanError = 0,
                    Q11 = 0,
                    Q12 = 0,
                    Q13 = 0,
                    Q22 = 0,
                    Q23 = 0,
                    Q33 = 0,
                };
            }

            textWriter.WriteLine($"{(this.skiAsciiExportOptions.IncludeKeywords ? keyword : string.Empty)}{quality.MeanError.ToDistanceString(this.linearUnit, 5, false, MathNumberFormat.Invariant)}{FastConvert.ToString(quality.Q11, 0, 12, MathNumberFormat.Invariant).PadLeft(13)}{FastConvert.ToString(quality.Q12, 0, 12, MathNumberFormat.Invariant).PadLeft(13)}{FastConvert.ToString(quality.Q13, 0, 12, MathNumberFormat.Invariant).PadLeft(13)}{FastConvert.ToString(quality.Q22, 0, 12, MathNumberFormat.Invariant).PadLeft(13)}{FastConvert.ToString(quality.Q23, 0, 12, MathNumberFormat.Invariant).PadLeft(13)}{FastConvert.ToString(quality.Q33, 0, 12, MathNumberFormat.Invariant).PadLeft(13)}");
        }

        /// <summary>
        /// Writes an ER line with the X, Y and Z external reliability. A NaN component is written
        /// as a bare '*' with no padding, which shifts the columns that follow.
        /// </summary>
        private void WriteReliability(ITechnicalPoint technicalPoint, TextWriter textWriter)
        {
            IAdjustedPointResult adjustedPointResult = (IAdjustedPointResult)technicalPoint.AdjustedResult;

            IExternalReliability externalReliability = (IExternalReliability)adjustedPointResult?.ExternalReliability;
            if (externalReliability == null)
            {
                return;
            }

            textWriter.WriteLine($"{(this.skiAsciiExportOptions.IncludeKeywords ? "ER  " : string.Empty)}{(double.IsNaN(externalReliability.ExternalReliabilityX) ? "*" : externalReliability.ExternalReliabilityX.ToDistanceString(this.linearUnit, 5, false, MathNumberFormat.Invariant).PadLeft(12))}{(double.IsNaN(externalReliability.ExternalReliabilityY) ? "*" : externalReliability.ExternalReliabilityY.ToDistanceString(this.linearUnit, 5, false, MathNumberFormat.Invariant).PadLeft(12))}{(double.IsNaN(externalReliability.ExternalReliabilityZ) ? "*" : externalReliability.ExternalReliabilityZ.ToDistanceString(this.linearUnit, 5, false, MathNumberFormat.Invariant).PadLeft(12))}");
        }

        /// <summary>
        /// Writes convergence, position scale factor, height scale factor and their product, for
        /// grid files only and only when the projection evaluator can compute all three. For
        /// example, factors of 0.9996 and 1.00001 give a product of about 0.99961.
        /// </summary>
        private void WriteScaleFactorsAndConvergenceAngle(double x, double y, double z, TextWriter textWriter)
        {
            if (this.skiAsciiExportOptions.CoordinateSystem != CoordinateSystemKind.Grid)
            {
                return;
            }

            var projectionEvaluator = transformationSetProvider?.GetProjectionEvaluator();
            if (projectionEvaluator == null)
            {
                return;
            }

            if (projectionEvaluator.CanCalculateConvergence == false)
            {
                return;
            }

            if (projectionEvaluator.CanCalculatePositionScaleFactor == false)
            {
                return;
            }

            if (projectionEvaluator.CanCalculateHeightScaleFactor == false)
            {
                return;
            }

            double convergence = projectionEvaluator.CalculateConvergence(true, x, y);
            double positionScaleFactor = projectionEvaluator.CalculatePositionScaleFactor(true, x, y);
            double heightScaleFactor = projectionEvaluator.CalculateHeightScaleFactor(true, x, y, z);

            textWriter.WriteLine($"{(this.skiAsciiExportOptions.IncludeKeywords ? "FS  " : string.Empty)}{FastConvert.ToString(convergence, 0, 8, MathNumberFormat.Invariant).PadLeft(12)}{FastConvert.ToString(positionScaleFactor, 0, 8, MathNumberFormat.Invariant).PadLeft(12)}{FastConvert.ToString(heightScaleFactor, 0, 8, MathNumberFormat.Invariant).PadLeft(12)}{FastConvert.ToString(positionScaleFactor * heightScaleFactor, 0, 8, MathNumberFormat.Invariant).PadLeft(12)}");
        }

        /// <summary>
        /// Writes one OB point line and then, in a fixed order, the optional FS, HQ, EE, ER, code,
        /// annotation and baseline records. A point without an id or position, or one that
        /// TryGetPosition rejects, is skipped with nothing written.
        /// </summary>
        private void WriteTechnicalPoint(ITechnicalPoint technicalPoint, TextWriter textWriter)
        {
            string pointId = technicalPoint.PointId();
            if (string.IsNullOrEmpty(pointId))
            {
                return;
            }

            if (technicalPoint.Position == null)
            {
                return;
            }

            double firstOrdinate;
            double secondOrdinate;
            double thirdOrdinate;
            double geoidSeparation;
            CoordinateType coordinateType;
            IQuality quality;
            IQuality additionalQuality;

            if (TryGetPosition(technicalPoint, out firstOrdinate, out secondOrdinate, out thirdOrdinate, out geoidSeparation, out coordinateType, out quality, out additionalQuality) == false)
            {
                return;
            }

            string coordinate1;

            // A missing ordinate becomes '*' right-aligned in 14 columns. Present values take 15
            // columns as distances, or 18 columns in degree-minute-second form in ellipsoidal
            // files.
            if (double.IsNaN(firstOrdinate) == false)
            {
                if (this.skiAsciiExportOptions.CoordinateSystem != CoordinateSystemKind.Ellipsoidal)
                {
                    coordinate1 = firstOrdinate.ToDistanceString(this.linearUnit, this.linearUnitPrecision, false, MathNumberFormat.Invariant).PadLeft(15);
                }
                else
                {
                    coordinate1 = firstOrdinate.ToLatitudeString(AngularUnit.DecimalDMS, this.latLongUnitPrecision, false, true, MathNumberFormat.Invariant).PadLeft(18);
                }
            }
            else
            {
                coordinate1 = $"{'*',14}";
            }

            string coordinate2;

            if (double.IsNaN(secondOrdinate) == false)
            {
                if (this.skiAsciiExportOptions.CoordinateSystem != CoordinateSystemKind.Ellipsoidal)
                {
                    coordinate2 = secondOrdinate.ToDistanceString(this.linearUnit, this.linearUnitPrecision, false, MathNumberFormat.Invariant).PadLeft(15);
                }
                else
                {
                    coordinate2 = secondOrdinate.ToLongitudeString(AngularUnit.DecimalDMS, this.latLongUnitPrecision, false, true, MathNumberFormat.Invariant).PadLeft(18);
                }
            }
            else
            {
                coordinate2 = $"{'*',14}";
            }

            // The coordinate quality comes from the second quality set and falls back to zero when
            // that set is missing or the value is NaN.
            double coordinateQuality = 0d;
            if (additionalQuality != null)
            {
                double positionQuality = 0d;
                double heightQuality = 0d;
                additionalQuality.ComputeCoordinateQuality(out positionQuality, out heightQuality, out coordinateQuality);
            }

            if (double.IsNaN(coordinateQuality))
            {
                coordinateQuality = 0d;
            }

            // Written without a newline, so the coordinates below continue the same line after the
            // 16-column id.
            textWriter.Write($"{(this.skiAsciiExportOptions.IncludeKeywords ? "OB  " : string.Empty)}{pointId.PadRight(16)}");

            string coordinate3 = string.Empty;

            if (double.IsNaN(thirdOrdinate) == false)
            {
                coordinate3 = thirdOrdinate.ToDistanceString(this.linearUnit, this.linearUnitPrecision, false, MathNumberFormat.Invariant).PadLeft(15);
            }
            else
            {
                coordinate3 = $"{'*',14}";
            }

            string geoid = double.IsNaN(geoidSeparation) ? $"{'*',10}" : geoidSeparation.ToDistanceString(this.linearUnit, this.linearUnitPrecision, false, MathNumberFormat.Invariant).PadLeft(11);

            // The class and quality columns become '*' placeholders when switched off. The numeric
            // coordinate type is appended only when keywords are enabled.
            textWriter.WriteLine($"{coordinate1}{coordinate2}{coordinate3}{geoid}{(this.skiAsciiExportOptions.IncludeCoordinateClass ? Conversion.ToString(technicalPoint.PointRole).PadLeft(5) : $"{'*',6}")}{(this.skiAsciiExportOptions.IncludeCoordinateQuality ? coordinateQuality.ToDistanceString(this.linearUnit, this.linearUnitPrecision, false, MathNumberFormat.Invariant).PadLeft(9) : $"{'*',10}")}{(this.skiAsciiExportOptions.IncludeKeywords ? ((int)coordinateType).ToString(CultureInfo.InvariantCulture).PadLeft(4) : string.Empty)}");

            if (this.skiAsciiExportOptions.IncludeScaleFactorsAndConvergenceAngle)
            {
                // The second ordinate is passed first, so the first two ordinates reach the
                // evaluator in reverse order.
                this.WriteScaleFactorsAndConvergenceAngle(secondOrdinate, firstOrdinate, thirdOrdinate, textWriter);
            }

            if (this.skiAsciiExportOptions.IncludeCovariance)
            {
                this.WriteQuality(quality, "HQ", textWriter);
            }

            if (this.skiAsciiExportOptions.IncludeErrorEllipses)
            {
                // Point ellipses use the second quality set, which for cartesian targets comes
                // from the ellipsoidal conversion.
                this.WriteErrorEllipse(additionalQuality, textWriter);
            }

            if (this.skiAsciiExportOptions.IncludeReliability)
            {
                this.WriteReliability(technicalPoint, textWriter);
            }

            if (this.skiAsciiExportOptions.IncludeCode)
            {
                this.WriteCode(technicalPoint, textWriter);
            }

            if (this.skiAsciiExportOptions.IncludePointAnnotations)
            {
                this.WritePointAnnotations(technicalPoint, textWriter);
            }

            // Baselines are written only for the Baselines kind. They appear under their owning
            // point, ordered by start of occupation.
            if (this.skiAsciiExportOptions.Kind == SkiAsciiFileKind.Baselines && this.technicalPointToBaselines != null)
            {
                if (this.technicalPointToBaselines.TryGetValue(technicalPoint, out IList<IGNSSBaseline> techPointBaselineRelationship))
                {
                    foreach (IGNSSBaseline gnssMeasurement in techPointBaselineRelationship.OrderBy(b => b.StartOfOccupation))
                    {
                        this.WriteBaseline(gnssMeasurement, textWriter);
                    }
                }
            }
        }
    }
}
