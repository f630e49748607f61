/*
 * Exposes the tool windows' texts as static string properties. They cover audit-log columns,
 * operation names and details, three asset sources, the BIM manager, block and code-attribute
 * grids, the code manager and code-table dialogs, coordinate conversion, and the coordinate-system
 * manager. Every getter is an expression body that calls ResourceManager.GetString with the shared
 * resourceCulture. Nothing is cached, so a change of that culture shows on the next read. No other
 * state exists and no call order is required. A missing entry comes back as null rather than
 * throwing.
 */
namespace Alrinor.Sprout.Windows.Components.Tools.Properties
{
    /// <summary>
    /// The texts whose keys Resources.AuditLogToCodeManager.Designer.cs and Alrinor.Sprout.Windows.Components.Tools.Properties.Resources.Designer.cs read
    /// through an obfuscator (left out, nothing decoded): here each is looked up under its property name, as the other resource pieces do.
    /// </summary>
    public partial class Resources
    {
        /// <summary>
        /// The two column titles are independent lookups. If one entry is missing, only that header
        /// text comes back null and the other is unaffected.
        /// </summary>
        public static string AuditLog_ColumnTitle_Summary => ResourceManager.GetString("AuditLog_ColumnTitle_Summary", resourceCulture);

        public static string AuditLog_ColumnTitle_Value => ResourceManager.GetString("AuditLog_ColumnTitle_Value", resourceCulture);

        /// <summary>
        /// This text stands alone, without the Name and Details split that the operation entries
        /// below use.
        /// </summary>
        public static string AuditLog_CompositeOperationSummary => ResourceManager.GetString("AuditLog_CompositeOperationSummary", resourceCulture);

        /// <summary>
        /// Loops, network and pre-analysis each get a Details entry that sorts before its Name
        /// entry, because the properties run in ordinal name order. Both entries must exist in the
        /// resources, or the missing one reads as null.
        /// </summary>
        public static string AuditLog_ComputeLoopsOperation_Details => ResourceManager.GetString("AuditLog_ComputeLoopsOperation_Details", resourceCulture);

        public static string AuditLog_ComputeLoopsOperation_Name => ResourceManager.GetString("AuditLog_ComputeLoopsOperation_Name", resourceCulture);

        public static string AuditLog_ComputeNetworkOperation_Details => ResourceManager.GetString("AuditLog_ComputeNetworkOperation_Details", resourceCulture);

        public static string AuditLog_ComputeNetworkOperation_Name => ResourceManager.GetString("AuditLog_ComputeNetworkOperation_Name", resourceCulture);

        public static string AuditLog_ComputePreAnalysisOperation_Details => ResourceManager.GetString("AuditLog_ComputePreAnalysisOperation_Details", resourceCulture);

        public static string AuditLog_ComputePreAnalysisOperation_Name => ResourceManager.GetString("AuditLog_ComputePreAnalysisOperation_Name", resourceCulture);

        /// <summary>
        /// The create operation has only a Details entry here, while delete has both Details and
        /// Name. Code that asks for a create name finds no property for it.
        /// </summary>
        public static string AuditLog_CreateOperation_Details => ResourceManager.GetString("AuditLog_CreateOperation_Details", resourceCulture);

        public static string AuditLog_DeleteOperation_Details => ResourceManager.GetString("AuditLog_DeleteOperation_Details", resourceCulture);

        public static string AuditLog_DeleteOperation_Name => ResourceManager.GetString("AuditLog_DeleteOperation_Name", resourceCulture);

        /// <summary>
        /// The text is fetched afresh on each access. Code that stores the returned string keeps
        /// the culture that was current at that read.
        /// </summary>
        public static string AuditLog_DisplayName => ResourceManager.GetString("AuditLog_DisplayName", resourceCulture);

        /// <summary>
        /// The Cscs and Geoid import details are separate keys beside the generic import texts.
        /// Each one is resolved only when its own property is read.
        /// </summary>
        public static string AuditLog_ImportDataCscs_Details => ResourceManager.GetString("AuditLog_ImportDataCscs_Details", resourceCulture);

        public static string AuditLog_ImportDataGeoid_Details => ResourceManager.GetString("AuditLog_ImportDataGeoid_Details", resourceCulture);

        public static string AuditLog_ImportOperation_Details => ResourceManager.GetString("AuditLog_ImportOperation_Details", resourceCulture);

        /// <summary>
        /// DetailsEmpty is a different entry from Details. Choosing between them is up to the
        /// reader of these properties, and nothing here checks whether an import was empty.
        /// </summary>
        public static string AuditLog_ImportOperation_DetailsEmpty => ResourceManager.GetString("AuditLog_ImportOperation_DetailsEmpty", resourceCulture);

        public static string AuditLog_ImportOperation_Name => ResourceManager.GetString("AuditLog_ImportOperation_Name", resourceCulture);

        /// <summary>
        /// There are four property-name labels: data format, entity label, entity type and file
        /// name. Each key equals its property name character for character, so renaming one without
        /// its resource entry yields null.
        /// </summary>
        public static string AuditLog_PropertyName_DataFormat => ResourceManager.GetString("AuditLog_PropertyName_DataFormat", resourceCulture);

        public static string AuditLog_PropertyName_EntityLabel => ResourceManager.GetString("AuditLog_PropertyName_EntityLabel", resourceCulture);

        public static string AuditLog_PropertyName_EntityType => ResourceManager.GetString("AuditLog_PropertyName_EntityType", resourceCulture);

        public static string AuditLog_PropertyName_Filename => ResourceManager.GetString("AuditLog_PropertyName_Filename", resourceCulture);

        /// <summary>
        /// The split-level texts follow the same Details-then-Name order as the other operation
        /// pairs.
        /// </summary>
        public static string AuditLog_SplitLevelOperation_Details => ResourceManager.GetString("AuditLog_SplitLevelOperation_Details", resourceCulture);

