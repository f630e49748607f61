/*
 * Exposes a set of localized texts as static read-only properties of Resources. Each property
 * passes a fixed key and the class's resourceCulture to ResourceManager.GetString. Nothing is
 * cached in these members, so every read performs a fresh lookup, and a change to resourceCulture
 * shows on the next access without any reset. The properties share only ResourceManager and
 * resourceCulture and never call one another, so callers may read them in any order. Since the
 * class is partial, these members compile into the same Resources type as the class's other
 * declarations and can use its members directly.
 */
namespace Alrinor.Sprout.Windows.Components.Tools.Properties
{
    /// <summary>
    /// Texts the part's callers name that no resource piece of the part declares (no text for them exists in the repo): each is
    /// looked up under its property name; Resources.resx holds a plain text made from the key's words.
    /// </summary>
    public partial class Resources
    {
        /// <summary>
        /// Each key literal repeats its property name exactly, and the two must be kept in step.
        /// GetString matches keys case-sensitively unless the manager's IgnoreCase is set, so
        /// renaming only the property leaves the old key in place. Renaming only the literal makes
        /// the read return null whenever no resource set along the culture chain holds an entry
        /// under the new name. The same pairing of property name and key holds for every member in
        /// this class.
        /// </summary>
        public static string ATEMPEditorVM_PositionDescriptionText => ResourceManager.GetString("ATEMPEditorVM_PositionDescriptionText", resourceCulture);

        /// <summary>
        /// Worked example of culture fallback: reading Argument_null with resourceCulture null
        /// makes GetString use the thread's current UI culture. If that culture is de-DE, the
        /// lookup tries de-DE, then de, then the neutral resources, and returns the first entry
        /// found for "Argument_null". If resourceCulture is set, that culture starts the chain
        /// instead.
        /// </summary>
        public static string Argument_null => ResourceManager.GetString("Argument_null", resourceCulture);

        /// <summary>
        /// The three TimePrecisions texts here are independent keys that only share a prefix.
        /// ResourceManager keeps each culture's resource set once it has been loaded, so after the
        /// first of these reads, the others for the same culture are served from that cached set
        /// rather than being loaded again.
        /// </summary>
        public static string AsciiExportSettings_TimePrecisions_DropSubseconds_DisplayName => ResourceManager.GetString("AsciiExportSettings_TimePrecisions_DropSubseconds_DisplayName", resourceCulture);

        public static string AsciiExportSettings_TimePrecisions_RoundToNearestState_DisplayName => ResourceManager.GetString("AsciiExportSettings_TimePrecisions_RoundToNearestState_DisplayName", resourceCulture);

        public static string AsciiExportSettings_TimePrecisions_TruncateSubseconds_DisplayName => ResourceManager.GetString("AsciiExportSettings_TimePrecisions_TruncateSubseconds_DisplayName", resourceCulture);

        /// <summary>
        /// The ColumnName and CreateRow_ID texts are read one by one with no shared state between
        /// them. A caller that needs both for the same view gets each from its own GetString call,
        /// and both use whatever resourceCulture holds at the moment of each call.
        /// </summary>
        public static string AsciiImportTemplateEditorModel_ColumnName => ResourceManager.GetString("AsciiImportTemplateEditorModel_ColumnName", resourceCulture);

        public static string AsciiImportTemplateEditorModel_CreateRow_ID => ResourceManager.GetString("AsciiImportTemplateEditorModel_CreateRow_ID", resourceCulture);

        /// <summary>
        /// Long keys such as this one are passed as written, underscores and word casing included.
        /// The resx entry name must carry the identical sequence, or the lookup falls through every
        /// culture in the chain and yields null.
        /// </summary>
        public static string AsciiImportTemplateEditorModel_GetAsciiItems_Invalid_coordinate_system_kind => ResourceManager.GetString("AsciiImportTemplateEditorModel_GetAsciiItems_Invalid_coordinate_system_kind", resourceCulture);

        public static string AuditLog_ImportOperation_DataSource => ResourceManager.GetString("AuditLog_ImportOperation_DataSource", resourceCulture);

