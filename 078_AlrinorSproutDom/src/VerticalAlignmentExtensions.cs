using System;

using Alrinor.Sprout.Dom.Infrastructure;

namespace Alrinor.Sprout.Dom
{
    /// <summary>
    /// Contains extensions on IVerticalAlignment
    /// </summary>
    public static class VerticalAlignmentExtensions
    {
        #region Public Methods

        /// <summary>
        /// Moves the vertical alignment along by distance <paramref name="distanceToMoveAlong"/> along the path.
        /// </summary>
        public static void MoveAlong(this IVerticalAlignment verticalAlignment, double distanceToMoveAlong)
        {
            if (verticalAlignment == null)
            {
                throw new ArgumentNullException(nameof(verticalAlignment));
            }

            // Every curve shifts by the same amount, so spacing between segments is kept. A
            // negative distance moves them back.
            foreach (var segment in verticalAlignment.Segments)
            {
                // This is a direct cast, so a geometry of another type throws rather than being
                // skipped; only a null geometry reaches the skip below.
                IVerticalCurveSegment mainCurve = (IVerticalCurveSegment)segment.Geometry;
                if (mainCurve == null)
                {
                    continue;
                }

                // accumulate the distance
                mainCurve.StartDistanceAlong += distanceToMoveAlong;
            }
        }
        #endregion
    }
}
