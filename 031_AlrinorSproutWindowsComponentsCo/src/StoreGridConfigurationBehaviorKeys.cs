/*
 * Declares a fixed set of public string constants, each naming a screen area, tab, wizard page,
 * flyout or data template, usually as a prefix for the area followed by a dot or underscore and
 * then the part within it. Code that needs one of these strings refers to the constant instead of
 * repeating the literal, so each string is written in one place. No type here holds state or has
 * methods. Every key is an independent compile-time constant, so declaration order and
 * alphabetical grouping carry no meaning to the compiler. What matters to other code is the exact
 * sequence of characters in each literal.
 */
namespace Alrinor.Sprout.Windows.Components.Contracts
{
    /// <summary>
    /// A static class holding only const fields, so it cannot be instantiated and each key is read
    /// as StoreGridConfigurationBehaviorKeys.Name. C# copies a const value into every assembly that
    /// references it at compile time, so a changed literal only reaches those assemblies once they
    /// are rebuilt.
    /// </summary>
    public static class StoreGridConfigurationBehaviorKeys
    {
        /// <summary>
        /// Follows the most common pattern here: an area name, a dot, then the view within that
        /// area, giving "AuditLog.MainView".
        /// </summary>
        public const string AuditLogMainView = "AuditLog.MainView";

        /// <summary>
        /// The Backstage keys share the "Backstage." prefix and differ only in the segment after
        /// the dot, so each must keep a distinct suffix to stay a separate string.
        /// </summary>
        public const string BackstageCodeManagerToolView = "Backstage.CodeManagerToolView";

        public const string BackstageCoordinateSystemManagerToolView = "Backstage.CoordinateSystemManagerToolView";

        /// <summary>
        /// Distinct from the "GNSSManager.ObjectInspectorGNSSAntenna" key further down: both
        /// mention a GNSS antenna, but their prefixes differ, so they are different strings.
        /// </summary>
        public const string BackstageGNSSManagerViewGNSSAntenna = "Backstage.GNSSManagerViewGNSSAntenna";

        public const string BackstageImagesToolView = "Backstage.ImagesToolView";

        public const string BackstageReflectorsView = "Backstage.ReflectorsView";

        /// <summary>
        /// The two BimManager keys split by tab, "StructureTab" and "TypesTab", under one shared
        /// prefix.
        /// </summary>
        public const string BimManagerStructureTab = "BimManager.StructureTab";

        public const string BimManagerTypesTab = "BimManager.TypesTab";

        /// <summary>
        /// The CodeManagerView keys all start with "CodeManagerView." and name one list each, such
        /// as blocks, codes, code groups, layers and line styles.
        /// </summary>
        public const string CodeManagerViewBlockAttributes = "CodeManagerView.BlockAttributes";

        public const string CodeManagerViewBlocks = "CodeManagerView.Blocks";

        public const string CodeManagerViewCode = "CodeManagerView.Code";

        /// <summary>
        /// Its literal begins with the whole literal of CodeManagerViewCode and adds
        /// ".AssignBlockAttributes". One string being a prefix of the other does not make them
        /// equal, so the two remain separate keys.
        /// </summary>
        public const string CodeManagerViewCodeAssignBlockAttributes = "CodeManagerView.Code.AssignBlockAttributes";

        public const string CodeManagerViewCodeAttributes = "CodeManagerView.CodeAttributes";

        public const string CodeManagerViewCodeGroups = "CodeManagerView.CodeGroups";

        public const string CodeManagerViewLayers = "CodeManagerView.Layers";

        public const string CodeManagerViewLineStyles = "CodeManagerView.LineStyles";

        /// <summary>
        /// The three Cogo wizard keys use no separator at all; for these, the literal simply
        /// repeats the constant's name.
        /// </summary>
        public const string CogoShiftRotateScaleWizardMatchPoints = "CogoShiftRotateScaleWizardMatchPoints";

        public const string CogoShiftRotateScaleWizardPointSelection = "CogoShiftRotateScaleWizardPointSelection";

        public const string CogoShiftRotateScaleWizardResult = "CogoShiftRotateScaleWizardResult";