        /// <summary>
        /// This key and the one below are spelled "Seperator". The resx entry names must use that
        /// same spelling for GetString to find them, since an entry spelled any other way is a
        /// different key.
        /// </summary>
        public static string AuditLog_OperationsNameSeperator => ResourceManager.GetString("AuditLog_OperationsNameSeperator", resourceCulture);

        public static string AuditLog_OperationsSeperator => ResourceManager.GetString("AuditLog_OperationsSeperator", resourceCulture);

        public static string AuditLog_UnknownOperation => ResourceManager.GetString("AuditLog_UnknownOperation", resourceCulture);

        /// <summary>
        /// GetString returns only string values. If the entry found under a key holds some other
        /// object type, the call throws InvalidOperationException instead of returning a text, and
        /// this applies to every property here.
        /// </summary>
        public static string CS_Filter_SGO_FilesFilter => ResourceManager.GetString("CS_Filter_SGO_FilesFilter", resourceCulture);

        public static string CS_GeoidModel_SGO_Extention => ResourceManager.GetString("CS_GeoidModel_SGO_Extention", resourceCulture);

        public static string CSysManager_PropertyGrid => ResourceManager.GetString("CSysManager_PropertyGrid", resourceCulture);

        public static string Capability_FeatureStyle => ResourceManager.GetString("Capability_FeatureStyle", resourceCulture);

        public static string Command_CreateGeoidFieldFile => ResourceManager.GetString("Command_CreateGeoidFieldFile", resourceCulture);

        public static string Command_ExportCoordinateSystems => ResourceManager.GetString("Command_ExportCoordinateSystems", resourceCulture);

        public static string Command_ExportSelectedCoordinateSystems => ResourceManager.GetString("Command_ExportSelectedCoordinateSystems", resourceCulture);

        public static string Command_FromFileImportExportDropdown_ImportCscsFieldFiles => ResourceManager.GetString("Command_FromFileImportExportDropdown_ImportCscsFieldFiles", resourceCulture);

        public static string Command_ImportCoordinateSystem_File => ResourceManager.GetString("Command_ImportCoordinateSystem_File", resourceCulture);

        public static string Command_ImportGeoidModel => ResourceManager.GetString("Command_ImportGeoidModel", resourceCulture);

        public static string Command_SelectedCoordinateSystems_Copy_ToProject => ResourceManager.GetString("Command_SelectedCoordinateSystems_Copy_ToProject", resourceCulture);

        /// <summary>
        /// The text is returned exactly as stored. Nothing in this class formats, trims or
        /// substitutes into it, so any shaping of the message is left to the caller.
        /// </summary>
        public static string CoordinateSystemDataManager_Export_CoordinateSystems_failed => ResourceManager.GetString("CoordinateSystemDataManager_Export_CoordinateSystems_failed", resourceCulture);

        public static string CoordinateSystemDataManager_ImportCscsModel_BusyIndicator_Message => ResourceManager.GetString("CoordinateSystemDataManager_ImportCscsModel_BusyIndicator_Message", resourceCulture);

        public static string CoordinateSystemDataManager_ImportGeoidModel_BusyIndicator_Message => ResourceManager.GetString("CoordinateSystemDataManager_ImportGeoidModel_BusyIndicator_Message", resourceCulture);

        /// <summary>
        /// Despite FilterIndex in its name, this property is typed string. It hands back
        /// GetString's result unconverted, like every other member here, so any numeric use is up
        /// to the caller.
        /// </summary>
        public static string CoordinateSystemDataManager_ImportGeoid_Dialog_FilterIndex_GeoidModel => ResourceManager.GetString("CoordinateSystemDataManager_ImportGeoid_Dialog_FilterIndex_GeoidModel", resourceCulture);

        public static string CoordinateSystemManagerWindow_GeoidFieldFileManagerTabHeader_Title => ResourceManager.GetString("CoordinateSystemManagerWindow_GeoidFieldFileManagerTabHeader_Title", resourceCulture);

