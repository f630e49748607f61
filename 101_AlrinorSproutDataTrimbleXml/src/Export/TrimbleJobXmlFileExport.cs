/*
 * Builds Trimble JobXML files from transformation sets and writes each one to disk with
 * XmlSerializer. Each set becomes a JOBFile whose Environment holds a coordinate system. That
 * system is assembled from the set's ellipsoid, its projection parameters, its 3D Helmert datum
 * shift, and an optional horizontal and vertical adjustment taken from a 2D Helmert and a 1D
 * approx. When more than one set is passed, each set goes to its own file named after the set; a
 * single set uses the file name given to the constructor. Per-file results are returned directly
 * when there is one, or aggregated otherwise. Failures while building or writing a file are stored
 * in that file's result instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

using Alrinor.Sprout.Data.TrimbleXml.Base;
using Alrinor.Sprout.Data.TrimbleXml.JobXml;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility;

using CoordinateSystem = Alrinor.Sprout.Data.TrimbleXml.JobXml.CoordinateSystem;
using Environment = Alrinor.Sprout.Data.TrimbleXml.JobXml.Environment;
using Projection = Alrinor.Sprout.Data.TrimbleXml.JobXml.Projection;
using Hemisphere = Alrinor.Sprout.Dom.CoordinateSystems.Projections.Hemisphere;

namespace Alrinor.Sprout.Data.TrimbleXml.Export
{
    /// <summary>
    /// Export the transformation sets to a Trimble Job XML file.
    /// </summary>
    internal sealed class TrimbleJobXmlFileExport : TrimbleXmlFile
    {
        #region Constants and Fields

        private const int PrecisionDistance = 5;
        /// <summary>
        /// Passed as the precision argument to FastConvert.ToString whenever a central latitude or
        /// longitude is written as a string.
        /// </summary>
        private const int PrecisionLatitudeLongitude = 15;

        /// <summary>
        /// Precision argument used with FastConvert.ToString for every scale factor written as a
        /// string.
        /// </summary>
        private const int PrecisionScaleFactor = 15;

        /// <summary>
        /// The file name after TryAddFileExtension with the JobXML extension. It is the output
        /// target when exactly one set is exported, and its name without extension is also used for
        /// the job name.
        /// </summary>
        private readonly string fileName;
        /// <summary>
        /// Output directory, combined with every file name written by this exporter.
        /// </summary>
        private readonly string folder;

        #endregion Constants and Fields

        #region Constructors and Destructors

        /// <summary>
        /// Instantiates a new Trimble Job XML file export.
        /// </summary>
        /// <param name="fileName">Name of the file to export.</param>
        /// <param name="folder">The location of the files.</param>
        public TrimbleJobXmlFileExport(string fileName, string folder)
        {
            // Both null and empty strings are rejected, each with ArgumentNullException.
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }

            if (string.IsNullOrEmpty(folder))
            {
                throw new ArgumentNullException("folder");
            }

            // The extension handling happens once here, so the single-file path built later in
            // ExportTransformationSet uses the stored name as is.
            this.fileName = fileName.TryAddFileExtension(JobXmlFileExtension);
            // The folder is not checked for existence here. If it is missing, File.Open fails
            // later, and that error ends up in the result's Exception rather than being thrown.
            this.folder = folder;
        }

        #endregion Constructors and Destructors

        #region Public Methods and Operators

        /// <summary>
        /// Exports the transformation sets.
        /// </summary>
        /// <param name="transformationSets">The transformation sets.</param>
        /// <param name="dataContext">
        /// A <see cref="DataContext" /> with all data strucures needed for exporting.
        /// </param>
        /// <returns>Export results if transformation set objects were successfully exported.</returns>
        public override ExportResult ExportTransformationSets(
            IList<TransformationSet> transformationSets, DataContext dataContext)
        {
            if (transformationSets == null)
            {
                throw new ArgumentNullException("transformationSets");
            }

            if (dataContext == null)
            {
                throw new ArgumentNullException("dataContext");
            }

            // Wrapper result for the multi-set case. It is discarded when exactly one per-file
            // result comes back.
            ExportResult result = new ExportResult(folder, fileName) { DataFormat = "TrimbleJobXml" };

            // ToList forces the lazy Select, so all files are written at this point. More than one
            // set switches to per-set file names; for example, three sets give three files, each
            // named after its set.
            List<ExportResult> results = this.ExportTransformationSets(
                transformationSets, transformationSets.Count > 1).ToList();
            // With one set, its own result is returned with no aggregation around it.
            if (results.Count == 1)
            {
                return results[0];
            }

            // True if at least one file was written. With an empty list, no file is written, Any
            // yields false and the aggregated list is empty.
            result.HasDataExported = results.Any(r => r.HasDataExported);
            // Per-set results are kept in input order, so callers can match each entry back to its
            // set.
            result.AggregatedExportResults = results;
            return result;
        }

        /// <summary>
        /// Builds the JOBFile for one set and serializes it. Every exception, including those
        /// raised while building the coordinate system, is caught and stored in the returned
        /// result.
        /// </summary>
        private ExportResult ExportTransformationSet(ITransformationSet transformationSet, bool hasIndividualFileName)
        {
            // In per-set mode, characters invalid in file names are replaced by '_'; for example,
            // a set named "A/B" yields "A_B" plus the JobXML extension inside the folder. Two sets
            // that map to the same name write to the same path, and the later one replaces the
            // earlier one.
            string fileName = hasIndividualFileName
                ? Path.Combine(
                    folder, transformationSet.Name.ReplaceInvalidFileNameChars('_') + JobXmlFileExtension)
                : Path.Combine(folder, this.fileName);
            // Unlike the wrapper result in the public method, this result carries the full
            // combined path.
            ExportResult result = new ExportResult(folder, fileName) { DataFormat = "TrimbleJobXml" };

            try
            {
                // The version is a fixed value written into the file header. FieldBook and
                // Reductions are created empty, so only the coordinate system in Environment
                // carries data from the set.
                JOBFile file = new JOBFile
                {
                    version = 5.72,
                    jobName = (hasIndividualFileName)
                        ? Path.GetFileNameWithoutExtension(this.fileName)
                        : transformationSet.Name,
                    FieldBook = new FieldBook(),
                    Reductions = new Reductions(),
                    Environment = new Environment { CoordinateSystem = CreateCoordinateSystem(transformationSet) }
                };

                // The serializer is built per call from the JOBFile type, which reflects the
                // schema classes into XML.
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(JOBFile));
                // FileMode.Create creates the file or truncates an existing one, and
                // FileShare.Read lets other readers open it while it is written. The writer is
                // disposed before the stream, which flushes all XML before the file closes.
                using (FileStream fileStream = File.Open(fileName, FileMode.Create, FileAccess.Write, FileShare.Read))
                using (
                    XmlWriter xmlWriter = XmlWriter.Create(fileStream, new XmlWriterSettings { Indent = true }))
                {
                    // Optional schema elements whose matching *Specified flag is false are left
                    // out by XmlSerializer. The builders below use this to drop NaN values.
                    xmlSerializer.Serialize(xmlWriter, file);
                }

                // Reached only after serialization finished and both streams closed without an
                // exception, so a partly written file never reports success.
                result.HasDataExported = true;
            }
            catch (Exception exception)
            {
                // HasDataExported is not set to true on this path, so the caller sees the failure
                // through Exception.
                result.Exception = exception;
            }

            return result;
        }

        /// <summary>
        /// Lazy projection of sets to results. Each enumeration writes the files again, which is
        /// why the caller enumerates it once with ToList.
        /// </summary>
        private IEnumerable<ExportResult> ExportTransformationSets(
            IEnumerable<TransformationSet> transformationSets, bool hasIndividualFileName)
        {
            return transformationSets.Select(t => this.ExportTransformationSet(t, hasIndividualFileName));
        }

        #endregion Public Methods and Operators

        #region Methods

        /// <summary>
        /// Creates the coordinate system object according to the schema.
        /// </summary>
        /// <param name="transformationSet">The transformation set.</param>
        /// <returns>A coordinate system object for Trimble Job XML.</returns>
        private static CoordinateSystem CreateCoordinateSystem(ITransformationSet transformationSet)
        {
            // A null set gives a null coordinate system, which leaves the Environment element
            // without one.
            if (transformationSet == null)
            {
                return null;
            }

            // A null ellipsoid is replaced by WGS84 inside CreateEllipsoid.
            ellipsoidRecType ellipsoid = CreateEllipsoid(transformationSet.GetEllipsoid());
            // Projection parameters are dispatched by their runtime type. Anything unrecognised,
            // including null, becomes a scale-only projection.
            Projection projection = CreateProjection(transformationSet.GetProjectionParam());
            // A datum parameter that is not an IHelmert3D arrives as null and produces a
            // three-parameter datum with zero translations. This call reads the Ellipsoid
            // property, while the ellipsoid element above uses GetEllipsoid().
            datumRecType datum = CreateDatum(
                transformationSet.GetDatumTransformationParam() as IHelmert3D, transformationSet.Ellipsoid);
            string datumName = transformationSet.GetDatumTransformationName();
            // Both adjustments default to "no adjustment" and are replaced only when the 2D
            // Helmert and the 1D approx are both present.
            vertAdjRecType verticalAdjustment = CreateVerticalAdjustment();
            horizAdjRecType horizontalAdjustment = CreateHorizontalAdjustment();

            // Create vertical and horizontal adjustment parameters from 2D helmert and 1D approx
            Helmert2D helmert2D = transformationSet.GetPositionTransformationParam() as Helmert2D;
            // The height parameter must be the concrete Approx1D class. Other implementations fall
            // through to "no adjustment".
            Approx1D approx1D = transformationSet.GetHeightTransformationParam() as Approx1D;
            // If only one of the two parameter objects exists, neither adjustment is written,
            // because the vertical plane has to be re-expressed through the horizontal transform.
            if (helmert2D != null && approx1D != null)
            {
                // Rewrites the height plane so that its slopes and origin refer to coordinates
                // after the 2D Helmert has been applied.
                approx1D = FromParallelToSequential(helmert2D, approx1D);
                // The casts select the interface-typed overloads rather than the parameterless "no
                // adjustment" ones.
                verticalAdjustment = CreateVerticalAdjustment((IApprox1D)approx1D);
                horizontalAdjustment = CreateHorizontalAdjustment((IHelmert2D)helmert2D);
            }

            return new CoordinateSystem
            {
                SystemName = transformationSet.Name,
                DatumName = datumName,
                Ellipsoid = ellipsoid,
                Projection = projection,
                Datum = datum,
                VerticalAdjustment = verticalAdjustment,
                HorizontalAdjustment = horizontalAdjustment
            };
        }

        /// <summary>
        /// Creates a datum object from the helmert transformation parameters.
        /// </summary>
        /// <param name="helmert3D">The helmert 3D parameters.</param>
        /// <param name="ellipsoid">The ellipsoid of the datum.</param>
        /// <returns>A datum object.</returns>
        private static datumRecType CreateDatum(IHelmert3D helmert3D, IEllipsoid ellipsoid)
        {
            // A null ellipsoid falls back to WGS84. Radius and flattening are written with the
            // invariant culture, so the decimal separator is always a point.
            ellipsoid = ellipsoid ?? Ellipsoid.WGS84Ellipsoid;
            // A missing Helmert, or one that is not of the parallel model kind, yields a
            // three-parameter datum with all translations zero, and its shift values are ignored.
            if (helmert3D == null || helmert3D.ModelKind != TransformationModelKind.Parallel)
            {
                return new datumRecType
                {
                    Type = datumType.ThreeParameter,
                    Direction = "WGS84ToLocal",
                    EarthRadius = ellipsoid.SemiMajorAxis.ToString(CultureInfo.InvariantCulture),
                    Flattening = ellipsoid.Flattening.ToString(CultureInfo.InvariantCulture),
                    TranslationX = 0,
                    TranslationXSpecified = true,
                    TranslationY = 0,
                    TranslationYSpecified = true,
                    TranslationZ = 0,
                    TranslationZSpecified = true
                };
            }

            // If Rotation reports IsNaN, the datum is typed three-parameter. Each rotation
            // component is still written unless it is NaN, because its Specified flag is checked
            // separately.
            Vector3D rotation = helmert3D.Rotation;
            // All translations are always written. Scale is always written too, with a NaN scale
            // replaced by 1.
            return new datumRecType
            {
                Type = rotation.IsNaN ? datumType.ThreeParameter : datumType.SevenParameter,
                Direction = "WGS84ToLocal",
                EarthRadius = ellipsoid.SemiMajorAxis.ToString(CultureInfo.InvariantCulture),
                Flattening = ellipsoid.Flattening.ToString(CultureInfo.InvariantCulture),
                TranslationX = helmert3D.Shift.X,
                TranslationXSpecified = true,
                TranslationY = helmert3D.Shift.Y,
                TranslationYSpecified = true,
                TranslationZ = helmert3D.Shift.Z,
                TranslationZSpecified = true,
                RotationX = helmert3D.Rotation.X.ToRawAngleInUnit(AngularUnit.Radians),
                RotationXSpecified = !double.IsNaN(helmert3D.Rotation.X),
                RotationY = helmert3D.Rotation.Y.ToRawAngleInUnit(AngularUnit.Radians),
                RotationYSpecified = !double.IsNaN(helmert3D.Rotation.Y),
                RotationZ = helmert3D.Rotation.Z.ToRawAngleInUnit(AngularUnit.Radians),
                RotationZSpecified = !double.IsNaN(helmert3D.Rotation.Z),
                Scale = !double.IsNaN(helmert3D.Scale) ? helmert3D.Scale : 1,
                ScaleSpecified = true
            };
        }

        /// <summary>
        /// Creates the datum object for "No Datum" by using the default ellipsoid (WGS84).
        /// It does not take into account the helmert transformation of the transformation set.
        /// </summary>
        /// <returns>A datum object for "No Datum".</returns>
        private static datumRecType CreateDatum()
        {
            return new datumRecType
            {
                Type = datumType.NoDatum,
                Direction = "WGS84ToLocal",
                EarthRadius = Ellipsoid.WGS84Ellipsoid.SemiMajorAxis.ToString(CultureInfo.InvariantCulture),
                Flattening = Ellipsoid.WGS84Ellipsoid.Flattening.ToString(CultureInfo.InvariantCulture),
                TranslationX = 0,
                TranslationXSpecified = true,
                TranslationY = 0,
                TranslationYSpecified = true,
                TranslationZ = 0,
                TranslationZSpecified = true
            };
        }

        /// <summary>
        /// Creates the ellipsoid object as required by the schema.
        /// </summary>
        /// <param name="ellipsoid">The SPROUT ellipsoid to be exported.</param>
        /// <returns>An ellipsoid object as required by the schema.</returns>
        private static ellipsoidRecType CreateEllipsoid(IEllipsoid ellipsoid)
        {
            // Same WGS84 fallback as CreateDatum. Only radius and flattening go into the ellipsoid
            // element.
            ellipsoid = ellipsoid ?? Ellipsoid.WGS84Ellipsoid;
            return new ellipsoidRecType
            {
                EarthRadius = ellipsoid.SemiMajorAxis.ToString(CultureInfo.InvariantCulture),
                Flattening = ellipsoid.Flattening.ToString(CultureInfo.InvariantCulture)
            };
        }

        /// <summary>
        /// Creates the adjustment object for "No adjustment", that is no adjustment parameters.
        /// </summary>
        /// <returns>An adjustment object for "No adjustment".</returns>
        private static horizAdjRecType CreateHorizontalAdjustment()
        {
            // Only the type is set, so no plane adjustment values are serialized.
            return new horizAdjRecType { Type = horizAdjType.NoAdjustment };
        }

        /// <summary>
        /// Creates the horizontal adjustment object from the 2D helmert object.
        /// </summary>
        /// <param name="helmert2D">The helmert 2D.</param>
        /// <returns>An adjustment horizontal object.</returns>
        private static horizAdjRecType CreateHorizontalAdjustment(IHelmert2D helmert2D)
        {
            // A null Helmert degrades to "no adjustment" rather than an empty plane adjustment.
            if (helmert2D == null)
            {
                return CreateHorizontalAdjustment();
            }

            // X components map to north and Y components to east. Every value, including the scale
            // factor, is left out of the XML when it is NaN.
            return new horizAdjRecType
            {
                Type = horizAdjType.PlaneAdjustment,
                OriginNorth = helmert2D.RotationOrigin.X,
                OriginNorthSpecified = !double.IsNaN(helmert2D.RotationOrigin.X),
                OriginEast = helmert2D.RotationOrigin.Y,
                OriginEastSpecified = !double.IsNaN(helmert2D.RotationOrigin.Y),
                Rotation = helmert2D.Rotation.ToRawAngleInUnit(AngularUnit.Radians),
                RotationSpecified = !double.IsNaN(helmert2D.Rotation),
                TranslationNorth = helmert2D.Shift.X,
                TranslationNorthSpecified = !double.IsNaN(helmert2D.Shift.X),
                TranslationEast = helmert2D.Shift.Y,
                TranslationEastSpecified = !double.IsNaN(helmert2D.Shift.Y),
                ScaleFactor = helmert2D.Scale,
                ScaleFactorSpecified = !double.IsNaN(helmert2D.Scale)
            };
        }

        /// <summary>
        /// Creates the projection object from the SPROUT projection.
        /// </summary>
        /// <param name="projection">The SPROUT projection.</param>
        /// <returns>A projection object.</returns>
        private static Projection CreateProjection(IProjection projection)
        {
            // Unwraps the parameter object. A null projection forwards null, which the switch
            // sends to the scale-only default.
            return CreateProjection(projection != null ? projection.ProjectionParam : null);
        }

        /// <summary>
        /// Creates the projection object from the SPROUT projection.
        /// </summary>
        /// <param name="projectionParam">The SPROUT projection parameters.</param>
        /// <returns>A projection object.</returns>
        private static Projection CreateProjection(IProjectionParam projectionParam)
        {
            // The first matching case wins. A parameter object implementing several of these
            // interfaces is handled by the earliest one, so reordering the cases can change the
            // output. Each case variable has a specific interface type, so the call goes to the
            // matching overload at compile time rather than back here.
            switch (projectionParam)
            {
                case IMercator mercator:
                    return CreateProjection(mercator);
                case ITransverseMercator transverseMercator:
                    return CreateProjection(transverseMercator);
                case IUtm utm:
                    return CreateProjection(utm);
                case ILambert lambert:
                    return CreateProjection(lambert);
                case ILambert2 lambert2:
                    return CreateProjection(lambert2);
                case IObliqueMercator obliqueMercator:
                    return CreateProjection(obliqueMercator);
                case IPolarStereographic polarStereographic:
                    return CreateProjection(polarStereographic);
                case ICassiniSoldner cassiniSoldner:
                    return CreateProjection(cassiniSoldner);
                case IDoubleStereographic doubleStereographic:
                    return CreateProjection(doubleStereographic);
                case IRectifiedSkewedOrthometric rectifiedSkewedOrthometric:
                    return CreateProjection(rectifiedSkewedOrthometric);
                // Reached for null and for any projection type not listed above.
                default:
                    return CreateProjection();
            }
        }

        /// <summary>
        /// Creates the projection object for 'ScaleOnly" projections.
        /// </summary>
        /// <returns>A projection object.</returns>
        private static Projection CreateProjection()
        {
            // Scale-only output has no false origin or central point. Its scale is fixed at 1, the
            // grid increases north and east, and south azimuth is false.
            return new Projection
            {
                Type = projectionType.ScaleOnly,
                GridOrientation = gridOrientType.IncreasingNorthEast,
                GridOrientationSpecified = true,
                SouthAzimuth = booleanType.@false,
                SouthAzimuthSpecified = true,
                Scale = FastConvert.ToString(1, 0, PrecisionScaleFactor, MathNumberFormat.Invariant)
            };
        }

        /// <summary>
        /// Creates the projection object from the Mercator projection.
        /// </summary>
        /// <param name="projectionParam">The Mercator projection.</param>
        /// <returns>A projection object.</returns>
        private static Projection CreateProjection(IMercator projectionParam)
        {
            // Central latitude is always written as 0 and scale as 1; the parameter object's own
            // latitude and scale are not read. Grid orientation and south azimuth are not set for
            // Mercator.
            return projectionParam == null
                ? null
                : new Projection
                {
                    Type = projectionType.Mercator,
                    FalseEasting = projectionParam.FalseE,
                    FalseEastingSpecified = true,
                    FalseNorthing = projectionParam.FalseN,
                    FalseNorthingSpecified = true,
                    CentralLongitude = FastConvert.ToString(
                        UnitExtensions.ToLongitudeInUnit(projectionParam.Lambda0, AngularUnit.Radians),
                        0,
                        PrecisionLatitudeLongitude,
                        MathNumberFormat.Invariant),
                    CentralLatitude = FastConvert.ToString(
                        0.0, 0, PrecisionLatitudeLongitude, MathNumberFormat.Invariant),
                    Scale = FastConvert.ToString(
                        1.0, 0, PrecisionScaleFactor, MathNumberFormat.Invariant)
                };
        }

        /// <summary>
        /// Creates the projection object from the Transverse Mercator projection.
        /// </summary>
        /// <param name="projectionParam">The Transverse Mercator projection.</param>
        /// <returns>A projection object.</returns>
        private static Projection CreateProjection(ITransverseMercator projectionParam)
        {
            // Unlike Mercator, all origin values and the scale come from the parameters, and grid
            // orientation and south azimuth are written as in the scale-only case.
            return projectionParam == null
                ? null
                : new Projection
                {
                    Type = projectionType.TransverseMercator,
                    FalseEasting = projectionParam.FalseE,
                    FalseEastingSpecified = true,
                    FalseNorthing = projectionParam.FalseN,
                    FalseNorthingSpecified = true,
                    CentralLongitude = FastConvert.ToString(
                        UnitExtensions.ToLongitudeInUnit(projectionParam.Lambda0, AngularUnit.Radians),
                        0,
                        PrecisionLatitudeLongitude,
                        MathNumberFormat.Invariant),
                    CentralLatitude = FastConvert.ToString(
                        UnitExtensions.ToLatitudeInUnit(projectionParam.Phi0, AngularUnit.Radians),
                        0,
                        PrecisionLatitudeLongitude,
                        MathNumberFormat.Invariant),
                    Scale = FastConvert.ToString(
                        projectionParam.Scale, 0, PrecisionScaleFactor, MathNumberFormat.Invariant),
                    GridOrientation = gridOrientType.IncreasingNorthEast,
                    GridOrientationSpecified = true,
                    SouthAzimuth = booleanType.@false,
                    SouthAzimuthSpecified = true
                };
        }

        /// <summary>
        /// Creates the projection object from the UTM projection.
        /// </summary>
        /// <param name="projectionParam">The UTM projection.</param>
        /// <returns>A projection object.</returns>
        private static Projection CreateProjection(IUtm projectionParam)
        {
            // UTM is written as a transverse Mercator with the zone's standard constants instead
            // of stored offsets.
            if (projectionParam == null)
            {
                return null;
            }

            // Central meridian in degrees is zone × 6 − 183. For example, zone 32 gives (32 − 1) ×
            // 6 − 177 = 9, zone 1 gives −177 and zone 60 gives 177. The result then goes through
            // the same unit conversion as the other projections' longitudes.
            double centralMeridian = UnitExtensions.ToLongitude(
                (projectionParam.ZoneNumber - 1) * 6 - 177, AngularUnit.DecimalDegrees);

            // False easting is always 500000 m. False northing is 10000000 m for the southern
            // hemisphere and 0 for any other value. Scale is 0.9996 and central latitude is 0.
            return new Projection
            {
                Type = projectionType.TransverseMercator,
                CentralLongitude = FastConvert.ToString(
                    UnitExtensions.ToLongitudeInUnit(centralMeridian, AngularUnit.Radians),
                    0,
                    PrecisionLatitudeLongitude,
                    MathNumberFormat.Invariant),
                CentralLatitude = FastConvert.ToString(0, 0, PrecisionLatitudeLongitude, MathNumberFormat.Invariant),
                FalseEasting = 500000,
                FalseEastingSpecified = true,
                FalseNorthing = projectionParam.Hemisphere == Hemisphere.South ? 10000000 : 0,
                FalseNorthingSpecified = true,
                Scale = FastConvert.ToString(0.9996, 0, PrecisionScaleFactor, MathNumberFormat.Invariant),
                GridOrientation = gridOrientType.IncreasingNorthEast,
                GridOrientationSpecified = true,
                SouthAzimuth = booleanType.@false,
                SouthAzimuthSpecified = true
            };
        }

        /// <summary>
        /// Creates the projection object from the Lambert projection.
        /// </summary>
        /// <param name="projectionParam">The Lambert projection.</param>
        /// <returns>A projection object.</returns>
        private static Projection CreateProjection(ILambert projectionParam)
        {
            // The single Lambert parallel is read from Phi and written as the central latitude.
            // Grid orientation is not written.
            return projectionParam == null
                ? null
                : new Projection
                {
                    Type = projectionType.Lambert1Parallel,
                    FalseEasting = projectionParam.FalseE,
                    FalseEastingSpecified = true,
                    FalseNorthing = projectionParam.FalseN,
                    FalseNorthingSpecified = true,
                    CentralLongitude = FastConvert.ToString(
                        UnitExtensions.ToLongitudeInUnit(projectionParam.Lambda0, AngularUnit.Radians),
                        0,
                        PrecisionLatitudeLongitude,
                        MathNumberFormat.Invariant),
                    CentralLatitude = FastConvert.ToString(
                        UnitExtensions.ToLatitudeInUnit(projectionParam.Phi, AngularUnit.Radians),
                        0,
                        PrecisionLatitudeLongitude,
                        MathNumberFormat.Invariant),
                    Scale = FastConvert.ToString(
                        projectionParam.Scale, 0, PrecisionScaleFactor, MathNumberFormat.Invariant)
                };
        }

        /// <summary>
        /// Creates the projection object from the 2 parallel Lambert projection.
        /// </summary>
        /// <param name="projectionParam">The 2 parallel Lambert projection.</param>
        /// <returns>A projection object.</returns>
        private static Projection CreateProjection(ILambert2 projectionParam)
        {
            // The two standard parallels are written as numbers, not formatted strings, and no
            // scale is set for this projection.
            return projectionParam == null
                ? null
                : new Projection
                {
                    Type = projectionType.Lambert2Parallel,
                    FalseEasting = projectionParam.FalseE,
                    FalseEastingSpecified = true,
                    FalseNorthing = projectionParam.FalseN,
                    FalseNorthingSpecified = true,
                    CentralLongitude = FastConvert.ToString(
                        UnitExtensions.ToLongitudeInUnit(projectionParam.Lambda0, AngularUnit.Radians),
                        0,
                        PrecisionLatitudeLongitude,
                        MathNumberFormat.Invariant),
                    CentralLatitude = FastConvert.ToString(
                        UnitExtensions.ToLatitudeInUnit(projectionParam.Phi0, AngularUnit.Radians),
                        0,
                        PrecisionLatitudeLongitude,
                        MathNumberFormat.Invariant),
                    Parallel1 = UnitExtensions.ToLatitudeInUnit(projectionParam.Phi1, AngularUnit.Radians),
                    Parallel1Specified = true,
                    Parallel2 = UnitExtensions.ToLatitudeInUnit(projectionParam.Phi2, AngularUnit.Radians),
                    Parallel2Specified = true,
                };
        }

        /// <summary>
        /// Creates the projection object from the Oblique Mercator projection.
        /// </summary>
        /// <param name="projectionParam">The Oblique Mercator projection.</param>
        /// <returns>A projection object.</returns>
        private static Projection CreateProjection(IObliqueMercator projectionParam)
        {
            // The azimuth reference is taken from AngleKind. PlaneProduct maps to the skew-normal
            // final line, and every other kind maps to the projection centre.
            return projectionParam == null
                ? null
                : new Projection
                {
                    Type = projectionType.ObliqueMercatorAngle,
                    FalseEasting = projectionParam.FalseE,
                    FalseEastingSpecified = true,
                    FalseNorthing = projectionParam.FalseN,
                    FalseNorthingSpecified = true,
                    CentralLongitude = FastConvert.ToString(
                        UnitExtensions.ToLongitudeInUnit(projectionParam.Lambda0, AngularUnit.Radians),
                        0,
                        PrecisionLatitudeLongitude,
                        MathNumberFormat.Invariant),
                    CentralLatitude = FastConvert.ToString(
                        UnitExtensions.ToLatitudeInUnit(projectionParam.Phi0, AngularUnit.Radians),
                        0,
                        PrecisionLatitudeLongitude,
                        MathNumberFormat.Invariant),
                    Azimuth = projectionParam.Angle.ToRawAngleInUnit(AngularUnit.Radians),
                    AzimuthSpecified = true,
                    AzimuthAt = projectionParam.AngleKind == AngleKind.PlaneProduct
                        ? azimuthOriginAtType.FinalLine_SkewNormal
                        : azimuthOriginAtType.ProjectionCentre,
                    AzimuthAtSpecified = true,
                    Scale = FastConvert.ToString(
                        projectionParam.Scale, 0, PrecisionScaleFactor, MathNumberFormat.Invariant),
                };
        }

        /// <summary>
        /// Creates the projection object from the Polar Stereographic projection.
        /// </summary>
        /// <param name="projectionParam">The Polar Stereographic projection.</param>
        /// <returns>A projection object.</returns>
        private static Projection CreateProjection(IPolarStereographic projectionParam)
        {
            // The origin values and the scale come straight from the parameters. Grid orientation
            // is not written.
            return projectionParam == null
                ? null
                : new Projection
                {
                    Type = projectionType.PolarStereographic,
                    FalseEasting = projectionParam.FalseE,
                    FalseEastingSpecified = true,
                    FalseNorthing = projectionParam.FalseN,
                    FalseNorthingSpecified = true,
                    CentralLongitude = FastConvert.ToString(
                        UnitExtensions.ToLongitudeInUnit(projectionParam.Lambda0, AngularUnit.Radians),
                        0,
                        PrecisionLatitudeLongitude,
                        MathNumberFormat.Invariant),
                    CentralLatitude = FastConvert.ToString(
                        UnitExtensions.ToLatitudeInUnit(projectionParam.Phi0, AngularUnit.Radians),
                        0,
                        PrecisionLatitudeLongitude,
                        MathNumberFormat.Invariant),
                    Scale = FastConvert.ToString(
                        projectionParam.Scale, 0, PrecisionScaleFactor, MathNumberFormat.Invariant)
                };
        }

        /// <summary>
        /// Creates the projection object from the Rectified Skewed Orthometric projection.
        /// </summary>
        /// <param name="projectionParam">The Rectified Skewed Orthometric projection.</param>
        /// <returns>A projection object.</returns>
        private static Projection CreateProjection(IRectifiedSkewedOrthometric projectionParam)
        {
            // Same azimuth handling as the oblique Mercator, plus the Rectify flag mapped onto the
            // schema's boolean type and always written.
            return projectionParam == null
                ? null
                : new Projection
                {
                    Type = projectionType.RSO,
                    FalseEasting = projectionParam.FalseE,
                    FalseEastingSpecified = true,
                    FalseNorthing = projectionParam.FalseN,
                    FalseNorthingSpecified = true,
                    CentralLongitude = FastConvert.ToString(
                        UnitExtensions.ToLongitudeInUnit(projectionParam.Lambda0, AngularUnit.Radians),
                        0,
                        PrecisionLatitudeLongitude,
                        MathNumberFormat.Invariant),
                    CentralLatitude = FastConvert.ToString(
                        UnitExtensions.ToLatitudeInUnit(projectionParam.Phi0, AngularUnit.Radians),
                        0,
                        PrecisionLatitudeLongitude,
                        MathNumberFormat.Invariant),
                    Azimuth = projectionParam.Angle.ToRawAngleInUnit(AngularUnit.Radians),
                    AzimuthSpecified = true,
                    AzimuthAt = projectionParam.AngleKind == AngleKind.PlaneProduct
                        ? azimuthOriginAtType.FinalLine_SkewNormal
                        : azimuthOriginAtType.ProjectionCentre,
                    AzimuthAtSpecified = true,
                    Scale = FastConvert.ToString(
                        projectionParam.Scale, 0, PrecisionScaleFactor, MathNumberFormat.Invariant),
                    Rectify = projectionParam.Rectify ? booleanType.@true : booleanType.@false,
                    RectifySpecified = true
                };
        }

        /// <summary>
        /// Creates the projection object from the Double Stereographic projection.
        /// </summary>
        /// <param name="projectionParam">The Double Stereographic projection.</param>
        /// <returns>A projection object.</returns>
        private static Projection CreateProjection(IDoubleStereographic projectionParam)
        {
            // Written with the same fields as polar stereographic, only the projection type
            // differs.
            return projectionParam == null
                ? null
                : new Projection
                {
                    Type = projectionType.StereographicDouble,
                    FalseEasting = projectionParam.FalseE,
                    FalseEastingSpecified = true,
                    FalseNorthing = projectionParam.FalseN,
                    FalseNorthingSpecified = true,
                    CentralLongitude = FastConvert.ToString(
                        UnitExtensions.ToLongitudeInUnit(projectionParam.Lambda0, AngularUnit.Radians),
                        0,
                        PrecisionLatitudeLongitude,
                        MathNumberFormat.Invariant),
                    CentralLatitude = FastConvert.ToString(
                        UnitExtensions.ToLatitudeInUnit(projectionParam.Phi0, AngularUnit.Radians),
                        0,
                        PrecisionLatitudeLongitude,
                        MathNumberFormat.Invariant),
                    Scale = FastConvert.ToString(
                        projectionParam.Scale, 0, PrecisionScaleFactor, MathNumberFormat.Invariant)
                };
        }

        /// <summary>
        /// Creates the projection object from the Cassini-Soldner projection.
        /// </summary>
        /// <param name="projectionParam">The Cassini-Soldner projection.</param>
        /// <returns>A projection object.</returns>
        private static Projection CreateProjection(ICassiniSoldner projectionParam)
        {
            // The scale is fixed at 1; the parameter object's scale, if it has one, is not read.
            return projectionParam == null
                ? null
                : new Projection
                {
                    Type = projectionType.CassiniSoldner,
                    FalseEasting = projectionParam.FalseE,
                    FalseEastingSpecified = true,
                    FalseNorthing = projectionParam.FalseN,
                    FalseNorthingSpecified = true,
                    CentralLongitude = FastConvert.ToString(
                        UnitExtensions.ToLongitudeInUnit(projectionParam.Lambda0, AngularUnit.Radians),
                        0,
                        PrecisionLatitudeLongitude,
                        MathNumberFormat.Invariant),
                    CentralLatitude = FastConvert.ToString(
                        UnitExtensions.ToLatitudeInUnit(projectionParam.Phi0, AngularUnit.Radians),
                        0,
                        PrecisionLatitudeLongitude,
                        MathNumberFormat.Invariant),
                    Scale = FastConvert.ToString(1, 0, PrecisionScaleFactor, MathNumberFormat.Invariant)
                };
        }

        /// <summary>
        /// Creates the adjustment object for "No adjustment", that is no adjustment parameters.
        /// </summary>
        /// <returns>An adjustment object for "No adjustment".</returns>
        private static vertAdjRecType CreateVerticalAdjustment()
        {
            // Only the type is set, so no inclined plane values are serialized.
            return new vertAdjRecType { Type = vertAdjType.NoAdjustment };
        }

        /// <summary>
        /// Creates the vertical adjustment object from the 1D approx object.
        /// </summary>
        /// <param name="approx1D">The approx 1D.</param>
        /// <returns>An adjustment vertical object.</returns>
        private static vertAdjRecType CreateVerticalAdjustment(IApprox1D approx1D)
        {
            // A null approx degrades to "no adjustment".
            if (approx1D == null)
            {
                return CreateVerticalAdjustment();
            }

            // Barycentre X maps to the north origin and Y to the east origin. The origin is always
            // marked as specified, while slopes and the constant are left out when NaN. When
            // called from CreateCoordinateSystem, the barycentre was already recomputed with NaN
            // inputs replaced by zero.
            return new vertAdjRecType
            {
                Type = vertAdjType.InclinedPlane,
                OriginNorth = approx1D.Barycentre.X,
                OriginNorthSpecified = true,
                OriginEast = approx1D.Barycentre.Y,
                OriginEastSpecified = true,
                SlopeNorthPerUnit = approx1D.A,
                SlopeNorthPerUnitSpecified = !double.IsNaN(approx1D.A),
                SlopeEastPerUnit = approx1D.B,
                SlopeEastPerUnitSpecified = !double.IsNaN(approx1D.B),
                ConstantAdjustment = approx1D.C,
                ConstantAdjustmentSpecified = !double.IsNaN(approx1D.C)
            };
        }

        /// <summary>
        /// Converts given two dimensional 'parallel' Helmert and one dimensional Approx
        /// to the corresponding 'sequential' Approx.
        /// </summary>
        /// <param name="helmert2D">The given parallel 2D Helmert.</param>
        /// <param name="approx1D">The given parallel 1D Approx.</param>
        /// <returns>
        /// The corresponding sequential 1D Approx.
        /// </returns>
        private static Approx1D FromParallelToSequential(
            Helmert2D helmert2D, Approx1D approx1D)
        {
            // The only call site checks both arguments first, so this null result is not reached
            // from there.
            if (helmert2D == null || approx1D == null)
            {
                return null;
            }

            // Only A, B and Barycentre are reassigned below. Everything else the new object holds
            // comes from this constructor call, so the constant term is not changed here.
            Approx1D sequentialApprox = new Approx1D(approx1D);

            // Prepare auxiliary vars
            double s = double.IsNaN(helmert2D.Scale) ? 1 : helmert2D.Scale;
            // A NaN scale is read as 1 and a NaN rotation as 0, so missing parameters act as the
            // identity.
            double r = double.IsNaN(helmert2D.Rotation) ? 0 : helmert2D.Rotation;

            // a and b are the scaled cosine and sine of the rotation, and d equals s². With s = 1
            // and r = 0: a = 1, b = 0, d = 1, so the slopes stay as they are. With s = 0, d is 0
            // and the slopes become NaN or infinite; a NaN slope is then left out of the XML.
            double a = s * System.Math.Cos(r);
            double b = s * System.Math.Sin(r);
            double d = a * a + b * b;

            // NaN vectors are treated as the origin, so the barycentre formula below always yields
            // finite numbers for finite non-NaN inputs.
            Vector2D colBary = approx1D.Barycentre.IsNaN
                ? Vector2D.Zero
                : approx1D.Barycentre;
            Vector2D shift = helmert2D.Shift.IsNaN ? Vector2D.Zero : helmert2D.Shift;
            Vector2D orgRot = helmert2D.RotationOrigin.IsNaN
                ? Vector2D.Zero
                : helmert2D.RotationOrigin;

            // Invert parallel transformation to obtain sequential parameters
            sequentialApprox.A = (a * approx1D.A - b * approx1D.B) / d;
            // The slope vector is rotated by r and divided by s. For example, with s = 2 and r =
            // 0: a = 2, b = 0, d = 4, so both slopes are halved.
            sequentialApprox.B = (b * approx1D.A + a * approx1D.B) / d;

            // The barycentre is moved through the 2D Helmert: rotated and scaled about the
            // rotation origin, then shifted. For example, with shift (10, 20), origin (0, 0), s =
            // 1, r = 0 and barycentre (100, 200), the new barycentre is (110, 220).
            double barNorth = shift.X
               + a * (colBary.X - orgRot.X) - b * (colBary.Y - orgRot.Y)
               + orgRot.X;
            double barEast = shift.Y
               + b * (colBary.X - orgRot.X) + a * (colBary.Y - orgRot.Y)
               + orgRot.Y;
            // The new north and east values replace the barycentre in the copy only; the input
            // approx is not modified here.
            sequentialApprox.Barycentre = new Vector2D(barNorth, barEast);

            return sequentialApprox;
        }

        #endregion Methods
    }
}
