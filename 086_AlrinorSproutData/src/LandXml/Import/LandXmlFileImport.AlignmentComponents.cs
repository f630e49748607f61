using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility.Collections;

using NLog;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    /// <summary>Provides methods for importing LandXml files.</summary>
    internal partial class LandXmlFileImport : LandXmlFile
    {
        #region Methods
        /// <summary>
        /// Adds the specified infrastructure components to the specified <see cref="IFacilityPart"/>, creating (or
        /// searching) all required elements for a complete infrastructure facility part.
        /// </summary>
        /// <param name="infrastructure">The infrastructure to which the specified infrastructure components will be added.</param>
        /// <param name="alignments">The horizontal alignments.</param>
        /// <param name="alignmentGroups">The alignment groups.</param>
        /// <param name="centerlines">The centerlines.</param>
        /// <param name="crossSections">The cross-sections.</param>
        /// <param name="crossSectionGroups">The cross-section groups.</param>
        /// <param name="stringLines">The string lines.</param>
        /// <param name="stringLinesGroups">The string line groups.</param>
        /// <param name="roadElements">The road elements.</param>
        /// <param name="roadElementGroups">The road element groups.</param>
        protected void AddInfrastructureComponents
        (
            IFacilityPart infrastructure,
            List<IAlignment> alignments,
            List<IAlignmentGroup> alignmentGroups,
            List<IAlignment> centerlines,
            List<ICrossSection> crossSections,
            List<ICrossSectionGroup> crossSectionGroups,
            List<IAlignment> stringLines,
            List<IAlignmentGroup> stringLinesGroups,
            List<IRoadElement> roadElements,
            List<IRoadElementGroup> roadElementGroups
        )
        {
            if(alignments != null)
            {
                foreach(IAlignment curAlignment in alignments)
                {
                    // TryAdd keeps the first link of an alignment, so an alignment already linked
                    // to another facility part keeps that link.
                    AlignmentToFacilityPart.TryAdd(curAlignment, infrastructure);
                }
            }
            if(stringLines != null)
            {
                foreach(IAlignment curStringLine in stringLines)
                {
                    StringLineToFacilityPart.TryAdd(curStringLine, infrastructure);
                }
            }
            // Only roads receive the components themselves. Other facility parts get only the
            // lookup links above.
            if(infrastructure is Road road)
            {
                AddRoadComponents(road, alignments, alignmentGroups, centerlines, crossSections, crossSectionGroups, stringLines, stringLinesGroups, roadElements, roadElementGroups);
            }
        }

        protected void AddInfrastructureComponents
        (
            DataContext context,
            List<IAlignment> stringLines,
            string name,
            string description
        )
        {
            List<IAlignment> alignments = new List<IAlignment>();

            List<IRoadElement> roadElements = new List<IRoadElement>();
            FacilityPart facilityPart = null;

            // A facility part is searched by name only when a name is given. An empty name always
            // creates a new part.
            if(!string.IsNullOrEmpty(name))
            {
                facilityPart = FacilityParts.FirstOrDefault(c => c.Name == name);
            }
            if(facilityPart == null)
            {
                facilityPart = CreateFacilityPart(context, name, description);
                FacilityParts.AddChecked(facilityPart);
            }

            if(facilityPart is Road road)
            {
                IRoadElement roadElement = null;
                // An existing road element is reused only when it is the only one. With zero or
                // several, a new element is created.
                if(road.RoadElements.Count == 1)
                {
                    roadElement = road.RoadElements[0];
                }
                if(roadElement == null)
                {
                    // If there is no name, a predefined name is used.
#if OTHER_DOMAIN_VERSION
                    roadElement = new RoadElement() { Name = string.IsNullOrEmpty(name) ? GetPredefinedRoadElementName() : name };
#endif
                    roadElements.Add(roadElement);
                }
                foreach(IRoadElementComponent component in roadElement.Components)
                {
                    // Components that are plain alignments (no flags) are marked as header before
                    // the string lines are appended, so the string-line components added below
                    // never get this flag.
                    if(component.Feature is IAlignment feature && feature.AlignmentFlags == AlignmentFlags.None)
                    {
                        component.RoadElementComponentFlags |= RoadElementComponentFlags.Header;
                    }
                }
                // stringLines must not be null here, although the overload that follows accepts
                // null.
#if OTHER_DOMAIN_VERSION
                roadElement.Components.AddRange(stringLines.Select(c => new RoadElementComponent(c)));
#endif
            }

            // The alignments list is always empty here, so only the string lines and any newly
            // created road element are linked.
            AddInfrastructureComponents(facilityPart, alignments, null, null, null, null, stringLines, null, roadElements, null);
        }

        /// <summary>
        /// Adds the specified infrastructure components to the specified <see cref="Road"/>, creating (or searching) all
        /// required elements for a complete road facility part.
        /// </summary>
        /// <param name="road">The road to which the specified infrastructure components will be added.</param>
        /// <param name="alignments">The alignments.</param>
        /// <param name="alignmentGroups">The alignment groups.</param>
        /// <param name="centerlines">The center lines.</param>
        /// <param name="crossSections">The cross-sections.</param>
        /// <param name="crossSectionGroups">The cross-section groups.</param>
        /// <param name="stringLines">The string lines.</param>
        /// <param name="stringLinesGroups">The string line groups.</param>
        /// <param name="roadElements">The road elements.</param>
        /// <param name="roadElementGroups">The road element groups.</param>
        protected void AddRoadComponents
        (
            Road road,
            List<IAlignment> alignments,
            List<IAlignmentGroup> alignmentGroups,
            List<IAlignment> centerlines,
            IList<ICrossSection> crossSections,
            List<ICrossSectionGroup> crossSectionGroups,
            List<IAlignment> stringLines,
            List<IAlignmentGroup> stringLinesGroups,
            List<IRoadElement> roadElements,
            List<IRoadElementGroup> roadElementGroups
        )
        {
            if(alignments != null && alignments.Count > 0)
            {
                road.Alignments.AddRange(alignments);
            }

            // A centerline is set only when there is exactly one. With none or several, the
            // existing centerline is kept.
            if(centerlines != null && centerlines.Count == 1)
                road.Centerline = centerlines.FirstOrDefault();

            // The order of cross sections is assumable different in the xml file, so it should be ensure
            // that the cross sections are assigned in order by their station.
            if(crossSections != null && crossSections.Count > 0)
            {
                // The cross-sections are appended after any the road already has. Only the new
                // batch is sorted by station.
#if OTHER_DOMAIN_VERSION
                road.CrossSections.AddRange(crossSections.OrderBy(c => c.Station));
#endif
            }

            if(stringLines != null && stringLines.Count > 0)
            {
                road.StringLines.AddRange(stringLines);
            }

            IdentitySet<IRoadElement> roadElementSet;

            if(roadElements != null && roadElements.Count > 0)
            {
                roadElementSet = new IdentitySet<IRoadElement>(roadElements);
                // Elements the road already holds, compared by identity, are removed so that they
                // are not added twice.
                roadElementSet.RemoveRange(road.RoadElements);
                road.RoadElements.AddRange(roadElementSet);
            }

            // Every road element that any cross-section component refers to must also be in the
            // road's list. The ones still missing are added after the explicit ones.
            roadElementSet =
                new IdentitySet<IRoadElement>(
                    road.CrossSections.SelectMany(cs => cs.Components).Select(csc => csc.RoadElement));
            roadElementSet.RemoveRange(road.RoadElements);
            if(roadElementSet.Count > 0)
            {
                road.RoadElements.AddRange(roadElementSet);
            }
        }

        /// <summary>
        /// Adds the specified vertical arc segment in the vertical alignment at the specified <c>station</c>. It also
        /// adds the tangent after the specified vertical arc segment at the following horizontal element (which is
        /// retrieved with the given <c>nextProfAlignItem</c>).
        /// </summary>
        /// <param name="horizontalLength">The horizontal length of the arc segment.</param>
        /// <param name="radius">The radius.</param>
        /// <param name="station">The station of the vertical arc.</param>
        /// <param name="elevation">The elevation of the vertical arc.</param>
        /// <param name="nextProfAlignItem">The next horizontal element to retrieve the end point of the arc.</param>
        /// <param name="verticalCurveSegments">
        /// The collection of vertical curve segments in which the vertical element shall be added.
        /// </param>
        /// <param name="previousStation">
        /// The station of the last alignment segment (needed for computation of the start point)
        /// </param>
        /// <param name="previousElevation">
        /// The elevation of the last alignment segment (needed for computation of the start point)
        /// </param>
        protected void AddVerticalArcSegment
        (
            double horizontalLength,
            double radius,
            double station,
            double elevation,
            object nextProfAlignItem,
            ICollection<IVerticalCurveSegment> verticalCurveSegments,
            ref double previousStation,
            ref double previousElevation
        )
        {
            // compute the start point
            GetPointOfVerticalCurveComponents(horizontalLength, station, elevation, previousStation,
                                              previousElevation, out double startStation, out double startElevation,
                                              out double startGradient);

            // compute the end point
            if
            (
                nextProfAlignItem == null
                || !GetPointOfVerticalTangencyComponents
                (
                    nextProfAlignItem, horizontalLength, station, elevation,
                    out double endStation, out double endElevation, out double endGradient
                )
            )
                return;

            // The arc's deflection angle is the angle between the two grade lines, from tan(omega)
            // = |(g1 - g2) / (1 + g1*g2)|. Example: grades 0.02 and -0.03 give |0.05 / 0.9994|, so
            // omega is about 0.05 rad.
            double omega = System.Math.Atan(System.Math.Abs((startGradient - endGradient) / (1 + (startGradient * endGradient))));
            // The tangent length from the intersection point to each tangency point is
            // R*tan(omega/2). Example: R = 2000 and omega = 0.05 give about 50.0, so the arc's own
            // geometry replaces the start and end points computed from horizontalLength.
            double exactVerticalCurveLength = System.Math.Abs(radius * System.Math.Tan(omega / 2));
            // The tangent length lies along the sloped grade line, so its cosine projection gives
            // the station offset. Example: a length of 50 on grade 0.02 gives about 49.99.
            double shortenX = exactVerticalCurveLength * System.Math.Cos(System.Math.Atan(startGradient));
            startStation = station - shortenX;
            startElevation = elevation - shortenX * startGradient;
            shortenX = exactVerticalCurveLength * System.Math.Cos(System.Math.Atan(endGradient));
            endStation = station + shortenX;
            endElevation = elevation + shortenX * endGradient;

            VerticalArcSegment newVerticalCurveSegment = new VerticalArcSegment
            {
                StartHeight = startElevation,
                StartDistanceAlong = startStation,
                HorizontalLength = horizontalLength,
                StartGradient = startGradient,
                Radius = startGradient - endGradient < 0 ? System.Math.Abs(radius) : -System.Math.Abs(radius)
            };

            // Check for fault tolerance
            IVerticalCurveSegment lastVerticalCurveSegment = verticalCurveSegments.LastOrDefault();
            // A new element that starts more than 0.001 before the last segment's start is only
            // logged here. Any shortening is left to ProcessVerticalLineSegment below.
            if(lastVerticalCurveSegment != null &&
               ((station - lastVerticalCurveSegment.StartDistanceAlong) < -0.001))
            {
                Logger.Info(CultureInfo.InvariantCulture, "StartDistanceAlong {0} will be reduced to {1} ", lastVerticalCurveSegment.StartDistanceAlong, station);
            }
            // This runs before the new segment is added, so the last element in the list is still
            // the preceding one. If that element is not a VerticalLineSegment, null is passed.
            ProcessVerticalLineSegment(verticalCurveSegments.LastOrDefault() as VerticalLineSegment, newVerticalCurveSegment);

            verticalCurveSegments.Add(newVerticalCurveSegment);

            // The line after the arc starts at its tangency point. Its length and gradient are
            // left unset here, so they are expected to be filled when the next element is passed
            // to ProcessVerticalLineSegment.
            verticalCurveSegments.Add(new VerticalLineSegment {StartDistanceAlong = endStation, StartHeight = endElevation});

            // The intersection point is stored, not the tangency point, because the next element
            // computes its own start from the preceding intersection.
            previousStation = station;
            previousElevation = elevation;
        }

        /// <summary>
        /// Adds a horizontal line element to the specified list of vertical curve segments
        /// </summary>
        /// <param name="pointOfVerticalIntersection">The point of vertical intersection.</param>
        /// <param name="verticalCurveSegments">The collection of vertical curve segments.</param>
        /// <param name="previousStation">
        /// The station of the last alignment segment (needed for computation of the start point)
        /// </param>
        /// <param name="previousElevation">
        /// The elevation of the last alignment segment (needed for computation of the start point)
        /// </param>
        protected void AddVerticalLineSegment
        (
            string[] pointOfVerticalIntersection,
            ICollection<IVerticalCurveSegment> verticalCurveSegments,
            ref double previousStation,
            ref double previousElevation
        )
        {
            // Get the new values
#if OTHER_DOMAIN_VERSION
            if(!TryParsePointOfVerticalIntersectionValue(pointOfVerticalIntersection, out double newStation,
                                                         out double newElevation))
                return;
#endif
            VerticalLineSegment newVerticalCurveSegment = new VerticalLineSegment
            {
#if OTHER_DOMAIN_VERSION
                StartDistanceAlong = newStation,
#endif
#if OTHER_DOMAIN_VERSION
                StartHeight = newElevation
#endif
            };

            // Check for fault tolerance
            IVerticalCurveSegment lastVerticalCurveSegment = verticalCurveSegments.LastOrDefault();
#if OTHER_DOMAIN_VERSION
            if(lastVerticalCurveSegment != null &&
               ((newStation - lastVerticalCurveSegment.StartDistanceAlong) < -0.001))
            {
                Logger.Info(CultureInfo.InvariantCulture, "StartDistanceAlong {0} will be reduced to {1} ",
                    lastVerticalCurveSegment.StartDistanceAlong, newStation);
            }
#endif
            ProcessVerticalLineSegment(verticalCurveSegments.LastOrDefault() as VerticalLineSegment, newVerticalCurveSegment);
            verticalCurveSegments.Add(newVerticalCurveSegment);

#if OTHER_DOMAIN_VERSION
            previousStation = newStation;
#endif
#if OTHER_DOMAIN_VERSION
            previousElevation = newElevation;
#endif
        }

        /// <summary>Adds a parabolic vertical element to the specified list of vertical curve segments.</summary>
        /// <param name="horizontalLength">The horizontal length of the arc segment.</param>
        /// <param name="station">The station of the vertical arc.</param>
        /// <param name="elevation">The elevation of the vertical arc.</param>
        /// <param name="nextProfAlignItem">The next horizontal element to retrieve the end point of the arc.</param>
        /// <param name="verticalCurveSegments">
        /// The collection of vertical curve segments in which the vertical element shall be added.
        /// </param>
        /// <param name="previousStation">
        /// The station of the last alignment segment (needed for computation of the start point).
        /// </param>
        /// <param name="previousElevation">
        /// The elevation of the last alignment segment (needed for computation of the start point).
        /// </param>
        protected void AddVerticalParabolicArcSegment
        (
            double horizontalLength,
            double station,
            double elevation,
            object nextProfAlignItem,
            ICollection<IVerticalCurveSegment> verticalCurveSegments,
            ref double previousStation,
            ref double previousElevation
        )
        {
            // compute the start point
            GetPointOfVerticalCurveComponents(horizontalLength, station, elevation, previousStation,
                                              previousElevation, out double startStation, out double startElevation,
                                              out double startGradient);

            // compute the end point
            if
            (
                nextProfAlignItem == null
                || !GetPointOfVerticalTangencyComponents
                (
                    nextProfAlignItem, horizontalLength, station, elevation,
                    out double endStation, out double endElevation, out double endGradient
                )
            )
                return;

            VerticalParabolicArcSegment newVerticalCurveSegment = new VerticalParabolicArcSegment
            {
                StartHeight = startElevation,
                StartDistanceAlong = startStation,
                HorizontalLength = horizontalLength,
                StartGradient = startGradient,
                K = (horizontalLength) / (startGradient - endGradient)
            };

            // Check for fault tolerance
            IVerticalCurveSegment lastVerticalCurveSegment = verticalCurveSegments.LastOrDefault();
            if(lastVerticalCurveSegment != null &&
               ((station - lastVerticalCurveSegment.StartDistanceAlong) < -0.001))
            {
                Logger.Info(CultureInfo.InvariantCulture, "StartDistanceAlong {0} will be reduced to {1} ",
                    lastVerticalCurveSegment.StartDistanceAlong, station);
            }
            ProcessVerticalLineSegment(verticalCurveSegments.LastOrDefault() as VerticalLineSegment, newVerticalCurveSegment);

            verticalCurveSegments.Add(newVerticalCurveSegment);
            verticalCurveSegments.Add(new VerticalLineSegment {StartDistanceAlong = endStation, StartHeight = endElevation});

            previousStation = station;
            previousElevation = elevation;
        }

        /// <summary>Adds a parabolic vertical arc element to the specified list of vertical curve segments.</summary>
        /// <param name="horizontalLengthIn">The horizontal length of the ingoing arc segment.</param>
        /// <param name="horizontalLengthOut">The horizontal length of the outcoming arc segment.</param>
        /// <param name="station">The station of the vertical arc.</param>
        /// <param name="elevation">The elevation of the vertical arc.</param>
        /// <param name="nextProfAlignItem">The next horizontal element to retrieve the end point of the arc.</param>
        /// <param name="verticalCurveSegments">
        /// The collection of vertical curve segments in which the vertical element shall be added.
        /// </param>
        /// <param name="previousStation">
        /// The station of the last alignment segment (needed for computation of the start point).
        /// </param>
        /// <param name="previousElevation">
        /// The elevation of the last alignment segment (needed for computation of the start point).
        /// </param>
        protected void AddVerticalParabolicArcSegment
        (
            double horizontalLengthIn,
            double horizontalLengthOut,
            double station,
            double elevation,
            object nextProfAlignItem,
            ICollection<IVerticalCurveSegment> verticalCurveSegments,
            ref double previousStation,
            ref double previousElevation
        )
        {
            // With no next item the end tangency cannot be computed, so nothing is added and the
            // previous station is left unchanged.
            if(nextProfAlignItem == null)
                return;

            // The asymmetric curve is treated as two half parabolas. Doubling the incoming length
            // gives a virtual start for a symmetric parabola whose half is the incoming part, and
            // the incoming segment is anchored there rather than at startStation.
            GetPointOfVerticalCurveComponents(horizontalLengthIn * 2, station, elevation, previousStation, previousElevation,
                                              out double virtualStartStation, out double virtualStartElevation,
                                              out _);
            GetPointOfVerticalCurveComponents(horizontalLengthIn, station, elevation, previousStation, previousElevation,
                                              out double startStation, out double startElevation,
                                              out double startGradient);

            // compute the end point
            if
            (
                !GetPointOfVerticalTangencyComponents
                (
                    nextProfAlignItem, horizontalLengthOut, station, elevation,
                    out double endStation, out double endElevation, out double endGradient
                )
            )
                return;

            // The return value is ignored here. The end tangency point serves as the next item,
            // which gives the grade of the chord at the join of the two halves.
            GetPointOfVerticalTangencyComponents(horizontalLengthIn, startStation, startElevation, endStation,
                                                 endElevation, out double tangencyIncomingSegmentStation,
                                                 out double tangencyIncomingSegmentElevation,
                                                 out double tangencyIncomingSegmentGradient);

            VerticalParabolicArcSegment newVerticalCurveSegmentIncoming = new VerticalParabolicArcSegment
            {
                StartHeight = virtualStartElevation,
                StartDistanceAlong = virtualStartStation,
                HorizontalLength = horizontalLengthIn,
                StartGradient = startGradient,
                K = horizontalLengthIn / (startGradient - tangencyIncomingSegmentGradient)
            };

            // As with the incoming half, doubling the outgoing length gives the virtual end that
            // the outgoing segment's K and the following line are based on.
            if
            (
                !GetPointOfVerticalTangencyComponents
                (
                    nextProfAlignItem, horizontalLengthOut * 2, station, elevation,
                    out double virtualEndStation, out double virtualEndElevation, out double virtualEndGradient
                )
            )
                return;

            GetPointOfVerticalCurveComponents(horizontalLengthOut, endStation, endElevation, startStation,
                                              startElevation, out double outgoingSegmentStartStation,
                                              out double outgoingSegmentStartElevation,
                                              out double outgoingSegmentStartGradient);

            VerticalParabolicArcSegment newVerticalCurveSegmentOutgoing = new VerticalParabolicArcSegment
            {
                StartHeight = outgoingSegmentStartElevation,
                StartDistanceAlong = outgoingSegmentStartStation,
                HorizontalLength = horizontalLengthOut,
                StartGradient = outgoingSegmentStartGradient,
                K = horizontalLengthOut / (outgoingSegmentStartGradient - virtualEndGradient)
            };

            // Check for fault tolerance
            IVerticalCurveSegment lastVerticalCurveSegment = verticalCurveSegments.LastOrDefault();
            if(lastVerticalCurveSegment != null &&
               ((station - lastVerticalCurveSegment.StartDistanceAlong) < -0.001))
            {
               Logger.Info(CultureInfo.InvariantCulture, "StartDistanceAlong {0} will be reduced to {1} ",
                    lastVerticalCurveSegment.StartDistanceAlong, station);
            }
            ProcessVerticalLineSegment(verticalCurveSegments.LastOrDefault() as VerticalLineSegment, newVerticalCurveSegmentIncoming);

            verticalCurveSegments.Add(newVerticalCurveSegmentIncoming);
            // A connecting line is added only when the two halves are more than 0.001 apart, so
            // touching halves get no zero-length segment.
            if(System.Math.Abs(outgoingSegmentStartStation - tangencyIncomingSegmentStation) > 0.001)
                verticalCurveSegments.Add(new VerticalLineSegment
                {
                    StartDistanceAlong = tangencyIncomingSegmentStation,
                    StartHeight = tangencyIncomingSegmentElevation,
                    HorizontalLength = System.Math.Abs(outgoingSegmentStartStation - tangencyIncomingSegmentStation),
                    StartGradient = tangencyIncomingSegmentGradient
                });

            verticalCurveSegments.Add(newVerticalCurveSegmentOutgoing);
            // The closing line starts at the virtual end, not at endStation, to match the doubled
            // outgoing parabola.
            verticalCurveSegments.Add(new VerticalLineSegment
            {
                StartDistanceAlong = virtualEndStation,
                StartHeight = virtualEndElevation
            });

            // Only the intersection point is passed on, not the computed tangency points.
            previousStation = station;
            previousElevation = elevation;
        }

        protected AlignmentGroup CreateAlignmentGroup(string name, string description, List<IAlignment> alignments)
        {
            AlignmentGroup alignmentGroup = new AlignmentGroup {Name = name, Description = description};
            alignmentGroup.Alignments.AddRange(alignments);

            // The group is also registered with the file-level collection through AddChecked.
            AlignmentGroups.AddChecked(alignmentGroup);

            return alignmentGroup;
        }
        #endregion
    }
}