        public static string CoordinateSystemManagerWindow_GeoidFieldFileManagerWindow_GetFieldFile_Title => ResourceManager.GetString("CoordinateSystemManagerWindow_GeoidFieldFileManagerWindow_GetFieldFile_Title", resourceCulture);

        public static string CoordinateSystemManagerWindow_GeoidFieldFileManagerWindow_PromptForFieldFile => ResourceManager.GetString("CoordinateSystemManagerWindow_GeoidFieldFileManagerWindow_PromptForFieldFile", resourceCulture);

        public static string CoordinateSystemManagerWindow_Geoid_Title => ResourceManager.GetString("CoordinateSystemManagerWindow_Geoid_Title", resourceCulture);

        public static string CoordinateSystemManager_Command_ImportInfinityCoordinateSystems => ResourceManager.GetString("CoordinateSystemManager_Command_ImportInfinityCoordinateSystems", resourceCulture);

        public static string CoordinateSystemManager_Export_MenuItem_InfinityCoordinateSystems_Description => ResourceManager.GetString("CoordinateSystemManager_Export_MenuItem_InfinityCoordinateSystems_Description", resourceCulture);

        public static string CoordinateSystemManager_Export_MenuItem_InfinityCoordinateSystems_Tooltip => ResourceManager.GetString("CoordinateSystemManager_Export_MenuItem_InfinityCoordinateSystems_Tooltip", resourceCulture);

        public static string CoordinateSystemManager_Geoid_Create_GeoidFieldFile_LarheadDescription => ResourceManager.GetString("CoordinateSystemManager_Geoid_Create_GeoidFieldFile_LarheadDescription", resourceCulture);

        public static string CoordinateSystemManager_Geoid_Create_GeoidFieldFile_LarheadTooltip => ResourceManager.GetString("CoordinateSystemManager_Geoid_Create_GeoidFieldFile_LarheadTooltip", resourceCulture);

        public static string CoordinateSystemManager_Import_MenuItem_CoordinateSystems_Description => ResourceManager.GetString("CoordinateSystemManager_Import_MenuItem_CoordinateSystems_Description", resourceCulture);

        public static string CoordinateSystemManager_Import_MenuItem_CoordinateSystems_Tooltip => ResourceManager.GetString("CoordinateSystemManager_Import_MenuItem_CoordinateSystems_Tooltip", resourceCulture);

        public static string CoordinateSystemManager_Import_MenuItem_CscsFieldFiles_Description => ResourceManager.GetString("CoordinateSystemManager_Import_MenuItem_CscsFieldFiles_Description", resourceCulture);

        public static string CoordinateSystemManager_Import_MenuItem_CscsFieldFiles_Tooltip => ResourceManager.GetString("CoordinateSystemManager_Import_MenuItem_CscsFieldFiles_Tooltip", resourceCulture);

        public static string CoordinateSystemManager_Import_MenuItem_GeoidFieldFiles_Description => ResourceManager.GetString("CoordinateSystemManager_Import_MenuItem_GeoidFieldFiles_Description", resourceCulture);

        public static string CoordinateSystemManager_Import_MenuItem_GeoidFieldFiles_Tooltip => ResourceManager.GetString("CoordinateSystemManager_Import_MenuItem_GeoidFieldFiles_Tooltip", resourceCulture);

        /// <summary>
        /// The four New_* command texts below follow one after another but are separate entries.
        /// Adding a fifth command text means adding both a property and a resx entry whose name
        /// matches it exactly.
        /// </summary>
        public static string CoordinateSystemManager_New_CoordinateSystems_Command => ResourceManager.GetString("CoordinateSystemManager_New_CoordinateSystems_Command", resourceCulture);

        public static string CoordinateSystemManager_New_Datum_Command => ResourceManager.GetString("CoordinateSystemManager_New_Datum_Command", resourceCulture);

        public static string CoordinateSystemManager_New_Projection_Command => ResourceManager.GetString("CoordinateSystemManager_New_Projection_Command", resourceCulture);

        public static string CoordinateSystemManager_New_Transformation_Command => ResourceManager.GetString("CoordinateSystemManager_New_Transformation_Command", resourceCulture);

