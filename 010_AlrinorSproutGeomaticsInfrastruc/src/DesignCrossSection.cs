/*
 * Groups cross-section details into per-side lists for one design cross section; each detail is an
 * ordered run of construction points with an x-range and a side. DesignCrossSectionDetail.TryAdd
 * grows a detail one point at a time. It skips a point equal to the last one, widens Min and Max
 * from each point's X, and reclassifies Side from the sign of X. DesignCrossSection.TryAdd accepts
 * a detail only if it has at least two points and brings at least one XY segment not already held.
 * Add then files that detail under its Side, sorted by Min, and DesignCrossSectionDetails flattens
 * the lists once in left, undefined, right order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Geomatics.Infrastructure
{
    public sealed class DesignCrossSection
    {
        /// <summary>
        /// Flattened order built on the first read of DesignCrossSectionDetails and returned as is
        /// on later reads.
        /// </summary>
        private List<DesignCrossSectionDetail> designCrossSectionDetails;

        /// <summary>
        /// Details per side, each list kept ascending by Min by Add; null until the first detail is
        /// accepted.
        /// </summary>
        private Dictionary<SideOfAlignment, List<DesignCrossSectionDetail>> details;

        /// <summary>
        /// Segments of every accepted detail, compared through LineSegmentComparer, so TryAdd can
        /// tell when a detail adds nothing new.
        /// </summary>
        private HashSet<LineSegment> lineSegments;

        public List<DesignCrossSectionDetail> DesignCrossSectionDetails
        {
            get
            {
                if (designCrossSectionDetails == null)
                {
                    designCrossSectionDetails = new List<DesignCrossSectionDetail>();
                    if (details != null)
                    {
                        if (details.TryGetValue(SideOfAlignment.Left, out var value))
                        {
                            // The Left list is ascending by Min, so reversing yields descending
                            // Min: Mins -10 and -2 come out as -2, then -10.
                            designCrossSectionDetails.AddRange(value.AsEnumerable().Reverse());
                        }

                        if (details.TryGetValue(SideOfAlignment.Undefined, out var value2))
                        {
                            designCrossSectionDetails.AddRange(value2);
                        }

                        if (details.TryGetValue(SideOfAlignment.Right, out var value3))
                        {
                            designCrossSectionDetails.AddRange(value3);
                        }
                    }
                }

                return designCrossSectionDetails;
            }
        }

        private HashSet<LineSegment> LineSegments => lineSegments ?? (lineSegments = new HashSet<LineSegment>(LineSegmentComparer.Instance));

        public bool TryAdd(DesignCrossSectionDetail designCrossSectionDetail)
        {
            if (designCrossSectionDetail.CrossSectionConstructionPoints == null || designCrossSectionDetail.CrossSectionConstructionPoints.Count < 2)
            {
                return false;
            }

            // Reading LineSegments here creates the set, which is why the next line can use the
            // field directly.
            var count = LineSegments.Count;
            lineSegments.AddRange(designCrossSectionDetail.LineSegments);
            // A count that did not grow means none of the detail's segments were new, so the
            // detail is rejected as a repeat.
            if (LineSegments.Count <= count)
            {
                return false;
            }

            if (details != null)
            {
                Add(designCrossSectionDetail);
                return true;
            }

            details = new Dictionary<SideOfAlignment, List<DesignCrossSectionDetail>>();
            Add(designCrossSectionDetail);
            return true;
        }

        private void Add(DesignCrossSectionDetail designCrossSectionDetail)
        {
            var list = details.GetOrAdd(designCrossSectionDetail.Side, side => new List<DesignCrossSectionDetail>());

            if (list.Count == 0)
            {
                list.Add(designCrossSectionDetail);
                return;
            }

            // A detail whose Min is lower than the first entry's Min goes to the front. One with
            // no entry of greater Min goes to the end.
            if (list.First().Min > designCrossSectionDetail.Min)
            {
                list.Insert(0, designCrossSectionDetail);
                return;
            }

            // An entry with equal Min goes after the existing equal entries: Mins 1, 3, 5 plus a
            // new 3 give index 2 and the order 1, 3, 3, 5.
            var index = list.FindIndex(d => d.Min > designCrossSectionDetail.Min);
            if (index < 0)
            {
                list.Add(designCrossSectionDetail);
            }
            else
            {
                // Any other detail goes just before the first entry whose Min is greater.
                list.Insert(index, designCrossSectionDetail);
            }
        }
    }

    /// <summary>
    /// TryAdd changes the fields of the instance it is called on, so it has to be called on a
    /// variable rather than on a copy read from a list. Copies share the point list reference but
    /// not Min, Max or Side.
    /// </summary>
    public struct DesignCrossSectionDetail
    {
        public string Id;

        public bool IsClosed;

        public bool IsClosedByPosition;

        /// <summary>
        /// Largest X among the added points; NaN between the first TryAdd's initialisation and the
        /// folding in of that first point.
        /// </summary>
        public double Max;

        /// <summary>
        /// Smallest X among the added points, set the same way as Max.
        /// </summary>
        public double Min;

        public SideOfAlignment Side;

        /// <summary>
        /// Used only to reject a point the comparer deems equal to the last point added.
        /// </summary>
        private static readonly CrossSectionConstructionPointComparer CrossSectionConstructionPointComparer = new CrossSectionConstructionPointComparer(0.001);

        private List<LineSegment> lineSegments;

        private List<ICrossSectionConstructionPoint> crossSectionConstructionPoints;

        public List<ICrossSectionConstructionPoint> CrossSectionConstructionPoints
        {
            get
            {
                return crossSectionConstructionPoints;
            }
            private set
            {
                crossSectionConstructionPoints = value;
            }
        }

        internal List<LineSegment> LineSegments
        {
            get
            {
                if (CrossSectionConstructionPoints == null)
                {
                    return null;
                }

                // Projects each point's Position onto XY and chains the points in order into
                // segments; the result is cached until TryAdd clears it.
                return lineSegments ?? (lineSegments = LineSegment.Sequence(from p in CrossSectionConstructionPoints
                                                                            select (IPoint3)new Point3(p.Position.X, p.Position.Y), DimensionKind.XY, false).ToList());
            }
        }

        public bool TryAdd(ICrossSectionConstructionPoint crossSectionConstructionPoint)
        {
            if (crossSectionConstructionPoint == null)
            {
                return false;
            }

            // On the first point, NaN marks Min and Max as unset, so the checks below take that
            // point's X as both.
            if (CrossSectionConstructionPoints == null)
            {
                CrossSectionConstructionPoints = new List<ICrossSectionConstructionPoint>();
                Min = double.NaN;
                Max = double.NaN;
            }

            if (CrossSectionConstructionPoints.Count > 0 && CrossSectionConstructionPointComparer.Equals(CrossSectionConstructionPoints.Back(), crossSectionConstructionPoint))
            {
                return false;
            }

            switch (Side)
            {
                case SideOfAlignment.Undefined:
                    {
                        // A detail becomes Right or Left only while every earlier point lies
                        // almost at X = 0. For example, X values 0, 2, -1 give Undefined, Right,
                        // then Undefined, and it stays Undefined because later points are no
                        // longer all near zero.
                        if (crossSectionConstructionPoint.Position.X > 0.0 && (CrossSectionConstructionPoints.Count == 0 || CrossSectionConstructionPoints.All((ICrossSectionConstructionPoint n) => MathPrecision.AlmostZero(n.Position.X))))
                        {
                            Side = SideOfAlignment.Right;
                        }
                        else if (crossSectionConstructionPoint.Position.X < 0.0 && (CrossSectionConstructionPoints.Count == 0 || CrossSectionConstructionPoints.All((ICrossSectionConstructionPoint n) => MathPrecision.AlmostZero(n.Position.X))))
                        {
                            Side = SideOfAlignment.Left;
                        }
                        else
                        {
                            Side = SideOfAlignment.Undefined;
                        }

                        break;
                    }
                case SideOfAlignment.Left:
                    {
                        // An X of exactly zero keeps Left; any positive X means the detail reaches
                        // across the alignment.
                        Side = ((crossSectionConstructionPoint.Position.X > 0.0) ? SideOfAlignment.Undefined : SideOfAlignment.Left);
                        break;
                    }
                case SideOfAlignment.Right:
                    {
                        // Zero keeps Right, and any negative X turns the detail Undefined.
                        Side = ((crossSectionConstructionPoint.Position.X >= 0.0) ? SideOfAlignment.Right : SideOfAlignment.Undefined);
                        break;
                    }
            }

            // Min and Max are each checked separately, so a single point with X = 4 sets both to
            // 4.
            if (double.IsNaN(Min))
            {
                Min = crossSectionConstructionPoint.Position.X;
            }

            if (Min > crossSectionConstructionPoint.Position.X)
            {
                Min = crossSectionConstructionPoint.Position.X;
            }

            if (double.IsNaN(Max))
            {
                Max = crossSectionConstructionPoint.Position.X;
            }

            if (Max < crossSectionConstructionPoint.Position.X)
            {
                Max = crossSectionConstructionPoint.Position.X;
            }

            // vector is null only when the list is empty, but then Count > 2 is false and
            // short-circuits before vector.Value is read.
            Vector2D? vector = CrossSectionConstructionPoints.FirstOrDefault()?.Position;
            // The check runs before the point is added, so closing needs three earlier points.
            // Each new point recomputes the flag, so a point added after the closing one clears it
            // unless it also sits on the first point.
            IsClosedByPosition = CrossSectionConstructionPoints.Count > 2 && Vector2D.AlmostEqual(vector.Value, crossSectionConstructionPoint.Position, 0.001);
            CrossSectionConstructionPoints.Add(crossSectionConstructionPoint);
            // Drops the cached segments so the next read of LineSegments includes the new point.
            lineSegments = null;
            return true;
        }
    }
}
