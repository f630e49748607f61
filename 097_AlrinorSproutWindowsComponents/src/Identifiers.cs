namespace Alrinor.Sprout.Windows.Components
{
    /// <summary>Ids of the SproutIds kind that this assembly's callers use; a command id is the key its command is registered under, any other value is its own name.</summary>
    internal static class SproutIds
    {
        public const string Button = "Button";
        public const string TimeSeriesPointId = "TimeSeriesPointId";

        internal static class ContextMenu
        {
            public const string AdjustmentProcessingResultStore = "StoreNetworkResultCommand";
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
            public const string RoadSurveyPointsReport = "OpenRoadSurveyReport";
            public const string RoverGNSSMode = "RoverGNSSMode";
            public const string SPPGNSSMode = "SPPGNSSMode";
            public const string SetGNSSMode = "SetGNSSMode";
            public const string SetsOfAnglesWizard = "SetsOfAnglesWizard";
            public const string SetupWizard = "SetupWizard";
            public const string StakedPointsReport = "OpenStakedPointsReport";
            public const string StakedRoadPointsReport = "OpenRoadStakeoutReport";
            public const string SurfaceReport = "OpenSurfaceReport";
            public const string TPSInstrumentSetupReport = "OpenTPSInstrumentSetupReport";
            public const string TPSMeasureForesightApplicationReport = "OpenTPSMeasureForesightApplicationReport";
            public const string TimeSeriesPointReport = "OpenTimeSeriesPointResultReport";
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

    /// <summary>Ids of the ApplicationCommandIdentifiers kind that this assembly's callers use; a command id is the key its command is registered under, any other value is its own name.</summary>
    internal static class ApplicationCommandIdentifiers
    {
        public const string Evaluation_Edit_Gnss_BaselineTargetCode = "Evaluation_Edit_Gnss_BaselineTargetCode";
        public const string General_Edit_Delete = Contracts.ApplicationCommandKeys.Delete;
        public const string Operation_Edit_Alignment = Contracts.ApplicationCommandKeys.EditInfrastructure;
        public const string Operation_Edit_NewPointCode = "Operation_Edit_NewPointCode";
        public const string Operation_GNSS_EditAntenna = "Operation_GNSS_EditAntenna";
        public const string Operation_GNSS_EditAntennaHeight = "Operation_GNSS_EditAntennaHeight";
        public const string Operation_Import_Gnss_DownloadFromGpsReceiver = ApplicationCommandId.DownloadGNSSData;
        public const string Operation_Prediction_SVOT = "Operation_Prediction_SVOT";
        public const string Report_PreviewComparisonMapReport = "OpenComparisonMapReport";
        public const string Report_PreviewCutFillMapReport = "OpenCutFillMapReport";
        public const string Report_PreviewDataSourceReport = "OpenDataSourceReport";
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

    /// <summary>Ids of the CommandNames kind that this assembly's callers use; a command id is the key its command is registered under, any other value is its own name.</summary>
    internal static class CommandNames
    {
        public const string AddAlignmentSegmentCommandAbove = Contracts.ApplicationCommandKeys.EditInfrastructureAddAbove;
        public const string AddAlignmentSegmentCommandBelow = Contracts.ApplicationCommandKeys.EditInfrastructureAddBelow;
        public const string CogoShiftRotateScaleIfcObjectCommand = "OpenShiftRotateScaleWizard";
        public const string CogoShiftRotateScaleWizard = "OpenShiftRotateScaleWizard";
        public const string EditInfrastructureCommand = Contracts.ApplicationCommandKeys.EditInfrastructure;
        public const string ExportToGlobal = "ExportToGlobal";
        public const string Rename = "Rename";
        public const string UnDeleteTechnicalPoint = Contracts.ApplicationCommandKeys.UndeleteTechnicalPoint;
        public const string ViewImageGroup = Contracts.ApplicationCommandKeys.OpenImageGroupViewer;
    }

    /// <summary>Ids of the CommandIds kind that this assembly's callers use; a command id is the key its command is registered under, any other value is its own name.</summary>
    internal static class CommandIds
    {
        public const string AddBoundariesToSurface = "AddBoundariesToSurface";
        public const string AddBreaklineToSurface = Contracts.ApplicationCommandKeys.AddBreaklineToSurface;
        public const string AssignBoundariesToSurface = Contracts.ApplicationCommandKeys.AddBoundaryToSurface;
        public const string ConvertLine = Contracts.ApplicationCommandKeys.ConvertToLine;
        public const string ConvertSplineSegment = Contracts.ApplicationCommandKeys.ConvertToSpline;
        public const string CopyAllFromLayerToLibrary = "CopyAllFromLayerToLibrary";
        public const string CopyAllPointsFromLayerToLibrary = "CopyAllPointsFromLayerToLibrary";
        public const string CopyFeatureToAlignmentLibrary = "CopyFeatureToAlignmentLibrary";
        public const string CopyFeatureToLibrary = "CopyFeatureToLibrary";
        public const string CopyFeatureToRoadLibrary = "CopyFeatureToRoadLibrary";
        public const string CopyPointsToLibrary = Contracts.ApplicationCommandKeys.CopyFeaturePointsToLibrary;
        public const string ModifyPointComponents = Contracts.ApplicationCommandKeys.AddBetween;
        public const string ModifyShape = "ModifyShape";
        public const string RemoveBreaklineToSurface = Contracts.ApplicationCommandKeys.RemoveBreaklineFromSurface;
        public const string RenameFeature = "RenameFeature";
        public const string RenderLineClockwise = Contracts.ApplicationCommandKeys.ReverseShape;
        public const string SplitLine = Contracts.ApplicationCommandKeys.SplitFeatures;
        public const string TabAttributeTable = Contracts.ApplicationCommandKeys.OpenDataAttributeTable;
        public const string TabExcludeFromMaterialSurface = "ExcludeFromMaterialLayer";
        public const string TabRename = "TabRename";
    }

    /// <summary>Ids of the ApplicationCommandId kind that this assembly's callers use; a command id is the key its command is registered under, any other value is its own name.</summary>
    internal static class ApplicationCommandId
    {
        public const string AddToReferenceStationFavourites = "AddGNSSReferenceStationToFavourites";
        public const string CenterToGNSSReferenceStation = Contracts.ApplicationCommandKeys.GNSSReferenceStationCenterTo;
        public const string DownloadGNSSData = "DownloadGNSSData";
        public const string RemoveFromReferenceStationFavourites = "RemoveGNSSReferenceStationFromFavourites";
        public const string RemoveGNSSProcessing = Contracts.ApplicationCommandKeys.ClearGNSSProcessingResult;
        public const string StoreGNSSProcessing = Contracts.ApplicationCommandKeys.StoreGNSSProcessingResult;
    }

    /// <summary>Ids of the ApplicationCommandIds kind that this assembly's callers use; a command id is the key its command is registered under, any other value is its own name.</summary>
    internal static class ApplicationCommandIds
    {
        public const string Delete = "Delete";
        public const string MvsProcessingResultStore = Contracts.ApplicationCommandKeys.StoreMvsProcessingResult;
        public const string ResetAllProcessingToolReferences = "ClearAllGNSSModes";
        public const string SelectObject = Contracts.ApplicationCommandKeys.SelectItem;
        public const string SetsOfAnglesWizard = "OpenSetsOfAnglesWizard";
        public const string StationWizard = "OpenSetupWizard";
        public const string TimeSeriesPoint = "TimeSeriesPoint";
    }

    /// <summary>Ids of the CommandKey kind that this assembly's callers use; a command id is the key its command is registered under, any other value is its own name.</summary>
    internal static class CommandKey
    {
        public const string AlignmentPointAddLeftKey = Contracts.ApplicationCommandKeys.EditInfrastructureAddAbove;
        public const string AlignmentPointAddRightKey = Contracts.ApplicationCommandKeys.EditInfrastructureAddBelow;
        public const string CreateRoadElementSurfaceLayerKey = "CreateRoadElementSurface";
        public const string LinkAlignmentPointsKey = Contracts.ApplicationCommandKeys.LinkCrossSectionPointsConnections;
        public const string UnlinkAlignmentPointsKey = Contracts.ApplicationCommandKeys.UnlinkCrossSectionPointsConnections;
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

    /// <summary>Ids of the WindowsCommandConstants kind that this assembly's callers use; a command id is the key its command is registered under, any other value is its own name.</summary>
    internal static class WindowsCommandConstants
    {
        public const string New = Contracts.ApplicationCommandKeys.AddItemsToNewImageGroup;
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

    /// <summary>Ids of the CommandName kind that this assembly's callers use; a command id is the key its command is registered under, any other value is its own name.</summary>
    internal static class CommandName
    {
        public const string AddSpatialObjectToLibrary = Contracts.ApplicationCommandKeys.ConvertTurningPointsToLibraryPoints;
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

    /// <summary>Ids of the InterfaceNames kind that this assembly's callers use; a command id is the key its command is registered under, any other value is its own name.</summary>
    internal static class InterfaceNames
    {
        public const string ExcludeFromMaterialSurfaceIName = "ExcludeFromMaterialLayer";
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

    /// <summary>Ids of the ApplicationCommands kind that this assembly's callers use; a command id is the key its command is registered under, any other value is its own name.</summary>
    internal static class ApplicationCommands
    {
        public const string AddItemsToNewScanGroup = Contracts.ApplicationCommandKeys.AddItemsToNewScanGroup;
        public const string AddPointLabel = Contracts.ApplicationCommandKeys.AddBetween;
        public const string AddPointsToSurface = Contracts.ApplicationCommandKeys.AddPointsToSurface;
        public const string AddToSurface = Contracts.ApplicationCommandKeys.AddToSurface;
        public const string AssignAsOverallBoundary = Contracts.ApplicationCommandKeys.AddBoundaryToSurface;
        public const string Auto = "CancelFixingCommand";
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
        public const string Fix = "FixPositionCommand";
        public const string FixHeight = "FixHeightCommand";
        public const string FixPositionAndHeight = "FixPositionAndHeightCommand";
        public const string ImageGroupViewer = Contracts.ApplicationCommandKeys.OpenImageGroupViewer;
        public const string NavigateToNextProject = "NavigateToNextProject";
        public const string NavigateToPrevProject = "NavigateToPrevProject";
        public const string NewCrossSectionTemplate = "Cross Section Template";
        public const string NewMaterialLayer = "Material Layer";
        public const string NextMeasurementComponent = "NextMeasurementComponent";
        public const string PrevMeasurementComponent = "PrevMeasurementComponent";
        public const string Refresh = "Refresh";
        public const string RemovePointsFromSurface = Contracts.ApplicationCommandKeys.RemovePointsFromSurface;
        public const string RemoveSoftEdge = "RemoveSoftEdge";
        public const string Rename = "Rename";
        public const string RenameTool = "RenameTool";
        public const string ReverseFeatureGeometry = Contracts.ApplicationCommandKeys.ReverseShape;
        public const string ShowImageObservations = Contracts.ApplicationCommandKeys.OpenImageGroupViewerStereoPair;
        public const string SplitFeatures = "SplitFeatures";
        public const string ToggleDockingMode = "ToggleDockingMode";
        public const string Undelete = Contracts.ApplicationCommandKeys.UndeleteTechnicalPoint;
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

    /// <summary>Command names of the Command kind that this assembly's callers use; a command id is the key its command is registered under, any other value is its own name.</summary>
    internal static class Command
    {
        public const string CopyCsCoordinateComponents = Contracts.ApplicationCommandKeys.CopyCscsModelsToGlobalCatalog;
        public const string PasteCsCoordinateComponents = "PasteCsCoordinateComponents";
        public const string RenameTool = "RenameTool";
        public const string ToggleInfrastructure = Contracts.ApplicationCommandKeys.EditInfrastructure;
    }
}
