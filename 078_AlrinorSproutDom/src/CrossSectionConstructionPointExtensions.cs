using System;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Dom
{
    /// <summary>
    /// Provides a set of extension methods for <see cref="ICrossSectionConstructionPoint"/> interface defined methods.
    /// </summary>
    public static class CrossSectionConstructionPointExtensions
    {
        /// <summary>
        /// Gets the position of the construction point, allowing for undefined values.
        /// If the <see cref="Vector2D.Y"/> value of <see cref="ICrossSectionConstructionPoint.Position"/> is defined, the position will be returned.
        /// If it is undefined and <see cref="ICrossSectionConstructionPoint.Slope"/> and the x position are defined, then the position <see cref="Vector2D.Y"/> value is
        /// calculated based on this slope value and the x position of
        ///  <see cref="ICrossSectionConstructionPoint.Position"/>. 
        /// Otherwise the position is returned as it is.
        /// </summary>
        /// <param name="crossSectionConstructionPoint">The cross section construction point.</param>
        /// <exception cref="System.ArgumentNullException">crossSectionConstructionPoint</exception>
        public static Vector2D GetPosition(this ICrossSectionConstructionPoint crossSectionConstructionPoint)
        {
            if (crossSectionConstructionPoint == null)
            {
                throw new ArgumentNullException(nameof(crossSectionConstructionPoint));
            }

            // The height is derived only when Y is missing and both the slope and X are present.
            // For example, X = 4 and Slope = -0.02 give Y = -0.08. If Y is missing and either
            // input is NaN, the stored position is returned unchanged, NaN Y included.
            return double.IsNaN(crossSectionConstructionPoint.Position.Y) 
                ? double.IsNaN(crossSectionConstructionPoint.Slope) || double.IsNaN(crossSectionConstructionPoint.Position.X)
                    ? crossSectionConstructionPoint.Position 
                    : new Vector2D(crossSectionConstructionPoint.Position.X, crossSectionConstructionPoint.Position.X * crossSectionConstructionPoint.Slope)
                :  crossSectionConstructionPoint.Position;
        }

        /// <summary>
        /// Determines whether this instance is a side slope point.
        /// </summary>
        /// <param name="crossSectionConstructionPoint">The cross section construction point.</param>
        /// <returns>
        ///   <c>true</c> if the specified construction point is side slope; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsSideSlope(this ICrossSectionConstructionPoint crossSectionConstructionPoint)
        {
            if (crossSectionConstructionPoint == null)
            {
                throw new ArgumentNullException(nameof(crossSectionConstructionPoint));
            }

            // A cut slope counts only when it is defined and not zero. When it does not count, the
            // fill slope decides.
            if (!double.IsNaN(crossSectionConstructionPoint.CutSlope) && crossSectionConstructionPoint.CutSlope != 0)
            {
                return true;
            }

            if (!double.IsNaN(crossSectionConstructionPoint.FillSlope))
            {
                // A defined fill slope of zero means the point is not a side slope.
                return !(crossSectionConstructionPoint.FillSlope == 0);
            }

            // This is reached when the cut slope is NaN or zero and the fill slope is NaN.
            return false;
        }
    }
}
