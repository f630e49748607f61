using WorkspaceLayers = Alrinor.Sprout.Workspace.PredefinedLayers;

namespace Alrinor.Sprout.Interactivity
{
    /// <summary>
    /// Ids of the predefined layers that the shape manager treats specially. Layers the workspace
    /// defines carry its ids; the others (cross-section plan and ordinates, tracking, nominal
    /// heights, alignment geometry) are known by their names.
    /// </summary>
    internal static class PredefinedLayerIds
    {
        public const string CrossSectionPlan = nameof(CrossSectionPlan);
        public const string CrossSectionCenterlineGrid = WorkspaceLayers.CrossSectionCenterlineGridLayerId;
        public const string MaterialLayer = WorkspaceLayers.MaterialLayerId;
        public const string CrossSectionContructionPoint = WorkspaceLayers.CrossSectionContructionPointLayerId;
        public const string CrossSectionActiveVerticalOrdinate = nameof(CrossSectionActiveVerticalOrdinate);
        public const string CrossSectionActiveHorizontalOrdinate = nameof(CrossSectionActiveHorizontalOrdinate);
        public const string TrackingTargetPositions = nameof(TrackingTargetPositions);
        public const string TrackingAllTelescopePositions = nameof(TrackingAllTelescopePositions);
        public const string CrossSection = WorkspaceLayers.CrossSectionId;
        public const string NominalHeights = nameof(NominalHeights);
        public const string MvsSparsePointCloud = WorkspaceLayers.MvsSparsePointCloudLayerId;
        public const string MvsDensePointCloud = WorkspaceLayers.MvsDensePointCloudLayerId;
        public const string ActiveRoadElement = WorkspaceLayers.ActiveRoadElementLayerId;
        public const string AlignmentGeometry = nameof(AlignmentGeometry);
        public const string STP3DAlignmentGeometry = nameof(STP3DAlignmentGeometry);
        public const string STP2DAlignmentGeometry = nameof(STP2DAlignmentGeometry);
        public const string Scan = WorkspaceLayers.ScanLayerId;
    }
}
