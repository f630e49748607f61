namespace Alrinor.Sprout.Windows.Components.Tools.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {
        
        public static string AuditLog_ColumnTitle_Summary {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveKey(64944), resourceCulture)));
            }
        }
        
        public static string AuditLog_ColumnTitle_Value {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveKey(65004), resourceCulture)));
            }
        }
        
        public static string AuditLog_CompositeOperationSummary {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveKey(65060), resourceCulture)));
            }
        }
        
        public static string AuditLog_ComputeLoopsOperation_Details {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResourceKeys.Lookup.Resolve(65132), resourceCulture)));
            }
        }
        
        public static string AuditLog_ComputeLoopsOperation_Name {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveKey(65212), resourceCulture)));
            }
        }
        
        public static string AuditLog_ComputeNetworkOperation_Details {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveKey(65286), resourceCulture)));
            }
        }
        
        public static string AuditLog_ComputeNetworkOperation_Name {
            get {
                return ((string)(GetResourceString(ResourceManager, ResourceKeys.Lookup.Resolve(65370), resourceCulture)));
            }
        }
        
        public static string AuditLog_ComputePreAnalysisOperation_Details {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString((string)ResolveKey(65448), resourceCulture);
            }
        }
        
        public static string AuditLog_ComputePreAnalysisOperation_Name {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveKey(65540), resourceCulture)));
            }
        }
        
        public static string AuditLog_CreateOperation_Details {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString((string)ResolveKey(65626), resourceCulture);
            }
        }
        
        public static string AuditLog_DeleteOperation_Details {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResourceKeys.Lookup.Resolve(65694), resourceCulture)));
            }
        }
        
        public static string AuditLog_DeleteOperation_Name {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveKey(65762), resourceCulture)));
            }
        }
        
        public static string AuditLog_DisplayName {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveKey(65824), resourceCulture)));
            }
        }
        
        public static string AuditLog_ImportDataCscs_Details {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString(ResourceKeys.Lookup.Resolve(65868), resourceCulture);
            }
        }
        
        public static string AuditLog_ImportDataGeoid_Details {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString(ResourceKeys.Lookup.Resolve(65934), resourceCulture);
            }
        }
        
        public static string AuditLog_ImportOperation_Details {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString(ResourceKeys.Lookup.Resolve(66002), resourceCulture);
            }
        }
        
        public static string AuditLog_ImportOperation_DetailsEmpty {
            get {
                return ((string)(GetResourceString(ResourceManager, ResolveKey(66070), resourceCulture)));
            }
        }
        
        public static string AuditLog_ImportOperation_Name {
            get {
                return ((string)(GetResourceString(ResourceManager, ResolveKey(66148), resourceCulture)));
            }
        }
        
        public static string AuditLog_PropertyName_DataFormat {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveKey(66210), resourceCulture)));
            }
        }
        
        public static string AuditLog_PropertyName_EntityLabel {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveKey(66278), resourceCulture)));
            }
        }
        
        public static string AuditLog_PropertyName_EntityType {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveKey(66348), resourceCulture)));
            }
        }
        
        public static string AuditLog_PropertyName_Filename {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString((string)ResolveKey(66416), resourceCulture);
            }
        }
        
        public static string AuditLog_SplitLevelOperation_Details {
            get {
                return ResourceManager.GetString((string)ResolveKey(66480), resourceCulture);
            }
        }
        
        public static string AuditLog_SplitLevelOperation_Name {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResourceKeys.Lookup.Resolve(66556), resourceCulture)));
            }
        }
        
        public static string AuditLog_StoreNetworkResultOperation_Details {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveKey(66626), resourceCulture)));
            }
        }
        
        public static string AuditLog_StoreNetworkResultOperation_Name {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString((string)ResolveKey(66718), resourceCulture);
            }
        }
        
        public static string AuditLog_StoreNetworkResultOperation_Name_EmptyAdjustmentResult {
            get {
                return ((string)(GetResourceString(ResourceManager, ResolveKey(66804), resourceCulture)));
            }
        }
        
        public static string Auto {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveKey(66934), resourceCulture)));
            }
        }
        
        public static string AutodeskBim360 {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString((string)ResolveKey(66946), resourceCulture);
            }
        }
        
        public static string AutodeskBim360_Asset_CreateDateTime {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveKey(66978), resourceCulture)));
            }
        }
        
        public static string AutodeskBim360_Asset_CreateUserName {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveKey(67052), resourceCulture)));
            }
        }
        
        public static string AutodeskBim360_Asset_Extension {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString((string)ResolveKey(67126), resourceCulture);
            }
        }
        
        public static string AutodeskBim360_Asset_LastModifiedDateTime {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveKey(67190), resourceCulture)));
            }
        }
        
        public static string AutodeskBim360_Asset_LastModifiedUserName {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveKey(67276), resourceCulture)));
            }
        }
        
        public static string AutodeskBim360_Asset_Name {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveKey(67362), resourceCulture)));
            }
        }
        
        public static string AutodeskBim360_Asset_Size {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString((string)ResolveKey(67416), resourceCulture);
            }
        }
        
        public static string AutodeskBim360_Asset_Version {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveKey(67470), resourceCulture)));
            }
        }
        
        public static string AutodeskBim360_Asset_Version_Abbreviation {
            get {
                return ResourceManager.GetString((string)ResolveKey(67530), resourceCulture);
            }
        }
        
        public static string AutodeskBim360_DocumentManagement {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveKey(67616), resourceCulture)));
            }
        }
        
        public static string AutodeskBim360_Message_Downloading {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString(ResourceKeys.Lookup.Resolve(67686), resourceCulture);
            }
        }
        
        public static string AutodeskBim360_Message_ErrorReadingAsset {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveKey(67758), resourceCulture)));
            }
        }
        
        public static string AutodeskBim360_Message_NoDataWasDownloaded {
            get {
                return ((string)(GetResourceString(ResourceManager, ResolveKey(67842), resourceCulture)));
            }
        }
        
        public static string AutodeskBim360_Message_OverwriteFile {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveKey(67930), resourceCulture)));
            }
        }
        
        public static string BentleyProjectWise {
            get {
                return ResourceManager.GetString(ResourceKeys.Lookup.Resolve(68006), resourceCulture);
            }
        }
        
        public static string BentleyProjectWise_Asset_DateTime {
            get {
                return ((string)(GetResourceString(ResourceManager, ResolveKey(68046), resourceCulture)));
            }
        }
        
        public static string BentleyProjectWise_Asset_Extension {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveKey(68116), resourceCulture)));
            }
        }
        
        public static string BentleyProjectWise_Asset_Name {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResourceKeys.Lookup.Resolve(68188), resourceCulture)));
            }
        }
        
        public static string BentleyProjectWise_Asset_Size {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString((string)ResolveKey(68250), resourceCulture);
            }
        }
        
        public static string BentleyProjectWise_Asset_UserName {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString(ResourceKeys.Lookup.Resolve(68312), resourceCulture);
            }
        }
        
        public static string BentleyProjectWise_Asset_Version {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResourceKeys.Lookup.Resolve(68382), resourceCulture)));
            }
        }
        
        public static string BentleyProjectWise_Asset_Version_Abbreviation {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveKey(68450), resourceCulture)));
            }
        }
        
        public static string BentleyProjectWise_ConnectManuallyMessage {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResourceKeys.Lookup.Resolve(68544), resourceCulture)));
            }
        }
        
        public static string BentleyProjectWise_Message_Downloading {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveKey(68630), resourceCulture)));
            }
        }
        
        public static string BentleyProjectWise_Message_ErrorReadingAsset {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResourceKeys.Lookup.Resolve(68710), resourceCulture)));
            }
        }
        
        public static string BentleyProjectWise_Message_NoDataWasDownloaded {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveKey(68802), resourceCulture)));
            }
        }
        
        public static string BentleyProjectWise_Message_OverwriteFile {
            get {
                return ((string)(GetResourceString(ResourceManager, ResolveKey(68898), resourceCulture)));
            }
        }
        
        public static string BimManager_Header_Description {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString((string)ResolveKey(68982), resourceCulture);
            }
        }
        
        public static string BimManager_Header_Name {
            get {
                return ((string)(GetResourceString(ResourceManager, ResolveKey(69044), resourceCulture)));
            }
        }
        
        public static string BimManager_Header_Structure {
            get {
                return ((string)(GetResourceString(ResourceManager, ResolveKey(69092), resourceCulture)));
            }
        }
        
        public static string BimManager_Header_Types {
            get {
                return ((string)(GetResourceString(ResourceManager, ResolveKey(69150), resourceCulture)));
            }
        }
        
        public static string BimManager_Header_Zones {
            get {
                return ((string)(GetResourceString(ResourceManager, ResolveKey(69200), resourceCulture)));
            }
        }
        
        public static string BimManager_Objects {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResourceKeys.Lookup.Resolve(69250), resourceCulture)));
            }
        }
        
        public static string BimManager_Title {
            get {
                return ((string)(GetResourceString(ResourceManager, ResolveKey(69290), resourceCulture)));
            }
        }
        
        public static string Block {
            get {
                return ((string)(GetResourceString(ResourceManager, ResolveKey(69326), resourceCulture)));
            }
        }
        
        public static string BlockAttributeGrid_Header_Content {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveKey(69340), resourceCulture)));
            }
        }
        
        public static string BlockAttributeGrid_Header_Default {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveKey(69410), resourceCulture)));
            }
        }
        
        public static string BlockAttributeGrid_Header_Name {
            get {
                return ((string)(GetResourceString(ResourceManager, ResolveKey(69480), resourceCulture)));
            }
        }
        
        public static string BlockAttributeGrid_Header_Prompt {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveKey(69544), resourceCulture)));
            }
        }
        
        public static string BlockView_BlockDescription {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString(ResourceKeys.Lookup.Resolve(69612), resourceCulture);
            }
        }
        
        public static string BlockView_BlockName {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString((string)ResolveKey(69668), resourceCulture);
            }
        }
        
        public static string BlockView_Preview {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveKey(69710), resourceCulture)));
            }
        }
        
        public static string Bricsys247 {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveKey(69748), resourceCulture)));
            }
        }
        
        public static string Bricsys247_Asset_DateTime {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString(ResourceKeys.Lookup.Resolve(69772), resourceCulture);
            }
        }
        
        public static string Bricsys247_Asset_Extension {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString((string)ResolveKey(69826), resourceCulture);
            }
        }
        
        public static string Bricsys247_Asset_Name {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveKey(69882), resourceCulture)));
            }
        }
        
        public static string Bricsys247_Asset_Size {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveKey(69928), resourceCulture)));
            }
        }
        
        public static string Bricsys247_Asset_UserName {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveKey(69974), resourceCulture)));
            }
        }
        
        public static string Bricsys247_Asset_Version {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResourceKeys.Lookup.Resolve(70028), resourceCulture)));
            }
        }
        
        public static string Bricsys247_Asset_Version_Abbreviation {
            get {
                return ((string)(GetResourceString(ResourceManager, ResolveKey(70080), resourceCulture)));
            }
        }
        
        public static string Bricsys247_Message_Downloading {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveKey(70158), resourceCulture)));
            }
        }
        
        public static string Bricsys247_Message_ErrorReadingAsset {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveKey(70222), resourceCulture)));
            }
        }
        
        public static string Bricsys247_Message_NoDataWasDownloaded {
            get {
                return ((string)(GetResourceString(ResourceManager, ResolveKey(70298), resourceCulture)));
            }
        }
        
        public static string Bricsys247_Message_OverwriteFile {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveKey(70378), resourceCulture)));
            }
        }
        
        public static string Bricsys247_Structure {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResourceKeys.Lookup.Resolve(70446), resourceCulture)));
            }
        }
        
        public static string Code_AttributeCount {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResourceKeys.Lookup.Resolve(70490), resourceCulture)));
            }
        }
        
        public static string Code_Classifications {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString((string)ResolveKey(70532), resourceCulture);
            }
        }
        
        public static string Code_Description {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResourceKeys.Lookup.Resolve(70576), resourceCulture)));
            }
        }
        
        public static string Code_Name {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveKey(70612), resourceCulture)));
            }
        }
        
        public static string CodeAttribute_ChoiseList {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResourceKeys.Lookup.Resolve(70634), resourceCulture)));
            }
        }
        
        public static string CodeAttribute_Default_Value {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString((string)ResolveKey(70686), resourceCulture);
            }
        }
        
        public static string CodeAttribute_Range_From {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveKey(70744), resourceCulture)));
            }
        }
        
        public static string CodeAttribute_Range_To {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveKey(70796), resourceCulture)));
            }
        }
        
        public static string CodeAttributesView_AttributeType {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveKey(70844), resourceCulture)));
            }
        }
        
        public static string CodeAttributesView_Name {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveKey(70912), resourceCulture)));
            }
        }
        
        public static string CodeAttributesView_ValueRegion {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString(ResourceKeys.Lookup.Resolve(70962), resourceCulture);
            }
        }
        
        public static string CodeAttributesView_ValueTyoe {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResourceKeys.Lookup.Resolve(71026), resourceCulture)));
            }
        }
        
        public static string CodeClassificationDescription {
            get {
                return ResourceManager.GetString((string)ResolveKey(71086), resourceCulture);
            }
        }
        
        public static string CodeGroup_ActivatedOnInstrument {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString((string)ResolveKey(71148), resourceCulture);
            }
        }
        
        public static string CodeGroup_Description {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveKey(71214), resourceCulture)));
            }
        }
        
        public static string CodeGroup_Name {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveKey(71260), resourceCulture)));
            }
        }
        
        public static string CodeManager_Code_Manager {
            get {
                return ((string)(GetResourceString(ResourceManager, ResolveKey(71292), resourceCulture)));
            }
        }
        
        public static string CodeManager_Columns_LineStyle {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveKey(71344), resourceCulture)));
            }
        }
        
        public static string CodeManager_Columns_ShadingStyle {
            get {
                return ResourceManager.GetString((string)ResolveKey(71406), resourceCulture);
            }
        }
        
        public static string CodeManager_Ribbon_ConvertLineAreaCodeToPointCode {
            get {
                return ((string)(GetResourceString(ResourceManager, ResolveKey(71474), resourceCulture)));
            }
        }
        
        public static string CodeManager_Ribbon_ConvertLineAreaCodeToPointCode_Description {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveKey(71576), resourceCulture)));
            }
        }
        
        public static string CodeManager_Ribbon_ConvertLineAreaCodeToPointCode_Title {
            get {
                return ((string)(GetResourceString(ResourceManager, ResolveKey(71702), resourceCulture)));
            }
        }
        
        public static string CodeManager_Ribbon_ConvertPointCodeToLineAreaCode {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString((string)ResolveKey(71816), resourceCulture);
            }
        }
        
        public static string CodeManager_Ribbon_ConvertPointCodeToLineAreaCode_Description {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveKey(71918), resourceCulture)));
            }
        }
        
        public static string CodeManager_Ribbon_ConvertPointCodeToLineAreaCode_Title {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString((string)ResolveKey(72044), resourceCulture);
            }
        }
        
        public static string CodeManager_Ribbon_Delete {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString(ResourceKeys.Lookup.Resolve(72158), resourceCulture);
            }
        }
        
        public static string CodeManager_Ribbon_Export {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveKey(72212), resourceCulture)));
            }
        }
        
        public static string CodeManager_Ribbon_Import {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResourceKeys.Lookup.Resolve(72266), resourceCulture)));
            }
        }
        
        public static string CodeManager_Ribbon_TabHeader {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveKey(72320), resourceCulture)));
            }
        }
        
        public static string CodeManager_RibbonGroup_Data {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveKey(72380), resourceCulture)));
            }
        }
        
        public static string CodeManager_RibbonGroup_Edit {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveKey(72440), resourceCulture)));
            }
        }
    }
}
