using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Data.LandXml.HeXml.V15;
using System;
using Alrinor.Sprout.Data.LandXml.HeXml;
using Projections = Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using HexagonV15 = Alrinor.Sprout.Data.LandXml.HeXml.V15;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml15FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Takes object rather than the generated type, so a null argument throws
        /// ArgumentNullException and any other type throws InvalidCastException at the cast.
        /// </summary>
        private static GeoidModel CreateGeoidModel(object hexagonGeoidModel)
        {
            if (hexagonGeoidModel == null) throw new ArgumentNullException(nameof(hexagonGeoidModel));

            var docFileRef = ((HexagonLandXMLCoordinateSystemGeoidModel)hexagonGeoidModel).DocFileRef;
            // A missing DocFileRef gives a null name here instead of throwing.
            var fileName = docFileRef?.name;

            var geoidModel = new GeoidModel { Name = ((HexagonLandXMLCoordinateSystemGeoidModel)hexagonGeoidModel).name, CoordinateSystem = ToCoordinateSystemKind(((HexagonLandXMLCoordinateSystemGeoidModel)hexagonGeoidModel).geoidCoordinateSystem) };
#if OTHER_DOMAIN_VERSION // GeoidModel.IsEditable
            geoidModel.IsEditable = ((HexagonLandXMLCoordinateSystemGeoidModel)hexagonGeoidModel).isEditable;
#endif
            // An empty file name is stored as null, so callers only need to test for null to know
            // whether the geoid has a file.
            geoidModel.FileName = !string.IsNullOrEmpty(fileName) ? fileName : null;

            return geoidModel;
        }

        /// <summary>
        /// Returns null when the file has no UTM element, so the caller can try the other
        /// projection kinds in turn.
        /// </summary>
        private static IProjectionParam CreateUtmProjectionParameters(object hexagonUtmProjection)
        {
            return hexagonUtmProjection == null
                ? null
                : new Utm
                {
#if OTHER_DOMAIN_VERSION // HexagonLandXMLCoordinateSystemProjectionUtmProjection
                    Hemisphere = ToHemisphere(((HexagonLandXMLCoordinateSystemProjectionUtmProjection)hexagonUtmProjection).hemisphere),
#endif
#if OTHER_DOMAIN_VERSION // CS0120, HexagonLandXMLCoordinateSystemProjectionUtmProjection, Utm.FalseE
                    FalseE = ((HexagonLandXMLCoordinateSystemProjectionUtmProjection)hexagonUtmProjection).falseE.ToDistance(LinearUnit)
#endif
                };
        }

        /// <summary>
        /// Any value other than grad or alpha, including ones added to the schema later, is read as
        /// degrees.
        /// </summary>
        private static AngleKind ToAngleKind(AngleChoiceType hexagonAngleChoice)
        {
            return hexagonAngleChoice == AngleChoiceType.grad
                ? AngleKind.Grads
                : hexagonAngleChoice == AngleChoiceType.alpha
                    ? AngleKind.Alpha
                    : AngleKind.Degrees;
        }

        /// <summary>
        /// An unmapped model kind yields None rather than throwing, so new schema values import
        /// silently as None.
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
                    return CscsModelKind.None;
            }
        }

        /// <summary>
        /// The file spells the Finnish kind FinishKKJ; it maps to FinnishKKJ in the model. Any
        /// unlisted kind becomes None.
        /// </summary>
        private static Projections.CustomizedProjectionKind ToCustomizedProjectionKind(HexagonV15.CustomizedProjectionKind haexagonCustomizedProjectionKind)
        {
            switch (haexagonCustomizedProjectionKind)
            {
                case HexagonV15.CustomizedProjectionKind.Swiss:
                    return Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.Swiss;
                case HexagonV15.CustomizedProjectionKind.NewZealand:
                    return Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.NewZealand;
                case HexagonV15.CustomizedProjectionKind.MalayanRSO:
                    return Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.MalayanRSO;
                case HexagonV15.CustomizedProjectionKind.Hungarian:
                    return Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.Hungarian;
                case HexagonV15.CustomizedProjectionKind.Dutch:
                    return Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.Dutch;
                case HexagonV15.CustomizedProjectionKind.FinishKKJ:
                    return Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.FinishKKJ;
                case HexagonV15.CustomizedProjectionKind.Swiss95:
                    return Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.Swiss95;
                case HexagonV15.CustomizedProjectionKind.DKBornholm:
                    return Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.DenmarkBornholm;
                case HexagonV15.CustomizedProjectionKind.DKJylland:
                    return Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.DenmarkJylland;
                case HexagonV15.CustomizedProjectionKind.DKSjelland:
                    return Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.DenmarkSjelland;
                case HexagonV15.CustomizedProjectionKind.SKKrovak:
                    return Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.SKKrovak;
                case HexagonV15.CustomizedProjectionKind.RomaniaST70:
                    return Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.RomaniaStereo70;
                case HexagonV15.CustomizedProjectionKind.DKS34Bornholm:
                    return Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.DenmarkBornholmS34;
                case HexagonV15.CustomizedProjectionKind.DKS34Jylland:
                    return Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.DenmarkJyllandS34;
                case HexagonV15.CustomizedProjectionKind.DKS34Sjelland:
                    return Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.DenmarkSjellandS34;
                case HexagonV15.CustomizedProjectionKind.CzechSJTSK:
                    return Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.SKCzechJTSK;
                default:
                    return Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.Undefined;
            }
        }

        /// <summary>
        /// A hemisphere that is neither north nor south becomes None instead of defaulting to
        /// north.
        /// </summary>
        private static Alrinor.Sprout.Dom.CoordinateSystems.Projections.Hemisphere ToHemisphere(HemisphereType hemisphere)
        {
            return hemisphere == HemisphereType.north
                ? Alrinor.Sprout.Dom.CoordinateSystems.Projections.Hemisphere.North
                : hemisphere == HemisphereType.south
                    ? Alrinor.Sprout.Dom.CoordinateSystems.Projections.Hemisphere.South
                    : Alrinor.Sprout.Dom.CoordinateSystems.Projections.Hemisphere.None;
        }

        /// <summary>
        /// An unknown value falls back to NoDistribution, the same result as an explicit
        /// nodistribution, so the two cannot be told apart afterwards.
        /// </summary>
        private static ResidualDistributionKind ToResidualDistributionKind(ResidualDistrKindType hexagonResidualDistributionKind)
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
                default:
                    return ResidualDistributionKind.NoDistribution;
            }
        }

        /// <summary>
        /// Only shiftTransformation and molodensky are recognised. The shift model is read as
        /// Helmert, and every other value becomes None.
        /// </summary>
        private static TransformationModelKind ToTransformationModelKind(TransformationModelType hexagonTransformationModelType)
        {
            return hexagonTransformationModelType == TransformationModelType.shiftTransformation
                ? TransformationModelKind.Helmert
                : hexagonTransformationModelType == TransformationModelType.molodensky
                    ? TransformationModelKind.Molodensky
                    : TransformationModelKind.None;
        }

        /// <summary>
        /// Item1step and Item2step are the generated names for the file's one-step and two-step
        /// settings. They map to Approximated and Transformed, and anything unrecognised yields
        /// Empty rather than an error.
        /// </summary>
        private static TransformationSetKind ToTransformationSetKind(CoordinateSystemType hexagonCoordinateSystemType)
        {
            switch (hexagonCoordinateSystemType)
            {
                case CoordinateSystemType.Item1step:
                    return TransformationSetKind.Approximated;

                case CoordinateSystemType.Item2step:
                    return TransformationSetKind.Transformed;

                case CoordinateSystemType.classic:
                    return TransformationSetKind.Classic;

                default:
                    return TransformationSetKind.Empty;
            }
        }

        /// <summary>
        /// Returns null when the file has no one-dimensional approximation.
        /// </summary>
        private ITransformationParam CreateApprox1DTransformationParameters(Approx1DTransformationType hexagonApproxTransformation)
        {
            return hexagonApproxTransformation == null ? null
                : new Approx1D
                {
                    A = ((Approx1DTransformationType)hexagonApproxTransformation).A,
#if OTHER_DOMAIN_VERSION // Approx1D.RMS
                    RMS = ((Approx1DTransformationType)hexagonApproxTransformation).rms,
#endif
#if OTHER_DOMAIN_VERSION // Approx1D.Scale
                    Scale = ((Approx1DTransformationType)hexagonApproxTransformation).scale,
#endif
#if OTHER_DOMAIN_VERSION // Approx1D.Offset
                    Offset = new Vector2D((((Approx1DTransformationType)hexagonApproxTransformation).X0).ToDistance(LinearUnit), (((Approx1DTransformationType)hexagonApproxTransformation).Y0).ToDistance(LinearUnit)),
#endif
                    HeightKind = ToHeightKind(((Approx1DTransformationType)hexagonApproxTransformation).heightKind)
                };
        }

        /// <summary>
        /// Returns null when the element is absent.
        /// </summary>
        private IProjectionParam CreateCassiniSoldnerProjectionParameters(HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection hexagonCassiniSoldnerProjection)
        {
            return hexagonCassiniSoldnerProjection == null
                ? null
                : new CassiniSoldner
                {
                    FalseN = (((HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection)hexagonCassiniSoldnerProjection).falseN).ToDistance(LinearUnit),
                    FalseE = (((HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection)hexagonCassiniSoldnerProjection).falseE).ToDistance(LinearUnit),
#if OTHER_DOMAIN_VERSION // CassiniSoldner.CentralL
                    CentralL = (((HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection)hexagonCassiniSoldnerProjection).centralL).ToLongitude(LatLongAngularUnit),
#endif
#if OTHER_DOMAIN_VERSION // CassiniSoldner.CentralP
                    CentralP = (((HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection)hexagonCassiniSoldnerProjection).centralP).ToLatitude(LatLongAngularUnit)
#endif
                };
        }

        /// <summary>
        /// Returns null when the element is absent; the angles follow the same latitude/longitude
        /// unit rule as Cassini-Soldner.
        /// </summary>
        private IProjectionParam CreateDoubleStereographicProjectionParameters(HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection hexagonDoubleStereographicProjection)
        {
            return hexagonDoubleStereographicProjection == null
                ? null
                : new DoubleStereographic
                {
                    FalseE = (((HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection)hexagonDoubleStereographicProjection).falseE).ToDistance(LinearUnit),
                    FalseN = (((HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection)hexagonDoubleStereographicProjection).falseN).ToDistance(LinearUnit),
#if OTHER_DOMAIN_VERSION // DoubleStereographic.CentralM
                    CentralM = (((HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection)hexagonDoubleStereographicProjection).@centralM).ToLongitude(LatLongAngularUnit),
#endif
#if OTHER_DOMAIN_VERSION // DoubleStereographic.CentralP
                    CentralP = (((HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection)hexagonDoubleStereographicProjection).centralP).ToLatitude(LatLongAngularUnit),
#endif
                    Scale = (((HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection)hexagonDoubleStereographicProjection).scale)
                };
        }

        /// <summary>
        /// Unlike the other creators, which return null for a missing element, a missing ellipsoid
        /// throws, so every coordinate system read here must carry one.
        /// </summary>
        private Ellipsoid CreateEllipsoid(HexagonLandXMLCoordinateSystemEllipsoid hexagonEllipsoid)
        {
            return hexagonEllipsoid == null
                ? throw new System.ArgumentNullException(nameof(hexagonEllipsoid))
                : new Ellipsoid
                {
                    Name = ((HexagonLandXMLCoordinateSystemEllipsoid)hexagonEllipsoid).name,
                    Flattening = 1 / (((HexagonLandXMLCoordinateSystemEllipsoid)hexagonEllipsoid).flat),
                    SemiMajorAxis = (((HexagonLandXMLCoordinateSystemEllipsoid)hexagonEllipsoid).a).ToDistance(LinearUnit)
                };
        }

        /// <summary>
        /// Returns null when the file has no 2D Helmert element.
        /// </summary>
        private ITransformationParam CreateHelmert2DTransformationParameters(Helmert2DTransformationType hexagonHelmert2DTransformation)
        {
            return hexagonHelmert2DTransformation == null ? null
                : new Helmert2D
                {
#if OTHER_DOMAIN_VERSION // Helmert2D.RotationAngle
                    RotationAngle = (((Helmert2DTransformationType)hexagonHelmert2DTransformation).rotationAngle).ToRawAngle(AngularUnit),
#endif
                    RotationOrigin = new Vector2D((((Helmert2DTransformationType)hexagonHelmert2DTransformation).rotationOriginalX).ToDistance(LinearUnit), ((Helmert2DTransformationType)hexagonHelmert2DTransformation).rotationOriginalY.ToDistance(LinearUnit)),
                    Shift = new Vector2D(((Helmert2DTransformationType)hexagonHelmert2DTransformation).shiftdX.ToDistance(LinearUnit), ((Helmert2DTransformationType)hexagonHelmert2DTransformation).shiftdY.ToDistance(LinearUnit)),
                    Scale = ((Helmert2DTransformationType)hexagonHelmert2DTransformation).scale,
#if OTHER_DOMAIN_VERSION // Helmert2D.ResidualDistribution
                    ResidualDistribution = ToResidualDistributionKind(((Helmert2DTransformationType)hexagonHelmert2DTransformation).residualDistribution)
#endif
                };
        }

        /// <summary>
        /// The cast to ITransformationParam lets the conditional expression have a common type with
        /// the null branch.
        /// </summary>
        private ITransformationParam CreateHelmert3DTransformationParameters(Helmert3DTransformationType hexagonHelmert3DTransformation)
        {
            return hexagonHelmert3DTransformation == null
                ? null
                : (ITransformationParam)(new Helmert3D
                {
                    Rotation = new Vector3D(((Helmert3DTransformationType)hexagonHelmert3DTransformation).rotationAngleX.ToRawAngle(AngularUnit), ((Helmert3DTransformationType)hexagonHelmert3DTransformation).rotationAngleY.ToRawAngle(AngularUnit), ((Helmert3DTransformationType)hexagonHelmert3DTransformation).rotationAngleZ.ToRawAngle(AngularUnit)),
                    RotationOrigin = new Vector3D(((Helmert3DTransformationType)hexagonHelmert3DTransformation).rotationOriginalX.ToDistance(LinearUnit), ((Helmert3DTransformationType)hexagonHelmert3DTransformation).rotationOriginalY.ToDistance(LinearUnit), ((Helmert3DTransformationType)hexagonHelmert3DTransformation).rotationOriginalZ.ToDistance(LinearUnit)),
                    Shift = new Vector3D(((Helmert3DTransformationType)hexagonHelmert3DTransformation).shiftdX.ToDistance(LinearUnit), ((Helmert3DTransformationType)hexagonHelmert3DTransformation).shiftdY.ToDistance(LinearUnit), ((Helmert3DTransformationType)hexagonHelmert3DTransformation).shiftdZ.ToDistance(LinearUnit)),
                    Scale = ((Helmert3DTransformationType)hexagonHelmert3DTransformation).scale,
                    HeightKind = ToHeightKind(((Helmert3DTransformationType)hexagonHelmert3DTransformation).heightKind),
#if OTHER_DOMAIN_VERSION // Helmert3D.ResidualDistribution
                    ResidualDistribution = ToResidualDistributionKind(((Helmert3DTransformationType)hexagonHelmert3DTransformation).residualDistribution)
#endif
                });
        }
    }
}
