using System;
using System.Collections.Generic;
using System.Linq;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Data.LandXml.HeXml.V16;


namespace Alrinor.Sprout.Data.LandXml.Export
{
    /// <summary>
    /// LandXML file export, version 1.0 in HEXAGON 1.6 schema version
    /// </summary>
    internal sealed partial class HeXml16FileExport : LandXml12FileExport
    {
        #region Code Export

        /// <summary>
        /// Get the LandXML CodeType from Sprout DataModel
        /// </summary>
        /// <param name="codeKind"></param>
        /// <returns></returns>
        private static string ToCodeType(CodeKind codeKind)
        {
            switch (codeKind)
            {
                case CodeKind.Point:
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
                    return NmeaCodes.PointHydraulic;
#endif
                case CodeKind.CurveCircular:
                case CodeKind.CurveArc:
                    // Circular curves, arcs and unknown kinds get an empty code type, so the
                    // caller must treat an empty string as "no type".
                    return string.Empty;
                case CodeKind.CurveAbstract:                // map directly to circular arcs
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
                    return NmeaCodes.ArcHydraulic;
#endif
                case CodeKind.Line:
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
                    return NmeaCodes.LineHydraulic;
#endif
                case CodeKind.Surface:
                    // Surface codes map to AddData, not to a geometric type.
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
                    return NmeaCodes.AddData;
#endif
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Convert between the Sprout type, and the LandXML type of attribute
        /// </summary>
        /// <param name="codeAttributeType"></param>
        /// <returns></returns>
        private static CodeAttributesTypeValueType ToValueType(CodeAttributeType codeAttributeType)
        {
            switch (codeAttributeType)
            {
                case CodeAttributeType.Integer:
                    return CodeAttributesTypeValueType.Integer;
                case CodeAttributeType.Float:
                    return CodeAttributesTypeValueType.Real;
                case CodeAttributeType.String:
                    return CodeAttributesTypeValueType.Text;
                default:
                    // Unknown attribute types throw instead of falling back, so every new
                    // CodeAttributeType value needs a mapping here.
                    throw new ArgumentOutOfRangeException("codeAttributeType");
            }
        }

        /// <summary>
        /// Convert between the Sprout type of permissible attribute values,
        /// and the LandXML type of attribute
        /// </summary>
        /// <param name="region"></param>
        /// <returns></returns>
        private static CodeAttributesTypeValueRegion ToTypeValueRegion(CodeAttributeRegion region)
        {
            // Any region other than Range or ChoiceList, including future values, maps to None.
            return region == CodeAttributeRegion.Range ? CodeAttributesTypeValueRegion.Range : (region == CodeAttributeRegion.Choicelist ? CodeAttributesTypeValueRegion.ChoiceList : CodeAttributesTypeValueRegion.None);
        }

        /// <summary>
        /// Create a HexagonLandXML parcel area code from the first code instance of the feature
        /// </summary>
        /// <returns></returns>
        private HexagonLandXMLParcelAreaCode CreateAreaCode(IFeature feature)
        {
            // Only the first code instance of the feature is exported, and further instances are
            // ignored. A null or empty instance collection yields no area code.
            var ci = feature.CodeInstances?.FirstOrDefault();

            if (ci == null)
            {
                return null;
            }

            var result = new HexagonLandXMLParcelAreaCode
            {
                codelist = string.Empty
            };

            // With no lookup table, or no entry for this instance, an area code with an empty
            // codelist is still returned. Only a lookup entry that is null gives null.
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            if (CodeLookupTable == null || !CodeLookupTable.TryGet(ci, feature.CodeKind, out CodeInfo codeInfo))
            {
                return result;
            }
#endif

#if OTHER_DOMAIN_VERSION // uses a guarded local or member
            if (codeInfo == null)
            {
                return null;
            }
#endif

            // This cast throws if CodeObject is set to something other than an ICode.
#if OTHER_DOMAIN_VERSION
            var code = (ICode)codeInfo.CodeObject;
#endif

            // Group, description and attributes are only copied when the code has a name.
            // Otherwise codelist stays empty.
#if OTHER_DOMAIN_VERSION
            if (!string.IsNullOrEmpty(code?.Name))
            {
                result.codelist = code.Name;

                if (!string.IsNullOrEmpty(code.Description))
                {
                    result.codelistName = code.Description;
                }

                var codeGroup = (ICodeGroup)codeInfo.CodeGroup;

                if (!string.IsNullOrEmpty(codeGroup?.Name))
                {
                    result.codeGroupReference = codeGroup.Name;
                }

                var attributes = ci.Attributes;

                if (attributes != null && attributes.Count > 0)
                {
                    // Every attribute value is written as text, whatever its declared attribute
                    // type.
                    result.Attributes = attributes.Select(att => new AttributeType
                    {
                        id = att.Key,
                        Item = att.Value,
                        Item1 = ItemChoiceType1.Text
                    }).ToArray();
                }
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (code?.Style == default(IFeatureStyle))
            {
                return result;
            }
#endif

#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            if (!string.IsNullOrEmpty(code.Style.FillColor))
            {
#if OTHER_DOMAIN_VERSION
                result.FillStyle = ToFillStyleType(code.Style.FillColor);
#endif
            }
#endif

            // for HeXML 1.6, always write the LineStyle, as the implicit value might have been altered since this code instance was imported initially.
#if OTHER_DOMAIN_VERSION
            result.LineStyle = ToLineStyleType(code.Style.StrokeColor);
#endif

            return result;
        }

        /// <summary>
        /// Create a HexagonLandXMLCodelist from current code instance iteration definition
        /// </summary>
        /// <returns></returns>
#if OTHER_DOMAIN_VERSION // returns only through guarded statements
        private HexagonLandXMLCodelist CreateHexagonCodeList(ICodeTable codeTable)
        {
            // If CodeTable or no CodeGroup available, return Null.
            if (codeTable == null || codeTable.CodeGroups.Count == 0)
            {
                return null;
            }

            // The table is read through IProjectMetadata for description, creation date and
            // creator. A missing creator gives a null creator name, which is then left out.
#if OTHER_DOMAIN_VERSION
            return CreateHexagonCodeList(codeTable.Name, ((IProjectMetadata)codeTable).Description, ((IProjectMetadata)codeTable).Created, ((IProjectMetadata)codeTable).Creator?.Name, codeTable.CodeGroups);
#endif
        }
#endif

        /// <summary>
        /// Create a HexagonLandXMLCodelist from available information
        /// </summary>
        /// <param name="name"></param>
        /// <param name="description"></param>
        /// <param name="created"></param>
        /// <param name="creatorName"></param>
        /// <param name="codeGroups"></param>
        /// <returns></returns>
        private HexagonLandXMLCodelist CreateHexagonCodeList(string name, string description, DateTime created, string creatorName, IEnumerable<ICodeGroup> codeGroups)
        {
            var hexagonCodeList = new HexagonLandXMLCodelist
            {
                codelistName = string.IsNullOrEmpty(name) ? GetCodeTableName() : name,
            };

            if (!string.IsNullOrEmpty(description))
            {
                hexagonCodeList.codelistDescription = description;
            }

            // DateTime.MinValue is treated as "no date". The Specified flag must be set, or the
            // serializer omits dateCreated.
            if (created != DateTime.MinValue)
            {
                hexagonCodeList.dateCreatedSpecified = true;
                hexagonCodeList.dateCreated = created;
            }

            if (!string.IsNullOrEmpty(creatorName))
            {
                hexagonCodeList.codelistCreator = creatorName;
            }

            // Groups that convert to null are dropped. When none remain, CodeGroup stays unset
            // instead of becoming an empty array.
            var landXmlCodeGroups = codeGroups.Select(CreateHexagonCodeGroup)
                .Where(codeGroup => codeGroup != null)
                .ToList();
            if (landXmlCodeGroups.Any())
            {
                hexagonCodeList.CodeGroup = landXmlCodeGroups.ToArray();
            }

            return hexagonCodeList;
        }

        /// <summary>
        /// Create a HexagonLandXmlCodelist from current code instance iteration definition
        /// Extract all properties of all groups from the CodeLookupTable
        /// </summary>
        /// <returns></returns>
#if OTHER_DOMAIN_VERSION // returns only through guarded statements
        private HexagonLandXMLCodelist CreateHexagonCodeList()
        {
            // The CodeLookupTable contains all the legend information
#if OTHER_DOMAIN_VERSION
            if (!LandXmlFileExtensions.TryGetCodeGroups(CodeLookupTable, DataContext.GetFiltered(DataContext.QueryCache.ProjectMetadataSet).SingleOrDefault(), out string codeTableName, out string codeTableDescription, out DateTime created, out string creatorName, out List<ICodeGroup> codeGroups))
            {
                // No code list is written when the lookup table yields no code groups.
                return null;
            }
#endif
#if OTHER_DOMAIN_VERSION
            return CreateHexagonCodeList(codeTableName, codeTableDescription, created, creatorName, codeGroups);
#endif
        }
#endif
        #endregion Code Export


        #region FreeCode Export

        /// <summary>
        /// Create a HexagonLandXML FreeCode from provided FreeCode (by index not via CodeLookupTable) and CodeInstance
        /// </summary>
        /// <returns></returns>
        private HexagonLandXMLFreeCode CreateHexagonFreeCode(IFreeCode fc, ICodeInstance ci)
        {
            // The codelist comes from the instance's own code table name, not from the lookup
            // table.
            var result = new HexagonLandXMLFreeCode
            {
#if OTHER_DOMAIN_VERSION
                FreeCodeName = fc.Name,
#endif
#if OTHER_DOMAIN_VERSION
                codelist = ci.CodeTableName
#endif
            };

            //Try find the Point data in code lookup table
            CodeInfo codeInfo; 
            // The lookup always uses CodeKind.Point, whatever kind the instance came from. Group
            // and description are only added when an entry is found.
            if (CodeLookupTable != null && CodeLookupTable.TryGet(ci, CodeKind.Point, out codeInfo))
            {
                var codeGroup = (ICodeGroup)codeInfo.CodeGroup;

                if (!string.IsNullOrEmpty(codeGroup?.Name))
                {
                    result.codeGroupReference = codeGroup.Name;
                }

#if OTHER_DOMAIN_VERSION
                var code = (ICode)codeInfo.CodeObject;
#endif

#if OTHER_DOMAIN_VERSION
                if (!string.IsNullOrEmpty(code?.Description))
                {
                    result.codelistName = code.Description;
                }
#endif
            }

            var attributes = ci.Attributes;

            // Unlike the parcel area code, an empty attribute collection still produces an empty
            // Attributes array here. Only null leaves it unset.
            if (attributes != null)
            {
                result.Attribute = attributes.Select(att => new AttributeType
                {
                    id = att.Key,
                    Item = att.Value,
                    Item1 = ItemChoiceType1.Text
                }).ToArray();
            }

            return result;
        }

        /// <summary>
        /// Create an Enumerable collection of HexagonLandXML FreeCode's
        /// </summary>
        /// <returns></returns>
#if OTHER_DOMAIN_VERSION // returns only through guarded statements
        private IEnumerable<HexagonLandXMLFreeCode> CreateHexagonFreeCodes()
        {
#if OTHER_DOMAIN_VERSION
            var fcList = DataContext.GetFiltered(this.DataContext.QueryCache.FreeCodes).OrderBy(fc => fc.Created);
#endif

            // Returns null only when no free codes exist at all. If every free code lacks code
            // instances, the result is an empty sequence instead. The sequence is lazy, so each
            // enumeration builds new free-code objects, in order of creation time.
#if OTHER_DOMAIN_VERSION
            return !fcList.Any() ? null : fcList.Where(fc => fc.CodeInstances.Any()).SelectMany(fc => fc.CodeInstances.Select(ci => CreateHexagonFreeCode(fc, ci)));
#endif
        }
#endif
        #endregion
    }
}
