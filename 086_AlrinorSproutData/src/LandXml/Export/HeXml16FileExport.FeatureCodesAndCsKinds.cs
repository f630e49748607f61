using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Media;

namespace Alrinor.Sprout.Data.LandXml.Export
{
	/// <summary>
	/// Represents a class that is able to export a session of recorded data to a file in LandXml 1.2 format by adhering to the Hexagon Extensions to the LandXml 1.2 Schema.
	/// </summary>
	/// <remarks>
	/// <para>For more details see the 'Hexagon Extensions to Schema' documentation.</para>
	/// </remarks>
	internal sealed partial class HeXml16FileExport : LandXml12FileExport
	{
		#region Methods (Internal)

        private HeXml.V16.HexagonLandXMLPlanFeatureLineCode CreateLineCode(Dom.Features.IFeature feature)
        {
            // Only the child code instances of the feature can supply its line code.
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            var codeKindEvaluator = new ChildCodeInstanceCodeKindEvaluator(feature.CodeInstances);
#endif
#if OTHER_DOMAIN_VERSION // uses a guarded local or member
            var codeInstances = codeKindEvaluator.ChildInstances;
#endif
            // A feature with no child code instance gets no line code element at all.
#if OTHER_DOMAIN_VERSION // uses a guarded local or member
            if (codeInstances == null || !codeInstances.Any())
            {
                return null;
            }
#endif

            // When several child instances exist, only the first one is exported.
#if OTHER_DOMAIN_VERSION // uses a guarded local or member
            var codeInstance = codeInstances.First();
#endif
            var lineCode = new HeXml.V16.HexagonLandXMLPlanFeatureLineCode();

            // A code that the lookup table resolves but that is not an ILineCode falls through, so
            // an empty line code element is returned instead of null.
#if OTHER_DOMAIN_VERSION // uses a guarded local or member
            if (CodeLookupTable != null && CodeLookupTable.TryGet(codeInstance, out var codeInfo))
            {
                var code = codeInfo.Code;
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
                if (code is ILineCode)
                {
                    lineCode.code = code.Name;
                    lineCode.description = code.Description;
                    lineCode.codingSchemeName = code.GroupName;

                    // Fully transparent colours are left out so the optional color attribute is
                    // omitted.
                    if (!code.Color.IsTransparent())
                    {
                        lineCode.color = code.Color.ColorToStringContainingAlpha();
                    }

                    // The attribute array stays null when there are no attributes, so no empty
                    // Attribute elements are written.
                    if (codeInfo.Attributes.Count > 0)
                    {
                        // Null attribute values become null strings, and their value attribute is
                        // left out.
                        lineCode.Attribute = codeInfo.Attributes.Select(kvp => new HeXml.V16.AttributeType
                        {
                            name = kvp.Key,
                            value = kvp.Value?.ToString()
                        }).ToArray();
                    }
                }
#endif
            }
            else
            {
                // When no lookup table is set or the instance is not in it, the instance's free
                // text is used as the code.
                var lineCodeText = codeInstance.Text;
                // Without that text there is nothing to identify the line, so no element is
                // produced.
                if (lineCodeText == null || string.IsNullOrEmpty(lineCodeText.Text))
                {
                    return null;
                }

                lineCode.code = lineCodeText.Text;
            }
#endif

            return lineCode;
        }
       
