namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    /// <summary>
    /// Some kind of what inrastructure related model to create/edit
    /// </summary>
    public enum InfrastructureParametersKind
    {
        /// <summary>
        /// Undefined type.
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// Road type.
        /// </summary>
        Road = 1,

        /// <summary>
        /// Alignment type.
        /// </summary>
        Alignment = 2,

        /// <summary>
        /// Cross-section template type.
        /// </summary>
        CrossSectionTemplate = 3,

        /// <summary>
        /// Horizontal-alignment type.
        /// </summary>
        HorizontalAlignment = 4,

        /// <summary>
        /// Vertical-alignment type.
        /// </summary>
        VerticalAlignment = 5,

        /// <summary>
        /// Cross-section type.
        /// </summary>
        CrossSection = 6,

        /// <summary>
        /// Cross-section-point-connections type.
        /// </summary>
        CrossSectionPointConnections = 7,

        /// <summary>
        /// Station-Equation type.
        /// </summary>
        StationEquation = 8,
    }
}
