namespace Alrinor.Sprout.Windows.Controls.Flyout.Placement
{
    using System.Windows;

    /// <summary>
    /// Provides an interface for a placement algorithm that might be used to determine a location on the screen for the <see cref="Flyout"/>.
    /// </summary>
    public interface IPlacementAlgorithm
    {
        /// <summary>
        /// Recalculate the placement for the current position of the <see cref="System.Windows.Controls.Primitives.Popup"/>.
        /// </summary>
        /// <returns>Placement according to the algorithm.</returns>
        PlacementAlgorithmResult CalculatePlacement();

        /// <summary>
        /// Determines whether according to the screen size the whole flyout fits the screen horizontally.
        /// </summary>
        /// <returns>
        /// <c>true</c> if the whole flyout fits horizontally on the screen; otherwise, <c>false</c>.
        /// </returns>
        bool IsFitsHeight();

        /// <summary>
        /// Determines whether according to the screen size the whole flyout fits the screen vertically.
        /// </summary>
        /// <returns>
        /// <c>true</c> if the whole flyout fits vertically on the screen; otherwise, <c>false</c>.
        /// </returns>
        bool IsFitsWidth();

        /// <summary>
        /// Releases this instance.
        /// </summary>
        void Release();

        /// <summary>
        /// Setups the placement for a given <see cref="Flyout"/> item.
        /// </summary>
        /// <param name="flyout">The flyout that is aligned using this algorithm.</param>
        /// <param name="flyoutItem">The <see cref="Flyout"/> item, which is selected to align the flyout content to.</param>
        /// <param name="placementTarget">The initial placement target, which initiated the display of <see cref="Flyout"/> (if any).</param>
        /// <param name="hostElement">The host element, which contains the flyout popup.</param>
        /// <param name="pointOfTarget">The point of the target element, based on which the flyout popup location is calculated.</param>
        void Setup(Flyout flyout, FlyoutItem flyoutItem, FrameworkElement placementTarget, FrameworkElement hostElement, Point pointOfTarget);
    }
}
