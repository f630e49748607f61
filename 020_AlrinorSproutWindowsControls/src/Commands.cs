namespace Alrinor.Sprout.Windows.Controls
{
    using System.Windows.Input;

    /// <summary>
    /// Routed commands shared by the views; each one is identified by the name passed here together
    /// with this owner type.
    /// </summary>
    public static class Commands
    {
        /// <summary>
        /// Align the physical position of a PointOfInterest (POI) to a computed position.
        /// </summary>
        public static readonly RoutedCommand AlignmentPointOfInterestToLibraryPoint =
            new RoutedCommand("AlignmentPointOfInterestToLibraryPoint", typeof(Commands));

        /// <summary>
        /// Closes category
        /// </summary>
        public static readonly RoutedCommand CloseCategory = new RoutedCommand("CloseCategory", typeof(Commands));

        /// <summary>
        /// Convert virtual point to library object
        /// </summary>
        public static readonly RoutedCommand ConvertToLibraryObject =
            new RoutedCommand("ConvertToLibraryObject", typeof(Commands));
        
        /// <summary>
        /// Creates control point.
        /// </summary>
        public static readonly RoutedCommand CreateControlPoint = new RoutedCommand("CreateControlPoint", typeof(Commands));

        /// <summary>
        /// Deletes the selected item from parent container.
        /// </summary>
        public static readonly RoutedCommand DeleteActiveItem = new RoutedCommand("DeleteActiveItem", typeof(Commands));

        /// <summary>
        /// Imports a CSCS field file.
        /// </summary>
        public static readonly RoutedCommand ImportCscsFieldFile = new RoutedCommand("ImportCscsFieldFile", typeof(Commands));

        /// <summary>
        /// Imports a geoid field file.
        /// </summary>
        public static readonly RoutedCommand ImportGeoidFieldFile = new RoutedCommand("ImportGeoidFieldFile", typeof(Commands));

        /// <summary>
        /// Transform a level measured virtual point to library point
        /// </summary>
        public static readonly RoutedCommand LevelMeasuredVirtualPointToLibraryPoint =
            new RoutedCommand("LevelMeasuredVirtualPointToLibraryPoint", typeof(Commands));
        
        /// <summary>
        /// Opens specified category flyout.
        /// </summary>
        public static readonly RoutedCommand OpenCategoryFlyout =
            new RoutedCommand("OpenCategoryFlyout", typeof(Commands));

        /// <summary>
        /// Opens property flyout.
        /// </summary>
        public static readonly RoutedCommand OpenPropertyFlyout = new RoutedCommand("OpenPropertyFlyout", typeof(Commands));

        /// <summary>
        /// Changes projection to orthometric.
        /// </summary>
        public static readonly RoutedCommand OrthometricProjection =
            new RoutedCommand("OrthometricProjection", typeof(Commands));

        /// <summary>
        /// Changes projection to perspective.
        /// </summary>
        public static readonly RoutedCommand PerspectiveProjection =
            new RoutedCommand("PerspectiveProjection", typeof(Commands));

        /// <summary>
        /// Remove image from image group.
        /// </summary>
        public static readonly RoutedCommand RemoveFromImageGroup =
            new RoutedCommand("RemoveFromImageGroup", typeof(Commands));

        /// <summary>
        /// Remove scan from scan group.
        /// </summary>
        public static readonly RoutedCommand RemoveFromScanGroup =
            new RoutedCommand("RemoveFromScanGroup", typeof(Commands));

        /// <summary>
        /// Remove image observation.
        /// </summary>
        public static readonly RoutedCommand RemoveImageObservation =
            new RoutedCommand("RemoveImageObservation", typeof(Commands));

        /// <summary>
        /// Command for resetting zoom to default.
        /// </summary>
        public static readonly RoutedCommand ResetCamera =
            new RoutedCommand("ResetCamera", typeof(Commands));

        /// <summary>
        /// Owned by Commands like the rest, so the handler is found by routing through the element
        /// tree rather than by the name string.
        /// </summary>
        public static readonly RoutedCommand ResetStationScale =
            new RoutedCommand("ResetStationScale", typeof(Commands));

        /// <summary>
        /// Scan to library point
        /// </summary>
        public static readonly RoutedCommand ScanToLibraryPoint =
            new RoutedCommand("ScanToLibraryPoint", typeof(Commands));

        /// <summary>
        /// Sends the active coordinatesystem to the globalcatalog.
        /// </summary>
        public static readonly RoutedCommand SendCoordinateSystemToGlobalCatalog =
            new RoutedCommand("SendCoordinateSystemToGlobalCatalog", typeof(Commands));

        /// <summary>
        /// Sends the active image to the globalcatalog.
        /// </summary>
        public static readonly RoutedCommand SendImageToGlobalCatalog =
           new RoutedCommand("SendImageToGlobalCatalog", typeof(Commands));

        /// <summary>
        /// Assigns control point to GNSS instrument setup.
        /// </summary>
        public static readonly RoutedCommand AssignControlPointToGNSSInstrumentSetup =
            new RoutedCommand("AssignControlPointToGNSSInstrument", typeof(Commands));

        /// <summary>
        /// Shows computing steps
        /// </summary>
        public static readonly RoutedCommand ShowEquations =
            new RoutedCommand("ShowEquations", typeof(Commands));
    }
}