        public static string CoordinateSystemManager_Ribbon_CreateGeoidFieldFile => ResourceManager.GetString("CoordinateSystemManager_Ribbon_CreateGeoidFieldFile", resourceCulture);

        public static string CoordinateSystemManager_Ribbon_CreateGeoidModel => ResourceManager.GetString("CoordinateSystemManager_Ribbon_CreateGeoidModel", resourceCulture);

        public static string CoordinateSystemManager_Ribbon_CreateGeometricNetwork => ResourceManager.GetString("CoordinateSystemManager_Ribbon_CreateGeometricNetwork", resourceCulture);

        public static string CreateGeoidFileViewModelCaption => ResourceManager.GetString("CreateGeoidFileViewModelCaption", resourceCulture);

        /// <summary>
        /// The Csys prefix here differs in casing from the CSysManager_PropertyGrid key above. Each
        /// key must match its own entry exactly, so the two prefixes are not interchangeable.
        /// </summary>
        public static string CsysManager_Ribbon_CreateGeoidFieldFile_FromExistingGeoidModel_Description => ResourceManager.GetString("CsysManager_Ribbon_CreateGeoidFieldFile_FromExistingGeoidModel_Description", resourceCulture);

        public static string CsysManager_Ribbon_CreateGeoidFieldFile_FromExistingGeoidModel_Tooltip => ResourceManager.GetString("CsysManager_Ribbon_CreateGeoidFieldFile_FromExistingGeoidModel_Tooltip", resourceCulture);

        public static string CsysManager_Ribbon_ExportAll_Tooltip => ResourceManager.GetString("CsysManager_Ribbon_ExportAll_Tooltip", resourceCulture);

        public static string CsysManager_Ribbon_ExportSelection_Description => ResourceManager.GetString("CsysManager_Ribbon_ExportSelection_Description", resourceCulture);

        public static string CsysManager_Ribbon_ExportSelection_Tooltip => ResourceManager.GetString("CsysManager_Ribbon_ExportSelection_Tooltip", resourceCulture);

        /// <summary>
        /// Exportall in this key is not cased like ExportAll in the tooltip key above. Since
        /// matching is case-sensitive by default, each entry must keep the casing its own property
        /// uses.
        /// </summary>
        public static string CsysManager_Ribbon_Exportall_Description => ResourceManager.GetString("CsysManager_Ribbon_Exportall_Description", resourceCulture);

        public static string DataFormat_WalkthroughVideo => ResourceManager.GetString("DataFormat_WalkthroughVideo", resourceCulture);

        public static string Dialog_ImportFile_Title => ResourceManager.GetString("Dialog_ImportFile_Title", resourceCulture);

        public static string Dialog_ImportFile_Title_CscsFieldFile => ResourceManager.GetString("Dialog_ImportFile_Title_CscsFieldFile", resourceCulture);

        public static string DockPane_CscsFieldFilePane => ResourceManager.GetString("DockPane_CscsFieldFilePane", resourceCulture);

        public static string DockPane_GeoidFieldFilePane => ResourceManager.GetString("DockPane_GeoidFieldFilePane", resourceCulture);

        /// <summary>
        /// An exception message read through this property reflects resourceCulture at the moment
        /// of the read. A message built earlier keeps the language of the culture in effect when it
        /// was built.
        /// </summary>
        public static string ExceptionMsg_AllItemsMustHaveSameType => ResourceManager.GetString("ExceptionMsg_AllItemsMustHaveSameType", resourceCulture);

        public static string FieldFile_ColumnSelection_Error_LackOfHeight => ResourceManager.GetString("FieldFile_ColumnSelection_Error_LackOfHeight", resourceCulture);

        public static string FieldFile_ColumnSelection_Error_LackOfLatitude => ResourceManager.GetString("FieldFile_ColumnSelection_Error_LackOfLatitude", resourceCulture);

        public static string FieldFile_ColumnSelection_Error_LackOfLatitudeOrLongitude => ResourceManager.GetString("FieldFile_ColumnSelection_Error_LackOfLatitudeOrLongitude", resourceCulture);

