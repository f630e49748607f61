using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Media;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Globalization;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml19FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Builds the point-code element from a code's style and attributes. The caller must pass
        /// an ICode, because the cast would throw for anything else.
        /// </summary>
        private static HexagonLandXMLCodelistCodeGroupCodePointCode CreateHexagonPointCode(object code)
        {
            var codeatt = new HexagonLandXMLCodelistCodeGroupCodePointCode();
            var _style = ((ICode)code).Style as FeatureStyle;
            if (_style != null)
            {
#if OTHER_DOMAIN_VERSION // FeatureStyle.Name
                codeatt.lineStyle = Convert.ToString(_style.Name);
#endif
                // The cast to int truncates rather than rounds. For example, a size of 2.7 is
                // written as "2".
#if OTHER_DOMAIN_VERSION // FeatureStyle.Size
                codeatt.lineWeight = ((int)_style.Size).ToString(CultureInfo.InvariantCulture);
#endif
                // A transparent stroke leaves lineColor unset, so the attribute is omitted instead
                // of carrying a transparent colour.
                if (!_style.StrokeColor.IsTransparent())
                {
#if OTHER_DOMAIN_VERSION // CS0030 Cannot convert type 'Color' to 'string'
                    codeatt.lineColor = (string)_style.StrokeColor;
#endif
                }
                // Symbol fields are filled only for symbol codes. Line and polygon codes get only
                // the line styling above.
#if OTHER_DOMAIN_VERSION // CS0030 Cannot convert type 'Color' to 'string', object.AsUnderlyingType
                if (code.AsUnderlyingType() == StringableCode.Symbol)
                {
#if OTHER_DOMAIN_VERSION // FeatureStyle.Name
                    codeatt.symbolID = Convert.ToString(_style.Name);
#endif
#if OTHER_DOMAIN_VERSION // FeatureStyle.Size
                    codeatt.symbolSize = ((int)_style.Size).ToString(CultureInfo.InvariantCulture);
#endif
                    if (!_style.StrokeColor.IsTransparent())
                    {
                        codeatt.symbolColor = (string)_style.StrokeColor;
                    }
                    if (!_style.ShadingColor.IsTransparent())
                    {
                        codeatt.shadingColor = (string)_style.ShadingColor;
                    }
                    // Convert.ToInt32 rounds to the nearest even number, unlike the truncating
                    // casts above. For example, 2.5 gives 2 and 3.5 gives 4.
#if OTHER_DOMAIN_VERSION // FeatureStyle.Scale
                    codeatt.drawingSize = Convert.ToInt32(_style.Scale);
#endif
                }
#endif
            }
#if OTHER_DOMAIN_VERSION // object.AsUnderlyingType
            codeatt.linework = ToCodeLineWork(code.AsUnderlyingType());
#endif
            // Attributes whose keyName comes back null are dropped. When none remain,
            // CodeAttribute stays null so that no empty element is written.
            var list = ((ICode)code).Attributes.Select(CreateHexagonCodeAttributesType).Where(x => x.keyName != null).ToList();
            if (list.Any())
                codeatt.CodeAttributes = list.ToArray();
            return codeatt;
        }

        private static AttributeTypes ToAttributeTypes( CodeAttributeKind codeAttributeKind)
        {
            switch (codeAttributeKind)
            {
                case CodeAttributeKind.Optional:
                    return AttributeTypes.Normal;
                case CodeAttributeKind.Required:
                    return AttributeTypes.Mandatory;
                case CodeAttributeKind.Constant:
                    return AttributeTypes.Fixed;
                default:
                    // Any kind outside the three known ones aborts the export rather than writing
                    // an attribute with no type.
                    throw new ArgumentOutOfRangeException("codeAttributeKind");
            }
        }

        private static string ToCodeLineWork(StringableCode stringableCode)
        {
            switch (stringableCode)
            {
                case StringableCode.Polygon:
                    return Convert.ToString(((int)(CodeLineworkType.none)));
                case StringableCode.Line:
                    return CodeLineworkType.openline.ToString();
                case StringableCode.Symbol:
                    return Convert.ToString(((int)(CodeLineworkType.openarea)));
                default:
                    // An unmapped code type throws, so a new StringableCode value must be added
                    // here and in ToCodeLineWorkType.
                    throw new ArgumentOutOfRangeException("stringableCode", stringableCode, null);
            }
        }

        private static CodeLineworkType ToCodeLineWorkType(StringableCode stringableCode)
        {
            switch (stringableCode)
            {
                case StringableCode.Polygon:
                    return CodeLineworkType.none;
                case StringableCode.Line:
                    return CodeLineworkType.openline;
                case StringableCode.Symbol:
                    return CodeLineworkType.openarea;
                default:
                    throw new ArgumentOutOfRangeException("stringableCode", stringableCode, null);
            }
        }

        private static string ToCodeType(CodeKind codeKind)
        {
            switch (codeKind)
            {
            case CodeKind.Point:
                return Enum.GetName(typeof(HexagonLandXMLCodelistCodeGroupCodePointCodeCodeKind), HexagonLandXMLCodelistCodeGroupCodePointCodeCodeKind.PointCode);
            case CodeKind.Polygon:
                return Enum.GetName(typeof(HexagonLandXMLCodelistCodeGroupCodePointCodeCodeKind), HexagonLandXMLCodelistCodeGroupCodePointCodeCodeKind.PolygonCode);
            case CodeKind.Line:
                return Enum.GetName(typeof(HexagonLandXMLCodelistCodeGroupCodePointCodeCodeKind), HexagonLandXMLCodelistCodeGroupCodePointCodeCodeKind.LineCode);
            case CodeKind.Volume:
                return Enum.GetName(typeof(HexagonLandXMLCodelistCodeGroupCodePointCodeCodeKind), HexagonLandXMLCodelistCodeGroupCodePointCodeCodeKind.ObjectCode);
            default:
                // Code kinds with no exchange-format equivalent, such as free codes, produce an
                // empty type string instead of throwing.
                return string.Empty;
            }
        }

        private static CodeAttributesTypeValueRegion ToTypeValueRegion(CodeAttributeRegion region)
        {
            if (region == CodeAttributeRegion.List) return CodeAttributesTypeValueRegion.ChoiceList;
            if (region == CodeAttributeRegion.Range) return CodeAttributesTypeValueRegion.Range;
            // Any region other than List or Range is exported as having no value region.
            return CodeAttributesTypeValueRegion.None;
        }

        private static CodeAttributesTypeValueType ToValueType(CodeAttributeType codeAttributeType)
        {
            switch (codeAttributeType)
            {
                case CodeAttributeType.Text:
                    return CodeAttributesTypeValueType.Text;
                case CodeAttributeType.Real:
                    return CodeAttributesTypeValueType.Real;
                case CodeAttributeType.Integer:
                    return CodeAttributesTypeValueType.Integer;
                default:
                    throw new ArgumentOutOfRangeException("Not implemented");
            }
        }

        /// <summary>
        /// Returns null when the feature has no code instance, or when the looked-up code has no
        /// name. If the lookup table is missing or the lookup fails, it still returns an element,
        /// but that element carries only an empty group.
        /// </summary>
        private HexagonLandXMLParcelAreaCode CreateAreaCode(IFeature feature)
        {
            var codeInstances = feature.CodeInstances;
            // Only the first code instance of a feature is exported. Any further instances are
            // ignored.
            var instance = codeInstances != null ? codeInstances.FirstOrDefault() : null;
            if (instance == null)
            {
                return null;
            }
            // codeGroup starts as an empty string so the element always carries a group, even when
            // the lookup fails or the group has no name.
            var hexagonParcelAreaCode = new HexagonLandXMLParcelAreaCode {codeGroup = string.Empty};
            CodeInfo codeInfo;
            if (CodeLookupTable == null || !CodeLookupTable.TryGet(instance, feature.ToCodeKind(), out codeInfo))
            {
                return hexagonParcelAreaCode;
            }
            var _code = codeInfo != null ? codeInfo.Code : null;
            var name = _code != null ? _code.Name : null;
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            hexagonParcelAreaCode.code = _code.Name;
            if (!string.IsNullOrEmpty(_code.Description))
            {
                hexagonParcelAreaCode.codeDesc = _code.Description;
            }
#if OTHER_DOMAIN_VERSION // CodeInfo.Group
            var codeGroup = codeInfo.Group;
#endif
#if OTHER_DOMAIN_VERSION // codeGroup guarded above
            var groupName = codeGroup != null ? codeGroup.Name : null;
#endif
#if OTHER_DOMAIN_VERSION // groupName guarded above
            if (!string.IsNullOrEmpty(groupName))
            {
#if OTHER_DOMAIN_VERSION // codeGroup guarded above
                hexagonParcelAreaCode.codeGroup = codeGroup.Name;
#endif
            }
#endif
#if OTHER_DOMAIN_VERSION // CreateHexagonCodeAttributes missing
            hexagonParcelAreaCode.CodeAttribute = CreateHexagonCodeAttributes(instance, _code);
#endif
            if (_code.Style != null)
            {
                // A transparent stroke colour is skipped so that no colour attribute is written
                // for it.
                if (!_code.Style.StrokeColor.IsTransparent())
                {
                    hexagonParcelAreaCode.color = Conversion.ToString(_code.Style.StrokeColor);
                }
                hexagonParcelAreaCode.shadingColor = Conversion.ToString(_code.Style.ShadingColor);
            }
            return hexagonParcelAreaCode;
        }

        private HexagonLandXMLCodelist CreateHexagonCodeList(ICodeTable codeTable)
        {
            // A missing table, or one with no groups, yields no code list at all rather than an
            // empty one.
            if (codeTable == null || codeTable.CodeGroups.Count() == 0)
            {
                return null;
            }
            var name = codeTable.Name;
            var description = codeTable.Description;
            // The creator name is null when the table has no creator, and the overload below then
            // leaves codelistCreator unset.
            return this.CreateHexagonCodeList(name, description, codeTable.Created, codeTable.Creator?.Name, codeTable.CodeGroups);
        }

        private HexagonLandXMLCodelist CreateHexagonCodeList(string name, string description, DateTime created, string creatorName, IEnumerable<ICodeGroup> codeGroups)
        {
            // An empty or null name falls back to GetCodeTableName so the list always has a name.
            var hexagonCodelist = new HexagonLandXMLCodelist
            {
                codelistName = string.IsNullOrEmpty(name) ? GetCodeTableName() : name
            };

            if (!string.IsNullOrEmpty(description))
            {
                hexagonCodelist.codelistDescription = description;
            }
            // DateTime.MinValue marks an unknown date. The Specified flag must be set together
            // with the value, or the serializer omits dateCreated.
            if (created != DateTime.MinValue)
            {
                hexagonCodelist.dateCreatedSpecified = true;
                hexagonCodelist.dateCreated = created;
            }
            if (!string.IsNullOrEmpty(creatorName))
            {
                hexagonCodelist.codelistCreator = creatorName;
            }
            // Groups whose converted name is null are dropped. When none remain, CodeGroup stays
            // null and is not written.
            var codeGroupList = codeGroups.Select(CreateHexagonCodeGroup).Where(x => x.codeGroupName != null).ToList();
            if (codeGroupList.Any())
            {
                hexagonCodelist.CodeGroup = codeGroupList.ToArray();
            }
            return hexagonCodelist;
        }

        private HexagonLandXMLCodelist CreateHexagonCodeList()
        {
            string codeTableName;
            string creatorName;
            DateTime created;
            List<ICodeGroup> codeGroups;
            string containedObjectTypes;
            // Returns null when no code groups can be gathered from the lookup table and the
            // project metadata.
            return LandXmlFileExtensions.TryGetCodeGroups(CodeLookupTable, DataContext.ProjectMetadata, out codeTableName, out containedObjectTypes, out created, out creatorName, out codeGroups) ? 
                CreateHexagonCodeList(codeTableName, containedObjectTypes, created, creatorName, codeGroups) : null;
        }

        /// <summary>
        /// The free code always keeps its time stamp and raw code text. Group, description and
        /// attributes are added only when the lookup succeeds.
        /// </summary>
