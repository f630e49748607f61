using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Data.LandXml.HeXml.V17;
using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml17FileExport : LandXml12FileExport
    {
        #region Methods

        /// <summary>
        /// Builds one export record for a single code instance of a free code. The record's group
        /// starts as the free code's display name and is replaced only when the lookup table
        /// supplies a non-empty group name.
        /// </summary>
#if OTHER_DOMAIN_VERSION // whole CreateHexagonFreeCode(FreeCode, ICodeInstance): its result needs statements guarded for missing domain members
        private HexagonLandXMLFreeCode CreateHexagonFreeCode(FreeCode fc, ICodeInstance ci)
        {
            CodeInfo codeInfo;
#if OTHER_DOMAIN_VERSION // FreeCode.DisplayName stands in no part
            var hexagonCode = new HexagonLandXMLFreeCode { codeGroup = fc.DisplayName };
#endif
#if OTHER_DOMAIN_VERSION // needs hexagonCode (guarded above)
            hexagonCode.name = ci.CodeId;
#endif

            // The lookup is optional. Without a table or a match, the record keeps only the
            // display name, the code id and the attributes.
            if (CodeLookupTable != null && CodeLookupTable.TryGet(ci, CodeKind.Group, out codeInfo))
            {
                if (!string.IsNullOrEmpty(codeInfo.CodeGroup?.Name))
                {
#if OTHER_DOMAIN_VERSION // needs hexagonCode (guarded above)
                    hexagonCode.makeGroup(codeInfo.CodeGroup.Name);
#endif
                }

                string description = codeInfo.Code?.Description;
                if (!string.IsNullOrEmpty(description))
                {
#if OTHER_DOMAIN_VERSION // needs hexagonCode (guarded above)
                    hexagonCode.description = codeInfo.Code.Description;
#endif
                }
            }

            if (ci.Attributes != null)
            {
                // Each attribute value is cast to string, so a non-string value throws
                // InvalidCastException and aborts the export. A null value passes through as null.
#if OTHER_DOMAIN_VERSION // needs hexagonCode (guarded above)
                hexagonCode.attributes = (from attribute in ci.Attributes
                                          select new AttributeType() { name = attribute.Key, value = (string)attribute.Value }).ToArray<AttributeType>();
#endif
            }

#if OTHER_DOMAIN_VERSION // needs hexagonCode (guarded above)
            return hexagonCode;
#endif
        }
#endif

#if OTHER_DOMAIN_VERSION // whole CreateHexagonFreeCodes(): its result needs statements guarded for missing domain members
        private IEnumerable<HexagonLandXMLFreeCode> CreateHexagonFreeCodes()
        {
            // The LastModified ordering fixes the order of the free code records in the output.
            var freeCodes = DataContext.GetFiltered(DataContext.QueryCache.FreeCodes).OrderBy(feature => feature.LastModified);
            if (!freeCodes.Any())
            {
                // Returns null rather than an empty sequence when there are no free codes, so
                // callers must check for null before enumerating.
                return null;
            }

            // Free codes with no instances produce nothing. The result is lazy, so records are
            // built only when the caller enumerates it, and again on each enumeration.
#if OTHER_DOMAIN_VERSION // call/conversion of another domain version (CS0411)
            return freeCodes.Where(fc => fc.Any()).SelectMany(fc => (from ci in fc
                                                                     select CreateHexagonFreeCode(fc, ci)));
#endif
        }
#endif

        /// <summary>
        /// Only the first code instance of the feature is exported. The return value means three
        /// different things: null when there is no instance or the matched code has no name, and a
        /// record with an empty name when the code cannot be looked up.
        /// </summary>
        private HexagonLandXMLPlanFeatureLineCode CreateLineCode(IFeature feature)
        {
            CodeInfo codeInfo;

            var codeInstances = feature.CodeInstances;
            ICodeInstance codeInstance = codeInstances?.FirstOrDefault();
            if (codeInstance == null)
            {
                return null;
            }

            var featureLineCode = new HexagonLandXMLPlanFeatureLineCode() { name = string.Empty };

            // An unresolved code still yields a record, unlike CreatePointCode, which returns null
            // in the same case.
#if OTHER_DOMAIN_VERSION // IFeature.FeatureKind stands in no part
            if (CodeLookupTable == null || !CodeLookupTable.TryGet(codeInstance, feature.FeatureKind, out codeInfo))
            {
                return featureLineCode;
            }
#endif

#if OTHER_DOMAIN_VERSION // needs codeInfo (guarded above)
            ICode code = codeInfo?.Code;
#endif
#if OTHER_DOMAIN_VERSION // needs code (guarded above)
            if (string.IsNullOrEmpty(code?.Name))
            {
                return null;
            }
#endif

#if OTHER_DOMAIN_VERSION // needs code (guarded above)
            featureLineCode.name = code.Name;
#endif

#if OTHER_DOMAIN_VERSION // needs code (guarded above)
            if (!string.IsNullOrEmpty(code.Description))
            {
                featureLineCode.codeDesc = code.Description;
            }
#endif

#if OTHER_DOMAIN_VERSION // needs codeInfo (guarded above)
            var codeGroup = codeInfo.CodeGroup as ICodeGroup;
#endif
#if OTHER_DOMAIN_VERSION // needs codeGroup (guarded above)
            if (!string.IsNullOrEmpty(codeGroup?.Name))
            {
                featureLineCode.codeGroup = codeGroup.Name;
            }
#endif

            IDictionary<string, object> attributes = codeInstance.Attributes;
            if (attributes != null && attributes.Count > 0)
            {
                featureLineCode.attributes = (from attribute in attributes
                                              select new AttributeType() { name = attribute.Key, value = (string)attribute.Value }).ToArray<AttributeType>();
            }

            // Without a style, no colour or linework is written, and the record is still valid.
#if OTHER_DOMAIN_VERSION // needs code (guarded above)
            if (code.Style == null)
            {
                return featureLineCode;
            }
#endif

            // An empty border colour is left unset so that no colour attribute appears.
#if OTHER_DOMAIN_VERSION // IFeatureStyle.BorderColor stands in no part
            if (!code.Style.BorderColor.IsEmpty)
            {
                featureLineCode.color = code.Style.BorderColor.ToNamedColorString();
            }
#endif

#if OTHER_DOMAIN_VERSION // IFeatureStyle.LineStyle stands in no part
            featureLineCode.codeLinework = ToLineStyleType(code.Style.LineStyle);
#endif

            return featureLineCode;
        }

        /// <summary>
        /// Returns null whenever the instance, the lookup table, the lookup result or the code name
        /// is missing. A point code is emitted only for a fully resolved code.
        /// </summary>
        private HexagonLandXMLPointPointCode CreatePointCode(ICodeInstance codeInstance)
        {
            CodeInfo codeInfo;

            if (codeInstance == null)
            {
                return null;
            }

            if (CodeLookupTable == null
                || !CodeLookupTable.TryGet(codeInstance, CodeKind.Code, out codeInfo))
            {
                return null;
            }

            if (codeInfo == null)
            {
                return null;
            }

            var pointCode = new HexagonLandXMLPointPointCode { code = string.Empty };

            ICode code = codeInfo.Code;
            if (string.IsNullOrEmpty(code?.Name))
            {
                return null;
            }

            pointCode.code = code.Name;

            if (!string.IsNullOrEmpty(code.Description))
            {
                pointCode.codeDesc = code.Description;
            }

            var codeGroup = codeInfo.CodeGroup as ICodeGroup;
            if (!string.IsNullOrEmpty(codeGroup?.Name))
            {
                pointCode.codeGroup = codeGroup.Name;
            }

            IDictionary<string, object> attributes = codeInstance.Attributes;
            if (attributes != null && attributes.Count > 0)
            {
                pointCode.attributes = (from attribute in attributes
                                        select new AttributeType() { name = attribute.Key, value = (string)attribute.Value }).ToArray<AttributeType>();
            }

            // Linework is always written and marked as specified, even when the code keeps its
            // default linework.
#if OTHER_DOMAIN_VERSION // ICode.Linework stands in no part
            pointCode.codeLinework = code.Linework.ToCodeLineworkType();
#endif
            pointCode.codeLineworkSpecified = true;

            return pointCode;
        }

        /// <summary>
        /// Takes an object. A non-null parameter that is not a CustomizedProjection makes the cast
        /// yield null and the Kind access throw NullReferenceException.
        /// </summary>
        private static HexagonLandXMLCoordinateSystemProjectionCustomizedProjection CreateCustomizedProjectionParameters(object projectionParam)
        {
            if (projectionParam == null)
            {
                return null;
            }

            return new HexagonLandXMLCoordinateSystemProjectionCustomizedProjection
            {
                kind = ToCustomizedProjectionKind((projectionParam as CustomizedProjection).Kind),
            };
        }

        private static HexagonLandXMLCoordinateSystemProjectionUTMProjection CreateUtmProjectionParameters(object projectionParam)
        {
            if (projectionParam == null)
            {
                return null;
            }

            // The same cast rule applies here: a non-null parameter that is not a UtmProjection
            // throws NullReferenceException below.
            var utmProjection = projectionParam as UtmProjection;
            return new HexagonLandXMLCoordinateSystemProjectionUTMProjection
            {
#if OTHER_DOMAIN_VERSION // Hemisphere.ToUtmHemisphereType stands in no part
                kind = utmProjection.Hemisphere.ToUtmHemisphereType(),
#endif
                zoneNumber = utmProjection.ZoneNumber.ToString(CultureInfo.InvariantCulture)
            };
        }

        /// <summary>
        /// Only Gamma and Alpha can be exported. Any other kind is logged and then rejected with
        /// ArgumentOutOfRangeException.
        /// </summary>
        private static AngleChoiceType ToAngleChoiceType(AngleKind angleKind)
        {
            switch (angleKind)
            {
                case AngleKind.Gamma:
                    return AngleChoiceType.gamma;
                case AngleKind.Alpha:
                    return AngleChoiceType.alpha;
                default:
                    LandXmlFileExport.Logger.Warn("Unsupported value: {0}", angleKind);
                    throw new ArgumentOutOfRangeException(nameof(angleKind));
            }
        }

        /// <summary>
        /// Each supported transformation set maps to exactly one coordinate system type. Any other
        /// kind is logged and throws ArgumentOutOfRangeException.
        /// </summary>
        private static CoordinateSystemType ToCoordinateSystemType(TransformationSetKind transformationSetKind)
        {
            switch (transformationSetKind)
            {
                case TransformationSetKind.Helmert2D:
                    return CoordinateSystemType.classic;
                case TransformationSetKind.Helmert3D1StepA:
                    return CoordinateSystemType.Item1step;
                case TransformationSetKind.Helmert3D2StepM:
                    return CoordinateSystemType.Item2step;
                default:
                    LandXmlFileExport.Logger.Warn("Unsupported value: {0}", transformationSetKind);
                    throw new ArgumentOutOfRangeException(nameof(transformationSetKind));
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
                // The format has no separate value for mapping, so GridOrMapping is written as
                // grid.
                case CscsModelKind.GridOrMapping:
                    return CscsModelKindType.grid;
                case CscsModelKind.Ellipsoidal:
                    return CscsModelKindType.ellipsoidal;
                // Unknown or newly added model kinds are logged before throwing, so the rejected
                // value is visible in the log.
                default:
                    LandXmlFileExport.Logger.Warn("Unsupported value: {0}", cscsModelKind);
                    throw new ArgumentOutOfRangeException(nameof(cscsModelKind));
            }
        }

        #endregion
    }
}
