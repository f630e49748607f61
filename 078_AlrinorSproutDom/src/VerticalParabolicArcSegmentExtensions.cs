using System;
using Alrinor.Sprout.Dom.Infrastructure;

namespace Alrinor.Sprout.Dom
{
    /// <summary>
    /// Static extensions for IVerticalParabolicArcSegment interface
    /// </summary>
    public static class VerticalParabolicArcSegmentExtensions
    {
        #region  Public Methods

        /// <summary>
        /// Determine if <paramref name="verticalParabolicArcSegment"/> is convex
        /// </summary>
        public static bool IsConvex(this IVerticalParabolicArcSegment verticalParabolicArcSegment)
        {
            if (verticalParabolicArcSegment == null)
            {
                throw new ArgumentNullException(nameof(verticalParabolicArcSegment));
            }
            // A negative K means convex; zero is treated as not convex.
            return verticalParabolicArcSegment.K < 0;
        }
        #endregion
    }
}