        public static string AuditLog_SplitLevelOperation_Name => ResourceManager.GetString("AuditLog_SplitLevelOperation_Name", resourceCulture);

        /// <summary>
        /// Store-network-result has three entries: Details, Name, and a Name variant for an empty
        /// adjustment result. The variant is its own key, not a suffix added at run time.
        /// </summary>
        public static string AuditLog_StoreNetworkResultOperation_Details => ResourceManager.GetString("AuditLog_StoreNetworkResultOperation_Details", resourceCulture);

        public static string AuditLog_StoreNetworkResultOperation_Name => ResourceManager.GetString("AuditLog_StoreNetworkResultOperation_Name", resourceCulture);

        public static string AuditLog_StoreNetworkResultOperation_Name_EmptyAdjustmentResult => ResourceManager.GetString("AuditLog_StoreNetworkResultOperation_Name_EmptyAdjustmentResult", resourceCulture);

        /// <summary>
        /// This is a one-word key with no prefix. Like every key here it is case-sensitive under
        /// the default ResourceManager, so "Auto" and "auto" would be different entries.
        /// </summary>
        public static string Auto => ResourceManager.GetString("Auto", resourceCulture);

        /// <summary>
        /// This starts the first of three asset-source groups built on one pattern. Each group has
        /// a title, Asset_ column texts, and Message_ texts for downloading, read errors, nothing
        /// downloaded, and overwrite prompts.
        /// </summary>
        public static string AutodeskBim360 => ResourceManager.GetString("AutodeskBim360", resourceCulture);

        /// <summary>
        /// This group splits date-time and user name into Create and LastModified entries. The
        /// other two groups have a single Asset_DateTime and a single Asset_UserName instead.
        /// Extension, Name, Size and the two Version texts are common to all three groups.
        /// </summary>
        public static string AutodeskBim360_Asset_CreateDateTime => ResourceManager.GetString("AutodeskBim360_Asset_CreateDateTime", resourceCulture);

        public static string AutodeskBim360_Asset_CreateUserName => ResourceManager.GetString("AutodeskBim360_Asset_CreateUserName", resourceCulture);

        public static string AutodeskBim360_Asset_Extension => ResourceManager.GetString("AutodeskBim360_Asset_Extension", resourceCulture);

        public static string AutodeskBim360_Asset_LastModifiedDateTime => ResourceManager.GetString("AutodeskBim360_Asset_LastModifiedDateTime", resourceCulture);

        public static string AutodeskBim360_Asset_LastModifiedUserName => ResourceManager.GetString("AutodeskBim360_Asset_LastModifiedUserName", resourceCulture);

        public static string AutodeskBim360_Asset_Name => ResourceManager.GetString("AutodeskBim360_Asset_Name", resourceCulture);

        public static string AutodeskBim360_Asset_Size => ResourceManager.GetString("AutodeskBim360_Asset_Size", resourceCulture);

        /// <summary>
        /// Version and Version_Abbreviation are separate entries, so a long and a short header can
        /// be worded independently per culture. Neither text is derived from the other.
        /// </summary>
        public static string AutodeskBim360_Asset_Version => ResourceManager.GetString("AutodeskBim360_Asset_Version", resourceCulture);

        public static string AutodeskBim360_Asset_Version_Abbreviation => ResourceManager.GetString("AutodeskBim360_Asset_Version_Abbreviation", resourceCulture);

        /// <summary>
        /// This is an extra label that this group has beside its title and that the other two
        /// groups lack.
        /// </summary>
        public static string AutodeskBim360_DocumentManagement => ResourceManager.GetString("AutodeskBim360_DocumentManagement", resourceCulture);

        /// <summary>
        /// The four Message_ entries are plain lookups. If a text holds format placeholders, the
        /// caller fills them, not these getters.
        /// </summary>
        public static string AutodeskBim360_Message_Downloading => ResourceManager.GetString("AutodeskBim360_Message_Downloading", resourceCulture);

        public static string AutodeskBim360_Message_ErrorReadingAsset => ResourceManager.GetString("AutodeskBim360_Message_ErrorReadingAsset", resourceCulture);

        public static string AutodeskBim360_Message_NoDataWasDownloaded => ResourceManager.GetString("AutodeskBim360_Message_NoDataWasDownloaded", resourceCulture);

        public static string AutodeskBim360_Message_OverwriteFile => ResourceManager.GetString("AutodeskBim360_Message_OverwriteFile", resourceCulture);

        /// <summary>
        /// This starts the second asset-source group. Its single Asset_DateTime and Asset_UserName
        /// entries replace the first group's Create and LastModified pairs.
        /// </summary>
        public static string BentleyProjectWise => ResourceManager.GetString("BentleyProjectWise", resourceCulture);

        public static string BentleyProjectWise_Asset_DateTime => ResourceManager.GetString("BentleyProjectWise_Asset_DateTime", resourceCulture);

        public static string BentleyProjectWise_Asset_Extension => ResourceManager.GetString("BentleyProjectWise_Asset_Extension", resourceCulture);

        public static string BentleyProjectWise_Asset_Name => ResourceManager.GetString("BentleyProjectWise_Asset_Name", resourceCulture);

        public static string BentleyProjectWise_Asset_Size => ResourceManager.GetString("BentleyProjectWise_Asset_Size", resourceCulture);

        public static string BentleyProjectWise_Asset_UserName => ResourceManager.GetString("BentleyProjectWise_Asset_UserName", resourceCulture);

        public static string BentleyProjectWise_Asset_Version => ResourceManager.GetString("BentleyProjectWise_Asset_Version", resourceCulture);

        public static string BentleyProjectWise_Asset_Version_Abbreviation => ResourceManager.GetString("BentleyProjectWise_Asset_Version_Abbreviation", resourceCulture);

