using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility;
using CustomizedProjectionKind = Alrinor.Sprout.Data.LandXml.HeXml.V19.CustomizedProjectionKind;
using ResidualDistributionKind = Alrinor.Sprout.Data.LandXml.HeXml.V19.ResidualDistributionKind;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    #region Class : HeXml19FileExport

    internal sealed partial class HeXml19FileExport : LandXml12FileExport
    {
        #region Methods

        /// <summary>
        /// Returns null, not an empty sequence, when no free codes pass the filter, so callers must
        /// treat null as "no free codes". Codes are taken in time stamp order, and only those with
        /// a non-null name are expanded through the per-code overload.
        /// </summary>
#if OTHER_DOMAIN_VERSION // CreateHexagonFreeCodes inner guard left no return
        private IEnumerable<HexagonLandXMLFreeCode> CreateHexagonFreeCodes()
        {
#if OTHER_DOMAIN_VERSION // FreeCode.TimeStamp
            IOrderedEnumerable<FreeCode> freeCodes = DataContext.GetFiltered(DataContext.QueryCache.FreeCodes).OrderBy(freeCode => freeCode.TimeStamp);
#endif
#if OTHER_DOMAIN_VERSION // FreeCode.Name
            return freeCodes.Any() ? freeCodes.Where(freeCode => freeCode.Name != null && freeCode.Name != null).SelectMany(CreateHexagonFreeCodes) : null;
#endif
        }
#endif

        /// <summary>
        /// Builds the line code of a feature from its first code instance. A feature without code
        /// instances yields null. An instance that cannot be resolved, or a missing lookup table,
        /// yields a line code with an empty code string rather than null.
        /// </summary>
        private HexagonLandXMLPlanFeatureLineCode CreateLineCode(IFeature feature)
        {
            ICodeInstance codeInstance = feature.CodeInstances?.FirstOrDefault();
            if (codeInstance == null)
            {
                return null;
            }

            var lineCode = new HexagonLandXMLPlanFeatureLineCode { code = string.Empty };

            if (CodeLookupTable == null)
            {
                return lineCode;
            }

            // When the lookup fails, the empty line code built above is still returned, so the
            // feature keeps a code element with no name.
#if OTHER_DOMAIN_VERSION // IFeature.FeatureType
            if (!CodeLookupTable.TryGet(codeInstance, feature.FeatureType, out CodeInfo featureParentNode))
            {
                return lineCode;
            }
#endif

#if OTHER_DOMAIN_VERSION // featureParentNode guarded above
            ICode codeValue = featureParentNode?.Code;
#endif
            // A resolved code without a name is dropped entirely, unlike an unresolved one, which
            // keeps an empty code.
#if OTHER_DOMAIN_VERSION // codeValue guarded above
            if (string.IsNullOrEmpty(codeValue?.Name))
            {
                return null;
            }
#endif

#if OTHER_DOMAIN_VERSION // codeValue guarded above
            lineCode.code = codeValue.Name;
#endif

#if OTHER_DOMAIN_VERSION // codeValue guarded above
            if (!string.IsNullOrEmpty(codeValue.Description))
            {
                lineCode.description = codeValue.Description;
            }
#endif

            // The cast assumes that the parent of a resolved code node is a code group. A null
            // parent passes through and leaves the group unset.
#if OTHER_DOMAIN_VERSION // CodeInfo.Parent
            ICodeGroup codeGroup = (ICodeGroup)featureParentNode.Parent;
#endif
#if OTHER_DOMAIN_VERSION // codeGroup guarded above
            if (!string.IsNullOrEmpty(codeGroup?.Name))
            {
                lineCode.codeGroup = codeGroup.Name;
            }
#endif

            // Attributes are written before the appearance check, so a code without an appearance
            // still carries its attributes.
#if OTHER_DOMAIN_VERSION // codeValue guarded above
            lineCode.Attribute = CreateCodeAttributes(codeInstance, codeValue);
#endif

#if OTHER_DOMAIN_VERSION // ICode.Appearance
            var appearance = codeValue.Appearance;
#endif
#if OTHER_DOMAIN_VERSION // appearance guarded above
            if (appearance == null)
            {
                return lineCode;
            }
#endif

#if OTHER_DOMAIN_VERSION // appearance guarded above
            if (!string.IsNullOrWhiteSpace(appearance.LineStyle))
            {
                lineCode.lineStyle = ToLineStyleType(appearance.LineStyle);
            }
#endif

            // The color is always written once an appearance exists, while the line style is
            // written only when it is not blank.
#if OTHER_DOMAIN_VERSION // appearance guarded above
            lineCode.color = ToHexColor(appearance.Color);
#endif

            return lineCode;
        }

        /// <summary>
        /// Builds the point code for one code instance. Every failed step returns null, so no
        /// partial point code is ever emitted.
        /// </summary>
        private HexagonLandXMLPointPointCode CreatePointCode(ICodeInstance codeInstance)
        {
            if (codeInstance == null)
                return null;
            if (CodeLookupTable == null)
                return null;
            if (!CodeLookupTable.TryGet(codeInstance, CodeKind.AllTypes, out CodeInfo featureParentNode))
                return null;
            if (featureParentNode == null)
                return null;

            // The name goes into codeName, and code stays an empty string for every point code
            // built here.
            var pointCode = new HexagonLandXMLPointPointCode
            {
                code = string.Empty
            };

            ICode codeValue = featureParentNode.Code;
            if (string.IsNullOrEmpty(codeValue?.Name))
            {
                return null;
            }

            pointCode.codeName = codeValue.Name;

            if (!string.IsNullOrEmpty(codeValue.Description))
            {
                pointCode.codeDesc = codeValue.Description;
            }

#if OTHER_DOMAIN_VERSION // CodeInfo.Parent
            ICodeGroup codeGroup = (ICodeGroup)featureParentNode.Parent;
#endif
#if OTHER_DOMAIN_VERSION // codeGroup guarded above
            if (!string.IsNullOrEmpty(codeGroup?.Name))
            {
                pointCode.codeGroup = codeGroup.Name;
            }
#endif

#if OTHER_DOMAIN_VERSION // CreateCodeAttributes missing
            pointCode.Attribute = CreateCodeAttributes(codeInstance, codeValue);
#endif
            // The flag is set on every point code that reaches this point.
            pointCode.codeFlag = true;
            pointCode.codeLinework = ToCodeLineWorkType(codeValue.StringableCode);
            return pointCode;
        }

        /// <summary>
        /// A non-null parameter must be a CustomizedProjectionParameter, or the cast throws
        /// InvalidCastException. Only the meridian distance is carried over.
        /// </summary>
#if OTHER_DOMAIN_VERSION // CreateCustomizedProjectionParameters inner guard left no return
        private static HexagonLandXMLCoordinateSystemProjectionCustomizedProjection CreateCustomizedProjectionParameters(object projectionParam)
        {
            switch (projectionParam)
            {
                case null:
                    return null;
                default:
#if OTHER_DOMAIN_VERSION // CustomizedProjectionParameter missing
                    return new HexagonLandXMLCoordinateSystemProjectionCustomizedProjection {meridianDistance = (double?)((CustomizedProjectionParameter)projectionParam).MeridianDistance};
#endif
            }
        }
#endif

        /// <summary>
        /// A non-null parameter must be a UtmProjectionParameter, or the cast throws. Only the
        /// central scale factor and the zone are copied.
        /// </summary>
        private static HexagonLandXMLCoordinateSystemProjectionUTMProjection CreateUtmProjectionParameters(object projectionParam)
        {
            if (projectionParam == null)
                return null;

            var utmProjectionParameters = new HexagonLandXMLCoordinateSystemProjectionUTMProjection();
#if OTHER_DOMAIN_VERSION // UtmProjectionParameter missing
            utmProjectionParameters.centralScale = ((UtmProjectionParameter)projectionParam).CentralMeridianScaleFactor;
#endif
#if OTHER_DOMAIN_VERSION // UtmProjectionParameter missing
            int zoneNumber = ((UtmProjectionParameter)projectionParam).ZoneNumber;
#endif
            // The zone is written with the invariant culture, so the digits do not depend on the
            // machine locale; for example, zone 32 becomes "32".
#if OTHER_DOMAIN_VERSION // zoneNumber guarded above
            utmProjectionParameters.zone = zoneNumber.ToString(CultureInfo.InvariantCulture);
#endif

            return utmProjectionParameters;
        }

        /// <summary>
        /// Domain values that have no counterpart in the file format are logged and rejected with
        /// ArgumentOutOfRangeException. The same pattern is used by the converters below, except
        /// for the residual distribution.
        /// </summary>
        private static AngleChoiceType ToAngleChoiceType(AngleKind angleKind)
        {
            switch (angleKind)
            {
                case AngleKind.ProjectionAngle:
                    return AngleChoiceType.gamma;
                case AngleKind.SignedArc:
                    return AngleChoiceType.alpha;
                default:
                    Logger.Warn(StringsResource.InvalidValueForLandXmlType, angleKind);
                    throw new ArgumentOutOfRangeException(StringsResource.AngleKind);
            }
        }

        /// <summary>
        /// Only the three transformation set kinds below can be exported. Any other kind aborts
        /// with a logged warning.
        /// </summary>
        private static CoordinateSystemType ToCoordinateSystemType(TransformationSetKind transformationSetKind)
        {
            switch (transformationSetKind)
            {
                case TransformationSetKind.Item1stepClassic:
                    return CoordinateSystemType.Item1step;
                case TransformationSetKind.Item2stepClassic:
                    return CoordinateSystemType.Item2step;
                case TransformationSetKind.Classic:
                    return CoordinateSystemType.classic;
                default:
                    Logger.Warn(StringsResource.InvalidValueForLandXmlType, transformationSetKind);
                    throw new ArgumentOutOfRangeException(StringsResource.CoordinateSystemTransformationSetKind);
            }
        }

        private static CscsModelKindType ToCscsModelKindType(CscsModelKind cscsModelKind)
        {
            switch (cscsModelKind)
            {
                case CscsModelKind.Cartesian:
                    return CscsModelKindType.cartesian;
                case CscsModelKind.Geodetic:
                    return CscsModelKindType.geodetic;
                case CscsModelKind.Grid:
                    return CscsModelKindType.grid;
                case CscsModelKind.Ellipsoidal:
                    return CscsModelKindType.ellipsoidal;
                default:
                    Logger.Warn(StringsResource.InvalidValueForLandXmlType, cscsModelKind);
                    throw new ArgumentOutOfRangeException(StringsResource.CscsModelKind);
            }
        }

        /// <summary>
        /// None has no counterpart in the file format. It is rejected the same way as an unknown
        /// value, so a coordinate system with no customized projection must not reach this call.
        /// </summary>
        private static CustomizedProjectionKind ToCustomizedProjectionKind(Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind customizedProjectionKind)
        {
            switch (customizedProjectionKind)
            {
                case Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.Swiss:
                    return CustomizedProjectionKind.Swiss;
                case Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.NewZealand:
                    return CustomizedProjectionKind.NewZealand;
                case Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.MalayanRSO:
                    return CustomizedProjectionKind.MalayanRSO;
                case Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.Hungarian:
                    return CustomizedProjectionKind.Hungarian;
                case Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.Dutch:
                    return CustomizedProjectionKind.Dutch;
                case Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.FinishKKJ:
                    return CustomizedProjectionKind.FinishKKJ;
                case Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.Swiss95:
                    return CustomizedProjectionKind.Swiss95;
                case Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.DKBornholm:
                    return CustomizedProjectionKind.DKBornholm;
                case Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.DKJylland:
                    return CustomizedProjectionKind.DKJylland;
                case Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.DKSjelland:
                    return CustomizedProjectionKind.DKSjelland;
                case Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.SKKrovak:
                    return CustomizedProjectionKind.SKKrovak;
                case Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.RomaniaST70:
                    return CustomizedProjectionKind.RomaniaST70;
                case Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.DKS34Bornholm:
                    return CustomizedProjectionKind.DKS34Bornholm;
                case Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.DKS34Jylland:
                    return CustomizedProjectionKind.DKS34Jylland;
                case Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.DKS34Sjelland:
                    return CustomizedProjectionKind.DKS34Sjelland;
                case Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.CzechSJTSK:
                    return CustomizedProjectionKind.CzechSJTSK;
                case Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind.None:
                    Logger.Warn(StringsResource.InvalidValueForLandXmlType, customizedProjectionKind);
                    throw new ArgumentOutOfRangeException(StringsResource.CustomizedProjectionKind);
                default:
                    Logger.Warn(StringsResource.InvalidValueForLandXmlType, customizedProjectionKind);
                    throw new ArgumentOutOfRangeException(StringsResource.CustomizedProjectionKind);
            }
        }

        /// <summary>
        /// Undefined is rejected just like an out-of-range value. The hemisphere must be resolved
        /// to North or South before export.
        /// </summary>
        private static HemisphereType ToHemisphereType(Hemisphere hemisphere)
        {
            switch (hemisphere)
            {
                case Hemisphere.North:
                    return HemisphereType.north;
                case Hemisphere.South:
                    return HemisphereType.south;
                case Hemisphere.Undefined:
                    Logger.Warn(StringsResource.InvalidValueForLandXmlType, hemisphere);
                    throw new ArgumentOutOfRangeException(StringsResource.Hemisphere);
                default:
                    Logger.Warn(StringsResource.InvalidValueForLandXmlType, hemisphere);
                    throw new ArgumentOutOfRangeException(StringsResource.Hemisphere);
            }
        }

        /// <summary>
        /// Unlike the other converters, this one never throws. Any unknown kind falls back to None
        /// silently, without a log entry.
        /// </summary>
        private static ResidualDistributionKind ToResidualDistributionKind(Sprout.Dom.CoordinateSystems.ResidualDistributionKind residualDistributionKind)
        {
            switch (residualDistributionKind)
            {
                case Sprout.Dom.CoordinateSystems.ResidualDistributionKind.None:
                    return ResidualDistributionKind.None;
                case Sprout.Dom.CoordinateSystems.ResidualDistributionKind.Item1s:
                    return ResidualDistributionKind.Item1s;
                case Sprout.Dom.CoordinateSystems.ResidualDistributionKind.Item1s2:
                    return ResidualDistributionKind.Item1s2;
                case Sprout.Dom.CoordinateSystems.ResidualDistributionKind.Item1s32:
                    return ResidualDistributionKind.Item1s32;
                case Sprout.Dom.CoordinateSystems.ResidualDistributionKind.Multiquatratic:
                    return ResidualDistributionKind.Multiquatratic;
                default:
                    return ResidualDistributionKind.None;
            }
        }
        #endregion
    }
} 
#endregion
