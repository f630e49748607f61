namespace Alrinor.Sprout.Data.LandXml.Export
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using AutoMapper;

    using Alrinor.Sprout.Geomatics.Contracts.Tps;
    using Alrinor.Sprout.Data.LandXml.HeXml.V18;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Dom.CoordinateSystems;
    using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
    using Alrinor.Sprout.Dom.Extended.CoordinateSystems;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Media;

    /// <summary>
    /// The <see cref="HeXml18FileExport"/> class.
    /// </summary>
    internal sealed partial class HeXml18FileExport : LandXml12FileExport
    {
        /// <summary>
        /// The create hexagon code list.
        /// </summary>
        /// <param name="name">
        /// The name.
        /// </param>
        /// <param name="description">
        /// The description.
        /// </param>
        /// <param name="created">
        /// The created.
        /// </param>
        /// <param name="creatorName">
        /// The creator name.
        /// </param>
        /// <param name="codeGroups">
        /// The code groups.
        /// </param>
        /// <returns>
        /// The <see cref="HexagonLandXMLCodelist"/>.
        /// </returns>
        private HexagonLandXMLCodelist CreateHexagonCodeList(string name, string description, DateTime created, string creatorName, IEnumerable<ICodeGroup> codeGroups)
        {
            // An empty or null name falls back to the code table's default name so the code list
            // is never written unnamed.
            var codeList = new HexagonLandXMLCodelist { codelistName = string.IsNullOrEmpty(name) ? GetCodeTableName() : name };
            if (!string.IsNullOrEmpty(description))
            {
                codeList.codelistDescription = description;
            }

            // DateTime.MinValue stands for "no date", and in that case the dateCreated element is
            // left unspecified and omitted from the file.
            if (created != DateTime.MinValue)
            {
                codeList.dateCreatedSpecified = true;
                codeList.dateCreated = created;
            }

            if (!string.IsNullOrEmpty(creatorName))
            {
                codeList.codelistCreator = creatorName;
            }

            // Groups that map to null are dropped; if none remain, CodeGroup stays unset instead
            // of becoming an empty array.
            var codeGroup = codeGroups.Select(CreateHexagonCodeGroup).Where(g => g != null).ToList();
            if (codeGroup.Any())
            {
                codeList.CodeGroup = codeGroup.ToArray();
            }

            return codeList;
        }

        /// <summary>
        /// The create hexagon code list.
        /// </summary>
        /// <returns>
        /// The <see cref="HexagonLandXMLCodelist"/>.
        /// </returns>
        private HexagonLandXMLCodelist CreateHexagonCodeList()
        {
            string creatorName;
            string description;
            DateTime created;
            List<ICodeGroup> codeGroups;
            string name;
            
            {
                // Returns null when no code groups can be read from the lookup table and project
                // metadata, so no code list is written.
#if OTHER_DOMAIN_VERSION
                if (LandXmlFileExtensions.TryGetCodeGroups(this.CodeLookupTable, this.DataContext.GetProjectMetadata(), out name, out description, out created, out creatorName, out codeGroups))
                {
                    return this.CreateHexagonCodeList(name, description, created, creatorName, codeGroups);
                }
#endif
            }

            return null;
        }

        /// <summary>
        /// The create hexagon free code.
        /// </summary>
        /// <param name="fc">
        /// The fc.
        /// </param>
        /// <param name="codeInstance">
        /// The code instance.
        /// </param>
        /// <returns>
        /// The <see cref="HexagonLandXMLFreeCode"/>.
        /// </returns>
        private HexagonLandXMLFreeCode CreateHexagonFreeCode(FreeCode fc, ICodeInstance codeInstance)
        {
            HexagonLandXMLFreeCode landXmlfcCodeType = null;
            {
                // The description slot holds the free code's unique id, not its text; the code's
                // own description goes into codeDesc.
                var fCode = new HexagonLandXMLFreeCode { desc = this.GetUniqueId(fc) };
#if OTHER_DOMAIN_VERSION
                fCode.code = codeInstance.Name;
#endif
                landXmlfcCodeType = fCode;
            }

            CodeInfo codeInfo;
            // Without a lookup table or a matching free-code entry, the free code keeps only its
            // id and name, with no folder, description or attributes.
            if (this.CodeLookupTable != null && this.CodeLookupTable.TryGet(codeInstance, CodeKind.Free, out codeInfo))
            {
                ICodeGroup group;
                {
#if OTHER_DOMAIN_VERSION
                    group = codeInfo.GetCodeGroup();
#endif
                }

#if OTHER_DOMAIN_VERSION
                if (group != null && !string.IsNullOrEmpty(group.Name))
                {
                    landXmlfcCodeType.codeFolder = group.Name;
                }
#endif

#if OTHER_DOMAIN_VERSION
                var codeDescription = (ICode)codeInfo.GetCodeDescription();
                if (codeDescription != null)
                {
                    var codeDecription = codeDescription.Description;
                    if (!string.IsNullOrEmpty(codeDecription))
                    {
                        landXmlfcCodeType.codeDesc = codeDecription;
                    }
                }
#endif

#if OTHER_DOMAIN_VERSION
                var attributes = codeInstance.ToHexagon(codeDescription);
                if (attributes != null)
                {
                    landXmlfcCodeType.Attribute = (AttributeType[])attributes;
                }
#endif
            }

            return landXmlfcCodeType;
        }

#if OTHER_DOMAIN_VERSION
        /// <summary>
        /// The create hexagon free codes.
        /// </summary>
        /// <returns>
        /// The <see cref="IEnumerable"/>.
        /// </returns>
        private IEnumerable<HexagonLandXMLFreeCode> CreateHexagonFreeCodes()
        {
            // Free codes are ordered by last modification so the file lists them in the order they
            // were changed.
            var fcodes = this.DataContext.GetFiltered(this.DataContext.QueryCache.FreeCodes).OrderBy(f => f.LastModified);

            // Returns null rather than an empty sequence when there are no filtered free codes, so
            // the caller can leave the element out. Each free code yields exactly one entry built
            // from its name.
            return fcodes.Any() ? fcodes.Where(fcode => fcode != null).SelectMany(
                    fc =>
                        {
#if OTHER_DOMAIN_VERSION
                            var codeInstances = new List<ICodeInstance> { new CodeInstance(fc.Name) };
                            return codeInstances.Select(ci => this.CreateHexagonFreeCode(fc, ci));
#endif
                        }) : null;
        }
#endif

        /// <summary>
        /// The create line code.
        /// </summary>
        /// <param name="feature">
        /// The feature.
        /// </param>
        /// <returns>
        /// The <see cref="HexagonLandXMLPlanFeatureLineCode"/>.
        /// </returns>
        private HexagonLandXMLPlanFeatureLineCode CreateLineCode(IFeature feature)
        {
            ICodeInstance codeInstance;
            var codeInstances = feature.CodeInstances;
            {
                // Only the first code instance of a feature is exported; any further instances are
                // ignored.
                codeInstance = codeInstances != null ? codeInstances.FirstOrDefault() : null;
            }

            if (codeInstance == null) { return null; }

            HexagonLandXMLPlanFeatureLineCode lineCode;
            {
                lineCode = new HexagonLandXMLPlanFeatureLineCode { code = string.Empty };
                // The lookup uses the feature's geometry kind, so the same code instance can
                // resolve differently for a line and an area feature. When the lookup fails, the
                // line code is still returned, with an empty code string and no folder,
                // description or style.
#if OTHER_DOMAIN_VERSION
                if (this.CodeLookupTable != null && this.CodeLookupTable.TryGet(codeInstance, feature.GeometryKind, out CodeInfo code))
                {
                    ICode icode;
                    {
                        icode = code != null ? code.GetCodeDescription() : null;
                    }

                    // A resolved entry with no usable name drops the line code entirely, unlike a
                    // failed lookup, which keeps an empty code.
                    if (icode == null || string.IsNullOrEmpty(icode.Name))
                    {
                        return null;
                    }

                    lineCode.code = icode.Name;
                    if (!string.IsNullOrEmpty(icode.Description))
                    {
                        lineCode.codeDesc = icode.Description;
                    }

                    ICodeGroup group;
                    {
                        group = code.GetCodeGroup();
                    }

                    if (group != null && !string.IsNullOrEmpty(group.Name))
                    {
                        lineCode.codeFolder = group.Name;
                    }

                    var attributes = codeInstance.ToHexagon(icode);
                    if (attributes != null)
                    {
                        lineCode.Attribute = (AttributeType[])attributes;
                    }

                    if (icode.Style != null)
                    {
                        // Transparent colours are left out so that the file carries no colour for
                        // them, while the line type is still always set when a style exists.
                        if (!icode.Style.Color.IsTransparent())
                        {
                            lineCode.codeColor = icode.Style.Color.ToHexagon();
                        }

                        lineCode.codeLinetype = icode.Style.StrokePattern.ToLinetype();
                    }
                }
#endif
            }

            return lineCode;
        }

        /// <summary>
        /// The create point code.
        /// </summary>
        /// <param name="codeInstance">
        /// The code instance.
        /// </param>
        /// <returns>
        /// The <see cref="HexagonLandXMLPointPointCode"/>.
        /// </returns>
        private HexagonLandXMLPointPointCode CreatePointCode(ICodeInstance codeInstance)
        {
            if (codeInstance == null || this.CodeLookupTable == null)
            {
                return null;
            }

            // A point code is written only when the lookup table knows this instance as a point
            // code; otherwise the caller gets null and no empty code element is emitted.
            if (!this.CodeLookupTable.TryGet(codeInstance, CodeKind.Point, out CodeInfo codeInfo) || codeInfo == null)
            {
                return null;
            }

            HexagonLandXMLPointPointCode pointCode;
            {
                pointCode = new HexagonLandXMLPointPointCode { code = string.Empty };
            }

#if OTHER_DOMAIN_VERSION
            var code = (ICode)codeInfo.GetCodeDescription();
#endif
            // A code without a name cannot be written, so the whole point code is dropped rather
            // than exported with an empty code attribute.
#if OTHER_DOMAIN_VERSION
            if (code == null || string.IsNullOrEmpty(code.Name))
            {
                return null;
            }
#endif

#if OTHER_DOMAIN_VERSION
            pointCode.code = code.Name;
#endif

#if OTHER_DOMAIN_VERSION
            var codeDescription = code.Description;
            if (!string.IsNullOrEmpty(codeDescription))
            {
                pointCode.codeDesc = codeDescription;
            }
#endif

            ICodeGroup group;
            {
#if OTHER_DOMAIN_VERSION
                group = codeInfo.GetCodeGroup();
#endif
            }

#if OTHER_DOMAIN_VERSION
            if (group != null && !string.IsNullOrEmpty(group.Name))
            {
                pointCode.codeFolder = group.Name;
            }
#endif

#if OTHER_DOMAIN_VERSION
            var attributes = codeInstance.ToHexagon(code);
            if (attributes != null)
            {
                pointCode.Attribute = (AttributeType[])attributes;
            }
#endif

            // Linework is always written as specified for point codes, even when the mapped value
            // is the enumeration's default.
#if OTHER_DOMAIN_VERSION
            pointCode.codeLinework = ToCodeLineWorkType(code.StringableCode);
#endif
            pointCode.codeLineworkSpecified = true;

            return pointCode;
        }

        /// <summary>
        /// The create customized projection parameters.
        /// </summary>
        /// <param name="projectionParam">
        /// The projection param.
        /// </param>
        /// <returns>
        /// The <see cref="HexagonLandXMLCoordinateSystemProjectionCustomizedProjection"/>.
        /// </returns>
        private static HexagonLandXMLCoordinateSystemProjectionCustomizedProjection CreateCustomizedProjectionParameters(object projectionParam)
        {
            // A null parameter object yields no projection element rather than an empty one.
            if (projectionParam != null)
            {
                var lctp = new HexagonLandXMLCoordinateSystemProjectionCustomizedProjection();

                {
                    lctp.Any = projectionParam.ToAny();
                }

                return lctp;
            }

            return null;
        }

        /// <summary>
        /// The create utm projection parameters.
        /// </summary>
        /// <param name="projectionParam">
        /// The projection param.
        /// </param>
        /// <returns>
        /// The <see cref="HexagonLandXMLCoordinateSystemProjectionUTMProjection"/>.
        /// </returns>
        private static HexagonLandXMLCoordinateSystemProjectionUTMProjection CreateUtmProjectionParameters(object projectionParam)
        {
            // A null parameter object yields no UTM element. Otherwise the generic parameters and
            // the zone are both written.
            if (projectionParam != null)
            {
                var utmp = new HexagonLandXMLCoordinateSystemProjectionUTMProjection();

                {
                    utmp.Any = projectionParam.ToAny();
                }

                // The zone number is formatted with the shared culture from HeXml18FileExtensions
                // so the output does not depend on the machine's locale.
                var zoneNumber = projectionParam.GetZoneArg();

                {
                    utmp.zoneNumber = zoneNumber.ToString(HeXml18FileExtensions.Uk);
                }

                return utmp;
            }

            return null;
        }

        /// <summary>
        /// The to angle choice type.
        /// </summary>
        /// <param name="angleKind">
        /// The angle kind.
        /// </param>
        /// <returns>
        /// The <see cref="AngleChoiceType"/>.
        /// </returns>
        private static AngleChoiceType ToAngleChoiceType(AngleKind angleKind)
        {
            switch (angleKind)
            {
                case AngleKind.GenericPolar:
                    return AngleChoiceType.alpha;

                case AngleKind.PolarReferredToMeridian:
                    return AngleChoiceType.gamma;
            }

            // Any angle kind other than generic polar or polar referred to meridian is logged and
            // then rejected, which aborts this part of the export.
            LandXmlFileExport.Logger.Warn("Unsupported value: {0}", angleKind);
            throw new ArgumentOutOfRangeException(nameof(angleKind));
        }

        /// <summary>
        /// The to coordinate system type.
        /// </summary>
        /// <param name="transformationSetKind">
        /// The transformation set kind.
        /// </param>
        /// <returns>
        /// The <see cref="CoordinateSystemType"/>.
        /// </returns>
        private static CoordinateSystemType ToCoordinateSystemType(TransformationSetKind transformationSetKind)
        {
            switch (transformationSetKind)
            {
                case TransformationSetKind.Classic:
                    return CoordinateSystemType.classic;

                case TransformationSetKind.OneStep:
                    return CoordinateSystemType.Item1step;

                case TransformationSetKind.TwoStep:
                    return CoordinateSystemType.Item2step;
            }

            // Only classic, one-step and two-step transformation sets have a file equivalent; any
            // other value is logged and rejected.
            LandXmlFileExport.Logger.Warn("Unsupported value: {0}", transformationSetKind);
            throw new ArgumentOutOfRangeException(nameof(transformationSetKind));
        }

        /// <summary>
        /// The to cscs model kind type.
        /// </summary>
        /// <param name="cscsModelKind">
        /// The cscs model kind.
        /// </param>
        /// <returns>
        /// The <see cref="CscsModelKindType"/>.
        /// </returns>
        private static CscsModelKindType ToCscsModelKindType(CscsModelKind cscsModelKind)
        {
            switch (cscsModelKind)
            {
                case CscsModelKind.CartMod:
                    return CscsModelKindType.cartesian;

                case CscsModelKind.GeoMod:
                    return CscsModelKindType.geodetic;

                case CscsModelKind.GridMod:
                    return CscsModelKindType.grid;

                case CscsModelKind.EllMod:
                    return CscsModelKindType.ellipsoidal;
            }

            // Only the cartesian, geodetic, grid and ellipsoidal model kinds map to the file's
            // enumeration; any other value is logged and rejected.
            LandXmlFileExport.Logger.Warn("Unsupported value: {0}", cscsModelKind);
            throw new ArgumentOutOfRangeException(nameof(cscsModelKind));
        }
    }
}