        /// <summary>
        /// Only this group has a ConnectManuallyMessage entry, and the other two groups have no
        /// counterpart property.
        /// </summary>
        public static string BentleyProjectWise_ConnectManuallyMessage => ResourceManager.GetString("BentleyProjectWise_ConnectManuallyMessage", resourceCulture);

        /// <summary>
        /// Its four Message_ texts use the same suffixes as the other groups, so the three sets can
        /// be matched by suffix. Each is still a separate resource key that must exist on its own.
        /// </summary>
        public static string BentleyProjectWise_Message_Downloading => ResourceManager.GetString("BentleyProjectWise_Message_Downloading", resourceCulture);

        public static string BentleyProjectWise_Message_ErrorReadingAsset => ResourceManager.GetString("BentleyProjectWise_Message_ErrorReadingAsset", resourceCulture);

        public static string BentleyProjectWise_Message_NoDataWasDownloaded => ResourceManager.GetString("BentleyProjectWise_Message_NoDataWasDownloaded", resourceCulture);

        public static string BentleyProjectWise_Message_OverwriteFile => ResourceManager.GetString("BentleyProjectWise_Message_OverwriteFile", resourceCulture);

        /// <summary>
        /// These are five BimManager_Header_ column texts (description, name, structure, types and
        /// zones), each read independently.
        /// </summary>
        public static string BimManager_Header_Description => ResourceManager.GetString("BimManager_Header_Description", resourceCulture);

        public static string BimManager_Header_Name => ResourceManager.GetString("BimManager_Header_Name", resourceCulture);

        public static string BimManager_Header_Structure => ResourceManager.GetString("BimManager_Header_Structure", resourceCulture);

        public static string BimManager_Header_Types => ResourceManager.GetString("BimManager_Header_Types", resourceCulture);

        public static string BimManager_Header_Zones => ResourceManager.GetString("BimManager_Header_Zones", resourceCulture);

        /// <summary>
        /// Objects and Title are outside the Header_ set. Title is a resource text, unrelated to
        /// the pane key Pm.BimManager.
        /// </summary>
        public static string BimManager_Objects => ResourceManager.GetString("BimManager_Objects", resourceCulture);

        public static string BimManager_Title => ResourceManager.GetString("BimManager_Title", resourceCulture);

        /// <summary>
        /// The plain Block key sorts before the BlockAttributeGrid and BlockView keys because the
        /// shorter name comes first in ordinal order.
        /// </summary>
        public static string Block => ResourceManager.GetString("Block", resourceCulture);

        /// <summary>
        /// These are four block-attribute grid column headers (content, default, name and prompt),
        /// and each one resolves independently.
        /// </summary>
        public static string BlockAttributeGrid_Header_Content => ResourceManager.GetString("BlockAttributeGrid_Header_Content", resourceCulture);

        public static string BlockAttributeGrid_Header_Default => ResourceManager.GetString("BlockAttributeGrid_Header_Default", resourceCulture);

        public static string BlockAttributeGrid_Header_Name => ResourceManager.GetString("BlockAttributeGrid_Header_Name", resourceCulture);

        public static string BlockAttributeGrid_Header_Prompt => ResourceManager.GetString("BlockAttributeGrid_Header_Prompt", resourceCulture);

        public static string BlockView_BlockDescription => ResourceManager.GetString("BlockView_BlockDescription", resourceCulture);

        public static string BlockView_BlockName => ResourceManager.GetString("BlockView_BlockName", resourceCulture);

        public static string BlockView_Preview => ResourceManager.GetString("BlockView_Preview", resourceCulture);

        /// <summary>
        /// This is the third asset-source group, shaped like the second. It has single DateTime and
        /// UserName columns and the four Message_ texts, plus a Structure entry that neither other
        /// group has.
        /// </summary>
        public static string Bricsys247 => ResourceManager.GetString("Bricsys247", resourceCulture);

        public static string Bricsys247_Asset_DateTime => ResourceManager.GetString("Bricsys247_Asset_DateTime", resourceCulture);

        public static string Bricsys247_Asset_Extension => ResourceManager.GetString("Bricsys247_Asset_Extension", resourceCulture);

        public static string Bricsys247_Asset_Name => ResourceManager.GetString("Bricsys247_Asset_Name", resourceCulture);

        public static string Bricsys247_Asset_Size => ResourceManager.GetString("Bricsys247_Asset_Size", resourceCulture);

        public static string Bricsys247_Asset_UserName => ResourceManager.GetString("Bricsys247_Asset_UserName", resourceCulture);

        public static string Bricsys247_Asset_Version => ResourceManager.GetString("Bricsys247_Asset_Version", resourceCulture);

        public static string Bricsys247_Asset_Version_Abbreviation => ResourceManager.GetString("Bricsys247_Asset_Version_Abbreviation", resourceCulture);

        public static string Bricsys247_Message_Downloading => ResourceManager.GetString("Bricsys247_Message_Downloading", resourceCulture);

        public static string Bricsys247_Message_ErrorReadingAsset => ResourceManager.GetString("Bricsys247_Message_ErrorReadingAsset", resourceCulture);

        public static string Bricsys247_Message_NoDataWasDownloaded => ResourceManager.GetString("Bricsys247_Message_NoDataWasDownloaded", resourceCulture);

        public static string Bricsys247_Message_OverwriteFile => ResourceManager.GetString("Bricsys247_Message_OverwriteFile", resourceCulture);

        public static string Bricsys247_Structure => ResourceManager.GetString("Bricsys247_Structure", resourceCulture);

        /// <summary>
        /// CSysManager_ with a capital S sorts before every Code… key under ordinal comparison,
        /// because 'S' is 0x53 and 'o' is 0x6F. That is why these two entries sit here rather than
        /// next to CsysManager_ near the end.
        /// </summary>
        public static string CSysManager_CreateCscsFieldFile => ResourceManager.GetString("CSysManager_CreateCscsFieldFile", resourceCulture);

        public static string CSysManager_CreateGeoidFieldFile => ResourceManager.GetString("CSysManager_CreateGeoidFieldFile", resourceCulture);

