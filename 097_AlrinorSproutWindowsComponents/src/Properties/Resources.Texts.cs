/*
 * Exposes a long run of localized texts as static read-only properties of the shared Resources
 * class, each getter handing its own name as a literal key to ResourceManager.GetString together
 * with resourceCulture. Nothing is cached here: every read repeats the lookup, so the value
 * follows whichever culture is in effect at that moment. ResourceManager falls back from a
 * specific culture to its neutral parent and then to the invariant resources when an entry is
 * absent.
 */
namespace Alrinor.Sprout.Windows.Components.Properties
{
    /// <summary>
    /// Texts that the callers read and that no resource piece declared; each is looked up under its name.
    /// </summary>
    public partial class Resources
    {
        /// <summary>
        /// Declared with a full getter block rather than an expression body, yet it behaves exactly
        /// like the other properties here: one GetString call on every read.
        /// </summary>
        public static string Exception_UnsupportedTransformation
        {
            get
            {
                // GetString returns null when the resource set reached for the culture, after
                // fallback, has no entry of this name, and throws MissingManifestResourceException
                // when no resource set can be found at all; no empty default is supplied here.
                return ResourceManager.GetString("Exception_UnsupportedTransformation", resourceCulture);
            }
        }

        /// <summary>
        /// The key is a string literal rather than nameof, so renaming the property leaves the
        /// lookup key unchanged, while editing the literal needs an entry of the new name; keys
        /// match case-sensitively unless the manager's IgnoreCase is set.
        /// </summary>
        public static string ActiveQueryCache => ResourceManager.GetString("ActiveQueryCache", resourceCulture);

        public static string AlrinorExchange_TermsAndConditions => ResourceManager.GetString("AlrinorExchange_TermsAndConditions", resourceCulture);

        public static string AppImageSetup => ResourceManager.GetString("AppImageSetup", resourceCulture);

        /// <summary>
        /// Every read calls GetString anew, so after resourceCulture is changed, or the current UI
        /// culture changes while resourceCulture is null, the next read yields the text of the new
        /// culture; a value already bound elsewhere keeps the old text until it is read again.
        /// </summary>
        public static string Binding_Display => ResourceManager.GetString("Binding_Display", resourceCulture);

        public static string Binding_EditIcon => ResourceManager.GetString("Binding_EditIcon", resourceCulture);

        /// <summary>
        /// Keys that differ only in letter case are distinct under the default lookup, so these
        /// CADSettingsViewModel entries are separate from the
        /// CadSettingsViewModel_Load_DuplicatedLayerName entry read by the grid view models.
        /// </summary>
        public static string CADSettingsViewModel_Filters_Alignment => ResourceManager.GetString("CADSettingsViewModel_Filters_Alignment", resourceCulture);

        public static string CADSettingsViewModel_Filters_Line => ResourceManager.GetString("CADSettingsViewModel_Filters_Line", resourceCulture);

        /// <summary>
        /// Only the message text is returned; throwing or logging with it is up to the caller,
        /// which receives null as the message if the entry is missing.
        /// </summary>
        public static string CodeInfoViewModel_CodeInfoViewModel_codeInfo_cannot_be_null => ResourceManager.GetString("CodeInfoViewModel_CodeInfoViewModel_codeInfo_cannot_be_null", resourceCulture);

        /// <summary>
        /// Each tooltip is resolved independently, so a culture that lacks one of them falls back
        /// for that tooltip alone while the rest still come from the culture's own entries.
        /// </summary>
        public static string Cogo_ComputePoint_ArbitraryAngle_ToolTip => ResourceManager.GetString("Cogo_ComputePoint_ArbitraryAngle_ToolTip", resourceCulture);

        public static string Cogo_ComputePoint_DistanceAngle_ToolTip => ResourceManager.GetString("Cogo_ComputePoint_DistanceAngle_ToolTip", resourceCulture);

        public static string Cogo_ComputePoint_DistanceHeadingTransit_ToolTip => ResourceManager.GetString("Cogo_ComputePoint_DistanceHeadingTransit_ToolTip", resourceCulture);

        public static string Cogo_ComputePoint_Intersect_ToolTip => ResourceManager.GetString("Cogo_ComputePoint_Intersect_ToolTip", resourceCulture);

