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
    }
}