        /// <summary>
        /// These are the code-attribute value texts ChoiseList, Default_Value, Range_From and
        /// Range_To. The two range ends are separate keys, and each is null if absent.
        /// </summary>
        public static string CodeAttribute_ChoiseList => ResourceManager.GetString("CodeAttribute_ChoiseList", resourceCulture);

        public static string CodeAttribute_Default_Value => ResourceManager.GetString("CodeAttribute_Default_Value", resourceCulture);

        public static string CodeAttribute_Range_From => ResourceManager.GetString("CodeAttribute_Range_From", resourceCulture);

        public static string CodeAttribute_Range_To => ResourceManager.GetString("CodeAttribute_Range_To", resourceCulture);

        /// <summary>
        /// These are the column texts AttributeType, Name, ValueRegion and ValueTyoe of the
        /// code-attributes view. Each key is spelt exactly as its property.
        /// </summary>
        public static string CodeAttributesView_AttributeType => ResourceManager.GetString("CodeAttributesView_AttributeType", resourceCulture);

        public static string CodeAttributesView_Name => ResourceManager.GetString("CodeAttributesView_Name", resourceCulture);

        public static string CodeAttributesView_ValueRegion => ResourceManager.GetString("CodeAttributesView_ValueRegion", resourceCulture);

        public static string CodeAttributesView_ValueTyoe => ResourceManager.GetString("CodeAttributesView_ValueTyoe", resourceCulture);

        /// <summary>
        /// This is a single description text. The Code_Classifications header is a separate key
        /// further down.
        /// </summary>
        public static string CodeClassificationDescription => ResourceManager.GetString("CodeClassificationDescription", resourceCulture);

        public static string CodeGroup_ActivatedOnInstrument => ResourceManager.GetString("CodeGroup_ActivatedOnInstrument", resourceCulture);

        public static string CodeGroup_Description => ResourceManager.GetString("CodeGroup_Description", resourceCulture);

        public static string CodeGroup_Name => ResourceManager.GetString("CodeGroup_Name", resourceCulture);

        /// <summary>
        /// The busy texts for loading, exporting and importing code tables are separate keys from
        /// dialog titles such as Import_CodeTables. A busy message and a title can therefore be
        /// worded differently per culture.
        /// </summary>
        public static string CodeManagerViewModel_BusyManager_Load_CodeTable => ResourceManager.GetString("CodeManagerViewModel_BusyManager_Load_CodeTable", resourceCulture);

        public static string CodeManagerViewModel_Exporting_code_table => ResourceManager.GetString("CodeManagerViewModel_Exporting_code_table", resourceCulture);

        /// <summary>
        /// ImportBlocks_Filter and ImportLayers_Filter sort ahead of Import_Blocks because 'B'
        /// (0x42) and 'L' (0x4C) come before '_' (0x5F) in ordinal order.
        /// </summary>
        public static string CodeManagerViewModel_ImportBlocks_Filter => ResourceManager.GetString("CodeManagerViewModel_ImportBlocks_Filter", resourceCulture);

        public static string CodeManagerViewModel_ImportLayers_Filter => ResourceManager.GetString("CodeManagerViewModel_ImportLayers_Filter", resourceCulture);

        public static string CodeManagerViewModel_Import_Blocks => ResourceManager.GetString("CodeManagerViewModel_Import_Blocks", resourceCulture);

        public static string CodeManagerViewModel_Import_BlocksAndLayers => ResourceManager.GetString("CodeManagerViewModel_Import_BlocksAndLayers", resourceCulture);

        public static string CodeManagerViewModel_Import_CodeTables => ResourceManager.GetString("CodeManagerViewModel_Import_CodeTables", resourceCulture);

        /// <summary>
        /// Import_Filter is the generic filter text, and the per-format pieces follow it as
        /// separate entries.
        /// </summary>
        public static string CodeManagerViewModel_Import_Filter => ResourceManager.GetString("CodeManagerViewModel_Import_Filter", resourceCulture);

        /// <summary>
        /// Each of the three formats, DWG, DXF and LIN, is split into a DisplayName key and an
        /// Extension key, and the two halves are looked up separately. Adding a format needs two
        /// properties and two matching resource entries.
        /// </summary>
        public static string CodeManagerViewModel_Import_Filter_DisplayName_DWGFile => ResourceManager.GetString("CodeManagerViewModel_Import_Filter_DisplayName_DWGFile", resourceCulture);

        public static string CodeManagerViewModel_Import_Filter_DisplayName_DXFFile => ResourceManager.GetString("CodeManagerViewModel_Import_Filter_DisplayName_DXFFile", resourceCulture);

        public static string CodeManagerViewModel_Import_Filter_DisplayName_LINFile => ResourceManager.GetString("CodeManagerViewModel_Import_Filter_DisplayName_LINFile", resourceCulture);

        public static string CodeManagerViewModel_Import_Filter_Extension_DWGFile => ResourceManager.GetString("CodeManagerViewModel_Import_Filter_Extension_DWGFile", resourceCulture);

        public static string CodeManagerViewModel_Import_Filter_Extension_DXFFile => ResourceManager.GetString("CodeManagerViewModel_Import_Filter_Extension_DXFFile", resourceCulture);

        public static string CodeManagerViewModel_Import_Filter_Extension_LINFile => ResourceManager.GetString("CodeManagerViewModel_Import_Filter_Extension_LINFile", resourceCulture);

        /// <summary>
        /// Import_Layers, Import_LayersAndBlocks and the earlier Import_BlocksAndLayers are all
        /// distinct keys. A different word order selects a different entry, not a rearranged copy
        /// of one text.
        /// </summary>
        public static string CodeManagerViewModel_Import_Layers => ResourceManager.GetString("CodeManagerViewModel_Import_Layers", resourceCulture);

