using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Alrinor.Sprout.Data.LandXml.V10;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Utility.Collections;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class LandXml10FileImport : LandXmlFileImport
    {
        #region Private Method

        /// <summary>
        /// Turns the breaklines of each breakline-only surface into 3D alignments, one component
        /// set per surface.
        /// </summary>
        private void CreateInfrastructureFromBreaklines(DataContext context)
        {
            if (rawLandXml.Items == null)
            {
                return;
            }

#if OTHER_DOMAIN_VERSION
            foreach (var surface in rawLandXml.Items.OfType<Surfaces>().SelectMany(x => x))
            {
                var surfaceDefinition = surface.Items?.OfType<Definition>().FirstOrDefault();
                // A surface with points in its definition is a triangulated surface; only
                // breakline-only surfaces are turned into alignments.
                if (surfaceDefinition?.Pnts != null && surfaceDefinition.Pnts.Length != 0)
                {
                    continue;
                }

                if (surface.Items == null)
                {
                    continue;
                }

                var breakLines = surface
                    .Items
                    .OfType<SourceData>()
                    .Where(x => x.Items != null)
                    .SelectMany(x => x.Items)
                    .OfType<Breaklines>()
                    .Where(x => x.Breakline != null)
                    .SelectMany(x => x.Breakline);

                var geometrySetsById = new Dictionary<string, List<IAlignment>>();
                foreach (var breakline in breakLines)
                {
                    // Only named 3D point lists are used; other breakline forms and unnamed ones
                    // are skipped.
                    if (breakline.ItemElementName != ItemChoiceType.PntList3D ||
                        string.IsNullOrEmpty(breakline.name))
                    {
                        continue;
                    }

                    // The strip is built with a chord tolerance of 0.001 and a limit of 1. A strip
                    // with fewer than two points has no segment and is dropped.
                    var strip = LineSegmentStrip.CreateWithMaximalChordTolerance(ParsePntList3D((string)breakline.Item), 0.001, 1d);
                    if (strip.Points.Count >= 2)
                    {
                        var alignment = new Alignment{
                            Flags = AlignmentFlags.UseArcs,
                            Name = breakline.name,
                            Description = breakline.desc,
                            Shape = new Alignment3D(strip),
                            DataSource = DataSource,
                            Crs = GetCoordinateSystem()
                        };
                        // Alignments are grouped by feature id so strips of one feature can be
                        // joined in the order they appear in the file.
                        var list = geometrySetsById.GetOrAdd(alignment.FeatureId, id => new List<IAlignment>());

                        // Continue the last strip of the same feature when it ends where this one starts
                        var previous = list.Count > 0 ? list.LastOrDefault()?.Shape as LineSegmentStrip : null;
                        // The join needs exact equality of the end and start points; near misses
                        // start a new alignment. Only the last strip of the feature is tried, so a
                        // strip that continues an earlier one is kept separate.
                        if (previous != null && previous.GetEndPoint().Equals(strip.GetStartPoint()))
                        {
                            // The first point is skipped because it duplicates the previous end
                            // point. The merged points go into the earlier shape, and this
                            // alignment is dropped.
                            previous.AddRange(strip.Points.Skip(1));
                        }
                        else
                        {
                            list.Add(alignment);
                        }
                    }
                }

                // A surface that gave no usable breaklines adds no components.
                if (geometrySetsById.Count <= 0)
                {
                    continue;
                }

                AddInfrastructureComponents(context, geometrySetsById.Values.SelectMany(x => x).ToList(),
                    surface.name, surface.desc);
            }
#endif
        }

        private void CreateInfrastructures(DataContext context)
        {
            if (rawLandXml.Items == null)
            {
                return;
            }

#if OTHER_DOMAIN_VERSION
            var alignmentsCollection = rawLandXml.Items.OfType<Alignments>().Where(x => CanUseAlignment(x)).ToList();
#endif
#if OTHER_DOMAIN_VERSION
            if (alignmentsCollection.Count != 0)
            {
                // The total over all usable collections is passed to each call, not the size of
                // the collection being processed.
#if OTHER_DOMAIN_VERSION
                var totalNumberOfAlignments = alignmentsCollection.SelectMany(x => x).Count();
#endif
                foreach (var alignments in alignmentsCollection)
                {
#if OTHER_DOMAIN_VERSION
                    ProcessAlignments(context, totalNumberOfAlignments, alignments);
#endif
                }
            }
#endif

            // Breakline alignments are created after the ordinary alignments.
            if (CanCreateInfrastructureFromBreaklines)
            {
                CreateInfrastructureFromBreaklines(context);
            }
        }
        
        /// <summary>
        /// Groups alignments and string lines by feature id, then builds road parts for each string
        /// line layer element. Centerlines go into an identity set, so one instance found by
        /// several elements appears once.
        /// </summary>
        private void CreateRoadElementComponents(List<IAlignment> alignments, List<IAlignment> stringLines, List<XmlElement> rrStringlineLayersItems,
            List<ICrossSection> crossSections, out List<IAlignment> newRoadCenterlines,
            out List<IAlignment> stringLinesByCrossSections, out List<IRoadElement> newRoadElements)
        {
            var roadCenterlines = new IdentitySet<IAlignment>();
            newRoadElements = new List<IRoadElement>();
            stringLinesByCrossSections = new List<IAlignment>();

            var stringLinesById = new Dictionary<string, IList<Alrinor.Sprout.Dom.Infrastructure.Alignment>>();
            foreach (var alignment in alignments)
            {
                // The cast assumes every entry is an Alignment; any other IAlignment throws.
                stringLinesById.GetOrAdd(alignment.FeatureId, id => new List<Alrinor.Sprout.Dom.Infrastructure.Alignment>())
                    .Add((Alrinor.Sprout.Dom.Infrastructure.Alignment)alignment);
            }

            var crossSectionsMap = new Dictionary<string, IList<Alrinor.Sprout.Dom.Infrastructure.Alignment>>();
            foreach (var alignment in stringLines)
            {
                crossSectionsMap.GetOrAdd(alignment.FeatureId, id => new List<Alrinor.Sprout.Dom.Infrastructure.Alignment>())
                    .Add((Alrinor.Sprout.Dom.Infrastructure.Alignment)alignment);
            }

#if OTHER_DOMAIN_VERSION
            foreach (var element in rrStringlineLayersItems.Where(static x => x.IsRRStringLineKind()))
            {
                var layersText = element.InnerText.Trim();

                // The element text is a comma-separated list of string line ids; entries are not
                // trimmed after the split.
                var stringListIds = layersText.Split(',');
                var stringLineLayers = GetStringLineLayers(element);
                CreateRoadElementComponents(stringListIds, stringLineLayers, stringLinesById, crossSectionsMap, crossSections, out var roadCenterline, out var byCrossSections, out var roadElements);
                if (roadCenterline != null)
                {
                    roadCenterlines.AddRange(roadCenterline.WhereNotNull());
                }

                if (byCrossSections != null)
                {
                    stringLinesByCrossSections.AddRange(byCrossSections.WhereNotNull());
                }

                if (roadElements != null)
                {
                    newRoadElements.AddRange(roadElements.WhereNotNull());
                }
            }
#endif

            newRoadCenterlines = roadCenterlines.ToList();
        }

        #endregion
    }
}