        /// <summary>
        /// Returns null for a null instance and for a resolved code that is not a code group
        /// holding exactly one code.
        /// </summary>
        private HeXml.V16.HexagonLandXMLPointPointCode CreatePointCode(Dom.Coding.ICodeInstance codeInstance)
        {
            if (codeInstance == null)
            {
                return null;
            }
            HeXml.V16.HexagonLandXMLPointPointCode pointCode = new HeXml.V16.HexagonLandXMLPointPointCode();
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            if (CodeLookupTable != null && CodeLookupTable.TryGet(codeInstance, out var codeInfo))
            {
                var codes = codeInfo.Code as Dom.Coding.ICodeGroup;
                if (codes != null)
                {
                    // A group holding more than one code yields null, as an empty group does.
                    var code = codes.Skip(1).Any() ? null : codes.SingleOrDefault();
                    if (code == null)
                    {
                        return null;
                    }

                    pointCode.code = code.Name;
                }
                else
                {
                    return null;
                }

                // The code written to the file is always the StringableCode of the resolved code.
                pointCode.code = codeInfo.Code.StringableCode;

                var c = codeInfo.Code;
                // The work type is derived from the same string as the code, so the two stay
                // consistent.
                pointCode.workType = ToCodeLineWorkType(c.StringableCode);
            }
            else
            {
                // An instance the lookup table cannot resolve still exports, with an empty code
                // and the Create work type, so its attributes are kept.
                pointCode = new HeXml.V16.HexagonLandXMLPointPointCode
                {
                    code = string.Empty,
                    workType = HeXml.V16.CodeLineWorkTypes.Create
                };
            }
#endif

            // Attributes come from the code instance itself, not from the lookup result, and so
            // are exported on both paths.
            if (codeInstance.Attributes != null && codeInstance.Attributes.Any())
            {
                pointCode.Attribute = codeInstance.Attributes.Select(pair => new HeXml.V16.AttributeType
                {
                    name = pair.Key,
                    value = pair.Value?.ToString()
                }).ToArray();
            }

            return pointCode;
        }

        private static HeXml.V16.HexagonLandXMLCoordinateSystemProjectionCustomizedProjection CreateCustomizedProjectionParameters(object projectionParam)
        {
            if (projectionParam == null)
            {
                return null;
            }

            // A direct cast rather than 'as': any non-null argument that is not an
            // ICustomizedProjection throws InvalidCastException instead of returning null.
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            var projectionParams = (Dom.CoordinateSystems.Projections.ICustomizedProjection)projectionParam;
#endif

#if OTHER_DOMAIN_VERSION // uses a guarded local or member
            var customizedProjectionKind = ToCustomizedProjectionKind(projectionParams.ProjectionKind);
#endif
            return new HeXml.V16.HexagonLandXMLCoordinateSystemProjectionCustomizedProjection
            {
#if OTHER_DOMAIN_VERSION // uses a guarded local or member
                customizedProjectionKind = customizedProjectionKind
#endif
            };
        }

        private static HeXml.V16.HexagonLandXMLCoordinateSystemProjectionUTMProjection CreateUtmProjectionParameters(object projectionParam)
        {
            if (projectionParam == null)
            {
                return null;
            }

            // Unlike the customized variant, an argument of the wrong type yields null here, just
            // as a null argument does.
            var projectionParams = projectionParam as Dom.CoordinateSystems.Projections.IUtm;
            if (projectionParams == null)
            {
                return null;
            }

            var hemisphere = ToHemisphereType(projectionParams.Hemisphere);
            var result = new HeXml.V16.HexagonLandXMLCoordinateSystemProjectionUTMProjection { hemisphere = hemisphere };

            var zoneNumber = projectionParams.ZoneNumber;
            // Invariant culture keeps the zone number free of culture-specific digit grouping or
            // signs, so the file reads the same on any machine.
            result.zoneNumber = zoneNumber.ToString(CultureInfo.InvariantCulture);

            return result;
        }

        /// <summary>
        /// Unknown angle kinds are logged and exported as alpha.
        /// </summary>
        private static HeXml.V16.AngleChoiceType ToAngleChoiceType(Dom.CoordinateSystems.Projections.AngleKind angleKind)
        {
            switch (angleKind)
            {
                case Dom.CoordinateSystems.Projections.AngleKind.Alpha:
                    return HeXml.V16.AngleChoiceType.alpha;
                case Dom.CoordinateSystems.Projections.AngleKind.Gamma:
                    return HeXml.V16.AngleChoiceType.gamma;
                default:
                    Logger.Warn("Unexpected angle kind {0} found.", angleKind);
                    return HeXml.V16.AngleChoiceType.alpha;
            }
        }

