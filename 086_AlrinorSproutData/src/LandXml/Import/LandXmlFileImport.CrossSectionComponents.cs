using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.Base;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Utility.Collections;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal partial class LandXmlFileImport : LandXmlFile
    {
        /// <summary>
        /// Builds one component per detail that yields a template, assigning each a zero-based
        /// position within its side of the alignment.
        /// </summary>
        protected IEnumerable<ICrossSectionComponent> CreateCrossSectionComponents(Dictionary<string, DesignCrossSection> designCrossSections, double verticalOrigin)
        {
            var crossSectionComponents = new List<ICrossSectionComponent>();
            // Computed once across all cross sections, so one positioned point anywhere keeps the
            // original sides for every detail.
#if OTHER_DOMAIN_VERSION
            bool hasValidPositions = designCrossSections.Any(kv => kv.Value.DesignCrossSectionDetails.Any(d => d.CrossSectionConstructionPoints.Any(p => p.Position.HasValue)));
#endif

            foreach (KeyValuePair<string, DesignCrossSection> designCrossSection in designCrossSections)
            {
                // Cross sections with a null or empty key are skipped entirely and produce no
                // components.
                if (!string.IsNullOrEmpty(designCrossSection.Key))
                {
                    int numberOfLeftComponents = 0;
                    int numberOfRightComponents = 0;
                    int numberOfNoSideComponents = 0;

                    for (int i = 0; i < designCrossSection.Value.DesignCrossSectionDetails.Count; i++)
                    {
                        DesignCrossSectionDetail detail = designCrossSection.Value.DesignCrossSectionDetails[i];

                        // If no construction point in any cross section has a position, sides are
                        // meaningless and every detail is numbered in a single NoSide sequence.
#if OTHER_DOMAIN_VERSION
                        detail.Side = hasValidPositions ? detail.Side : SideOfAlignment.NoSide;
#endif
                        int sidePosition;

                        // Positions are counted per side and per cross section, starting at 0;
                        // e.g. details Right, Left, Right get positions 0, 0, 1.
                        switch (detail.Side)
                        {
                            case SideOfAlignment.Right:
                                sidePosition = numberOfRightComponents++;
                                break;
                            case SideOfAlignment.Left:
                                sidePosition = numberOfLeftComponents++;
                                break;
                            default:
                                sidePosition = numberOfNoSideComponents++;
                                break;
                        }

                        var template = CreateCrossSectionComponentTemplate(designCrossSection.Key, detail.CrossSectionConstructionPoints, detail.Side, sidePosition, detail.IsClosed, verticalOrigin);
                        if (template == null)
                        {
                            // A null template must not consume a side position, so the counter
                            // incremented above is rolled back and the next component on that side
                            // reuses the same index.
                            switch (detail.Side)
                            {
                                case SideOfAlignment.Right:
                                    numberOfRightComponents--;
                                    break;
                                case SideOfAlignment.Left:
                                    numberOfLeftComponents--;
                                    break;
                                default:
                                    numberOfNoSideComponents--;
                                    break;
                            }

                            continue;
                        }

                        crossSectionComponents.Add(new CrossSectionComponent
                                                   {
                                                       Template = template,
                                                       RoadElement = GetOrCreateRoadElement(template.Material),
                                                       Side = detail.Side,
                                                       SidePosition = sidePosition
                                                   });
                    }
                }
            }

            return crossSectionComponents;
        }

        /// <summary>
        /// Returns null when the coordinates cannot be parsed into a point.
        /// </summary>
        protected CrossSectionConstructionPoint CreateCrossSectionConstructionPoint(string name, string description,
            string coordinates)
        {
            // create dom-point
            var point = ParsePointTypeCoords(coordinates);
            if (point == null)
            {
                return null;
            }

            var crossSectionPoint = new CrossSectionConstructionPoint();
            crossSectionPoint.Name = name;
            crossSectionPoint.Description = description;
            crossSectionPoint.Position = Point2.ToVector2(point);

            return crossSectionPoint;
        }

        /// <summary>
        /// Returns an empty list when fewer than two points are parsed. Names are matched to points
        /// by index; missing names become null and surplus names are ignored.
        /// </summary>
        protected IEnumerable<CrossSectionConstructionPoint> CreateCrossSectionConstructionPoints(string pntList2D,
            string vertexNames)
        {
            // create dom-points
            var crossSectionPoints = new List<CrossSectionConstructionPoint>();
#if OTHER_DOMAIN_VERSION
            var points = ParsePntList2D(pntList2D).ToList();
#endif

#if OTHER_DOMAIN_VERSION
            if (points.Count < 2)
            {
                return crossSectionPoints;
            }
#endif

#if OTHER_DOMAIN_VERSION
            var names = new List<string>(points.Count);
#endif
            if (vertexNames != null)
            {
                // Names are split on commas without trimming, so "a, b" gives a second name with a
                // leading space.
#if OTHER_DOMAIN_VERSION
                names.AddRange(vertexNames.Split(','));
#endif
            }

#if OTHER_DOMAIN_VERSION
            for (int count = 0; count < points.Count; count++)
            {
                crossSectionPoints.Add(new CrossSectionConstructionPoint
                                       {
#if OTHER_DOMAIN_VERSION
                                           Position = Point2.ToVector2(points[count]),
#endif
                                           Name = names.Count > count ? names[count] : null
                                       });
            }
#endif

            return crossSectionPoints;
        }

        /// <summary>
        /// Groups feature entries by connection kind so each kind yields one vertex connection;
        /// entries with a null value are skipped.
        /// </summary>
        protected CrossSectionDetail CreateCrossSectionDetail(string layer, Dictionary<string, string> featureDictionary)
        {
            var crossSectionDetails =
                new Dictionary<CrossSectionPointConnectionKind, CrossSectionVertexConnection>();

            foreach (var entry in featureDictionary)
            {
                if (entry.Value == null)
                {
                    continue;
                }

                var connectionKind = ToCrossSectionPointConnectionKind(entry.Key);
                // Several keys mapping to the same connection kind are merged into one connection.
                crossSectionDetails.GetOrAdd(connectionKind, k => new CrossSectionVertexConnection()).AddRange(entry.Value, connectionKind);
            }

            return new CrossSectionDetail
                   {
                       Layer = layer,
                       CrossSectionVertexConnections = crossSectionDetails.Values.Select(detail => detail)
                   };
        }

        /// <summary>
        /// Each call increments the shared rank in the context, so parts are ranked 1, 2, 3 in
        /// creation order.
        /// </summary>
        protected FacilityPart CreateFacilityPart(DataContext context, string name, string description)
        {
            var road = new Dom.Infrastructure.Road.Road();
#if OTHER_DOMAIN_VERSION
            road.Name = string.IsNullOrEmpty(name) ? GetPredefinedRoadName() : name;
#endif
            road.Description = description;
#if OTHER_DOMAIN_VERSION
            road.Rank = ++context.FacilityPartRank;
#endif
            return road;
        }

        /// <summary>
        /// Returns null for null input, when no attribute parses, or when the resulting style is
        /// not valid; unparsable values are skipped silently.
        /// </summary>
        protected FeatureStyle CreateFeatureStyle(Dictionary<string, string> displayAttributes)
        {
            if (displayAttributes == null)
            {
                return null;
            }

            // Lazy creation lets the method return null when no attribute sets a style value.
            Lazy<FeatureStyle> style = new Lazy<FeatureStyle>(() => new FeatureStyle());

            foreach (KeyValuePair<string, string> entry in displayAttributes)
            {
                switch (entry.Key)
                {
                    case LandXmlConstants.Color:

                        if (string.IsNullOrEmpty(entry.Value))
                        {
                            continue;
                        }

                        Color color;
                        if (!Alrinor.Sprout.Data.LandXml.Conversion.TryParseColor(entry.Value, out color))
                        {
                            continue;
                        }

                        style.Value.StrokeColor = color;
                        break;

                    case LandXmlConstants.Thickness:

                        if (string.IsNullOrEmpty(entry.Value))
                        {
                            continue;
                        }

                        int thickness;
                        if (!int.TryParse(entry.Value, out thickness))
                        {
                            continue;
                        }

                        style.Value.SetStrokeThickness7200Dpi(thickness);
                        break;

                    case LandXmlConstants.LineStyle:

                        int pattern = Alrinor.Sprout.Data.LandXml.Conversion.ParseStrokeStyle(entry.Value);
                        // A parsed pattern of 0 is treated as no pattern and leaves the style
                        // untouched.
                        if (pattern != 0)
                        {
                            style.Value.StrokePattern = pattern;
                        }
                        break;
                    default:
                        break;
                }
            }

            if (style.IsValueCreated && style.Value.IsValid)
            {
                return style.Value;
            }

            return null;
        }

        /// <summary>
        /// All three out lists are always initialized, so callers get empty lists rather than null
        /// on every early return.
        /// </summary>
        protected void CreateRoadElementComponents(string[] stringlineNames,
            Dictionary<string, List<string>> featureCodes,
            IDictionary<string, IList<Alignment>> existingAlignments,
            IDictionary<string, IList<Alignment>> existingStringLines, IList<ICrossSection> existingCrossSections,
            out List<IAlignment> roadCenterlines, out List<IAlignment> stringLines,
            out List<IRoadElement> roadElements)
        {
            roadCenterlines = new List<IAlignment>();
            stringLines = new List<IAlignment>();
            roadElements = new List<IRoadElement>();

            if (featureCodes == null)
            {
                return;
            }

            List<string> designSurfaceCodes;
            if (!featureCodes.TryGetValue(LandXmlConstants.DesignTerrainTriangles, out designSurfaceCodes))
            {
                return;
            }

            // Only the first design surface code is used; it names the road element.
            string designTriangleCode = designSurfaceCodes.FirstOrDefault();
            if (string.IsNullOrEmpty(designTriangleCode))
            {
                return;
            }

            string designCenterline = null;
            IAlignment designCenterAlignment = null;
            List<ICrossSection> crossSections = new List<ICrossSection>();
            var centerlineName = RoadRunnerFields.GetCenterLineName(featureCodes.Keys.ToList());

            if (!string.IsNullOrEmpty(centerlineName) && featureCodes.TryGetValue(centerlineName, out List<string> centerlines))
            {
                designCenterline = centerlines.FirstOrDefault();
                // Cross sections are gathered only when the centerline is found among alignments,
                // so string line subdivision below needs that alignment.
                if (!string.IsNullOrEmpty(designCenterline) && existingAlignments.TryGetValue(designCenterline, out IList<Alignment> alignments))
                {
                    designCenterAlignment = GetCenterline(alignments) as IAlignment;
                    roadCenterlines.Add(designCenterAlignment);

#if OTHER_DOMAIN_VERSION
                    crossSections.AddRange(existingCrossSections.Where(cs => cs.Setup?.Center?.Position != null));
#endif
                }
            }

            var designFeatures = new List<IRoadElementComponent>();
            var additionalStringLineNames = new StringIdSet();

            // Get existing alignments or existing stringlines
            foreach (var entry in stringlineNames.Select(x => x))
            {
                if (existingAlignments.TryGetValue(entry, out IList<Alignment> alignments))
                {
#if OTHER_DOMAIN_VERSION
                    designFeatures.AddRange(alignments.Where(a => a.Setup?.Center?.Position != null).Select(a => new RoadElementComponent { Feature = a }));
#endif
                }
                else if (existingStringLines.TryGetValue(entry, out IList<Alignment> stringlines))
                {
                    designFeatures.AddRange(stringlines.Select(s => new RoadElementComponent { Feature = s }));
                }
                else
                {
                    additionalStringLineNames.Add(entry);
                }
            }

            var roadElement = new RoadElement
                              {
                                  Name = designTriangleCode,
                                  LocatedBy = designCenterAlignment
                              };

            // try to create stringlines subdividing at cross-sections
            if (designCenterAlignment != null && additionalStringLineNames.Count > 0)
            {
                // Determines daylight child features on surfaces defined by cross sections giving
                // the different daylight behavior.
#if OTHER_DOMAIN_VERSION
                DetermineDaylightConnections(crossSections);
#endif

                var stringLineResults = StringLineBuilder.CreateStringLines(crossSections, designCenterAlignment, null,
                    additionalStringLineNames);
                if (stringLineResults != null)
                {
                    foreach (var stringLineResult in stringLineResults)
                    {
                        var stringlineAlignment = stringLineResult.StringLine;
                        stringlineAlignment.DataSource = DataSource;
                        stringLines.Add(stringlineAlignment);
                        designFeatures.Add(new RoadElementComponent { Feature = stringlineAlignment });
                        //CrossSectionComponents Materials in the Cross section can be outdated. We need to assign correct RoadElement here
#if OTHER_DOMAIN_VERSION
                        foreach (var camponent in crossSections.SelectMany(c => c.CrossSectionComponents))
                        {
                            if (string.Equals(camponent.RoadElement?.Name, stringLineResult.Material))
                            {
                                camponent.RoadElement = roadElement;
                            }
                        }
#endif
                    }
                }
            }

            // no component, no road element
            if (designFeatures.Count == 0)
            {
                return;
            }

            // Falls back to a centerline stored among string lines when no alignment was found by
            // that name.
            if (roadElement.LocatedBy == null && designCenterAlignment == null &&
                !string.IsNullOrEmpty(designCenterline) &&
                existingStringLines.TryGetValue(designCenterline, out IList<Alignment> stringLineAlignments))
            {
                designCenterAlignment = GetCenterline(stringLineAlignments) as IAlignment;
                roadElement.LocatedBy = designCenterAlignment;
            }

            List<string> baseCodes;
            if (featureCodes.TryGetValue(LandXmlConstants.Base, out baseCodes))
            {
                // Several components may share one feature id, so each id maps to a list and all
                // of them get flagged.
                var componentsById = new Dictionary<string, List<IRoadElementComponent>>();
                foreach (var child in designFeatures)
                {
                    componentsById.GetOrAdd(child.Feature.FeatureId, k => new List<IRoadElementComponent>()).Add(child);
                }

                // Base codes with no matching feature id are ignored.
                foreach (var baseComponentId in baseCodes)
                {
                    if (componentsById.TryGetValue(baseComponentId, out List<IRoadElementComponent> baseFeatures))
                    {
                        foreach (var feature in baseFeatures)
                        {
                            feature.RoadElementComponentFlags |= RoadElementComponentFlags.IsBaseOrSubBase;
                        }
                    }
                }
            }

            roadElement.Components.AddRange(designFeatures);
            roadElements.Add(roadElement);
        }
    }
}
