using System;
using Alrinor.Sprout.Dom.Infrastructure;

namespace Alrinor.Sprout.Dom
{
    /// <summary>
    /// Static extensions for IVerticalArcSegment interface
    /// </summary>
    public static class VerticalArcSegmentExtensions
    {
        #region  Public Methods


        /// <summary>
        /// Determine if <paramref name="verticalArcSegment"/> is convex
        /// </summary>
        public static bool IsConvex(this IVerticalArcSegment verticalArcSegment)
        {
            if (verticalArcSegment == null)
            {
                throw new ArgumentNullException(nameof(verticalArcSegment));
            }
            // Here the sign convention is the reverse of the parabolic arc: a positive radius
            // means convex, and zero is not convex.
            return verticalArcSegment.Radius > 0;
        }
        #endregion
    }
}
