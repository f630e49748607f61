using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Workspace;
using SR = Alrinor.Sprout.Operations.Properties.Resources;

namespace Alrinor.Sprout.Operations
{
    /// <summary>
    /// Performs alignment reverse direction.
    /// </summary>
    [Serializable]
    public sealed class ReverseAlignmentDirectionOperation : Operation 
    {
        [System.Runtime.Serialization.DataMember(Name = "a")]
        private readonly List<Alignment> alignments;

        /// <summary>
        /// Initializes a new instance of <see cref="ReverseAlignmentDirectionOperation"/>.
        /// </summary>
        public ReverseAlignmentDirectionOperation(IEnumerable<IAlignment> alignments)
        {
            if (alignments == null)
            {
                throw new ArgumentNullException("alignments");
            }

            // Only concrete Alignment instances are kept; other IAlignment implementations are
            // dropped silently.
            this.alignments = alignments.OfType<Alignment>().ToList();
        }

        public override string AuditLogEntryKind
        {
            get { return SR.OperationNameReverseAlignmentDirectionOperation; }
        }

        public override bool CanRedo
        {
            get { return true; }
        }

        public override bool CanUndo
        {
            get { return true; }
        }

        public override Alrinor.Sprout.Operations.Contracts.OperationLiveUpdateFlags LiveUpdateFlags
        {
            get { return Alrinor.Sprout.Operations.Contracts.OperationLiveUpdateFlags.None; }
        }

        protected override void Execute(OperationUnit operationUnit)
        {
            if (operationUnit == null)
                throw new ArgumentNullException("operationUnit");

            EntitySet<Road> replaceableRoads = new EntitySet<Road>();
            IdentitySet<ICrossSectionPointConnection> reversedConnections = new IdentitySet<ICrossSectionPointConnection>();
            foreach (Alignment alignment in alignments)
            {
                // Edits go to the writable copy from the prefetch, never to the instance held in
                // the field.
                Alignment writableAlignment = (Alignment)Context.Prefetch.GetEntity(operationUnit, alignment);
                // Alignments that cannot be reversed are skipped, and so are their roads. They are
                // also not put back into the unit.
                if (!TryReverse(writableAlignment, out double horizontalAlignmentLength))
                    continue;

                foreach (Road roadWithDirectionToReverse in QueryCache.AlignmentToFacilityPart[writableAlignment].OfType<Road>().Select(operationUnit.GetWritableClone<Road>))
                {
                    // A road can be reached through more than one alignment in this operation.
                    // Each visit re-stations only the sections located on that alignment.
                    replaceableRoads.Add(roadWithDirectionToReverse);

                    // The road is still kept in the set, so it is stored below even when it has no
                    // cross sections.
                    if (roadWithDirectionToReverse.CrossSections == null || roadWithDirectionToReverse.CrossSections.Count <= 0)
                    {
                        continue;
                    }

                    // Only sections located on this alignment are mirrored; sections on other
                    // alignments keep their stations.
                    foreach (ICrossSection crossSection in roadWithDirectionToReverse.CrossSections.Where(cs => Alrinor.Sprout.Model.MetadataProviderExtensions.IsIdentical(writableAlignment, cs.LocatedAlong)))
                    {
                        // reverse road alignment's cross sections
                        crossSection.LocatedAlong = writableAlignment;
                        // Mirrors the station about the alignment's range: with start 100 and
                        // length 500, a section at 150 (50 in) moves to 100 + 500 - 50 = 550 (50
                        // from the end). The section keeps its offset from StartDistanceAlong, so
                        // the start value itself is unchanged.
                        crossSection.DistanceAlong = horizontalAlignmentLength - (crossSection.DistanceAlong - writableAlignment.StartDistanceAlong) + writableAlignment.StartDistanceAlong;

                        if (crossSection.Components == null)
                        {
                            continue;
                        }

                        foreach (ICrossSectionComponent crossSectionComponent in crossSection.Components)
                        {
                            foreach (ICrossSectionPoint crossSectionPoint in crossSectionComponent.Points.Where(p => p.Connections != null))
                            {
                                List<ICrossSectionPointConnection> movedConnections = new List<ICrossSectionPointConnection>();
                                foreach (ICrossSectionPointConnection crossSectionPointConnection in crossSectionPoint.Connections)
                                {
                                    if (!reversedConnections.Add(crossSectionPointConnection))
                                    {
                                        movedConnections.Add(crossSectionPointConnection);
                                        continue;
                                    }

                                    ICrossSectionPoint connectedCrossSectionPoint = (ICrossSectionPoint)crossSectionPointConnection.To;
                                    if (connectedCrossSectionPoint == null)
                                    {
                                        continue;
                                    }

                                    if (connectedCrossSectionPoint.Connections == null)
                                    {
                                        connectedCrossSectionPoint.Connections = new List<ICrossSectionPointConnection>();
                                    }

                                    // reverse connection direction
                                    crossSectionPointConnection.To = crossSectionPoint;
                                    // The link object is moved, not copied: it now points back at
                                    // this point and is stored on the point it used to target.
                                    // Clearing this point's list afterwards finishes the flip.
                                    connectedCrossSectionPoint.Connections.Add(crossSectionPointConnection);
                                }

                                // Replaced after the loop over Connections ends, because the list
                                // cannot be replaced while it is being enumerated. Links moved here
                                // from other points are kept.
                                crossSectionPoint.Connections = movedConnections.Count > 0 ? movedConnections : null;
                            }

                            // reverse road alignment's cross sections points for further reversing them to meet reversed alignment 3D shape
                            crossSectionComponent.Points.Reverse();
                        }
                    }

                    // reversal of each cross section will make the list unsorted
                    // that's why we have to sort it again now
                    roadWithDirectionToReverse.CrossSections.Sort(cs => cs.DistanceAlong);
                }

                operationUnit.Put(writableAlignment, true);
            }

            // Roads are rebuilt only after every alignment is reversed, so a road sharing several
            // alignments is built once against the final geometry.
            foreach (Road replaceableRoad in replaceableRoads)
            {
                if (replaceableRoad.CrossSections != null && replaceableRoad.CrossSections.Count > 0)
                {
                    Octree<Triangle> targetSurfaceOctree = null;
                    // Only the first surface is used. With no surface, the road is updated with a
                    // null octree.
                    ISurface targetSurface = replaceableRoad.Surfaces(QueryCache).FirstOrDefault();
                    if (targetSurface != null)
                    {
                        targetSurfaceOctree = QueryCache.TargetSurfaceOctrees[targetSurface];
                    }

                    InfrastructureBuilder.UpdateRoad(replaceableRoad, targetSurfaceOctree);
                }

                operationUnit.Put(replaceableRoad, true);
            }
        }

