namespace Alrinor.Sprout.Windows.Components.UserControls
{
    /// <summary>
    /// Enum with all zoom level kinds
    /// </summary>
    public enum MagnifierZoomLevelKind
    {
        /// <summary>
        /// The undefined zoom level
        /// </summary>
        Undefined,
        /// <summary>
        /// Zoom level 2
        /// </summary>
        ZoomLevel2,
        /// <summary>
        /// Zoom level 3
        /// </summary>
        ZoomLevel3,
        /// <summary>
        /// Zoom level 4
        /// </summary>
        ZoomLevel4,
        /// <summary>
        /// Zoom level 5
        /// </summary>
        ZoomLevel5,
        /// <summary>
        /// Zoom level 6
        /// </summary>
        ZoomLevel6,
        /// <summary>
        /// Zoom level 7
        /// </summary>
        ZoomLevel7,
        /// <summary>
        /// Zoom level 8
        /// </summary>
        ZoomLevel8,
        /// <summary>
        /// Zoom level 9
        /// </summary>
        ZoomLevel9,
        /// <summary>
        /// Zoom level 10
        /// </summary>
        ZoomLevel10
    }
}
