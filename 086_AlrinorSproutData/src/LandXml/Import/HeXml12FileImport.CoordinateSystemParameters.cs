using System;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Data.LandXml;
using Alrinor.Sprout.Data.LandXml.HeXml.V12;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml12FileImport : LandXml12FileImport

    {

        /// <summary>
        /// Maps the file's transformation model enum onto the application's own model kinds.
        /// </summary>
        private static TransformationModelKind ToTransformationModelKind(TransformationModelType hexagonTransformationModelType)
        {
            switch (hexagonTransformationModelType)
            {
                case TransformationModelType.none:
                    return TransformationModelKind.None;
                case TransformationModelType.bursaWolf:
                    return TransformationModelKind.BursaWolf;
                case TransformationModelType.molodensky:
                    return TransformationModelKind.Molodensky;
                // Any model value not listed above falls back to Bursa-Wolf, not to None, so an
                // unrecognised value still yields a working seven-parameter model.
                default:
                    return TransformationModelKind.BursaWolf;
            }
        }

        /// <summary>
        /// Only the name and the projection-specific parameters are copied here. The parameter
        /// builder receives the projection's Item choice element.
        /// </summary>
        private Projection CreateProjection(HexagonLandXMLCoordinateSystemProjection hexagonProjection)
        {
            var projection = new Projection();
            projection.Name = hexagonProjection.name;
            projection.ProjectionParam = CreateProjectionParameters(hexagonProjection.Item);
            return projection;
        }

        /// <summary>
        /// Maps the file's coordinate system type onto how many transformation steps the set uses.
        /// </summary>
        private static TransformationSetKind ToTransformationSetKind(CoordinateSystemType hexagonCoordinateSystemType)
        {
            switch (hexagonCoordinateSystemType)
            {
                case CoordinateSystemType.classic:
                    return TransformationSetKind.Classic;
                case CoordinateSystemType.Item1step:
                    return TransformationSetKind.Single;
                case CoordinateSystemType.Item2step:
                    return TransformationSetKind.Double;
                // Types not mapped above become Unknown instead of throwing, so later code must
                // handle Unknown.
                default:
                    return TransformationSetKind.Unknown;
            }
        }

        /// <summary>
        /// Builds a one-dimensional height approximation. Returns null when the element is absent,
        /// so callers must accept a missing parameter set.
        /// </summary>
        private ITransformationParam CreateApprox1DTransformationParameters(
            Approx1DTransformationType hexagonApproxTransformation)
        {
            if (hexagonApproxTransformation == null)
                return null;

            // A, B and C are copied as they are, without unit conversion. Only the centre point is
            // a length and is converted.
            var approx1D = new Approx1D()
            {
                A = hexagonApproxTransformation.parA
            };
            approx1D.B = hexagonApproxTransformation.parB;
            approx1D.C = hexagonApproxTransformation.parC;
#if OTHER_DOMAIN_VERSION
            approx1D.CenterPoint = new Vector2D(
                hexagonApproxTransformation.centerPointX.ToDistance(LinearUnit),
                hexagonApproxTransformation.centerPointY.ToDistance(LinearUnit));
#endif
            approx1D.HeightKind = ToHeightKind(hexagonApproxTransformation.heightType);
            return approx1D;
        }

        /// <summary>
        /// Cassini-Soldner takes no scale factor. Its latitude of origin is stored as Phi1.
        /// </summary>
        private IProjectionParam CreateCassiniSoldnerProjectionParameters(
            HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection hexagonCassiniSoldnerProjection)
        {
            if (hexagonCassiniSoldnerProjection == null)
                return null;

            CassiniSoldner cassini = new CassiniSoldner()
            {
                FalseE = hexagonCassiniSoldnerProjection.falseE.ToDistance(LinearUnit),
                FalseN = hexagonCassiniSoldnerProjection.falseN.ToDistance(LinearUnit),
            };
            cassini.Lambda0 = hexagonCassiniSoldnerProjection.lambda0.ToLongitude(LatLongAngularUnit);
#if OTHER_DOMAIN_VERSION
            cassini.Phi1 = hexagonCassiniSoldnerProjection.phi1.ToLatitude(LatLongAngularUnit);
#endif
            return cassini;
        }

        /// <summary>
        /// Every length is converted with LinearUnit and every geographic angle with
        /// LatLongAngularUnit before it is stored, so the model always holds values in its own
        /// units.
        /// </summary>
        private IProjectionParam CreateDoubleStereographicProjectionParameters(
            HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection hexagonDoubleStereographicProjection)
        {
            if (hexagonDoubleStereographicProjection == null)
                return null;

            var doubleStereographic = new DoubleStereographic()
            {
                FalseE = hexagonDoubleStereographicProjection.falseE.ToDistance(LinearUnit),
                FalseN = hexagonDoubleStereographicProjection.falseN.ToDistance(LinearUnit),
                Lambda0 = hexagonDoubleStereographicProjection.lambda0.ToLongitude(LatLongAngularUnit),
                Phi0 = hexagonDoubleStereographicProjection.phi0.ToLatitude(LatLongAngularUnit),
                Scale = hexagonDoubleStereographicProjection.scale
            };
            return doubleStereographic;
        }

        private Ellipsoid CreateEllipsoid(HexagonLandXMLCoordinateSystemEllipsoid hexagonEllipsoid)
        {
            // Unlike the projection and transformation builders, which return null for a missing
            // element, an ellipsoid is required here and a missing one throws.
            if (hexagonEllipsoid == null)
                throw new ArgumentNullException(nameof(hexagonEllipsoid));

            var ellipsoid = new Ellipsoid();
            ellipsoid.Name = hexagonEllipsoid.Item;
            // Flattening is stored as the inverse of the file's reciprocal value, so 298.257223563
            // gives about 0.0033528. A reciprocal of zero gives positive infinity in double
            // arithmetic rather than an exception.
            ellipsoid.Flattening = 1.0 / hexagonEllipsoid.ReciprocFlattening;
            ellipsoid.SemiMajorAxis = hexagonEllipsoid.semiMajorAxis.ToDistance(LinearUnit);
            return ellipsoid;
        }

        private ITransformationParam CreateHelmert2DTransformationParameters(
            Helmert2DTransformationType hexagonHelmert2DTransformation)
        {
            if (hexagonHelmert2DTransformation == null)
                return null;

            var helmert2D = new Helmert2D();
            // Rotations use AngularUnit. Geographic latitudes and longitudes elsewhere use
            // LatLongAngularUnit, so the two angle settings can differ within one file.
#if OTHER_DOMAIN_VERSION
            helmert2D.RotationInRadians = hexagonHelmert2DTransformation.rotation.ToRawAngle(AngularUnit);
#endif
            helmert2D.RotationOrigin = new Vector2D(
                hexagonHelmert2DTransformation.rotationOriginalX.ToDistance(LinearUnit),
                hexagonHelmert2DTransformation.rotationOriginalY.ToDistance(LinearUnit));
            helmert2D.Shift = new Vector2D(
                hexagonHelmert2DTransformation.shiftdX.ToDistance(LinearUnit),
                hexagonHelmert2DTransformation.shiftdY.ToDistance(LinearUnit));
            // Scale is a plain factor and is copied without unit conversion.
            helmert2D.Scale = hexagonHelmert2DTransformation.scale;
#if OTHER_DOMAIN_VERSION
            helmert2D.TransformationModel = ToTransformationModelKind(hexagonHelmert2DTransformation.transformationModel);
#endif
            return helmert2D;
        }

        private ITransformationParam CreateHelmert3DTransformationParameters(
            Helmert3DTransformationType hexagonHelmert3DTransformation)
        {
            if (hexagonHelmert3DTransformation == null)
                return null;

            // Each rotation component is converted on its own with the same AngularUnit, and
            // origin and shift components are converted with LinearUnit.
            var helmert3D = new Helmert3D()
            {
                Rotation = new Vector3D(
                    hexagonHelmert3DTransformation.rotationX.ToRawAngle(AngularUnit),
                    hexagonHelmert3DTransformation.rotationY.ToRawAngle(AngularUnit),
                    hexagonHelmert3DTransformation.rotationZ.ToRawAngle(AngularUnit)),
                RotationOrigin = new Vector3D(
                    hexagonHelmert3DTransformation.rotationOriginalX.ToDistance(LinearUnit),
                    hexagonHelmert3DTransformation.rotationOriginalY.ToDistance(LinearUnit),
                    hexagonHelmert3DTransformation.rotationOriginalZ.ToDistance(LinearUnit)),
                Shift = new Vector3D(
                    hexagonHelmert3DTransformation.shiftdX.ToDistance(LinearUnit),
                    hexagonHelmert3DTransformation.shiftdY.ToDistance(LinearUnit),
                    hexagonHelmert3DTransformation.shiftdZ.ToDistance(LinearUnit)),
                Scale = hexagonHelmert3DTransformation.scale,
#if OTHER_DOMAIN_VERSION
                RotationConvention = ToRotationConvention(hexagonHelmert3DTransformation.rotationConvention),
#endif
#if OTHER_DOMAIN_VERSION
                TransformationModel = ToTransformationModelKind(hexagonHelmert3DTransformation.transformationModel)
#endif
            };
            return helmert3D;
        }

        /// <summary>
        /// This Lambert form has no scale factor and takes two standard parallels, Phi1 and Phi2,
        /// in addition to the latitude of origin Phi0.
        /// </summary>
        private IProjectionParam CreateLambert2ProjectionParameters(
            HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale hexagonLambertProjectionWithoutScale)
        {
            if (hexagonLambertProjectionWithoutScale == null)
                return null;

            Lambert2 lambert2 = new Lambert2()
            {
                FalseE = hexagonLambertProjectionWithoutScale.falseE.ToDistance(LinearUnit),
                FalseN = hexagonLambertProjectionWithoutScale.falseN.ToDistance(LinearUnit)
            };
            lambert2.Lambda0 = hexagonLambertProjectionWithoutScale.lambda0.ToLongitude(LatLongAngularUnit);
            lambert2.Phi0 = hexagonLambertProjectionWithoutScale.phi0.ToLatitude(LatLongAngularUnit);
            lambert2.Phi1 = hexagonLambertProjectionWithoutScale.phi1.ToLatitude(LatLongAngularUnit);
            lambert2.Phi2 = hexagonLambertProjectionWithoutScale.phi2.ToLatitude(LatLongAngularUnit);
            return lambert2;
        }

        /// <summary>
        /// This Lambert conic form uses one standard parallel, Phi1, together with an explicit
        /// scale factor.
        /// </summary>
        private IProjectionParam CreateLambertProjectionParameters(
            HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection hexagonLambertConformalConicProjection)
        {
            if (hexagonLambertConformalConicProjection == null)
                return null;

            var lambert = new Lambert()
            {
                FalseE = hexagonLambertConformalConicProjection.falseE.ToDistance(LinearUnit),
                FalseN = hexagonLambertConformalConicProjection.falseN.ToDistance(LinearUnit),
                Lambda0 = hexagonLambertConformalConicProjection.lambda0.ToLongitude(LatLongAngularUnit),
                Phi0 = hexagonLambertConformalConicProjection.phi0.ToLatitude(LatLongAngularUnit),
#if OTHER_DOMAIN_VERSION
                Phi1 = hexagonLambertConformalConicProjection.phi1.ToLatitude(LatLongAngularUnit),
#endif
                Scale = hexagonLambertConformalConicProjection.scale
            };
            return lambert;
        }

        /// <summary>
        /// Only false easting, false northing and the central meridian are read for Mercator. No
        /// latitude or scale is taken from the file.
        /// </summary>
        private IProjectionParam CreateMercatorProjectionParameters(
            HexagonLandXMLCoordinateSystemProjectionMercatorProjection hexagonMercatorProjection)
        {
            if (hexagonMercatorProjection == null)
                return null;

            var mercator = new Mercator()
            {
                FalseE = hexagonMercatorProjection.falseE.ToDistance(LinearUnit),
                FalseN = hexagonMercatorProjection.falseN.ToDistance(LinearUnit)
            };
            mercator.Lambda0 = hexagonMercatorProjection.lambda0.ToLongitude(LatLongAngularUnit);
            return mercator;
        }

        /// <summary>
        /// Phi0 is converted as a latitude like the other projections. It is not constrained to a
        /// pole here.
        /// </summary>
        private IProjectionParam CreatePolarStereographicProjectionParameters(
            HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection hexagonPolarStereographicProjection)
        {
            if (hexagonPolarStereographicProjection == null)
                return null;

            var polarStereographic = new PolarStereographic()
            {
                FalseE = hexagonPolarStereographicProjection.falseE.ToDistance(LinearUnit),
                FalseN = hexagonPolarStereographicProjection.falseN.ToDistance(LinearUnit),
                Lambda0 = hexagonPolarStereographicProjection.lambda0.ToLongitude(LatLongAngularUnit),
                Phi0 = hexagonPolarStereographicProjection.phi0.ToLatitude(LatLongAngularUnit),
                Scale = hexagonPolarStereographicProjection.scale
            };
            return polarStereographic;
        }

        /// <summary>
        /// The azimuth Angle is converted with AngularUnit, not LatLongAngularUnit, because it is a
        /// direction and not a geographic coordinate.
        /// </summary>
        private IProjectionParam CreateObliqueMercatorProjectionParameters(
            HexagonLandXMLCoordinateSystemProjectionObliqueMercator hexagonProjectionObliqueMercator)
        {
            if (hexagonProjectionObliqueMercator == null)
                return null;

            var obliqueMercator = new ObliqueMercator()
            {
                FalseE = hexagonProjectionObliqueMercator.falseE.ToDistance(LinearUnit),
                FalseN = hexagonProjectionObliqueMercator.falseN.ToDistance(LinearUnit),
                Lambda0 = hexagonProjectionObliqueMercator.lambda0.ToLongitude(LatLongAngularUnit),
                Phi0 = hexagonProjectionObliqueMercator.phi0.ToLatitude(LatLongAngularUnit),
                Angle = hexagonProjectionObliqueMercator.angle.ToRawAngle(AngularUnit),
#if OTHER_DOMAIN_VERSION
                Variant = hexagonProjectionObliqueMercator.variant.ToTruth(),
#endif
                Scale = hexagonProjectionObliqueMercator.scale
            };
            return obliqueMercator;
        }
    }
}