#if OTHER_DOMAIN_VERSION // CreateHexagonFreeCode inner guard left no return, groupName guarded above
        private HexagonLandXMLFreeCode CreateHexagonFreeCode(FreeCode fc, ICodeInstance codeInstance)
        {
#if OTHER_DOMAIN_VERSION // FreeCode.TimeStamp, ICodeInstance.Code
            var hexagonFreeCode = new HexagonLandXMLFreeCode {timeStamp = fc.TimeStamp, code = codeInstance.Code};
#endif
            CodeInfo codeInfo;
            if (CodeLookupTable == null || !CodeLookupTable.TryGet(codeInstance, CodeKind.FreeCode, out codeInfo))
            {
#if OTHER_DOMAIN_VERSION // hexagonFreeCode guarded above
                return hexagonFreeCode;
#endif
            }
#if OTHER_DOMAIN_VERSION // CodeInfo.Group
            var codeGroup = codeInfo.Group;
#endif
#if OTHER_DOMAIN_VERSION // codeGroup guarded above
            var groupName = codeGroup != null ? codeGroup.Name : null;
#endif
            // An empty group name is treated like a missing group, and codeGroup stays unset.
            if (!string.IsNullOrEmpty(groupName))
            {
#if OTHER_DOMAIN_VERSION // CodeInfo.Group
                hexagonFreeCode.codeGroup = codeInfo.Group.Name;
#endif
            }
            var _code = codeInfo.Code;
            var description = _code != null ? _code.Description : null;
            if (!string.IsNullOrEmpty(description))
            {
#if OTHER_DOMAIN_VERSION // hexagonFreeCode guarded above
                hexagonFreeCode.codeDesc = codeInfo.Code.Description;
#endif
            }
#if OTHER_DOMAIN_VERSION // hexagonFreeCode guarded above
            hexagonFreeCode.CodeAttribute = CreateHexagonCodeAttributes(codeInstance, codeInfo.Code);
#endif
#if OTHER_DOMAIN_VERSION // hexagonFreeCode guarded above
            return hexagonFreeCode;
#endif
        }
#endif
    }
}
