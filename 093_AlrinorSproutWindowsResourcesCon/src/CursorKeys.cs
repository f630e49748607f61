/*
 * Defines string keys naming the cursor containers for panning, rotating and selecting a view;
 * each value spells its constant's name.
 */
namespace Alrinor.Sprout.Windows.Resources.Contracts
{
    public static class CursorKeys
    {
        public const string ViewPanningCursorContainer = "ViewPanningCursorContainer";

        public const string ViewRotationCursorContainer = "ViewRotationCursorContainer";

        public const string ViewSelectionCursorContainer = "ViewSelectionCursorContainer";
    }
}
