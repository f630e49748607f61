using System;
using System.Collections.Generic;
using System.Linq;

using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom
{
    /// <summary>
    /// Contains extensions on IHorizontalAlignment
    /// </summary>
    public static class HorizontalAlignmentExtensions
    {
        #region Public and Protected methods

        /// <summary>
        /// Partitions the specified <paramref name="horizontalAlignment"/> into multiple horizontal alignments
        /// by grouping its segments on their delta start distance along (in steps of 0.001). Each partition has
        /// the transform of the source alignment. The partition is always made at the segment boundary.
        /// </summary>
        /// 
        /// <returns>
        /// The partition pair, where the first value is the delta start distance along of the group, and the second
        /// value is the individually partitioned horizontal alignment.
        /// </returns>
        public static IEnumerable<Pair<double, IHorizontalAlignment>> Partition(this IHorizontalAlignment horizontalAlignment)
        {
            if (horizontalAlignment == null)
            {
                yield break;
            }
            // Keys come from truncation toward zero, so 0.0019 and 0.0010 share key 1, while
            // -0.0009 and 0.0009 both fall into key 0.
            foreach (var h in from s in horizontalAlignment.Segments
                              group s by (int)(s.DeltaStartDistanceAlong / 0.001))
            {
                var m = horizontalAlignment.Transform;
                // Each group gets its own curve built from only its segments' shapes, in their
                // original order.
                var c = CurveUtils.CreateCurve(m, from s in h select s?.Geometry?.Shape);
                // A group whose shapes give no curve is dropped, so fewer pairs than groups can
                // come back.
                if (c == null)
                {
                    continue;
                }
                var r = new HorizontalAlignment {
                    DateTime = DateTime.Now,
                    Transform = horizontalAlignment.Transform,
                    Shape = c
                };
                r.Segments.AddRange(h);
                // The key is turned back into a distance, e.g. key 12 gives 0.012, the truncated
                // value rather than the exact delta.
                yield return new Pair<double, IHorizontalAlignment>(h.Key * 0.001, r);
            }
        }
        #endregion Public and Protected methods
    }

    /// <summary>
    /// Contains extensions on ICrossSectionComponentTemplate
    /// </summary>
    public static class CrossSectionComponentTemplateExtensions
    {
        #region Public Methods
        /// <summary>
        /// Returns the collection of horizontal and vertical distances of the supplied <see cref="ICrossSectionComponentTemplate"/>'s points.
        /// </summary>
        public static List<Vector2D> GetHorizontalAndVerticalDistances(this ICrossSectionComponentTemplate crossSectionComponentTemplate)
        {
            if (crossSectionComponentTemplate == null)
            {
                throw new ArgumentNullException(nameof(crossSectionComponentTemplate));
            }
            var points = crossSectionComponentTemplate.Points;
            var distances = new List<Vector2D>(points.Count);
            // With no points or a single point there are no pairs, so an empty list is returned.
            if (points.Count <= 1)
            {
                return distances;
            }
            var p1 = points[0];
            for (var index = 1; index < crossSectionComponentTemplate.Points.Count; index++)
            {
                var p2 = crossSectionComponentTemplate.Points[index];
                // Each entry is the offset from the previous point to this one, so n points give
                // n-1 entries.
                var distance = p2.Position - p1.Position;

                // the horizontal distance is signed.
                distances.Add(MathPrecision.AlmostZero(p2.Position.X) 
                    && !MathPrecision.AlmostZero(p1.Position.X)
                    ? Vector2D.Zero
                    : new Vector2D(p2.Position.X < 0 ? -distance.X : distance.X, distance.Y));
                // Moving forward pairs each point with the one just before it.
                p1 = p2;
            }
            return distances;
        }
        #endregion
    }
}