        protected override void Prepare(OperationUnit operationUnit)
        {
            foreach (Alignment alignment in alignments)
            {
                // Registers every alignment so that Execute can fetch writable copies.
                Context.Prefetch.Add(alignment);
            }
        }

        private static bool TryReverse(IAlignment alignment, out double horizontalAlignmentLength)
        {
            horizontalAlignmentLength = double.NaN;
            if (alignment == null)
            {
                return false;
            }

            // need to set this prior to reverse because vertical shape depends on horizontal shape
            ICurve horizontalShape = alignment.Horizontal?.Shape ?? alignment.Alignment3D?.Shape;
            horizontalAlignmentLength = horizontalShape != null ? horizontalShape.GetLength(DimensionKind.XY) : double.NaN;

            if (alignment.Vertical != null)
            {
                if (!TryReverse(alignment.StartDistanceAlong, horizontalAlignmentLength, alignment.Vertical))
                {
                    return false;
                }
            }

            if (alignment.Horizontal != null)
            {
                if (!TryReverse(alignment.Horizontal))
                {
                    return false;
                }
            }

            if (alignment.Alignment3D == null)
            {
                return true;
            }

            // With both horizontal and vertical parts present, the 3D curve is rebuilt from the
            // already reversed parts instead of being reversed on its own, so it stays consistent
            // with them.
            if (alignment.Horizontal != null && alignment.Vertical != null)
            {
                alignment.Alignment3D.Shape = ShapeBuilder.CreateCurve(alignment.Horizontal, alignment.Vertical, alignment.StartDistanceAlong);
            }
            else if (alignment.Alignment3D.Shape != null)
            {
                alignment.Alignment3D.Shape = alignment.Alignment3D.Shape.GetReversed();
            }

            return true;
        }