        public static string FieldFile_ColumnSelection_Error_LackOfLongitude => ResourceManager.GetString("FieldFile_ColumnSelection_Error_LackOfLongitude", resourceCulture);

        public static string GNSSManager_BusyIndicator_Checking_Data => ResourceManager.GetString("GNSSManager_BusyIndicator_Checking_Data", resourceCulture);

        public static string GNSSManager_CommandAdd_BaseName => ResourceManager.GetString("GNSSManager_CommandAdd_BaseName", resourceCulture);

        public static string GNSSManager_CommandNew => ResourceManager.GetString("GNSSManager_CommandNew", resourceCulture);

        public static string GNSSManager_Inspector_GNSSAntenna_Interfaces => ResourceManager.GetString("GNSSManager_Inspector_GNSSAntenna_Interfaces", resourceCulture);

        public static string GNSSManager_NameSite_CreatePurpose => ResourceManager.GetString("GNSSManager_NameSite_CreatePurpose", resourceCulture);

        public static string GNSSManager_View_NullViewModel => ResourceManager.GetString("GNSSManager_View_NullViewModel", resourceCulture);

        /// <summary>
        /// The key repeats the property's spelling "Manger" and "Succeded" as it stands. The
        /// matching entry must be spelled the same way to be found.
        /// </summary>
        public static string GNSSManger_GNSSOperationCreateSucceded => ResourceManager.GetString("GNSSManger_GNSSOperationCreateSucceded", resourceCulture);

        public static string GradientGeoidFileViewModelDefaultFileName => ResourceManager.GetString("GradientGeoidFileViewModelDefaultFileName", resourceCulture);

        public static string LoadPreview => ResourceManager.GetString("LoadPreview", resourceCulture);

        public static string Message_BusyMessage_Exporting => ResourceManager.GetString("Message_BusyMessage_Exporting", resourceCulture);

        public static string NoCodingTableExist_INF_MSG => ResourceManager.GetString("NoCodingTableExist_INF_MSG", resourceCulture);

        public static string Procore_AuthorizeApplicationViewModel_UserMessage => ResourceManager.GetString("Procore_AuthorizeApplicationViewModel_UserMessage", resourceCulture);

        /// <summary>
        /// If every culture in the chain lacks this entry, the property yields null instead of
        /// throwing, so a caller that concatenates or displays it receives no text for it.
        /// </summary>
        public static string RTH_ErrorTx_NoEllipsoidSelected => ResourceManager.GetString("RTH_ErrorTx_NoEllipsoidSelected", resourceCulture);

        public static string RegionalData_UnknownKind => ResourceManager.GetString("RegionalData_UnknownKind", resourceCulture);

        public static string RenameToolAdvancedRename_Error_PerformRename_NegativeArgument => ResourceManager.GetString("RenameToolAdvancedRename_Error_PerformRename_NegativeArgument", resourceCulture);

        public static string RenameTool_InvalidItemType => ResourceManager.GetString("RenameTool_InvalidItemType", resourceCulture);

        public static string Save_Dialog_Title => ResourceManager.GetString("Save_Dialog_Title", resourceCulture);

        public static string TextModuleGNSSCalibration => ResourceManager.GetString("TextModuleGNSSCalibration", resourceCulture);

        public static string TransformationsSetDataComponent_Export_failed_Missing_Import_and_Export_provider => ResourceManager.GetString("TransformationsSetDataComponent_Export_failed_Missing_Import_and_Export_provider", resourceCulture);

        public static string UserDialog_GeneratingFile => ResourceManager.GetString("UserDialog_GeneratingFile", resourceCulture);

        public static string ValidateAsciiItems_coordinates_for_geocentric_geodetic_or_cartesian_type => ResourceManager.GetString("ValidateAsciiItems_coordinates_for_geocentric_geodetic_or_cartesian_type", resourceCulture);

        /// <summary>
        /// Waiting and busy texts such as this are looked up again on each access. A view that
        /// re-reads the property after a culture switch shows the new language without any refresh
        /// step in this class.
        /// </summary>
        public static string WaitingText_WorkingBusyAnimation => ResourceManager.GetString("WaitingText_WorkingBusyAnimation", resourceCulture);
    

