#pragma warning disable 1591

namespace Alrinor.Sprout.Windows.Components.Properties {
    using System;
    
    
    public partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to Antenna Height.
        /// </summary>
        public static string GNSSTrackAntennaHeightFlyout_AntennaHeightMoving {
            get {
                return ResourceManager.GetString("GNSSTrackAntennaHeightFlyout_AntennaHeightMoving", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Antenna Height.
        /// </summary>
        public static string GNSSTrackAntennaHeightFlyout_AntennaHeightStatic {
            get {
                return ResourceManager.GetString("GNSSTrackAntennaHeightFlyout_AntennaHeightStatic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Apply to auto points.
        /// </summary>
        public static string GNSSTrackAntennaHeightFlyout_ApplyToAutoPoints {
            get {
                return ResourceManager.GetString("GNSSTrackAntennaHeightFlyout_ApplyToAutoPoints", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Apply to events.
        /// </summary>
        public static string GNSSTrackAntennaHeightFlyout_ApplyToEvents {
            get {
                return ResourceManager.GetString("GNSSTrackAntennaHeightFlyout_ApplyToEvents", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Apply to track.
        /// </summary>
        public static string GNSSTrackAntennaHeightFlyout_ApplyToTrack_Moving {
            get {
                return ResourceManager.GetString("GNSSTrackAntennaHeightFlyout_ApplyToTrack_Moving", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Apply to track.
        /// </summary>
        public static string GNSSTrackAntennaHeightFlyout_ApplyToTrack_Static {
            get {
                return ResourceManager.GetString("GNSSTrackAntennaHeightFlyout_ApplyToTrack_Static", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Carrier Offset.
        /// </summary>
        public static string GNSSTrackAntennaHeightStaticFlyout_CarrierOffset {
            get {
                return ResourceManager.GetString("GNSSTrackAntennaHeightStaticFlyout_CarrierOffset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Height Reading.
        /// </summary>
        public static string GNSSTrackAntennaHeightStaticFlyout_HeightReading {
            get {
                return ResourceManager.GetString("GNSSTrackAntennaHeightStaticFlyout_HeightReading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tracked Antenna Height.
        /// </summary>
        public static string GNSSTrackAntennaHeightStaticFlyout_Title {
            get {
                return ResourceManager.GetString("GNSSTrackAntennaHeightStaticFlyout_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Orthometric Projection.
        /// </summary>
        public static string GraphicalView_Orthometric_Projection {
            get {
                return ResourceManager.GetString("GraphicalView_Orthometric_Projection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Perspective Projection.
        /// </summary>
        public static string GraphicalView_Perspective_Projection {
            get {
                return ResourceManager.GetString("GraphicalView_Perspective_Projection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reset view.
        /// </summary>
        public static string GraphicalView_Reset_camera {
            get {
                return ResourceManager.GetString("GraphicalView_Reset_camera", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unknown.
        /// </summary>
        public static string GridConfigurationComponent_OpenColumnWindow_Unknown {
            get {
                return ResourceManager.GetString("GridConfigurationComponent_OpenColumnWindow_Unknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save As.
        /// </summary>
        public static string GridConfigurationComponent_SaveAs {
            get {
                return ResourceManager.GetString("GridConfigurationComponent_SaveAs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Columns.
        /// </summary>
        public static string GridConfigurationComponent_SelectColumns {
            get {
                return ResourceManager.GetString("GridConfigurationComponent_SelectColumns", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hide.
        /// </summary>
        public static string GridConfigView_Buttons_Hide {
            get {
                return ResourceManager.GetString("GridConfigView_Buttons_Hide", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Move Down.
        /// </summary>
        public static string GridConfigView_Buttons_MoveDown {
            get {
                return ResourceManager.GetString("GridConfigView_Buttons_MoveDown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Move Up.
        /// </summary>
        public static string GridConfigView_Buttons_MoveUp {
            get {
                return ResourceManager.GetString("GridConfigView_Buttons_MoveUp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reset All.
        /// </summary>
        public static string GridConfigView_Buttons_ResetAll {
            get {
                return ResourceManager.GetString("GridConfigView_Buttons_ResetAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show.
        /// </summary>
        public static string GridConfigView_Buttons_Show {
            get {
                return ResourceManager.GetString("GridConfigView_Buttons_Show", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Column.
        /// </summary>
        public static string GridConfigView_Header_Column {
            get {
                return ResourceManager.GetString("GridConfigView_Header_Column", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Visible.
        /// </summary>
        public static string GridConfigView_Header_Visible {
            get {
                return ResourceManager.GetString("GridConfigView_Header_Visible", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Width.
        /// </summary>
        public static string GridConfigView_Header_Width {
            get {
                return ResourceManager.GetString("GridConfigView_Header_Width", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select columns and sorting order (Ctrl+click for multi-column sort).
        /// </summary>
        public static string GridConfigViewMode_DialogHeader_SelectColumns {
            get {
                return ResourceManager.GetString("GridConfigViewMode_DialogHeader_SelectColumns", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Height Residual out of tolerance.
        /// </summary>
        public static string HeightOutOfTolerance {
            get {
                return ResourceManager.GetString("HeightOutOfTolerance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The resulting horizontal deflection exceeds the maximum permitted value. .
        /// </summary>
        public static string Horizontal_Deflection_Tolerance_Exceeded {
            get {
                return ResourceManager.GetString("Horizontal_Deflection_Tolerance_Exceeded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The selection is not a valid element of horizontal alignment.
        /// </summary>
        public static string HorizontalAlignment_InvalidElement {
            get {
                return ResourceManager.GetString("HorizontalAlignment_InvalidElement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Image.
        /// </summary>
        public static string Image {
            get {
                return ResourceManager.GetString("Image", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Altitude.
        /// </summary>
        public static string ImageMediaTag_Altitude {
            get {
                return ResourceManager.GetString("ImageMediaTag_Altitude", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Brightness.
        /// </summary>
        public static string ImageMediaTag_Brightness {
            get {
                return ResourceManager.GetString("ImageMediaTag_Brightness", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date-Time.
        /// </summary>
        public static string ImageMediaTag_DateTime {
            get {
                return ResourceManager.GetString("ImageMediaTag_DateTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exposure Bias.
        /// </summary>
        public static string ImageMediaTag_ExposureBias {
            get {
                return ResourceManager.GetString("ImageMediaTag_ExposureBias", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exposure Time.
        /// </summary>
        public static string ImageMediaTag_ExposureTime {
            get {
                return ResourceManager.GetString("ImageMediaTag_ExposureTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Focal Length.
        /// </summary>
        public static string ImageMediaTag_Focal_Length {
            get {
                return ResourceManager.GetString("ImageMediaTag_Focal_Length", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Focal Length in 35Mm Format.
        /// </summary>
        public static string ImageMediaTag_Focal_Length_in35mm_Film {
            get {
                return ResourceManager.GetString("ImageMediaTag_Focal_Length_in35mm_Film", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Focal Length.
        /// </summary>
        public static string ImageMediaTag_FocalLength {
            get {
                return ResourceManager.GetString("ImageMediaTag_FocalLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Focal Length in 35mm Format.
        /// </summary>
        public static string ImageMediaTag_FocalLengthIn35mmFilm {
            get {
                return ResourceManager.GetString("ImageMediaTag_FocalLengthIn35mmFilm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Height.
        /// </summary>
        public static string ImageMediaTag_Height {
            get {
                return ResourceManager.GetString("ImageMediaTag_Height", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Make.
        /// </summary>
        public static string ImageMediaTag_Make {
            get {
                return ResourceManager.GetString("ImageMediaTag_Make", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MaxAperture.
        /// </summary>
        public static string ImageMediaTag_MaxAperture {
            get {
                return ResourceManager.GetString("ImageMediaTag_MaxAperture", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Model.
        /// </summary>
        public static string ImageMediaTag_Model {
            get {
                return ResourceManager.GetString("ImageMediaTag_Model", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shutter Speed.
        /// </summary>
        public static string ImageMediaTag_ShutterSpeed {
            get {
                return ResourceManager.GetString("ImageMediaTag_ShutterSpeed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WGS84 Latitude.
        /// </summary>
        public static string ImageMediaTag_WGS84Latitude {
            get {
                return ResourceManager.GetString("ImageMediaTag_WGS84Latitude", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WGS84 Longitude.
        /// </summary>
        public static string ImageMediaTag_WGS84Longitude {
            get {
                return ResourceManager.GetString("ImageMediaTag_WGS84Longitude", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Width.
        /// </summary>
        public static string ImageMediaTag_Width {
            get {
                return ResourceManager.GetString("ImageMediaTag_Width", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Horizontal Angle.
        /// </summary>
        public static string ImagePoint_Flyout_HorizontalAngle {
            get {
                return ResourceManager.GetString("ImagePoint_Flyout_HorizontalAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Image.
        /// </summary>
        public static string ImagePoint_Flyout_Image {
            get {
                return ResourceManager.GetString("ImagePoint_Flyout_Image", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to image group.
        /// </summary>
        public static string ImagePoint_Flyout_ImageGroup {
            get {
                return ResourceManager.GetString("ImagePoint_Flyout_ImageGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string ImagePoint_Flyout_Name {
            get {
                return ResourceManager.GetString("ImagePoint_Flyout_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pixel X.
        /// </summary>
        public static string ImagePoint_Flyout_PixelX {
            get {
                return ResourceManager.GetString("ImagePoint_Flyout_PixelX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pixel Y.
        /// </summary>
        public static string ImagePoint_Flyout_PixelY {
            get {
                return ResourceManager.GetString("ImagePoint_Flyout_PixelY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PlateTypeStation.
        /// </summary>
        public static string ImagePoint_Flyout_Station {
            get {
                return ResourceManager.GetString("ImagePoint_Flyout_Station", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vertical Angle.
        /// </summary>
        public static string ImagePoint_Flyout_VerticalAngle {
            get {
                return ResourceManager.GetString("ImagePoint_Flyout_VerticalAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last Modified.
        /// </summary>
        public static string LastModified {
            get {
                return ResourceManager.GetString("LastModified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Label Comments.
        /// </summary>
        public static string alrinor_EnhancedFlyout_Title {
            get {
                return ResourceManager.GetString("alrinor:EnhancedFlyout_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alrinor PropertyGridItem Header.
        /// </summary>
        public static string alrinor_PropertyGridItem_Header {
            get {
                return ResourceManager.GetString("alrinor:PropertyGridItem_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Layer Name.
        /// </summary>
        public static string alrinor_PropertyGridItem_LayerName {
            get {
                return ResourceManager.GetString("alrinor:PropertyGridItem_LayerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Accept.
        /// </summary>
        public static string AlrinorExchange_TermsAndConditions_Accept {
            get {
                return ResourceManager.GetString("AlrinorExchange_TermsAndConditions_Accept", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deny.
        /// </summary>
        public static string AlrinorExchange_TermsAndConditions_Deny {
            get {
                return ResourceManager.GetString("AlrinorExchange_TermsAndConditions_Deny", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to By using Alrinor Exchange Conduit™ credentials will be provided to your.NET program to access data in any folders you specify as Alrinor Exchange Conduit™ access points. 
        ///The credentials provided to your application utilize basic authentication. Anyone capable of executing the code will take on the identify of the user profile you specify.
        ///By agreeing to this you acknowledge the risks, relinquish control and transfer liability to the user..
        /// </summary>
        public static string AlrinorExchange_TermsAndConditions_Message {
            get {
                return ResourceManager.GetString("AlrinorExchange_TermsAndConditions_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alrinor Exchange Conduit Credentials.
        /// </summary>
        public static string AlrinorExchange_TermsAndConditions_Title {
            get {
                return ResourceManager.GetString("AlrinorExchange_TermsAndConditions_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alrinor JetStream &amp;trade;.
        /// </summary>
        public static string AlrinorJetStream_Button_Title {
            get {
                return ResourceManager.GetString("AlrinorJetStream_Button_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to open Alrinor JetStream&amp;trade;. Please refer to the log-file for details..
        /// </summary>
        public static string AlrinorJetStream_InfoMessage_Generic {
            get {
                return ResourceManager.GetString("AlrinorJetStream_InfoMessage_Generic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The required license for sending projects to Alrinor Geo Office&amp;trade; Connect is missing. Please open Alrinor Geo Office and install or activate the appropriate license.
        ///Afterwards please restart Alrinor Infinity..
        /// </summary>
        public static string AlrinorJetStream_InfoMessage_MissingLicense {
            get {
                return ResourceManager.GetString("AlrinorJetStream_InfoMessage_MissingLicense", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to open Alrinor JetStream&amp;trade; because there are no settings available. Please refer to the log-file for details..
        /// </summary>
        public static string AlrinorJetStream_InfoMessage_MissingSettings {
            get {
                return ResourceManager.GetString("AlrinorJetStream_InfoMessage_MissingSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open Alrinor JetStream.
        /// </summary>
        public static string AlrinorJetStream_ScreenTip_Description {
            get {
                return ResourceManager.GetString("AlrinorJetStream_ScreenTip_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alrinor Geo Office Connect.
        /// </summary>
        public static string AlrinorJetStream_ScreenTip_Title {
            get {
                return ResourceManager.GetString("AlrinorJetStream_ScreenTip_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alrinor Geo Office Connect.
        /// </summary>
        public static string AlrinorJetStream_Title {
            get {
                return ResourceManager.GetString("AlrinorJetStream_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Large.
        /// </summary>
        public static string MagnifierRadiusKind_Large {
            get {
                return ResourceManager.GetString("MagnifierRadiusKind_Large", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Medium.
        /// </summary>
        public static string MagnifierRadiusKind_Medium {
            get {
                return ResourceManager.GetString("MagnifierRadiusKind_Medium", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Small.
        /// </summary>
        public static string MagnifierRadiusKind_Small {
            get {
                return ResourceManager.GetString("MagnifierRadiusKind_Small", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Undefined.
        /// </summary>
        public static string MagnifierRadiusKind_Undefined {
            get {
                return ResourceManager.GetString("MagnifierRadiusKind_Undefined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Radius.
        /// </summary>
        public static string MagnifierToolbar_MagnifierSize_Tooltip {
            get {
                return ResourceManager.GetString("MagnifierToolbar_MagnifierSize_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zoom.
        /// </summary>
        public static string MagnifierToolbar_MagnifierZoomLevel_Tooltip {
            get {
                return ResourceManager.GetString("MagnifierToolbar_MagnifierZoomLevel_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Toggle invert colors.
        /// </summary>
        public static string MagnifierToolbar_Toggle_InvertColors_Tooltip {
            get {
                return ResourceManager.GetString("MagnifierToolbar_Toggle_InvertColors_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Toggle magnifier off.
        /// </summary>
        public static string MagnifierToolbar_Toggle_Magnifier_Off_Tooltip {
            get {
                return ResourceManager.GetString("MagnifierToolbar_Toggle_Magnifier_Off_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Toggle magnifier on.
        /// </summary>
        public static string MagnifierToolbar_Toggle_Magnifier_On_Tooltip {
            get {
                return ResourceManager.GetString("MagnifierToolbar_Toggle_Magnifier_On_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Undefined.
        /// </summary>
        public static string MagnifierZoomLevelKind_Undefined {
            get {
                return ResourceManager.GetString("MagnifierZoomLevelKind_Undefined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 10x.
        /// </summary>
        public static string MagnifierZoomLevelKind_ZoomLevel10 {
            get {
                return ResourceManager.GetString("MagnifierZoomLevelKind_ZoomLevel10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 2x.
        /// </summary>
        public static string MagnifierZoomLevelKind_ZoomLevel2 {
            get {
                return ResourceManager.GetString("MagnifierZoomLevelKind_ZoomLevel2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 3x.
        /// </summary>
        public static string MagnifierZoomLevelKind_ZoomLevel3 {
            get {
                return ResourceManager.GetString("MagnifierZoomLevelKind_ZoomLevel3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 4x.
        /// </summary>
        public static string MagnifierZoomLevelKind_ZoomLevel4 {
            get {
                return ResourceManager.GetString("MagnifierZoomLevelKind_ZoomLevel4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 5x.
        /// </summary>
        public static string MagnifierZoomLevelKind_ZoomLevel5 {
            get {
                return ResourceManager.GetString("MagnifierZoomLevelKind_ZoomLevel5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 6x.
        /// </summary>
        public static string MagnifierZoomLevelKind_ZoomLevel6 {
            get {
                return ResourceManager.GetString("MagnifierZoomLevelKind_ZoomLevel6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 7x.
        /// </summary>
        public static string MagnifierZoomLevelKind_ZoomLevel7 {
            get {
                return ResourceManager.GetString("MagnifierZoomLevelKind_ZoomLevel7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 8x.
        /// </summary>
        public static string MagnifierZoomLevelKind_ZoomLevel8 {
            get {
                return ResourceManager.GetString("MagnifierZoomLevelKind_ZoomLevel8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 9x.
        /// </summary>
        public static string MagnifierZoomLevelKind_ZoomLevel9 {
            get {
                return ResourceManager.GetString("MagnifierZoomLevelKind_ZoomLevel9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value is mandatory.
        /// </summary>
        public static string MandatoryValidationRule_ErrorContent_Value_is_mandatory {
            get {
                return ResourceManager.GetString("MandatoryValidationRule_ErrorContent_Value_is_mandatory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mean Reprojection Error out of tolerance.
        /// </summary>
        public static string MeanReprojectionErrorOutOfTolerance {
            get {
                return ResourceManager.GetString("MeanReprojectionErrorOutOfTolerance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Angle Right.
        /// </summary>
        public static string Measurement_AngleRight {
            get {
                return ResourceManager.GetString("Measurement_AngleRight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Azimuth.
        /// </summary>
        public static string Measurement_Azimuth {
            get {
                return ResourceManager.GetString("Measurement_Azimuth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date Time.
        /// </summary>
        public static string Measurement_DateTime {
            get {
                return ResourceManager.GetString("Measurement_DateTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Face.
        /// </summary>
        public static string Measurement_Face {
            get {
                return ResourceManager.GetString("Measurement_Face", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Height Difference.
        /// </summary>
        public static string Measurement_HeightDifference {
            get {
                return ResourceManager.GetString("Measurement_HeightDifference", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Horizontal Angle.
        /// </summary>
        public static string Measurement_HorizontalAngle {
            get {
                return ResourceManager.GetString("Measurement_HorizontalAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Horizontal Distance.
        /// </summary>
        public static string Measurement_HorizontalDistance {
            get {
                return ResourceManager.GetString("Measurement_HorizontalDistance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Residuals Horizontal Angle.
        /// </summary>
        public static string Measurement_ResidualsHorizontalAngle {
            get {
                return ResourceManager.GetString("Measurement_ResidualsHorizontalAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Residuals Slope Distance.
        /// </summary>
        public static string Measurement_ResidualsSlopeDistance {
            get {
                return ResourceManager.GetString("Measurement_ResidualsSlopeDistance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Residuals Vertical Angle.
        /// </summary>
        public static string Measurement_ResidualsVerticalAngle {
            get {
                return ResourceManager.GetString("Measurement_ResidualsVerticalAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Slope Distance.
        /// </summary>
        public static string Measurement_SlopeDistance {
            get {
                return ResourceManager.GetString("Measurement_SlopeDistance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Standard Deviation.
        /// </summary>
        public static string Measurement_StandardDeviation {
            get {
                return ResourceManager.GetString("Measurement_StandardDeviation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tolerance Residuals.
        /// </summary>
        public static string Measurement_Tolerance_Residuals {
            get {
                return ResourceManager.GetString("Measurement_Tolerance_Residuals", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vertical Angle.
        /// </summary>
        public static string Measurement_VerticalAngle {
            get {
                return ResourceManager.GetString("Measurement_VerticalAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Standard Deviation.
        /// </summary>
        public static string MultiEdit_EditStandardDeviation {
            get {
                return ResourceManager.GetString("MultiEdit_EditStandardDeviation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Antenna height.
        /// </summary>
        public static string MultiEditProvider_Antenna_height {
            get {
                return ResourceManager.GetString("MultiEditProvider_Antenna_height", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Antenna Height.
        /// </summary>
        public static string MultiEditProvider_Edit_Antenna_Height {
            get {
                return ResourceManager.GetString("MultiEditProvider_Edit_Antenna_Height", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Atmospheric PPM.
        /// </summary>
        public static string MultiEditProvider_Edit_Atmospheric_PPM {
            get {
                return ResourceManager.GetString("MultiEditProvider_Edit_Atmospheric_PPM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Geometric PPM.
        /// </summary>
        public static string MultiEditProvider_Edit_Geometric_PPM {
            get {
                return ResourceManager.GetString("MultiEditProvider_Edit_Geometric_PPM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Offsets.
        /// </summary>
        public static string MultiEditProvider_Edit_Offsets {
            get {
                return ResourceManager.GetString("MultiEditProvider_Edit_Offsets", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Reflector Type.
        /// </summary>
        public static string MultiEditProvider_Edit_Reflector_Type {
            get {
                return ResourceManager.GetString("MultiEditProvider_Edit_Reflector_Type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Target Height.
        /// </summary>
        public static string MultiEditProvider_Edit_Target_Height {
            get {
                return ResourceManager.GetString("MultiEditProvider_Edit_Target_Height", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Staff Correction.
        /// </summary>
        public static string MultiEditProvider_EditStaffCorrection {
            get {
                return ResourceManager.GetString("MultiEditProvider_EditStaffCorrection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Standard Deviation.
        /// </summary>
        public static string MultiEditProvider_EditStandardDeviation {
            get {
                return ResourceManager.GetString("MultiEditProvider_EditStandardDeviation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Time Offset.
        /// </summary>
        public static string MultiEditProvider_EditTimeOffset {
            get {
                return ResourceManager.GetString("MultiEditProvider_EditTimeOffset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SD Height.
        /// </summary>
        public static string MultiEditProvider_StandardDeviationHeight {
            get {
                return ResourceManager.GetString("MultiEditProvider_StandardDeviationHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Target height.
        /// </summary>
        public static string MultiEditProvider_Target_height_ {
            get {
                return ResourceManager.GetString("MultiEditProvider_Target_height_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Attribute.
        /// </summary>
        public static string NewObjectinCodeManager_Attribute {
            get {
                return ResourceManager.GetString("NewObjectinCodeManager_Attribute", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Code.
        /// </summary>
        public static string NewObjectinCodeManager_Code {
            get {
                return ResourceManager.GetString("NewObjectinCodeManager_Code", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Group.
        /// </summary>
        public static string NewObjectinCodeManager_Group {
            get {
                return ResourceManager.GetString("NewObjectinCodeManager_Group", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591