        public static string Cogo_ComputePoint_Line_ToolTip => ResourceManager.GetString("Cogo_ComputePoint_Line_ToolTip", resourceCulture);

        public static string Cogo_ComputePoint_RightAngle_ToolTip => ResourceManager.GetString("Cogo_ComputePoint_RightAngle_ToolTip", resourceCulture);

        public static string Cogo_ComputePoint_Transit_ToolTip => ResourceManager.GetString("Cogo_ComputePoint_Transit_ToolTip", resourceCulture);

        public static string Cogo_ComputePointsMinMax_ToolTip => ResourceManager.GetString("Cogo_ComputePointsMinMax_ToolTip", resourceCulture);

        /// <summary>
        /// Plural and singular spellings of similar names are separate literals, and each property
        /// reaches only the entry its own literal names.
        /// </summary>
        public static string Cogo_Compute_Points_Parabola_ToolTips => ResourceManager.GetString("Cogo_Compute_Points_Parabola_ToolTips", resourceCulture);

        public static string Cogo_Compute_Points_ParallelCurve_ToolTips => ResourceManager.GetString("Cogo_Compute_Points_ParallelCurve_ToolTips", resourceCulture);

        /// <summary>
        /// Paired texts such as these two are independent entries; nothing here derives one from
        /// the other or checks that both exist.
        /// </summary>
        public static string Command_DisableMeasurement => ResourceManager.GetString("Command_DisableMeasurement", resourceCulture);

        public static string Command_EnableMeasurement => ResourceManager.GetString("Command_EnableMeasurement", resourceCulture);

        public static string Command_ExtractBaselinesFromGNSSChain => ResourceManager.GetString("Command_ExtractBaselinesFromGNSSChain", resourceCulture);

        public static string Command_RenameTool => ResourceManager.GetString("Command_RenameTool", resourceCulture);

        public static string Command_UndeleteTechnicalPoint => ResourceManager.GetString("Command_UndeleteTechnicalPoint", resourceCulture);

        /// <summary>
        /// Unlike the image-key properties that return their own name through nameof, these icon
        /// names are read through GetString, so the value handed on is whatever text is stored
        /// under the name and may differ per culture.
        /// </summary>
        public static string ContextMenuIcon_DoNotUse => ResourceManager.GetString("ContextMenuIcon_DoNotUse", resourceCulture);

        public static string ContextMenuIcon_Use => ResourceManager.GetString("ContextMenuIcon_Use", resourceCulture);

        public static string ContextMenuItem_AddToLibraryPointsTooltip => ResourceManager.GetString("ContextMenuItem_AddToLibraryPointsTooltip", resourceCulture);

        public static string ContextMenuItem_AdjustmentPointQualityLoop => ResourceManager.GetString("ContextMenuItem_AdjustmentPointQualityLoop", resourceCulture);

        public static string ContextMenuItem_AdjustmentPointQualityNet => ResourceManager.GetString("ContextMenuItem_AdjustmentPointQualityNet", resourceCulture);

        public static string ContextMenuItem_AdjustmentPointQualityPre => ResourceManager.GetString("ContextMenuItem_AdjustmentPointQualityPre", resourceCulture);

        /// <summary>
        /// Menu captions are returned verbatim; any access key marker they contain is interpreted
        /// by the menu control, not by this code.
        /// </summary>
        public static string ContextMenuItem_CenterTo => ResourceManager.GetString("ContextMenuItem_CenterTo", resourceCulture);

        public static string ContextMenuItem_ClearAllWindows => ResourceManager.GetString("ContextMenuItem_ClearAllWindows", resourceCulture);

        public static string ContextMenuItem_ClearSelection => ResourceManager.GetString("ContextMenuItem_ClearSelection", resourceCulture);

        public static string ContextMenuItem_CogoShiftRotateScaleWizard => ResourceManager.GetString("ContextMenuItem_CogoShiftRotateScaleWizard", resourceCulture);

        public static string ContextMenuItem_Convert => ResourceManager.GetString("ContextMenuItem_Convert", resourceCulture);

        public static string ContextMenuItem_DetectMountedStandardDeviationRanges => ResourceManager.GetString("ContextMenuItem_DetectMountedStandardDeviationRanges", resourceCulture);

