namespace Alrinor.Sprout.Windows.Components.Tools.Properties {
    using System;
    
    
    public partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to Show additional corrections.
        /// </summary>
        public static string GNSSManager_Tooltip_Show_AdditionalCorrections {
            get {
                return ResourceManager.GetString("GNSSManager_Tooltip_Show_AdditionalCorrections", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Map Position.
        /// </summary>
        public static string GNSSManager_ToolTip_ShowMap {
            get {
                return ResourceManager.GetString("GNSSManager_ToolTip_ShowMap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Toggle grouping by antenna.
        /// </summary>
        public static string GNSSManager_ToolTip_ToggleGrouping_Antenna {
            get {
                return ResourceManager.GetString("GNSSManager_ToolTip_ToggleGrouping_Antenna", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Toggle grouping by calibration set.
        /// </summary>
        public static string GNSSManager_ToolTip_ToggleGrouping_CalibrationSets {
            get {
                return ResourceManager.GetString("GNSSManager_ToolTip_ToggleGrouping_CalibrationSets", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  Type.
        /// </summary>
        public static string GNSSManager_Type {
            get {
                return ResourceManager.GetString("GNSSManager_Type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Up.
        /// </summary>
        public static string GNSSManager_Up {
            get {
                return ResourceManager.GetString("GNSSManager_Up", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add to Favourites.
        /// </summary>
        public static string GNSSReferenceStation_AddToFavourites_Description {
            get {
                return ResourceManager.GetString("GNSSReferenceStation_AddToFavourites_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Antenna Type.
        /// </summary>
        public static string GNSSReferenceStation_AntennaName {
            get {
                return ResourceManager.GetString("GNSSReferenceStation_AntennaName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Provider.
        /// </summary>
        public static string GNSSReferenceStation_DataProvider {
            get {
                return ResourceManager.GetString("GNSSReferenceStation_DataProvider", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Distance.
        /// </summary>
        public static string GNSSReferenceStation_Distance {
            get {
                return ResourceManager.GetString("GNSSReferenceStation_Distance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Favourites.
        /// </summary>
        public static string GNSSReferenceStation_Favourites {
            get {
                return ResourceManager.GetString("GNSSReferenceStation_Favourites", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This field is required.
        /// </summary>
        public static string GNSSReferenceStation_FieldRequiredError {
            get {
                return ResourceManager.GetString("GNSSReferenceStation_FieldRequiredError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Profile Names for base types must be unique.
        /// </summary>
        public static string GNSSReferenceStation_FieldUniqueError {
            get {
                return ResourceManager.GetString("GNSSReferenceStation_FieldUniqueError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Reference Station.
        /// </summary>
        public static string GNSSReferenceStation_NewReferenceStation {
            get {
                return ResourceManager.GetString("GNSSReferenceStation_NewReferenceStation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Antenna Name.
        /// </summary>
        public static string GNSSReferenceStation_PropertyGrid_AntennaName {
            get {
                return ResourceManager.GetString("GNSSReferenceStation_PropertyGrid_AntennaName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connection.
        /// </summary>
        public static string GNSSReferenceStation_PropertyGrid_Connection {
            get {
                return ResourceManager.GetString("GNSSReferenceStation_PropertyGrid_Connection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data Provider.
        /// </summary>
        public static string GNSSReferenceStation_PropertyGrid_DataProvider {
            get {
                return ResourceManager.GetString("GNSSReferenceStation_PropertyGrid_DataProvider", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit URL.
        /// </summary>
        public static string GNSSReferenceStation_PropertyGrid_EditURL {
            get {
                return ResourceManager.GetString("GNSSReferenceStation_PropertyGrid_EditURL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove from Favourites.
        /// </summary>
        public static string GNSSReferenceStation_RemoveFromFavourites_Description {
            get {
                return ResourceManager.GetString("GNSSReferenceStation_RemoveFromFavourites_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Station.
        /// </summary>
        public static string GNSSReferenceStation_Ribbon_New {
            get {
                return ResourceManager.GetString("GNSSReferenceStation_Ribbon_New", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create new reference station.
        /// </summary>
        public static string GNSSReferenceStation_Ribbon_New_Description {
            get {
                return ResourceManager.GetString("GNSSReferenceStation_Ribbon_New_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date &amp; Time.
        /// </summary>
        public static string Header_DateTime {
            get {
                return ResourceManager.GetString("Header_DateTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ell. Height.
        /// </summary>
        public static string Header_EllipsoidalHeight {
            get {
                return ResourceManager.GetString("Header_EllipsoidalHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Geoid Separation.
        /// </summary>
        public static string Header_GeoidSeparation {
            get {
                return ResourceManager.GetString("Header_GeoidSeparation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ortho Height.
        /// </summary>
        public static string Header_OrthoHeight {
            get {
                return ResourceManager.GetString("Header_OrthoHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Point ID.
        /// </summary>
        public static string Header_PointId {
            get {
                return ResourceManager.GetString("Header_PointId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Point Role.
        /// </summary>
        public static string Header_PointRole {
            get {
                return ResourceManager.GetString("Header_PointRole", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unit.
        /// </summary>
        public static string Header_Unit {
            get {
                return ResourceManager.GetString("Header_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unit Settings.
        /// </summary>
        public static string Header_UnitSettings {
            get {
                return ResourceManager.GetString("Header_UnitSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import Images.
        /// </summary>
        public static string ImageDataManager_Import_Images {
            get {
                return ResourceManager.GetString("ImageDataManager_Import_Images", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import.
        /// </summary>
        public static string Import {
            get {
                return ResourceManager.GetString("Import", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All Files (*.*)|*.*.
        /// </summary>
        public static string ImporterViewModelBase_BuildFileFilter_AllFiles {
            get {
                return ResourceManager.GetString("ImporterViewModelBase_BuildFileFilter_AllFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Infinity Code Table.
        /// </summary>
        public static string InfinityCodeTableFile_DisplayName {
            get {
                return ResourceManager.GetString("InfinityCodeTableFile_DisplayName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to *.sqlite.
        /// </summary>
        public static string InfinityCodeTableFile_FileExtension {
            get {
                return ResourceManager.GetString("InfinityCodeTableFile_FileExtension", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Code Table (*.sqlite)|*.sqlite.
        /// </summary>
        public static string InfinityCodeTableFile_FilterName {
            get {
                return ResourceManager.GetString("InfinityCodeTableFile_FilterName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SQlite.
        /// </summary>
        public static string InfinityCodeTableFile_Name {
            get {
                return ResourceManager.GetString("InfinityCodeTableFile_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Coordinate Systems.
        /// </summary>
        public static string InfinityCoordinateSystemsFile_DisplayName {
            get {
                return ResourceManager.GetString("InfinityCoordinateSystemsFile_DisplayName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cartesian X.
        /// </summary>
        public static string Inspector_Header_WGS84_CartesianX {
            get {
                return ResourceManager.GetString("Inspector_Header_WGS84_CartesianX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cartesian Y.
        /// </summary>
        public static string Inspector_Header_WGS84_CartesianY {
            get {
                return ResourceManager.GetString("Inspector_Header_WGS84_CartesianY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cartesian Z.
        /// </summary>
        public static string Inspector_Header_WGS84_CartesianZ {
            get {
                return ResourceManager.GetString("Inspector_Header_WGS84_CartesianZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ellipsoidal Height.
        /// </summary>
        public static string Inspector_Header_WGS84_EllipsoidalHeight {
            get {
                return ResourceManager.GetString("Inspector_Header_WGS84_EllipsoidalHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Latitude.
        /// </summary>
        public static string Inspector_Header_WGS84_Latitude {
            get {
                return ResourceManager.GetString("Inspector_Header_WGS84_Latitude", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Longitude.
        /// </summary>
        public static string Inspector_Header_WGS84_Longitude {
            get {
                return ResourceManager.GetString("Inspector_Header_WGS84_Longitude", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Angular Unit.
        /// </summary>
        public static string Label_AngularUnit {
            get {
                return ResourceManager.GetString("Label_AngularUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Code Class.
        /// </summary>
        public static string Label_CodeClass {
            get {
                return ResourceManager.GetString("Label_CodeClass", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File extension.
        /// </summary>
        public static string Label_FileExtension {
            get {
                return ResourceManager.GetString("Label_FileExtension", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Linear Unit.
        /// </summary>
        public static string Label_LinearUnit {
            get {
                return ResourceManager.GetString("Label_LinearUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Point roles.
        /// </summary>
        public static string Label_PointRoles {
            get {
                return ResourceManager.GetString("Label_PointRoles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rounding.
        /// </summary>
        public static string Label_Rounding {
            get {
                return ResourceManager.GetString("Label_Rounding", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sort By.
        /// </summary>
        public static string Label_SortBy {
            get {
                return ResourceManager.GetString("Label_SortBy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Layer.
        /// </summary>
        public static string Layer {
            get {
                return ResourceManager.GetString("Layer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reference Files.
        /// </summary>
        public static string LayerControl_ReferenceFiles {
            get {
                return ResourceManager.GetString("LayerControl_ReferenceFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Survey Layers.
        /// </summary>
        public static string LayerControl_SurveyLayers {
            get {
                return ResourceManager.GetString("LayerControl_SurveyLayers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Thematic Codes.
        /// </summary>
        public static string LayerControl_ThematicCodes {
            get {
                return ResourceManager.GetString("LayerControl_ThematicCodes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Apply.
        /// </summary>
        public static string LayerManager_Apply {
            get {
                return ResourceManager.GetString("LayerManager_Apply", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string LayerManager_Cancel {
            get {
                return ResourceManager.GetString("LayerManager_Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create New Layer.
        /// </summary>
        public static string LayerManager_CreateLayer_ToolTip {
            get {
                return ResourceManager.GetString("LayerManager_CreateLayer_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Layer.
        /// </summary>
        public static string LayerManager_DefaultNewLayerName {
            get {
                return ResourceManager.GetString("LayerManager_DefaultNewLayerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete Layer.
        /// </summary>
        public static string LayerManager_DeleteLayer_ToolTip {
            get {
                return ResourceManager.GetString("LayerManager_DeleteLayer_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Layers contain objects and deleting a layer will result in changes made to this work session. 
        ///
        ///Click Cancel if you do not wish to delete this layer.
        ///.
        /// </summary>
        public static string LayerManager_DeleteLayers_LayerContainsObjects {
            get {
                return ResourceManager.GetString("LayerManager_DeleteLayers_LayerContainsObjects", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All Layers.
        /// </summary>
        public static string LayerManager_GroupNode_AllLayers {
            get {
                return ResourceManager.GetString("LayerManager_GroupNode_AllLayers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Layer Manager.
        /// </summary>
        public static string LayerManager_Header {
            get {
                return ResourceManager.GetString("LayerManager_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Color.
        /// </summary>
        public static string LayerManager_Header_Color {
            get {
                return ResourceManager.GetString("LayerManager_Header_Color", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export.
        /// </summary>
        public static string LayerManager_Header_Export {
            get {
                return ResourceManager.GetString("LayerManager_Header_Export", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Virtual.
        /// </summary>
        public static string LayerManager_Header_Is_Virtual {
            get {
                return ResourceManager.GetString("LayerManager_Header_Is_Virtual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Layer Group.
        /// </summary>
        public static string LayerManager_Header_LayerGroup {
            get {
                return ResourceManager.GetString("LayerManager_Header_LayerGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Line Type.
        /// </summary>
        public static string LayerManager_Header_Linetype {
            get {
                return ResourceManager.GetString("LayerManager_Header_Linetype", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Line Weight.
        /// </summary>
        public static string LayerManager_Header_Lineweight {
            get {
                return ResourceManager.GetString("LayerManager_Header_Lineweight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lock.
        /// </summary>
        public static string LayerManager_Header_Lock {
            get {
                return ResourceManager.GetString("LayerManager_Header_Lock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string LayerManager_Header_Name {
            get {
                return ResourceManager.GetString("LayerManager_Header_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to On.
        /// </summary>
        public static string LayerManager_Header_On {
            get {
                return ResourceManager.GetString("LayerManager_Header_On", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reference.
        /// </summary>
        public static string LayerManager_Header_Reference {
            get {
                return ResourceManager.GetString("LayerManager_Header_Reference", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shading Color.
        /// </summary>
        public static string LayerManager_Header_ShadingColor {
            get {
                return ResourceManager.GetString("LayerManager_Header_ShadingColor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shading Style.
        /// </summary>
        public static string LayerManager_Header_ShadingStyle {
            get {
                return ResourceManager.GetString("LayerManager_Header_ShadingStyle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Survey.
        /// </summary>
        public static string LayerManager_Header_Survey {
            get {
                return ResourceManager.GetString("LayerManager_Header_Survey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Thematic.
        /// </summary>
        public static string LayerManager_Header_Thematic {
            get {
                return ResourceManager.GetString("LayerManager_Header_Thematic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A layer with this name already exists. Please specify another name..
        /// </summary>
        public static string LayerManager_Layer_Warning_Name_Already_Exists {
            get {
                return ResourceManager.GetString("LayerManager_Layer_Warning_Name_Already_Exists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please enter a name for the new layer..
        /// </summary>
        public static string LayerManager_Layer_Warning_Name_EmptyText {
            get {
                return ResourceManager.GetString("LayerManager_Layer_Warning_Name_EmptyText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OK.
        /// </summary>
        public static string LayerManager_Ok {
            get {
                return ResourceManager.GetString("LayerManager_Ok", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save current layer descriptor as default.
        /// </summary>
        public static string LayerManager_SaveAsDefaults_ToolTip {
            get {
                return ResourceManager.GetString("LayerManager_SaveAsDefaults_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View All.
        /// </summary>
        public static string LayerManager_Tooltip_ViewAll {
            get {
                return ResourceManager.GetString("LayerManager_Tooltip_ViewAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View By Layer Group.
        /// </summary>
        public static string LayerManager_Tooltip_ViewByLayerGroup {
            get {
                return ResourceManager.GetString("LayerManager_Tooltip_ViewByLayerGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View By Source.
        /// </summary>
        public static string LayerManager_Tooltip_ViewBySource {
            get {
                return ResourceManager.GetString("LayerManager_Tooltip_ViewBySource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Layer Manager.
        /// </summary>
        public static string LayerManagerViewModel_DisplayName_Layer_Manager {
            get {
                return ResourceManager.GetString("LayerManagerViewModel_DisplayName_Layer_Manager", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Layer Name.
        /// </summary>
        public static string LayerView_LayerName {
            get {
                return ResourceManager.GetString("LayerView_LayerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Line Work.
        /// </summary>
        public static string Line_Work {
            get {
                return ResourceManager.GetString("Line_Work", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description.
        /// </summary>
        public static string LineStyles_Description {
            get {
                return ResourceManager.GetString("LineStyles_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Line Styles.
        /// </summary>
        public static string LineStyles_Header {
            get {
                return ResourceManager.GetString("LineStyles_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string LineStyles_Name {
            get {
                return ResourceManager.GetString("LineStyles_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Preview.
        /// </summary>
        public static string LineStyles_Preview {
            get {
                return ResourceManager.GetString("LineStyles_Preview", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source.
        /// </summary>
        public static string LineStyles_Source {
            get {
                return ResourceManager.GetString("LineStyles_Source", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View All.
        /// </summary>
        public static string LineStyles_Tooltip_ViewAll {
            get {
                return ResourceManager.GetString("LineStyles_Tooltip_ViewAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View By Source.
        /// </summary>
        public static string LineStyles_Tooltip_ViewBySource {
            get {
                return ResourceManager.GetString("LineStyles_Tooltip_ViewBySource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading Preview....
        /// </summary>
        public static string LoadingText_LoadingPreview {
            get {
                return ResourceManager.GetString("LoadingText_LoadingPreview", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reading File....
        /// </summary>
        public static string LoadingText_ReadingFile {
            get {
                return ResourceManager.GetString("LoadingText_ReadingFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Downloading....
        /// </summary>
        public static string PortableDevice_Message_Downloading {
            get {
                return ResourceManager.GetString("PortableDevice_Message_Downloading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occurred while reading the asset..
        /// </summary>
        public static string PortableDevice_Message_ErrorReadingAsset {
            get {
                return ResourceManager.GetString("PortableDevice_Message_ErrorReadingAsset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No items were downloaded as the selected items are already exists locally.
        ///Accept to all additionally choices only applies when selecting multiple items..
        /// </summary>
        public static string PortableDevice_Message_NoDataWasDownloaded {
            get {
                return ResourceManager.GetString("PortableDevice_Message_NoDataWasDownloaded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date Modified.
        /// </summary>
        public static string PortableDeviceView_Date_Modified {
            get {
                return ResourceManager.GetString("PortableDeviceView_Date_Modified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Format.
        /// </summary>
        public static string PortableDeviceView_Format {
            get {
                return ResourceManager.GetString("PortableDeviceView_Format", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string PortableDeviceView_Name {
            get {
                return ResourceManager.GetString("PortableDeviceView_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Size.
        /// </summary>
        public static string PortableDeviceView_Size {
            get {
                return ResourceManager.GetString("PortableDeviceView_Size", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Press OK to continue.
        /// </summary>
        public static string Press_OK_to_continue {
            get {
                return ResourceManager.GetString("Press_OK_to_continue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Preview.
        /// </summary>
        public static string Preview {
            get {
                return ResourceManager.GetString("Preview", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last Modified.
        /// </summary>
        public static string Procore_Asset_DateTime {
            get {
                return ResourceManager.GetString("Procore_Asset_DateTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description.
        /// </summary>
        public static string Procore_Asset_Description {
            get {
                return ResourceManager.GetString("Procore_Asset_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extension.
        /// </summary>
        public static string Procore_Asset_Extension {
            get {
                return ResourceManager.GetString("Procore_Asset_Extension", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string Procore_Asset_Name {
            get {
                return ResourceManager.GetString("Procore_Asset_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Size.
        /// </summary>
        public static string Procore_Asset_Size {
            get {
                return ResourceManager.GetString("Procore_Asset_Size", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Created By.
        /// </summary>
        public static string Procore_Asset_UserName {
            get {
                return ResourceManager.GetString("Procore_Asset_UserName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Version.
        /// </summary>
        public static string Procore_Asset_Version {
            get {
                return ResourceManager.GetString("Procore_Asset_Version", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to V.
        /// </summary>
        public static string Procore_Asset_Version_Abbreviation {
            get {
                return ResourceManager.GetString("Procore_Asset_Version_Abbreviation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Authorize Application.
        /// </summary>
        public static string Procore_AuthorizeApplication_DisplayName {
            get {
                return ResourceManager.GetString("Procore_AuthorizeApplication_DisplayName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An internet connection is required to connect to procore manually. Please try again later..
        /// </summary>
        public static string Procore_ConnectManuallyMessage {
            get {
                return ResourceManager.GetString("Procore_ConnectManuallyMessage", resourceCulture);
            }
        }
    }
}