        /// <summary>
        /// The literal ends in "Setting" while the constant's name ends in "Settings". Other code
        /// receives the literal, not the name, so the characters must stay exactly as written here.
        /// </summary>
        public const string CogoShiftRotateScaleWizardSettings = "CogoShiftRotateScaleWizardSetting";

        /// <summary>
        /// Another key with no separator; its literal equals the constant's name,
        /// "CoordinateConversionPointSelection".
        /// </summary>
        public const string CoordinateConversionPointSelection = "CoordinateConversionPointSelection";

        /// <summary>
        /// The CoordinateSystemManager keys cover four tab views: coordinate systems, CSCS models,
        /// ellipsoids and geoid models. These are followed by one data-template key per projection
        /// and per transformation.
        /// </summary>
        public const string CoordinateSystemManagerCoordinateSystemsTabView = "CoordinateSystemManager.CoordinateSystemsTabView";

        public const string CoordinateSystemManagerCscsModelsTabView = "CoordinateSystemManager.CscsModelsTabView";

        public const string CoordinateSystemManagerEllipsoidsTabView = "CoordinateSystemManager.EllipsoidsTabView";

        public const string CoordinateSystemManagerGeoidModelsTabView = "CoordinateSystemManager.GeoidModelsTabView";

        /// <summary>
        /// Each projection type gets its own key ending in "DataTemplate", so adding another
        /// projection means adding another constant in this style rather than reusing one.
        /// </summary>
        public const string CoordinateSystemManagerProjectionCassiniSoldnerDataTemplate = "CoordinateSystemManager.ProjectionCassiniSoldnerDataTemplate";

        public const string CoordinateSystemManagerProjectionCustomizedDataTemplate = "CoordinateSystemManager.ProjectionCustomizedDataTemplate";

        public const string CoordinateSystemManagerProjectionDoubleStereographicDataTemplate = "CoordinateSystemManager.ProjectionDoubleStereographicDataTemplate";

        public const string CoordinateSystemManagerProjectionLambert2DataTemplate = "CoordinateSystemManager.ProjectionLambert2DataTemplate";

        public const string CoordinateSystemManagerProjectionLambertDataTemplate = "CoordinateSystemManager.ProjectionLambertDataTemplate";

        public const string CoordinateSystemManagerProjectionMercatorDataTemplate = "CoordinateSystemManager.ProjectionMercatorDataTemplate";

        public const string CoordinateSystemManagerProjectionObliqueMercatorDataTemplate = "CoordinateSystemManager.ProjectionObliqueMercatorDataTemplate";

        public const string CoordinateSystemManagerProjectionPolarStereographicDataTemplate = "CoordinateSystemManager.ProjectionPolarStereographicDataTemplate";

        public const string CoordinateSystemManagerProjectionRectifiedSkewedOrthometricDataTemplate = "CoordinateSystemManager.ProjectionRectifiedSkewedOrthometricDataTemplate";

        public const string CoordinateSystemManagerProjectionTransverseMercatorDataTemplate = "CoordinateSystemManager.ProjectionTransverseMercatorDataTemplate";

        public const string CoordinateSystemManagerProjectionTransverseMercatorSrsDataTemplate = "CoordinateSystemManager.ProjectionTransverseMercatorSrsDataTemplate";

        public const string CoordinateSystemManagerProjectionUtmDataTemplate = "CoordinateSystemManager.ProjectionUtmDataTemplate";

        /// <summary>
        /// The transformation templates follow the same shape as the projection templates: Helmert
        /// 3D, one-step and two-step, each a separate literal.
        /// </summary>
        public const string CoordinateSystemManagerTransformationHelmert3DDataTemplate = "CoordinateSystemManager.TransformationHelmert3DDataTemplate";

        public const string CoordinateSystemManagerTransformationOneStepDataTemplate = "CoordinateSystemManager.TransformationOneStepDataTemplate";

        public const string CoordinateSystemManagerTransformationTwoStepDataTemplate = "CoordinateSystemManager.TransformationTwoStepDataTemplate";

        /// <summary>
        /// The EntityGrid keys switch to underscores, as in "EntityGrid_ForesightSet_DataTemplate",
        /// with no dot between parts.
        /// </summary>
        public const string EntityGridComparisonMapTargetPointDataTemplate = "EntityGrid_ComparisonMapTargetPoint_DataTemplate";

