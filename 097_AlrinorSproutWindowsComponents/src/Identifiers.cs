namespace Alrinor.Sprout.Windows.Components
{
    /// <summary>Ids of the SproutIds kind that this assembly's callers use; each value is its own name.</summary>
    internal static class SproutIds
    {
        public const string Button = "Button";
        public const string TimeSeriesPointId = "TimeSeriesPointId";

        internal static class ContextMenu
        {
            public const string AdjustmentProcessingResultStore = "AdjustmentProcessingResultStore";
            public const string AdjustmentResultStore = "AdjustmentResultStore";
            public const string AutoGNSSMode = "AutoGNSSMode";
            public const string MvsProcessingResultStore = "MvsProcessingResultStore";
            public const string ReferenceGNSSMode = "ReferenceGNSSMode";
            public const string Remove = "Remove";
            public const string RemoveFromScanGroup = Contracts.ApplicationCommandKeys.RemoveFromScanGroup;
            public const string RemoveFromSurface = Contracts.ApplicationCommandKeys.RemoveFromSurface;
            public const string RemoveVertices = "RemoveVertices";
            public const string ResetAllAutoGNSSMode = "ResetAllAutoGNSSMode";
            public const string ResetAutoGNSSMode = "ResetAutoGNSSMode";
            public const string RoadSurveyPointsReport = "RoadSurveyPointsReport";
            public const string RoverGNSSMode = "RoverGNSSMode";
            public const string SPPGNSSMode = "SPPGNSSMode";
            public const string SetGNSSMode = "SetGNSSMode";
            public const string SetsOfAnglesWizard = "SetsOfAnglesWizard";
            public const string SetupWizard = "SetupWizard";
            public const string StakedPointsReport = "StakedPointsReport";
            public const string StakedRoadPointsReport = "StakedRoadPointsReport";
            public const string SurfaceReport = "SurfaceReport";
            public const string TPSInstrumentSetupReport = "TPSInstrumentSetupReport";
            public const string TPSMeasureForesightApplicationReport = "TPSMeasureForesightApplicationReport";
            public const string TimeSeriesPointReport = "TimeSeriesPointReport";
        }
    }

    /// <summary>Ids of the ImageKeys kind that this assembly's callers use; each value is its own name.</summary>
    internal static class ImageKeys
    {
        public const string AddRemove = "AddRemove";
        public const string AdjustmentResultStore = "AdjustmentResultStore";
        public const string AdvancedClassification = "AdvancedClassification";
        public const string BasicClassification = "BasicClassification";
        public const string FulfilledRestriction = "FulfilledRestriction";
        public const string GNSSAutoMode = "GNSSAutoMode";
        public const string GNSSModeReset = "GNSSModeReset";
        public const string GNSSReferenceMode = "GNSSReferenceMode";
        public const string GNSSRoverMode = "GNSSRoverMode";
        public const string GNSSSPPMode = "GNSSSPPMode";
        public const string GenericReport = "GenericReport";
        public const string Information = "Information";
        public const string MvsProcessingStore = "MvsProcessingStore";
        public const string Remove = "Remove";
        public const string RenameView = "RenameView";
        public const string SelectObject = "SelectObject";
        public const string SetsOfAngles = "SetsOfAngles";
        public const string TimeSeriesPoint = "TimeSeriesPoint";
        public const string Wizard = "Wizard";
    }

    /// <summary>Ids of the ApplicationCommandIdentifiers kind that this assembly's callers use; each value is its own name.</summary>
    internal static class ApplicationCommandIdentifiers
    {
        public const string Evaluation_Edit_Gnss_BaselineTargetCode = "Evaluation_Edit_Gnss_BaselineTargetCode";
        public const string General_Edit_Delete = Contracts.ApplicationCommandKeys.Delete;
        public const string Operation_Edit_Alignment = "Operation_Edit_Alignment";
        public const string Operation_Edit_NewPointCode = "Operation_Edit_NewPointCode";
        public const string Operation_GNSS_EditAntenna = "Operation_GNSS_EditAntenna";
        public const string Operation_GNSS_EditAntennaHeight = "Operation_GNSS_EditAntennaHeight";
        public const string Operation_Import_Gnss_DownloadFromGpsReceiver = "Operation_Import_Gnss_DownloadFromGpsReceiver";
        public const string Operation_Prediction_SVOT = "Operation_Prediction_SVOT";
        public const string Report_PreviewComparisonMapReport = "Report_PreviewComparisonMapReport";
        public const string Report_PreviewCutFillMapReport = "Report_PreviewCutFillMapReport";
        public const string Report_PreviewDataSourceReport = "Report_PreviewDataSourceReport";
    }

    /// <summary>Ids of the KnownIcons kind that this assembly's callers use; each value is its own name.</summary>
    internal static class KnownIcons
    {
        public const string AreaIcon = "AreaIcon";
        public const string CopyIcon = "CopyIcon";
        public const string EditCode = "EditCode";
        public const string LayerIcon = "LayerIcon";
        public const string LibraryIcon = "LibraryIcon";
        public const string RenameIcon = "RenameIcon";
        public const string SurfaceIcon = "SurfaceIcon";
        public const string Symbol = "Symbol";
        public const string Table = "Table";
    }

    /// <summary>Ids of the CommandNames kind that this assembly's callers use; each value is its own name.</summary>
    internal static class CommandNames
    {
        public const string AddAlignmentSegmentCommandAbove = "AddAlignmentSegmentCommandAbove";
        public const string AddAlignmentSegmentCommandBelow = "AddAlignmentSegmentCommandBelow";
        public const string CogoShiftRotateScaleIfcObjectCommand = "CogoShiftRotateScaleIfcObjectCommand";
        public const string CogoShiftRotateScaleWizard = "CogoShiftRotateScaleWizard";
        public const string EditInfrastructureCommand = "EditInfrastructureCommand";
        public const string ExportToGlobal = "ExportToGlobal";
        public const string Rename = "Rename";
        public const string UnDeleteTechnicalPoint = "UnDeleteTechnicalPoint";
        public const string ViewImageGroup = "ViewImageGroup";
    }

    /// <summary>Ids of the CommandIds kind that this assembly's callers use; each value is its own name.</summary>
    internal static class CommandIds
    {
        public const string AddBoundariesToSurface = "AddBoundariesToSurface";
        public const string AddBreaklineToSurface = Contracts.ApplicationCommandKeys.AddBreaklineToSurface;
        public const string AddPointToFeature = "AddPointToFeature";
        public const string AssignBoundariesToSurface = Contracts.ApplicationCommandKeys.AddBoundaryToSurface;
        public const string ConvertLine = "ConvertLine";
        public const string ConvertSplineSegment = "ConvertSplineSegment";
        public const string CopyAllFromLayerToLibrary = "CopyAllFromLayerToLibrary";
        public const string CopyAllPointsFromLayerToLibrary = "CopyAllPointsFromLayerToLibrary";
        public const string CopyFeatureToAlignmentLibrary = "CopyFeatureToAlignmentLibrary";
        public const string CopyFeatureToLibrary = "CopyFeatureToLibrary";
        public const string CopyFeatureToRoadLibrary = "CopyFeatureToRoadLibrary";
        public const string CopyPointsToLibrary = "CopyPointsToLibrary";
        public const string ModifyPointComponents = "ModifyPointComponents";
        public const string ModifyShape = "ModifyShape";
        public const string RemoveBreaklineToSurface = Contracts.ApplicationCommandKeys.RemoveBreaklineFromSurface;
        public const string RenameFeature = "RenameFeature";
        public const string RenderLineClockwise = "RenderLineClockwise";
        public const string SplitLine = "SplitLine";
        public const string TabAttributeTable = "TabAttributeTable";
        public const string TabExcludeFromMaterialSurface = "TabExcludeFromMaterialSurface";
        public const string TabRename = "TabRename";
    }

    /// <summary>Ids of the ApplicationCommandId kind that this assembly's callers use; each value is its own name.</summary>
    internal static class ApplicationCommandId
    {
        public const string AddToReferenceStationFavourites = "AddToReferenceStationFavourites";
        public const string CenterToGNSSReferenceStation = "CenterToGNSSReferenceStation";
        public const string DownloadGNSSData = "DownloadGNSSData";
        public const string ProcessGNSSBaseline = "ProcessGNSSBaseline";
        public const string RemoveFromReferenceStationFavourites = "RemoveFromReferenceStationFavourites";
        public const string RemoveGNSSProcessing = "RemoveGNSSProcessing";
        public const string SetReferenceProcessingMode = "SetReferenceProcessingMode";
        public const string StoreGNSSProcessing = "StoreGNSSProcessing";
    }

    /// <summary>Ids of the ApplicationCommandIds kind that this assembly's callers use; each value is its own name.</summary>
    internal static class ApplicationCommandIds
    {
        public const string Delete = "Delete";
        public const string MvsProcessingResultStore = "MvsProcessingResultStore";
        public const string ResetAllProcessingToolReferences = "ResetAllProcessingToolReferences";
        public const string SelectObject = "SelectObject";
        public const string SetsOfAnglesWizard = "SetsOfAnglesWizard";
        public const string StationWizard = "StationWizard";
        public const string TimeSeriesPoint = "TimeSeriesPoint";
    }

    /// <summary>Ids of the CommandKey kind that this assembly's callers use; each value is its own name.</summary>
    internal static class CommandKey
    {
        public const string AlignmentPointAddLeftKey = "AlignmentPointAddLeftKey";
        public const string AlignmentPointAddRightKey = "AlignmentPointAddRightKey";
        public const string CreateRoadElementSurfaceLayerKey = "CreateRoadElementSurfaceLayerKey";
        public const string LinkAlignmentPointsKey = "LinkAlignmentPointsKey";
        public const string UnlinkAlignmentPointsKey = "UnlinkAlignmentPointsKey";
    }

    /// <summary>Ids of the PerspectiveWorkspaceContract kind that this assembly's callers use; each value is its own name.</summary>
    internal static class PerspectiveWorkspaceContract
    {
        public const string ActionContext = "ActionContext";
        public const string ActionEdit = "ActionEdit";
        public const string ActionExport = "ActionExport";
        public const string ActionFormat = "ActionFormat";
        public const string ActionTo = "ActionTo";
        public const string ActionUse = "ActionUse";
    }

    /// <summary>Ids of the DevIconMoonspoon kind that this assembly's callers use; each value is its own name.</summary>
    internal static class DevIconMoonspoon
    {
        public const string ArrowLineDown_image = "ArrowLineDown_image";
        public const string ArrowLineUp_image = "ArrowLineUp_image";
        public const string Context_image = "Context_image";
        public const string Earth_image = "Earth_image";
        public const string NotTransform_image = "NotTransform_image";
        public const string Physics_image = "Physics_image";
    }

    /// <summary>Ids of the ViewResources kind that this assembly's callers use; each value is its own name.</summary>
    internal static class ViewResources
    {
        public const string EditTrimbleCode16 = "EditTrimbleCode16";
        public const string FaceFeature16 = "FaceFeature16";
        public const string JoinFeaturesMenu16 = "JoinFeaturesMenu16";
        public const string Line16 = "Line16";
        public const string RemoveFace16 = "RemoveFace16";
        public const string RenameCode16 = "RenameCode16";
        public const string Surface16 = "Surface16";
    }

    /// <summary>Ids of the StyleResourceKeys kind that this assembly's callers use; each value is its own name.</summary>
    internal static class StyleResourceKeys
    {
        public const string IconNameForNewMessageGroup = "IconNameForNewMessageGroup";
        public const string IconNameForRenameTool = "IconNameForRenameTool";
    }

    /// <summary>Ids of the SystemConstants kind that this assembly's callers use; each value is its own name.</summary>
    internal static class SystemConstants
    {
        public const string ListSeparator = ", ";

        internal static class Testing
        {
            public const string AutomationIdPrefix = "AutomationIdPrefix";
        }
    }

    /// <summary>Ids of the ComponentConstants kind that this assembly's callers use; each value is its own name.</summary>
    internal static class ComponentConstants
    {
        public const string NotificationsKey = "NotificationsKey";
    }

    /// <summary>Ids of the WindowsCommandConstants kind that this assembly's callers use; each value is its own name.</summary>
    internal static class WindowsCommandConstants
    {
        public const string New = "New";
    }

    /// <summary>Ids of the DocumentContextKeys kind that this assembly's callers use; each value is its own name.</summary>
    internal static class DocumentContextKeys
    {
        public const string CatalogKeyDevice = "CatalogKeyDevice";
        public const string CatalogKeyImaging = "CatalogKeyImaging";
        public const string CoordinateSystemManagerDocumentContextKey = "CoordinateSystemManagerDocumentContextKey";
        public const string ProjectPropertyGridPaneKey = "ProjectPropertyGridPaneKey";
    }

    /// <summary>Ids of the StandardTreeCommands kind that this assembly's callers use; each value is its own name.</summary>
    internal static class StandardTreeCommands
    {
        public const string AddToFace = "AddToFace";
        public const string EditTrimbleCode = "EditTrimbleCode";
        public const string JoinTrees = "JoinTrees";
        public const string RemoveFromFace = "RemoveFromFace";
        public const string Rename = "Rename";
    }

    /// <summary>Ids of the CommandName kind that this assembly's callers use; each value is its own name.</summary>
    internal static class CommandName
    {
        public const string AddSpatialObjectToLibrary = "AddSpatialObjectToLibrary";
        public const string SplitLevelLine = "SplitLevelLine";
    }

    /// <summary>Ids of the ContextMenuItemParent kind that this assembly's callers use; each value is its own name.</summary>
    internal static class ContextMenuItemParent
    {
        public const string InsertItem = "InsertItem";
        public const string MessageItem = "MessageItem";
        public const string ObstructionItem = "ObstructionItem";
        public const string PlanningItem = "PlanningItem";
        public const string PositionItem = "PositionItem";
    }

    /// <summary>Ids of the ImageResourcesPack kind that this assembly's callers use; each value is its own name.</summary>
    internal static class ImageResourcesPack
    {
        public const string DeleteLarge = "DeleteLarge";
        public const string DeleteSmall = "DeleteSmall";
        public const string MergeLarge = "MergeLarge";
        public const string MergeSmall = "MergeSmall";
    }

    /// <summary>Ids of the ThemeResources kind that this assembly's callers use; each value is its own name.</summary>
    internal static class ThemeResources
    {
        public const string Component_Layers = "Component_Layers";
    }

    /// <summary>Ids of the StyleResources kind that this assembly's callers use; each value is its own name.</summary>
    internal static class StyleResources
    {
        public const string TabAttributesTable_Icon_Small = "TabAttributesTable_Icon_Small";
        public const string TabRename_Icon_Small = "TabRename_Icon_Small";
    }

    /// <summary>Ids of the MultiResources kind that this assembly's callers use; each value is its own name.</summary>
    internal static class MultiResources
    {
        public const string Edit_RenameIconName = "Edit_RenameIconName";
        public const string LocalToGlobalIconName = "LocalToGlobalIconName";
    }

    /// <summary>Ids of the FontAwesome_color kind that this assembly's callers use; each value is its own name.</summary>
    internal static class FontAwesome_color
    {
        public const string Blue = "Blue";
        public const string Green = "Green";
    }

    /// <summary>Ids of the ImageNames kind that this assembly's callers use; each value is its own name.</summary>
    internal static class ImageNames
    {
        public const string IconLibrary = "IconLibrary";
        public const string IconSmallHorAligmEditor = "IconSmallHorAligmEditor";
    }

    /// <summary>Ids of the InterfaceNames kind that this assembly's callers use; each value is its own name.</summary>
    internal static class InterfaceNames
    {
        public const string ExcludeFromMaterialSurfaceIName = "ExcludeFromMaterialSurfaceIName";
    }

    /// <summary>Ids of the ImageRepository kind that this assembly's callers use; each value is its own name.</summary>
    internal static class ImageRepository
    {

        internal static class ImageKeys
        {
            public const string ComputeFromForwardIntersection = "ComputeFromForwardIntersection";
            public const string ComputeFromFreeStation = "ComputeFromFreeStation";
            public const string ComputeFromRadial = "ComputeFromRadial";
        }
    }

    /// <summary>Ids of the ApplicationCommands kind that this assembly's callers use; each value is its own name.</summary>
    internal static class ApplicationCommands
    {
        public const string AddItemsToNewScanGroup = Contracts.ApplicationCommandKeys.AddItemsToNewScanGroup;
        public const string AddPointLabel = "AddPointLabel";
        public const string AddPointsToSurface = Contracts.ApplicationCommandKeys.AddPointsToSurface;
        public const string AddToSurface = Contracts.ApplicationCommandKeys.AddToSurface;
        public const string AssignAsOverallBoundary = "AssignAsOverallBoundary";
        public const string Auto = "Auto";
        public const string BeginCreateArc = "BeginCreateArc";
        public const string BeginCreateArea = "BeginCreateArea";
        public const string BeginCreateLine = "BeginCreateLine";
        public const string BeginCreateSpline = "BeginCreateSpline";
        public const string CenterTo = "CenterTo";
        public const string ConvertToArc = "ConvertToArc";
        public const string ConvertToLine = "ConvertToLine";
        public const string ConvertToSpline = "ConvertToSpline";
        public const string CopyAllFromLayerToLibrary = "CopyAllFromLayerToLibrary";
        public const string CopyAllPointsFromLayerToLibrary = "CopyAllPointsFromLayerToLibrary";
        public const string CopyFeaturePointsToLibrary = "CopyFeaturePointsToLibrary";
        public const string CopyFeatureToLibrary = "CopyFeatureToLibrary";
        public const string CreateGNSSPlanning = "CreateGNSSPlanning";
        public const string DeleteHole = "DeleteHole";
        public const string Fix = "Fix";
        public const string FixHeight = "FixHeight";
        public const string FixPositionAndHeight = "FixPositionAndHeight";
        public const string ImageGroupViewer = "ImageGroupViewer";
        public const string NavigateToNextProject = "NavigateToNextProject";
        public const string NavigateToPrevProject = "NavigateToPrevProject";
        public const string NewCrossSectionTemplate = "NewCrossSectionTemplate";
        public const string NewMaterialLayer = "NewMaterialLayer";
        public const string NextMeasurementComponent = "NextMeasurementComponent";
        public const string PrevMeasurementComponent = "PrevMeasurementComponent";
        public const string Refresh = "Refresh";
        public const string RemovePointsFromSurface = Contracts.ApplicationCommandKeys.RemovePointsFromSurface;
        public const string RemoveSoftEdge = "RemoveSoftEdge";
        public const string Rename = "Rename";
        public const string RenameTool = "RenameTool";
        public const string ReverseFeatureGeometry = "ReverseFeatureGeometry";
        public const string ShowImageObservations = "ShowImageObservations";
        public const string SplitFeatures = "SplitFeatures";
        public const string ToggleDockingMode = "ToggleDockingMode";
        public const string Undelete = "Undelete";
        public const string ZoomIn = "ZoomIn";
        public const string ZoomOut = "ZoomOut";
    }

    /// <summary>Icon keys that this assembly's menus and filters name; each value is its own name.</summary>
    internal static class Icons
    {
        public const string ComputeVolume = "ComputeVolume";
        public const string CopyAllCommand = "CopyAllCommand";
        public const string CopyCommand = "CopyCommand";
        public const string DoNotUse = "DoNotUse";
        public const string Edit = "Edit";
        public const string LayerTree_Alignments = "LayerTree_Alignments";
        public const string LayerTree_Areas = "LayerTree_Areas";
        public const string LayerTree_Lines = "LayerTree_Lines";
        public const string LayerTree_Points = "LayerTree_Points";
        public const string LayerTree_Roads = "LayerTree_Roads";
        public const string LayerTree_Surfaces = "LayerTree_Surfaces";
        public const string Reset = "Reset";
        public const string TimeSeriesPointChart = "TimeSeriesPointChart";
        public const string Use = "Use";
    }

    /// <summary>Command names of the Command kind that this assembly's callers use; each value is its own name.</summary>
    internal static class Command
    {
        public const string CopyCsCoordinateComponents = "CopyCsCoordinateComponents";
        public const string PasteCsCoordinateComponents = "PasteCsCoordinateComponents";
        public const string RenameTool = "RenameTool";
        public const string ToggleInfrastructure = "ToggleInfrastructure";
    }
}