        public static string ContextMenuItem_EditGNSSQuality => ResourceManager.GetString("ContextMenuItem_EditGNSSQuality", resourceCulture);

        public static string ContextMenuItem_EditStaffCorrectionTooltip => ResourceManager.GetString("ContextMenuItem_EditStaffCorrectionTooltip", resourceCulture);

        public static string ContextMenuItem_Expand => ResourceManager.GetString("ContextMenuItem_Expand", resourceCulture);

        public static string ContextMenuItem_GNSSBaselinesResult => ResourceManager.GetString("ContextMenuItem_GNSSBaselinesResult", resourceCulture);

        public static string ContextMenuItem_GNSSIntervals => ResourceManager.GetString("ContextMenuItem_GNSSIntervals", resourceCulture);

        public static string ContextMenuItem_GNSSPlannings => ResourceManager.GetString("ContextMenuItem_GNSSPlannings", resourceCulture);

        public static string ContextMenuItem_GNSSResultsPerBaseline => ResourceManager.GetString("ContextMenuItem_GNSSResultsPerBaseline", resourceCulture);

        /// <summary>
        /// The processing tool captions are looked up one by one; a missing entry makes only that
        /// caption null, and no caption here is built from another.
        /// </summary>
        public static string ContextMenuItem_GnssProcessingTool_Auto => ResourceManager.GetString("ContextMenuItem_GnssProcessingTool_Auto", resourceCulture);

        public static string ContextMenuItem_GnssProcessingTool_Reference => ResourceManager.GetString("ContextMenuItem_GnssProcessingTool_Reference", resourceCulture);

        public static string ContextMenuItem_GnssProcessingTool_ResetAllAuto => ResourceManager.GetString("ContextMenuItem_GnssProcessingTool_ResetAllAuto", resourceCulture);

        public static string ContextMenuItem_GnssProcessingTool_ResetAuto => ResourceManager.GetString("ContextMenuItem_GnssProcessingTool_ResetAuto", resourceCulture);

        public static string ContextMenuItem_GnssProcessingTool_Rover => ResourceManager.GetString("ContextMenuItem_GnssProcessingTool_Rover", resourceCulture);

        public static string ContextMenuItem_GnssProcessingTool_SPP => ResourceManager.GetString("ContextMenuItem_GnssProcessingTool_SPP", resourceCulture);

        /// <summary>
        /// Captions such as these are fetched at the moment a menu reads them, so menus built after
        /// a culture change show the new language while menus already built keep theirs.
        /// </summary>
        public static string ContextMenuItem_ImagePoints => ResourceManager.GetString("ContextMenuItem_ImagePoints", resourceCulture);

        public static string ContextMenuItem_JoinLevelLineTooltip => ResourceManager.GetString("ContextMenuItem_JoinLevelLineTooltip", resourceCulture);

        public static string ContextMenuItem_LevelResults => ResourceManager.GetString("ContextMenuItem_LevelResults", resourceCulture);

        public static string ContextMenuItem_Level_Line_Wizard => ResourceManager.GetString("ContextMenuItem_Level_Line_Wizard", resourceCulture);

        /// <summary>
        /// Lines and LinesAndAreas are unrelated keys despite the shared prefix; ResourceManager
        /// does no prefix matching, so each needs its own entry.
        /// </summary>
        public static string ContextMenuItem_Lines => ResourceManager.GetString("ContextMenuItem_Lines", resourceCulture);

        public static string ContextMenuItem_LinesAndAreas => ResourceManager.GetString("ContextMenuItem_LinesAndAreas", resourceCulture);

        public static string ContextMenuItem_LinkToRecorderImages => ResourceManager.GetString("ContextMenuItem_LinkToRecorderImages", resourceCulture);

        public static string ContextMenuItem_LinksToRecorderImages => ResourceManager.GetString("ContextMenuItem_LinksToRecorderImages", resourceCulture);

        public static string ContextMenuItem_MeasurePointToPoint => ResourceManager.GetString("ContextMenuItem_MeasurePointToPoint", resourceCulture);

        public static string ContextMenuItem_More => ResourceManager.GetString("ContextMenuItem_More", resourceCulture);

