namespace Alrinor.Sprout.Windows
{
    /// <summary>
    /// This defininition states how the button size related to the rest of the buttons in the group
    /// </summary>
    public enum ButtonSize
    {
        /// <summary>
        /// Button size small.
        /// </summary>
        Small,

        /// <summary>
        /// Button size medium
        /// </summary>
        Medium,

        /// <summary>
        /// Button size large.
        /// </summary>
        Large
    }
}
