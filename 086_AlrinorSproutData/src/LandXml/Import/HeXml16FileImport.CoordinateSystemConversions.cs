using System;
using System.Globalization;
using Alrinor.Sprout.Data.LandXml.HeXml.V16;
using Alrinor.Sprout.Data.LandXml.Import;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using DomCustomizedProjectionKind = Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind;
using DomResidualDistributionKind = Alrinor.Sprout.Dom.CoordinateSystems.ResidualDistributionKind;
using HeXmlCustomizedProjectionKind = Alrinor.Sprout.Data.LandXml.HeXml.V16.CustomizedProjectionKind;
using HeXmlResidualDistributionKind = Alrinor.Sprout.Data.LandXml.HeXml.V16.ResidualDistributionKind;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml16FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Accepts an untyped argument and requires it to be
        /// HexagonLandXMLCoordinateSystemGeoidData. A null argument and one of any other type both
        /// end in ArgumentNullException.
        /// </summary>
        private static GeoidModel CreateGeoidModel(object hexagonGeoidModel)
        {
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            if (!(hexagonGeoidModel is HexagonLandXMLCoordinateSystemGeoidData geoidModel))
            {
                throw new ArgumentNullException(nameof(hexagonGeoidModel));
            }
#endif

            // A missing fileRef, a missing name and an empty name all collapse to null, so the
            // model never stores an empty file name.
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            string fileName = geoidModel.fileRef?.name;
#endif
#if OTHER_DOMAIN_VERSION // uses a guarded local or member
            if (string.IsNullOrEmpty(fileName))
            {
                fileName = null;
            }
#endif

            var geoid = new GeoidModel
            {
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
                Name = geoidModel.name,
#endif
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
                CoordinateSystem = ToGeoidCoordinateSystem(geoidModel.coordinateSystem),
#endif
            };

            // The datum is applied through Fill after construction rather than in the initializer.
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            Fill(geoid, ToGeodeticDatumKind(geoidModel.geodeticDatum));
#endif
#if OTHER_DOMAIN_VERSION // uses a guarded local or member
            geoid.FileName = !string.IsNullOrWhiteSpace(fileName) ? fileName : null;
#endif
            return geoid;
        }

        /// <summary>
        /// Unlike the geoid case, an argument of the wrong type or a null one returns null instead
        /// of throwing.
        /// </summary>
        private static IProjectionParam CreateUtmProjectionParameters(object hexagonUtmProjection)
        {
            if (!(hexagonUtmProjection is HexagonLandXMLCoordinateSystemProjectionUTMProjection utmProjection))
            {
                return null;
            }

            var utm = new Utm();

#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            Fill(utm, ToHemisphere(utmProjection.hemisphere));
#endif
            // Parsed with the invariant culture so the zone number reads the same on any machine
            // locale. A null, non-numeric or out-of-range zone string makes int.Parse throw, and
            // the whole import stops.
            utm.ZoneNumber = int.Parse(utmProjection.zoneNumber, CultureInfo.InvariantCulture);
            return utm;
        }

        /// <summary>
        /// Any value other than alpha or beta maps to AngleKind.Unknown instead of failing.
        /// </summary>
        private static AngleKind ToAngleKind(AngleChoiceType hexagonAngleChoice)
        {
            if (hexagonAngleChoice == AngleChoiceType.alpha)
            {
                return AngleKind.Alpha;
            }

            if (hexagonAngleChoice == AngleChoiceType.beta)
            {
                return AngleKind.Beta;
            }

            return AngleKind.Unknown;
        }

        /// <summary>
        /// File values without a counterpart map to CscsModelKind.Unknown.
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
            }

            return CscsModelKind.Unknown;
        }

        /// <summary>
        /// Maps the file's enumeration one-to-one by name. Any value not listed becomes Unknown, so
        /// a new file value degrades silently instead of throwing.
        /// </summary>
        private static DomCustomizedProjectionKind ToCustomizedProjectionKind(
            HeXmlCustomizedProjectionKind haexagonCustomizedProjectionKind) =>
            haexagonCustomizedProjectionKind switch
            {
                HeXmlCustomizedProjectionKind.Swiss => DomCustomizedProjectionKind.Swiss,
                HeXmlCustomizedProjectionKind.NewZealand => DomCustomizedProjectionKind.NewZealand,
                HeXmlCustomizedProjectionKind.MalayanRSO => DomCustomizedProjectionKind.MalayanRSO,
                HeXmlCustomizedProjectionKind.Hungarian => DomCustomizedProjectionKind.Hungarian,
                HeXmlCustomizedProjectionKind.Dutch => DomCustomizedProjectionKind.Dutch,
                HeXmlCustomizedProjectionKind.FinishKKJ => DomCustomizedProjectionKind.FinishKKJ,
                HeXmlCustomizedProjectionKind.Swiss95 => DomCustomizedProjectionKind.Swiss95,
                HeXmlCustomizedProjectionKind.DKBornholm => DomCustomizedProjectionKind.DKBornholm,
                HeXmlCustomizedProjectionKind.DKJylland => DomCustomizedProjectionKind.DKJylland,
                HeXmlCustomizedProjectionKind.DKSjelland => DomCustomizedProjectionKind.DKSjelland,
                HeXmlCustomizedProjectionKind.SKKrovak => DomCustomizedProjectionKind.SKKrovak,
                HeXmlCustomizedProjectionKind.RomaniaST70 => DomCustomizedProjectionKind.RomaniaST70,
                HeXmlCustomizedProjectionKind.DKS34Bornholm => DomCustomizedProjectionKind.DKS34Bornholm,
                HeXmlCustomizedProjectionKind.DKS34Jylland => DomCustomizedProjectionKind.DKS34Jylland,
                HeXmlCustomizedProjectionKind.DKS34Sjelland => DomCustomizedProjectionKind.DKS34Sjelland,
                HeXmlCustomizedProjectionKind.CzechSJTSK => DomCustomizedProjectionKind.CzechSJTSK,
                _ => DomCustomizedProjectionKind.Unknown,
            };

        private static Alrinor.Sprout.Dom.CoordinateSystems.Projections.Hemisphere ToHemisphere(HemisphereType hemisphere)
        {
            if (hemisphere == HemisphereType.north)
            {
                return Alrinor.Sprout.Dom.CoordinateSystems.Projections.Hemisphere.North;
            }

            if (hemisphere == HemisphereType.south)
            {
                return Alrinor.Sprout.Dom.CoordinateSystems.Projections.Hemisphere.South;
            }

            return Alrinor.Sprout.Dom.CoordinateSystems.Projections.Hemisphere.Unknown;
        }

        /// <summary>
        /// Mapping for the older enumeration of distribution kinds. Unlisted values fall back to
        /// NoDistribution rather than Unknown, so they import as "no distribution".
        /// </summary>
        private static DomResidualDistributionKind ToResidualDistributionKind(ResidualDistrKindType hexagonResidualDistributionKind)
        {
            switch (hexagonResidualDistributionKind)
            {
                case ResidualDistrKindType.nodistribution:
                    return DomResidualDistributionKind.NoDistribution;

                case ResidualDistrKindType.distributionwith1distance:
                    return DomResidualDistributionKind.NonConstant1s;

                case ResidualDistrKindType.distributionwith1distance2:
                    return DomResidualDistributionKind.NonConstant1s2;

                case ResidualDistrKindType.distributionwith1distance32:
                    return DomResidualDistributionKind.NonConstant1s32;

                case ResidualDistrKindType.multiquadraticdistribution:
                    return DomResidualDistributionKind.MultiQuadratic;
            }

            return DomResidualDistributionKind.NoDistribution;
        }

        /// <summary>
        /// Same target kinds from the other file enumeration. The case order differs, but each name
        /// maps to the same model kind as the overload above, and unlisted values again fall back
        /// to NoDistribution.
        /// </summary>
        private static DomResidualDistributionKind ToResidualDistributionKind(HeXmlResidualDistributionKind hexagonResidualDistributionKind)
        {
            switch (hexagonResidualDistributionKind)
            {
                case HeXmlResidualDistributionKind.None:
                    return DomResidualDistributionKind.NoDistribution;

                case HeXmlResidualDistributionKind.Item1s:
                    return DomResidualDistributionKind.NonConstant1s;

                case HeXmlResidualDistributionKind.Item1s32:
                    return DomResidualDistributionKind.NonConstant1s32;

                case HeXmlResidualDistributionKind.Item1s2:
                    return DomResidualDistributionKind.NonConstant1s2;

                case HeXmlResidualDistributionKind.Multiquatratic:
                    return DomResidualDistributionKind.MultiQuadratic;
            }

            return DomResidualDistributionKind.NoDistribution;
        }

        /// <summary>
        /// Only bursa and molodensky are recognised explicitly. Every other value, including ones
        /// the model does not know, becomes Helmert.
        /// </summary>
        private static TransformationModelKind ToTransformationModelKind(
            TransformationModelType hexagonTransformationModelType)
        {
            if (hexagonTransformationModelType == TransformationModelType.bursa)
            {
                return TransformationModelKind.Bursa;
            }

            if (hexagonTransformationModelType == TransformationModelType.molodensky)
            {
                return TransformationModelKind.Molodensky;
            }

            return TransformationModelKind.Helmert;
        }

        /// <summary>
        /// Values without a special case map to Standard, so an unrecognised type imports as a
        /// standard transformation set.
        /// </summary>
        private static TransformationSetKind ToTransformationSetKind(CoordinateSystemType hexagonCoordinateSystemType)
        {
            switch (hexagonCoordinateSystemType)
            {
                case CoordinateSystemType.Item1step:
                    return TransformationSetKind.Classical1StepTransformation;

                case CoordinateSystemType.Item2step:
                    return TransformationSetKind.Classical2StepTransformation;

                case CoordinateSystemType.classic:
                    return TransformationSetKind.ClassicSol07;
            }

            return TransformationSetKind.Standard;
        }

        /// <summary>
        /// Returns null when the element is absent, so callers can pass the optional element
        /// straight through. parAref and the translation are read in LinearUnit, and parB in
        /// degrees regardless of the file's angular unit.
        /// </summary>
        private ITransformationParam CreateApprox1DTransformationParameters(Approx1DTransformationType hexagonApproxTransformation)
        {
            if (hexagonApproxTransformation == null)
            {
                return null;
            }

            var stationAndOrientationParameters = new Approx1D();
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            Fill(stationAndOrientationParameters, hexagonApproxTransformation.parA);
#endif
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            Fill(stationAndOrientationParameters, AsDistance(hexagonApproxTransformation.parAref, LinearUnit));
#endif
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            Fill(stationAndOrientationParameters, AsAngle(hexagonApproxTransformation.parB, DegreeAngularUnit));
#endif
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            Fill(stationAndOrientationParameters, AsVector2D(LinearUnit, hexagonApproxTransformation.parTx, hexagonApproxTransformation.parTy));
#endif
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            Fill(stationAndOrientationParameters, ToHeightKind(hexagonApproxTransformation.heightKind));
#endif

            return stationAndOrientationParameters;
        }

        /// <summary>
        /// Returns null when the projection element is absent. Falsing values are read in
        /// LinearUnit, and both latitudes in LatLongAngularUnit.
        /// </summary>
        private IProjectionParam CreateCassiniSoldnerProjectionParameters(
            HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection hexagonCassiniSoldnerProjection)
        {
            if (hexagonCassiniSoldnerProjection == null)
            {
                return null;
            }

            var parameters = new CassiniSoldner();
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            Fill(parameters, AsDistance(hexagonCassiniSoldnerProjection.falsingNorthing, LinearUnit));
#endif
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            Fill(parameters, AsDistance(hexagonCassiniSoldnerProjection.falsingEasting, LinearUnit));
#endif
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            Fill(parameters, AsAngle(hexagonCassiniSoldnerProjection.CenterLatitude, LatLongAngularUnit));
#endif
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            Fill(parameters, AsAngle(hexagonCassiniSoldnerProjection.phi0, LatLongAngularUnit));
#endif
            return parameters;
        }

        /// <summary>
        /// Builds a source/target pair for a Helmert 3D common point. Each side first tries to
        /// reuse an already imported technical point by node ID. If that lookup yields nothing, the
        /// side falls back to a standalone control point built from the pair's own values. So both
        /// SourcePoint and TargetPoint are always non-null in the result.
        /// </summary>
        private IControlPointPair CreateControlPointPair(
            HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart hexagonControlPointPair)
        {
            IControlPoint sourcePoint = null;
            if (!string.IsNullOrWhiteSpace(hexagonControlPointPair.nodeIDA))
            {
                ITechnicalPoint sourceNode = GetTechnicalPoint(hexagonControlPointPair.nodeIDA);
                if (sourceNode != null)
                {
                    sourcePoint = new ControlPoint(sourceNode);
                }
            }

            IControlPoint targetPoint = null;
            if (!string.IsNullOrWhiteSpace(hexagonControlPointPair.nodeIDB))
            {
                ITechnicalPoint targetNode = GetTechnicalPoint(hexagonControlPointPair.nodeIDB);
                if (targetNode != null)
                {
                    targetPoint = new ControlPoint(targetNode);
                }
            }

            // Fallback for the source side: a three-dimensional control point coded with
            // systemAPtId. Its position comes from the D/E/F values in LinearUnit, on a fresh
            // CoordinateReferenceSystem that is shared with no other point.
            if (sourcePoint == null)
            {
                var controlPoint = new ControlPoint
                {
#if OTHER_DOMAIN_VERSION
                    PointCode = hexagonControlPointPair.systemAPtId,
#endif
                    Position = new Position(new CoordinateReferenceSystem(),
                        VE(hexagonControlPointPair.detailOfControlPointUsedLaterD,
                            LinearUnit),
                        VE(hexagonControlPointPair.detailOfControlPointUsedLaterE,
                            LinearUnit),
                        VE(hexagonControlPointPair.detailOfControlPointUsedLaterF,
                            LinearUnit), DimensionKind.ThreeDimension),
                    PointRole = PointRole.ControlPoint,
                };

                sourcePoint = controlPoint;
                // The height kind is set after construction because it lives on the position's
                // CRS, which only exists once the object initializer has run.
                controlPoint.Position.CRS.HeightKind = ToHeightKind(hexagonControlPointPair.heightKindA);
            }

            // Fallback for the target side, built the same way from pointCode and the E/N/H
            // values, with heightKindB on its own fresh CRS.
            if (targetPoint == null)
            {
                var controlPoint = new ControlPoint
                {
#if OTHER_DOMAIN_VERSION
                    PointCode = hexagonControlPointPair.pointCode,
#endif
                    Position = new Position(new CoordinateReferenceSystem(),
                        VE(hexagonControlPointPair.StationToleranceE,
                            LinearUnit),
                        VE(hexagonControlPointPair.StationToleranceN,
                            LinearUnit),
                        VE(hexagonControlPointPair.StationToleranceH,
                            LinearUnit), DimensionKind.ThreeDimension),
                    PointRole = PointRole.ControlPoint,
                };

                targetPoint = controlPoint;
                controlPoint.Position.CRS.HeightKind = ToHeightKind(hexagonControlPointPair.heightKindB);
            }

            // The standard deviation is always filled from the E/N/H station values, whichever way
            // the two points were obtained.
            return new ControlPointPair
            {
                ControlPointUsage = ToControlPointUsage(hexagonControlPointPair.ComputationStdDeviations),
                SourcePoint = sourcePoint,
#if OTHER_DOMAIN_VERSION
                TargetPoint = targetPoint,
#endif
#if OTHER_DOMAIN_VERSION
                StandardDeviation = new Vector3D(VE(hexagonControlPointPair.stationStdDevE, LinearUnit), VE(hexagonControlPointPair.stationStdDevN, LinearUnit), VE(hexagonControlPointPair.stationStdDevH, LinearUnit)),
#endif
            };
        }
    }
}