        /// <summary>
        /// The stored text is returned as is; filling in any values is left to the caller, and a
        /// null from a missing entry reaches that caller unchanged.
        /// </summary>
        public static string ContextMenuItem_MvsProcessingDataReportFormat => ResourceManager.GetString("ContextMenuItem_MvsProcessingDataReportFormat", resourceCulture);

        public static string ContextMenuItem_Points => ResourceManager.GetString("ContextMenuItem_Points", resourceCulture);

        public static string ContextMenuItem_RemoveProcessing_ToolTip => ResourceManager.GetString("ContextMenuItem_RemoveProcessing_ToolTip", resourceCulture);

        public static string ContextMenuItem_RoadSurveyPoints => ResourceManager.GetString("ContextMenuItem_RoadSurveyPoints", resourceCulture);

        public static string ContextMenuItem_SelectColumns => ResourceManager.GetString("ContextMenuItem_SelectColumns", resourceCulture);

        public static string ContextMenuItem_SelectObject => ResourceManager.GetString("ContextMenuItem_SelectObject", resourceCulture);

        /// <summary>
        /// Wizard captions resolve like any other text; nothing here checks that a caption is
        /// non-empty before a menu shows it.
        /// </summary>
        public static string ContextMenuItem_SetsOfAnglesWizard => ResourceManager.GetString("ContextMenuItem_SetsOfAnglesWizard", resourceCulture);

        public static string ContextMenuItem_StakedPoints => ResourceManager.GetString("ContextMenuItem_StakedPoints", resourceCulture);

        public static string ContextMenuItem_StakedRoadPoints => ResourceManager.GetString("ContextMenuItem_StakedRoadPoints", resourceCulture);

        public static string ContextMenuItem_StationWizard => ResourceManager.GetString("ContextMenuItem_StationWizard", resourceCulture);

        public static string ContextMenuItem_Text_ContextMenuHeader => ResourceManager.GetString("ContextMenuItem_Text_ContextMenuHeader", resourceCulture);

        public static string ContextMenu_CreateCutFillMapContours => ResourceManager.GetString("ContextMenu_CreateCutFillMapContours", resourceCulture);

        public static string ContextMenu_CreateGNSSObstructionWindow => ResourceManager.GetString("ContextMenu_CreateGNSSObstructionWindow", resourceCulture);

        public static string ContextMenu_Georef_SRCtrl_CRCtrl_Wizard => ResourceManager.GetString("ContextMenu_Georef_SRCtrl_CRCtrl_Wizard", resourceCulture);

        /// <summary>
        /// Names ending in a size such as _16 still go through the culture-aware lookup here, so
        /// the result is stored text rather than the property name itself.
        /// </summary>
        public static string ContextMenu_IFCObject_16 => ResourceManager.GetString("ContextMenu_IFCObject_16", resourceCulture);

        public static string ContextMenu_ImageDocument => ResourceManager.GetString("ContextMenu_ImageDocument", resourceCulture);

        public static string ContextMenu_ImageGroup_16 => ResourceManager.GetString("ContextMenu_ImageGroup_16", resourceCulture);

        public static string ContextMenu_ImageReference_16 => ResourceManager.GetString("ContextMenu_ImageReference_16", resourceCulture);

        /// <summary>
        /// Fallback runs from a specific culture to its neutral parent and then to the invariant
        /// resources, never downward, so an entry kept only under a specific culture is not found
        /// by readers in the neutral parent culture.
        /// </summary>
        public static string ContextMenu_Insert => ResourceManager.GetString("ContextMenu_Insert", resourceCulture);

        public static string ContextMenu_LocateObject => ResourceManager.GetString("ContextMenu_LocateObject", resourceCulture);

        public static string ContextMenu_Message => ResourceManager.GetString("ContextMenu_Message", resourceCulture);

        public static string ContextMenu_Obstruction => ResourceManager.GetString("ContextMenu_Obstruction", resourceCulture);

        public static string ContextMenu_OpenDocument => ResourceManager.GetString("ContextMenu_OpenDocument", resourceCulture);

        public static string ContextMenu_OpenFolder => ResourceManager.GetString("ContextMenu_OpenFolder", resourceCulture);

        public static string ContextMenu_Planning => ResourceManager.GetString("ContextMenu_Planning", resourceCulture);