        /// <summary>
        /// Unknown transformation set kinds are logged and exported as classic.
        /// </summary>
        private static HeXml.V16.CoordinateSystemType ToCoordinateSystemType(Dom.CoordinateSystems.TransformationSetKind transformationSetKind)
        {
            switch (transformationSetKind)
            {
                case Dom.CoordinateSystems.TransformationSetKind.Classic:
                    return HeXml.V16.CoordinateSystemType.classic;
                case Dom.CoordinateSystems.TransformationSetKind.OneStep:
                    return HeXml.V16.CoordinateSystemType.Item1step;
                case Dom.CoordinateSystems.TransformationSetKind.TwoStep:
                    return HeXml.V16.CoordinateSystemType.Item2step;
                default:
                    Logger.Warn("Unexpected transformtion set kind {0} found.", transformationSetKind);
                    return HeXml.V16.CoordinateSystemType.classic;
            }
        }

        private static HeXml.V16.CscsModelKindType ToCscsModelKindType(Dom.CoordinateSystems.CscsModelKind cscsModelKind)
        {
            switch (cscsModelKind)
            {
                case Dom.CoordinateSystems.CscsModelKind.None:
                    // 'None' is a hard error rather than a logged fallback, so callers must export
                    // only a real CSCS model kind.
                    throw new System.ArgumentOutOfRangeException(nameof(cscsModelKind), "A CSCS model cannot be of kind 'None' - there must be one of 'Geodetic', 'Grid', 'Cartesian', or 'Ellipsoidal'.");
                case Dom.CoordinateSystems.CscsModelKind.Geodetic:
                    return HeXml.V16.CscsModelKindType.geodetic;
                case Dom.CoordinateSystems.CscsModelKind.Grid:
                    return HeXml.V16.CscsModelKindType.grid;
                case Dom.CoordinateSystems.CscsModelKind.Cartesian:
                    return HeXml.V16.CscsModelKindType.cartesian;
                case Dom.CoordinateSystems.CscsModelKind.Ellipsoidal:
                    return HeXml.V16.CscsModelKindType.ellipsoidal;
                default:
                    Logger.Warn("Unexpected CSCS model kind {0} found.", cscsModelKind);
                    return HeXml.V16.CscsModelKindType.geodetic;
            }
        }

