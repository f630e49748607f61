/*
 * Builds three-dimensional string lines and material boundary outlines along a curve by walking an
 * ordered list of cross-sections between a start and an end distance. For each processed section,
 * the named points of every component are matched to points of the same material in the next
 * section through plain name continuity, explicit Continue cross-links or Interpolate connections,
 * and each match extends a StringLineConstructionInfo keyed by point and component. Between two
 * sections, extra points are laid at the ends of the curve's own line segments by interpolating
 * the offset vector, so string lines follow those segments. State for the next section is carried
 * in dictionaries that are replaced only after all components of a section are done. When the walk
 * stops, finished string lines are merged into the stringLines result and boundaries into
 * materialBoundaries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using static Alrinor.Sprout.Geometry.CurveUtils;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;

namespace Alrinor.Sprout.Geomatics.Infrastructure
{
   public abstract partial class StringLineBuilder
   {
        /// <summary>
        /// Walks crossSections from crossSectionIndex and leaves the index on the first section
        /// past endDistanceAlong, or at Count, so a caller can resume from there. Results are
        /// merged into stringLines and materialBoundaries through GetOrAdd and AddRange rather than
        /// replacing what they already hold. An includeNames that is null or empty means every
        /// point name is used.
        /// </summary>
        static void CreateStringLines(IList<ICrossSection> crossSections
             , ref int crossSectionIndex
             , IContainsLineSegments curve
             , IHorizontalAlignment horizontalAlignment
             , IVerticalAlignment verticalAlignment
             , double startDistanceAlong
             , double endDistanceAlong
             , Octree<Triangle> targetSurface
             , StringIdSet includeNames
             , Dictionary<string, StringLineResult> stringLines
             , Dictionary<string, List<Boundary>> materialBoundaries
             , IDataSource dataSource)
         {
            // Filled by the out parameter of IsSideSlopeCrossSectionPoint for each point, then
            // read later in the same pass for the side-slope offset and the slope blending, so one
            // variable serves the whole walk.
            ICrossSectionConstructionPoint sidePointConstructionProperties = null;

            // When there are no sections, nothing is built and the index is left untouched.
            if (crossSections == null || crossSections.Count == 0)
               return;

            // Copied into locals because Vector3D.Rotate takes its centre and axis by ref.
            var vectorZero = Vector3D.Zero;
            var vectorUnitZ = Vector3D.UnitZ;

            //The key is a material name,
            //the value is a dictionary of type (CrossSectionComponentPositionKey; List<BoundaryConstructionInfo>)
            Dictionary<string, Dictionary<CrossSectionComponentPositionKey, List<BoundaryConstructionInfo>>> boundariesCurrentMaterial 
               = new Dictionary<string, Dictionary<CrossSectionComponentPositionKey, List<BoundaryConstructionInfo>>>();

            // Advanced once on the first processed section and then only inside the segment walk.
            // Between sections it therefore stays on the segment that reached past the last
            // section's distance. It is disposed at the end.
            var enumeratorLineSegments = curve.GetLineSegments().GetEnumerator();

            // Stays null until the first section has been fully processed. It is not moved forward
            // for a pair of sections that both lack StringlineContinuity.
            ICrossSection previousCrossSection = null;
            //The key is a combination of a point per a component on a cross-section,
            //the value is a staking curve (StringLine).
            var stringLineConstructionInfos = new Dictionary<StringLineConstructionInfoKey, StringLineConstructionInfo>();

            // Running chainage at the start of the segment walk. Example with 10-unit segments,
            // previous section at 100 and current at 130: the segments ending at 110, 120 and 130
            // are collected and the one ending at 140 stops the walk. Chainage then becomes 100 +
            // 30 = 130, so the next walk begins by re-reading that stopping segment.
            var chainageIncrementer = startDistanceAlong;

            // Skips leading sections until one both has StringlineContinuity and lies at or after
            // startDistanceAlong; that section is the first one processed.
            while (crossSectionIndex < crossSections.Count)
            {
               var crossSection = crossSections[crossSectionIndex];

               if (crossSection.StringlineContinuity && crossSection.DistanceAlong >= startDistanceAlong)
               {
                  break;
               }
               // The ref index is moved too, so the caller sees the skipped sections as consumed.
               crossSectionIndex++;
            }

            // For each material, the point names that received string lines in the last processed
            // section. A point whose line must end in this section is kept as a break only if its
            // name is found here.
            var establishedIntersectionPointsPerComponentMaterial = new Dictionary<string, StringIdSet>();
            // For each component key, the far ends of Continue cross-links made in the previous
            // section. They are added to the matching component of the next section and then
            // cleared.
            var previousSectionXPointLinkedPairMap = new Dictionary<CrossSectionComponentKey, Dictionary<XSectionPoint, XSectionPoint>>();
            //This dictionary is used in the case of curve between containing a CL interection
            var previousSectionXPointCLIntersectionVectorMap = new Dictionary<CrossSectionComponentKey, Dictionary<XSectionPoint, Vector2D>>();
            // Main walk: each pass handles one section. The index is advanced at the bottom of the
            // loop whether or not the section was processed.
            while (crossSectionIndex < crossSections.Count)
            {
               var crossSection = crossSections[crossSectionIndex];

               // Stops before the increment, so crossSectionIndex points at this section on
               // return.
               if (crossSection.DistanceAlong > endDistanceAlong)
               {
                  // For points outside the limit.
                  break;
               }

               IPoint3 pointOnCurve = null;
               var tangentOnCurve = Vector3D.Zero;
               // Only the first processed section moves the enumerator here; later sections rely
               // on the segment walk below.
               if (previousCrossSection == null && !enumeratorLineSegments.MoveNext())
               {
                  //The MoveNext() on above returns false only when curve has no segment.
                  break;
               }
               // When neither this section nor the previous one keeps continuity, nothing is built
               // and previousCrossSection is kept, so boundaries and string lines stay unlinked
               // across the pair.
               if (previousCrossSection != null && !previousCrossSection.StringlineContinuity && !crossSection.StringlineContinuity)
               {
                  //This block is to handle the case when a random pair of sections are unlinked.
                  //Keep corresponding boundaries unlinked.
               }
               else
               {
                  // Anchors, plan directions and lengths of the curve segment ends that lie
                  // between the previous and the current section. Every string point of this
                  // section reuses this list to place its intermediate points.
                  var constructionSegments = new List<ConstructionSegment>();

                  if (previousCrossSection != null && chainageIncrementer < crossSection.DistanceAlong)
                  {
                     var lengthAlong = 0.0;

                     // lengthAlong is the distance from chainageIncrementer to the end of the
                     // current segment. Segments ending before the previous section are folded
                     // into chainageIncrementer. A segment ending past the current section stops
                     // the walk and stays current for the next section, and all other segments are
                     // collected.
                     do
                     {
                        var lineSegment = enumeratorLineSegments.Current;
                        var lineSegmentLength = lineSegment.GetLength();
                        // lengthAlong is only reset when a segment is folded, so for collected
                        // segments it keeps growing as a cumulative distance.
                        lengthAlong += lineSegmentLength;

                        if (chainageIncrementer + lengthAlong < previousCrossSection.DistanceAlong)
                        {
                           chainageIncrementer += lengthAlong;
                           lengthAlong = 0;
                        }
                        else if (chainageIncrementer + lengthAlong > crossSection.DistanceAlong)
                        {
                           break;
                        }
                        else
                        {
                           // With both alignments, anchor and tangent come from the alignment at
                           // the segment end's chainage. The continue statement skips the segment
                           // fallback, but the loop condition still moves the enumerator on.
                           if (horizontalAlignment != null && verticalAlignment != null)
                           {
                              var pointAlongCurve = ShapeBuilder.CreatePoint(horizontalAlignment, verticalAlignment, startDistanceAlong, chainageIncrementer + lengthAlong, 0d);

                              if (pointAlongCurve.Position != null)
                              {
                                 var tangentVector = pointAlongCurve.Tangent;
                                 // Z is zeroed so directions are compared and rotated in plan
                                 // only.
                                 tangentVector.Z = 0;

                                 constructionSegments.Add(new ConstructionSegment(Point3.ToVector3(pointAlongCurve.Position), tangentVector, lineSegmentLength));

                                 continue;
                              }
                           }

                           // Used when there are no alignments or they give no position: the
                           // segment's own end point and outgoing tangent.
                           var tangentOut = lineSegment.GetTangentOut().ValueNaNAware(0);
                           tangentOut.Z = 0;

                           constructionSegments.Add(new ConstructionSegment(Point3.ToVector3(lineSegment.End), tangentOut, lineSegmentLength));
                        }
                     }
                     while (enumeratorLineSegments.MoveNext());
                  }

                  var chainageOfCurrentSection = crossSection.DistanceAlong;
                  // Spacing between the two sections, used as the divisor for the change in cross
                  // vector per unit of chainage. It is zero on the first section, where no
                  // construction segments exist.
                  var stationingLengthOfCurrentSection = previousCrossSection == null ? 0.0 : chainageOfCurrentSection - previousCrossSection.DistanceAlong;

                  // Point and tangent at the section come from the alignments when both are
                  // present.
                  if (horizontalAlignment != null && verticalAlignment != null)
                  {
                     var pointAlongCurve = ShapeBuilder.CreatePoint(horizontalAlignment, verticalAlignment, startDistanceAlong, crossSection.DistanceAlong, 0d);

                     pointOnCurve = pointAlongCurve.Position;
                     tangentOnCurve = pointAlongCurve.Tangent;
                  }

                  if (pointOnCurve == null)
                  {
                     // If no position was obtained, the curve is sampled in plan at the section's
                     // distance measured from startDistanceAlong.
                     pointOnCurve = ((ICurve)curve).GetPointAtLength(crossSection.DistanceAlong - startDistanceAlong, DimensionKind.XY, out tangentOnCurve);
                  }

                  tangentOnCurve.Z = 0;

                  // Chainage at the start of this section's walk. Each string point rewinds
                  // chainageIncrementer to it, so all points of the section traverse the same
                  // construction segments. Branches that skip intermediate points set it straight
                  // to previousChainage plus the summed segment lengths.
                  var previousChainage = chainageIncrementer;

                  // Collected per section and copied into the carried maps only after every
                  // component is handled, so all components of this section still read the
                  // previous section's state.
                  var createdXSectionPointDictionaryCurrentSection = new Dictionary<string, StringIdSet>();

                  var intersectionPointLinkedPairMapCurrentSection = new Dictionary<CrossSectionComponentKey, Dictionary<XSectionPoint, XSectionPoint>>();

                  var intersectionPointCLVectorMapCurrentSection = new Dictionary<CrossSectionComponentKey, Dictionary<XSectionPoint, Vector2D>>();

                  // Component keys seen in this section; after the section, the boundaries of keys
                  // not seen here are closed.
                  var visitedMaterials = new HashSet<CrossSectionComponentKey>();

                  foreach (var component in crossSection.Components)
                  {
                     // Components without a road element share the empty material name.
                     var material = component.RoadElement?.Name ?? string.Empty;

                     var boundaryProcessed = boundariesCurrentMaterial.GetOrAdd(material, _ => new Dictionary<CrossSectionComponentPositionKey, List<BoundaryConstructionInfo>>());

                     var componentKey = new CrossSectionComponentKey(material, component);
                     visitedMaterials.Add(componentKey);

                     var leftAndRightSideBoundaryInfos = boundaryProcessed.GetOrAdd(componentKey, _ => new List<BoundaryConstructionInfo>());

                     // The boundary currently being extended for this component.
                     var componentBoundaryInfo = leftAndRightSideBoundaryInfos.Back();

                     // A continuity break at the previous section starts a fresh boundary for this
                     // component when the current one already holds points.
                     if (previousCrossSection != null && !componentBoundaryInfo.IsEmpty && !previousCrossSection.StringlineContinuity)
                     {
                        leftAndRightSideBoundaryInfos.Add(componentBoundaryInfo = new BoundaryConstructionInfo());
                     }

                     var componentXSectionPoints = component.Points
                         .Where(_ => includeNames == null || includeNames.Count == 0 || includeNames.Contains(_.Name))
                         .Select(_ => new XSectionPoint(_)).ToList();

                     // A component with no kept points still moves chainage to the end of the
                     // segment walk.
                     if (0 == componentXSectionPoints.Count && constructionSegments.Count > 0)
                     {
                        chainageIncrementer = previousChainage + constructionSegments.Sum(_ => _.Length);
                     }
                     else
                     {
                        // For a closed component, the last point is dropped before matching.
                        if (component.IsClosed() && componentXSectionPoints.Count > 0)
                        {
                           componentXSectionPoints.RemoveAt(componentXSectionPoints.Count - 1);
                        }

                        // Maps point name to component key for kept points of the same material in
                        // the next section; with repeated names, the first component found wins
                        // through TryAdd. It stays empty on the last section, and then no
                        // unconnected point is flagged as a break.
                        var nextMaterialPoints = new Dictionary<string, CrossSectionComponentKey>();

                        if (crossSectionIndex + 1 < crossSections.Count)
                        {
                           foreach (var nextComponent in crossSections[crossSectionIndex + 1].Components.Where(_1 => (_1.RoadElement?.Name ?? string.Empty) == material))
                           {
                              foreach (var nextPoint in nextComponent.Points.Where(_1 => includeNames == null || includeNames.Count == 0 || includeNames.Contains(_1.Name)))
                              {
                                 nextMaterialPoints.TryAdd(nextPoint.Name, new CrossSectionComponentKey(material, nextComponent));
                              }
                           }
                        }

                        // Points that will be placed in this section, keyed by the XSectionPoint
                        // itself. TryAdd keeps the first instance stored for an equal key.
                        var establishedXSectionPoints = new Dictionary<XSectionPoint, XSectionPoint>();

                        // Far ends of Continue cross-links, handed to the next section through the
                        // carried map.
                        var intersectionPointLinkedPairMap = new Dictionary<XSectionPoint, XSectionPoint>();

                        // Offsets of Interpolate points in the section's cross plane, used to
                        // rebuild the point at the next section.
                        var intersectionPointCLVectorMap = new Dictionary<XSectionPoint, Vector2D>();

                        var establishedXSectionPointNames = establishedIntersectionPointsPerComponentMaterial.GetOrAdd(material, _ => new StringIdSet());

                        // links groups link pairs by the source point name; associatedLinks groups
                        // them by the target name. The cross-link clean-up below compares the two.
                        var links = new Dictionary<string, List<Pair<XSectionPoint>>>();

                        var associatedLinks = new Dictionary<string, List<Pair<XSectionPoint>>>();

                        // Set once any Continue connection joins two points with different names.
                        var linkFound = false;

                        // Points whose flags equal exactly CL are not turned into string lines.
                        foreach (var componentXSectionPoint in componentXSectionPoints.Where(_ => _.Point.Flags != CrossSectionPointFlags.CL))
                        {
                           if (componentXSectionPoint.Point.Connections == null)
                           {
                              // A point without connections breaks when the next section has
                              // points of this material but none with this name. Example: if the
                              // next section has A and B, point C breaks and point A does not.
                              componentXSectionPoint.Break = !nextMaterialPoints.IsNullOrEmpty() && !nextMaterialPoints.ContainsKey(componentXSectionPoint.Name);

                              // A breaking point is placed only when a line with that name came
                              // from the previous section, so the point closes that line. Points
                              // that do not break also get a self-link.
                              if (!componentXSectionPoint.Break || establishedXSectionPointNames.Contains(componentXSectionPoint.Name))
                              {
                                 establishedXSectionPoints.TryAdd(componentXSectionPoint, componentXSectionPoint);
                                 if (!componentXSectionPoint.Break)
                                 {
                                    var linkPair = new Pair<XSectionPoint>(componentXSectionPoint, componentXSectionPoint);
                                    links.Add(componentXSectionPoint.Name, _ => new List<Pair<XSectionPoint>>(), linkPair);
                                    associatedLinks.Add(componentXSectionPoint.Name, _ => new List<Pair<XSectionPoint>>(), linkPair);
                                 }
                              }
                              continue;
                           }

                           // An empty connection list ends a line from the previous section with a
                           // break point; otherwise the point is dropped.
                           if (componentXSectionPoint.Point.Connections.Count == 0)
                           {
                              if (establishedXSectionPointNames.Contains(componentXSectionPoint.Name))
                              {
                                 componentXSectionPoint.Break = true;
                                 establishedXSectionPoints.TryAdd(componentXSectionPoint, componentXSectionPoint);
                              }
                              continue;
                           }

                           // Names reached by this point's connections. If the point's own name is
                           // not among them, it is treated like a point whose line ends.
                           var afterProcessed = new StringIdSet();

                           foreach (var connection in componentXSectionPoint.Point.Connections)
                           {
                              switch (connection.ConnectionKind)
                              {
                                 case CrossSectionPointConnectionKind.Continue:

                                    // Continue needs a named target; connections to unnamed
                                    // targets are ignored.
                                    if (connection.To?.Name != null)
                                    {
                                       var xsectionPoint = componentXSectionPoint;
                                       // The source's component keys are set to this component.
                                       // The target takes its source key from the next section's
                                       // point with that name, or the default value when there is
                                       // none.
                                       xsectionPoint.SourceCrossSectionComponentKey = xsectionPoint.TargetCrossSectionComponentKey = componentKey;

                                       var toPoint = new XSectionPoint(connection.To) { TargetCrossSectionComponentKey = componentKey };

                                       nextMaterialPoints.TryGetValue(toPoint.Name, out var toPointCrossSectionComponentKey);
                                       toPoint.SourceCrossSectionComponentKey = toPointCrossSectionComponentKey;

                                       if (!string.Equals(xsectionPoint.Name, toPoint.Name))
                                       {
                                          // Different names make a cross-link: both ends are
                                          // rebuilt under the name "from::to" and marked
                                          // CrossLink, so points A and B give "A::B". The target
                                          // end is carried to the next section through
                                          // intersectionPointLinkedPairMap.
                                          var linkName = xsectionPoint.Name + "::" + toPoint.Name;

                                          xsectionPoint = new XSectionPoint(linkName, xsectionPoint) { CrossLink = true };
                                          toPoint = new XSectionPoint(linkName, toPoint) { CrossLink = true };

                                          intersectionPointLinkedPairMap.TryAdd(toPoint, toPoint);

                                          linkFound = true;
                                       }
                                       establishedXSectionPoints.TryAdd(xsectionPoint, xsectionPoint);
                                       // Marks the target name as reached by this point's
                                       // connections.
                                       afterProcessed.Add(toPoint.Name);
                                       var linkPair = new Pair<XSectionPoint>(xsectionPoint, toPoint);
                                       links.Add(componentXSectionPoint.Name, _ => new List<Pair<XSectionPoint>>(), linkPair);
                                       // The same pair is listed under the source name in links
                                       // and under the target name in associatedLinks.
                                       associatedLinks.Add(connection.To.Name, _ => new List<Pair<XSectionPoint>>(), linkPair);
                                    }
                                    break;
                                 
                                 // Interpolate keeps the point and records its offset from the
                                 // curve point.
                                 case CrossSectionPointConnectionKind.Interpolate:
                                    {
                                       establishedXSectionPoints.TryAdd(componentXSectionPoint, componentXSectionPoint);
                                       afterProcessed.Add(componentXSectionPoint.Name);

                                       var vector = Point3.VectorFromPoints(pointOnCurve, componentXSectionPoint.Point).ValueNaNAware(0);

                                       // The offset is rotated about Z by the signed angle from
                                       // the plan tangent to -UnitY, which puts it in a frame tied
                                       // to the curve direction. Its X and Z are stored so that
                                       // CalculateCrossPoint can rebuild the point from the next
                                       // section's curve point and tangent.
                                       Vector3D.Rotate(ref vector, ref vectorZero, ref vectorUnitZ, Vector3D.AngleBetween(tangentOnCurve, -Vector3D.UnitY, Vector3D.UnitZ), ref vector);
                                              
                                       intersectionPointCLVectorMap.TryAdd(componentXSectionPoint, new Vector2D(vector.X, vector.Z));

                                       var linkPair = new Pair<XSectionPoint>(componentXSectionPoint, componentXSectionPoint);
                                       links.Add(componentXSectionPoint.Name, _ => new List<Pair<XSectionPoint>>(), linkPair);
                                       associatedLinks.Add(componentXSectionPoint.Name, _ => new List<Pair<XSectionPoint>>(), linkPair);
                                    }
                                    break;
                              }
                           }

                           // If no connection kept the point's own name but a line with that name
                           // exists from the previous section, the point is placed as a break to
                           // close that line.
                           if (!afterProcessed.Contains(componentXSectionPoint.Name) && establishedXSectionPointNames.Contains(componentXSectionPoint.Name))
                           {
                              componentXSectionPoint.Break = true;
                              establishedXSectionPoints.TryAdd(componentXSectionPoint, componentXSectionPoint);
                           }
                        }

                        // The cross-link clean-up runs only when this component created a
                        // cross-link.
                        if (linkFound)
                        {
                           // Names of established points that are not cross-links, read through
                           // Value in the second pass.
                           var associatedMaterialNames = new FastLazy<StringIdSet>(() =>
                           {
                              var result = new StringIdSet();

                              foreach (var establishedXSectionPoint in establishedXSectionPoints.Keys.Where(_ => !_.CrossLink))
                              {
                                 result.Add(establishedXSectionPoint.Name);
                              }

                              return result;
                           });

                           // First pass, by source name: it looks for a name holding exactly two
                           // links whose first link is a cross-link. If that name is absent from
                           // the next section, the cross-link is undone. Both ends take the source
                           // name, the source end continues and the target end breaks, and the
                           // pair is removed from the target's associated list so the second pass
                           // does not see it.
                           foreach (var xsectionPointLink in links.Where(_ => _.Value.Count == 2 && _.Value[0].First.CrossLink && _.Value[0].Second.CrossLink))
                           {
                              var fromTo = xsectionPointLink.Value[0];

                              if ((fromTo.First.CrossLink && fromTo.Second.CrossLink) && !nextMaterialPoints.ContainsKey(xsectionPointLink.Key))
                              {
                                 if (associatedLinks.TryGetValue(fromTo.Second.OriginalName, out var associatedLinkPairs))
                                 {
                                    associatedLinkPairs.RemoveWhere(_ => ReferenceEquals(_, fromTo));
                                 }
                                 // Each end is removed from its dictionary before its Name changes
                                 // and is added back afterwards, so no stored key is changed in
                                 // place.
                                 establishedXSectionPoints.Remove(fromTo.First);
                                 fromTo.First.Name = xsectionPointLink.Key;
                                 establishedXSectionPoints.GetOrAdd(fromTo.First, _ => fromTo.First).Break = false;
                                 
                                 intersectionPointLinkedPairMap.Remove(fromTo.Second);
                                 fromTo.Second.Name = xsectionPointLink.Key;
                                 intersectionPointLinkedPairMap.GetOrAdd(fromTo.Second, _ => fromTo.Second).Break = true;
                              }
                           }

                           // Second pass, by target name: it applies when that name has at most
                           // one link of its own as a source and no plain established point
                           // carries it. Both ends then take the target name and neither breaks.
                           foreach(var xsectionPointLink in associatedLinks.Where(_ => _.Value.Count == 2 && _.Value[0].First.CrossLink && _.Value[0].Second.CrossLink))
                           {
                              var fromTo = xsectionPointLink.Value[0];

                              if (fromTo.First.CrossLink && fromTo.Second.CrossLink
                                 && ((!links.ContainsKey(xsectionPointLink.Key) || links[xsectionPointLink.Key].Count <= 1)
                                 && !associatedMaterialNames.Value.Contains(xsectionPointLink.Key)))
                              {
                                 establishedXSectionPoints.Remove(fromTo.First);
                                 fromTo.First.Name = xsectionPointLink.Key;
                                 var from = establishedXSectionPoints.GetOrAdd(fromTo.First, _ => fromTo.First);
                                 from.Break = false;

                                 intersectionPointLinkedPairMap.Remove(fromTo.Second);
                                 fromTo.Second.Name = xsectionPointLink.Key;
                                 var to = intersectionPointLinkedPairMap.GetOrAdd(fromTo.Second, _ => fromTo.Second);
                                 to.Break = false;

                                 // Both ends get the target's source component key, so the string
                                 // line is filed under the next section's component that holds the
                                 // target name.
                                 from.TargetCrossSectionComponentKey = to.SourceCrossSectionComponentKey;
                                 to.TargetCrossSectionComponentKey = to.SourceCrossSectionComponentKey;
                              }
                           }
                        }

                        //Handle the intersection point from the previous section
                        if (previousSectionXPointLinkedPairMap.TryGetValue(componentKey, out var xsectionPointPairMap))
                        {
                           // Cross-link ends carried from the previous section for this component
                           // are placed now, then the carried map is cleared so they are not added
                           // again.
                           foreach (var xsectionPoint in xsectionPointPairMap.Values)
                           {
                              establishedXSectionPoints.TryAdd(xsectionPoint, xsectionPoint);
                           }
                           xsectionPointPairMap.Clear();
                        }

                        //Update the intersection from the previous section
                        if (previousSectionXPointCLIntersectionVectorMap.TryGetValue(componentKey, out var xsectionPointVectorMap))
                        {
                           // Interpolate points from the previous section are rebuilt from their
                           // stored plane offset, using this section's curve point and tangent.
                           foreach (var pair in xsectionPointVectorMap)
                           {
                              var newXPoint = new XSectionPoint(pair.Key, InfrastructureBuilder.CalculateCrossPoint(pointOnCurve, tangentOnCurve, pair.Value));

                              establishedXSectionPoints.TryAdd(newXPoint, newXPoint);
                           }
                           xsectionPointVectorMap.Clear();
                        }

                        // The list is rebuilt from the established points, and their names become
                        // this material's names for the next section.
                        componentXSectionPoints.Clear();

                        var establishedXSectionPointNamesCurrentSection = createdXSectionPointDictionaryCurrentSection.GetOrAdd(material, _ => new StringIdSet());
                        foreach (var upadtedXSectionPoint in establishedXSectionPoints.Values)
                        {
                           componentXSectionPoints.Add(upadtedXSectionPoint);
                           establishedXSectionPointNamesCurrentSection.Add(upadtedXSectionPoint.Name);
                        }

                        foreach (var upadtedIntersectionPoint in intersectionPointLinkedPairMap)
                        {
                           // Cross-link ends are filed under their source component key for the
                           // next section, falling back to this component when that key is null.
                           var materialXSectionPointMap = intersectionPointLinkedPairMapCurrentSection.GetOrAdd(upadtedIntersectionPoint.Key.SourceCrossSectionComponentKey ?? componentKey, _ => new Dictionary<XSectionPoint, XSectionPoint>());
                           materialXSectionPointMap.Add(upadtedIntersectionPoint.Key, upadtedIntersectionPoint.Value);
                           //For the potential CL intersection
                           nextMaterialPoints.TryAdd(upadtedIntersectionPoint.Key.Name, upadtedIntersectionPoint.Key.SourceCrossSectionComponentKey ?? componentKey);   
                        }

                        foreach (var updatedIntersectionPointCLItem in intersectionPointCLVectorMap)
                        {
                           var materialXSectionPointMap = intersectionPointCLVectorMapCurrentSection.GetOrAdd(componentKey, _ => new Dictionary<XSectionPoint, Vector2D>());

                           materialXSectionPointMap.TryAdd(updatedIntersectionPointCLItem.Key, updatedIntersectionPointCLItem.Value);
                        }

                        // Orders the points across the curve by offset.X*t.Y − offset.Y*t.X. With
                        // tangent (1,0), a point at (0,5) gives −5 and a point at (0,−5) gives 5,
                        // so points left of the curve come first.
                        componentXSectionPoints = componentXSectionPoints.OrderBy(_ =>
                        {
                           var offset = Point3.VectorFromPoints(pointOnCurve, _.Point).ValueNaNAware(0);
                           return offset.X * tangentOnCurve.Y - offset.Y * tangentOnCurve.X;
                        }).ToList();
                        if (0 != componentXSectionPoints.Count)
                        {
                           var fixedComponentPointInfos = new List<PointInfo>();

                           var isBoundaryUnlinked = false;
                           var layerCompleteLeft = true;
                           var layerCompleteRight = true;

                           // Boundary bookkeeping below is done only for components with at least
                           // two points.
                           var isLayered = componentXSectionPoints.Count > 1;

                           // Left boundary index: the first point that carries all CLMaximumWidth
                           // flag bits. If there is none, the first point is used, and the
                           // boundary is marked unlinked when that point is not linked.
                           var maximumXSectionPointFlagIndex = componentXSectionPoints.FindIndex(_ => (_.Point.Flags & CrossSectionPointFlags.CLMaximumWidth)
                                 == CrossSectionPointFlags.CLMaximumWidth);

                           if (maximumXSectionPointFlagIndex < 0)
                           {
                              maximumXSectionPointFlagIndex = 0;
                              isBoundaryUnlinked = !componentXSectionPoints[maximumXSectionPointFlagIndex].IsLinked;
                           }

                           // Right boundary index: the last flagged point if it lies after the
                           // left index; otherwise the last point, again marking the boundary
                           // unlinked if that point is not linked. Example: five points with only
                           // index 2 flagged give left 2 and right 4.
                           var minimumXSectionPointFlagIndex = componentXSectionPoints.FindLastIndex(_ => (_.Point.Flags & CrossSectionPointFlags.CLMaximumWidth)
                                == CrossSectionPointFlags.CLMaximumWidth);

                           if (minimumXSectionPointFlagIndex <= maximumXSectionPointFlagIndex)
                           {
                              minimumXSectionPointFlagIndex = componentXSectionPoints.Count - 1;
                              isBoundaryUnlinked = isBoundaryUnlinked || !componentXSectionPoints[minimumXSectionPointFlagIndex].IsLinked;
                           }

                           for (var pointIndex = 0; pointIndex < componentXSectionPoints.Count; pointIndex++)
                           {
                              var componentXSectionPoint = componentXSectionPoints[pointIndex];

                              Point3 keyPointOnCurve = null;
                              Point3 stringLinePoint;
                              PointInfo pointInfo;

                              Vector3D tangentOnCrossSectionPlane;

                              // Also refreshes sidePointConstructionProperties for this point.
                              var isSideSlope = component.IsSideSlopeCrossSectionPoint(componentXSectionPoint.Point, out sidePointConstructionProperties);

                              // Point infos get a BoundarySideSlope list while the left side is
                              // still open, and for the last point.
                              var toAddPointInfo = layerCompleteLeft || pointIndex == componentXSectionPoints.Count - 1;

                              StringLineConstructionInfo stringLine;

                              // Side-slope key point: offset from the curve point along the left
                              // plan normal (−t.Y, t.X) by Position.X. Its height is Position.Y
                              // added to the curve Z plus the template's VerticalOrigin, or
                              // Position.Y alone when VerticalOrigin is NaN. Example: tangent
                              // (1,0), Position (3,−2), curve Z 10 and origin 1 give a point 3
                              // units to the left at Z 9.
                              if (isSideSlope)
                              {
                                 var crossXYVector = new Vector3D(-tangentOnCurve.Y, tangentOnCurve.X, 0);
                                 crossXYVector.Normalize();
                                 var sideSlopeOffset = crossXYVector * sidePointConstructionProperties.Position.X;
                                 sideSlopeOffset.Z = sidePointConstructionProperties.Position.Y;

                                 keyPointOnCurve = new Point3(pointOnCurve.GetX() + sideSlopeOffset.X,
                                     pointOnCurve.GetY() + sideSlopeOffset.Y,
                                     double.IsNaN(component.Template.VerticalOrigin) ? sideSlopeOffset.Z :
                                     (pointOnCurve.GetZ() + component.Template.VerticalOrigin + sideSlopeOffset.Z));

                                 tangentOnCrossSectionPlane =
                                     Point3.VectorFromPoints(pointOnCurve, keyPointOnCurve).ValueNaNAware(0);
                              }
                              else
                              {
                                 // Offset from the curve point to the section point; this is the
                                 // cross vector interpolated between sections.
                                 tangentOnCrossSectionPlane =
                                     Point3.VectorFromPoints(pointOnCurve, componentXSectionPoint.Point).ValueNaNAware(0);
                              }

                              // One construction info per point and target component key, created
                              // on first use with this point's name and extended by later sections
                              // that produce the same key.
                              stringLine = stringLineConstructionInfos.GetOrAdd(new StringLineConstructionInfoKey(componentXSectionPoint.Point, componentXSectionPoint.TargetCrossSectionComponentKey ?? componentKey), _ => new StringLineConstructionInfo(componentXSectionPoint.Name, material, targetSurface));

                              // A new segment starts when the line ended with a break, missed the
                              // previous section, or the previous section breaks continuity. In
                              // that case no intermediate points are built and chainage jumps to
                              // the end of the segments.
                              if (previousCrossSection != null
                                 && (stringLine.Break || (!double.IsNaN(stringLine.LastDistanceAlong) && stringLine.LastDistanceAlong < previousCrossSection.DistanceAlong) || !previousCrossSection.StringlineContinuity))
                              {
                                 stringLine.StartNewSegment();
                                 chainageIncrementer = previousChainage + constructionSegments.Sum(_ => _.Length);
                              }
                              else
                              {
                                 // Intermediate points need a cross vector left by the previous
                                 // section and at least one construction segment.
                                 var currentPositionOfChainage = stringLine.CrossVector;
                                 if (currentPositionOfChainage != null && constructionSegments.Count > 0)
                                 {
                                    fixedComponentPointInfos.Clear();

                                    // Rewound so this point walks the same segments as the other
                                    // points of the section.
                                    chainageIncrementer = previousChainage;
                                    var currentCrossVector = (Vector3D)currentPositionOfChainage;
                                    var currentToetoCrossVector = tangentOnCrossSectionPlane;
                                    var previousDirection = stringLine.Direction.Value;
                                    // The current cross vector is rotated into the previous
                                    // section's direction so both vectors are compared in one
                                    // frame. Their difference divided by the section spacing is
                                    // the change per unit of chainage.
                                    var angleToPreviousDirection = Vector3D.AngleBetween(tangentOnCurve, previousDirection, Vector3D.UnitZ);
                                    Vector3D.Rotate(ref currentToetoCrossVector, ref vectorZero, ref vectorUnitZ, angleToPreviousDirection, ref currentToetoCrossVector);
                                    var currentCrossVector2D = (currentToetoCrossVector - currentCrossVector) / stationingLengthOfCurrentSection;
                                    // crossXYVector runs from this curve point to the previous
                                    // one, and fromPoint3ToPoint runs from this section point to
                                    // the previous one.
                                    var crossXYVector = Point3.VectorFromPoints(pointOnCurve, stringLine.PointOnCurve);
                                    var fromPoint3ToPoint = Point3.VectorFromPoints(componentXSectionPoint.Point, (IPoint3)stringLine.CrossSectionPoint);

                                    const double MaximumNoDirectionChangeCurveAngle = System.Math.PI / 4;

                                    var zeroVector = Vector3D.Zero;

                                    // Intermediate points are built when the curve turns by more
                                    // than 45 degrees, when the cross vector does not change, when
                                    // the curve points coincide, or when both steps lie on the
                                    // same side of the previous direction (equal angle signs).
                                    // Otherwise chainage jumps to the end of the segments and only
                                    // the section point is added.
                                    if (System.Math.Abs(angleToPreviousDirection) > MaximumNoDirectionChangeCurveAngle
                                         || zeroVector.AlmostEqual(ref currentCrossVector2D, 0.001)
                                         || zeroVector.AlmostEqual(ref crossXYVector, 0.001)
                                         || System.Math.Sign(Vector3D.AngleBetween(crossXYVector, previousDirection, Vector3D.UnitZ)) == System.Math.Sign(Vector3D.AngleBetween(fromPoint3ToPoint, previousDirection, Vector3D.UnitZ)))
                                    {
                                       var cutSlope = 0.0;
                                       var interpolateCutSlope = false;
                                       var cutSlopeAngleRate = 0.0;
                                       var fillSlope = 0.0;
                                       var interpolateFillSlope = false;
                                       var fillSlopeAngleRate = 0.0;

                                       // For side slopes with slope values on both sections, cut
                                       // and fill slopes are blended by angle. The rate is
                                       // (atan(previous) − atan(current)) / section length, and
                                       // each point gets tan(atan(current) + rate × remaining
                                       // length). Example: previous 1, current 0, length 20;
                                       // halfway this gives tan(π/8) ≈ 0.414. A NaN slope on
                                       // either section keeps the current value.
                                       if (isSideSlope)
                                       {
                                          var previousConstructionPoint = stringLine.Last?.CrossSectionConstructionPoint;
                                          if (previousConstructionPoint != null)
                                          {
                                             var sectionLength = crossSection.DistanceAlong - previousCrossSection.DistanceAlong;

                                             cutSlope = sidePointConstructionProperties.CutSlope;
                                             if (!double.IsNaN(cutSlope) && !double.IsNaN(previousConstructionPoint.CutSlope))
                                             {
                                                cutSlopeAngleRate = (System.Math.Atan(previousConstructionPoint.CutSlope) - System.Math.Atan(cutSlope)) / sectionLength;
                                                // With a rate of almost zero, the slope is left as
                                                // given and is not turned into an angle.
                                                interpolateCutSlope = !MathPrecision.AlmostZero(cutSlopeAngleRate);
                                                if (interpolateCutSlope)
                                                   cutSlope = System.Math.Atan(cutSlope);
                                             }

                                             fillSlope = sidePointConstructionProperties.FillSlope;
                                             if (!double.IsNaN(fillSlope) && !double.IsNaN(previousConstructionPoint.FillSlope))
                                             {
                                                fillSlopeAngleRate = (System.Math.Atan(previousConstructionPoint.FillSlope) - System.Math.Atan(fillSlope)) / sectionLength;
                                                interpolateFillSlope = !MathPrecision.AlmostZero(fillSlopeAngleRate);
                                                if (interpolateFillSlope)
                                                   fillSlope = System.Math.Atan(fillSlope);
                                             }
                                          }
                                       }

                                       // Each segment end between the sections gets a point.
                                       // Chainage advances by the segment length, ends before the
                                       // previous section are skipped, and the walk stops at the
                                       // current section's distance, whose own point is added
                                       // after the loop.
                                       foreach (var constructionSegment in constructionSegments)
                                       {
                                          chainageIncrementer += constructionSegment.Length;
                                          if (chainageIncrementer < previousCrossSection.DistanceAlong)
                                             continue;

                                          if (chainageIncrementer >= crossSection.DistanceAlong)
                                             break;

                                          // The cross vector changes linearly with chainage.
                                          // Example: previous (0,5,0), rotated current (0,7,0),
                                          // spacing 20; 10 units past the previous section this
                                          // gives (0,6,0). The vector is then turned from the
                                          // previous direction to the segment's direction and
                                          // added to the segment anchor.
                                          currentToetoCrossVector = currentCrossVector + currentCrossVector2D * (chainageIncrementer - previousCrossSection.DistanceAlong);
                                          Vector3D.Rotate(ref currentToetoCrossVector, ref vectorZero, ref vectorUnitZ, Vector3D.AngleBetween(previousDirection, constructionSegment.Direction, Vector3D.UnitZ), ref currentToetoCrossVector);

                                          stringLinePoint = new Point3(constructionSegment.Anchor + currentToetoCrossVector);

                                          var newConstructionProperties = sidePointConstructionProperties;

                                          if (isSideSlope && (interpolateCutSlope || interpolateFillSlope))
                                          {
                                             var remainingLength = crossSection.DistanceAlong - chainageIncrementer;
                                             // Cloned so the shared construction point keeps the
                                             // section's own slopes.
                                             newConstructionProperties = sidePointConstructionProperties.Clone();
                                             if (interpolateCutSlope)
                                                newConstructionProperties.CutSlope = System.Math.Tan(cutSlope + cutSlopeAngleRate * remainingLength);
                                             if (interpolateFillSlope)
                                                newConstructionProperties.FillSlope = System.Math.Tan(fillSlope + fillSlopeAngleRate * remainingLength);
                                          }

                                          // Add can return null; only non-null infos are collected
                                          // for the boundary.
                                          pointInfo = stringLine.Add(componentXSectionPoint.Name, stringLinePoint, ref currentToetoCrossVector, newConstructionProperties);

                                          if (pointInfo != null)
                                          {
                                             if (toAddPointInfo)
                                             {
                                                pointInfo.BoundarySideSlope = new List<IPoint3>();
                                             }

                                             fixedComponentPointInfos.Add(pointInfo);
                                          }
                                       }
                                    }
                                    else
                                    {
                                       chainageIncrementer = previousChainage + constructionSegments.Sum(_ => _.Length);
                                    }
                                 }
                                 else
                                 {
                                    chainageIncrementer = previousChainage + constructionSegments.Sum(_ => _.Length);
                                 }
                              }

                              // The section's own point, or the side-slope key point, ends this
                              // section's stretch of the line.
                              stringLinePoint = (!isSideSlope ? new Point3(componentXSectionPoint.Point) : keyPointOnCurve);

                              pointInfo = stringLine.Add(componentXSectionPoint.Name, stringLinePoint, ref tangentOnCrossSectionPlane, sidePointConstructionProperties);


                              // The section point joins the collected infos only when intermediate
                              // infos were collected before it.
                              if (pointInfo != null && fixedComponentPointInfos.Count > 0)
                              {
                                 if (toAddPointInfo)
                                 {
                                    pointInfo.BoundarySideSlope = new List<IPoint3>();
                                 }

                                 fixedComponentPointInfos.Add(pointInfo);
                              }

                              // For layered components, the collected run is spliced into this
                              // component's boundary at most once per side per section.
                              if (isLayered)
                              {
                                 if (fixedComponentPointInfos.Count > 0)
                                 {

                                    if (layerCompleteLeft)
                                    {
                                       // Up to the left index, the run is appended when the
                                       // boundary's last name equals the run's first name. Past
                                       // that index, the run is inserted before the last entry
                                       // when one of the last two names matches and those two
                                       // names differ.
                                       if (pointIndex <= maximumXSectionPointFlagIndex)
                                       {
                                          var leftBoundaryListCount = componentBoundaryInfo.Left.Count;

                                          if (leftBoundaryListCount > 0 && string.Equals(componentBoundaryInfo.Left[leftBoundaryListCount - 1].Name, fixedComponentPointInfos[0].Name))
                                          {
                                             componentBoundaryInfo.Left.InsertRange(componentBoundaryInfo.Left.Count,
                                                fixedComponentPointInfos);

                                             layerCompleteLeft = false;
                                          }
                                       }
                                       else
                                       {
                                          var leftBoundaryListCount = componentBoundaryInfo.Left.Count;

                                          if (leftBoundaryListCount > 1)
                                          {
                                             var pointInfoName0 = fixedComponentPointInfos[0].Name;
                                             if (string.Equals(componentBoundaryInfo.Left[leftBoundaryListCount - 2].Name, pointInfoName0)
                                                || string.Equals(componentBoundaryInfo.Left[leftBoundaryListCount - 1].Name, pointInfoName0))
                                             {
                                                if (!string.Equals(componentBoundaryInfo.Left[leftBoundaryListCount - 2].Name,
                                                   componentBoundaryInfo.Left[leftBoundaryListCount - 1].Name))
                                                {
                                                   componentBoundaryInfo.Left.InsertRange(componentBoundaryInfo.Left.Count - 1,
                                                      fixedComponentPointInfos);

                                                   layerCompleteLeft = false;
                                                }
                                             }
                                          }
                                       }
                                    }

                                    // The right side follows the same rule against
                                    // minimumXSectionPointFlagIndex.
                                    if (layerCompleteRight)
                                    {
                                       if (pointIndex <= minimumXSectionPointFlagIndex)
                                       {
                                          var rightBoundaryListCount = componentBoundaryInfo.Right.Count;

                                          if (rightBoundaryListCount > 0 && string.Equals(componentBoundaryInfo.Right[rightBoundaryListCount - 1].Name, fixedComponentPointInfos[0].Name))
                                          {
                                             componentBoundaryInfo.Right.InsertRange(componentBoundaryInfo.Right.Count,
                                                fixedComponentPointInfos);

                                             layerCompleteRight = false;
                                          }

                                       }
                                       else
                                       {
                                          var rightBoundaryListCount = componentBoundaryInfo.Right.Count;
                                          if (rightBoundaryListCount > 1)
                                          {
                                             var pointInfoName0 = fixedComponentPointInfos[0].Name;

                                             if (string.Equals(componentBoundaryInfo.Right[rightBoundaryListCount - 2].Name, pointInfoName0)
                                                || string.Equals(componentBoundaryInfo.Right[rightBoundaryListCount - 1].Name, pointInfoName0))
                                             {
                                                if (!string.Equals(componentBoundaryInfo.Right[rightBoundaryListCount - 2].Name, componentBoundaryInfo.Right[rightBoundaryListCount - 1].Name))
                                                {
                                                   componentBoundaryInfo.Right.InsertRange(componentBoundaryInfo.Right.Count - 1,
                                                      fixedComponentPointInfos);

                                                   layerCompleteRight = false;
                                                }
                                             }
                                          }
                                       }
                                    }
                                 }

                                 // The points at the chosen left and right indices are recorded
                                 // through AddLeft and AddRight.
                                 if (pointIndex == maximumXSectionPointFlagIndex)
                                 {
                                    componentBoundaryInfo.AddLeft(componentXSectionPoints, componentXSectionPoint.Point, pointInfo);
                                 }

                                 if (pointIndex == minimumXSectionPointFlagIndex)
                                 {
                                    componentBoundaryInfo.AddRight(componentXSectionPoints, componentXSectionPoint.Point, pointInfo);
                                 }
                              }

                              // State read by the next section: cross vector, direction, section
                              // point, curve point, distance and break flag.
                              stringLine.CrossVector = tangentOnCrossSectionPlane;
                              stringLine.Direction = tangentOnCurve;
                              stringLine.CrossSectionPoint = componentXSectionPoint.Point;
                              stringLine.PointOnCurve = pointOnCurve;
                              stringLine.LastDistanceAlong = crossSection.DistanceAlong;
                              stringLine.Break = componentXSectionPoint.Break;
                           }

                           // An unlinked outer point closes the boundary, and a new, empty one is
                           // started for later sections.
                           if (isBoundaryUnlinked && !componentBoundaryInfo.IsEmpty)
                           {
                              leftAndRightSideBoundaryInfos.Add(new BoundaryConstructionInfo());
                           }
                        }
                     }
                  }

                  // Publishes this section's state for the next section; entries for keys not
                  // touched here are kept.
                  foreach (var item in createdXSectionPointDictionaryCurrentSection)
                  {
                     establishedIntersectionPointsPerComponentMaterial[item.Key] = item.Value;
                  }

                  foreach (var item in intersectionPointLinkedPairMapCurrentSection)
                  {
                     previousSectionXPointLinkedPairMap[item.Key] = item.Value;
                  }

                  foreach (var item in intersectionPointCLVectorMapCurrentSection)
                  {
                     previousSectionXPointCLIntersectionVectorMap[item.Key] = item.Value;
                  }

                  // A component that is absent from this section gets a new empty boundary if its
                  // last one holds points, so its boundary is not bridged across the gap.
                  foreach (var boundaryProcessedPair in boundariesCurrentMaterial)
                  {
                     foreach (var boundaryPair in boundaryProcessedPair.Value)
                     {
                        if (!visitedMaterials.Contains(new CrossSectionComponentKey(boundaryProcessedPair.Key, boundaryPair.Key)) && !boundaryPair.Value.Back().IsEmpty)
                        {
                           boundaryPair.Value.Add(new BoundaryConstructionInfo());
                        }
                     }
                  }

                  // Only processed sections become the previous section.
                  previousCrossSection = crossSection;
               }

               crossSectionIndex++;
            }

            // Only lines whose road node is a surface member or a channel are emitted; a null road
            // node excludes the line. The result key is the construction key's text plus "::" plus
            // the line name, and entries with the same text share one result whose polyline
            // receives their shapes.
            foreach (var stringLineConstructionInfo in stringLineConstructionInfos
                .Where(_ => _.Value.ComponentRoadNode?.IsSurfaceMember == true || _.Value.ComponentRoadNode?.IsChannel == true))
            {
               // Lines that yield no shape are skipped.
               var shape = stringLineConstructionInfo.Value.GetShape();
               if (shape != null)
               {
                  var stringLineResult = stringLines.GetOrAdd(stringLineConstructionInfo.Key + "::" + stringLineConstructionInfo.Value.Name, _ => new StringLineResult());

                  ((Polyline)stringLineResult.StringLine.Alignment3D.Shape).Add(shape);

                  // Lines built from side-slope points are flagged as derived by side slope.
                  if (stringLineConstructionInfo.Value.IsSideSlope)
                  {
                     stringLineResult.StringLine.AlignmentFlags |= AlignmentFlags.DerivedBySideSlope;
                  }
               }
            }

            // Each boundary info with HasBoundary is converted and appended to its material's list
            // in materialBoundaries.
            foreach (var stringLineInfoListMaterialPair in boundariesCurrentMaterial.Where(_ => _.Key != null))
            {
               materialBoundaries.GetOrAdd(stringLineInfoListMaterialPair.Key, _ => new List<Boundary>())
                  .AddRange(stringLineInfoListMaterialPair.Value.Values
                     .SelectMany(_ => _)
                     .Where(_ => _.HasBoundary)
                     .Select(_ => DelegateCache.Instance.ToBoundary(_)));
            }
            // Reached after the walk ends, including through the early breaks inside the loop.
            enumeratorLineSegments.Dispose();
         }
   }
}