        public static string ContextMenu_PointImageEstimation_16 => ResourceManager.GetString("ContextMenu_PointImageEstimation_16", resourceCulture);

        public static string ContextMenu_Position => ResourceManager.GetString("ContextMenu_Position", resourceCulture);

        public static string ContextMenu_PositionCalculated => ResourceManager.GetString("ContextMenu_PositionCalculated", resourceCulture);

        public static string ContextMenu_Reduce => ResourceManager.GetString("ContextMenu_Reduce", resourceCulture);

        /// <summary>
        /// Reduce and Reduce_Percentage are separate keys; the suffix is part of the literal and
        /// must match its entry exactly.
        /// </summary>
        public static string ContextMenu_Reduce_Percentage => ResourceManager.GetString("ContextMenu_Reduce_Percentage", resourceCulture);

        public static string ContextMenu_RenameMenuItem_Tooltip => ResourceManager.GetString("ContextMenu_RenameMenuItem_Tooltip", resourceCulture);

        public static string ContextMenu_ShiftRotateScale_16 => ResourceManager.GetString("ContextMenu_ShiftRotateScale_16", resourceCulture);

        public static string ContextMenu_ShowReport => ResourceManager.GetString("ContextMenu_ShowReport", resourceCulture);

        public static string Create_Contour => ResourceManager.GetString("Create_Contour", resourceCulture);

        public static string DocumentContextIsNull => ResourceManager.GetString("DocumentContextIsNull", resourceCulture);

        /// <summary>
        /// Edit16 and Edit_32 follow different patterns and each literal must match its own entry;
        /// nothing maps one size onto the other, so a missing entry leaves only that size null.
        /// </summary>
        public static string Edit16 => ResourceManager.GetString("Edit16", resourceCulture);

        public static string EditBlockScalingViewModel_AcceptError => ResourceManager.GetString("EditBlockScalingViewModel_AcceptError", resourceCulture);

        public static string Edit_32 => ResourceManager.GetString("Edit_32", resourceCulture);

        public static string EnableMenuTime => ResourceManager.GetString("EnableMenuTime", resourceCulture);

        public static string EnteringRTKOverview => ResourceManager.GetString("EnteringRTKOverview", resourceCulture);

        public static string EnteringTheGnssOverviewModeLabel => ResourceManager.GetString("EnteringTheGnssOverviewModeLabel", resourceCulture);

        /// <summary>
        /// The long factory-prefixed names are ordinary keys; the prefix does not group or scope
        /// them, and every one is found by an exact match on the whole literal.
        /// </summary>
        public static string EntityContextMenuFactory_Actions => ResourceManager.GetString("EntityContextMenuFactory_Actions", resourceCulture);

        public static string EntityContextMenuFactory_GetTPSMeasurementContextMenu_Current_TPS_Measurements => ResourceManager.GetString("EntityContextMenuFactory_GetTPSMeasurementContextMenu_Current_TPS_Measurements", resourceCulture);

        public static string EntityContextMenuFactory_GetTechnicalPointContextMenu_AdjustmentTooltip => ResourceManager.GetString("EntityContextMenuFactory_GetTechnicalPointContextMenu_AdjustmentTooltip", resourceCulture);

        public static string EntityContextMenuFactory_GetTrackAndIntervalContextMenu_Current_Track => ResourceManager.GetString("EntityContextMenuFactory_GetTrackAndIntervalContextMenu_Current_Track", resourceCulture);

        public static string EntityContextMenuFactory_GetTransformationContextMenu_Current_coordinate_transformation => ResourceManager.GetString("EntityContextMenuFactory_GetTransformationContextMenu_Current_coordinate_transformation", resourceCulture);

        public static string EntityContextMenuFactory_NewAreaContextMenu => ResourceManager.GetString("EntityContextMenuFactory_NewAreaContextMenu", resourceCulture);

        public static string EntityContextMenuFactory_Options => ResourceManager.GetString("EntityContextMenuFactory_Options", resourceCulture);

        public static string ExportFolderAttendant_Dispose_Error_during_removing_temp_folder => ResourceManager.GetString("ExportFolderAttendant_Dispose_Error_during_removing_temp_folder", resourceCulture);

