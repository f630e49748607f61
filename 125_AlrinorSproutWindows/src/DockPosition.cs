namespace Alrinor.Sprout.Windows
{
    /// <summary>
    /// Defines in which position the content will be added when gets activated.
    /// </summary>
    public enum DockPosition
    {
        /// <summary>
        /// Add the views on the left.
        /// </summary>
        Left,

        /// <summary>
        /// Add the views on the right.
        /// </summary>
        Right,

        /// <summary>
        /// Add the views on the bottom.
        /// </summary>
        Bottom,

        /// <summary>
        /// Add the views on the top.
        /// </summary>
        Top,

        /// <summary>
        /// Add the views at the bottom left (138 PropertyGridConductorViewModel).
        /// </summary>
        BottomLeft,

        /// <summary>
        /// Show the views in a floating window (138 CreateObjectConductorViewModel).
        /// </summary>
        Floating,
        // Names that 122 (Alrinor.Sprout.Windows.Components.Tools) uses.
        Tabbed,
        Maximized
    }
}
