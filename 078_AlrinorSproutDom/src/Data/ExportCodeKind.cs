namespace Alrinor.Sprout.Dom.Data
{
    /// <summary>
    /// Defines the code export kind.
    /// </summary>
    public enum ExportCodeKind
    {
        /// <summary>
        /// Uses the coding of the data source itself.
        /// </summary>
        Default = 0,

        /// <summary>
        /// Uses a custom coding.
        /// </summary>
        Custom = 1,
        // Names that 016 (Alrinor.Sprout.Windows.Components.Data) uses.
        Description = 2,
        Expression = 3,
        Always = 4
    }
}
