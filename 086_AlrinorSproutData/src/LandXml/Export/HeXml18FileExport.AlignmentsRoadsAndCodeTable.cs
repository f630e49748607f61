using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V18;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using FeatureStyle = Alrinor.Sprout.Dom.Features.FeatureStyle;
using IFeature = Alrinor.Sprout.Dom.Features.IFeature;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml18FileExport : LandXml12FileExport
    {
        private HexagonLandXMLAlignments CreateHexagonAlignments(IEnumerable<IAlignment> alignments)
        {
            // A missing or empty sequence yields null rather than an empty container, so callers
            // can drop it.
            if (alignments is null || !alignments.Any())
            {
                return null;
            }
            // The container name has to differ from every road name already handed out, so a
            // number is appended when the project name clashes with one of them.
            var roadNames = new HashSet<string>(RoadNames.Values);
            return new HexagonLandXMLAlignments
            {
#if OTHER_DOMAIN_VERSION
                name = NumberedNameBuilder.AppendNumberIfNameExits(GetProjectName(this.DataContext.Catalog), roadNames),
#endif
                Alignment = alignments.Select(CreateHexagonAlignment).ToArray()
            };
        }

        private HexagonLandXMLAlignments CreateHexagonAlignments(IRoad road)
        {
            if (road is null) return null;

            GetExportableObjects(road, out EntitySet<IAlignment> alignments,
                out List<IRoadElement> roadElements);
            // A road with no exportable alignments is skipped entirely, and its elements are not
            // written either.
            if (alignments.Count == 0) return null;

            var hexagonAlignments = new HexagonLandXMLAlignments
            {
                name = GetOrAddRoadName(road),
                Alignment = alignments.Select(CreateHexagonAlignment).ToArray()
            };

            var rrStringlineLayers = new List<HexagonLandXMLAlignmentsRRStringLineLayer>();

            foreach (var roadElement in roadElements)
            {
                rrStringlineLayers.AddIfNotNull(CreateHexagonRoadRunnerStringlineLayer(roadElement));
            }

            // The layer array stays null when no element produced a layer, so no empty element is
            // serialized.
            if (rrStringlineLayers.Count > 0)
            {
                hexagonAlignments.RRStringLineLayers = rrStringlineLayers.ToArray();
            }

            return hexagonAlignments;
        }

        private HexagonLandXMLAlignmentsAlignmentDisplayAttributes CreateHexagonDisplayAttributes(IFeature feature)
        {
            if (feature is null)
            {
                return null;
            }

#if OTHER_DOMAIN_VERSION
            var featureStyle = GetFeatureStyle(feature);
#endif

#if OTHER_DOMAIN_VERSION
            if (featureStyle is null)
            {
                return null;
            }
#endif

            var hexagonAlignmentsAlignmentDisplayAttributes =
                new HexagonLandXMLAlignmentsAlignmentDisplayAttributes
                {
#if OTHER_DOMAIN_VERSION
                    name = feature.Name,
                    lineColor = featureStyle.Color.ToColorHex(),
                    width = featureStyle.Width.ToMetric(),
                    overrideScale = featureStyle.OverrideScale.ToString(ConstantValues.CultureInfo)
#endif
                };

            return hexagonAlignmentsAlignmentDisplayAttributes;
        }

        private HexagonLandXMLAlignmentsRRStringLineLayer CreateHexagonRoadRunnerStringlineLayer(
            IRoadElement roadElement)
        {
            if (roadElement is null) return null;

            var hexagonAlignmentsRRStringLineLayer =
                new HexagonLandXMLAlignmentsRRStringLineLayer
                {
                    name = string.IsNullOrEmpty(roadElement.Name) ? GetUniqueId() : roadElement.Name,
                    sorted=false  
                };
            // The flag makes the serializer emit sorted="false". Without it the false value would
            // be left out of the XML.
            hexagonAlignmentsRRStringLineLayer.sortedSpecified = true;

            var layerNames = new List<string>();
            var excludedLayerNames = new List<string>();
            // The centerline, when present, comes first in the layer list and also names the
            // station list.
#if OTHER_DOMAIN_VERSION
            if (roadElement.GetCenterline() != null)
            {
                var segmentName = GetOrAddAlignmentName(roadElement.GetCenterline());
                layerNames.Add(segmentName);
                hexagonAlignmentsRRStringLineLayer.stationListName = segmentName;
            }
#endif

            foreach (var roadElementComponent in roadElement.Components)
            {
#if OTHER_DOMAIN_VERSION
                var layerName = GetOrAddAlignmentName(roadElementComponent.Strip);
                layerNames.Add(layerName);
#endif

                // Excluded strips are still listed in LayerNames. They are additionally named in
                // ExcludedLayerNames.
                if (roadElementComponent.ExcludeFromSurface())
                {
#if OTHER_DOMAIN_VERSION
                    excludedLayerNames.Add(layerName);
#endif
                }
            }

            // The names are comma-separated. An element without components or exclusions produces
            // an empty string, not a missing attribute.
            hexagonAlignmentsRRStringLineLayer.LayerNames = string.Join(",", layerNames);
            hexagonAlignmentsRRStringLineLayer.ExcludedLayerNames = string.Join(",", excludedLayerNames);
            return hexagonAlignmentsRRStringLineLayer;
        }

        private List<HexagonLandXMLAlignments> CreateHexagonXmlAlignments()
        {
            var alignments = new List<HexagonLandXMLAlignments>();

            if (Options.IncludeInfrastructures)
            {
                var roads = CreateRoads();
                if (roads != null)
                {
                    // Road containers that are null or have no alignments are left out, so only
                    // roads with geometry are exported.
                    alignments.AddRange(roads.Where(x => x?.Alignment?.Length > 0));
                }
            }

            if (!Options.IncludeAlignments)
            {
                return alignments;
            }

            // Stand-alone alignments go after the roads, as one extra container. It is added only
            // when it holds at least one alignment.
            var justAlignments = CreateAlignments();
            if (justAlignments is not null && justAlignments.Alignment.Length > 0)
            {
                alignments.Add(justAlignments);
            }

            return alignments;
        }

        private IEnumerable<HexagonLandXMLAlignments> CreateRoads()
        {
            var evaluatedRoads =DataContext.GetFiltered(DataContext.QueryCache.Roads);
            var alignments = new List<HexagonLandXMLAlignments>();
            foreach (Road evaluatedRoad in evaluatedRoads)
            {
                alignments.AddIfNotNull(CreateHexagonAlignments(evaluatedRoad));
            }

            return alignments;
        }

        public bool ExportCodeTable(ICodeTable codeTable, DataContext context)
        {
            if (context is null)
            {
                throw new ArgumentNullException(nameof(context));
            }

            // The context must be assigned before the units and application items are created from
            // it.
            this.DataContext = context;
            QueryCache = context.QueryCache;
            LandXmlItems.Add(CreateUnits(context));
            LandXmlItems.Add(CreateApplication(context));

            var hexagonCodeList = CreateHexagonCodeList(codeTable);

            // Without a code list the export reports failure and the project items are not
            // assigned.
            if (hexagonCodeList is null)
            {
                return false;
            }

            rawHexagonLandXml.Codelist = new[] { hexagonCodeList };
            LandXmlItems.Add(rawHexagonLandXml);
            RawLandXml.Items = LandXmlItems.ToArray();

            return true;
        }

        private static AttributeType[] CreateAttributeTypes(object codeInstance, object code)
        {
            var attributeTypes = new List<AttributeType>();

            var attributes = ((ICodeInstance) codeInstance).Attributes;

            // There is nothing to write when either side has no attributes.
            if (((ICode) code)?.Attributes is null || attributes is null || attributes.Count == 0)
            {
                return null;
            }

            // The order is the 1-based position in the code's attribute list, not in the output.
            // Attributes missing from the instance leave gaps: with code attributes A, B and C and
            // an instance holding A and C, the orders are 1 and 3.
            for (var i = 0; i < ((ICode) code).Attributes.Count; i++)
            {
                var codeAttribute = ((ICode) code).Attributes[i];
                // Only attributes defined on the code and also set on the instance are written.
                // Instance values without a matching code attribute are ignored.
                if (!attributes.ContainsKey(codeAttribute.Name))
                {
                    continue;
                }

                attributeTypes.Add(new AttributeType
                {
                    name = codeAttribute.Name,
                    value = Convert.ToString(attributes[codeAttribute.Name], CultureInfo.InvariantCulture) ??
                            string.Empty,
                    order = i + 1,
                    mandatory = true
                });

            }


            // This returns null instead of an empty array when no attribute matched.
            return !attributeTypes.Any() ? null : attributeTypes.ToArray();
        }

        private static CodeAttributesTypeInteger CreateCodeAttributesTypeInteger(object codeAttribute)
        {
            // Choice entries keep their codes as invariant-formatted text. A missing code gives a
            // null value.
            var items = ((ICodeAttribute) codeAttribute).Choicelist?
                .Select(x => new CodeAttributesTypeIntegerIntegerChoiceListIntegerList
                {
#if OTHER_DOMAIN_VERSION
                    Text = ((Sample) x).Name,
                    value = ((Sample) x).Code?.ToString(ConstantValues.CultureInfo)
#endif
                }).ToList();

            var codeAttributesTypeInteger = new CodeAttributesTypeInteger
            {
                integerDefaultValue = ((ICodeAttribute) codeAttribute).DefaultValue?.ToString(ConstantValues.CultureInfo),
            };

            // A non-empty choice list takes precedence, and its range is then not written. An
            // empty choice list falls through to the range check.
            if (((ICodeAttribute) codeAttribute).Choicelist is not null && items.Any())
            {
                codeAttributesTypeInteger.Item = new CodeAttributesTypeIntegerIntegerChoiceList
                {
                    integerList = items.ToArray(),
                };
                return codeAttributesTypeInteger;
            }

            // The range is written only when both bounds are present. With a single bound, only
            // the default is written.
            if (((ICodeAttribute) codeAttribute).RangeFrom is int && ((ICodeAttribute) codeAttribute).RangeTo is int)
            {
                codeAttributesTypeInteger.Item = new CodeAttributesTypeIntegerIntegerRange
                {
                    from = ((ICodeAttribute)codeAttribute).RangeFrom?.ToString(ConstantValues.CultureInfo),
                    to = ((ICodeAttribute) codeAttribute).RangeTo?.ToString(ConstantValues.CultureInfo),
                };
            }

            return codeAttributesTypeInteger;
        }
    }
}
