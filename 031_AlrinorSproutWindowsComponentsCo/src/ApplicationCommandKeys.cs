namespace Alrinor.Sprout.Windows.Components.Contracts
{
    using System;
    using System.Linq;

    /// <summary>
    /// Contains the keys for the application commands.
    /// </summary>
    public static class ApplicationCommandKeys
    {
        // Edit/Geomatics Design Feature Commands
        #region FeatureOperations

        /// <summary>
        /// Command for accepting geometry changed by property grid.
        /// </summary>
        public const string AcceptPropertyGrid = "AcceptPropertyGrid";

        /// <summary>
        /// Command for adding shapes between vertices.
        /// </summary>
        public const string AddBetween = "AddBetween";

        /// <summary>
        /// Command for adding a shape as next vertex.
        /// </summary>
        public const string AddToEnd = "AddToEnd";

        /// <summary>
        /// Command for adding a shape as first vertex.
        /// </summary>
        public const string AddToStart = "AddToStart";

        /// <summary>
        /// Command for beginning arc creation.
        /// </summary>
        public const string BeginCreateArc = "BeginCreateArc";

        /// <summary>
        /// Command for beginning area creation.
        /// </summary>
        public const string BeginCreateArea = "BeginCreateArea";

        /// <summary>
        /// Command for beginning line creation.
        /// </summary>
        public const string BeginCreateLine = "BeginCreateLine";

        /// <summary>
        /// Command for beginning spline creation.
        /// </summary>
        public const string BeginCreateSpline = "BeginCreateSpline";

        /// <summary>
        /// Command for canceling geometry edit by property grid.
        /// </summary>
        public const string CancelPropertyGrid = "CancelPropertyGrid";

        /// <summary>
        /// Command for cancel editing current shape.
        /// </summary>
        public const string CancelShapeEditing = "CancelShapeEditing";

        /// <summary>
        /// Command for closing current shape.
        /// </summary>
        public const string CloseCurrentShape = "CloseCurrentShape";

        /// <summary>
        /// Command for converting current shape to arc.
        /// </summary>
        public const string ConvertToArc = "ConvertToArc";

        /// <summary>
        /// Command for converting current shape to line.
        /// </summary>
        public const string ConvertToLine = "ConvertToLine";

        /// <summary>
        /// Command for converting current shape to spline.
        /// </summary>
        public const string ConvertToSpline = "ConvertToSpline";

        /// <summary>
        /// Command for creating an area object.
        /// </summary>
        public const string CreateObjectArea = "CreateObjectArea";

        /// <summary>
        /// Command for creating a line object.
        /// </summary>
        public const string CreateObjectLine = "CreateObjectLine";

        /// <summary>
        /// Command for finishing shape editing.
        /// </summary>
        public const string FinishShapeEditing = "FinishShapeEditing";

        /// <summary>
        /// Command for combining two or more features into one.
        /// </summary>
        public const string JoinFeatures = "JoinFeatures";

        /// <summary>
        /// Command for removing selected vertices from the current feature.
        /// </summary>
        public const string RemoveFromFeature = "RemoveFromFeature";

        /// <summary>
        /// Command for reveresing the direction of the current shape.
        /// </summary>
        public const string ReverseShape = "ReverseShape";

        /// <summary>
        /// Command for revertign the last shape edit.
        /// </summary>
        public const string RevertLastShapeEdit = "RevertLastShapeEdit";

        /// <summary>
        /// Command for splitting one or more features.
        /// </summary>
        public const string SplitFeatures = "SplitFeatures";

        /// <summary>
        /// Command for updating current shape.
        /// </summary>
        public const string UpdateCurrentShape = "UpdateCurrentShape";

        #endregion

        // Geomatics Adjustment Commands
        #region CalibrationSetCommands

        /// <summary>
        /// The add calibration to set.
        /// </summary>
        public const string AddCalibrationSet = "AddCalibrationSet";
        #endregion

        // Geomatics GNSS Commands
        #region GNSSCommands
        /// <summary>
        /// Assign control point related to GNSS instrument setup.
        /// </summary>
        public const string AssignControlPointToGNSSInstrumentSetup = "AssignControlPointToGNSSInstrumentSetup";

        /// <summary>
        ///  Clears all GNSS VRS from selection.
        /// </summary>
        public const string ClearAllGNSSSelection = "ClearAllGNSSSelection";

        /// <summary>
        /// Closes all windows created by GNSS.
        /// </summary>
        public const string ClearAllGNSSWindows = "GNSS_ClearAllWindows";

        /// <summary>
        /// Clears GNSS Processing result.
        /// </summary>
        public const string ClearGNSSProcessingResult = "ClearGNSSProcessingResult";

        /// <summary>
        /// Closes all GNSS windows.
        /// </summary>
        public const string ClearGNSSWindows = "GNSS_ClearWindows";

        /// <summary>
        /// Command to create a new GNSS Obstruction.
        /// </summary>
        public const string CreateGNSSObstruction = "CreateGNSSObstruction";

        /// <summary>
        /// Command to create a new GNSS Planning
        /// </summary>
        public const string CreateGNSSPlanning = "CreateGNSSPlanning";

        /// <summary>
        /// Command to create a new GNSS Site.
        /// </summary>
        public const string CreateGNSSSite = "CreateGNSSSite";

        /// <summary>
        /// Command to create a new GNSS VRS.
        /// </summary>
        public const string CreateGNSSVRS = "CreateGNSSVRS";

        /// <summary>
        /// The create new calibration set.
        /// </summary>
        public const string CreateNewCalibrationSet = "CreateNewCalibrationSet";

        /// <summary>
        /// Create new GNSS Antenna.
        /// </summary>
        public const string CreateNewGNSSAntenna = "CreateNewGNSSAntenna";

        /// <summary>
        /// Create new GNSS Reference Station.
        /// </summary>
        public const string CreateNewGNSSReferenceStation = "CreateNewGNSSReferenceStation";

        /// <summary>
        /// Export to Elmenex AI Pro Flight.
        /// </summary>
        public const string ExportToElmenexAiProFlight = "ExportToElmenexAiProFlight";

        /// <summary>
        /// Extract GNSS Baselines from a GNSS chain.
        /// </summary>
        public const string ExtractBaselinesFromGNSSChain = "ExtractBaselinesFromGNSSChain";

        /// <summary>
        /// Opens the GNSS Mountpoint Manager.
        /// </summary>
        public const string GNSSDownload = "GNSSDownload";

        /// <summary>
        /// Download data from the Mountpoing.
        /// </summary>
        public const string GNSSDownloadData = "GNSSDownloadData";

        /// <summary>
        /// Opens the GNSS Manager.
        /// </summary>
        public const string GNSSManager = "GNSSManager";

        /// <summary>
        /// Add the GNSS Reference Station to favourites.
        /// </summary>
        public const string GNSSReferenceStationAddToFavourites = "GNSSReferenceStationAddToFavourites";

        /// <summary>
        /// Center to the station.
        /// </summary>
        public const string GNSSReferenceStationCenterTo = "GNSSReferenceStationCenterTo";

        /// <summary>
        /// Remove station from favourites.
        /// </summary>
        public const string GNSSReferenceStationRemoveFromFavourites = "GNSSReferenceStationRemoveFromFavourites";

        /// <summary>
        /// Open the GNSS settings in Advanced mode.
        /// </summary>
        public const string GNSSSettingsAdvanced = "GNSSSettingsAdvanced";

        /// <summary>
        /// Open the GNSS settings in Automatic mode.
        /// </summary>
        public const string GNSSSettingsAutomatic = "GNSSSettingsAutomatic";

        /// <summary>
        /// Open the GNSS settings in Data Filtering mode.
        /// </summary>
        public const string GNSSSettingsDataFiltering = "GNSSSettingsDataFiltering";

        /// <summary>
        /// Open the GNSS settings in the Strategy mode.
        /// </summary>
        public const string GNSSSettingsStrategy = "GNSSSettingsStrategy";

        /// <summary>
        /// Download and extend the Reference Stations, VRS.
        /// </summary>
        public const string GNSSUpdateReferenceStations = "GNSSUpdateReferenceStations";

        /// <summary>
        /// Download the SmartNet stations.
        /// </summary>
        public const string GNSSUpdateSmartNetStations = "GNSSUpdateSmartNetStations";

        /// <summary>
        /// Download SmartNet onpremise stations.
        /// </summary>
        public const string GNSSUpdateSmartNetOnPremiseStations = "GNSSUpdateSmartNetOnPremiseStations";

        /// <summary>
        /// The command to import archived GNSS almanac.
        /// </summary>
        public const string ImportGNSSAlmanac = "ImportGNSSAlmanac";

        /// <summary>
        /// Intended to Open both Post-Processing Chart and Post-Processing Result.
        /// </summary>
        public const string ProcessAndAnalyseGNSS = "ProcessAndAnalyseGNSS";

        /// <summary>
        /// The GNSS Process command.
        /// </summary>
        public const string ProcessGNSS = "GNSS_Process";

        /// <summary>
        /// Process in the Standard mode command.
        /// </summary>
        public const string ProcessGNSSStandard = "ProcessGNSSStandard";

        /// <summary>
        /// Command to set GNSS mode.
        /// </summary>
        public const string SetGNSSMode = "SetGNSSMode";

        /// <summary>
        /// Command to open the GNSS Chart.
        /// </summary>
        public const string ShowGNSSChart = "ShowGNSSChart";

        /// <summary>
        /// Command to store GNSS processing results.
        /// </summary>
        public const string StoreGNSSProcessingResult = "StoreGNSSProcessingResult";

        /// <summary>
        /// Opens Suggested Baselines tool.
        /// </summary>
        public const string SuggestedBaselines = "SuggestedBaselines";

        /// <summary>
        /// Zoom in the GNSS Time line.
        /// </summary>
        public const string ZoomInGNSSTimeLine = "ZoomInGNSSTimeLine";
        #endregion

        // Geomatics Imaging Commands
        #region Imaging

        /// <summary>
        /// Command to clear mass point processing result.
        /// </summary>
        public const string ClearMvsProcessingResult = "ClearMvsProcessingResult";

        /// <summary>
        /// Command to copy an image to the global catalog.
        /// </summary>
        public const string CopyImageToGlobalCatalog = "CopyImageToGlobalCatalog";

        /// <summary>
        /// Command to create an image group object.
        /// </summary>
        public const string CreateObjectImageGroup = "CreateObject_ImageGroup";

        /// <summary>
        /// Command to link image to items
        /// </summary>
        public const string LinkImageToFeatures = "LinkImageToFeatures";

        /// <summary>
        /// Command to link image to items
        /// </summary>
        public const string LinkImageToPoints = "LinkImageToPoints";

        /// <summary>
        /// Command to merge multiple image groups
        /// </summary>
        public const string MergeImageGroups = "MergeImageGroups";

        /// <summary>
        /// Command to start Mass points processing bundle adjustment.
        /// </summary>
        public const string MvsProcessingBundleAdjustment = "MvsProcessingBundleAdjustment";

        /// <summary>
        /// Command to start Mass points processing ortophoto creation.
        /// </summary>
        public const string MvsProcessingCreateOrthophoto = "MvsProcessingCreateOrthophoto";

        /// <summary>
        /// Command to start Mass points processing dense reconstruction.
        /// </summary>
        public const string MvsProcessingDenseReconstruction = "MvsProcessingDenseReconstruction";

        /// <summary>
        /// Command to start Mass points processing filter dense point cloud.
        /// </summary>
        public const string MvsProcessingFilterDensePointCloud = "MvsProcessingFilterDensePointCloud";

        /// <summary>
        /// Command to start Ground control points processing.
        /// </summary>
        public const string MvsProcessingGroundControlPoints = "MvsProcessingGroundControlPoints";

        /// <summary>
        /// Command to remove image group orientation.
        /// </summary>
        public const string MvsProcessingRemoveOrientation = "MvsProcessingRemoveOrientation";

        /// <summary>
        /// Command to start Mass points processing result report.
        /// </summary>
        public const string MvsProcessingResultReport = "MvsProcessingResultReport";

        /// <summary>
        /// Command to start Mass points processing run.
        /// </summary>
        public const string MvsProcessingSettings = "MvsProcessingSettings";

        /// <summary>
        /// Command to start Mass points processing Sfm analysis.
        /// </summary>
        public const string MvsProcessingSfM = "MvsProcessingSfM";

        /// <summary>
        /// The open image group viewer.
        /// </summary>
        public const string OpenImageGroupViewer = "Open_ImageGroupViewer";

        /// <summary>
        /// The open image group viewer in stereo pair mode.
        /// </summary>
        public const string OpenImageGroupViewerStereoPair = "Open_ImageGroupViewer_StereoPair";

        /// <summary>
        /// The open containing folder command.
        /// </summary>
        public const string OpenJobAssetContainingFolder = "OpenJobAssetContainingFolder ";

        /// <summary>
        /// Command to show the image viewer.
        /// </summary>
        public const string ShowImageViewer = "ShowImageViewer";

        /// <summary>
        /// Command to store mass point processing results.
        /// </summary>
        public const string StoreMvsProcessingResult = "StoreMvsProcessingResult";

        #endregion

        // Geomatics Infrastructure Commands
        #region Infrastructure

        /// <summary>
        /// Command to add a string line feature to a material layer.
        /// </summary>
        public const string AddStringLineToMaterialLayer = "AddStringLineToMaterialLayer";

        /// <summary>
        /// Command to copy a cross section template.
        /// </summary>
        public const string CopyCrossSectionTemplate = "CopyCrossSectionTemplate";

        /// <summary>
        /// Command to create a surface for a material layer.
        /// </summary>
        public const string CreateMaterialLayerSurface = "CreateMaterialLayerSurface";

        /// <summary>
        /// Command to create an alignment object.
        /// </summary>
        public const string CreateNewAlignment = "CreateNewAlignment";

        /// <summary>
        /// Command to create a new cross section component template.
        /// </summary>
        public const string CreateNewCrossSectionComponentTemplate = "CreateNewCrossSectionComponentTemplate";

        /// <summary>
        /// Command to create a new cross section template.
        /// </summary>
        public const string CreateNewCrossSectionTemplate = "CreateNewCrossSectionTemplate";

        /// <summary>
        /// Command to create a material layer.
        /// </summary>
        public const string CreateNewMaterialLayer = "CreateNewMaterialLayer";

        /// <summary>
        /// Command to create a new 3D road object.
        /// </summary>
        public const string CreateNewRoad = "CreateNewRoad";

        /// <summary>
        /// Command to edit the infrastructure.
        /// </summary>
        public const string EditInfrastructure = "EditInfrastructure";

        /// <summary>
        /// Command to edit the infrastructure (add above).
        /// </summary>
        public const string EditInfrastructureAddAbove = "EditInfrastructureAddAbove";

        /// <summary>
        /// Command to edit the infrastructure (add below).
        /// </summary>
        public const string EditInfrastructureAddBelow = "EditInfrastructureAddBelow";

        /// <summary>
        /// Command to edit the infrastructure (mirror)
        /// </summary>
        public const string EditInfrastructureMirror = "EditInfrastructureMirror";

        /// <summary>
        /// Command to extract a cross section template.
        /// </summary>
        public const string ExtractCrossSectionTemplate = "ExtractCrossSectionTemplate";

        /// <summary>
        /// Command to include or exclude items from a material layer.
        /// </summary>
        public const string IncludeExcludeFromMaterialLayer = "IncludeExcludeFromMaterialLayer";

        /// <summary>
        /// Command to link cross section points.
        /// </summary>
        public const string LinkCrossSectionPointsConnections = "LinkCrossSectionPointsConnections";

        /// <summary>
        /// Command to reverse the alignment direction.
        /// </summary>
        public const string ReverseAlignmentDirection = "ReverseAlignmentDirection";

        /// <summary>
        /// Command to set the alignment as centerline
        /// </summary>
        public const string SetAsCenterline = "SetAsCenterline";

        /// <summary>
        /// Command to unlink cross section points.
        /// </summary>
        public const string UnlinkCrossSectionPointsConnections = "UnlinkCrosssectionPointsConnections";

        /// <summary>
        /// Update cross section template.
        /// </summary>
        public const string UpdateCrossSectionTemplate = "UpdateCrossSectionTemplate";
        #endregion

        // Geomatics Infinity Commands
        #region CoordinateSystem

        /// <summary>
        /// Command to show the coordinate system manager.
        /// </summary>
        public const string CoordinateSystemManager = "CoordinateSystemManager";

        /// <summary>
        /// Command to copy the selected coordinate system to the global catalog.
        /// </summary>
        public const string CopyCoordinateSystemToGlobalCatalog = "CopyCoordinateSystemToGlobalCatalog";

        /// <summary>
        /// Command to copy a coordinate system to the working project.
        /// </summary>
        public const string CopyCoordinateSystemToProject = "CopyCoordinateSystemToProject";

        /// <summary>
        /// Copy Cscs Model to Global Catalog.
        /// </summary>
        public const string CopyCscsModelsToGlobalCatalog = "CopyCscsModelsToGlobalCatalog";

        /// <summary>
        /// Command to copy the selected geoid model to the global catalog.
        /// </summary>
        public const string CopyGeoidModelsToGlobalCatalog = "CopyGeoidModelToGlobalCatalog";

        /// <summary>
        /// Create a Cscs field file from the selected cscs model.
        /// </summary>
        public const string CreateCscsFileFromCscsModel = "CreateCscsFileFromCscsModel";

        /// <summary>
        /// Create a Geoid field file from the selected file.
        /// </summary>
        public const string CreateGeoidFileFromFile = "CreateGeoidFileFromFile";

        /// <summary>
        /// Create a Geoid field file from the selected geoid model.
        /// </summary>
        public const string CreateGeoidFileFromGeoidModel = "CreateGeoidFileFromGeoidModel";

        /// <summary>
        /// Command to create a CscsModel object.
        /// </summary>
        public const string CreateObjectCscsModel = "CreateObject_CscsModel";

        /// <summary>
        /// Command to create an ellipsoid object.
        /// </summary>
        public const string CreateObjectElipsoid = "CreateObject_Elipsoid";

        /// <summary>
        /// Command to create an geoid model object.
        /// </summary>
        public const string CreateObjectGeoidModel = "CreateObject_GeoidModel";

        /// <summary>
        /// Command to create a cassini soldner projection object.
        /// </summary>
        public const string CreateObjectProjectionCassiniSoldner = "CreateObject_Projection_CassiniSoldner";

        /// <summary>
        /// Command to create a double stereographic projection object.
        /// </summary>
        public const string CreateObjectProjectionDoubleStereographic = "CreateObject_Projection_DoubleStereographic";

        /// <summary>
        /// Command to create a lambert projection object.
        /// </summary>
        public const string CreateObjectProjectionLambert = "CreateObject_Projection_Lambert";

        /// <summary>
        /// Command to create a lambert 2 projection object.
        /// </summary>
        public const string CreateObjectProjectionLambert2 = "CreateObject_Projection_Lambert2";

        /// <summary>
        /// Command to create a mercator projection object.
        /// </summary>
        public const string CreateObjectProjectionMercator = "CreateObject_Projection_Mercator";

        /// <summary>
        /// Command to create an oblique mercator projection object.
        /// </summary>
        public const string CreateObjectProjectionObliqueMercator = "CreateObject_Projection_ObliqueMercator";

        /// <summary>
        /// Command to create a polar stereographic projection object.
        /// </summary>
        public const string CreateObjectProjectionPolarStereographic = "CreateObject_Projection_PolarStereographic";

        /// <summary>
        /// Command to create a rectified skewlined orthometric stereographic projection object.
        /// </summary>
        public const string CreateObjectProjectionRectifiedSkewedOrthometric = "CreateObject_Projection_RectifiedSkewedOrthometric";

        /// <summary>
        /// Command to create a transversal mercator projection object.
        /// </summary>
        public const string CreateObjectProjectionTransverseMercator = "CreateObject_Projection_TransverseMercator";

        /// <summary>
        /// Command to create a transversal mercator SIRGAS projection object.
        /// </summary>
        public const string CreateObjectProjectionTransverseMercatorSrs = "CreateObject_Projection_TransverseMercator_Srs";

        /// <summary>
        /// Command to create a utm proejction object.
        /// </summary>
        public const string CreateObjectProjectionUtm = "CreateObject_Projection_Utm";

        /// <summary>
        /// Command to create a classical 2D transformation object.
        /// </summary>
        public const string CreateObjectTransformationClassical2D = "CreateObject_Transformation_Classical2D";

        /// <summary>
        /// Command to create a classical 3d transformation object.
        /// </summary>
        public const string CreateObjectTransformationClassical3D = "CreateObject_Transformation_Classical3D";

        /// <summary>
        /// Command to create a one step transformation object.
        /// </summary>
        public const string CreateObjectTransformationOneStep = "CreateObject_Transformation_OneStep";

        /// <summary>
        /// Command to create a transformation set object.
        /// </summary>
        public const string CreateObjectTransformationSet = "CreateObject_TransformationSet";

        /// <summary>
        /// Command to create a two step transformation object.
        /// </summary>
        public const string CreateObjectTransformationTwoStep = "CreateObject_Transformation_TwoStep";

        /// <summary>
        /// Command to export all the archived CS's.
        /// </summary>
        public const string ExportArchivedCoordinateSystems = "ExportArchivedCoordinateSystems";

        /// <summary>
        /// Command for exporting coordinate system from a working project.
        /// </summary>
        public const string ExportCoordinateSystems = "ExportCoordinateSystems";

        /// <summary>
        /// Command for exporting a selected coordinate system.
        /// </summary>
        public const string ExportSelectedCoordinateSystems = "ExportSelectedCoordinateSystems";

        /// <summary>
        /// Command to import a coordinate system.
        /// </summary>
        public const string ImportCoordinateSystems = "ImportCoordinateSystems";

        /// <summary>
        /// Command to import a Cscs model.
        /// </summary>
        public const string ImportCscsModel = "ImportCscsModel";

        /// <summary>
        /// Command to import a Geoid model object.
        /// </summary>
        public const string ImportGeoidModel = "ImportGeoidModel";

        /// <summary>
        /// Command to import the infinity coordinate systems.
        /// </summary>
        public const string ImportInfinityCoordinateSystems = "ImportInfinityCoordinateSystems";

        /// <summary>
        /// Command to open the catalogue service search tool.
        /// </summary>
        public const string OpenCatalogueServiceSearch = "OpenCatalogueServiceSearch";

        /// <summary>
        /// Command to open the WFS manager.
        /// </summary>
        public const string OpenWebFeatureServiceManager = "OpenWebFeatureServiceManager";

        /// <summary>
        /// Command to open the feature info panel
        /// </summary>
        public const string OpenWebServiceFeatureInfo = "OpenWebServiceFeatureInfo";

        /// <summary>
        /// Command to save the map as an ArcGIS Online.
        /// </summary>
        public const string SaveAsArcGISOnlineMap = "SaveAsArcGISOnlineMap";

        #endregion

        // Document Reporting Commands
        #region DocumentReporting

        /// <summary>
        /// Command to open the code report.
        /// </summary>
        public const string CodeReport = "CodeReport";

        /// <summary>
        /// Command to open the code table report.
        /// </summary>
        public const string CodeTableReport = "CodeTableReport";

        /// <summary>
        /// Command to open the cogo result report.
        /// </summary>
        public const string CogoResultReport = "CogoResultReport";

        /// <summary>
        /// Command to open the comparison map report.
        /// </summary>
        public const string ComparisonMapReport = "ComparisonMapReport";

        /// <summary>
        /// Command to open the coordinate system report.
        /// </summary>
        public const string CoordinateSystemReport = "CoordinateSystemReport";

        /// <summary>
        /// Command to open the cut fill map report.
        /// </summary>
        public const string CutFillMapReport = "CutFillMapReport";

        /// <summary>
        /// Command to open the data source report.
        /// </summary>
        public const string DataSourceReport = "DataSourceReport";

        /// <summary>
        /// Command to open the flight report.
        /// </summary>
        public const string FlightReport = "FlightReport";

        /// <summary>
        /// Command to open the GNSS Baseline report.
        /// </summary>
        public const string GNSSBaselineReport = "GNSSBaselineReport";

        /// <summary>
        /// Command to open the GNSS Interval report.
        /// </summary>
        public const string GNSSIntervalReport = "GNSSIntervalReport";

        /// <summary>
        /// Command to open the GNSS Planning report.
        /// </summary>
        public const string GNSSPlanningReport = "GNSSPlanningReport";

        /// <summary>
        /// Command to open the image points report.
        /// </summary>
        public const string ImagePointsReport = "ImagePointsReport";

        /// <summary>
        /// Command to open the level application report.
        /// </summary>
        public const string LevelApplicationReport = "LevelApplicationReport";

        /// <summary>
        /// Command to open the line area report.
        /// </summary>
        public const string LineAreaReport = "LineAreaReport";

        /// <summary>
        /// Command to open the loops adjustment report.
        /// </summary>
        public const string LoopsAdjustmentReport = "LoopsAdjustmentReport";

        /// <summary>
        /// Command to open the network adjustment report.
        /// </summary>
        public const string NetworkAdjustmentReport = "NetworkAdjustmentReport";

        /// <summary>
        /// Command to open the points report.
        /// </summary>
        public const string PointsReport = "PointsReport";

        /// <summary>
        /// Command to open the pre analysis adjustment report.
        /// </summary>
        public const string PreAnalysisAdjustmentReport = "PreAnalysisAdjustmentReport";

        /// <summary>
        /// The report gnss processing result command key.
        /// </summary>
        public const string ReportGNSSProcessingResult = "ReportGNSSProcessingResult";

        /// <summary>
        /// The report gnss processing baselines result command key.
        /// </summary>
        public const string ReportGNSSProcessingBaselinesResult = "ReportGNSSProcessingBaselinesResult";

        /// <summary>
        /// Command to open the road survey points report.
        /// </summary>
        public const string RoadSurveyPointsReport = "RoadSurveyPointsReport";

        /// <summary>
        /// Command to open the sift rotate scale report.
        /// </summary>
        public const string ShiftRotateScaleReport = "ShiftRotateScaleReport";

        /// <summary>
        /// Command to open the stacked points report.
        /// </summary>
        public const string StakedPointsReport = "StakedPointsReport";

        /// <summary>
        /// Command to open the stacked road points report.
        /// </summary>
        public const string StakedRoadPointsReport = "StakedRoadPointsReport";

        /// <summary>
        /// Command to open the surface report.
        /// </summary>
        public const string SurfaceReport = "SurfaceReport";

        /// <summary>
        /// Command to open the TPS instrument setup report.
        /// </summary>
        public const string TPSInstrumentSetupReport = "TPSInstrumentSetupReport";

        /// <summary>
        /// Command to open the TPS measure foresight application report.
        /// </summary>
        public const string TPSMeasureForesightApplicationReport = "TPSMeasureForesightApplicationReport";

        /// <summary>
        /// Command to open the TPS measurement report.
        /// </summary>
        public const string TPSMeasurementReport = "TPSMeasurementReport";

        /// <summary>
        /// Command to open the TPS sets of angles application report.
        /// </summary>
        public const string TPSSetsOfAnglesApplicationReport = "TPSSetsOfAnglesApplicationReport";

        /// <summary>
        /// Command to open the TPS traverse application report.
        /// </summary>
        public const string TPSTraverseApplicationReport = "TPSTraverseApplicationReport";

        /// <summary>
        /// Command to open the transformation report.
        /// </summary>
        public const string TranformationReport = "TranformationReport";
        #endregion

        // Geomatics Operations Commands
        #region Operations
        /// <summary>
        /// Create stereo pair command
        /// </summary>
        public const string ActiveImageGroupCreateStereoPair = "ActiveImageGroup_CreateStereoPair";

        /// <summary>
        /// Command to add a boundary to a surface model.
        /// </summary>
        public const string AddBoundaryToSurface = "Add_Boundary_to_Surface";

        /// <summary>
        /// Command to add a breakline to a surface model.
        /// </summary>
        public const string AddBreaklineToSurface = "Add_Breakline_to_Surface";

        /// <summary>
        /// Command to add an exclusion area to a surface model.
        /// </summary>
        public const string AddExclusionAreaToSurface = "Add_ExclusionArea_to_Surface";

        /// <summary>
        /// Command to add items to existing image group.
        /// </summary>
        public const string AddItemsToImageGroup = "Add_Items_To_ImageGroup";

        /// <summary>
        /// Command to add items to new image group.
        /// </summary>
        public const string AddItemsToNewImageGroup = "Add_Items_To_New_ImageGroup";

        /// <summary>
        /// Command to add items to a new scan group
        /// </summary>
        public const string AddItemsToNewScanGroup = "Add_Items_To_New_ScanGroup";

        /// <summary>
        /// Command to add items to scan group
        /// </summary>
        public const string AddItemsToScanGroup = "Add_Items_To_ScanGroup";

        /// <summary>
        /// Command to add points of interest from alignment to library.
        /// </summary>
        public const string AddPointsOfInterestFromAlignmentToLibrary = "AddPointsOfInterestFromAlignmentToLibrary";

        /// <summary>
        /// Command to add items to a surface.
        /// </summary>
        public const string AddPointsToSurface = "Add_Points_to_Surface";

        /// <summary>
        /// Command to add items to scan group
        /// </summary>
        public const string AddToScanGroup = "Add_to_ScanGroup";

        /// <summary>
        /// Command to add items to a surface.
        /// </summary>
        public const string AddToSurface = "Add_to_Surface";

        /// <summary>
        /// Command to clear adjustment results.
        /// </summary>
        public const string AdjustmentClearNetworkResult = "AdjustmentClearNetworkResult";

        /// <summary>
        /// Command to compute loops.
        /// </summary>
        public const string AdjustmentComputeLoops = "AdjustmentComputeLoops";

        /// <summary>
        /// Command to compute loops in 1D.
        /// </summary>
        public const string AdjustmentComputeLoops1D = "AdjustmentComputeLoops1D";

        /// <summary>
        /// Command to compute loops in 2D.
        /// </summary>
        public const string AdjustmentComputeLoops2D = "AdjustmentComputeLoops2D";

        /// <summary>
        /// Command to compute loops in 3D.
        /// </summary>
        public const string AdjustmentComputeLoops3D = "AdjustmentComputeLoops3D";

        /// <summary>
        /// Command to compute network.
        /// </summary>
        public const string AdjustmentComputeNetwork = "AdjustmentComputeNetwork";

        /// <summary>
        /// Command to compute network in 1D.
        /// </summary>
        public const string AdjustmentComputeNetwork1D = "AdjustmentComputeNewtork1D";

        /// <summary>
        /// Command to compute network in 2D.
        /// </summary>
        public const string AdjustmentComputeNetwork2D = "AdjustmentComputeNewtork2D";

        /// <summary>
        /// Command to compute network in 3D.
        /// </summary>
        public const string AdjustmentComputeNetwork3D = "AdjustmentComputeNewtork3D";

        /// <summary>
        /// Command to set coordinates free.
        /// </summary>
        public const string AdjustmentDontFix = "AdjustmentFixDontFix";

        /// <summary>
        /// Command to exclude level lines in adjustment.
        /// </summary>
        public const string AdjustmentExcludeLevelLines = "AdjustmentExcludeLevelLines";

        /// <summary>
        /// Command to exclude observations in adjustment.
        /// </summary>
        public const string AdjustmentExcludeObservations = "AdjustmentExcludeObservations";

        /// <summary>
        /// Command to fix height.
        /// </summary>
        public const string AdjustmentFixHeight = "AdjustmentFixHeight";

        /// <summary>
        /// Command to fix position.
        /// </summary>
        public const string AdjustmentFixPosition = "AdjustmentFixPosition";

        /// <summary>
        /// Command to fix position and height.
        /// </summary>
        public const string AdjustmentFixPositionAndHeight = "AdjustmentFixPositionAndHeight";

        /// <summary>
        /// Command to include level lines in adjustment.
        /// </summary>
        public const string AdjustmentIncludeLevelLines = "AdjustmentIncludeLevelLines";

        /// <summary>
        /// Command to include observations in adjustment.
        /// </summary>
        public const string AdjustmentIncludeObservations = "AdjustmentIncludeObservations";

        /// <summary>
        /// Command to start pre analysis.
        /// </summary>
        public const string AdjustmentPreAnalysis = "AdjustmentPreAnalysis";

        /// <summary>
        /// Command to start pre analysis in 1D.
        /// </summary>
        public const string AdjustmentPreAnalysis1D = "AdjustmentPreAnalysis1D";

        /// <summary>
        /// Command to start pre analysis in 2D.
        /// </summary>
        public const string AdjustmentPreAnalysis2D = "AdjustmentPreAnalysis2D";

        /// <summary>
        /// Command to start pre analysis in 3D.
        /// </summary>
        public const string AdjustmentPreAnalysis3D = "AdjustmentPreAnalysis3D";

        /// <summary>
        /// Command to configure advanced terrestrial parameters in adjustment.
        /// </summary>
        public const string AdjustmentSettingsAdvancedTerrestrialParameters = "AdjustmentSettingsAdvancedTerrestrialParameters";

        /// <summary>
        /// Command to configure coordinate system update in adjustment.
        /// </summary>
        public const string AdjustmentSettingsCoordinateSystem = "AdjustmentSettingsCoordinateSystem";

        /// <summary>
        /// Command to configure adjustment type and matrix method in adjustment.
        /// </summary>
        public const string AdjustmentSettingsGeneral = "AdjustmentSettingsGeneral";

        /// <summary>
        /// Command to configure the standard deviations of all different types of GNSS NetworkPoints.
        /// </summary>
        public const string AdjustmentSettingsStandardDeviationGNSS = "AdjustmentSettingsStandardDeviationGNSS";

        /// <summary>
        /// Command to configure the standard deviations of all different types of levelling NetworkPoints.
        /// </summary>
        public const string AdjustmentSettingsStandardDeviationLevel = "AdjustmentSettingsStandardDeviationLevel";

        /// <summary>
        /// Command to configure the standard deviations of all different types of TPS NetworkPoints.
        /// </summary>
        public const string AdjustmentSettingsStandardDeviationTPS = "AdjustmentSettingsStandardDeviationTPS";

        /// <summary>
        /// Command to configure testing criteria in adjustment.
        /// </summary>
        public const string AdjustmentSettingsTestingCriteria = "AdjustmentSettingsTestingCriteria";

        /// <summary>
        /// Command to store adjustment results.
        /// </summary>
        public const string AdjustmentStoreNetworkResult = "AdjustmentStoreNetworkResult";

        /// <summary>
        /// The command to grant authorization.
        /// </summary>
        public const string AutodeskBim360AuthorizeApplication = "AutodeskBim360AuthorizeApplication";

        /// <summary>
        /// Command to open the bim manager.
        /// </summary>
        public const string BimManager = "BimManager";

        /// <summary>
        /// Command to clean points.
        /// </summary>
        public const string CleanPoints = "CleanPoints";

        /// <summary>
        /// Command to clip a point cloud.
        /// </summary>
        public const string ClipPointCloud = "ClipPointCloud";

        /// <summary>
        /// Command to open the code manager.
        /// </summary>
        public const string CodeManager = "CodeManager";

        /// <summary>
        /// Command to create COGO forward intersection
        /// </summary>
        public const string CogoCalculateForwardIntersection = "CogoCalculateForwardIntersection";

        /// <summary>
        /// Command to create COGO measure
        /// </summary>
        public const string CogoMeasure = "CogoMeasure";

        /// <summary>
        /// Command to create COGO shift rotate scale wizard
        /// </summary>
        public const string CogoShiftRotateScaleWizard = "CogoShiftRotateScaleWizard";

        /// <summary>
        /// Command to convert turning points to points.
        /// </summary>
        public const string ConvertTurningPointsToLibraryPoints = "ConvertTurningPointsToLibraryPoints";

        /// <summary>
        /// Command to open the conversion dialog.
        /// </summary>
        public const string CoordinateConversion = "CoordinateConversion";

        /// <summary>
        /// Command to copy all points, lines and areas from a layer to alignment library.
        /// </summary>
        public const string CopyAllFromLayerToAlignmentLibrary = "CopyAllFromLayerToAlignmentLibrary";

        /// <summary>
        /// Command to copy all points, lines and areas from a layer.
        /// </summary>
        public const string CopyAllFromLayerToLibrary = "CopyAllFromLayerToLibrary";

        /// <summary>
        /// Command to copy all points from a layer to library.
        /// </summary>
        public const string CopyAllPointsFromLayerToLibrary = "CopyAllPointsFromLayerToLibrary";

        /// <summary>
        /// Command to Copy feature points to the current points library.
        /// </summary>
        public const string CopyFeaturePointsToLibrary = "CopyFeaturePointsToLibrary";

        /// <summary>
        /// Command to copy a feature to the alignment library.
        /// </summary>
        public const string CopyFeatureToAlignmentLibrary = "CopyFeatureToAlignmentLibrary";

        /// <summary>
        /// Command to Copy Feature to Library.
        /// </summary>
        public const string CopyFeatureToLibrary = "CopyFeatureToLibrary";

        /// <summary>
        /// Command to copy a feature to the road library.
        /// </summary>
        public const string CopyFeatureToRoadLibrary = "CopyFeatureToRoadLibrary";

        /// <summary>
        /// Command to Create a new Comparison Map.
        /// </summary>
        public const string CreateComparisonMap = "CreateComparisonMap";

        /// <summary>
        /// Command to Create Cut Fill Map Contours
        /// </summary>
        public const string CreateCutFillMapContours = "CreateCutFillMapContours";

        /// <summary>
        /// Command to Create a new Cut Fill Map.
        /// </summary>
        public const string CreateNewCutFillMap = "CreateNewCutFillMap";

        /// <summary>
        /// Command to create a new contour object.
        /// </summary>
        public const string CreateObjectContour = "CreateObject_Contour";

        /// <summary>
        /// Command to create a level line object.
        /// </summary>
        public const string CreateObjectLevelLine = "CreateObject_LevelLine";

        /// <summary>
        /// Command to create an observation object.
        /// </summary>
        public const string CreateObjectObservation = "CreateObject_Observation";

        /// <summary>
        /// Command to create a point object.
        /// </summary>
        public const string CreateObjectPoint = "CreateObject_Point";

        /// <summary>
        /// Command to create a scan group object.
        /// </summary>
        public const string CreateObjectScanGroup = "CreateObject_ScanGroup";

        /// <summary>
        /// Command to create a station object.
        /// </summary>
        public const string CreateObjectStation = "CreateObject_Station";

        /// <summary>
        /// Command to create a stereo pair object.
        /// </summary>
        public const string CreateObjectStereoPair = "CreateObject_StereoPair";

        /// <summary>
        /// Command to create a sub scan group (station) object.
        /// </summary>
        public const string CreateObjectSubScanGroup = "CreateObject_SubScanGroup";

        /// <summary>
        /// Command to create a surface object.
        /// </summary>
        public const string CreateObjectSurface = "CreateObject_Surface";

        /// <summary>
        /// Command to delete the selected item.
        /// </summary>
        public const string Delete = "Delete";

        /// <summary>
        /// Command to delete the selected items.
        /// </summary>
        public const string DeleteSelected = "DeleteSelected";

        /// <summary>
        /// Command to discard clippings
        /// </summary>
        public const string DiscardClippings = "DiscardClippings";

        /// <summary>
        /// Command to edit the selected time series point.
        /// </summary>
        public const string EditTimeSeriesPoint = "EditTimeSeriesPoint";

        /// <summary>
        /// Command to export the selected item.
        /// </summary>
        public const string Export = "Export";

        /// <summary>
        /// Command to export selected items
        /// </summary>
        public const string ExportItems = "ExportItems";

        /// <summary>
        /// Command to export the selection.
        /// </summary>
        public const string ExportSelection = "ExportSelection";

        /// <summary>
        /// Command to export the selected template.
        /// </summary>
        public const string ExportTemplate = "ExportTemplate";

        /// <summary>
        /// Command to filter a point cloud
        /// </summary>
        public const string FilterPointCloud = "FilterPointCloud";

        /// <summary>
        /// Command to import an item.
        /// </summary>
        public const string Import = "Import";

        /// <summary>
        /// Command to JoinLevelLine.
        /// </summary>
        public const string JoinLevelLine = "JoinLevelLine";

        /// <summary>
        /// Command for the layer manager.
        /// </summary>
        public const string LayerManager = "LayerManager";

        /// <summary>
        /// Command to Look At.
        /// </summary>
        public const string LookAt = "LookAt";

        /// <summary>
        /// The clip and save map (command key).
        /// </summary>
        public const string MapClipAndSave = "Map_Clip_And_Save";

        /// <summary>
        /// Command to move camera here.
        /// </summary>
        public const string MoveCameraHere = "MoveCameraHere";

        /// <summary>
        /// The command to open an Audit Log Entry's attachment file (document, image, etc').
        /// </summary>
        public const string OpenAuditLogEntryFile = "OpenFile";

        /// <summary>
        /// The command to open an Audit Log Entry's containing folder.
        /// </summary>
        public const string OpenContainigFolder = "OpenContainigFolder";

        /// <summary>
        /// Opens the settings to copy from cad.
        /// </summary>
        public const string OpenCopyFromCADCopySettings = "OpenCopyFromCADCopySettings";

        /// <summary>
        /// Opens the data attribute table.
        /// </summary>
        public const string OpenDataAttributeTable = "OpenDataAttributeTable";

        /// <summary>
        /// Command to open the project coordinates tool.
        /// </summary>
        public const string OpenProjectCoordinatesTool = "OpeProjectCoordinatesTool";

        /// <summary>
        /// Command to open the adjustment and analysis georef wizard.
        /// </summary>
        public const string OpenWizardGeoreferencing = "OpenWizardGeoreferencing";

        /// <summary>
        /// Command to open the adjustment and analysis wizard.
        /// </summary>
        public const string OpenWizardLevelLineProcessing = "OpenWizardLevelLineProcessing";

        /// <summary>
        /// Command to open the adjustment and analysis wizard.
        /// </summary>
        public const string OpenWizardMeasureForesight = "OpenWizardMeasureForesight";

        /// <summary>
        /// Command to open the adjustment and analysis wizard.
        /// </summary>
        public const string OpenWizardSetsOfAngles = "Open_Wizard_SetsOfAngles";

        /// <summary>
        /// Command to open the adjustment and analysis wizard.
        /// </summary>
        public const string OpenWizardSetup = "Open_Wizard_Setup";

        /// <summary>
        /// Opens the transformation tool.
        /// </summary>
        public const string OpenWizardTransformation = "OpenWizardTransformation";

        /// <summary>
        /// Command to open the adjustment and analysis wizard.
        /// </summary>
        public const string OpenWizardTraverseWizard = "Open_Wizard_TraverseWizard";

        /// <summary>
        /// Command to open the adjustment and analysis wizard.
        /// </summary>
        public const string OpenWizardUpdateSetups = "Open_Wizard_UpdateSetups";

        /// <summary>
        /// Command to pan map to down.
        /// </summary>
        public const string PanDown = "PanDown";

        /// <summary>
        /// Command to pan map to left.
        /// </summary>
        public const string PanLeft = "PanLeft";

        /// <summary>
        /// Command to pan map to right.
        /// </summary>
        public const string PanRight = "PanRight";

        /// <summary>
        /// Command to pan map to up.
        /// </summary>
        public const string PanUp = "PanUp";

        /// <summary>
        /// The command to grant authorization.
        /// </summary>
        public const string ProcoreAuthorizeApplication = "ProcoreAuthorizeApplication";

        /// <summary>
        /// Command to redo.
        /// </summary>
        public const string Redo = "Redo";

        /// <summary>
        /// Command to Reduce Scan(s).
        /// </summary>
        public const string ReduceScans = "ReduceScans";

        /// <summary>
        /// Command to open the regional data.
        /// </summary>
        public const string RegionalData = "RegionalData";

        /// <summary>
        /// Command to reload.
        /// </summary>
        public const string Reload = "Reload";

        /// <summary>
        /// Command to remove a boundary from a surface model.
        /// </summary>
        public const string RemoveBoundaryFromSurface = "Remove_Boundary_from_Surface";

        /// <summary>
        /// Command to remove a breakline from a surface model.
        /// </summary>
        public const string RemoveBreaklineFromSurface = "Remove_Breakline_from_Surface";

        /// <summary>
        /// Command to remove an exclusion area from a surface.
        /// </summary>
        public const string RemoveExclusionAreaFromSurface = "Remove_ExclusionArea_from_Surface";

        /// <summary>
        /// Command to remove items from an image group.
        /// </summary>
        public const string RemoveFromImageGroup = "Remove_From_ImageGroup";

        /// <summary>
        /// Command to remove a scan group
        /// </summary>
        public const string RemoveFromScanGroup = "Remove_From_ScanGroup";

        /// <summary>
        /// Command to remove items from a surface.
        /// </summary>
        public const string RemoveFromSurface = "Remove_from_Surface";

        /// <summary>
        /// Command to remove an image observation.
        /// </summary>
        public const string RemoveImageObservation = "Remove_ImageObservation";

        /// <summary>
        /// Command to remove items from an image group.
        /// </summary>
        public const string RemoveItemsFromImageGroup = "Remove_Items_From_ImageGroup";

        /// <summary>
        /// Command to remove a scan group
        /// </summary>
        public const string RemoveItemsFromScanGroup = "Remove_Items_From_ScanGroup";

        /// <summary>
        /// Command to remove selected points.
        /// </summary>
        public const string RemovePoints = "RemovePoints";

        /// <summary>
        /// Command to remove points from a surface.
        /// </summary>
        public const string RemovePointsFromSurface = "Remove_Points_from_Surface";

        /// <summary>
        /// Command to remove selected vertices.
        /// </summary>
        public const string RemoveVertices = "RemoveVertices";

        /// <summary>
        /// Command to reset the heights in the time series point.
        /// </summary>
        public const string ResetHeightsLevelLine = "ResetHeightsLevelLine";

        /// <summary>
        /// Command to reset zoom.
        /// </summary>
        public const string ResetZoom = "ResetZoom";

        /// <summary>
        /// Command to reverse the level line.
        /// </summary>
        public const string ReverseLevelLine = "ReverseLevelLine";

        /// <summary>
        /// The command to select an item.
        /// </summary>
        public const string SelectItem = "Select_Item";

        /// <summary>
        /// Command to save the active report.
        /// </summary>
        public const string SaveReportAs = "SaveReportAs";

        /// <summary>
        /// Command to set colormodel.
        /// </summary>
        public const string SetColorMode = "SetColorMode";

        /// <summary>
        /// Sets the master coordinate system to a new system and transforms all items in the project.
        /// </summary>
        public const string SetMasterCoordinateSystem = "SetMasterCoordinateSystem";

        /// <summary>
        /// Command to show the audit log window.
        /// </summary>
        public const string ShowAuditLog = "ShowAuditLog";

        /// <summary>
        /// Command to show the backstage.
        /// </summary>
        public const string ShowBackstage = "Show_Backstage";

        /// <summary>
        /// Shows the backstage on the about page.
        /// </summary>
        public const string ShowBackstageAboutPage = "ShowBackstageAboutPage";

        /// <summary>
        /// Shows the backstage on the code table manager page.
        /// </summary>
        public const string ShowBackstageCodeTableManagerPage = "ShowBackstageCodeTableManagerPage";

        /// <summary>
        /// Shows the backstage on the coordinate system page.
        /// </summary>
        public const string ShowBackstageCoordinateSystemManagerPage = "ShowBackstageCoordinateSystemManagerPage";

        /// <summary>
        /// Shows the backstage on the help and support page.
        /// </summary>
        public const string ShowBackstageHelpAndSupportPage = "ShowBackstageHelpAndSupportPage";

        /// <summary>
        /// Shows the backstage on the new project page.
        /// </summary>
        public const string ShowBackstageNewProjectPage = "ShowBackstageNewProjectPage";

        /// <summary>
        /// Shows the rename tool.
        /// </summary>
        public const string ShowRenameTool = "ShowRenameTool";

        /// <summary>
        /// Command to show the task manager.
        /// </summary>
        public const string ShowTaskManager = "ShowTaskManager";

        /// <summary>
        /// Show the time series chart (command key).
        /// </summary>
        public const string ShowTimeSeriesPointChart = "ShowTimeSeriesPointChart";

        /// <summary>
        /// Command to show the walkthorugh creator.
        /// </summary>
        public const string ShowWalkthroughCreator = "ShowWalkthroughCreator";

        /// <summary>
        /// Command to SplitLevelLine.
        /// </summary>
        public const string SplitLevelLine = "SplitLevelLine";

        /// <summary>
        /// Command to Call Stockpile.
        /// </summary>
        public const string Stockpile = "Stockpile";

        /// <summary>
        /// Command to open the surfaces parameters.
        /// </summary>
        public const string SurfacesParameters = "SurfacesParameters";

        /// <summary>
        /// Command to Call Surface to Height Volume.
        /// </summary>
        public const string SurfaceToHeightVolume = "SurfaceToHeightVolume";

        /// <summary>
        /// Command to Call Surface To Point Volume.
        /// </summary>
        public const string SurfaceToPointVolume = "SurfaceToPointVolume";

        /// <summary>
        /// Command to Call Surface To Surface Volume.
        /// </summary>
        public const string SurfaceToSurfaceVolume = "SurfaceToSurfaceVolume";

        /// <summary>
        /// Command to show the login UI.
        /// </summary>
        public const string TelematicsShowCredentialsView = "TelematicsShowCredentialsView";

        /// <summary>
        /// Command to show / open the pane.
        /// </summary>
        public const string TelematicsShowMainView = "TelematicsShowMainView";

        /// <summary>
        /// Command to add points to the time series point.
        /// </summary>
        public const string TimeSeriesPoint = "TimeSeriesPoint";

        /// <summary>
        /// Command to export the result of the computed time series point
        /// </summary>
        public const string TimeSeriesPointResultReport = "TimeSeriesPointResultReport";

        /// <summary>
        /// Command to toggle applying the clippings.
        /// </summary>
        public const string ToggleApplyClippings = "ToggleApplyClippings";

        /// <summary>
        /// Command to toggle look around.
        /// </summary>
        public const string ToggleLookAround = "ToggleLookAround";

        /// <summary>
        /// The toogle task manager view command name.
        /// </summary>
        public const string ToogleTaskManagerView = "ToogleTaskManagerView";

        /// <summary>
        /// Command to Trim Triangle.
        /// </summary>
        public const string TrimTriangles = "TrimTriangle";

        /// <summary>
        /// Command to undelete a technical point.
        /// </summary>
        public const string UndeleteTechnicalPoint = "UndeleteTechnicalPoint";

        /// <summary>
        /// Command to undo.
        /// </summary>
        public const string Undo = "Undo";

        /// <summary>
        /// Command to unlink image.
        /// </summary>
        public const string UnlinkImage = "UnlinkImage";

        /// <summary>
        /// Command to view data in ellipse neo.
        /// </summary>
        public const string ViewDataInEllipseNeo = "ViewDataInEllipseNeo";

        /// <summary>
        /// Command to view data in google earth.
        /// </summary>
        public const string ViewDataInGoogleEarth = "ViewDataInGoogleEarth";

        /// <summary>
        /// Command to open the dockpane visibility item.
        /// </summary>
        public const string VisibilityObjectInspector = "VisibilityObjectInspector";

        /// <summary>
        /// Command to open the dockpane visibility item.
        /// </summary>
        public const string VisibilityProjectNavigator = "VisibilityProjectNavigator";

        /// <summary>
        /// Command to open the dockpane visibility item.
        /// </summary>
        public const string VisibilityPropertyGrid = "VisibilityPropertyGrid";

        /// <summary>
        /// Command to zoom in.
        /// </summary>
        public const string ZoomIn = "ZoomIn";

        /// <summary>
        /// Command to zoom out.
        /// </summary>
        public const string ZoomOut = "ZoomOut";

        /// <summary>
        /// Command to zoom to selected objects or an extent.
        /// </summary>
        public const string ZoomTo = "ZoomTo";

        #endregion
    }
}