        public const string EntityGridForesightApplicationDataTemplate = "EntityGrid_ForesightApplication_DataTemplate";

        public const string EntityGridForesightSetDataTemplate = "EntityGrid_ForesightSet_DataTemplate";

        public const string EntityGridTPSMeasureForesightTargetDataTemplate = "EntityGrid_TPSMeasureForesightTarget_DataTemplate";

        /// <summary>
        /// The three Flyout keys pair a WGS84 frame with a local frame: cartesian to cartesian,
        /// cartesian to grid, and geodetic to grid. Each pairing has its own literal.
        /// </summary>
        public const string FlyoutControlPointPairsWGS84CartesianLocalCartesianTemplate = "Flyout_ControlPointPairs_WGS84CartesianLocalCartesian_Template";

        public const string FlyoutControlPointPairsWGS84CartesianLocalGridTemplate = "Flyout_ControlPointPairs_WGS84CartesianLocalGrid_Template";

        public const string FlyoutControlPointPairsWGS84GeodeticLocalGridTemplate = "Flyout_ControlPointPairs_WGS84GeodeticLocalGrid_Template";

        /// <summary>
        /// The GeoreferencingWizard keys name three point lists: available points, ground control
        /// points and points.
        /// </summary>
        public const string GeoreferencingWizardAvailablePointsTemplate = "GeoreferencingWizard_AvailablePoints_Template";

        public const string GeoreferencingWizardGroundControlPointsTemplate = "GeoreferencingWizard_GroundControlPoints_Template";

        public const string GeoreferencingWizardPointsTemplate = "GeoreferencingWizard_Points_Template";

        /// <summary>
        /// The literal begins with "Gnns" exactly as the constant's name does, so both keep the
        /// same spelling.
        /// </summary>
        public const string GnnsProposedBaselinesViewGrid = "GnnsProposedBaselinesView_Grid";

        /// <summary>
        /// The GNSSManager object-inspector keys use a dot after the prefix and name one GNSS data
        /// kind each: antenna, iono model, precise ephemeris and reference station.
        /// </summary>
        public const string GNSSManagerObjectInspectorGNSSAntenna = "GNSSManager.ObjectInspectorGNSSAntenna";

        public const string GNSSManagerObjectInspectorGNSSGlobalRegionalIonoModel = "GNSSManager.ObjectInspectorGNSSGlobalRegionalIonoModel";

        public const string GNSSManagerObjectInspectorGNSSPreciseEphemeris = "GNSSManager.ObjectInspectorGNSSPreciseEphemeris";

        public const string GNSSManagerObjectInspectorGNSSReferenceStation = "GNSSManager.ObjectInspectorGNSSReferenceStation";

        /// <summary>
        /// Under the "ImageGroupViewer." prefix; compare
        /// ObjectInspectorImagingTabStereoPairsTemplate below, which also ends in
        /// "StereoPairs_Template" but has a different prefix and so is a different string.
        /// </summary>
        public const string ImageGroupViewerStereoPairsTemplate = "ImageGroupViewer.StereoPairs_Template";

        /// <summary>
        /// The InfrastructureManager keys cover cross sections, templates, and horizontal and
        /// vertical alignment views, each under the dotted prefix.
        /// </summary>
        public const string InfrastructureManagerCrossSection = "InfrastructureManager.CrossSection";

        public const string InfrastructureManagerCrossSectionTemplate = "InfrastructureManager.CrossSectionTemplate";

        public const string InfrastructureManagerHorizontalAlignmentBySegments = "InfrastructureManager.HorizontalAlignmentBySegments";

        public const string InfrastructureManagerHorizontalAlignmentStationEquations = "InfrastructureManager.HorizontalAlignmentStationEquations";

        public const string InfrastructureManagerVerticalAlignmentBySegments = "InfrastructureManager.VerticalAlignmentBySegments";

        /// <summary>
        /// The LayerManager keys split layers into three groups: reference, survey and thematic.
        /// </summary>
        public const string LayerManagerReference = "LayerManager.Reference";

        public const string LayerManagerSurvey = "LayerManager.Survey";

        public const string LayerManagerThematic = "LayerManager.Thematic";