        /// <summary>
        /// Reverses horizontal alignment.
        /// </summary>
        /// <param name="horizontalAlignment">
        /// Horizontal alignment to reverse.
        /// </param>
        private static bool TryReverse(IHorizontalAlignment horizontalAlignment)
        {
            if (horizontalAlignment == null)
                return false;

            // A horizontal alignment with no segments is treated as a single shape and reversed as
            // a whole.
            if (horizontalAlignment.Segments.Count <= 0)
            {
                // when alignment type is simple like line, arc and polyline, no need to split it into sub ones and later merge them back to form the shape
                horizontalAlignment.Shape = horizontalAlignment.Shape.GetReversed();
                return true;
            }

            // split complex geometry into simple segments
            List<Pair<double, IHorizontalAlignment>> subAlignments = horizontalAlignment.Partition().ToList();
            if (subAlignments.Count > 0)
            {
                // reset total geometry 
                horizontalAlignment.Segments.Clear();

                // end position of the last piece of subAlignments
                double endDistanceAlong = subAlignments.Last().First + subAlignments.Last().Second.Shape.GetLength(DimensionKind.XY);

                // reverse 
                subAlignments.Reverse();

                // add reversed segements to the alignment
                foreach (Pair<double, IHorizontalAlignment> subAlignment in subAlignments)
                {
                    // segments of the current sub alignment
                    List<IHorizontalAlignmentSegment> horizontalAlignmentSegments = subAlignment.Second.Segments;

                    // fix the start position after the reversal of segments
                    // in case of first segment, set start position to 0;
                    double deltaStartDistanceAlong = horizontalAlignment.Segments.Count > 0 ? endDistanceAlong - (subAlignment.First + subAlignment.Second.Shape.GetLength(DimensionKind.XY)) : 0;

                    // reverse segment curves and their order
                    horizontalAlignmentSegments.Reverse();

                    horizontalAlignmentSegments.ForEach(s => s.DeltaStartDistanceAlong = deltaStartDistanceAlong);
                    horizontalAlignmentSegments.ForEach(s => ((IHorizontalCurveSegment)s.Geometry).Shape = ((IHorizontalCurveSegment)s.Geometry).Shape.GetReversed());

                    horizontalAlignment.Segments.AddRange(horizontalAlignmentSegments);
                }
            }
            else
            {
                horizontalAlignment.Segments.Reverse();
                horizontalAlignment.Segments.ForEach(s => ((IHorizontalCurveSegment)s.Geometry).Shape = ((IHorizontalCurveSegment)s.Geometry).Shape.GetReversed());
            }

            horizontalAlignment.Shape = ShapeBuilder.CreateCurve(horizontalAlignment); //Merge Segments for Complex Alignment Types Geometry
            return true;
        }

        /// <summary>
        /// Reverses vertical alignment.
        /// </summary>
        /// <param name="startDistanceAlong">
        /// "StartDistanceAlong" of the horizontal alignment that this vertical alignment 'verticalAlignment'  belongs to.
        /// </param>   
        /// <param name="horizontalAlignmentLength">
        /// Length of the horizontal alignment that 'verticalAlignment' belongs to.
        /// </param>
        /// <param name="verticalAlignment">
        /// Vertical alignment to reverse.
        /// </param>
        private static bool TryReverse(double startDistanceAlong, double horizontalAlignmentLength, IVerticalAlignment verticalAlignment)
        {
            if (verticalAlignment == null)
                return false;

            if (verticalAlignment.Segments.Count > 0)
            {
                //Convert segments to curves for further reversal
                List<ICurve> verticalCurves = ShapeBuilder.CreateCurves(verticalAlignment.Segments).ToList();

                // verticalCurves was built from Segments in the same order, so the index keeps
                // each curve paired with its segment. The segment list is only reversed after this
                // loop.
                int curveIndex = 0;
                foreach (IVerticalAlignmentSegment s in verticalAlignment.Segments)
                {
                    ICurve verticalCurve = verticalCurves[curveIndex++];

                    //swap position parameters of segments
                    ((IVerticalCurveSegment)s.Geometry).StartDistanceAlong = horizontalAlignmentLength - (((IVerticalCurveSegment)s.Geometry).StartDistanceAlong - startDistanceAlong) - ((IVerticalCurveSegment)s.Geometry).HorizontalLength + startDistanceAlong;
                    ((IVerticalCurveSegment)s.Geometry).StartHeight = verticalCurve.GetEndPoint().GetY();

                    //evaluate the start gradient of the reversed the segment

                    Vector3D tangent = verticalCurve.GetTangentOut();

                    ((IVerticalCurveSegment)s.Geometry).StartGradient = double.IsNaN(((IVerticalCurveSegment)s.Geometry).StartGradient) || MathPrecision.AlmostZero(tangent.X) ? double.NaN : -tangent.Y / tangent.X;
                }

                verticalAlignment.Segments.Reverse();
                // The merged shape is rebuilt from the updated, reversed segments.
                verticalAlignment.Shape = ShapeBuilder.CreateCurve(verticalAlignment);
            }
            else
            {
                verticalAlignment.Shape = verticalAlignment.Shape.GetReversed();
            }

            return true;
        }
    }
}
