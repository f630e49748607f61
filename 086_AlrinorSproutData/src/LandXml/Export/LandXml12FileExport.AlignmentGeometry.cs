using static Alrinor.Sprout.Math.Units.UnitExtensions;
namespace Alrinor.Sprout.Data.LandXml.Export
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Alrinor.Sprout.Data.LandXml.V12;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Infrastructure;
    using Alrinor.Sprout.Dom.Infrastructure.Road;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Geomatics.Infrastructure;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Utility.Collections;

    internal partial class LandXml12FileExport : LandXmlFileExport
    {
#if OTHER_DOMAIN_VERSION
        /// <summary>
        /// Names are cached per feature id, so the same alignment always gets the same name in one
        /// export. A missing or empty name is replaced by a generated id, and a name already given
        /// to another alignment gets a number appended.
        /// </summary>
        protected string GetOrAddAlignmentName(IFeature alignment)
        {
            if (this.AlignmentNames.TryGetValue(alignment.Id(), out string uniqueName))
            {
                return uniqueName;
            }

#if OTHER_DOMAIN_VERSION
            string alignmentName = string.IsNullOrEmpty(alignment.Name()) ? this.GetUniqueId() : alignment.Name();
#endif

#if OTHER_DOMAIN_VERSION
            if (this.AlignmentNames.ContainsValue(alignmentName))
            {
                alignmentName = NumberedNameBuilder.AppendNumberIfNameExits(alignmentName, this.AlignmentNames.Values.ToHashSet());
            }
#endif

#if OTHER_DOMAIN_VERSION
            this.AlignmentNames.TryAdd(alignment.Id(), alignmentName);
#endif

#if OTHER_DOMAIN_VERSION
            return alignmentName;
#endif
        }
#endif

        /// <summary>
        /// Road names follow the same rules as alignment names, but they are kept in a separate
        /// table, so a road may share a name with an alignment.
        /// </summary>
        protected string GetOrAddRoadName(IRoad road)
        {
            if (this.RoadNames.TryGetValue(road.Id(), out string uniqueName))
            {
                return uniqueName;
            }

            string roadName = string.IsNullOrEmpty(road.Name) ? this.GetUniqueId() : road.Name;

            if (this.RoadNames.ContainsValue(roadName))
            {
                roadName = NumberedNameBuilder.AppendNumberIfNameExits(roadName, this.RoadNames.Values.ToHashSet());
            }

            this.RoadNames.TryAdd(road.Id(), roadName);
            return roadName;
        }

        private static IHorizontalAlignment GetHorizontalAlignment(
            object alignment,
            Lazy<ICurve> shape)
        {
            IHorizontalAlignment horizontalAlignment = ((IAlignment)alignment).Horizontal;
            if (horizontalAlignment != null)
            {
                return horizontalAlignment;
            }

            horizontalAlignment = InfrastructureBuilder.CreateHorizontalAlignment(shape?.Value);
            if (horizontalAlignment != null)
            {
                // A freshly built alignment is reassembled so its segments are combined before
                // export; the list is cleared first so that no segment appears twice.
                IEnumerable<IHorizontalAlignmentSegment> assembledSegments = HorizontalAlignmentSegmentBuilder.Assemble(horizontalAlignment.Segments);
                horizontalAlignment.Segments.Clear();
                horizontalAlignment.Segments.AddRange(assembledSegments);
            }

            return horizontalAlignment;
        }

        private static IVerticalAlignment GetVerticalAlignment(
            object alignment,
            Lazy<ICurve> shape)
        {
            IVerticalAlignment verticalAlignment = ((IAlignment)alignment).Vertical;
            if (verticalAlignment != null)
            {
                return verticalAlignment;
            }

            verticalAlignment = InfrastructureBuilder.CreateVerticalAlignment(((IAlignment)alignment).StartDistanceAlong, shape?.Value);
            return verticalAlignment;
        }

        /// <summary>
        /// Auto has no matching exchange state and is left unmapped here; callers leave the state
        /// unspecified for it instead.
        /// </summary>
        private static stateType ToStateType(AlignmentState alignmentState)
        {
            switch (alignmentState)
            {
                case AlignmentState.Original:
                    return stateType.abandoned;
                case AlignmentState.Removed:
                    return stateType.destroyed;
                case AlignmentState.Active:
                    return stateType.existing;
#if OTHER_DOMAIN_VERSION
                case AlignmentState.Proposed:
                    return stateType.proposed;
#endif
                // An unknown state value throws rather than writing a guessed state.
                default:
                    throw new ArgumentOutOfRangeException(nameof(alignmentState), alignmentState, null);
            }
        }

        /// <summary>
        /// Returns null when there is no alignment or no horizontal geometry can be found or built;
        /// the alignment is marked as processed only on success.
        /// </summary>
        private V12.Alignment CreateAlignment(IAlignment alignment, bool createRoadRunnerFeatures)
        {
            if (alignment is null)
            {
                return null;
            }

            // The shape is built only when a horizontal or vertical alignment has to be derived
            // from it, and at most once for both.
#if OTHER_DOMAIN_VERSION
            Lazy<ICurve> shape = new Lazy<ICurve>(() => alignment.CreateShape());
#endif
#if OTHER_DOMAIN_VERSION
            IHorizontalAlignment horizontalAlignment = GetHorizontalAlignment(alignment, shape);
#endif
#if OTHER_DOMAIN_VERSION
            if (horizontalAlignment is null)
            {
                return null;
            }
#endif

#if OTHER_DOMAIN_VERSION
            IVerticalAlignment verticalAlignment = GetVerticalAlignment(alignment, shape);
#endif
#if OTHER_DOMAIN_VERSION
            List<Pair<double, IHorizontalAlignment>> horizontalAlignmentPartitions = horizontalAlignment.Partition().ToList();
#endif
#if OTHER_DOMAIN_VERSION
            Pair<double, IHorizontalAlignment> lastPartition = horizontalAlignmentPartitions.LastOrDefault();
#endif

            var alignmentXml = new V12.Alignment
            {
#if OTHER_DOMAIN_VERSION
                name = this.GetOrAddAlignmentName(alignment),
#endif
                desc = alignment.Description,
                staStart = alignment.StartDistanceAlong.ToDistanceInUnit(this.LinearUnit),
#if OTHER_DOMAIN_VERSION
                length = lastPartition?.First + lastPartition?.Second.CreateShape().GetLength(DimensionKind.X | DimensionKind.Y) ?? horizontalAlignment.CreateShape().GetLength(DimensionKind.X | DimensionKind.Y),
#endif
            };

            var items = new List<object>();

            if (createRoadRunnerFeatures)
            {
                items.AddIfNotNull(this.CreateDisplayAttributes(alignment));
            }

            // The alignment's final name is passed in so that geometry errors can be reported
            // against the name written in the file.
#if OTHER_DOMAIN_VERSION
            items.AddIfNotNull(this.CreateCoordGeom(alignmentXml.name, horizontalAlignmentPartitions, alignment.StartDistanceAlong, horizontalAlignment.State));
#endif
#if OTHER_DOMAIN_VERSION
            items.AddIfNotNull(this.CreateProfile(verticalAlignment));
#endif

            if (alignment.StationEquations != null && alignment.StationEquations.Count > 0)
            {
               double internalStation = 0;
               double previousStationAhead = 0;
               foreach (IStationEquation stationEquation in alignment.StationEquations)
               {
                  // The internal station is the running true distance: each equation adds the gap
                  // between its back station and the previous equation's ahead station. With a
                  // start at 0, equations 100→200 and 250→300 give internal stations 100 and 150.
                  // The first gap is measured from 0, not from the alignment's start station.
#if OTHER_DOMAIN_VERSION
                  internalStation += Math.Abs(stationEquation.StationBack - previousStationAhead);
#endif
                  items.Add(new StaEquation()
                  {
                     desc = stationEquation.Description,
#if OTHER_DOMAIN_VERSION
                     staAhead = stationEquation.StationAhead.ToDistanceInUnit(this.LinearUnit),
#endif
                     staInternal = internalStation.ToDistanceInUnit(this.LinearUnit),
#if OTHER_DOMAIN_VERSION
                     staBack = stationEquation.StationBack.ToDistanceInUnit(this.LinearUnit),
#endif
                     staBackSpecified = true,
                  });

                  // Must be updated after the equation is written, so the next gap is measured
                  // from this equation's ahead station.
#if OTHER_DOMAIN_VERSION
                  previousStationAhead = stationEquation.StationAhead;
#endif
               }
            }

            // Item order is display attributes, then geometry, then profile, then station
            // equations; null parts are skipped.
            alignmentXml.Items = items.ToArray();

            this.ProcessedAlignments.Add(alignment);

            return alignmentXml;
        }

        /// <summary>
        /// Returns null when there is no road, no alignments, or when none of the alignments could
        /// be exported.
        /// </summary>
        private V12.Alignments CreateAlignments(
            IRoad road,
            IReadOnlyCollection<IAlignment> alignments,
            IList<IRoadElement> roadElements,
            bool createRoadRunnerFeatures)
        {
            if (road is null)
            {
                return null;
            }

            // Do not write out an empty 'Alignments' element
            if (alignments.Count == 0)
            {
                return null;
            }

            V12.Alignments alignmentsXml = this.CreateAlignments(alignments, createRoadRunnerFeatures);

            // Do not write out a Alignments element if it has no non-empty child Alignment elements
            if (alignmentsXml?.Alignment == null || alignmentsXml.Alignment.Length == 0)
            {
                return null;
            }

            // The road name is reserved only once the element is known to be written, so skipped
            // roads use no names.
            alignmentsXml.name = this.GetOrAddRoadName(road);
            alignmentsXml.desc = road.Description;

            if (createRoadRunnerFeatures)
            {
                V12.Feature stringLayer = this.CreateRoadRunnerStringlineLayers(roadElements);
                if (stringLayer != null)
                {
                    alignmentsXml.Feature = new V12.Feature[] { stringLayer };
                }
            }

            return alignmentsXml;
        }

        private V12.Alignments CreateAlignments(
            IEnumerable<IAlignment> selectedAlignments,
            bool createRoadRunnerFeatures)
        {
            var alignments = new List<V12.Alignment>();
            foreach (IAlignment alignment in selectedAlignments)
            {
                alignments.AddIfNotNull(this.CreateAlignment(alignment, createRoadRunnerFeatures));
            }

            if (alignments.Count > 0)
            {
                return new V12.Alignments
                {
                    Alignment = alignments.ToArray(),
                };
            }

            return null;
        }

        private CircCurve CreateCircCurve(
            IVerticalArcSegment verticalArcSegment,
            ICurve verticalCurve)
        {
            switch (verticalCurve)
            {
                case Arc _:
                {
                    IPoint3 startPoint = verticalCurve.GetStartPoint();
                    Vector3D tangentIn = verticalCurve.GetTangentIn();
                    IPoint3 endPoint = verticalCurve.GetEndPoint();
                    // The out tangent is reversed so that both rays point from their arc end
                    // toward the shared point of intersection; that intersection becomes the PVI
                    // text.
                    Vector3D tangentOut = -verticalCurve.GetTangentOut();
                    Vector2D intersectionPoint = default;

                    // Parallel tangents have no intersection, so no circular curve is written for
                    // such an arc.
#if OTHER_DOMAIN_VERSION
                    if (!Segment2.Intersects(
                        startPoint,
                        new Vector2D(tangentIn.X, tangentIn.Y),
                        endPoint,
                        new Vector2D(tangentOut.X, tangentOut.Y),
                        ref intersectionPoint))
                    {
                        return null;
                    }
#endif

                    return new CircCurve
                    {
                        length = verticalArcSegment.HorizontalLength.ToDistanceInUnit(this.LinearUnit),
                        radius = verticalArcSegment.Radius.ToDistanceInUnit(this.LinearUnit),
#if OTHER_DOMAIN_VERSION
                        Text = this.ToPointOfVerticalIntersectionString(intersectionPoint.X, intersectionPoint.Y),
#endif
                    };
                }

                // Only arcs can be written as circular vertical curves; any other shape yields no
                // element.
                default:
                    return null;
            }
        }

        private CoordGeom CreateCoordGeom(
            string featureId,
            IEnumerable<Pair<double, IHorizontalAlignment>> horizontalAlignmentPartitions,
            double startDistanceAlong,
            AlignmentState alignmentState)
        {
            var coordGeomItems = new List<object>();

            // This counter is shared across every partition, so each error found along one
            // alignment gets a distinct number.
            int adverseLineErrorInstance = 0;
            foreach (Pair<double, IHorizontalAlignment> alignmentPartition in horizontalAlignmentPartitions)
            {
                // Each partition's stationing starts from the alignment start plus its offset. The
                // distance is updated by reference as each segment is written.
                double distanceAlong = startDistanceAlong + alignmentPartition.First;

                foreach (IHorizontalAlignmentSegment alignmentSegment in alignmentPartition.Second.Segments)
                {
                    ICurve segmentShape = alignmentSegment?.Geometry?.Shape;
                    if (!(segmentShape is null))
                    {
                        coordGeomItems.AddRange(this.CreateCoordGeom(featureId, segmentShape, ref adverseLineErrorInstance, ref distanceAlong, DimensionKind.X | DimensionKind.Y, true));
                    }
                }
            }

            var coordGeom = new CoordGeom
            {
                Items = coordGeomItems.WhereNotNull().ToArray(),
                stateSpecified = alignmentState != AlignmentState.Auto,
            };

            if (coordGeom.stateSpecified)
            {
                coordGeom.state = ToStateType(alignmentState);
            }

            return coordGeom;
        }

        /// <summary>
        /// A feature without a style produces no display attributes.
        /// </summary>
        private V12.Feature CreateDisplayAttributes(IFeature feature)
        {
            if (feature is null)
            {
                return null;
            }

#if OTHER_DOMAIN_VERSION
            FeatureStyle featureStyle = this.GetFeatureStyle(feature);
#endif
#if OTHER_DOMAIN_VERSION
            if (featureStyle == null)
            {
                return null;
            }
#endif

            var data = new Dictionary<string, string>
            {
#if OTHER_DOMAIN_VERSION
                { LandXmlConstants.PropertyName, feature.Name() },
#endif
#if OTHER_DOMAIN_VERSION
                { LandXmlConstants.StyleId, featureStyle.Identity().ToString() },
#endif
#if OTHER_DOMAIN_VERSION
                { LandXmlConstants.PenWidth, featureStyle.PenWidth.ToString(NumberFormatInfo.InvariantInfo) },
#endif
#if OTHER_DOMAIN_VERSION
                { LandXmlConstants.StrokeColorArgb, featureStyle.StrokeColor.ToArgb().ToString()},
#endif
            };

            return data.ToFeature(LandXmlConstants.DisplayAttributes);
        }

        private ParaCurve CreateParaCurve(
            IVerticalParabolicArcSegment verticalParabolicArcSegment)
        {
            // The PVI of a symmetric parabola lies at half its horizontal length, at the height
            // reached by following the start slope over that half. For length 100, start 10 and
            // slope 0.02, the PVI is at 50 along and height 11.
#if OTHER_DOMAIN_VERSION
            var midHorIntersectionPoint = verticalParabolicArcSegment.Length / 2;
#endif

            return new ParaCurve
            {
#if OTHER_DOMAIN_VERSION
                length = verticalParabolicArcSegment.Length.ToDistanceInUnit(this.LinearUnit),
#endif
#if OTHER_DOMAIN_VERSION
                Text = this.ToPointOfVerticalIntersectionString(
                    verticalParabolicArcSegment.StartDistanceAlong + midHorIntersectionPoint,
                    verticalParabolicArcSegment.StartHeight + (midHorIntersectionPoint * verticalParabolicArcSegment.HorizontalSlope)),
#endif
            };
        }

#if OTHER_DOMAIN_VERSION
        private PVI CreatePointOfVerticalIntersection(IVerticalCurveSegment verticalCurveSegment)
        {
            // The end station is paired with the start height, so the point sits where a level run
            // from the start ends.
#if OTHER_DOMAIN_VERSION
            return this.CreatePointOfVerticalIntersection(verticalCurveSegment.EndDistanceAlong, verticalCurveSegment.StartHeight);
#endif
        }
#endif

        private PVI CreatePointOfVerticalIntersection(double station, double elevation)
        {
            return new PVI
            {
#if OTHER_DOMAIN_VERSION
                Text = this.ToPointOfVerticalIntersectionString(station, elevation),
#endif
            };
        }
    }
}