        /// <summary>
        /// The LevelLineProcessingWizard keys mix both separators' styles only in the sense that
        /// they use underscores throughout, with "_DataTemplate" as the last part.
        /// </summary>
        public const string LevelLineProcessingWizardLevelingBookingSheetDataTemplate = "LevelLineProcessingWizard_LevelingBookingSheet_DataTemplate";

        public const string LevelLineProcessingWizardResultsDataTemplate = "LevelLineProcessingWizard_Results_DataTemplate";

        /// <summary>
        /// The MeasureForesightWizard keys name five pages or lists of the wizard, each with a
        /// "_Template" ending.
        /// </summary>
        public const string MeasureForesightWizardMeasureForesightObservationTemplate = "MeasureForesightWizard_MeasureForesightObservation_Template";

        /// <summary>
        /// The literal contains "TargeResult", matching the constant's name; any code looking this
        /// key up by its string must use these exact characters.
        /// </summary>
        public const string MeasureForesightWizardMeasureForesightTargeResultTemplate = "MeasureForesightWizard_MeasureForesightTargeResult_Template";

        public const string MeasureForesightWizardMeasureForesightTargetTemplate = "MeasureForesightWizard_MeasureForesightTarget_Template";

        public const string MeasureForesightWizardSelectAvailableForesightsTemplate = "MeasureForesightWizard_SelectAvailableForesights_Template";

        public const string MeasureForesightWizardSelectForesightsTemplate = "MeasureForesightWizard_SelectForesights_Template";

        /// <summary>
        /// The MvsProcessing keys nest two levels with underscores: the processing area, then
        /// "GroundControlPointWizard", then the list name.
        /// </summary>
        public const string MvsProcessingGroundControlPointWizardAvailablePointsTemplate = "MvsProcessing_GroundControlPointWizard_AvailablePoints_Template";

        public const string MvsProcessingGroundControlPointWizardGroundControlPointsTemplate = "MvsProcessing_GroundControlPointWizard_GroundControlPoints_Template";

        public const string MvsProcessingGroundControlPointWizardSelectedPointsTemplate = "MvsProcessing_GroundControlPointWizard_SelectedPoints_Template";

        /// <summary>
        /// The ObjectInspector keys put a dot after "ObjectInspector" and underscores inside the
        /// rest, as in "ObjectInspector.Adjustment_ControlPoint_DataTemplate".
        /// </summary>
        public const string ObjectInspectorAdjustmentControlPointDataTemplate = "ObjectInspector.Adjustment_ControlPoint_DataTemplate";

        public const string ObjectInspectorAdjustmentLoopsResultsDataTemplate = "ObjectInspector.Adjustment_LoopsResults_DataTemplate";

        public const string ObjectInspectorAdjustmentObservationsDataTemplate = "ObjectInspector.Adjustment_Observations_DataTemplate";

        public const string ObjectInspectorAdjustmentObservationsGNSSDataTemplate = "ObjectInspector.Adjustment_Observations_GNSS_DataTemplate";

        public const string ObjectInspectorAdjustmentObservationsTPSDataTemplate = "ObjectInspector.Adjustment_Observations_TPS_DataTemplate";

        public const string ObjectInspectorAdjustmentPreAnalysisResultsDataTemplate = "ObjectInspector.Adjustment_PreAnalysisResults_DataTemplate";

        /// <summary>
        /// The adjustment result keys nest categories: "Results_Category_" followed by coordinates,
        /// observations (with GNSS and TPS variants) or relative error ellipses.
        /// </summary>
        public const string ObjectInspectorAdjustmentResultsCategoryCoordinatesDataTemplate = "ObjectInspector.Adjustment_Results_Category_Coordinates_DataTemplate";

        public const string ObjectInspectorAdjustmentResultsCategoryDataTemplate = "ObjectInspector.Adjustment_Results_Category_DataTemplate";

        public const string ObjectInspectorAdjustmentResultsCategoryObservationsDataTemplate = "ObjectInspector.Adjustment_Results_Category_Observations_DataTemplate";

        public const string ObjectInspectorAdjustmentResultsCategoryObservationsGNSSDataTemplate = "ObjectInspector.Adjustment_Results_Category_Observations_GNSS_DataTemplate";

