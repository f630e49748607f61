using System;
using System.Linq;
using AutoMapper;
using Alrinor.Sprout.Data.LandXml.HeXml.V18;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Utility;
using HeightKind = Alrinor.Sprout.Dom.HeightKind;
using LatLonAngularUnit = Alrinor.Sprout.Math.Units.AngularUnit;
using LatLongAngularUnit = Alrinor.Sprout.Math.Units.AngularUnit;
using LinearUnit = Alrinor.Sprout.Math.Units.LinearUnit;
using CustomizedProjectionKind = Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind;
using ResidualDistributionKind = Alrinor.Sprout.Dom.CoordinateSystems.ResidualDistributionKind;
using Hemisphere = Alrinor.Sprout.Dom.CoordinateSystems.Projections.Hemisphere;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml18FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Builds the geoid model from the file's geoid element. The parameter is typed object but
        /// must be a HexagonLandXMLCoordinateSystemGeoidModel; any other type throws
        /// InvalidCastException, and null throws ArgumentNullException instead of returning null
        /// like the projection builders.
        /// </summary>
        private static GeoidModel CreateGeoidModel(object hexagonGeoidModel)
        {
            if (hexagonGeoidModel == null)
            {
                throw new ArgumentNullException(nameof(hexagonGeoidModel));
            }

            string geoidModelHeightOrigin = null;

            // Only the first file reference among the item list is used; any further references
            // are ignored.
            Alrinor.Sprout.Data.LandXml.V12.DocFileRef geoidModelFile = ((HexagonLandXMLCoordinateSystemGeoidModel)hexagonGeoidModel).Items
                .OfType<Alrinor.Sprout.Data.LandXml.V12.DocFileRef>().FirstOrDefault();

            // The null-conditional yields null when no file reference exists, so "?? false" skips
            // the assignment; only a non-empty name is copied.
            if (!geoidModelFile?.name.IsNullOrEmpty() ?? false)
            {
                geoidModelHeightOrigin = geoidModelFile.name;
            }

            var geoidModelFromImport = new GeoidModel();
#if OTHER_DOMAIN_VERSION
            geoidModelFromImport.GeoidModelName = ((HexagonLandXMLCoordinateSystemGeoidModel)hexagonGeoidModel).name;
#endif
            // bool.Parse throws on null or on any text other than "true"/"false"
            // (case-insensitive, surrounding whitespace allowed), so a missing or malformed
            // constant attribute aborts the import.
#if OTHER_DOMAIN_VERSION
            geoidModelFromImport.IsConstant =
                bool.Parse(((HexagonLandXMLCoordinateSystemGeoidModel)hexagonGeoidModel).constant);
            geoidModelFromImport.GeodeticDatumKind =
                ToGeodeticDatumKind(((HexagonLandXMLCoordinateSystemGeoidModel)hexagonGeoidModel)
                    .geodeticDatumKind);
#endif
            // Re-checked so an empty name is stored as null rather than as an empty string.
#if OTHER_DOMAIN_VERSION
            geoidModelFromImport.GeoidModelHeightOrigin =
                !geoidModelHeightOrigin.IsNullOrEmpty() ? geoidModelHeightOrigin : null;
#endif
            return geoidModelFromImport;
        }

        /// <summary>
        /// Returns null when the file has no UTM element. A non-null argument must be a
        /// HexagonLandXMLCoordinateSystemProjectionUTMProjection or the cast throws.
        /// </summary>
        private static IProjectionParam CreateUtmProjectionParameters(object hexagonUtmProjection)
        {
            if (hexagonUtmProjection == null)
            {
                return null;
            }

            var utmFromImport = new Utm
            {
                Hemisphere = ToHemisphere(((HexagonLandXMLCoordinateSystemProjectionUTMProjection)hexagonUtmProjection)
                    .hemisphere)
            };

            // int.Parse throws on a missing or non-numeric zone number; the value is not
            // range-checked here.
            utmFromImport.ZoneNumber = int.Parse(((HexagonLandXMLCoordinateSystemProjectionUTMProjection)hexagonUtmProjection).zoneNumber);
            return utmFromImport;
        }

        /// <summary>
        /// Returns null when the file has no approximate 1D transformation.
        /// </summary>
        private ITransformationParam CreateApprox1DTransformationParameters(Approx1DTransformationType hexagonApproxTransformation)
        {
            if (hexagonApproxTransformation == null)
            {
                return null;
            }

            var approxTransForImport = new Approx1D();
            // The file's constant flag is stored as the enabled state.
#if OTHER_DOMAIN_VERSION
            approxTransForImport.IsEnabled = hexagonApproxTransformation.constant;
#endif
            // The height offset is read from northingOrGridOffset and stored without unit
            // conversion, unlike the barycentre offsets below, which are converted with the file's
            // linear unit.
#if OTHER_DOMAIN_VERSION
            approxTransForImport.HeightOffset = hexagonApproxTransformation.northingOrGridOffset;
            approxTransForImport.HeightScale = hexagonApproxTransformation.heightScale;
#endif
            // Easting first, northing second: the vector's order is (easting, northing).
            approxTransForImport.Barycentre = new Vector2D(hexagonApproxTransformation.eastingOrLongOffset.ToDistance(this.LinearUnit), hexagonApproxTransformation.northingOrLatOffset.ToDistance(this.LinearUnit));
            approxTransForImport.HeightKind = ToHeightKind(hexagonApproxTransformation.heightKind);
            return approxTransForImport;
        }

        /// <summary>
        /// alpha maps to Raw and beta to Reduced; every other value, including ones added to the
        /// file enumeration later, falls through to SphericalNadir.
        /// </summary>
        private static AngleKind ToAngleKind(AngleChoiceType hexagonAngleChoice)
        {
            if (hexagonAngleChoice == AngleChoiceType.alpha)
            {
                return AngleKind.Raw;
            }

            if (hexagonAngleChoice == AngleChoiceType.beta)
            {
                return AngleKind.Reduced;
            }

            return AngleKind.SphericalNadir;
        }

        /// <summary>
        /// Distances are converted with the file's linear unit and angles with its
        /// latitude/longitude angular unit, so both must be set before this is called. Returns null
        /// when the element is absent.
        /// </summary>
        private IProjectionParam CreateCassiniSoldnerProjectionParameters(
            HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection hexagonCassiniSoldnerProjection)
        {
            if (hexagonCassiniSoldnerProjection == null)
            {
                return null;
            }

            var cassiniSoldner = new CassiniSoldner
            {
                FalseE = hexagonCassiniSoldnerProjection.falseE.ToDistance(this.LinearUnit),
                FalseN = hexagonCassiniSoldnerProjection.falseN.ToDistance(this.LinearUnit),
#if OTHER_DOMAIN_VERSION
                Azimuth =
                    hexagonCassiniSoldnerProjection.azimuth.ToAngle(this.LatLongAngularUnit),
                StandardParallel = hexagonCassiniSoldnerProjection.standardParallel.ToLatitude(this.LatLongAngularUnit)
#endif
            };

            return cassiniSoldner;
        }

        /// <summary>
        /// The dimension values map to single axes: 1d to northing/grid, 2d to easting/longitude,
        /// 3d to height. Unknown values become NotSpecified just like none.
        /// </summary>
        private static ControlPointUsage ToControlPointUsage(UseKind useKind)
        {
            switch (useKind)
            {
                case UseKind.Item1d:
                    return ControlPointUsage.NorthingOrGrid;
                case UseKind.Item2d:
                    return ControlPointUsage.EastingOrLong;
                case UseKind.Item3d:
                    return ControlPointUsage.AboveOrEllipsoidHeight;
                case UseKind.none:
                    return ControlPointUsage.NotSpecified;
                default:
                    return ControlPointUsage.NotSpecified;
            }
        }

        /// <summary>
        /// Unrecognised model kinds map to Undefined rather than throwing.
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
                    return CscsModelKind.Undefined;
            }
        }

        /// <summary>
        /// Each file value maps to the same-named application value; anything not listed becomes
        /// Undefined.
        /// </summary>
        private static CustomizedProjectionKind ToCustomizedProjectionKind(
            Alrinor.Sprout.Data.LandXml.HeXml.V18.CustomizedProjectionKind haexagonCustomizedProjectionKind)
        {
            switch (haexagonCustomizedProjectionKind)
            {
                case Alrinor.Sprout.Data.LandXml.HeXml.V18.CustomizedProjectionKind.Swiss:
                    return CustomizedProjectionKind.Swiss;
                case Alrinor.Sprout.Data.LandXml.HeXml.V18.CustomizedProjectionKind.NewZealand:
                    return CustomizedProjectionKind.NewZealand;
                case Alrinor.Sprout.Data.LandXml.HeXml.V18.CustomizedProjectionKind.MalayanRSO:
                    return CustomizedProjectionKind.MalayanRSO;
                case Alrinor.Sprout.Data.LandXml.HeXml.V18.CustomizedProjectionKind.Hungarian:
                    return CustomizedProjectionKind.Hungarian;
                case Alrinor.Sprout.Data.LandXml.HeXml.V18.CustomizedProjectionKind.Dutch:
                    return CustomizedProjectionKind.Dutch;
                case Alrinor.Sprout.Data.LandXml.HeXml.V18.CustomizedProjectionKind.FinishKKJ:
                    return CustomizedProjectionKind.FinishKKJ;
                case Alrinor.Sprout.Data.LandXml.HeXml.V18.CustomizedProjectionKind.Swiss95:
                    return CustomizedProjectionKind.Swiss95;
                case Alrinor.Sprout.Data.LandXml.HeXml.V18.CustomizedProjectionKind.DKBornholm:
                    return CustomizedProjectionKind.DKBornholm;
                case Alrinor.Sprout.Data.LandXml.HeXml.V18.CustomizedProjectionKind.DKJylland:
                    return CustomizedProjectionKind.DKJylland;
                case Alrinor.Sprout.Data.LandXml.HeXml.V18.CustomizedProjectionKind.DKSjelland:
                    return CustomizedProjectionKind.DKSjelland;
                case Alrinor.Sprout.Data.LandXml.HeXml.V18.CustomizedProjectionKind.SKKrovak:
                    return CustomizedProjectionKind.SKKrovak;
                case Alrinor.Sprout.Data.LandXml.HeXml.V18.CustomizedProjectionKind.RomaniaST70:
                    return CustomizedProjectionKind.RomaniaST70;
                case Alrinor.Sprout.Data.LandXml.HeXml.V18.CustomizedProjectionKind.DKS34Bornholm:
                    return CustomizedProjectionKind.DKS34Bornholm;
                case Alrinor.Sprout.Data.LandXml.HeXml.V18.CustomizedProjectionKind.DKS34Jylland:
                    return CustomizedProjectionKind.DKS34Jylland;
                case Alrinor.Sprout.Data.LandXml.HeXml.V18.CustomizedProjectionKind.DKS34Sjelland:
                    return CustomizedProjectionKind.DKS34Sjelland;
                case Alrinor.Sprout.Data.LandXml.HeXml.V18.CustomizedProjectionKind.CzechSJTSK:
                    return CustomizedProjectionKind.CzechSJTSK;
                default:
                    return CustomizedProjectionKind.Undefined;
            }
        }

        /// <summary>
        /// Values other than north and south map to NotSpecified. This is what the UTM builder
        /// stores when the file gives no usable hemisphere.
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
                    return Hemisphere.Undefined;
            }
        }

        /// <summary>
        /// Overload for the long-named file enumeration. Unknown values fall back to
        /// NoDistribution, the same result as an explicit nodistribution.
        /// </summary>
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
                default:
                    return ResidualDistributionKind.NoDistribution;
            }
        }

        /// <summary>
        /// Overload for the short-named file enumeration: Item1s, Item1s2 and Item1s32 correspond
        /// to 1/distance, 1/distance² and 1/distance^(3/2). Unknown values fall back to
        /// NoDistribution.
        /// </summary>
        private static ResidualDistributionKind ToResidualDistributionKind(
            Alrinor.Sprout.Data.LandXml.HeXml.V18.ResidualDistributionKind hexagonResidualDistributionKind)
        {
            switch (hexagonResidualDistributionKind)
            {
                case Alrinor.Sprout.Data.LandXml.HeXml.V18.ResidualDistributionKind.None:
                    return ResidualDistributionKind.NoDistribution;
                case Alrinor.Sprout.Data.LandXml.HeXml.V18.ResidualDistributionKind.Item1s:
                    return ResidualDistributionKind.DistributionWith1Distance;
                case Alrinor.Sprout.Data.LandXml.HeXml.V18.ResidualDistributionKind.Item1s2:
                    return ResidualDistributionKind.DistributionWith1Distance2;
                case Alrinor.Sprout.Data.LandXml.HeXml.V18.ResidualDistributionKind.Item1s32:
                    return ResidualDistributionKind.DistributionWith1Distance32;
                case Alrinor.Sprout.Data.LandXml.HeXml.V18.ResidualDistributionKind.Multiquatratic:
                    return ResidualDistributionKind.MultiquadraticDistribution;

                default:
                    return ResidualDistributionKind.NoDistribution;
            }
        }

        /// <summary>
        /// abstract maps to Unknown and molodensky to Molodensky; every other value, including
        /// unrecognised ones, becomes HelmertMolodensky.
        /// </summary>
        private static TransformationModelKind ToTransformationModelKind(TransformationModelType hexagonTransformationModelType)
        {
            if (hexagonTransformationModelType == TransformationModelType.@abstract)
            {
                return TransformationModelKind.Unknown;
            }

            if (hexagonTransformationModelType == TransformationModelType.molodensky)
            {
                return TransformationModelKind.Molodensky;
            }

            return TransformationModelKind.HelmertMolodensky;
        }

        /// <summary>
        /// Coordinate system types outside 1-step, 2-step and classic map to Undefined.
        /// </summary>
        private static TransformationSetKind ToTransformationSetKind(
            CoordinateSystemType hexagonCoordinateSystemType)
        {
            switch (hexagonCoordinateSystemType)
            {
                case CoordinateSystemType.Item1step:
                    return TransformationSetKind.OneStep;
                case CoordinateSystemType.Item2step:
                    return TransformationSetKind.TwoStep;
                case CoordinateSystemType.classic:
                    return TransformationSetKind.Classic;
                default:
                    return TransformationSetKind.Undefined;
            }
        }
    }
}