        public static string CodeManagerViewModel_Import_LayersAndBlocks => ResourceManager.GetString("CodeManagerViewModel_Import_LayersAndBlocks", resourceCulture);

        public static string CodeManagerViewModel_Import_LineStyles => ResourceManager.GetString("CodeManagerViewModel_Import_LineStyles", resourceCulture);

        /// <summary>
        /// The Importing_code_table key keeps its lower-case words. A lookup typed with other
        /// casing would return null under the default case-sensitive ResourceManager.
        /// </summary>
        public static string CodeManagerViewModel_Importing_AutoCad_Blocks => ResourceManager.GetString("CodeManagerViewModel_Importing_AutoCad_Blocks", resourceCulture);

        public static string CodeManagerViewModel_Importing_code_table => ResourceManager.GetString("CodeManagerViewModel_Importing_code_table", resourceCulture);

        /// <summary>
        /// These are the view-model texts for a new attribute, code, group and layer. New_Layer
        /// carries an underscore that the other three lack, and the key must keep it.
        /// </summary>
        public static string CodeManagerViewModel_NewAttribute => ResourceManager.GetString("CodeManagerViewModel_NewAttribute", resourceCulture);

        public static string CodeManagerViewModel_NewCode => ResourceManager.GetString("CodeManagerViewModel_NewCode", resourceCulture);

        public static string CodeManagerViewModel_NewGroup => ResourceManager.GetString("CodeManagerViewModel_NewGroup", resourceCulture);

        public static string CodeManagerViewModel_New_Layer => ResourceManager.GetString("CodeManagerViewModel_New_Layer", resourceCulture);

        /// <summary>
        /// The trailing underscore is part of this key, so it must stay on both the property name
        /// and the resource entry.
        /// </summary>
        public static string CodeManagerViewModel_Save_Cannot_save_while_there_are_conflicts_or_errors_ => ResourceManager.GetString("CodeManagerViewModel_Save_Cannot_save_while_there_are_conflicts_or_errors_", resourceCulture);

        /// <summary>
        /// Apply, Cancel and OK here belong to CodeManagerView_. CodeTablePropertiesView_ has its
        /// own Cancel and OK keys, so the buttons of the two views can be worded differently.
        /// </summary>
        public static string CodeManagerView_Apply => ResourceManager.GetString("CodeManagerView_Apply", resourceCulture);

        public static string CodeManagerView_Cancel => ResourceManager.GetString("CodeManagerView_Cancel", resourceCulture);

        public static string CodeManagerView_Codes => ResourceManager.GetString("CodeManagerView_Codes", resourceCulture);

        /// <summary>
        /// New_Code, New_Code_Attribute, New_Code_Group and New_Layer are view labels. They are
        /// separate keys from the view-model New… texts above, even where the words match.
        /// </summary>
        public static string CodeManagerView_New_Code => ResourceManager.GetString("CodeManagerView_New_Code", resourceCulture);

        public static string CodeManagerView_New_Code_Attribute => ResourceManager.GetString("CodeManagerView_New_Code_Attribute", resourceCulture);

        public static string CodeManagerView_New_Code_Group => ResourceManager.GetString("CodeManagerView_New_Code_Group", resourceCulture);

        public static string CodeManagerView_New_Layer => ResourceManager.GetString("CodeManagerView_New_Layer", resourceCulture);

        public static string CodeManagerView_OK => ResourceManager.GetString("CodeManagerView_OK", resourceCulture);

        /// <summary>
        /// The Reports texts are a label, two tooltips, a description and a title.
        /// CodeTabel_ToolTip keeps its key exactly as the resource entry names it.
        /// </summary>
        public static string CodeManagerView_Reports => ResourceManager.GetString("CodeManagerView_Reports", resourceCulture);

        public static string CodeManagerView_Reports_CodeTabel_ToolTip => ResourceManager.GetString("CodeManagerView_Reports_CodeTabel_ToolTip", resourceCulture);

        public static string CodeManagerView_Reports_Codes_ToolTip => ResourceManager.GetString("CodeManagerView_Reports_Codes_ToolTip", resourceCulture);

        public static string CodeManagerView_Reports_Description => ResourceManager.GetString("CodeManagerView_Reports_Description", resourceCulture);

        public static string CodeManagerView_Reports_Title => ResourceManager.GetString("CodeManagerView_Reports_Title", resourceCulture);

        /// <summary>
        /// There are three tab headers (blocks, code table and layers), each fetched on every read.
        /// </summary>
        public static string CodeManagerView_TabHeader_Blocks => ResourceManager.GetString("CodeManagerView_TabHeader_Blocks", resourceCulture);

        public static string CodeManagerView_TabHeader_CodeTable => ResourceManager.GetString("CodeManagerView_TabHeader_CodeTable", resourceCulture);

        public static string CodeManagerView_TabHeader_Layers => ResourceManager.GetString("CodeManagerView_TabHeader_Layers", resourceCulture);

        /// <summary>
        /// The CodeManager_ entries come after all CodeManagerView keys because '_' (0x5F) sorts
        /// after 'V' (0x56).
        /// </summary>
        public static string CodeManager_Code_Manager => ResourceManager.GetString("CodeManager_Code_Manager", resourceCulture);

        public static string CodeManager_Columns_LineStyle => ResourceManager.GetString("CodeManager_Columns_LineStyle", resourceCulture);

        public static string CodeManager_Columns_ShadingStyle => ResourceManager.GetString("CodeManager_Columns_ShadingStyle", resourceCulture);

        /// <summary>
        /// These are three ribbon group names (Data, Edit and New), kept apart from the per-command
        /// texts that follow.
        /// </summary>
        public static string CodeManager_RibbonGroup_Data => ResourceManager.GetString("CodeManager_RibbonGroup_Data", resourceCulture);

        public static string CodeManager_RibbonGroup_Edit => ResourceManager.GetString("CodeManager_RibbonGroup_Edit", resourceCulture);