        public const string ObjectInspectorAdjustmentResultsCategoryObservationsTPSDataTemplate = "ObjectInspector.Adjustment_Results_Category_Observations_TPS_DataTemplate";

        public const string ObjectInspectorAdjustmentResultsCategoryRelativeErrorEllipsesDataTemplate = "ObjectInspector.Adjustment_Results_Category_RelativeErrorEllipses_DataTemplate";

        public const string ObjectInspectorAdjustmentResultsDataTemplate = "ObjectInspector.Adjustment_Results_DataTemplate";

        /// <summary>
        /// Unlike its neighbours, this literal ends in "_CodeGroupsData_Template" rather than
        /// "DataTemplate". The literals in this group are not built by one rule, so each must be
        /// copied exactly.
        /// </summary>
        public const string ObjectInspectorCodingTabCodeGroupsDataTemplate = "ObjectInspector.CodingTab_CodeGroupsData_Template";

        public const string ObjectInspectorCodingTabDataSourceDataTemplate = "ObjectInspector.CodingTabDataSourceDataTemplate";

        /// <summary>
        /// The literal spells "CodingTabe" as the constant's name does, and the next key does the
        /// same.
        /// </summary>
        public const string ObjectInspectorCodingTabeCodeAttributesDataTemplate = "ObjectInspector.CodingTabeCodeAttributesDataTemplate";

        public const string ObjectInspectorCodingTabeCodesDataTemplate = "ObjectInspector.CodingTabeCodesDataTemplate";

        public const string ObjectInspectorCodingTabFreeCodeInfoDataTemplate = "ObjectInspector.CodingTabFreeCodeInfoDataTemplate";

        public const string ObjectInspectorComparisonMapsTabComparisonMapDataTemplate = "ObjectInspector.ComparisonMapsTab_ComparisonMapData_Template";

        public const string ObjectInspectorComparisonMapTabReferencesCategoryTemplate = "ObjectInspector.ComparisonMapTab_ReferencesCategory_Template";

        public const string ObjectInspectorComparisonMapTabReferenceTemplate = "ObjectInspector.ComparisonMapTab_Reference_Template";

        public const string ObjectInspectorCoordinateSystemDataTemplate = "ObjectInspector.CoordinateSystemDataTemplate";

        public const string ObjectInspectorCutFillMapsTabCutFillMapDataTemplate = "ObjectInspector.CutFillMapsTab_CutFillMapData_Template";

        public const string ObjectInspectorEntityGridFeatureEntityAreaDataTemplate = "ObjectInspector.EntityGrid_FeatureEntity_Area_DataTemplate";

        public const string ObjectInspectorEntityGridFeatureEntityLineDataTemplate = "ObjectInspector.EntityGrid_FeatureEntity_Line_DataTemplate";

        public const string ObjectInspectorEntityGridGNSSBaselineDataTemplate = "ObjectInspector.EntityGrid_GNSSBaseline_DataTemplate";

        public const string ObjectInspectorEntityGridGNSSDataViewModelDataTemplate = "ObjectInspector.EntityGrid_GNSSDataViewModel_DataTemplate";

        public const string ObjectInspectorEntityGridGNSSInstrumentSetupEntityDataTemplate = "ObjectInspector.EntityGrid_GNSSInstrumentSetupEntity_DataTemplate";

        /// <summary>
        /// Its literal repeats "ObjectInspector" after the dot, giving
        /// "ObjectInspector.ObjectInspectorEntityGrid_...", where the neighbouring EntityGrid keys
        /// have "ObjectInspector.EntityGrid_...". The literal is the key, as written.
        /// </summary>
        public const string ObjectInspectorEntityGridGNSSProcessingResultDataTemplate = "ObjectInspector.ObjectInspectorEntityGrid_GNSSProcessingResult_DataTemplate";

        public const string ObjectInspectorEntityGridGNSSTrackDataTemplate = "ObjectInspector.EntityGrid_GNSSTrack_DataTemplate";

        public const string ObjectInspectorEntityGridLevelingBookingSheetDataTemplate = "ObjectInspector.EntityGrid_LevelingBookingSheet_DataTemplate";

        public const string ObjectInspectorEntityGridLevelingMeasureOnlyBookingSheetDataTemplate = "ObjectInspector.EntityGrid_LevelingMeasureOnlyBookingSheet_DataTemplate";

