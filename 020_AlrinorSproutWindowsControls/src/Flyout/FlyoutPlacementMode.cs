namespace Alrinor.Sprout.Windows.Controls.Flyout
{
    /// <summary>
    /// Represents the placement of the <see cref="Flyout"/> in respect to <see cref="Flyout.PlacementTarget"/> or <see cref="Flyout.HostElement"/>.
    /// </summary>
    public enum FlyoutPlacementMode
    {
        /// <summary>
        /// Flyout should be displayed above placement target.
        /// </summary>
        Top,

        /// <summary>
        /// Flyout should be displayed below placement target.
        /// </summary>
        Bottom,

        /// <summary>
        /// Flyout should be displayed at left of placement target.
        /// </summary>
        Left,

        /// <summary>
        /// Flyout should be displayed at right of placement target.
        /// </summary>
        Right
    }
}