        public static string CodeManager_RibbonGroup_New => ResourceManager.GetString("CodeManager_RibbonGroup_New", resourceCulture);

        /// <summary>
        /// Each conversion command has three keys: a bare label, a _Description and a _Title. The
        /// point-to-line/area command mirrors the line/area-to-point command, and all six entries
        /// resolve independently.
        /// </summary>
        public static string CodeManager_Ribbon_ConvertLineAreaCodeToPointCode => ResourceManager.GetString("CodeManager_Ribbon_ConvertLineAreaCodeToPointCode", resourceCulture);

        public static string CodeManager_Ribbon_ConvertLineAreaCodeToPointCode_Description => ResourceManager.GetString("CodeManager_Ribbon_ConvertLineAreaCodeToPointCode_Description", resourceCulture);

        public static string CodeManager_Ribbon_ConvertLineAreaCodeToPointCode_Title => ResourceManager.GetString("CodeManager_Ribbon_ConvertLineAreaCodeToPointCode_Title", resourceCulture);

        public static string CodeManager_Ribbon_ConvertPointCodeToLineAreaCode => ResourceManager.GetString("CodeManager_Ribbon_ConvertPointCodeToLineAreaCode", resourceCulture);

        public static string CodeManager_Ribbon_ConvertPointCodeToLineAreaCode_Description => ResourceManager.GetString("CodeManager_Ribbon_ConvertPointCodeToLineAreaCode_Description", resourceCulture);

        public static string CodeManager_Ribbon_ConvertPointCodeToLineAreaCode_Title => ResourceManager.GetString("CodeManager_Ribbon_ConvertPointCodeToLineAreaCode_Title", resourceCulture);

        /// <summary>
        /// These are ribbon labels for delete, export and import, plus TabHeader. The matching
        /// tooltip texts come later as separate ToolTip_ and ToolTip_Title_ keys.
        /// </summary>
        public static string CodeManager_Ribbon_Delete => ResourceManager.GetString("CodeManager_Ribbon_Delete", resourceCulture);

        public static string CodeManager_Ribbon_Export => ResourceManager.GetString("CodeManager_Ribbon_Export", resourceCulture);

        public static string CodeManager_Ribbon_Import => ResourceManager.GetString("CodeManager_Ribbon_Import", resourceCulture);

        public static string CodeManager_Ribbon_TabHeader => ResourceManager.GetString("CodeManager_Ribbon_TabHeader", resourceCulture);

        /// <summary>
        /// The seven ToolTip_ body texts pair one-to-one with the seven ToolTip_Title_ texts below:
        /// CreateCode, CreateCodeAttribute, CreateCodeGroup, CreateLayer, Delete, Export and
        /// Import. Adding a tooltip means adding both entries.
        /// </summary>
        public static string CodeManager_ToolTip_CreateCode => ResourceManager.GetString("CodeManager_ToolTip_CreateCode", resourceCulture);

        public static string CodeManager_ToolTip_CreateCodeAttribute => ResourceManager.GetString("CodeManager_ToolTip_CreateCodeAttribute", resourceCulture);

        public static string CodeManager_ToolTip_CreateCodeGroup => ResourceManager.GetString("CodeManager_ToolTip_CreateCodeGroup", resourceCulture);

        public static string CodeManager_ToolTip_CreateLayer => ResourceManager.GetString("CodeManager_ToolTip_CreateLayer", resourceCulture);

        public static string CodeManager_ToolTip_Delete => ResourceManager.GetString("CodeManager_ToolTip_Delete", resourceCulture);

        public static string CodeManager_ToolTip_Export => ResourceManager.GetString("CodeManager_ToolTip_Export", resourceCulture);

        public static string CodeManager_ToolTip_Import => ResourceManager.GetString("CodeManager_ToolTip_Import", resourceCulture);

        /// <summary>
        /// The title keys sort after all body keys because 'T' follows C, D, E and I, the first
        /// letters of the bodies, in ordinal order.
        /// </summary>
        public static string CodeManager_ToolTip_Title_CreateCode => ResourceManager.GetString("CodeManager_ToolTip_Title_CreateCode", resourceCulture);

        public static string CodeManager_ToolTip_Title_CreateCodeAttribute => ResourceManager.GetString("CodeManager_ToolTip_Title_CreateCodeAttribute", resourceCulture);

        public static string CodeManager_ToolTip_Title_CreateCodeGroup => ResourceManager.GetString("CodeManager_ToolTip_Title_CreateCodeGroup", resourceCulture);

        public static string CodeManager_ToolTip_Title_CreateLayer => ResourceManager.GetString("CodeManager_ToolTip_Title_CreateLayer", resourceCulture);

        public static string CodeManager_ToolTip_Title_Delete => ResourceManager.GetString("CodeManager_ToolTip_Title_Delete", resourceCulture);

        public static string CodeManager_ToolTip_Title_Export => ResourceManager.GetString("CodeManager_ToolTip_Title_Export", resourceCulture);

        public static string CodeManager_ToolTip_Title_Import => ResourceManager.GetString("CodeManager_ToolTip_Title_Import", resourceCulture);

        /// <summary>
        /// These three texts for the code-table import mix word casing within their keys, and that
        /// casing must be kept as written.
        /// </summary>
        public static string CodeTableImportOrder_AllTypeDisplayName_All_Code_Table_Files => ResourceManager.GetString("CodeTableImportOrder_AllTypeDisplayName_All_Code_Table_Files", resourceCulture);

        public static string CodeTableImportOrder_busyMessage_Importing_codetables => ResourceManager.GetString("CodeTableImportOrder_busyMessage_Importing_codetables", resourceCulture);

        public static string CodeTableImportOrder_title_Import_Code_Table => ResourceManager.GetString("CodeTableImportOrder_title_Import_Code_Table", resourceCulture);

