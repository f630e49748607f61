/*
 * A comparer orders GNSS measurements by start of occupation, treating times within a tolerance as
 * equal and then breaking ties by position kind. A shape visitor rebuilds geometry so that
 * technical points found in a replacement map, keyed by point identity, are swapped for their
 * replacements. The visitor counts each swap as it happens.
 */
namespace Alrinor.Sprout.Operations
{
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Model;

    using EntityDictionary = Alrinor.Sprout.Model.EntityDictionary<Alrinor.Sprout.Dom.ITechnicalPoint>;
    using EntityDictionaryTP = Alrinor.Sprout.Model.EntityDictionary<Alrinor.Sprout.Dom.TechnicalPoint>;
    using EntityDictionaryPair = Alrinor.Sprout.Model.EntityDictionary<Alrinor.Sprout.Dom.ITechnicalPoint,Alrinor.Sprout.Dom.ITechnicalPoint>;
    using System.Collections.Generic;

    using System.Linq;

    public sealed partial class OperationLiveUpdate
    {
        /// <summary>
        /// Compares IGNSSMeasurements.
        /// Note that the GNSSMeasurements are sorted by their acquisistion time with tolerance,
        /// then by PositionKind. E.g. GNSSMeasurement[x] &lt;= GNSSMeasurement[x+1]
        /// </summary>
        private sealed partial class GNSSMeasurementDateTimePositionKindComparer : IComparer<IGNSSMeasurement>
        {
            public int Compare(IGNSSMeasurement x, IGNSSMeasurement y)
            {
                var comparison = 0;
                // Start times that differ by no more than Tolerance in either direction count as
                // simultaneous, so only then is position kind consulted.
                var difference = x.StartOfOccupation - y.StartOfOccupation;

                if (difference < -GNSSMeasurementDateTimePositionKindComparer.Tolerance)
                {
                    comparison = -1;
                }
                else if (difference > GNSSMeasurementDateTimePositionKindComparer.Tolerance)
                {
                    comparison = 1;
                }
                else if (x.PositionKind < y.PositionKind)
                {
                    return 1;
                }
                else if (x.PositionKind != y.PositionKind)
                {
                    return -1;
                }

                // Reached for a clear time difference, or with 0 when the times are within
                // tolerance and the kinds are equal.
                return comparison;
            }
        }

        /// <summary>
        /// Replaces technical points in a geometry by their replacements.
        /// </summary>
        private sealed class PointReplacingVisitor : ShapeVisitor
        {
            /// <summary>
            /// Keyed by point Id, so lookups in VisitPoint match on identity rather than on
            /// coordinates.
            /// </summary>
            private readonly EntityDictionary replacements;
            /// <summary>
            /// Rises once per point actually replaced, so a point met several times during a visit
            /// is counted each time.
            /// </summary>
            private int countReplacements;

            public PointReplacingVisitor(
                ITechnicalPoint technicalPoint, ITechnicalPoint replacement)
            {
                this.replacements = new EntityDictionary
                {
                    { technicalPoint.Id(), replacement }
                };
            }

            public PointReplacingVisitor(
                EntityDictionary replacements)
            {
                // The given dictionary is stored as is and not copied into a new one.
                this.replacements = replacements;
            }

            public PointReplacingVisitor(
                EntityDictionaryTP replacements)
            {
                this.replacements = new EntityDictionary();

                foreach (var pair in replacements)
                {
                    this.replacements.Add(pair.Key, pair.Value);
                }
            }

            public PointReplacingVisitor(
                EntityDictionaryPair replacements)
            {
                this.replacements = new EntityDictionary();

                foreach (var pair in replacements)
                {
                    // Keys are reduced to their Id, so the source's point keys only matter through
                    // their identity.
                    this.replacements.Add(pair.Key.Id(), pair.Value);
                }
            }

            public int CountReplacements
            {
                get
                {
                    return this.countReplacements;
                }

                private set
                {
                    this.countReplacements = value;
                }
            }

            protected override NURBSpline VisitNURBSpline(
                NURBSpline nurbSpline)
            {
                // Only fit and control points are visited. Weights, knots, degree and flags are
                // carried over unchanged. Select is deferred, so these points are visited only
                // when the new spline enumerates the sequences.
                return new NURBSpline(
                    nurbSpline.FitPoints.Select(this.VisitPoint),
                    nurbSpline.ControlPoints.Select(this.VisitPoint),
                    nurbSpline.Weights,
                    nurbSpline.KnotVector,
                    nurbSpline.Degree,
                    nurbSpline.IsClosed,
                    nurbSpline.IsPeriodic,
                    nurbSpline.Dimension);
            }

            /// <summary>
            /// Tests and returns the point replacement
            /// </summary>
            /// <param name="point">The point to test.</param>
            /// <returns>The replacement if it exists, otherwise the original point</returns>
            protected override IPoint3 VisitPoint(IPoint3 point)
            {
                if (point == null)
                {
                    return null;
                }

                // Only TechnicalPoint instances are looked up. Any other IPoint3 goes straight to
                // the base visitor.
                var technicalPoint = point as TechnicalPoint;
                if (technicalPoint != null && this.replacements.TryGetValue(technicalPoint.Id, out var replacement))
                {
                    ++this.CountReplacements;
                    // The replacement is returned as it is and is not visited again.
                    return replacement;
                }

                return (IPoint3)base.VisitPoint(point);
            }
        }
    }
}
