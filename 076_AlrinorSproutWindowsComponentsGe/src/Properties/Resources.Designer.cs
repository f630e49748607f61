namespace Alrinor.Sprout.Windows.Components.Geospatial.Properties
{
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    public partial class Resources
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Alrinor.Sprout.Windows.Components.Geospatial.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        public static string ArcGISOnline_Authorization_DisplayName
        {
            get
            {
                return ResourceManager.GetString("ArcGISOnline_Authorization_DisplayName", resourceCulture);
            }
        }

        public static string ArcGISOnline_AuthorizeApplication_ToolTip
        {
            get
            {
                return ResourceManager.GetString("ArcGISOnline_AuthorizeApplication_ToolTip", resourceCulture);
            }
        }

        public static string ArcGISOnline_InsufficientRights_PortalUser
        {
            get
            {
                return ResourceManager.GetString("ArcGISOnline_InsufficientRights_PortalUser", resourceCulture);
            }
        }

        public static string ArcGISOnline_InvalidData
        {
            get
            {
                return ResourceManager.GetString("ArcGISOnline_InvalidData", resourceCulture);
            }
        }

        public static string ArcGISOnline_MyContent
        {
            get
            {
                return ResourceManager.GetString("ArcGISOnline_MyContent", resourceCulture);
            }
        }

        public static string ArcGISOnline_MyFavorites
        {
            get
            {
                return ResourceManager.GetString("ArcGISOnline_MyFavorites", resourceCulture);
            }
        }

        public static string ArcGISOnline_MyGroups
        {
            get
            {
                return ResourceManager.GetString("ArcGISOnline_MyGroups", resourceCulture);
            }
        }

        public static string ArcGISOnline_MyOrganization
        {
            get
            {
                return ResourceManager.GetString("ArcGISOnline_MyOrganization", resourceCulture);
            }
        }

        public static string ArcGISOnline_NotLoggedIn_PortalUser
        {
            get
            {
                return ResourceManager.GetString("ArcGISOnline_NotLoggedIn_PortalUser", resourceCulture);
            }
        }

        public static string ArcGISOnline_Permisions_DownloadDataFromFeatureServers
        {
            get
            {
                return ResourceManager.GetString("ArcGISOnline_Permisions_DownloadDataFromFeatureServers", resourceCulture);
            }
        }

        public static string ArcGISOnline_Permisions_Header
        {
            get
            {
                return ResourceManager.GetString("ArcGISOnline_Permisions_Header", resourceCulture);
            }
        }

        public static string ArcGISOnline_Permisions_UploadDataAsWebMap
        {
            get
            {
                return ResourceManager.GetString("ArcGISOnline_Permisions_UploadDataAsWebMap", resourceCulture);
            }
        }

        public static string ArcGISOnline_Permisions_ViewSupportedServices
        {
            get
            {
                return ResourceManager.GetString("ArcGISOnline_Permisions_ViewSupportedServices", resourceCulture);
            }
        }

        public static string ArcGISOnline_PortalItem_Created
        {
            get
            {
                return ResourceManager.GetString("ArcGISOnline_PortalItem_Created", resourceCulture);
            }
        }

        public static string ArcGISOnline_PortalItem_Description
        {
            get
            {
                return ResourceManager.GetString("ArcGISOnline_PortalItem_Description", resourceCulture);
            }
        }

        public static string ArcGISOnline_PortalItem_LastModified
        {
            get
            {
                return ResourceManager.GetString("ArcGISOnline_PortalItem_LastModified", resourceCulture);
            }
        }

        public static string ArcGISOnline_PortalItem_Name
        {
            get
            {
                return ResourceManager.GetString("ArcGISOnline_PortalItem_Name", resourceCulture);
            }
        }

        public static string ArcGISOnline_PortalItem_Owner
        {
            get
            {
                return ResourceManager.GetString("ArcGISOnline_PortalItem_Owner", resourceCulture);
            }
        }

        public static string ArcGISOnline_PortalItem_Type
        {
            get
            {
                return ResourceManager.GetString("ArcGISOnline_PortalItem_Type", resourceCulture);
            }
        }

        public static string ArcGISOnline_SignOut
        {
            get
            {
                return ResourceManager.GetString("ArcGISOnline_SignOut", resourceCulture);
            }
        }

        public static string ArcGISOnline_SignOut_ToolTip
        {
            get
            {
                return ResourceManager.GetString("ArcGISOnline_SignOut_ToolTip", resourceCulture);
            }
        }

        public static string BaseMapLegend_Layer
        {
            get
            {
                return ResourceManager.GetString("BaseMapLegend_Layer", resourceCulture);
            }
        }

        public static string BaseMapLegend_Name
        {
            get
            {
                return ResourceManager.GetString("BaseMapLegend_Name", resourceCulture);
            }
        }

        public static string BaseMapLegend_Style
        {
            get
            {
                return ResourceManager.GetString("BaseMapLegend_Style", resourceCulture);
            }
        }

        public static string BaseMapLegend_Title
        {
            get
            {
                return ResourceManager.GetString("BaseMapLegend_Title", resourceCulture);
            }
        }

        public static string CatalogueServiceSearch_Add
        {
            get
            {
                return ResourceManager.GetString("CatalogueServiceSearch_Add", resourceCulture);
            }
        }

        public static string CatalogueServiceSearch_AddNewMapService
        {
            get
            {
                return ResourceManager.GetString("CatalogueServiceSearch_AddNewMapService", resourceCulture);
            }
        }

        public static string CatalogueServiceSearch_Catalog
        {
            get
            {
                return ResourceManager.GetString("CatalogueServiceSearch_Catalog", resourceCulture);
            }
        }

        public static string CatalogueServiceSearch_Data
        {
            get
            {
                return ResourceManager.GetString("CatalogueServiceSearch_Data", resourceCulture);
            }
        }

        public static string CatalogueServiceSearch_Description
        {
            get
            {
                return ResourceManager.GetString("CatalogueServiceSearch_Description", resourceCulture);
            }
        }

        public static string CatalogueServiceSearch_DisplayName
        {
            get
            {
                return ResourceManager.GetString("CatalogueServiceSearch_DisplayName", resourceCulture);
            }
        }

        public static string CatalogueServiceSearch_GoToFirstRecord
        {
            get
            {
                return ResourceManager.GetString("CatalogueServiceSearch_GoToFirstRecord", resourceCulture);
            }
        }

        public static string CatalogueServiceSearch_GoToLastRecord
        {
            get
            {
                return ResourceManager.GetString("CatalogueServiceSearch_GoToLastRecord", resourceCulture);
            }
        }

        public static string CatalogueServiceSearch_GoToNextRecord
        {
            get
            {
                return ResourceManager.GetString("CatalogueServiceSearch_GoToNextRecord", resourceCulture);
            }
        }

        public static string CatalogueServiceSearch_GoToPreviousRecord
        {
            get
            {
                return ResourceManager.GetString("CatalogueServiceSearch_GoToPreviousRecord", resourceCulture);
            }
        }

        public static string CatalogueServiceSearch_Keywords
        {
            get
            {
                return ResourceManager.GetString("CatalogueServiceSearch_Keywords", resourceCulture);
            }
        }

        public static string CatalogueServiceSearch_Properties
        {
            get
            {
                return ResourceManager.GetString("CatalogueServiceSearch_Properties", resourceCulture);
            }
        }

        public static string CatalogueServiceSearch_Remove
        {
            get
            {
                return ResourceManager.GetString("CatalogueServiceSearch_Remove", resourceCulture);
            }
        }

        public static string CatalogueServiceSearch_Resource
        {
            get
            {
                return ResourceManager.GetString("CatalogueServiceSearch_Resource", resourceCulture);
            }
        }

        public static string CatalogueServiceSearch_ResultsFormat
        {
            get
            {
                return ResourceManager.GetString("CatalogueServiceSearch_ResultsFormat", resourceCulture);
            }
        }

        public static string CatalogueServiceSearch_Search
        {
            get
            {
                return ResourceManager.GetString("CatalogueServiceSearch_Search", resourceCulture);
            }
        }

        public static string CatalogueServiceSearch_Title
        {
            get
            {
                return ResourceManager.GetString("CatalogueServiceSearch_Title", resourceCulture);
            }
        }

        public static string CatalogueServiceSearch_Type
        {
            get
            {
                return ResourceManager.GetString("CatalogueServiceSearch_Type", resourceCulture);
            }
        }

        public static string CatalogueServiceSearch_Url
        {
            get
            {
                return ResourceManager.GetString("CatalogueServiceSearch_Url", resourceCulture);
            }
        }

        public static string ClipAndSaveView_Cancel
        {
            get
            {
                return ResourceManager.GetString("ClipAndSaveView_Cancel", resourceCulture);
            }
        }

        public static string ClipAndSaveView_Create
        {
            get
            {
                return ResourceManager.GetString("ClipAndSaveView_Create", resourceCulture);
            }
        }

        public static string ClipAndSaveViewModel_Clip_Base_Map
        {
            get
            {
                return ResourceManager.GetString("ClipAndSaveViewModel_Clip_Base_Map", resourceCulture);
            }
        }

        public static string ClipAndSaveViewModel_ClipAndSaveViewModel_Local_Grid
        {
            get
            {
                return ResourceManager.GetString("ClipAndSaveViewModel_ClipAndSaveViewModel_Local_Grid", resourceCulture);
            }
        }

        public static string ClipAndSaveViewModel_ClipAndSaveViewModel_WGS84
        {
            get
            {
                return ResourceManager.GetString("ClipAndSaveViewModel_ClipAndSaveViewModel_WGS84", resourceCulture);
            }
        }

        public static string ClipAndSaveViewModel_DecreaseDetailTooltip_Cannot_decrease_detail_level
        {
            get
            {
                return ResourceManager.GetString("ClipAndSaveViewModel_DecreaseDetailTooltip_Cannot_decrease_detail_level", resourceCulture);
            }
        }

        public static string ClipAndSaveViewModel_DecreaseDetailTooltip_Decrease_the_detail_level
        {
            get
            {
                return ResourceManager.GetString("ClipAndSaveViewModel_DecreaseDetailTooltip_Decrease_the_detail_level", resourceCulture);
            }
        }

        public static string ClipAndSaveViewModel_ImageDimensions
        {
            get
            {
                return ResourceManager.GetString("ClipAndSaveViewModel_ImageDimensions", resourceCulture);
            }
        }

        public static string ClipAndSaveViewModel_IncreaseDetailTooltip_Cannot_increase_detail_level
        {
            get
            {
                return ResourceManager.GetString("ClipAndSaveViewModel_IncreaseDetailTooltip_Cannot_increase_detail_level", resourceCulture);
            }
        }

        public static string ClipAndSaveViewModel_IncreaseDetailTooltip_Increase_the_detail_level
        {
            get
            {
                return ResourceManager.GetString("ClipAndSaveViewModel_IncreaseDetailTooltip_Increase_the_detail_level", resourceCulture);
            }
        }

        public static string ClipAndSaveViewModel_Invalid_image_name
        {
            get
            {
                return ResourceManager.GetString("ClipAndSaveViewModel_Invalid_image_name", resourceCulture);
            }
        }

        public static string ClipAndSaveViewModel_Name_already_in_use
        {
            get
            {
                return ResourceManager.GetString("ClipAndSaveViewModel_Name_already_in_use", resourceCulture);
            }
        }

        public static string ClipAndSaveViewModel_UncompressedSize_MB
        {
            get
            {
                return ResourceManager.GetString("ClipAndSaveViewModel_UncompressedSize_MB", resourceCulture);
            }
        }

        public static string ColumnHeader_Name
        {
            get
            {
                return ResourceManager.GetString("ColumnHeader_Name", resourceCulture);
            }
        }

        public static string ColumnHeader_NumberOfFeatures
        {
            get
            {
                return ResourceManager.GetString("ColumnHeader_NumberOfFeatures", resourceCulture);
            }
        }

        public static string ColumnHeader_Progress
        {
            get
            {
                return ResourceManager.GetString("ColumnHeader_Progress", resourceCulture);
            }
        }

        public static string CouldNotSaveMapAs
        {
            get
            {
                return ResourceManager.GetString("CouldNotSaveMapAs", resourceCulture);
            }
        }

        public static string DataAttributeTable_DisplayName
        {
            get
            {
                return ResourceManager.GetString("DataAttributeTable_DisplayName", resourceCulture);
            }
        }

        public static string GenericMapService_ToolTip_ServiceUrl
        {
            get
            {
                return ResourceManager.GetString("GenericMapService_ToolTip_ServiceUrl", resourceCulture);
            }
        }

        public static string ImageFormat_PNG
        {
            get
            {
                return ResourceManager.GetString("ImageFormat_PNG", resourceCulture);
            }
        }

        public static string ImageFormat_PNG_Extension
        {
            get
            {
                return ResourceManager.GetString("ImageFormat_PNG_Extension", resourceCulture);
            }
        }

        public static string MapService_ArcGIS_FeatureService
        {
            get
            {
                return ResourceManager.GetString("MapService_ArcGIS_FeatureService", resourceCulture);
            }
        }

        public static string MapService_ArcGIS_MapImageService
        {
            get
            {
                return ResourceManager.GetString("MapService_ArcGIS_MapImageService", resourceCulture);
            }
        }

        public static string MapService_TileService
        {
            get
            {
                return ResourceManager.GetString("MapService_TileService", resourceCulture);
            }
        }

        public static string MapService_WFS
        {
            get
            {
                return ResourceManager.GetString("MapService_WFS", resourceCulture);
            }
        }

        public static string MapService_WMS
        {
            get
            {
                return ResourceManager.GetString("MapService_WMS", resourceCulture);
            }
        }

        public static string MapService_WMTS
        {
            get
            {
                return ResourceManager.GetString("MapService_WMTS", resourceCulture);
            }
        }

        public static string PortalItemType_FeatureService
        {
            get
            {
                return ResourceManager.GetString("PortalItemType_FeatureService", resourceCulture);
            }
        }

        public static string PortalItemType_MapService
        {
            get
            {
                return ResourceManager.GetString("PortalItemType_MapService", resourceCulture);
            }
        }

        public static string PropertyGridGroupHeader_ClipImage
        {
            get
            {
                return ResourceManager.GetString("PropertyGridGroupHeader_ClipImage", resourceCulture);
            }
        }

        public static string PropertyGridGroupHeader_ImageDetailPreview
        {
            get
            {
                return ResourceManager.GetString("PropertyGridGroupHeader_ImageDetailPreview", resourceCulture);
            }
        }

        public static string PropertyGridHeader_CRS
        {
            get
            {
                return ResourceManager.GetString("PropertyGridHeader_CRS", resourceCulture);
            }
        }

        public static string PropertyGridHeader_DetailLevel
        {
            get
            {
                return ResourceManager.GetString("PropertyGridHeader_DetailLevel", resourceCulture);
            }
        }

        public static string PropertyGridHeader_Downloading
        {
            get
            {
                return ResourceManager.GetString("PropertyGridHeader_Downloading", resourceCulture);
            }
        }

        public static string PropertyGridHeader_GeorefImageName
        {
            get
            {
                return ResourceManager.GetString("PropertyGridHeader_GeorefImageName", resourceCulture);
            }
        }

        public static string PropertyGridHeader_ImageDimensions
        {
            get
            {
                return ResourceManager.GetString("PropertyGridHeader_ImageDimensions", resourceCulture);
            }
        }

        public static string PropertyGridHeader_NumberOfTiles
        {
            get
            {
                return ResourceManager.GetString("PropertyGridHeader_NumberOfTiles", resourceCulture);
            }
        }

        public static string PropertyGridHeader_Size
        {
            get
            {
                return ResourceManager.GetString("PropertyGridHeader_Size", resourceCulture);
            }
        }

        public static string RibbonTab_Home_Group_Data_Button_GoogleEarth
        {
            get
            {
                return ResourceManager.GetString("RibbonTab_Home_Group_Data_Button_GoogleEarth", resourceCulture);
            }
        }

        public static string RibbonTab_Home_Group_Data_Button_GoogleEarth_ScreenTip_Description
        {
            get
            {
                return ResourceManager.GetString("RibbonTab_Home_Group_Data_Button_GoogleEarth_ScreenTip_Description", resourceCulture);
            }
        }

        public static string RibbonTab_Home_Group_Data_Button_GoogleEarth_ScreenTip_Title
        {
            get
            {
                return ResourceManager.GetString("RibbonTab_Home_Group_Data_Button_GoogleEarth_ScreenTip_Title", resourceCulture);
            }
        }

        public static string RibbonTabHomeGroupBaseMapViewModel_ClipBaseMap
        {
            get
            {
                return ResourceManager.GetString("RibbonTabHomeGroupBaseMapViewModel_ClipBaseMap", resourceCulture);
            }
        }

        public static string RibbonTabHomeGroupBaseMapViewModel_ClipBaseMap_Description
        {
            get
            {
                return ResourceManager.GetString("RibbonTabHomeGroupBaseMapViewModel_ClipBaseMap_Description", resourceCulture);
            }
        }

        public static string RibbonTabHomeGroupBaseMapViewModel_Header
        {
            get
            {
                return ResourceManager.GetString("RibbonTabHomeGroupBaseMapViewModel_Header", resourceCulture);
            }
        }

        public static string RibbonTabHomeGroupBaseMapViewModel_SaveAsArcGISOnlineMap
        {
            get
            {
                return ResourceManager.GetString("RibbonTabHomeGroupBaseMapViewModel_SaveAsArcGISOnlineMap", resourceCulture);
            }
        }

        public static string RibbonTabHomeGroupBaseMapViewModel_SaveAsArcGISOnlineMap_Description
        {
            get
            {
                return ResourceManager.GetString("RibbonTabHomeGroupBaseMapViewModel_SaveAsArcGISOnlineMap_Description", resourceCulture);
            }
        }

        public static string RibbonTabHomeGroupBaseMapViewModel_SaveAsArcGISOnlineMap_Title
        {
            get
            {
                return ResourceManager.GetString("RibbonTabHomeGroupBaseMapViewModel_SaveAsArcGISOnlineMap_Title", resourceCulture);
            }
        }

        public static string RibbonTabHomeGroupBaseMapViewModel_WebServiceFeatureInfo
        {
            get
            {
                return ResourceManager.GetString("RibbonTabHomeGroupBaseMapViewModel_WebServiceFeatureInfo", resourceCulture);
            }
        }

        public static string RibbonTabHomeGroupBaseMapViewModel_WebServiceFeatureInfo_Description
        {
            get
            {
                return ResourceManager.GetString("RibbonTabHomeGroupBaseMapViewModel_WebServiceFeatureInfo_Description", resourceCulture);
            }
        }

        public static string RibbonTabHomeGroupBaseMapViewModel_WFS
        {
            get
            {
                return ResourceManager.GetString("RibbonTabHomeGroupBaseMapViewModel_WFS", resourceCulture);
            }
        }

        public static string RibbonTabHomeGroupBaseMapViewModel_WFS_ScreenTipDescription
        {
            get
            {
                return ResourceManager.GetString("RibbonTabHomeGroupBaseMapViewModel_WFS_ScreenTipDescription", resourceCulture);
            }
        }

        public static string RibbonTabHomeGroupBaseMapViewModel_WFS_ScreenTipTitle
        {
            get
            {
                return ResourceManager.GetString("RibbonTabHomeGroupBaseMapViewModel_WFS_ScreenTipTitle", resourceCulture);
            }
        }

        public static string ToggleBaseMap_ScreenTipDescription
        {
            get
            {
                return ResourceManager.GetString("ToggleBaseMap_ScreenTipDescription", resourceCulture);
            }
        }

        public static string ToggleBaseMap_ScreenTipTitle
        {
            get
            {
                return ResourceManager.GetString("ToggleBaseMap_ScreenTipTitle", resourceCulture);
            }
        }

        public static string ToolTip_Field_Name_Is_Empty
        {
            get
            {
                return ResourceManager.GetString("ToolTip_Field_Name_Is_Empty", resourceCulture);
            }
        }

        public static string ToolTip_Field_Name_Is_Empty_Or_Already_Exists
        {
            get
            {
                return ResourceManager.GetString("ToolTip_Field_Name_Is_Empty_Or_Already_Exists", resourceCulture);
            }
        }

        public static string ToolTip_Invalid_Uri
        {
            get
            {
                return ResourceManager.GetString("ToolTip_Invalid_Uri", resourceCulture);
            }
        }

        public static string ToolTip_MapServiceProvider_Imagery
        {
            get
            {
                return ResourceManager.GetString("ToolTip_MapServiceProvider_Imagery", resourceCulture);
            }
        }

        public static string ToolTip_MapServiceProvider_StreetMap
        {
            get
            {
                return ResourceManager.GetString("ToolTip_MapServiceProvider_StreetMap", resourceCulture);
            }
        }

        public static string WebFeatureServiceManager_Cancel
        {
            get
            {
                return ResourceManager.GetString("WebFeatureServiceManager_Cancel", resourceCulture);
            }
        }

        public static string WebFeatureServiceManager_Configuration
        {
            get
            {
                return ResourceManager.GetString("WebFeatureServiceManager_Configuration", resourceCulture);
            }
        }

        public static string WebFeatureServiceManager_Connect
        {
            get
            {
                return ResourceManager.GetString("WebFeatureServiceManager_Connect", resourceCulture);
            }
        }

        public static string WebFeatureServiceManager_ConnectOnStartup
        {
            get
            {
                return ResourceManager.GetString("WebFeatureServiceManager_ConnectOnStartup", resourceCulture);
            }
        }

        public static string WebFeatureServiceManager_Create
        {
            get
            {
                return ResourceManager.GetString("WebFeatureServiceManager_Create", resourceCulture);
            }
        }

        public static string WebFeatureServiceManager_DefaultWfsName
        {
            get
            {
                return ResourceManager.GetString("WebFeatureServiceManager_DefaultWfsName", resourceCulture);
            }
        }

        public static string WebFeatureServiceManager_Delete_Are_you_sure_you_want_to_delete_the_map_service
        {
            get
            {
                return ResourceManager.GetString("WebFeatureServiceManager_Delete_Are_you_sure_you_want_to_delete_the_map_service", resourceCulture);
            }
        }

        public static string WebFeatureServiceManager_Description
        {
            get
            {
                return ResourceManager.GetString("WebFeatureServiceManager_Description", resourceCulture);
            }
        }

        public static string WebFeatureServiceManager_Details
        {
            get
            {
                return ResourceManager.GetString("WebFeatureServiceManager_Details", resourceCulture);
            }
        }

        public static string WebFeatureServiceManager_DisplayName
        {
            get
            {
                return ResourceManager.GetString("WebFeatureServiceManager_DisplayName", resourceCulture);
            }
        }

        public static string WebFeatureServiceManager_Download
        {
            get
            {
                return ResourceManager.GetString("WebFeatureServiceManager_Download", resourceCulture);
            }
        }

        public static string WebFeatureServiceManager_DownloadAll
        {
            get
            {
                return ResourceManager.GetString("WebFeatureServiceManager_DownloadAll", resourceCulture);
            }
        }

        public static string WebFeatureServiceManager_DownloadCurrentView
        {
            get
            {
                return ResourceManager.GetString("WebFeatureServiceManager_DownloadCurrentView", resourceCulture);
            }
        }

        public static string WebFeatureServiceManager_Feature
        {
            get
            {
                return ResourceManager.GetString("WebFeatureServiceManager_Feature", resourceCulture);
            }
        }

        public static string WebFeatureServiceManager_Fees
        {
            get
            {
                return ResourceManager.GetString("WebFeatureServiceManager_Fees", resourceCulture);
            }
        }

        public static string WebFeatureServiceManager_MaxNumberOfFeatures
        {
            get
            {
                return ResourceManager.GetString("WebFeatureServiceManager_MaxNumberOfFeatures", resourceCulture);
            }
        }

        public static string WebFeatureServiceManager_MaxNumberOfFeatures_Tooltip
        {
            get
            {
                return ResourceManager.GetString("WebFeatureServiceManager_MaxNumberOfFeatures_Tooltip", resourceCulture);
            }
        }

        public static string WebFeatureServiceManager_Password
        {
            get
            {
                return ResourceManager.GetString("WebFeatureServiceManager_Password", resourceCulture);
            }
        }

        public static string WebFeatureServiceManager_Press_OK_to_continue
        {
            get
            {
                return ResourceManager.GetString("WebFeatureServiceManager_Press_OK_to_continue", resourceCulture);
            }
        }

        public static string WebFeatureServiceManager_RememberCredentials
        {
            get
            {
                return ResourceManager.GetString("WebFeatureServiceManager_RememberCredentials", resourceCulture);
            }
        }

        public static string WebFeatureServiceManager_Search
        {
            get
            {
                return ResourceManager.GetString("WebFeatureServiceManager_Search", resourceCulture);
            }
        }

        public static string WebFeatureServiceManager_ServiceName
        {
            get
            {
                return ResourceManager.GetString("WebFeatureServiceManager_ServiceName", resourceCulture);
            }
        }

        public static string WebFeatureServiceManager_ServiceName_ToolTip
        {
            get
            {
                return ResourceManager.GetString("WebFeatureServiceManager_ServiceName_ToolTip", resourceCulture);
            }
        }

        public static string WebFeatureServiceManager_This_action_cannot_be_undone
        {
            get
            {
                return ResourceManager.GetString("WebFeatureServiceManager_This_action_cannot_be_undone", resourceCulture);
            }
        }

        public static string WebFeatureServiceManager_Title
        {
            get
            {
                return ResourceManager.GetString("WebFeatureServiceManager_Title", resourceCulture);
            }
        }

        public static string WebFeatureServiceManager_Title_ToolTip
        {
            get
            {
                return ResourceManager.GetString("WebFeatureServiceManager_Title_ToolTip", resourceCulture);
            }
        }

        public static string WebFeatureServiceManager_Tooltip_New_WFS_Connection
        {
            get
            {
                return ResourceManager.GetString("WebFeatureServiceManager_Tooltip_New_WFS_Connection", resourceCulture);
            }
        }

        public static string WebFeatureServiceManager_Tooltip_Remove_Connection
        {
            get
            {
                return ResourceManager.GetString("WebFeatureServiceManager_Tooltip_Remove_Connection", resourceCulture);
            }
        }

        public static string WebFeatureServiceManager_Url
        {
            get
            {
                return ResourceManager.GetString("WebFeatureServiceManager_Url", resourceCulture);
            }
        }

        public static string WebFeatureServiceManager_UserName
        {
            get
            {
                return ResourceManager.GetString("WebFeatureServiceManager_UserName", resourceCulture);
            }
        }

        public static string WebService_Settings
        {
            get
            {
                return ResourceManager.GetString("WebService_Settings", resourceCulture);
            }
        }

        public static string WebService_Status
        {
            get
            {
                return ResourceManager.GetString("WebService_Status", resourceCulture);
            }
        }

        public static string WebServiceFeatureInfo_DisplayName
        {
            get
            {
                return ResourceManager.GetString("WebServiceFeatureInfo_DisplayName", resourceCulture);
            }
        }

        public static string WebServiceFeatureInfo_Format
        {
            get
            {
                return ResourceManager.GetString("WebServiceFeatureInfo_Format", resourceCulture);
            }
        }

        public static string WebServiceFeatureInfo_ToolTip_CreateNewCode
        {
            get
            {
                return ResourceManager.GetString("WebServiceFeatureInfo_ToolTip_CreateNewCode", resourceCulture);
            }
        }

        public static string WebServiceFeatureInfo_ToolTip_CreateNewCodes
        {
            get
            {
                return ResourceManager.GetString("WebServiceFeatureInfo_ToolTip_CreateNewCodes", resourceCulture);
            }
        }

        public static string WebServiceFeatureInfo_ToolTip_Download_Feature
        {
            get
            {
                return ResourceManager.GetString("WebServiceFeatureInfo_ToolTip_Download_Feature", resourceCulture);
            }
        }

        public static string WebServiceFeatureInfo_ToolTip_Download_Features
        {
            get
            {
                return ResourceManager.GetString("WebServiceFeatureInfo_ToolTip_Download_Features", resourceCulture);
            }
        }

        public static string WebServiceFeatureInfo_ToolTip_Download_Image
        {
            get
            {
                return ResourceManager.GetString("WebServiceFeatureInfo_ToolTip_Download_Image", resourceCulture);
            }
        }

        public static string WebServiceFeatureInfo_ToolTip_RemoveQueries
        {
            get
            {
                return ResourceManager.GetString("WebServiceFeatureInfo_ToolTip_RemoveQueries", resourceCulture);
            }
        }

        public static string WebServiceFeatureInfo_ToolTip_RemoveQuery
        {
            get
            {
                return ResourceManager.GetString("WebServiceFeatureInfo_ToolTip_RemoveQuery", resourceCulture);
            }
        }

        public static string WebServiceFeatureInfo_ToolTip_Turn_OnOff_SelectPosition
        {
            get
            {
                return ResourceManager.GetString("WebServiceFeatureInfo_ToolTip_Turn_OnOff_SelectPosition", resourceCulture);
            }
        }
    }
}