        /// <summary>
        /// These are two validation texts for the code-table name: one for a duplicate name and one
        /// for an empty name. They are plain strings and perform no check of their own.
        /// </summary>
        public static string CodeTablePropertiesViewModel_Name_already_exits => ResourceManager.GetString("CodeTablePropertiesViewModel_Name_already_exits", resourceCulture);

        public static string CodeTablePropertiesViewModel_Name_must_not_be_empty => ResourceManager.GetString("CodeTablePropertiesViewModel_Name_must_not_be_empty", resourceCulture);

        /// <summary>
        /// These are the CodeTablePropertiesView_ entries: Cancel, description, details, name,
        /// creation date and OK.
        /// </summary>
        public static string CodeTablePropertiesView_Cancel => ResourceManager.GetString("CodeTablePropertiesView_Cancel", resourceCulture);

        public static string CodeTablePropertiesView_CodeTable_Description => ResourceManager.GetString("CodeTablePropertiesView_CodeTable_Description", resourceCulture);

        public static string CodeTablePropertiesView_CodeTable_Details => ResourceManager.GetString("CodeTablePropertiesView_CodeTable_Details", resourceCulture);

        public static string CodeTablePropertiesView_CodeTable_Name => ResourceManager.GetString("CodeTablePropertiesView_CodeTable_Name", resourceCulture);

        public static string CodeTablePropertiesView_Creation_Date => ResourceManager.GetString("CodeTablePropertiesView_Creation_Date", resourceCulture);

        public static string CodeTablePropertiesView_OK => ResourceManager.GetString("CodeTablePropertiesView_OK", resourceCulture);

        /// <summary>
        /// CodeTableViews_Creator sorts before the Code_ keys because 'T' precedes '_'. The Code_
        /// keys that follow cover attribute count, classifications, description and name.
        /// </summary>
        public static string CodeTableViews_Creator => ResourceManager.GetString("CodeTableViews_Creator", resourceCulture);

        public static string Code_AttributeCount => ResourceManager.GetString("Code_AttributeCount", resourceCulture);

        public static string Code_Classifications => ResourceManager.GetString("Code_Classifications", resourceCulture);

        public static string Code_Description => ResourceManager.GetString("Code_Description", resourceCulture);

        public static string Code_Name => ResourceManager.GetString("Code_Name", resourceCulture);

        /// <summary>
        /// Color is unprefixed, like Auto and Block. Resource names are unique within one resource
        /// set, so a second meaning for "Color" would need a new key.
        /// </summary>
        public static string Color => ResourceManager.GetString("Color", resourceCulture);

        /// <summary>
        /// Point tooltips come in singular and plural forms: AddPoint and AddPoints, RemovePoint
        /// and RemovePoints. Each form is its own key, with no count-based choice inside any
        /// getter.
        /// </summary>
        public static string CoordinateConversion_AddPoint_ToolTip => ResourceManager.GetString("CoordinateConversion_AddPoint_ToolTip", resourceCulture);

        public static string CoordinateConversion_AddPoints_ToolTip => ResourceManager.GetString("CoordinateConversion_AddPoints_ToolTip", resourceCulture);

        /// <summary>
        /// These are the remaining coordinate-conversion texts: Cancel, OK, CoordinateSystem,
        /// DisplayName, and the source and target point and system labels. All are plain lookups.
        /// </summary>
        public static string CoordinateConversion_Cancel => ResourceManager.GetString("CoordinateConversion_Cancel", resourceCulture);

        public static string CoordinateConversion_CoordinateSystem => ResourceManager.GetString("CoordinateConversion_CoordinateSystem", resourceCulture);

        public static string CoordinateConversion_DisplayName => ResourceManager.GetString("CoordinateConversion_DisplayName", resourceCulture);

        public static string CoordinateConversion_OK => ResourceManager.GetString("CoordinateConversion_OK", resourceCulture);

        public static string CoordinateConversion_RemovePoint_ToolTip => ResourceManager.GetString("CoordinateConversion_RemovePoint_ToolTip", resourceCulture);

        public static string CoordinateConversion_RemovePoints_ToolTip => ResourceManager.GetString("CoordinateConversion_RemovePoints_ToolTip", resourceCulture);

        public static string CoordinateConversion_SourcePoints => ResourceManager.GetString("CoordinateConversion_SourcePoints", resourceCulture);

        public static string CoordinateConversion_SourceSystem => ResourceManager.GetString("CoordinateConversion_SourceSystem", resourceCulture);

        public static string CoordinateConversion_TargetPoints => ResourceManager.GetString("CoordinateConversion_TargetPoints", resourceCulture);

        public static string CoordinateConversion_TargetSystem => ResourceManager.GetString("CoordinateConversion_TargetSystem", resourceCulture);

        /// <summary>
        /// These are two overwrite prompts, one without and one with dependent files. The long
        /// names are the full keys, doubled underscores included, and must match the resource
        /// entries exactly.
        /// </summary>
        public static string CoordinateSystemDataManager_Export_TRFSET_DAT_already_exits__Do_you_want_to_overwrite_it_ => ResourceManager.GetString("CoordinateSystemDataManager_Export_TRFSET_DAT_already_exits__Do_you_want_to_overwrite_it_", resourceCulture);

        public static string CoordinateSystemDataManager_Export_TRFSET_DAT_and__0__dependent_files_already_exits__Do_you_want_to_overwrite_them_ => ResourceManager.GetString("CoordinateSystemDataManager_Export_TRFSET_DAT_and__0__dependent_files_already_exits__Do_you_want_to_overwrite_them_", resourceCulture);

        /// <summary>
        /// This import title is a separate key from the manager's Import_MenuItem_ texts further
        /// down.
        /// </summary>
        public static string CoordinateSystemDataManager_Import_CoordinateSystems => ResourceManager.GetString("CoordinateSystemDataManager_Import_CoordinateSystems", resourceCulture);

