namespace Alrinor.Sprout.Windows
{
    /// <summary>
    /// Different dialog sizing styles
    /// </summary>
    public enum DialogStyle
    {
        /// <summary>
        /// The default dialog style
        /// </summary>
        Default,

        /// <summary>
        /// A size to content dialog style.
        /// </summary>
        SizeToContent,
        // Name that 042 (Alrinor.Sprout.Windows.Components.Wizards) uses.
        Wizard
    }
}