        public const string ObjectInspectorEntityGridLevelLineApplicationDataTemplate = "ObjectInspector.EntityGrid_LevelLineApplication_DataTemplate";

        public const string ObjectInspectorEntityGridLevelMeasureApplicationDataTemplate = "ObjectInspector.EntityGrid_LevelMeasureApplication_DataTemplate";

        /// <summary>
        /// The constant's name says "Stacked" but the literal says "StakedTechnicalPoint". Other
        /// code receives the literal.
        /// </summary>
        public const string ObjectInspectorEntityGridStackedTechnicalPointDataTemplate = "ObjectInspector.EntityGrid_StakedTechnicalPoint_DataTemplate";

        public const string ObjectInspectorEntityGridTechnicalPointDataTemplate = "ObjectInspector.EntityGrid_TechnicalPoint_DataTemplate";

        public const string ObjectInspectorEntityGridTechnicalPointWithIndexDataTemplate = "ObjectInspector.EntityGrid_TechnicalPointWithIndex_DataTemplate";

        public const string ObjectInspectorEntityGridTimeSeriesPointDataTemplate = "ObjectInspector.EntityGrid_TimeSeriesPoint_DataTemplate";

        public const string ObjectInspectorEntityGridTimeSeriesPointResultDataTemplate = "ObjectInspector.EntityGrid_TimeSeriesPointResult_DataTemplate";

        public const string ObjectInspectorEntityGridTPSInstrumentMeasurementDataTemplate = "ObjectInspector.EntityGrid_TPSInstrumentMeasurement_DataTemplate";

        public const string ObjectInspectorEntityGridTPSInstrumentSetupDataTemplate = "ObjectInspector.EntityGrid_TPSInstrumentSetup_DataTemplate";

        public const string ObjectInspectorEntityGridTPSReducedMeasurementDataTemplate = "ObjectInspector.EntityGrid_TPSReducedMeasurement_DataTemplate";

        public const string ObjectInspectorEntityGridTPSSetsOfAnglesApplicationDataTemplate = "ObjectInspector.EntityGrid_TPSSetsOfAnglesApplication_DataTemplate";

        public const string ObjectInspectorEntityGridTPSSetsOfAnglesObservationDataTemplate = "ObjectInspector.EntityGrid_TPSSetsOfAnglesObservation_DataTemplate";

        public const string ObjectInspectorEntityGridTPSTraverseApplicationDataTemplate = "ObjectInspector.EntityGrid_TPSTraverseApplication_DataTemplate";

        public const string ObjectInspectorEntityGridTPSTraverseSetupDataTemplate = "ObjectInspector.EntityGrid_TPSTraverseSetup_DataTemplate";

        public const string ObjectInspectorEntityGridTPSTraverseSetupMeasurementDataTemplate = "ObjectInspector.EntityGrid_TPSTraverseSetupMeasurement_DataTemplate";

        /// <summary>
        /// Placed after the TPS keys rather than among the other technical-point keys; the position
        /// has no effect on the value.
        /// </summary>
        public const string ObjectInspectorEntityGridPppTechnicalPointDataTemplate = "ObjectInspector.EntityGrid_PppTechnicalPoint_DataTemplate";

        /// <summary>
        /// The ImagingTab keys end in "_Template" and cover ground control points, image groups,
        /// observations, orientation and split views.
        /// </summary>
        public const string ObjectInspectorImagingTabGroundControlPointMarkingsTemplate = "ObjectInspector.ImagingTab_GroundControlPointMarkings_Template";

        public const string ObjectInspectorImagingTabGroundControlPointsTemplate = "ObjectInspector.ImagingTab_GroundControlPoints_Template";

        public const string ObjectInspectorImagingTabImageGroupsTemplate = "ObjectInspector.ImagingTab_ImageGroups_Template";

        public const string ObjectInspectorImagingTabImageObservationTemplate = "ObjectInspector.ImagingTab_ImageObservation_Template";

        public const string ObjectInspectorImagingTabImagesDataTemplate = "ObjectInspector.ImagingTab_ImagesData_Template";

        public const string ObjectInspectorImagingTabImagesGroupDataTemplate = "ObjectInspector.ImagingTab_ImagesGroupData_Template";

