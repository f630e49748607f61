namespace Alrinor.Sprout.Reporting.Properties
{
    public partial class Resources
    {
        public static string ReportSection_GNSSBaselines_EndTime {
            get {
                return ((string)(GetResourceString(ResourceManager, GetEncodedString(364368), resourceCulture)));
            }
        }
        
        public static string ReportSection_GNSSBaselines_FromStation {
            get {
                return ((System.Resources.ResourceManager)(GetResourceManager())).GetString(((string)(GetEncodedString(364442))), resourceCulture);
            }
        }
        
        public static string ReportSection_GNSSBaselines_GDOP {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetEncodedString(364524), resourceCulture)));
            }
        }
        
        public static string ReportSection_GNSSBaselines_GNSSBaselines {
            get {
                return ((string)(GetResourceString(GetResourceManager(), EncodedStrings.Decode(364592), resourceCulture)));
            }
        }
        
        public static string ReportSection_GNSSBaselines_HDOP {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetEncodedString(364678), resourceCulture)));
            }
        }
        
        public static string ReportSection_GNSSBaselines_PDOP {
            get {
                return ((string)(GetResourceString(GetResourceManager(), EncodedStrings.Decode(364746), resourceCulture)));
            }
        }
        
        public static string ReportSection_GNSSBaselines_PointId {
            get {
                return ((System.Resources.ResourceManager)(GetResourceManager())).GetString(EncodedStrings.Decode(364814), resourceCulture);
            }
        }
        
        public static string ReportSection_GNSSBaselines_RoverHeight_Abbreviated {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetEncodedString(364888), resourceCulture)));
            }
        }
        
        public static string ReportSection_GNSSBaselines_SlopeDistance {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetEncodedString(364994), resourceCulture)));
            }
        }
        
        public static string ReportSection_GNSSBaselines_SlopeDistance_Abbreviated {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetEncodedString(365080), resourceCulture)));
            }
        }
        
        public static string ReportSection_GNSSBaselines_SolutionType {
            get {
                return ((string)(GetResourceString(ResourceManager, GetEncodedString(365190), resourceCulture)));
            }
        }
        
        public static string ReportSection_GNSSBaselines_StartTime {
            get {
                return ((System.Resources.ResourceManager)(GetResourceManager())).GetString(((string)(GetEncodedString(365274))), resourceCulture);
            }
        }
        
        public static string ReportSection_GNSSBaselines_To {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetEncodedString(365352), resourceCulture)));
            }
        }
        
        public static string ReportSection_GNSSBaselines_VDOP {
            get {
                return ((string)(GetResourceString(ResourceManager, GetEncodedString(365416), resourceCulture)));
            }
        }
        
        public static string ReportSection_GNSSTrack_AntennaHeight {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetEncodedString(365484), resourceCulture)));
            }
        }
        
        public static string ReportSection_GNSSTrack_AntennaIGSName {
            get {
                return ((System.Resources.ResourceManager)(GetResourceManager())).GetString(EncodedStrings.Decode(365562), resourceCulture);
            }
        }
        
        public static string ReportSection_GNSSTrack_Duration {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetEncodedString(365642), resourceCulture)));
            }
        }
        
        public static string ReportSection_GNSSTrack_EndTime {
            get {
                return ResourceManager.GetString(EncodedStrings.Decode(365710), resourceCulture);
            }
        }
        
        public static string ReportSection_GNSSTrack_OccupationMode {
            get {
                return ((string)(GetResourceString(ResourceManager, GetEncodedString(365776), resourceCulture)));
            }
        }
        
        public static string ReportSection_GNSSTrack_ReceiverName {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetEncodedString(365856), resourceCulture)));
            }
        }
        
        public static string ReportSection_GNSSTrack_ReceiverSerialNumber {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetEncodedString(365932), resourceCulture)));
            }
        }
        
        public static string ReportSection_GNSSTrack_SatelliteSystems {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetEncodedString(366024), resourceCulture)));
            }
        }
        
        public static string ReportSection_GNSSTrack_StartTime {
            get {
                return ((string)(GetResourceString(GetResourceManager(), EncodedStrings.Decode(366108), resourceCulture)));
            }
        }
        
        public static string ReportSection_Line_Closed {
            get {
                return ((string)(GetResourceString(GetResourceManager(), EncodedStrings.Decode(366178), resourceCulture)));
            }
        }
        
        public static string ReportSection_Line_Length {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetEncodedString(366232), resourceCulture)));
            }
        }
        
        public static string ReportSection_Line_Length_2D {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetEncodedString(366286), resourceCulture)));
            }
        }
        
        public static string ReportSection_Line_Length_3D {
            get {
                return ResourceManager.GetString(((string)(GetEncodedString(366346))), resourceCulture);
            }
        }
        
        public static string ReportSection_LineworkRole {
            get {
                return ((string)(GetResourceString(GetResourceManager(), EncodedStrings.Decode(366406), resourceCulture)));
            }
        }
        
        public static string ReportSection_Maximum_Height_Abbreviated {
            get {
                return ((string)(GetResourceString(GetResourceManager(), EncodedStrings.Decode(366462), resourceCulture)));
            }
        }
        
        public static string ReportSection_Minimum_Height_Abbreviated {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetEncodedString(366546), resourceCulture)));
            }
        }
        
        public static string ReportSection_OrthometricHeight {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetEncodedString(366630), resourceCulture)));
            }
        }
        
        public static string ReportSection_PointId {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetEncodedString(366696), resourceCulture)));
            }
        }
        
        public static string ReportSection_Points {
            get {
                return ((System.Resources.ResourceManager)(GetResourceManager())).GetString(((string)(GetEncodedString(366742))), resourceCulture);
            }
        }
        
        public static string ReportSection_ProjectInformation_ApplicationSoftware {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetEncodedString(366786), resourceCulture)));
            }
        }
        
        public static string ReportSection_ProjectInformation_Comments {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetEncodedString(366894), resourceCulture)));
            }
        }
        
        public static string ReportSection_ProjectInformation_ContactPerson {
            get {
                return ((System.Resources.ResourceManager)(GetResourceManager())).GetString(((string)(GetEncodedString(366980))), resourceCulture);
            }
        }
        
        public static string ReportSection_ProjectInformation_CoordinateSystem {
            get {
                return ((string)(GetResourceString(ResourceManager, GetEncodedString(367076), resourceCulture)));
            }
        }
        
        public static string ReportSection_ProjectInformation_CoordinateSystemName {
            get {
                return ((System.Resources.ResourceManager)(GetResourceManager())).GetString(((string)(GetEncodedString(367178))), resourceCulture);
            }
        }
        
        public static string ReportSection_ProjectInformation_CscsModel {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetEncodedString(367288), resourceCulture)));
            }
        }
        
        public static string ReportSection_ProjectInformation_CustomerDetails {
            get {
                return ((string)(GetResourceString(ResourceManager, GetEncodedString(367376), resourceCulture)));
            }
        }
        
        public static string ReportSection_ProjectInformation_CustomerName {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetEncodedString(367476), resourceCulture)));
            }
        }
        
        public static string ReportSection_ProjectInformation_DateCreated {
            get {
                return ((System.Resources.ResourceManager)(GetResourceManager())).GetString(((string)(GetEncodedString(367570))), resourceCulture);
            }
        }
        
        public static string ReportSection_ProjectInformation_Ellipsoid {
            get {
                return ((string)(GetResourceString(ResourceManager, EncodedStrings.Decode(367662), resourceCulture)));
            }
        }
        
        public static string ReportSection_ProjectInformation_Email {
            get {
                return ((System.Resources.ResourceManager)(GetResourceManager())).GetString(((string)(GetEncodedString(367750))), resourceCulture);
            }
        }
        
        public static string ReportSection_ProjectInformation_General {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetEncodedString(367830), resourceCulture)));
            }
        }
        
        public static string ReportSection_ProjectInformation_GeoidModel {
            get {
                return ((string)(GetResourceString(ResourceManager, GetEncodedString(367914), resourceCulture)));
            }
        }
        
        public static string ReportSection_ProjectInformation_LastAccessed {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetEncodedString(368004), resourceCulture)));
            }
        }
        
        public static string ReportSection_ProjectInformation_LeadSurveyor {
            get {
                return ((System.Resources.ResourceManager)(GetResourceManager())).GetString(((string)(GetEncodedString(368098))), resourceCulture);
            }
        }
        
        public static string ReportSection_ProjectInformation_Number {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetEncodedString(368192), resourceCulture)));
            }
        }
        
        public static string ReportSection_ProjectInformation_Path {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetEncodedString(368274), resourceCulture)));
            }
        }
        
        public static string ReportSection_ProjectInformation_ProjectionType {
            get {
                return ((string)(GetResourceString(ResourceManager, GetEncodedString(368352), resourceCulture)));
            }
        }
        
        public static string ReportSection_ProjectInformation_ProjectName {
            get {
                return ((string)(GetResourceString(ResourceManager, GetEncodedString(368450), resourceCulture)));
            }
        }
        
        public static string ReportSection_ProjectInformation_ProjectOwner {
            get {
                return ((string)(GetResourceString(GetResourceManager(), EncodedStrings.Decode(368542), resourceCulture)));
            }
        }
        
        public static string ReportSection_ProjectInformation_ResidualDistribution {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetEncodedString(368636), resourceCulture)));
            }
        }
        
        public static string ReportSection_ProjectInformation_Size {
            get {
                return ((System.Resources.ResourceManager)(GetResourceManager())).GetString(((string)(GetEncodedString(368746))), resourceCulture);
            }
        }
        
        public static string ReportSection_ProjectInformation_Skype {
            get {
                return ((string)(GetResourceString(ResourceManager, GetEncodedString(368824), resourceCulture)));
            }
        }
        
        public static string ReportSection_ProjectInformation_Title {
            get {
                return ((string)(GetResourceString(GetResourceManager(), EncodedStrings.Decode(368904), resourceCulture)));
            }
        }
        
        public static string ReportSection_ProjectInformation_TransformationType {
            get {
                return ((string)(GetResourceString(ResourceManager, GetEncodedString(368984), resourceCulture)));
            }
        }
        
        public static string ReportSection_ProjectInformation_Website {
            get {
                return ResourceManager.GetString(((string)(GetEncodedString(369090))), resourceCulture);
            }
        }
        
        public static string ReportSection_TPSObservations_ATRMode {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetEncodedString(369174), resourceCulture)));
            }
        }
        
        public static string ReportSection_TPSObservations_EDMMode {
            get {
                return ((string)(GetResourceString(GetResourceManager(), EncodedStrings.Decode(369252), resourceCulture)));
            }
        }
        
        public static string ReportSection_TPSObservations_Face {
            get {
                return ((string)(GetResourceString(ResourceManager, GetEncodedString(369330), resourceCulture)));
            }
        }
        
        public static string ReportSection_TPSObservations_HorizontalAngle_Raw_Abbreviated {
            get {
                return ((System.Resources.ResourceManager)(GetResourceManager())).GetString(((string)(GetEncodedString(369402))), resourceCulture);
            }
        }
        
        public static string ReportSection_TPSObservations_SlopeDistance_Abbreviated {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetEncodedString(369528), resourceCulture)));
            }
        }
        
        public static string ReportSection_TPSObservations_TargetHeight {
            get {
                return ((string)(GetResourceString(ResourceManager, GetEncodedString(369642), resourceCulture)));
            }
        }
        
        public static string ReportSection_TPSObservations_TargetType {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetEncodedString(369730), resourceCulture)));
            }
        }
        
        public static string ReportSection_TPSObservations_To {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetEncodedString(369814), resourceCulture)));
            }
        }
        
        public static string ReportSection_TPSObservations_TPSObservations {
            get {
                return ((string)(GetResourceString(ResourceManager, GetEncodedString(369882), resourceCulture)));
            }
        }
        
        public static string ReportSection_TPSObservations_VerticalAngle_Abbreviated {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetEncodedString(369976), resourceCulture)));
            }
        }
        
        public static string ReportSection_Use {
            get {
                return ((string)(GetResourceString(ResourceManager, GetEncodedString(370090), resourceCulture)));
            }
        }
        
        public static string ReportSection_VirtualRinex_AuxiliarySites {
            get {
                return ((string)(GetResourceString(GetResourceManager(), EncodedStrings.Decode(370128), resourceCulture)));
            }
        }
        
        public static string ReportSection_VirtualRinex_Creator {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetEncodedString(370214), resourceCulture)));
            }
        }
        
        public static string ReportSection_VirtualRinex_Header {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetEncodedString(370286), resourceCulture)));
            }
        }
        
        public static string ReportSection_VirtualRinex_MasterSite {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetEncodedString(370356), resourceCulture)));
            }
        }
        
        public static string ReportSection_VirtualRinex_Provider {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetEncodedString(370434), resourceCulture)));
            }
        }
        
        public static string ReportSectionInteriorOrientation_DistortionParameters_Distortion {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetEncodedString(370508), resourceCulture)));
            }
        }
        
        public static string ResultsOverview {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetEncodedString(370640), resourceCulture)));
            }
        }
        
        public static string ResultsOverview_CameraCalibration {
            get {
                return ((string)(GetResourceString(GetResourceManager(), EncodedStrings.Decode(370674), resourceCulture)));
            }
        }
        
        public static string ResultsOverview_ControlPoints_3D_MeanError {
            get {
                return ((string)(GetResourceString(ResourceManager, GetEncodedString(370744), resourceCulture)));
            }
        }
        
        public static string ResultsOverview_MedianOfFeaturesPerImage {
            get {
                return ((System.Resources.ResourceManager)(GetResourceManager())).GetString(((string)(GetEncodedString(370832))), resourceCulture);
            }
        }
        
        public static string ResultsOverview_MedianOfTiePointsPerImage {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetEncodedString(370916), resourceCulture)));
            }
        }
        
        public static string ResultsOverview_NumberOfOrientedImages {
            get {
                return ((string)(GetResourceString(ResourceManager, GetEncodedString(371002), resourceCulture)));
            }
        }
        
        public static string ResultsOverview_OrientedCameraPoses {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetEncodedString(371082), resourceCulture)));
            }
        }
        
        public static string ResultsOverview_VerificationGroundControlPoints_3D_MeanError {
            get {
                return ((string)(GetResourceString(ResourceManager, GetEncodedString(371156), resourceCulture)));
            }
        }
        
        public static string RoadStakeoutReport_2D {
            get {
                return ((string)(GetResourceString(ResourceManager, GetEncodedString(371280), resourceCulture)));
            }
        }
        
        public static string RoadStakeoutReport_3D {
            get {
                return ((string)(GetResourceString(ResourceManager, GetEncodedString(371326), resourceCulture)));
            }
        }
        
        public static string RoadStakeoutReport_3DQuality {
            get {
                return ((string)(GetResourceString(ResourceManager, EncodedStrings.Decode(371372), resourceCulture)));
            }
        }
        
        public static string RoadStakeoutReport_AdditionalLine_Chainage {
            get {
                return ((System.Resources.ResourceManager)(GetResourceManager())).GetString(((string)(GetEncodedString(371432))), resourceCulture);
            }
        }
        
        public static string RoadStakeoutReport_AdditionalLine_CrossOffset {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetEncodedString(371520), resourceCulture)));
            }
        }
        
        public static string RoadStakeoutReport_AdditionalLine_HeightDiff {
            get {
                return ((System.Resources.ResourceManager)(GetResourceManager())).GetString(((string)(GetEncodedString(371614))), resourceCulture);
            }
        }
        
        public static string RoadStakeoutReport_AdditionalLine_HeightOffset {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetEncodedString(371706), resourceCulture)));
            }
        }
        
        public static string RoadStakeoutReport_AdditionalLine_HorizontalOffset {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetEncodedString(371802), resourceCulture)));
            }
        }
        
        public static string RoadStakeoutReport_AdditionalLine_Id {
            get {
                return ((string)(GetResourceString(ResourceManager, GetEncodedString(371906), resourceCulture)));
            }
        }
        
        public static string RoadStakeoutReport_Annotation {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetEncodedString(371982), resourceCulture)));
            }
        }
        
        public static string RoadStakeoutReport_Chainage {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetEncodedString(372044), resourceCulture)));
            }
        }
        
        public static string RoadStakeoutReport_CLHeight {
            get {
                return ResourceManager.GetString(EncodedStrings.Decode(372102), resourceCulture);
            }
        }
        
        public static string RoadStakeoutReport_CLOffset {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetEncodedString(372160), resourceCulture)));
            }
        }
        
        public static string RoadStakeoutReport_CutFill {
            get {
                return ((string)(GetResourceString(ResourceManager, GetEncodedString(372218), resourceCulture)));
            }
        }
        
        public static string RoadStakeoutReport_CutFill_Cut {
            get {
                return ((string)(GetResourceString(GetResourceManager(), EncodedStrings.Decode(372274), resourceCulture)));
            }
        }
        
        public static string RoadStakeoutReport_CutFill_Fill {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetEncodedString(372338), resourceCulture)));
            }
        }
        
        public static string RoadStakeoutReport_Delta {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetEncodedString(372404), resourceCulture)));
            }
        }
        
        public static string RoadStakeoutReport_Design {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetEncodedString(372456), resourceCulture)));
            }
        }
        
        public static string RoadStakeoutReport_DTM_FlowDirection {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetEncodedString(372510), resourceCulture)));
            }
        }
        
        public static string RoadStakeoutReport_DTM_FlowRatio {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetEncodedString(372586), resourceCulture)));
            }
        }
        
        public static string RoadStakeoutReport_DTM_Height {
            get {
                return ((string)(GetResourceString(ResourceManager, GetEncodedString(372654), resourceCulture)));
            }
        }
        
        public static string RoadStakeoutReport_DTM_HeightDiff {
            get {
                return ((string)(GetResourceString(GetResourceManager(), EncodedStrings.Decode(372716), resourceCulture)));
            }
        }
        
        public static string RoadStakeoutReport_DTM_Id {
            get {
                return ((string)(GetResourceString(ResourceManager, GetEncodedString(372786), resourceCulture)));
            }
        }
        
        public static string RoadStakeoutReport_Height {
            get {
                return ResourceManager.GetString(((string)(GetEncodedString(372840))), resourceCulture);
            }
        }
        
        public static string RoadStakeoutReport_HgtDiff {
            get {
                return ((System.Resources.ResourceManager)(GetResourceManager())).GetString(((string)(GetEncodedString(372894))), resourceCulture);
            }
        }
        
        public static string RoadStakeoutReport_HgtOffset {
            get {
                return ((string)(GetResourceString(ResourceManager, GetEncodedString(372950), resourceCulture)));
            }
        }
        
        public static string RoadStakeoutReport_HingeHgtDiff {
            get {
                return ((System.Resources.ResourceManager)(GetResourceManager())).GetString(((string)(GetEncodedString(373010))), resourceCulture);
            }
        }
        
        public static string RoadStakeoutReport_LayerHgtDiff {
            get {
                return ((string)(GetResourceString(ResourceManager, GetEncodedString(373076), resourceCulture)));
            }
        }
        
        public static string RoadStakeoutReport_LineOffset {
            get {
                return ((string)(GetResourceString(GetResourceManager(), EncodedStrings.Decode(373142), resourceCulture)));
            }
        }
        
        public static string RoadStakeoutReport_LSurfGrdHgtDiff {
            get {
                return ((string)(GetResourceString(ResourceManager, EncodedStrings.Decode(373204), resourceCulture)));
            }
        }
        
        public static string RoadStakeoutReport_MenuItem {
            get {
                return ((string)(GetResourceString(ResourceManager, GetEncodedString(373276), resourceCulture)));
            }
        }
        
        public static string RoadStakeoutReport_Method {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetEncodedString(373334), resourceCulture)));
            }
        }
    }
}