        private static HeXml.V16.CustomizedProjectionKind ToCustomizedProjectionKind(Dom.CoordinateSystems.Projections.CustomizedProjectionKind customizedProjectionKind)
        {
            switch (customizedProjectionKind)
            {
                case Dom.CoordinateSystems.Projections.CustomizedProjectionKind.None:
                    // 'None' breaks out of the switch rather than returning, so it ends up in the
                    // same warning and fallback as any unlisted value.
                    break; // default
                case Dom.CoordinateSystems.Projections.CustomizedProjectionKind.Swiss:
                    return HeXml.V16.CustomizedProjectionKind.Swiss;
                case Dom.CoordinateSystems.Projections.CustomizedProjectionKind.NewZealand:
                    return HeXml.V16.CustomizedProjectionKind.NewZealand;
                case Dom.CoordinateSystems.Projections.CustomizedProjectionKind.MalayanRSO:
                    return HeXml.V16.CustomizedProjectionKind.MalayanRSO;
                case Dom.CoordinateSystems.Projections.CustomizedProjectionKind.Hungarian:
                    return HeXml.V16.CustomizedProjectionKind.Hungarian;
                case Dom.CoordinateSystems.Projections.CustomizedProjectionKind.Dutch:
                    return HeXml.V16.CustomizedProjectionKind.Dutch;
                case Dom.CoordinateSystems.Projections.CustomizedProjectionKind.FinishKKJ:
                    return HeXml.V16.CustomizedProjectionKind.FinishKKJ;
                case Dom.CoordinateSystems.Projections.CustomizedProjectionKind.Swiss95:
                    return HeXml.V16.CustomizedProjectionKind.Swiss95;
                case Dom.CoordinateSystems.Projections.CustomizedProjectionKind.DKBornholm:
                    return HeXml.V16.CustomizedProjectionKind.DKBornholm;
                case Dom.CoordinateSystems.Projections.CustomizedProjectionKind.DKJylland:
                    return HeXml.V16.CustomizedProjectionKind.DKJylland;
                case Dom.CoordinateSystems.Projections.CustomizedProjectionKind.DKSjelland:
                    return HeXml.V16.CustomizedProjectionKind.DKSjelland;
                case Dom.CoordinateSystems.Projections.CustomizedProjectionKind.SKKrovak:
                    return HeXml.V16.CustomizedProjectionKind.SKKrovak;
                case Dom.CoordinateSystems.Projections.CustomizedProjectionKind.RomaniaST70:
                    return HeXml.V16.CustomizedProjectionKind.RomaniaST70;
                case Dom.CoordinateSystems.Projections.CustomizedProjectionKind.DKS34Bornholm:
                    return HeXml.V16.CustomizedProjectionKind.DKS34Bornholm;
                case Dom.CoordinateSystems.Projections.CustomizedProjectionKind.DKS34Jylland:
                    return HeXml.V16.CustomizedProjectionKind.DKS34Jylland;
                case Dom.CoordinateSystems.Projections.CustomizedProjectionKind.DKS34Sjelland:
                    return HeXml.V16.CustomizedProjectionKind.DKS34Sjelland;
                case Dom.CoordinateSystems.Projections.CustomizedProjectionKind.CzechSJTSK:
                    return HeXml.V16.CustomizedProjectionKind.CzechSJTSK;
            }
            // Every unmatched kind, including 'None', is logged and exported as Swiss, because the
            // schema field needs some projection kind.
            Logger.Warn("Unexpected customized projection kind {0} found.", customizedProjectionKind);
            return HeXml.V16.CustomizedProjectionKind.Swiss;
        }

        /// <summary>
        /// Unknown hemispheres are logged and exported as north.
        /// </summary>
        private static HeXml.V16.HemisphereType ToHemisphereType(Dom.CoordinateSystems.Projections.Hemisphere hemisphere)
        {
            switch (hemisphere)
            {
                case Dom.CoordinateSystems.Projections.Hemisphere.North:
                    return HeXml.V16.HemisphereType.north;
                case Dom.CoordinateSystems.Projections.Hemisphere.South:
                    return HeXml.V16.HemisphereType.south;
                default:
                    Logger.Warn("Unexpected hemisphere {0} found.", hemisphere);
                    return HeXml.V16.HemisphereType.north;
            }
        }

        /// <summary>
        /// Maps the residual distribution kind onto the schema's enumeration names.
        /// </summary>
        private static HeXml.V16.ResidualDistributionKind ToResidualDistributionKind(Dom.CoordinateSystems.ResidualDistributionKind residualDistributionKind)
        {
            switch (residualDistributionKind)
            {
                case Dom.CoordinateSystems.ResidualDistributionKind.None: return HeXml.V16.ResidualDistributionKind.None;
                case Dom.CoordinateSystems.ResidualDistributionKind.Linear: return HeXml.V16.ResidualDistributionKind.Item1s;
                case Dom.CoordinateSystems.ResidualDistributionKind.Quadratic: return HeXml.V16.ResidualDistributionKind.Item1s2;
                case Dom.CoordinateSystems.ResidualDistributionKind.Cubic: return HeXml.V16.ResidualDistributionKind.Item1s32;
                case Dom.CoordinateSystems.ResidualDistributionKind.MultiQuadratic: return HeXml.V16.ResidualDistributionKind.Multiquatratic;
            }
            // Values outside the five listed kinds export as None, and unlike the other converters
            // nothing is logged.
            return HeXml.V16.ResidualDistributionKind.None;
        }
        #endregion
	}
}
