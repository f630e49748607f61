using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using System.Xml.Serialization;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;

using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using NLog;

namespace Alrinor.Sprout.Data.ShapeFile.ZenoCoordinateSystems
{
    internal static partial class Converter
    {
        #region Class Members
        private static readonly Logger Logger;
        /// <summary>
        /// Cache of XmlSerializer instances keyed by the type to deserialize, filled through
        /// GetSerializer the first time a type is requested and then read by Deserialize.
        /// </summary>
        private static readonly IDictionary<Type, XmlSerializer> Serializers;
        #endregion

        #region Class Constructors
        /// <summary>
        /// Both static fields are set here before any Converter member runs, so GetSerializer can
        /// rely on the cache dictionary existing.
        /// </summary>
        static Converter()
        {
            Logger = LogManager.GetCurrentClassLogger();
            Serializers = new Dictionary<Type, XmlSerializer>();
        }
        #endregion

        #region Class Methods
        /// <summary>
        /// Returns null when TryGetSpatialReference fails for the file; otherwise returns the
        /// object-typed overload's result, which can itself be null when the reference holds no
        /// usable coordinate system.
        /// </summary>
        internal static ITransformationSet CreateTransformationSet(string fileName)
        {
            if (!TryGetSpatialReference(fileName, out SpatialReference spatialReference, out DatumTransformationSet datumTransformationSet))
                return null;

            // Geoid grid files are looked for in a folder named csys next to the shape file, e.g.
            // data/roads.shp gives data/csys. When that folder does not exist, null is passed on
            // and CreateGeoidModel returns no geoid model instead of failing.
            var csysFolderName = Path.Combine(Path.GetDirectoryName(fileName), "csys");
            if (!Directory.Exists(csysFolderName))
                csysFolderName = null;

            return CreateTransformationSet(spatialReference, datumTransformationSet, csysFolderName);
        }
        private static IProjectionParam CreateCassiniSoldnerProjectionParameters(object parameters) =>
            new CassiniSoldner
            {
                FalseE = ToDouble(parameters, ProjectionParametersItemsChoiceType1.FalseEasting),
                FalseN = ToDouble(parameters, ProjectionParametersItemsChoiceType1.FalseNorthing),
                Lambda0 = ToDouble(parameters, ProjectionParametersItemsChoiceType1.CentralMeridian).ToRawAngle(AngularUnit.DecimalDegrees),
                Phi0 = ToDouble(parameters, ProjectionParametersItemsChoiceType1.LatitudeOfOrigin).ToRawAngle(AngularUnit.DecimalDegrees),
            };
        /// <summary>
        /// A predefined projection is identified only by its Type element. Returns null when that
        /// element is absent, is not a predefinedProjectionType, or maps to no
        /// CustomizedProjectionKind, and CreateProjection then returns null as well.
        /// </summary>
        private static IProjectionParam CreateCustomizedProjectionParameters(object parameters)
        {
            var projectionKind = ToProjectionKind(parameters, ProjectionParametersItemsChoiceType1.Type);
            if (projectionKind != default)
            {
                var result = new Customized();
                result.ProjectionKind = projectionKind;
                return result;
            }

            return null;
        }
        /// <summary>
        /// Same field mapping as Cassini-Soldner plus a Scale factor, which is read as a plain
        /// number with no angle conversion.
        /// </summary>
        private static IProjectionParam CreateDoubleStereographicProjectionParameters(object parameters) =>
            new DoubleStereographic
            {
                FalseE = ToDouble(parameters, ProjectionParametersItemsChoiceType1.FalseEasting),
                FalseN = ToDouble(parameters, ProjectionParametersItemsChoiceType1.FalseNorthing),
                Lambda0 = ToDouble(parameters, ProjectionParametersItemsChoiceType1.CentralMeridian).ToRawAngle(AngularUnit.DecimalDegrees),
                Phi0 = ToDouble(parameters, ProjectionParametersItemsChoiceType1.LatitudeOfOrigin).ToRawAngle(AngularUnit.DecimalDegrees),
                Scale = ToDouble(parameters, ProjectionParametersItemsChoiceType1.Scale),
            };
        /// <summary>
        /// Copies the name and semi-major axis and turns inverse flattening into flattening, e.g.
        /// 298.257223563 gives 1 / 298.257223563 ≈ 0.0033528. An inverse flattening of zero yields
        /// positive infinity by double division. Returns null only for a null input, and callers
        /// treat that as a missing required ellipsoid.
        /// </summary>
        private static IEllipsoid CreateEllipsoid(object ellipsoid)
        {
            if (ellipsoid == null)
                return null;

            return new Alrinor.Sprout.Dom.CoordinateSystems.Ellipsoid
            {
                Name = ((ZenoBaseType)ellipsoid).Name,
                SemiMajorAxis = ((Ellipsoid)ellipsoid).SemiMajorAxis,
                Flattening = 1.0 / ((Ellipsoid)ellipsoid).InverseFlattening,
            };
        }
        /// <summary>
        /// A geoid model is built only when every prerequisite holds: a geoid element, a csys
        /// folder, a non-empty Dataset name, an existing file at csys/Dataset, and field-file
        /// information from GeoidModelManager. Any failed check returns null, so the caller gets a
        /// set without a geoid model.
        /// </summary>
        private static IGeoidModel CreateGeoidModel(object geoid, object csysFolderName)
        {
            if ((geoid == null) || string.IsNullOrEmpty((string)csysFolderName))
                return null;

            if (string.IsNullOrEmpty(((Geoid)geoid).Dataset))
                return null;

            var fileName = Path.Combine((string)csysFolderName, ((Geoid)geoid).Dataset);
            if (!File.Exists(fileName))
                return null;

            if (!GeoidModelManager.Instance.TryGetGeoidFieldFileInfo(fileName, out var geoidFieldFileInfo))
                return null;

            // The geoid's datum follows the coordinate system reported by the field file: an
            // ellipsoidal grid is tied to WGS84, and any other kind is treated as a local datum.
            return new GeoidModel
            {
                Name = ((ZenoBaseType)geoid).Name,
                FileName = fileName,
                CoordinateSystem = geoidFieldFileInfo.SystemKind,
                GeodeticDatum = geoidFieldFileInfo.SystemKind == CoordinateSystemKind.Ellipsoidal ? GeodeticDatumKind.WGS84 : GeodeticDatumKind.Local,
            };
        }
        /// <summary>
        /// Builds Helmert parameters for both Bursa-Wolf and Molodensky-Badekas. Shifts, rotations
        /// and the rotation origin default to 0.0 when absent, and the result is null when those
        /// values describe no transformation.
        /// </summary>
        private static IHelmert3D CreateHelmert3DTransformationParameters(object transformationParameters, Alrinor.Sprout.Dom.CoordinateSystems.Transformations.TransformationModelKind modelKind, HeightKind heightKInd)
        {
            // Scale is read with the NaN fallback, so a missing scale reaches this check as NaN. A
            // value whose magnitude is almost 0 or almost 1 is replaced by 1.0 before conversion,
            // e.g. -1.0 and 0.0 both become 1.0, while 2.5 is passed unchanged to PPM.PPMToScale.
            var scaleInPPM = ToDouble(transformationParameters, TransformationParametersItemsChoiceType2.Scale);
            var absScaleInPPM = System.Math.Abs(scaleInPPM);
            if (absScaleInPPM.AlmostZero() || absScaleInPPM.AlmostEqual(1.0))
                scaleInPPM = 1.0;

            // Rotations are given in arc-seconds; dividing by 3600 gives decimal degrees before
            // ToRawAngle, e.g. 1.8 arc-seconds becomes 0.0005 degrees.
            var result = new Helmert3D
            {
                HeightKind = heightKInd,
                ModelKind = modelKind,
                Shift = new Vector3D(
                    ToDouble(transformationParameters, TransformationParametersItemsChoiceType2.XShift, 0.0),
                    ToDouble(transformationParameters, TransformationParametersItemsChoiceType2.YShift, 0.0),
                    ToDouble(transformationParameters, TransformationParametersItemsChoiceType2.ZShift, 0.0)),
                Rotation = new Vector3D(
                    (ToDouble(transformationParameters, TransformationParametersItemsChoiceType2.XRotation, 0.0) / 3600.0).ToRawAngle(AngularUnit.DecimalDegrees),
                    (ToDouble(transformationParameters, TransformationParametersItemsChoiceType2.YRotation, 0.0) / 3600.0).ToRawAngle(AngularUnit.DecimalDegrees),
                    (ToDouble(transformationParameters, TransformationParametersItemsChoiceType2.ZRotation, 0.0) / 3600.0).ToRawAngle(AngularUnit.DecimalDegrees)),
                Scale = PPM.PPMToScale(scaleInPPM),
                RotationOrigin = new Vector3D(
                    ToDouble(transformationParameters, TransformationParametersItemsChoiceType2.XOrigin, 0.0),
                    ToDouble(transformationParameters, TransformationParametersItemsChoiceType2.YOrigin, 0.0),
                    ToDouble(transformationParameters, TransformationParametersItemsChoiceType2.ZOrigin, 0.0)),
            };

            // With zero shift and zero rotation the parameters are dropped, whatever the scale:
            // Bursa-Wolf always returns null, and Molodensky-Badekas returns null only when its
            // rotation origin is also zero, so one with a nonzero origin is kept. Missing shifts
            // and rotations default to 0.0, so a transformation element with none of these values
            // ends up here.
            if (result.Shift == Vector3D.Zero && result.Rotation == Vector3D.Zero)
            {
                if (result.ModelKind == TransformationModelKind.MolodenskyBadekas && result.RotationOrigin == Vector3D.Zero)
                    return null;

                if (result.ModelKind == TransformationModelKind.BursaWolf)
                    return null;
            }

            return result;
        }
        /// <summary>
        /// Two standard parallels, Phi1 and Phi2, are read as decimal degrees through ToRawAngle;
        /// unlike the Lambert1 mapping, no scale factor is read.
        /// </summary>
        private static IProjectionParam CreateLambert2ProjectionParameters(object parameters) =>
            new Lambert2
            {
                FalseE = ToDouble(parameters, ProjectionParametersItemsChoiceType1.FalseEasting),
                FalseN = ToDouble(parameters, ProjectionParametersItemsChoiceType1.FalseNorthing),
                Lambda0 = ToDouble(parameters, ProjectionParametersItemsChoiceType1.CentralMeridian).ToRawAngle(AngularUnit.DecimalDegrees),
                Phi0 = ToDouble(parameters, ProjectionParametersItemsChoiceType1.LatitudeOfOrigin).ToRawAngle(AngularUnit.DecimalDegrees),
                Phi1 = ToDouble(parameters, ProjectionParametersItemsChoiceType1.Parallel1).ToRawAngle(AngularUnit.DecimalDegrees),
                Phi2 = ToDouble(parameters, ProjectionParametersItemsChoiceType1.Parallel2).ToRawAngle(AngularUnit.DecimalDegrees),
            };
        /// <summary>
        /// Used for projectionType.Lambert1: a single parallel Phi and a Scale factor, together
        /// with the origin and false offsets.
        /// </summary>
        private static IProjectionParam CreateLambertProjectionParameters(object parameters) =>
            new Lambert
            {
                FalseE = ToDouble(parameters, ProjectionParametersItemsChoiceType1.FalseEasting),
                FalseN = ToDouble(parameters, ProjectionParametersItemsChoiceType1.FalseNorthing),
                Lambda0 = ToDouble(parameters, ProjectionParametersItemsChoiceType1.CentralMeridian).ToRawAngle(AngularUnit.DecimalDegrees),
                Phi0 = ToDouble(parameters, ProjectionParametersItemsChoiceType1.LatitudeOfOrigin).ToRawAngle(AngularUnit.DecimalDegrees),
                Phi = ToDouble(parameters, ProjectionParametersItemsChoiceType1.Parallel).ToRawAngle(AngularUnit.DecimalDegrees),
                Scale = ToDouble(parameters, ProjectionParametersItemsChoiceType1.Scale),
            };
        /// <summary>
        /// Only false easting, false northing and central meridian are read; any latitude or scale
        /// elements in the input are ignored for Mercator.
        /// </summary>
        private static IProjectionParam CreateMercatorProjectionParameters(object parameters) =>
            new Mercator
            {
                FalseE = ToDouble(parameters, ProjectionParametersItemsChoiceType1.FalseEasting),
                FalseN = ToDouble(parameters, ProjectionParametersItemsChoiceType1.FalseNorthing),
                Lambda0 = ToDouble(parameters, ProjectionParametersItemsChoiceType1.CentralMeridian).ToRawAngle(AngularUnit.DecimalDegrees),
            };
        /// <summary>
        /// The Angle element is read twice: ToRectifyValue supplies the angle in decimal degrees,
        /// and ToAngleKind tells whether it is an azimuth (AlphaC) or otherwise Gamma0.
        /// </summary>
        private static IProjectionParam CreateObliqueMercatorProjectionParameters(object parameters) =>
            new ObliqueMercator
            {
                FalseE = ToDouble(parameters, ProjectionParametersItemsChoiceType1.FalseEasting),
                FalseN = ToDouble(parameters, ProjectionParametersItemsChoiceType1.FalseNorthing),
                Lambda0 = ToDouble(parameters, ProjectionParametersItemsChoiceType1.CentralMeridian).ToRawAngle(AngularUnit.DecimalDegrees),
                Phi0 = ToDouble(parameters, ProjectionParametersItemsChoiceType1.LatitudeOfOrigin).ToRawAngle(AngularUnit.DecimalDegrees),
                Scale = ToDouble(parameters, ProjectionParametersItemsChoiceType1.Scale),
                Angle = ToRectifyValue(parameters, ProjectionParametersItemsChoiceType1.Angle).ToRawAngle(AngularUnit.DecimalDegrees),
                AngleKind = ToAngleKind(parameters, ProjectionParametersItemsChoiceType1.Angle),
            };
        /// <summary>
        /// Origin, false offsets and scale are mapped in the same way as in the other projection
        /// parameter builders.
        /// </summary>
        private static IProjectionParam CreatePolarStereographicProjectionParameters(object parameters) =>
            new PolarStereographic
            {
                FalseE = ToDouble(parameters, ProjectionParametersItemsChoiceType1.FalseEasting),
                FalseN = ToDouble(parameters, ProjectionParametersItemsChoiceType1.FalseNorthing),
                Lambda0 = ToDouble(parameters, ProjectionParametersItemsChoiceType1.CentralMeridian).ToRawAngle(AngularUnit.DecimalDegrees),
                Phi0 = ToDouble(parameters, ProjectionParametersItemsChoiceType1.LatitudeOfOrigin).ToRawAngle(AngularUnit.DecimalDegrees),
                Scale = ToDouble(parameters, ProjectionParametersItemsChoiceType1.Scale),
            };
        /// <summary>
        /// Returns null for a missing projection, missing Parameters, a Type the switch does not
        /// handle, or a predefined type that maps to no kind; the caller treats any of these as an
        /// unusable projected system.
        /// </summary>
        private static IProjection CreateProjection(object projection)
        {
            if (projection == null)
                return null;

            if (((Projection)projection).Parameters == null)
                return null;

            // Starts as null, so a Type value with no matching case falls through to the null
            // check below.
            IProjectionParam projectionParam = default;
            switch (((Projection)projection).Type)
            {
                case Data.ShapeFile.ZenoCoordinateSystems.projectionType.PolarStereographic:
                    projectionParam = (IProjectionParam)CreatePolarStereographicProjectionParameters(((Projection)projection).Parameters);
                    break;

                case Data.ShapeFile.ZenoCoordinateSystems.projectionType.TransverseMercator:
                    projectionParam = (IProjectionParam)CreateTransverseMercatorProjectionParameters(((Projection)projection).Parameters);
                    break;

                // UTM is described only by zone number and hemisphere; no false offsets or scale
                // are read for it.
                case Data.ShapeFile.ZenoCoordinateSystems.projectionType.UTM:
                    projectionParam = (IProjectionParam)CreateUtmProjectionParameters(((Projection)projection).Parameters);
                    break;

                case Data.ShapeFile.ZenoCoordinateSystems.projectionType.CassiniSoldner:
                    projectionParam = (IProjectionParam)CreateCassiniSoldnerProjectionParameters(((Projection)projection).Parameters);
                    break;

                case Data.ShapeFile.ZenoCoordinateSystems.projectionType.DoubleStereographic:
                    projectionParam = (IProjectionParam)CreateDoubleStereographicProjectionParameters(((Projection)projection).Parameters);
                    break;

                // Lambert1 maps to the single-parallel Lambert parameters and Lambert2 to the
                // two-parallel ones.
                case Data.ShapeFile.ZenoCoordinateSystems.projectionType.Lambert1:
                    projectionParam = (IProjectionParam)CreateLambertProjectionParameters(((Projection)projection).Parameters);
                    break;

                case Data.ShapeFile.ZenoCoordinateSystems.projectionType.Lambert2:
                    projectionParam = (IProjectionParam)CreateLambert2ProjectionParameters(((Projection)projection).Parameters);
                    break;

                case Data.ShapeFile.ZenoCoordinateSystems.projectionType.Mercator:
                    projectionParam = (IProjectionParam)CreateMercatorProjectionParameters(((Projection)projection).Parameters);
                    break;

                case Data.ShapeFile.ZenoCoordinateSystems.projectionType.ObliqueMercator:
                    projectionParam = (IProjectionParam)CreateObliqueMercatorProjectionParameters(((Projection)projection).Parameters);
                    break;

                case Data.ShapeFile.ZenoCoordinateSystems.projectionType.RSO:
                    projectionParam = CreateRectifiedSkewedOrthometricProjectionParameters(((Projection)projection).Parameters);
                    break;

                case Data.ShapeFile.ZenoCoordinateSystems.projectionType.Predefined:
                    projectionParam = (IProjectionParam)CreateCustomizedProjectionParameters(((Projection)projection).Parameters);
                    break;
            }
            if (projectionParam == null)
                return null;

            // Pairs the XML element's name with the chosen parameter object.
            return new Alrinor.Sprout.Dom.CoordinateSystems.Projections.Projection
            {
                Name = ((ZenoBaseType)projection).Name,
                ProjectionParam = projectionParam,
            };
        }
        /// <summary>
        /// Like Oblique Mercator, but also records Rectify, which is true only when the Angle
        /// element's type is Skew.
        /// </summary>
        private static IProjectionParam CreateRectifiedSkewedOrthometricProjectionParameters(object parameters) =>
            new RectifiedSkewedOrthometric
            {
                FalseE = ToDouble(parameters, ProjectionParametersItemsChoiceType1.FalseEasting),
                FalseN = ToDouble(parameters, ProjectionParametersItemsChoiceType1.FalseNorthing),
                Lambda0 = ToDouble(parameters, ProjectionParametersItemsChoiceType1.CentralMeridian).ToRawAngle(AngularUnit.DecimalDegrees),
                Phi0 = ToDouble(parameters, ProjectionParametersItemsChoiceType1.LatitudeOfOrigin).ToRawAngle(AngularUnit.DecimalDegrees),
                Scale = ToDouble(parameters, ProjectionParametersItemsChoiceType1.Scale),
                Rectify = ToRectifyState(parameters, ProjectionParametersItemsChoiceType1.Angle),
                Angle = ToRectifyValue(parameters, ProjectionParametersItemsChoiceType1.Angle).ToRawAngle(AngularUnit.DecimalDegrees),
                AngleKind = ToAngleKind(parameters, ProjectionParametersItemsChoiceType1.Angle),
            };
        /// <summary>
        /// Only the first entry of the Transformations list is converted, and later entries are
        /// ignored. A null input, a missing list or an empty list yields null, so the
        /// transformation set is built without a datum transformation.
        /// </summary>
        private static ITransformation CreateTransformation(object datumTransformationSet)
        {
            if (datumTransformationSet == null)
                return null;

            var members = ((DatumTransformationSet)datumTransformationSet).Transformations?.Transformation;
            if (members == null)
                return null;

            if (members.Length == 0)
                return null;

            return CreateSingleTransformation(members[0]);
        }
        /// <summary>
        /// Bursa-Wolf and Molodensky-Badekas are the types handled here, and both are built with
        /// ellipsoidal height kind; any other type returns null.
        /// </summary>
        private static ITransformation CreateSingleTransformation(object transformation)
        {
            if (transformation == null)
                return null;

            // A default Type means the element carries no usable type, so no parameters are built.
            var transformationKind = ((Data.ShapeFile.ZenoCoordinateSystems.Transformation)transformation).Type;
            if (transformationKind == default)
                return null;

            IHelmert3D transformationParameters = null;
            switch (transformationKind)
            {
                case Data.ShapeFile.ZenoCoordinateSystems.transformationType.BursaWolf:
                    transformationParameters = CreateHelmert3DTransformationParameters(((Data.ShapeFile.ZenoCoordinateSystems.Transformation)transformation).Parameters, TransformationModelKind.BursaWolf, HeightKind.Ellipsoidal);
                    break;

                case Data.ShapeFile.ZenoCoordinateSystems.transformationType.MolodenskyBadekas:
                    transformationParameters = CreateHelmert3DTransformationParameters(((Data.ShapeFile.ZenoCoordinateSystems.Transformation)transformation).Parameters, TransformationModelKind.MolodenskyBadekas, HeightKind.Ellipsoidal);
                    break;
            }
            // A null here also covers parameters that CreateHelmert3DTransformationParameters
            // rejected because shift and rotation are both zero.
            if (transformationParameters == null)
                return null;

            return new Alrinor.Sprout.Dom.CoordinateSystems.Transformations.Transformation
            {
                Name = ((ZenoBaseType)transformation).Name,
                TransformationParam = transformationParameters,
            };
        }
        /// <summary>
        /// Only the first entry of Items is examined. A projected system is tried first; otherwise
        /// the item is tried as a geographic system, and if it is neither, the as-cast gives null
        /// and CreateGeographicTransformationSet returns null.
        /// </summary>
        private static ITransformationSet CreateTransformationSet(object spatialReference, object datumTransformationSet, object csysFolderName)
        {
            if (spatialReference == null)
                return null;

            // An empty Items array means the reference carries no coordinate system at all.
            if (((object[])((SpatialReference)spatialReference).Items).Length == 0)
                return null;

            var projectedCoordinateSystem = ((object[])((SpatialReference)spatialReference).Items)[0] as ProjectedCoordinateSystem;
            if (projectedCoordinateSystem != null)
                return CreateProjectedTransformationSet(projectedCoordinateSystem, datumTransformationSet, csysFolderName);

            var geographicCoordinateSystem = ((object[])((SpatialReference)spatialReference).Items)[0] as GeographicCoordinateSystem;
            return CreateGeographicTransformationSet(geographicCoordinateSystem, datumTransformationSet, csysFolderName);
        }
        /// <summary>
        /// A geographic set has no projection. It requires an ellipsoid from its Datum and returns
        /// null without one, while the geoid model and the datum transformation may be null.
        /// </summary>
        private static ITransformationSet CreateGeographicTransformationSet(object geographicCoordinateSystem, object datumTransformationSet, object csysFolderName)
        {
            if (geographicCoordinateSystem == null)
                return null;

            // A missing Datum is passed on as a null ellipsoid, so CreateEllipsoid returns null
            // and the set is rejected.
            var ellipsoid = CreateEllipsoid((((GeographicCoordinateSystem)geographicCoordinateSystem).Datum == null) ? null : ((GeographicCoordinateSystem)geographicCoordinateSystem).Datum.Ellipsoid);
            if (ellipsoid == null)
                return null;

            var geoidModel = CreateGeoidModel((((GeographicCoordinateSystem)geographicCoordinateSystem).Datum == null) ? null : ((GeographicCoordinateSystem)geographicCoordinateSystem).Datum.Geoid, csysFolderName);
            var result = new TransformationSet
            {
                Name = ((ZenoBaseType)geographicCoordinateSystem).Name,
                Ellipsoid = ellipsoid,
                GeoidModel = geoidModel,
                TransformationSetKind = TransformationSetKind.Classic3D,
                DatumTransformation = CreateTransformation(datumTransformationSet),
            };
            // DetermineTargetDatum is given the whole set, so it is called only after the
            // initializer has set every other property.
            result.TargetDatum = ((ITransformationSet)result).DetermineTargetDatum();
            return result;
        }
        /// <summary>
        /// Projected sets require both a recognized projection and an ellipsoid. The projection is
        /// checked first, so an unsupported projection returns null before the ellipsoid is looked
        /// at.
        /// </summary>
        private static ITransformationSet CreateProjectedTransformationSet(object projectedCoordinateSystem, object datumTransformationSet, object csysFolderName)
        {
            if (projectedCoordinateSystem == null)
                return null;

            var projection = CreateProjection(((ProjectedCoordinateSystem)projectedCoordinateSystem).Projection);
            if (projection == null)
                return null;

            // The ellipsoid sits under GeographicCoordinateSystem.Datum. Each level is
            // null-checked, and a gap at any level gives a null ellipsoid and a null result.
            var ellipsoid = CreateEllipsoid((((ProjectedCoordinateSystem)projectedCoordinateSystem).GeographicCoordinateSystem == null) ? null : (((ProjectedCoordinateSystem)projectedCoordinateSystem).GeographicCoordinateSystem.Datum == null) ? null : ((ProjectedCoordinateSystem)projectedCoordinateSystem).GeographicCoordinateSystem.Datum.Ellipsoid);
            if (ellipsoid == null)
                return null;

            // The geoid uses the same null-guarded path, but a missing geoid only leaves
            // GeoidModel null and does not reject the set.
            var geoidModel = CreateGeoidModel((((ProjectedCoordinateSystem)projectedCoordinateSystem).GeographicCoordinateSystem == null) ? null : (((ProjectedCoordinateSystem)projectedCoordinateSystem).GeographicCoordinateSystem.Datum == null) ? null : ((ProjectedCoordinateSystem)projectedCoordinateSystem).GeographicCoordinateSystem.Datum.Geoid, csysFolderName);
            var result = new TransformationSet
            {
                Name = ((ZenoBaseType)projectedCoordinateSystem).Name,
                Ellipsoid = ellipsoid,
                Projection = projection,
                DatumTransformation = CreateTransformation(datumTransformationSet),
                GeoidModel = geoidModel,
                TransformationSetKind = TransformationSetKind.Classic3D,
            };
            // As in the geographic case, the target datum is derived from the completed set.
            result.TargetDatum = ((ITransformationSet)result).DetermineTargetDatum();
            return result;
        }
        /// <summary>
        /// The zone width is fixed at 6 degrees and is not read from the parameters; the other
        /// fields follow the common projection mapping.
        /// </summary>
        private static IProjectionParam CreateTransverseMercatorProjectionParameters(object parameters) =>
            new TransverseMercator
            {
                FalseE = ToDouble(parameters, ProjectionParametersItemsChoiceType1.FalseEasting),
                FalseN = ToDouble(parameters, ProjectionParametersItemsChoiceType1.FalseNorthing),
                Lambda0 = ToDouble(parameters, ProjectionParametersItemsChoiceType1.CentralMeridian).ToRawAngle(AngularUnit.DecimalDegrees),
                Phi0 = ToDouble(parameters, ProjectionParametersItemsChoiceType1.LatitudeOfOrigin).ToRawAngle(AngularUnit.DecimalDegrees),
                Scale = ToDouble(parameters, ProjectionParametersItemsChoiceType1.Scale),
                ZoneWidth = 6.0.ToAngle(AngularUnit.DecimalDegrees),
            };
        /// <summary>
        /// A missing or non-integer zone number becomes 0 and a missing hemisphere becomes the
        /// Hemisphere default, so a UTM element is never rejected here.
        /// </summary>
        private static IProjectionParam CreateUtmProjectionParameters(object parameters) =>
            new Utm
            {
                ZoneNumber = ToInt(parameters, ProjectionParametersItemsChoiceType1.ZoneNumber),
                Hemisphere = ToHemisphere(parameters, ProjectionParametersItemsChoiceType1.Hemisphere),
            };
        /// <summary>
        /// Deserializes element into T with the cached serializer for T. Returns false, with result
        /// left at its default, when the deserialized object is not a T or when deserialization
        /// throws any exception, so callers only need to check the boolean.
        /// </summary>
        private static bool Deserialize<T>(XElement element, out T result)
        {
            result = default;
            try
            {
                if (GetSerializer(typeof(T)).Deserialize(element.CreateReader()) is T outputValue)
                {
                    result = outputValue;
                    return true;
                }

                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Looks the type up in Serializers through GetOrAdd, whose factory builds a serializer
        /// with XmlSerializerFactory.
        /// </summary>
        private static XmlSerializer GetSerializer(Type type)
        {
            return Serializers.GetOrAdd(type, t => new XmlSerializerFactory().CreateSerializer(t));
        }
        /// <summary>
        /// Returns the index in source where the whole byte pattern starts, or -1 when it is not
        /// found. Searching starts at index 1, so a match beginning at index 0 is not reported.
        /// Example: source {7,1,2,1,3} with pattern {1,3} finds 1 at index 1 and rejects it because
        /// source[2] is 2, then finds 1 at index 3 with source[4] equal to 3, and returns 3.
        /// </summary>
        private static int Indexof(byte[] source, IReadOnlyList<byte> pattern)
        {
            // For an empty source the start index becomes 0, which keeps it within the range
            // Array.IndexOf accepts; the call then returns -1 and the loop is skipped.
            var dotIndex = Array.IndexOf(source, pattern[0], System.Math.Min(1, source.Length));
            while (dotIndex >= 1)
            {
                var foundBytes = 0;
                // A candidate too close to the end to hold the whole pattern is skipped, so the
                // loop never reads past the array.
                if (dotIndex + pattern.Count <= source.Length)
                {
                    for (var i = dotIndex; i < dotIndex + pattern.Count; i++)
                    {
                        if (source[i] == pattern[i - dotIndex])
                            foundBytes++;
                    }
                    if (foundBytes == pattern.Count)
                        return dotIndex;
                }

                // Searching resumes after the current candidate. When no further first byte
                // exists, Array.IndexOf returns -1, which ends the loop and becomes the result.
                dotIndex = Array.IndexOf(source, pattern[0], dotIndex + 1);
            }

            return dotIndex;
        }
        /// <summary>
        /// Azimuth angles map to AlphaC and every other angle type maps to Gamma0. An absent
        /// element, or one that is not a ProjectionAngle, gives the AngleKind default.
        /// </summary>
        private static AngleKind ToAngleKind(object projectionParameters, ProjectionParametersItemsChoiceType1 type)
        {
            var value = ChoiceElement<object, ProjectionParametersItemsChoiceType1>(((ProjectionParameters)projectionParameters).Items, ((ProjectionParameters)projectionParameters).ItemsElementName, type) as ProjectionAngle;
            if (value == null)
                return default;

            if (value.Type == rectifyType.Azimuth)
                return AngleKind.AlphaC;

            return AngleKind.Gamma0;
        }
        /// <summary>
        /// Projection parameters that are absent or not stored as double come back as NaN, so the
        /// projection builders always produce an object and leave missing values as NaN.
        /// </summary>
        private static double ToDouble(object projectionParameters, ProjectionParametersItemsChoiceType1 type)
        {
            if (ChoiceElement<object, ProjectionParametersItemsChoiceType1>(((ProjectionParameters)projectionParameters).Items, ((ProjectionParameters)projectionParameters).ItemsElementName, type) is double value)
                return value;

            return double.NaN;
        }
        /// <summary>
        /// Transformation parameters fall back to the caller's value, which is NaN unless one is
        /// given; CreateHelmert3DTransformationParameters passes 0.0 for shifts, rotations and
        /// origin.
        /// </summary>
        private static double ToDouble(object transformationParameters, TransformationParametersItemsChoiceType2 type, double fallbackValue = double.NaN)
        {
            var value = ChoiceElement<object, TransformationParametersItemsChoiceType2>(((TransformationParameters)transformationParameters).Items, ((TransformationParameters)transformationParameters).ItemsElementName, type);
            if (value == null)
                return fallbackValue;

            if (!(value is double))
                return fallbackValue;

            return (double)value;
        }
        /// <summary>
        /// Only an explicit North maps to North, and any other hemisphereType value maps to South.
        /// An absent element, or one of another type, gives the Hemisphere default.
        /// </summary>
        private static Alrinor.Sprout.Dom.CoordinateSystems.Projections.Hemisphere ToHemisphere(object projectionParameters, ProjectionParametersItemsChoiceType1 type)
        {
            var value = ChoiceElement<object, ProjectionParametersItemsChoiceType1>(((ProjectionParameters)projectionParameters).Items, ((ProjectionParameters)projectionParameters).ItemsElementName, type);
            if (value == null)
                return default;

            if (!(value is hemisphereType))
                return default;

            if (((hemisphereType)value) == hemisphereType.North)
                return Alrinor.Sprout.Dom.CoordinateSystems.Projections.Hemisphere.North;

            return Alrinor.Sprout.Dom.CoordinateSystems.Projections.Hemisphere.South;
        }
        /// <summary>
        /// An absent element, or one that is not an int, gives 0.
        /// </summary>
        private static int ToInt(object projectionParameters, ProjectionParametersItemsChoiceType1 type)
        {
            var value = ChoiceElement<object, ProjectionParametersItemsChoiceType1>(((ProjectionParameters)projectionParameters).Items, ((ProjectionParameters)projectionParameters).ItemsElementName, type);
            if (value == null)
                return 0;

            if (!(value is int))
                return 0;

            return (int)value;
        }
        /// <summary>
        /// Unwraps the Type element and maps it through the enum overload. An absent element, or
        /// one of another type, gives the default kind, which CreateCustomizedProjectionParameters
        /// treats as no projection.
        /// </summary>
        private static CustomizedProjectionKind ToProjectionKind(object projectionParameters, ProjectionParametersItemsChoiceType1 type)
        {
            var value = ChoiceElement<object, ProjectionParametersItemsChoiceType1>(((ProjectionParameters)projectionParameters).Items, ((ProjectionParameters)projectionParameters).ItemsElementName, type);
            if (value == null)
                return default;

            if (value is predefinedProjectionType)
                return ToProjectionKind((predefinedProjectionType)value);

            return default;
        }
        /// <summary>
        /// Each predefinedProjectionType handled here maps to its CustomizedProjectionKind
        /// counterpart; a value without a case returns the default kind.
        /// </summary>
        private static CustomizedProjectionKind ToProjectionKind(Data.ShapeFile.ZenoCoordinateSystems.predefinedProjectionType predefinedProjectionType)
        {
            switch (predefinedProjectionType)
            {
                case Data.ShapeFile.ZenoCoordinateSystems.predefinedProjectionType.BerlinSoldner:
                    return CustomizedProjectionKind.SoldnerBerlin;

                case Data.ShapeFile.ZenoCoordinateSystems.predefinedProjectionType.CzechJTSK:
                    return CustomizedProjectionKind.SKCzechJTSK;

                case Data.ShapeFile.ZenoCoordinateSystems.predefinedProjectionType.DenmarkBornholm:
                    return CustomizedProjectionKind.DenmarkBornholm;

                case Data.ShapeFile.ZenoCoordinateSystems.predefinedProjectionType.DenmarkBornholmS34:
                    return CustomizedProjectionKind.DenmarkBornholmS34;

                case Data.ShapeFile.ZenoCoordinateSystems.predefinedProjectionType.DenmarkJylland:
                    return CustomizedProjectionKind.DenmarkJylland;

                case Data.ShapeFile.ZenoCoordinateSystems.predefinedProjectionType.DenmarkJyllandS34:
                    return CustomizedProjectionKind.DenmarkJyllandS34;

                case Data.ShapeFile.ZenoCoordinateSystems.predefinedProjectionType.DenmarkSjelland:
                    return CustomizedProjectionKind.DenmarkSjelland;

                case Data.ShapeFile.ZenoCoordinateSystems.predefinedProjectionType.DenmarkSjellandS34:
                    return CustomizedProjectionKind.DenmarkSjellandS34;

                case Data.ShapeFile.ZenoCoordinateSystems.predefinedProjectionType.Dutch:
                    return CustomizedProjectionKind.Dutch;

                case Data.ShapeFile.ZenoCoordinateSystems.predefinedProjectionType.FinnishKKJ:
                    return CustomizedProjectionKind.FinishKKJ;

                case Data.ShapeFile.ZenoCoordinateSystems.predefinedProjectionType.Hungarian:
                    return CustomizedProjectionKind.Hungarian;

                case Data.ShapeFile.ZenoCoordinateSystems.predefinedProjectionType.MalayanRSO:
                    return CustomizedProjectionKind.MalayanRSO;

                case Data.ShapeFile.ZenoCoordinateSystems.predefinedProjectionType.NewZealand:
                    return CustomizedProjectionKind.NewZealand;

                case Data.ShapeFile.ZenoCoordinateSystems.predefinedProjectionType.RomaniaStereo70:
                    return CustomizedProjectionKind.RomaniaStereo70;

                case Data.ShapeFile.ZenoCoordinateSystems.predefinedProjectionType.SlovakKrovak:
                    return CustomizedProjectionKind.SKKrovak;

                case Data.ShapeFile.ZenoCoordinateSystems.predefinedProjectionType.Swiss:
                    return CustomizedProjectionKind.Swiss;

                case Data.ShapeFile.ZenoCoordinateSystems.predefinedProjectionType.Swiss95:
                    return CustomizedProjectionKind.Swiss95;
            }

            return default;
        }
        /// <summary>
        /// True only for a Skew angle; an absent angle or any other type gives false.
        /// </summary>
        private static bool ToRectifyState(object projectionParameters, ProjectionParametersItemsChoiceType1 type)
        {
            var value = ChoiceElement<object, ProjectionParametersItemsChoiceType1>(((ProjectionParameters)projectionParameters).Items, ((ProjectionParameters)projectionParameters).ItemsElementName, type) as ProjectionAngle;
            if (value == null)
                return false;

            return value.Type == rectifyType.Skew;
        }
        /// <summary>
        /// The numeric angle is returned only when the element's rectify type equals the
        /// rectifyType default value. Any other type, or an absent element, gives NaN, which the
        /// callers then pass through ToRawAngle.
        /// </summary>
        private static double ToRectifyValue(object projectionParameters, ProjectionParametersItemsChoiceType1 type)
        {
            var value = ChoiceElement<object, ProjectionParametersItemsChoiceType1>(((ProjectionParameters)projectionParameters).Items, ((ProjectionParameters)projectionParameters).ItemsElementName, type) as ProjectionAngle;
            if (value == null)
                return double.NaN;

            if (value.Type == default)
                return value.Value;

            return double.NaN;
        }
        /// <summary>
        /// Returns string.Empty when the element is absent or not a string, so callers never
        /// receive null.
        /// </summary>
        private static string ToString(object projectionParameters, ProjectionParametersItemsChoiceType1 type)
        {
            var value = ChoiceElement<object, ProjectionParametersItemsChoiceType1>(((ProjectionParameters)projectionParameters).Items, ((ProjectionParameters)projectionParameters).ItemsElementName, type);
            if (value == null)
                return string.Empty;

            if (!(value is string))
                return string.Empty;

            return (string)value;
        }
        #endregion
    }
}