        /// <summary>
        /// The properties from here on follow the same one-line pattern. Each passes its own name
        /// as the key, together with resourceCulture, to ResourceManager.GetString.
        /// </summary>
        public static string Busy_Almanacs => ResourceManager.GetString("Busy_Almanacs", resourceCulture);

        public static string DownloadKind => ResourceManager.GetString("DownloadKind", resourceCulture);

        /// <summary>
        /// The four DownloadTool validation texts are independent lookups. A validator that reads
        /// them on each check always gets the text for the current resourceCulture rather than one
        /// fixed when the validator was created.
        /// </summary>
        public static string GNSSManager_DownloadTool_ValidationError_DownloadPathIsRequired => ResourceManager.GetString("GNSSManager_DownloadTool_ValidationError_DownloadPathIsRequired", resourceCulture);

        public static string GNSSManager_DownloadTool_ValidationError_EndTimeDateInFuture => ResourceManager.GetString("GNSSManager_DownloadTool_ValidationError_EndTimeDateInFuture", resourceCulture);

        public static string GNSSManager_DownloadTool_ValidationError_NonExistingPath => ResourceManager.GetString("GNSSManager_DownloadTool_ValidationError_NonExistingPath", resourceCulture);

        public static string GNSSManager_DownloadTool_ValidationError_StartTimeBeforeEndTime => ResourceManager.GetString("GNSSManager_DownloadTool_ValidationError_StartTimeBeforeEndTime", resourceCulture);

        /// <summary>
        /// The report and satellite-availability texts below share prefixes but not state. Reading
        /// one neither loads nor changes the value of another beyond the shared resource-set cache
        /// kept by ResourceManager.
        /// </summary>
        public static string GNSSManager_GNSSReport => ResourceManager.GetString("GNSSManager_GNSSReport", resourceCulture);

        public static string GNSSManager_SatelliteAvailability_Library => ResourceManager.GetString("GNSSManager_SatelliteAvailability_Library", resourceCulture);

        public static string GNSSManager_SatelliteAvailability_Project => ResourceManager.GetString("GNSSManager_SatelliteAvailability_Project", resourceCulture);

        /// <summary>
        /// Keys in all capitals are matched as written. An entry whose name uses a different letter
        /// case is found only if the manager ignores case.
        /// </summary>
        public static string GNSSTOOLS_GNSS_PANEL => ResourceManager.GetString("GNSSTOOLS_GNSS_PANEL", resourceCulture);

        public static string GNSSTOOLS_VIRTUAL_REFERENCE_STATION => ResourceManager.GetString("GNSSTOOLS_VIRTUAL_REFERENCE_STATION", resourceCulture);

        public static string GnssIconGlobeZoom => ResourceManager.GetString("GnssIconGlobeZoom", resourceCulture);

        public static string GuidanceConceptView_Usage => ResourceManager.GetString("GuidanceConceptView_Usage", resourceCulture);

        /// <summary>
        /// As with the keys above, a missing entry here returns null rather than raising an error.
        /// Callers that need a non-null text must check for it themselves.
        /// </summary>
        public static string Telematics_NoGeospatialServicePredef => ResourceManager.GetString("Telematics_NoGeospatialServicePredef", resourceCulture);
    

        /// <summary>
        /// The last two properties follow the same rule. The literal must equal the property name,
        /// and each read goes to GetString with the current resourceCulture.
        /// </summary>
        public static string FlyAlongSelectionTabItemTargetOffset => ResourceManager.GetString("FlyAlongSelectionTabItemTargetOffset", resourceCulture);

        /// <summary>
        /// This is the final lookup in the class. Like the rest, it holds no state of its own and
        /// can be read at any time once ResourceManager is available.
        /// </summary>
        public static string FlyAlongSelectionTabItemTrajectory => ResourceManager.GetString("FlyAlongSelectionTabItemTrajectory", resourceCulture);
    }
}