        /// <summary>
        /// The 16 and 32 pairs here and below are likewise fetched separately, with no fallback
        /// from one size to the other.
        /// </summary>
        public static string ExportImageToGlobal16 => ResourceManager.GetString("ExportImageToGlobal16", resourceCulture);

        public static string ExportImageToGlobal32 => ResourceManager.GetString("ExportImageToGlobal32", resourceCulture);

        /// <summary>
        /// Messages and captions share one resource set and one lookup path; nothing distinguishes
        /// an error text from a menu caption in how it is fetched.
        /// </summary>
        public static string FeedbackProvider_Unsupported_CoordinateReferenceSystem => ResourceManager.GetString("FeedbackProvider_Unsupported_CoordinateReferenceSystem", resourceCulture);

        public static string FieldFilesFolderName => ResourceManager.GetString("FieldFilesFolderName", resourceCulture);

        public static string GeoidFieldFile_Initializing => ResourceManager.GetString("GeoidFieldFile_Initializing", resourceCulture);

        /// <summary>
        /// Even an identifier like this is read through the culture-aware lookup, so a
        /// culture-specific entry under the same name would override the neutral one for readers in
        /// that culture.
        /// </summary>
        public static string GeoidFieldFile_RegistryIdentifier => ResourceManager.GetString("GeoidFieldFile_RegistryIdentifier", resourceCulture);

        public static string GraphicalView_ResetCamera => ResourceManager.GetString("GraphicalView_ResetCamera", resourceCulture);

        public static string GridIcon_Code_Block => ResourceManager.GetString("GridIcon_Code_Block", resourceCulture);

        public static string HorizontalAlignmentSegment_InvalidElement => ResourceManager.GetString("HorizontalAlignmentSegment_InvalidElement", resourceCulture);

        /// <summary>
        /// A missing entry shows up only when the property is read, as a null value, not when the
        /// class is loaded, since no text is fetched in advance.
        /// </summary>
        public static string HorizontalAlignmentSegments => ResourceManager.GetString("HorizontalAlignmentSegments", resourceCulture);

        public static string Image_Rename16 => ResourceManager.GetString("Image_Rename16", resourceCulture);

        public static string Image_Rename32 => ResourceManager.GetString("Image_Rename32", resourceCulture);

        public static string KPIActiveProjectSet => ResourceManager.GetString("KPIActiveProjectSet", resourceCulture);

        /// <summary>
        /// The numbered descriptions are two fixed properties; there is no indexed lookup, so a
        /// third would need its own property and entry.
        /// </summary>
        public static string LabelFaceDescription1 => ResourceManager.GetString("LabelFaceDescription1", resourceCulture);

        public static string LabelFaceDescription2 => ResourceManager.GetString("LabelFaceDescription2", resourceCulture);

        public static string Min_value => ResourceManager.GetString("Min_value", resourceCulture);

        public static string NoTypeExclusion => ResourceManager.GetString("NoTypeExclusion", resourceCulture);

        public static string OpenProjectFailed => ResourceManager.GetString("OpenProjectFailed", resourceCulture);

        public static string OpeningProjectTime => ResourceManager.GetString("OpeningProjectTime", resourceCulture);

        public static string ProjectItemTreeViewModel_ErrorMessage_NullItem => ResourceManager.GetString("ProjectItemTreeViewModel_ErrorMessage_NullItem", resourceCulture);

        /// <summary>
        /// Busy and progress texts are read at the moment they are needed, so a text read once at
        /// the start of a long operation keeps the culture that was in effect at that read.
        /// </summary>
        public static string ProjectManagerViewModel_LoadProject_Loading_project => ResourceManager.GetString("ProjectManagerViewModel_LoadProject_Loading_project", resourceCulture);

        public static string ProjectManagerViewModel_UnregisterProject_Unregistering_project => ResourceManager.GetString("ProjectManagerViewModel_UnregisterProject_Unregistering_project", resourceCulture);

        /// <summary>
        /// The three reduction tooltips are separate entries; a culture that translates only some
        /// of them mixes translated and fallback texts in the same menu.
        /// </summary>
        public static string ReduceClouds_ByCount_Tooltip => ResourceManager.GetString("ReduceClouds_ByCount_Tooltip", resourceCulture);

