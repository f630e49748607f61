/*
 * Sorts a slope result into local-manual or manual. Both require SlopeManualDesign to equal
 * "Design"; they differ only on whether OffsetDirection is Undefined. So for any one result at
 * most one of the two is true, and both are false when the slope text is anything else.
 */
using Alrinor.Sprout.Dom.Stakeout.Applications;

namespace Alrinor.Sprout.Dom
{
    public static class RoadSlopmiviLorResultExtensions
    {
        #region Constants

        /// <summary>
        /// This slope value means design slope
        /// </summary>
        public const string DesignSlope = "Design";

        #endregion

        #region Public Methods and Operators

        public static bool IsLocalManual(this IRoadSlopmiviLorResult roadSlopmiviLorResult)
        {
            // string.Equals here is ordinal and case-sensitive, so "design" does not match, and a
            // null SlopeManualDesign gives false.
            return (string.Equals(roadSlopmiviLorResult.SlopeManualDesign, DesignSlope))
                   && (roadSlopmiviLorResult.OffsetDirection == OffsetDirectionKind.Undefined);
        }

        public static bool IsManual(this IRoadSlopmiviLorResult roadSlopmiviLorResult)
        {
            if (roadSlopmiviLorResult == null)
            {
                throw new System.ArgumentNullException(nameof(roadSlopmiviLorResult));
            }

            // This is the same test as IsLocalManual with the offset condition inverted, so it is
            // true only for a design slope with a defined offset direction.
            return (string.Equals(roadSlopmiviLorResult.SlopeManualDesign, DesignSlope))
                   && (roadSlopmiviLorResult.OffsetDirection != OffsetDirectionKind.Undefined);
        }

        #endregion
    }
}
