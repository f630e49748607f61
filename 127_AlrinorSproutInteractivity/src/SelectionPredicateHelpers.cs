using Alrinor.Sprout.Geometry;

namespace Alrinor.Sprout.Interactivity
{
    /// <summary>
    /// Rules for picking linear shapes.
    /// </summary>
    internal static class SelectionPredicateHelpers
    {
        /// <summary>
        /// A line segment shape can be selected when visibility is not asked for or it is visible,
        /// and, when only unlocked shapes are asked for, its layer is not locked.
        /// </summary>
        public static bool IsEntireLineSegmentValidForSelection(StyledShape shape, SelectionOptions selection)
        {
            var layeredShape = shape as LayeredStyledShape;
            if (layeredShape == null)
            {
                return true;
            }

            if (selection.OnlyVisible && !layeredShape.Visible)
            {
                return false;
            }

            return !selection.OnlyUnlocked || layeredShape.Layer == null || !layeredShape.Layer.IsLocked;
        }
    }
}