        public static string ReduceClouds_ByDistance_Tooltip => ResourceManager.GetString("ReduceClouds_ByDistance_Tooltip", resourceCulture);

        public static string ReduceClouds_ByPercentage_Tooltip => ResourceManager.GetString("ReduceClouds_ByPercentage_Tooltip", resourceCulture);

        public static string RegisterProjects_Registering_projects => ResourceManager.GetString("RegisterProjects_Registering_projects", resourceCulture);

        public static string Report => ResourceManager.GetString("Report", resourceCulture);

        /// <summary>
        /// Access key texts are returned as stored; this code neither checks their length nor
        /// resolves clashes between tabs.
        /// </summary>
        public static string RibbonTab_Features_AccessKey => ResourceManager.GetString("RibbonTab_Features_AccessKey", resourceCulture);

        public static string RibbonTab_Home_AccessKey => ResourceManager.GetString("RibbonTab_Home_AccessKey", resourceCulture);

        public static string RibbonTab_Processing_AccessKey => ResourceManager.GetString("RibbonTab_Processing_AccessKey", resourceCulture);

        public static string ScaleTemplate => ResourceManager.GetString("ScaleTemplate", resourceCulture);

        public static string ShowDatesTemporarily => ResourceManager.GetString("ShowDatesTemporarily", resourceCulture);

        /// <summary>
        /// Returned as stored; a null or empty result is passed on unchanged, since no property
        /// here substitutes a default.
        /// </summary>
        public static string SmartNetConnection_Undefined => ResourceManager.GetString("SmartNetConnection_Undefined", resourceCulture);

        public static string StationEquationGridViewModel_SetStationEquation_StationEquation_cannot_be_null_ => ResourceManager.GetString("StationEquationGridViewModel_SetStationEquation_StationEquation_cannot_be_null_", resourceCulture);

        public static string ToolTip_Kink_Before => ResourceManager.GetString("ToolTip_Kink_Before", resourceCulture);

        /// <summary>
        /// Tooltip_ and ToolTip_ prefixes both occur among these names; with case-sensitive lookup
        /// each literal must keep its own casing to find its entry.
        /// </summary>
        public static string Tooltip_EntityContextMenuFactoryElementaryAdjustment => ResourceManager.GetString("Tooltip_EntityContextMenuFactoryElementaryAdjustment", resourceCulture);

        public static string Tooltip_EntityContextMenuFactoryItemDoNotUse => ResourceManager.GetString("Tooltip_EntityContextMenuFactoryItemDoNotUse", resourceCulture);

        public static string Tooltip_EntityContextMenuFactoryItemUse => ResourceManager.GetString("Tooltip_EntityContextMenuFactoryItemUse", resourceCulture);

        public static string Tooltip_ExtractBaselinesFromGNSSChainForMeasurements => ResourceManager.GetString("Tooltip_ExtractBaselinesFromGNSSChainForMeasurements", resourceCulture);

        /// <summary>
        /// All partial declarations of Resources form one class, so property names must be unique
        /// across every one of them or the class will not compile.
        /// </summary>
        public static string Undo => ResourceManager.GetString("Undo", resourceCulture);

        /// <summary>
        /// Returned unformatted; a caller that shows the limits has to insert them itself, as this
        /// property takes no arguments.
        /// </summary>
        public static string ValidRangeIsMinMax => ResourceManager.GetString("ValidRangeIsMinMax", resourceCulture);

        public static string ValueIsRequired => ResourceManager.GetString("ValueIsRequired", resourceCulture);

        public static string ValueRefusedBecausHorizontalAlignmentIdNull => ResourceManager.GetString("ValueRefusedBecausHorizontalAlignmentIdNull", resourceCulture);

        /// <summary>
        /// Both warning image keys come from stored text, so a culture with its own entry can name
        /// a different image, and a missing entry gives a null key rather than the property name.
        /// </summary>
        public static string Warning_Exclamation_Image_Key => ResourceManager.GetString("Warning_Exclamation_Image_Key", resourceCulture);

        /// <summary>
        /// Like every property above, the literal is the key, the culture comes from
        /// resourceCulture or else the current UI culture, and absence yields null.
        /// </summary>
        public static string Warning_Image_Key => ResourceManager.GetString("Warning_Image_Key", resourceCulture);
    }
}