        /// <summary>
        /// The database export has four pieces, each its own entry: a name, an Extension, an
        /// ExtensionFilter and a Filter.
        /// </summary>
        public static string CoordinateSystemExport_CoordinateSystemDatabase => ResourceManager.GetString("CoordinateSystemExport_CoordinateSystemDatabase", resourceCulture);

        public static string CoordinateSystemExport_CoordinateSystemDatabase_Extension => ResourceManager.GetString("CoordinateSystemExport_CoordinateSystemDatabase_Extension", resourceCulture);

        public static string CoordinateSystemExport_CoordinateSystemDatabase_ExtensionFilter => ResourceManager.GetString("CoordinateSystemExport_CoordinateSystemDatabase_ExtensionFilter", resourceCulture);

        public static string CoordinateSystemExport_CoordinateSystemDatabase_Filter => ResourceManager.GetString("CoordinateSystemExport_CoordinateSystemDatabase_Filter", resourceCulture);

        /// <summary>
        /// There are two busy-indicator texts, for exporting and for importing transformation sets.
        /// </summary>
        public static string CoordinateSystemManager_BusyIndicator_ExportTransformationSet => ResourceManager.GetString("CoordinateSystemManager_BusyIndicator_ExportTransformationSet", resourceCulture);

        public static string CoordinateSystemManager_BusyIndicator_ImportTransformationSet => ResourceManager.GetString("CoordinateSystemManager_BusyIndicator_ImportTransformationSet", resourceCulture);

        /// <summary>
        /// There are three export menu items and three import menu items, each resolved on demand.
        /// </summary>
        public static string CoordinateSystemManager_Export_MenuItem_InfinityCoordinateSystems => ResourceManager.GetString("CoordinateSystemManager_Export_MenuItem_InfinityCoordinateSystems", resourceCulture);

        public static string CoordinateSystemManager_Export_MenuItem_TRFSET => ResourceManager.GetString("CoordinateSystemManager_Export_MenuItem_TRFSET", resourceCulture);

        public static string CoordinateSystemManager_Export_MenuItem_TRFSETZIP => ResourceManager.GetString("CoordinateSystemManager_Export_MenuItem_TRFSETZIP", resourceCulture);

        public static string CoordinateSystemManager_Import_MenuItem_CoordinateSystems => ResourceManager.GetString("CoordinateSystemManager_Import_MenuItem_CoordinateSystems", resourceCulture);

        public static string CoordinateSystemManager_Import_MenuItem_CscsFieldFiles => ResourceManager.GetString("CoordinateSystemManager_Import_MenuItem_CscsFieldFiles", resourceCulture);

        public static string CoordinateSystemManager_Import_MenuItem_GeoidFieldFiles => ResourceManager.GetString("CoordinateSystemManager_Import_MenuItem_GeoidFieldFiles", resourceCulture);

        /// <summary>
        /// CoordinateSytemManager_ keys sort after the CoordinateSystemManager_ ones because 't'
        /// follows 's' where the names first differ. This set holds an all-files text and four
        /// failure messages.
        /// </summary>
        public static string CoordinateSytemManager_AllFiles => ResourceManager.GetString("CoordinateSytemManager_AllFiles", resourceCulture);

        /// <summary>
        /// The failure texts for export, general import, and the Cscs and Geoid model imports are
        /// four separate keys.
        /// </summary>
        public static string CoordinateSytemManager_Export_FailedError => ResourceManager.GetString("CoordinateSytemManager_Export_FailedError", resourceCulture);

        public static string CoordinateSytemManager_Import_CscsModel_FailedError => ResourceManager.GetString("CoordinateSytemManager_Import_CscsModel_FailedError", resourceCulture);

        public static string CoordinateSytemManager_Import_FailedError => ResourceManager.GetString("CoordinateSytemManager_Import_FailedError", resourceCulture);

        public static string CoordinateSytemManager_Import_GeoidModel_FailedError => ResourceManager.GetString("CoordinateSytemManager_Import_GeoidModel_FailedError", resourceCulture);

        /// <summary>
        /// CopyToGlobal stands between the coordinate keys and the Cscs keys, placed by ordinal
        /// order: "Cop" follows "Coo".
        /// </summary>
        public static string CopyToGlobal => ResourceManager.GetString("CopyToGlobal", resourceCulture);

        /// <summary>
        /// These are the field-file texts for model, file extension, filter name, model kind and
        /// original file name. FileExtension and FilterName are separate keys, like the database
        /// export pieces.
        /// </summary>
        public static string CscsFieldFile_CscsModel => ResourceManager.GetString("CscsFieldFile_CscsModel", resourceCulture);

        public static string CscsFieldFile_FileExtension => ResourceManager.GetString("CscsFieldFile_FileExtension", resourceCulture);

        public static string CscsFieldFile_FilterName => ResourceManager.GetString("CscsFieldFile_FilterName", resourceCulture);

        public static string CscsFieldFile_ModelKind => ResourceManager.GetString("CscsFieldFile_ModelKind", resourceCulture);

        public static string CscsFieldFile_OriginalFileName => ResourceManager.GetString("CscsFieldFile_OriginalFileName", resourceCulture);

        /// <summary>
        /// CsysManager_ with a lower-case s sorts last, after every Cscs key, while CSysManager_
        /// with a capital S sits near the top. The field-file dialog's Cancel and Create are
        /// separate keys from the plain Create text.
        /// </summary>
        public static string CsysManager_Create => ResourceManager.GetString("CsysManager_Create", resourceCulture);

        public static string CsysManager_CreateFieldFile_Cancel => ResourceManager.GetString("CsysManager_CreateFieldFile_Cancel", resourceCulture);

        /// <summary>
        /// This is the last entry. A new key that sorts after CsysManager_CreateFieldFile_Create in
        /// ordinal order goes below it.
        /// </summary>
        public static string CsysManager_CreateFieldFile_Create => ResourceManager.GetString("CsysManager_CreateFieldFile_Create", resourceCulture);

    }
}
