using System;
using Alrinor.Sprout.Data.LandXml.HeXml.V13;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using CustomizedProjectionKind = Alrinor.Sprout.Data.LandXml.HeXml.V13.CustomizedProjectionKind;
using Projections = Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Hemisphere = Alrinor.Sprout.Dom.CoordinateSystems.Projections.Hemisphere;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml13FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Maps the file's angle choice to the model; any value outside right and alpha becomes
        /// AngleUnknown.
        /// </summary>
        private static AngleKind ToAngleKind(AngleChoiceType hexagonAngleChoice)
        {
            switch (hexagonAngleChoice)
            {
                case AngleChoiceType.right:
                    return AngleKind.AngleRight;
                case AngleChoiceType.alpha:
                    return AngleKind.AngleAlpha;
                default:
                    return AngleKind.AngleUnknown;
            }
        }

        /// <summary>
        /// Maps the file's coordinate system model kind; values not listed here become Unknown.
        /// </summary>
        private static CscsModelKind ToCscsModelKind(CscsModelKindType cscsModelKind)
        {
            switch (cscsModelKind)
            {
                case CscsModelKindType.cartesian:
                    return CscsModelKind.Cartesian;
                case CscsModelKindType.geodetic:
                    return CscsModelKind.Geodetic;
                case CscsModelKindType.grid:
                    return CscsModelKind.Grid;
                case CscsModelKindType.ellipsoidal:
                    return CscsModelKind.Ellipsoidal;
                default:
                    return CscsModelKind.Unknown;
            }
        }

        /// <summary>
        /// Maps the file's named customized projection one-to-one onto the model enumeration of the
        /// same name; a value without a case here becomes Unknown.
        /// </summary>
        private static Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind ToCustomizedProjectionKind(
            CustomizedProjectionKind haexagonCustomizedProjectionKind)
        {
            switch (haexagonCustomizedProjectionKind)
            {
                case CustomizedProjectionKind.Swiss:
                    return Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.Swiss;
                case CustomizedProjectionKind.NewZealand:
                    return Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.NewZealand;
                case CustomizedProjectionKind.MalayanRSO:
                    return Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.MalayanRSO;
                case CustomizedProjectionKind.Hungarian:
                    return Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.Hungarian;
                case CustomizedProjectionKind.Dutch:
                    return Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.Dutch;
                case CustomizedProjectionKind.FinishKKJ:
                    return Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.FinishKKJ;
                case CustomizedProjectionKind.Swiss95:
                    return Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.Swiss95;
                case CustomizedProjectionKind.DKBornholm:
                    return Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.DKBornholm;
                case CustomizedProjectionKind.DKJylland:
                    return Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.DKJylland;
                case CustomizedProjectionKind.DKSjelland:
                    return Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.DKSjelland;
                case CustomizedProjectionKind.SKKrovak:
                    return Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.SKKrovak;
                case CustomizedProjectionKind.RomaniaST70:
                    return Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.RomaniaST70;
                case CustomizedProjectionKind.DKS34Bornholm:
                    return Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.DKS34Bornholm;
                case CustomizedProjectionKind.DKS34Jylland:
                    return Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.DKS34Jylland;
                case CustomizedProjectionKind.DKS34Sjelland:
                    return Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.DKS34Sjelland;
                case CustomizedProjectionKind.CzechSJTSK:
                    return Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.CzechSJTSK;
                default:
                    return Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.Unknown;
            }
        }

        /// <summary>
        /// Values other than north and south map to Hemisphere.Unknown.
        /// </summary>
        private static Alrinor.Sprout.Dom.CoordinateSystems.Projections.Hemisphere ToHemisphere(HemisphereType hemisphere)
        {
            switch (hemisphere)
            {
                case HemisphereType.north:
                    return Hemisphere.North;
                case HemisphereType.south:
                    return Hemisphere.South;
                default:
                    return Hemisphere.Unknown;
            }
        }

        private static ResidualDistributionKind ToResidualDistributionKind(
            ResidualDistrKindType hexagonResidualDistributionKind)
        {
            switch (hexagonResidualDistributionKind)
            {
                case ResidualDistrKindType.nodistribution:
                    return ResidualDistributionKind.NoDistribution;
                case ResidualDistrKindType.distributionwith1distance:
                    return ResidualDistributionKind.DistributionWith1Distance;
                case ResidualDistrKindType.distributionwith1distance2:
                    return ResidualDistributionKind.DistributionWith1Distance2;
                case ResidualDistrKindType.distributionwith1distance32:
                    return ResidualDistributionKind.DistributionWith1Distance32;
                case ResidualDistrKindType.multiquadraticdistribution:
                    return ResidualDistributionKind.MultiquadraticDistribution;
                // Any unrecognised residual distribution kind falls back to no distribution rather
                // than to an unknown value, so residuals are simply not spread when the file holds
                // an unexpected entry.
                default:
                    return ResidualDistributionKind.NoDistribution;
            }
        }

        /// <summary>
        /// Only Bursa and Molodensky are recognised; every other model type becomes Unknown.
        /// </summary>
        private static TransformationModelKind ToTransformationModelKind(
            TransformationModelType hexagonTransformationModelType)
        {
            switch (hexagonTransformationModelType)
            {
                case TransformationModelType.bursaWolf:
                    return TransformationModelKind.Bursa;
                case TransformationModelType.molodensky:
                    return TransformationModelKind.Molodensky;
                default:
                    return TransformationModelKind.Unknown;
            }
        }

        private static TransformationSetKind ToTransformationSetKind(CoordinateSystemType hexagonCoordinateSystemType)
        {
            switch (hexagonCoordinateSystemType)
            {
                // A one-step system applies a 1D transformation before the projection, and a
                // two-step system projects first and then applies a 2D transformation; this order
                // is what the two set kinds encode.
                case CoordinateSystemType.Item1step:
                    return TransformationSetKind.Transformation1DThenProjection;
                case CoordinateSystemType.Item2step:
                    return TransformationSetKind.ProjectionThenTransformation2D;
                case CoordinateSystemType.classic:
                    return TransformationSetKind.Classic;
                default:
                    return TransformationSetKind.Unknown;
            }
        }

        /// <summary>
        /// Returns null when the element is absent so that a missing optional transformation leaves
        /// the slot empty instead of failing the import.
        /// </summary>
        private ITransformationParam CreateApprox1DTransformationParameters(
            Approx1DTransformationType hexagonApproxTransformation)
        {
            if (hexagonApproxTransformation == null)
                return null;

            var transformationParams = new Approx1D();
#if OTHER_DOMAIN_VERSION
            transformationParams.a1 = ExtractBarycentreParam1(hexagonApproxTransformation);
#endif
#if OTHER_DOMAIN_VERSION
            transformationParams.a2 = ExtractBarycentreParam1p(hexagonApproxTransformation);
#endif
#if OTHER_DOMAIN_VERSION
            transformationParams.a3 = ExtractBarycentreParam2(hexagonApproxTransformation);
#endif
            // The barycentre's two coordinates come from the generated members Item and Item1, in
            // that order, and become the first and second vector components; both are converted
            // with the linear unit.
            transformationParams.Barycentre = new Vector2D(
                hexagonApproxTransformation.barycentre.Item.ToDistance(LinearUnit),
                hexagonApproxTransformation.barycentre.Item1.ToDistance(LinearUnit));
            transformationParams.HeightKind = ToHeightKind(hexagonApproxTransformation.heightKind);
            return transformationParams;
        }

        private IProjectionParam CreateCassiniSoldnerProjectionParameters(
            HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection hexagonCassiniSoldnerProjection)
        {
            if (hexagonCassiniSoldnerProjection == null)
                return null;

            var projectionParams = new CassiniSoldner
            {
                FalseE = hexagonCassiniSoldnerProjection.falseE.ToDistance(LinearUnit)
            };
            // The Cassini-Soldner scale is converted with the linear unit, while the double
            // stereographic scale goes through ToRatio and the Lambert and Helmert scales are
            // taken as raw numbers, so each projection keeps its own scale handling.
#if OTHER_DOMAIN_VERSION
            projectionParams.Scale = hexagonCassiniSoldnerProjection.scale0.ToDistance(LinearUnit);
#endif
            projectionParams.Lambda0 = hexagonCassiniSoldnerProjection.lambda0.ToLongitude(LatLongAngularUnit);
            projectionParams.Phi0 = hexagonCassiniSoldnerProjection.phi0.ToLatitude(LatLongAngularUnit);
            return projectionParams;
        }

        private IProjectionParam CreateDoubleStereographicProjectionParameters(
            HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection
                hexagonDoubleStereographicProjection)
        {
            if (hexagonDoubleStereographicProjection == null)
                return null;

            var projectionParams = new DoubleStereographic();
            projectionParams.FalseE = hexagonDoubleStereographicProjection.falseE.ToDistance(LinearUnit);
            projectionParams.FalseN = hexagonDoubleStereographicProjection.falseN.ToDistance(LinearUnit);
            projectionParams.Lambda0 = hexagonDoubleStereographicProjection.lambda0.ToLongitude(LatLongAngularUnit);
            projectionParams.Phi0 = hexagonDoubleStereographicProjection.phi0.ToLatitude(LatLongAngularUnit);
            projectionParams.Scale = hexagonDoubleStereographicProjection.scale;
            return projectionParams;
        }

        private Ellipsoid CreateEllipsoid(
            HexagonLandXMLCoordinateSystemEllipsoid hexagonEllipsoid)
        {
            // The ellipsoid is the one required input: unlike the projection and transformation
            // factories, which return null for an absent element, a missing ellipsoid stops the
            // import with an exception.
            if (hexagonEllipsoid == null)
                throw new ArgumentNullException(LandXmlImportExportResources.RsGeographicSystemIsNotSet);

            var ellipsoid = new Ellipsoid();
#if OTHER_DOMAIN_VERSION
            ellipsoid.SemiMajorLength = hexagonEllipsoid.SemiMajorAxis.ToDistance(LinearUnit);
#endif
            // The file stores the reciprocal of flattening, so it is inverted here; a value of
            // 298.257223563 gives a flattening of about 0.0033528. A reciprocal of zero yields
            // infinity rather than an exception if the value is a double, so a degenerate sphere
            // entry must be supplied as a large reciprocal, not zero.
            ellipsoid.Flattening = 1 / hexagonEllipsoid.ReciprocFlattening;
#if OTHER_DOMAIN_VERSION
            ellipsoid.RotationRateEarth = hexagonEllipsoid.RotationRateEarth.ToDistance(LinearUnit);
#endif
            return ellipsoid;
        }

        private ITransformationParam CreateHelmert2DTransformationParameters(
            Helmert2DTransformationType hexagonHelmert2DTransformation)
        {
            if (hexagonHelmert2DTransformation == null)
                return null;

            var transformationParams = new Helmert2D();
            // Rotation angles use AngularUnit, while projection latitudes and longitudes use
            // LatLongAngularUnit; the two units may differ, so the choice must follow the kind of
            // value.
            transformationParams.Rotation = hexagonHelmert2DTransformation.rotationAngle.ToAngle(AngularUnit);
#if OTHER_DOMAIN_VERSION
            transformationParams.RotationOriginal = new Vector2D(
                hexagonHelmert2DTransformation.rotationOriginalX.ToDistance(LinearUnit),
                hexagonHelmert2DTransformation.rotationOriginalY.ToDistance(LinearUnit));
#endif
            // The two horizontal shift components are read from the elements named shiftdY and
            // shiftdZ and placed into the X and Y slots of the vector, in that order; swapping
            // them changes which axis each shift applies to.
#if OTHER_DOMAIN_VERSION
            transformationParams.Transformation = new Vector2D(
                hexagonHelmert2DTransformation.shiftdY.ToDistance(LinearUnit),
                hexagonHelmert2DTransformation.shiftdZ.ToDistance(LinearUnit));
#endif
            // The 2D Helmert scale is copied as stored, with no unit conversion, unlike every
            // distance and angle around it.
            transformationParams.Scale = hexagonHelmert2DTransformation.scale;
#if OTHER_DOMAIN_VERSION
            transformationParams.ResidualDistributionKind =
                ToResidualDistributionKind(hexagonHelmert2DTransformation.ResidualDistrKind);
#endif
            return transformationParams;
        }

        private ITransformationParam CreateHelmert3DTransformationParameters(
            Helmert3DTransformationType hexagonHelmert3DTransformation)
        {
            if (hexagonHelmert3DTransformation == null)
                return null;

            // Rotations are converted as angles, while the rotation origin and shift are converted
            // as distances; all three vectors are in X, Y, Z order.
            var transformationParams = new Helmert3D();
            transformationParams.Rotation = new Vector3D(
                hexagonHelmert3DTransformation.rotationX.ToAngle(AngularUnit),
                hexagonHelmert3DTransformation.rotationY.ToAngle(AngularUnit),
                hexagonHelmert3DTransformation.rotationZ.ToAngle(AngularUnit));
#if OTHER_DOMAIN_VERSION
            transformationParams.RotationOriginal = new Vector3D(
                hexagonHelmert3DTransformation.rotationOriginalX.ToDistance(LinearUnit),
                hexagonHelmert3DTransformation.rotationOriginalY.ToDistance(LinearUnit),
                hexagonHelmert3DTransformation.rotationOriginalZ.ToDistance(LinearUnit));
#endif
            transformationParams.Shift = new Vector3D(
                hexagonHelmert3DTransformation.shiftdX.ToDistance(LinearUnit),
                hexagonHelmert3DTransformation.shiftdY.ToDistance(LinearUnit),
                hexagonHelmert3DTransformation.shiftdZ.ToDistance(LinearUnit));
            transformationParams.Scale = hexagonHelmert3DTransformation.scale;
            transformationParams.HeightKind = ToHeightKind(hexagonHelmert3DTransformation.heightKind);
#if OTHER_DOMAIN_VERSION
            transformationParams.ResidualDistributionKind =
                ToResidualDistributionKind(hexagonHelmert3DTransformation.ResidualDistrKind);
#endif
            return transformationParams;
        }

        private IProjectionParam CreateLambert2ProjectionParameters(
            HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale
                hexagonLambertProjectionWithoutScale)
        {
            if (hexagonLambertProjectionWithoutScale == null)
                return null;

            // Lambert2 takes two standard parallels and no scale factor, whereas the conformal
            // conic below takes one standard parallel plus a scale; the file's element type
            // decides which factory is used.
            var projectionParams = new Lambert2
            {
                FalseE = hexagonLambertProjectionWithoutScale.falseE.ToDistance(LinearUnit),
                FalseN = hexagonLambertProjectionWithoutScale.falseN.ToDistance(LinearUnit),
                Lambda0 = hexagonLambertProjectionWithoutScale.lambda0.ToLongitude(LatLongAngularUnit)
            };
            projectionParams.Phi0 = hexagonLambertProjectionWithoutScale.phi0.ToLatitude(LatLongAngularUnit);
            projectionParams.Phi1 = hexagonLambertProjectionWithoutScale.phi1.ToLatitude(LatLongAngularUnit);
            projectionParams.Phi2 = hexagonLambertProjectionWithoutScale.phi2.ToLatitude(LatLongAngularUnit);
            return projectionParams;
        }

        private IProjectionParam CreateLambertProjectionParameters(
            HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection
                hexagonLambertConformalConicProjection)
        {
            if (hexagonLambertConformalConicProjection == null)
                return null;

            var projectionParams = new Lambert();
            projectionParams.FalseE = hexagonLambertConformalConicProjection.falseE.ToDistance(LinearUnit);
            projectionParams.FalseN = hexagonLambertConformalConicProjection.falseN.ToDistance(LinearUnit);
            projectionParams.Lambda0 = hexagonLambertConformalConicProjection.lambda0.ToLongitude(LatLongAngularUnit);
            projectionParams.Phi0 = hexagonLambertConformalConicProjection.phi0.ToLatitude(LatLongAngularUnit);
#if OTHER_DOMAIN_VERSION
            projectionParams.Phi1 = hexagonLambertConformalConicProjection.phi1.ToLatitude(LatLongAngularUnit);
#endif
            projectionParams.Scale = hexagonLambertConformalConicProjection.scale0;
            return projectionParams;
        }

        /// <summary>
        /// Only false easting, false northing and central longitude are read for Mercator, so any
        /// other Mercator setting keeps the default that the Mercator type gives it.
        /// </summary>
        private IProjectionParam CreateMercatorProjectionParameters(
            HexagonLandXMLCoordinateSystemProjectionMercatorProjection hexagonMercatorProjection)
        {
            if (hexagonMercatorProjection == null)
                return null;

            var projectionParams = new Mercator();
            projectionParams.FalseE = hexagonMercatorProjection.falseE.ToDistance(LinearUnit);
            projectionParams.FalseN = hexagonMercatorProjection.falseN.ToDistance(LinearUnit);
            projectionParams.Lambda0 = hexagonMercatorProjection.lambda0.ToLongitude(LatLongAngularUnit);
            return projectionParams;
        }
    }
}
