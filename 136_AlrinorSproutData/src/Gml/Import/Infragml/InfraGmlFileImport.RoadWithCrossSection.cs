/*
 * Turns InfraGML road-with-cross-section records into Road objects, and builds vertical alignments
 * from lists of 2D vertical segments. For a road, cross sections are gathered both directly and
 * from cross-section sets, grouped by the alignment they lie along, and passed to
 * StringLineBuilder to produce string lines. Each string line is stamped with the import's data
 * source and attached to a road element whose material matches. The road is then stored in the
 * shared roads collection. Vertical alignments convert each segment through the given converter,
 * assemble the results and derive a curve shape from them.
 */
using Alrinor.Sprout.Data.Gml.Base.Infragml;
using Alrinor.Sprout.Data.InfraGml.V100;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Geospatial;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Data.Gml.Import.Infragml
{
    internal sealed partial class InfraGmlFileImport : InfraGmlFile
    {
        private void CreateRoadWithCrossSection(RoadWithCrossSectionType roadWithCrossSectionType)
        {
            object[] items1 = roadWithCrossSectionType?.Items1;
            // A missing or empty item array creates no road at all.
            if (items1 == null || items1.Length == 0)
            {
                return;
            }
            List<ICrossSection> list = new List<ICrossSection>();
            List<IAlignment> stringLines = new List<IAlignment>();
            foreach (CrossSectionType item in from s in items1.OfType<CrossSectionPropertyType>()
                                              select s.CrossSection into crossSection
                                              where crossSection != null
                                              select crossSection)
            {
                list.AddIfNotNull(CreateCrossSection(item));
            }
            foreach (CrossSectionSetType item2 in from s in items1.OfType<CrossSectionSetPropertyType>()
                                                   select s.CrossSectionSet into crossSectionSet
                                                   where crossSectionSet != null
                                                   select crossSectionSet)
            {
                // A set with no cross sections is skipped, and the remaining sets are still read.
                if (item2.crossSection == null || item2.crossSection.Length == 0)
                {
                    continue;
                }
                foreach (CrossSectionType item3 in from s in item2.crossSection
                                                   select s.CrossSection into crossSection
                                                   where crossSection != null
                                                   select crossSection)
                {
                    list.AddIfNotNull(CreateCrossSection(item3));
                }
            }
            // If no cross section could be built, no road is created or registered.
            if (list.Count == 0)
            {
                return;
            }
            // Grouping by LocatedAlong means each CreateStringLines call only sees sections that
            // share one alignment, which is passed as the group key.
            foreach (IGrouping<IAlignment, ICrossSection> crossSectionGroup in from i in list
                                                                               group i by i.LocatedAlong)
            {
                IEnumerable<StringLineBuilder.StringLineResult> stringLineResults = StringLineBuilder.CreateStringLines(crossSectionGroup.ToList(), crossSectionGroup.Key, null, null);
                // A null result for one group skips only that group, so string lines from other
                // groups are kept.
                if (stringLineResults == null)
                {
                    continue;
                }
                foreach (StringLineBuilder.StringLineResult item4 in stringLineResults)
                {
                    IAlignment stringLine = item4.StringLine;
                    stringLine.DataSource = dataSource;
                    stringLines.Add(stringLine);
                    // A string line whose material has no entry in roadElements still goes into
                    // stringLines, but it is not attached to any element. Elements must already be
                    // in the dictionary for their components to be filled.
                    if (roadElements.TryGetValue(item4.Material, out IRoadElement value))
                    {
                        value.Components.Add(new RoadElementComponent
                        {
                            Feature = stringLine
                        });
                    }
                }
            }
            string text = roadWithCrossSectionType.roadID?.ID?.identifier;
            if (string.IsNullOrEmpty(text))
            {
                // A road without an identifier falls back to the predefined name, so Name is not
                // left empty by this path.
                text = GetPredefinedRoadName();
            }
            Road road = new Road();
            road.Name = text;
            road.DataSource = dataSource;
            road.Description = roadWithCrossSectionType.description?.Value;
            AddRoadComponents(road, null, null, list, stringLines, null);
            // The key is the GML id when present, otherwise the new road's own Id.
            roads.AddOrUpdate(string.IsNullOrEmpty(roadWithCrossSectionType.id) ? road.Id : roadWithCrossSectionType.id, road);
        }

        /// <summary>
        /// Returns null both for null input and when none of the segments converts.
        /// </summary>
        private IVerticalAlignment CreateVerticalAlignment(Alignment2DVerticalType alignment2DVerticalType, Converter converter)
        {
            if (alignment2DVerticalType == null)
            {
                return null;
            }
            string name = alignment2DVerticalType.name;
            string name2;
            if (!string.IsNullOrEmpty(name))
            {
                name2 = name;
            }
            else
            {
                name2 = DefaultIntrVerticalAgmtName;
            }
            VerticalAlignment result = new VerticalAlignment();
            result.Name = name2;
            // A non-empty Description string takes priority over the value of the description
            // element.
            result.Description = !string.IsNullOrEmpty(alignment2DVerticalType.Description) ? alignment2DVerticalType.Description : alignment2DVerticalType.description?.Value;
            List<IVerticalAlignmentSegment> list = new List<IVerticalAlignmentSegment>();
            foreach (Alignment2DVertSegmentType item5 in from s in alignment2DVerticalType.segments
                                                          select s.Segment2D into segment2D
                                                          where segment2D != null
                                                          select segment2D)
            {
                // Segments whose geometry converts to null are dropped, and their
                // TangentialContinuity flag is lost with them.
                IVerticalCurveSegment curveSegment = CreateVerticalCurveSegment(item5, converter);
                if (curveSegment != null)
                {
                    VerticalAlignmentSegment segment = new VerticalAlignmentSegment();
                    segment.Geometry = curveSegment;
                    segment.TangentialContinuity = item5.tangentialContinuity;
                    list.AddIfNotNull(segment);
                }
            }
            if (list.Count == 0)
            {
                return null;
            }
            // Segments go through the assembler with fixed tolerances, rather than being added raw
            // in source order.
            result.Segments.AddRange(VerticalAlignmentSegmentBuilder.Assemble(list, 0.001, 1.5707963267948967E-06, 5.0));
            // The shape is built only after Segments is filled, because the curve is derived from
            // this alignment's segments.
            result.Shape = ShapeBuilder.CreateCurve(result);
            return result;
        }
    }
}
