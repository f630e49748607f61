namespace Alrinor.Sprout.Data.LandXml.Export
{
    using System;
    using System.Globalization;
    using System.Linq;
    using Dom.Coding;
    using Dom.CoordinateSystems;
    using Dom.CoordinateSystems.Projections;
    using Dom.Features;
    using HeXml.V15;

    using CoordinateSystemType = HeXml.V15.CoordinateSystemType;
    using CustomizedProjectionKind = HeXml.V15.CustomizedProjectionKind;

    /// <summary>
    ///   LandXML 1.5 specific export code.
    /// </summary>
    /// <seealso cref="LandXml12FileExport" />
    internal sealed partial class HeXml15FileExport : LandXml12FileExport
    {
        #region Methods

        /// <summary>
        /// Builds the line code from the feature's first code instance only; any further instances
        /// are ignored. Returns null when the feature has no instance.
        /// </summary>
        private HexagonLandXMLPlanFeatureLineCode CreateLineCode(IFeature feature)
        {
            ICodeInstance codeInstance = feature.CodeInstances?.FirstOrDefault();

            if (codeInstance == null)
            {
                return null;
            }

            HexagonLandXMLPlanFeatureLineCode lineCode = new HexagonLandXMLPlanFeatureLineCode
            {
                code = string.Empty
            };

            // A missing lookup table or an unresolved code still gives a line code with an empty
            // code string, so the feature keeps a code element; only a null code info makes the
            // result null.
            if (CodeLookupTable == null || !CodeLookupTable.TryGet(codeInstance, feature.ToCodeKind(), out var codeInfo))
            {
                return lineCode;
            }

            if (codeInfo == null)
            {
                return null;
            }

            var code = (ICode)codeInfo.Code;

            // Description, group and attributes are only copied when the code has a name; an
            // unnamed code keeps the empty code string.
            if (!string.IsNullOrEmpty(code?.Name))
            {
                lineCode.code = code.Name;

                if (!string.IsNullOrEmpty(code.Description))
                {
                    lineCode.codeDesc = code.Description;
                }

                var codeGroup = (ICodeGroup)codeInfo.CodeGroup;

                if (!string.IsNullOrEmpty(codeGroup?.Name))
                {
                    lineCode.codeGroup = codeGroup.Name;
                }

                if (codeInstance.Attributes != null && codeInstance.Attributes.Count > 0)
                {
                    // dataType carries the runtime type name of each value, for example "Double"
                    // or "String". Item is formatted with the invariant culture so that 1.5 is
                    // written as "1.5" on every machine and not as "1,5".
                    lineCode.Attribute =
                        codeInstance.Attributes
                            .Select(k => new AttributeType
                            {
                                name = k.Key,
                                dataType = k.Value.GetType().Name,
                                Item = Convert.ToString(k.Value, CultureInfo.InvariantCulture)
                            })
                            .ToArray();
                }
            }

#if OTHER_DOMAIN_VERSION // ICode.Symbology
            var symbology = code?.Symbology;
#endif

#if OTHER_DOMAIN_VERSION // symbology (guarded above)
            if (symbology != null)
            {
                // An empty colour is left unset, so no colour attribute is written rather than an
                // empty one.
                if (!symbology.Color.IsEmpty)
                {
                    lineCode.color = symbology.Color.ToString();
                }

                // The style is set whenever symbology exists, even when the name was empty and no
                // code text was filled in.
                lineCode.style = symbology.LineStyle.ToStyleEnum();
            }
#endif

            return lineCode;
        }

        /// <summary>
        /// Builds the point code for a single code instance. Unlike the line code, every failure
        /// (no instance, no table, no match, null info, empty name) gives null, so no partial point
        /// code is written.
        /// </summary>
        private HexagonLandXMLPointPointCode CreatePointCode(ICodeInstance codeInstance)
        {
            if (codeInstance == null || CodeLookupTable == null ||
                !CodeLookupTable.TryGet(codeInstance, CodeKind.Point, out var codeInfo) || codeInfo == null)
            {
                return null;
            }

            var point = new HexagonLandXMLPointPointCode { code = string.Empty };

            var code = (ICode)codeInfo.Code;

            // A point code is only useful with a name, so an unnamed code yields null instead of
            // an empty code string.
            if (string.IsNullOrEmpty(code?.Name))
            {
                return null;
            }

            point.code = code.Name;

            if (!string.IsNullOrEmpty(code.Description))
            {
                point.codeDesc = code.Description;
            }

            var codeGroup = (ICodeGroup)codeInfo.CodeGroup;

            if (!string.IsNullOrEmpty(codeGroup?.Name))
            {
                point.codeGroup = codeGroup.Name;
            }

            if (codeInstance.Attributes != null && codeInstance.Attributes.Count > 0)
            {
                point.Attribute = codeInstance.Attributes.Select(k => new AttributeType
                {
                    name = k.Key,
                    dataType = k.Value.GetType().Name,
                    Item = Convert.ToString(k.Value, CultureInfo.InvariantCulture)
                }).ToArray();
            }

            // The xxxSpecified flag is required for the serializer to write this optional
            // value-type member; without it codeLinework would be omitted from the output even
            // when false.
#if OTHER_DOMAIN_VERSION // ICode.IsLineWork
            point.codeLinework = code.IsLineWork.ToCodeLinework();
#endif
            point.codeLineworkSpecified = true;

            return point;
        }

        private static HexagonLandXMLCoordinateSystemProjectionCustomizedProjection CreateCustomizedProjectionParameters(Projection projectionParam)
        {
            if (projectionParam == null)
            {
                return null;
            }

            // An unsupported or Unknown kind throws from the mapper, so no customized projection
            // is produced with a default kind.
            return new HexagonLandXMLCoordinateSystemProjectionCustomizedProjection
            {
#if OTHER_DOMAIN_VERSION // Projection.CustomizedKind
                kind = ToCustomizedProjectionKind(projectionParam.CustomizedKind)
#endif
            };
        }

        private static HexagonLandXMLCoordinateSystemProjectionUTMProjection CreateUtmProjectionParameters(Projection projectionParam)
        {
            if (projectionParam == null)
            {
                return null;
            }

            // An unsupported hemisphere throws here, so the whole UTM projection fails instead of
            // being written without one.
            var HexagonLandXmlUTMProjection = new HexagonLandXMLCoordinateSystemProjectionUTMProjection
            {
#if OTHER_DOMAIN_VERSION // Projection.Hemisphere
                hemisphere = ToHemisphereType(projectionParam.Hemisphere)
#endif
            };
            // Formatted with the invariant culture so the zone number is written the same way
            // whatever the machine's regional settings.
#if OTHER_DOMAIN_VERSION // Projection.ZoneNumber
            HexagonLandXmlUTMProjection.zoneNumber = projectionParam.ZoneNumber.ToString(CultureInfo.InvariantCulture);
#endif

            return HexagonLandXmlUTMProjection;
        }

        /// <summary>
        /// Each of the following mappers logs the unsupported value before throwing, so the log
        /// keeps the offending value even if the exception is caught higher up.
        /// </summary>
        private static AngleChoiceType ToAngleChoiceType(AngleKind angleKind)
        {
            switch (angleKind)
            {
                // Azimuth is written as gamma and direction as alpha; any other kind is logged and
                // rejected.
                case AngleKind.Azimuth:
                    return AngleChoiceType.gamma;
                case AngleKind.Direction:
                    return AngleChoiceType.alpha;
                default:
                    Logger.Warn("Unsupported enum value", angleKind);

                    throw new ArgumentOutOfRangeException(nameof(angleKind));
            }
        }

        private static CoordinateSystemType ToCoordinateSystemType(TransformationSetKind transformationSetKind)
        {
            switch (transformationSetKind)
            {
                // The exchange enum names start with "Item" because its values begin with a digit
                // (2step, 1step).
                case TransformationSetKind.TwoStep:
                    return CoordinateSystemType.Item2step;

                case TransformationSetKind.OneStep:
                    return CoordinateSystemType.Item1step;

                case TransformationSetKind.Classic:
                    return CoordinateSystemType.classic;

                default:
                    Logger.Warn("Unsupported enum value", transformationSetKind);

                    throw new ArgumentOutOfRangeException("Not Supported transformstion type");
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

                // The domain's projected model is called grid in the exchange format.
                case CscsModelKind.Projected:
                    return CscsModelKindType.grid;

                case CscsModelKind.Ellipsoidal:
                    return CscsModelKindType.ellipsoidal;

                default:
                    Logger.Warn("Unsupported enum value", cscsModelKind);

                    throw new ArgumentOutOfRangeException("Not Supported cscsmodelkind type");
            }
        }

        private static CustomizedProjectionKind ToCustomizedProjectionKind(Dom.CoordinateSystems.Projections.CustomizedProjectionKind customizedProjectionKind)
        {
            switch (customizedProjectionKind)
            {
                case Dom.CoordinateSystems.Projections.CustomizedProjectionKind.Swiss:
                    return CustomizedProjectionKind.Swiss;

                case Dom.CoordinateSystems.Projections.CustomizedProjectionKind.Swiss95:
                    return CustomizedProjectionKind.Swiss95;

                case Dom.CoordinateSystems.Projections.CustomizedProjectionKind.Dutch:
                    return CustomizedProjectionKind.Dutch;

                case Dom.CoordinateSystems.Projections.CustomizedProjectionKind.Hungarian:
                    return CustomizedProjectionKind.Hungarian;

                case Dom.CoordinateSystems.Projections.CustomizedProjectionKind.DKBornholm:
                    return CustomizedProjectionKind.DKBornholm;

                case Dom.CoordinateSystems.Projections.CustomizedProjectionKind.DKSjelland:
                    return CustomizedProjectionKind.DKSjelland;

                case Dom.CoordinateSystems.Projections.CustomizedProjectionKind.DKJylland:
                    return CustomizedProjectionKind.DKJylland;

                case Dom.CoordinateSystems.Projections.CustomizedProjectionKind.SKKrovak:
                    return CustomizedProjectionKind.SKKrovak;

                case Dom.CoordinateSystems.Projections.CustomizedProjectionKind.FinishKKJ:
                    return CustomizedProjectionKind.FinishKKJ;

                case Dom.CoordinateSystems.Projections.CustomizedProjectionKind.RomaniaST70:
                    return CustomizedProjectionKind.RomaniaST70;

                case Dom.CoordinateSystems.Projections.CustomizedProjectionKind.NewZealand:
                    return CustomizedProjectionKind.NewZealand;

                case Dom.CoordinateSystems.Projections.CustomizedProjectionKind.MalayanRSO:
                    return CustomizedProjectionKind.MalayanRSO;

                // Unknown has no counterpart in the exchange format; it leaves the switch and is
                // logged and rejected like any unlisted value.
                case Dom.CoordinateSystems.Projections.CustomizedProjectionKind.Unknown:
                    break;

                case Dom.CoordinateSystems.Projections.CustomizedProjectionKind.DKS34Bornholm:
                    return CustomizedProjectionKind.DKS34Bornholm;

                case Dom.CoordinateSystems.Projections.CustomizedProjectionKind.DKS34Sjelland:
                    return CustomizedProjectionKind.DKS34Sjelland;

                case Dom.CoordinateSystems.Projections.CustomizedProjectionKind.DKS34Jylland:
                    return CustomizedProjectionKind.DKS34Jylland;

                case Dom.CoordinateSystems.Projections.CustomizedProjectionKind.CzechSJTSK:
                    return CustomizedProjectionKind.CzechSJTSK;
            }

            // Reached for Unknown and for any value not listed above.
            Logger.Warn("Unsupported enum value", customizedProjectionKind);

            throw new ArgumentOutOfRangeException(nameof(customizedProjectionKind));
        }

        private static HemisphereType ToHemisphereType(Hemisphere hemisphere)
        {
            switch (hemisphere)
            {
                case Hemisphere.North:
                    return HemisphereType.north;

                case Hemisphere.South:
                    return HemisphereType.south;

                default:
                    Logger.Warn("Unsupported enum value", hemisphere);

                    throw new ArgumentOutOfRangeException(nameof(hemisphere));
            }
        }

        private static ResidualDistrKindType ToResidualDistrKindType(ResidualDistributionKind residualDistributionKind)
        {
            switch (residualDistributionKind)
            {
                case ResidualDistributionKind.NoDistribution:
                    return ResidualDistrKindType.nodistribution;

                case ResidualDistributionKind.DistributionWithOneMultiquadraticAndOneLinearfunction:
                    return ResidualDistrKindType.distributionwith1distance;

                case ResidualDistributionKind.DistributionWithTwoMultiquadraticAndOneLinearfunction:
                    return ResidualDistrKindType.distributionwith1distance2;

                case ResidualDistributionKind.DistributionWith1Distance32:
                    return ResidualDistrKindType.distributionwith1distance32;

                case ResidualDistributionKind.MultiquadraticDistribution:
                    return ResidualDistrKindType.multiquadraticdistribution;

                // Unlike the other mappers, an unlisted kind does not throw; it falls back to no
                // distribution and is not logged.
                default:
                    return ResidualDistrKindType.nodistribution;
            }
        }

        #endregion
    }
}
