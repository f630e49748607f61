namespace Alrinor.Sprout.Dom.Gnss
{
    /// <summary>
    /// Specifies how independent sets in one baseline are treated.
    /// </summary>
    public enum AutoProcessingMode
    {
        /// <summary>The unknown</summary>
        Unknown = 0,

        /// <summary>The default</summary>
        Default = 1,

        /// <summary>
        /// Independet sets that contain static points are detected and processed separately with high accuracy settings.
        /// </summary>
        /// <remarks>This mode is not possible with default auto processing.</remarks>
        IndependentSets = 2,
        // Names that 070 (Alrinor.Sprout.Dom.Windows) uses.
        NonStop = 3,

        // Names that 069 (Alrinor.Sprout.Windows.Components.Gnss) uses.
        Automatic = 4,
        PreferRinex = 5
    } // AutoProcessingMode
} // Alrinor.Sprout.Dom.Gnss