        public const string ObjectInspectorImagingTabImagesStationDataTemplate = "ObjectInspector.ImagingTab_ImagesStationData_Template";

        public const string ObjectInspectorImagingTabInteriorOrientationTemplate = "ObjectInspector.ImagingTab_InteriorOrientation_Template";

        /// <summary>
        /// The constant's name has "Msv" while the literal has "MvsProcessingResults". Any string
        /// lookup depends on the literal only.
        /// </summary>
        public const string ObjectInspectorImagingTabMsvProcessingResultsTemplate = "ObjectInspector.ImagingTab_MvsProcessingResults_Template";

        public const string ObjectInspectorImagingTabSplitViewExtendedTemplate = "ObjectInspector.ImagingTab_SplitView_ExtendedTemplate";

        public const string ObjectInspectorImagingTabSplitViewExteriorOrientationTemplate = "ObjectInspector.ImagingTab_SplitView_ExteriorOrientationTemplate";

        public const string ObjectInspectorImagingTabSplitViewTemplate = "ObjectInspector.ImagingTab_SplitView_Template";

        public const string ObjectInspectorImagingTabStereoPairsTemplate = "ObjectInspector.ImagingTab_StereoPairs_Template";

        /// <summary>
        /// The ScanningTab keys cover MVS processing scans and scan groups, under
        /// "ObjectInspector.ScanningTab_".
        /// </summary>
        public const string ObjectInspectorScanningTabMvsProcessingScansTemplate = "ObjectInspector.ScanningTab_MvsProcessingScans_Template";

        public const string ObjectInspectorScanningTabScanGroupsTemplate = "ObjectInspector.ScanningTab_ScanGroups_Template";

        /// <summary>
        /// The SurfacesTab keys name the lists that belong to a surface: boundaries, breaklines,
        /// category, contours, exclusion areas, scans and surface data.
        /// </summary>
        public const string ObjectInspectorSurfacesTabBoundariesTemplate = "ObjectInspector.SurfacesTab_Boundaries_Template";

        public const string ObjectInspectorSurfacesTabBreaklinesTemplate = "ObjectInspector.SurfacesTab_Breaklines_Template";

        public const string ObjectInspectorSurfacesTabCategoryTemplate = "ObjectInspector.SurfacesTab_Category_Template";

        public const string ObjectInspectorSurfacesTabContoursTemplate = "ObjectInspector.SurfacesTab_Contours_Template";

        public const string ObjectInspectorSurfacesTabExclusionAreasTemplate = "ObjectInspector.SurfacesTab_ExclusionAreas_Template";

        public const string ObjectInspectorSurfacesTabScansTemplate = "ObjectInspector.SurfacesTab_Scans_Template";

        public const string ObjectInspectorSurfacesTabSurfaceDataTemplate = "ObjectInspector.SurfacesTab_SurfaceData_Template";

        /// <summary>
        /// Uses a single underscore before "DataTemplate" and no area prefix.
        /// </summary>
        public const string ProjectSettingPointGridProviderDataTemplate = "ProjectSettingPointGridProvider_DataTemplate";

        /// <summary>
        /// The RegionalData keys name one template each for containers, coordinate systems, CSCS,
        /// file results and geoids.
        /// </summary>
        public const string RegionalDataContainerTemplate = "RegionalData_Container_Template";

        public const string RegionalDataCoordinateSystemsTemplate = "RegionalData_CoordinateSystems_Template";

        public const string RegionalDataCSCSTemplate = "RegionalData_CSCS_Template";

        public const string RegionalDataFileResultsTemplate = "RegionalData_FileResults_Template";

        public const string RegionalDataGeoidTemplate = "RegionalData_Geoid_Template";

        /// <summary>
        /// "Anglest" appears in both the name and the literal for all five SetsOfAnglestWizard
        /// keys, so both spellings agree.
        /// </summary>
        public const string SetsOfAnglestWizardSelectAvailableTargetsTemplate = "SetsOfAnglestWizard_SelectAvailableTargets_Template";

        public const string SetsOfAnglestWizardSelectTargetsTemplate = "SetsOfAnglestWizard_SelectTargets_Template";

