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

        /// <summary>
        /// HorAlignmentNode type.
        /// </summary>
        HorAlignmentNode = 9,

        /// <summary>
        /// HorAlignmentSegment type.
        /// </summary>
        HorAlignmentSegment = 10,

        /// <summary>
        /// VertAlignmentNode type.
        /// </summary>
        VertAlignmentNode = 11,

        /// <summary>
        /// VertAlignmentSegment type.
        /// </summary>
        VertAlignmentSegment = 12,

        /// <summary>
        /// CrossSectionNode type.
        /// </summary>
        CrossSectionNode = 13,

        /// <summary>
        /// CrossSectionElement type.
        /// </summary>
        CrossSectionElement = 14,

        /// <summary>
        /// EditorStationEquation type.
        /// </summary>
        EditorStationEquation = 15,

        /// <summary>
        /// OverlayTool type.
        /// </summary>
        OverlayTool = 16,
    }
}
