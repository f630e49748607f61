/*
 * Defines constant string keys for cursor containers, each set to its own identifier through
 * nameof.
 */
namespace Alrinor.Sprout.Windows.Assets.Contracts
{
    public static class CursorKeys
    {
        /// <summary>
        /// nameof makes this value the text "InfoCursorContainer", so renaming any constant here
        /// also changes its string value.
        /// </summary>
        public const string InfoCursorContainer = nameof(InfoCursorContainer);
        public const string PickGcpCursorContainer = nameof(PickGcpCursorContainer);
        public const string ViewPanningCursorContainer = nameof(ViewPanningCursorContainer);
        public const string ViewRotationCursorContainer = nameof(ViewRotationCursorContainer);
        public const string ViewSelectionCursorContainer = nameof(ViewSelectionCursorContainer);
        /// <summary>Look-Around Navigation Mode.</summary>
        public const string ViewLookAroundCursorContainer = nameof(ViewLookAroundCursorContainer);
    }
}