        public const string SetsOfAnglestWizardSetsOfAnglesObservationTemplate = "SetsOfAnglestWizard_SetsOfAnglesObservation_Template";

        public const string SetsOfAnglestWizardSetsOfAnglesTargetResultTemplate = "SetsOfAnglestWizard_SetsOfAnglesTargetResult_Template";

        public const string SetsOfAnglestWizardSetsOfAnglesTargetsTemplate = "SetsOfAnglestWizard_SetsOfAnglesTargets_Template";

        /// <summary>
        /// Underscores here separate words rather than areas, giving "Task_Manager_Grid"; the next
        /// key follows the same form.
        /// </summary>
        public const string TaskManagerGrid = "Task_Manager_Grid";

        public const string TelematicsUnitsGrid = "Telematics_Units_Grid";

        /// <summary>
        /// The TransformationWizard control-point keys come in three forms: ellipsoidal,
        /// orthometric and one without a height qualifier.
        /// </summary>
        public const string TransformationWizardControlPointPairsEllipsoidalTemplate = "TransformationWizard_ControlPointPairs_Ellipsoidal_Template";

        public const string TransformationWizardControlPointPairsOrthometricTemplate = "TransformationWizard_ControlPointPairs_Orthometric_Template";

        public const string TransformationWizardControlPointPairsTemplate = "TransformationWizard_ControlPointPairs_Template";

        public const string TransformationWizardProjectPointPickerLocalCartesianTemplate = "TransformationWizard_ProjectPointPicker_LocalCartesian_Template";

        public const string TransformationWizardProjectPointPickerLocalGridTemplate = "TransformationWizard_ProjectPointPicker_LocalGrid_Template";

        public const string TransformationWizardProjectPointPickerWGS84CartesianTemplate = "TransformationWizard_ProjectPointPicker_WGS84Cartesian_Template";

        /// <summary>
        /// The constant's name ends "Ellipsoidal…" while the literal has
        /// "WGS84Ellipsodial_Template". The literal is what other code receives.
        /// </summary>
        public const string TransformationWizardProjectPointPickerWGS84EllipsoidalTemplate = "TransformationWizard_ProjectPointPicker_WGS84Ellipsodial_Template";

        /// <summary>
        /// Built with nameof, so the value is the identifier itself,
        /// "TraverseWizardLeastSquaresResultPoints". Renaming this constant therefore also changes
        /// the stored string, unlike the literal-based keys.
        /// </summary>
        public const string TraverseWizardLeastSquaresResultPoints = nameof(TraverseWizardLeastSquaresResultPoints);

        /// <summary>
        /// Also nameof-based, so the value equals this identifier; a rename here changes the key,
        /// just as it would for the constant above.
        /// </summary>
        public const string TraverseWizardLeastSquaresResultAbsoluteErrorEllipses = nameof(TraverseWizardLeastSquaresResultAbsoluteErrorEllipses);

        /// <summary>
        /// Same nameof rule; "RelativeErrorEllipses" follows "AbsoluteErrorEllipses" as separate
        /// keys, and each identifier is its own value.
        /// </summary>
        public const string TraverseWizardLeastSquaresResultRelativeErrorEllipses = nameof(TraverseWizardLeastSquaresResultRelativeErrorEllipses);

        /// <summary>
        /// Last of the four nameof keys; all four share the "TraverseWizardLeastSquaresResult"
        /// start but differ at the end.
        /// </summary>
        public const string TraverseWizardLeastSquaresResultAdjustedMeasurements = nameof(TraverseWizardLeastSquaresResultAdjustedMeasurements);

        /// <summary>
        /// The UpdateSetupsWizard keys name three lists: available setups, computation setups and
        /// setups to update.
        /// </summary>
        public const string UpdateSetupsWizardAvailableSetupsTemplate = "UpdateSetupsWizard_AvailableSetups_Template";

        public const string UpdateSetupsWizardComputationSetupsTemplate = "UpdateSetupsWizard_ComputationSetups_Template";

        /// <summary>
        /// The final key; like the two before it, it uses underscores and ends in "_Template".
        /// </summary>
        public const string UpdateSetupsWizardSetupsToUpdateTemplate = "UpdateSetupsWizard_SetupsToUpdate_Template";
    }
}
