namespace Alrinor.Sprout.Reporting.Properties {
    using System;
    
    
    public partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to Crown.
        /// </summary>
        public static string RoadStakeoutReport_Method_Stakeout_Crown {
            get {
                return ((string)(ResourceManager.GetString("RoadStakeoutReport_Method_Stakeout_Crown", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Layer.
        /// </summary>
        public static string RoadStakeoutReport_Method_Stakeout_Layer {
            get {
                return ((string)(ResourceManager.GetString("RoadStakeoutReport_Method_Stakeout_Layer", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Line.
        /// </summary>
        public static string RoadStakeoutReport_Method_Stakeout_Line {
            get {
                return ((string)(ResourceManager.GetString("RoadStakeoutReport_Method_Stakeout_Line", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Local manual slope.
        /// </summary>
        public static string RoadStakeoutReport_Method_Stakeout_LocalManualSlope {
            get {
                return ((string)(ResourceManager.GetString("RoadStakeoutReport_Method_Stakeout_LocalManualSlope", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manual slope.
        /// </summary>
        public static string RoadStakeoutReport_Method_Stakeout_ManualSlope {
            get {
                return ((string)(ResourceManager.GetString("RoadStakeoutReport_Method_Stakeout_ManualSlope", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Slope.
        /// </summary>
        public static string RoadStakeoutReport_Method_Stakeout_Slope {
            get {
                return ((string)(ResourceManager.GetString("RoadStakeoutReport_Method_Stakeout_Slope", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Surface grade.
        /// </summary>
        public static string RoadStakeoutReport_Method_Stakeout_SurfaceGrade {
            get {
                return ResourceManager.GetString("RoadStakeoutReport_Method_Stakeout_SurfaceGrade", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Offset.
        /// </summary>
        public static string RoadStakeoutReport_Offset {
            get {
                return ResourceManager.GetString("RoadStakeoutReport_Offset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Point role.
        /// </summary>
        public static string RoadStakeoutReport_PointRole {
            get {
                return ((string)(ResourceManager.GetString("RoadStakeoutReport_PointRole", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ref. offset.
        /// </summary>
        public static string RoadStakeoutReport_RefOffset {
            get {
                return ((string)(ResourceManager.GetString("RoadStakeoutReport_RefOffset", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to R surf grd hgt diff.
        /// </summary>
        public static string RoadStakeoutReport_RSurfGrdHgtDiff {
            get {
                return ((string)(ResourceManager.GetString("RoadStakeoutReport_RSurfGrdHgtDiff", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Slope.
        /// </summary>
        public static string RoadStakeoutReport_SectionHeader_Method_Slope {
            get {
                return ((string)(ResourceManager.GetString("RoadStakeoutReport_SectionHeader_Method_Slope", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Survey_DTM.
        /// </summary>
        public static string RoadStakeoutReport_SectionHeader_Method_Survey_DTM {
            get {
                return ResourceManager.GetString("RoadStakeoutReport_SectionHeader_Method_Survey_DTM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Methods.
        /// </summary>
        public static string RoadStakeoutReport_SectionHeader_Methods {
            get {
                return ((string)(ResourceManager.GetString("RoadStakeoutReport_SectionHeader_Methods", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Slope offset.
        /// </summary>
        public static string RoadStakeoutReport_SlopeOffset {
            get {
                return ((string)(ResourceManager.GetString("RoadStakeoutReport_SlopeOffset", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Staked.
        /// </summary>
        public static string RoadStakeoutReport_Staked {
            get {
                return ((string)(ResourceManager.GetString("RoadStakeoutReport_Staked", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Station.
        /// </summary>
        public static string RoadStakeoutReport_Station {
            get {
                return ((string)(ResourceManager.GetString("RoadStakeoutReport_Station", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Surf grd hgt diff.
        /// </summary>
        public static string RoadStakeoutReport_SurfGrdHgtDiff {
            get {
                return ((string)(ResourceManager.GetString("RoadStakeoutReport_SurfGrdHgtDiff", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diff. to crown.
        /// </summary>
        public static string RoadStakeoutReport_TableHeader_CrownLine {
            get {
                return ((string)(ResourceManager.GetString("RoadStakeoutReport_TableHeader_CrownLine", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diff. to hingeline.
        /// </summary>
        public static string RoadStakeoutReport_TableHeader_HingeLine {
            get {
                return ((string)(ResourceManager.GetString("RoadStakeoutReport_TableHeader_HingeLine", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diff. to layer.
        /// </summary>
        public static string RoadStakeoutReport_TableHeader_LayerLine {
            get {
                return ((string)(ResourceManager.GetString("RoadStakeoutReport_TableHeader_LayerLine", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diff. to left.
        /// </summary>
        public static string RoadStakeoutReport_TableHeader_LeftLine {
            get {
                return ((string)(ResourceManager.GetString("RoadStakeoutReport_TableHeader_LeftLine", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diff. to refline.
        /// </summary>
        public static string RoadStakeoutReport_TableHeader_ReferenceLine {
            get {
                return ((string)(ResourceManager.GetString("RoadStakeoutReport_TableHeader_ReferenceLine", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diff. to right.
        /// </summary>
        public static string RoadStakeoutReport_TableHeader_RightLine {
            get {
                return ResourceManager.GetString("RoadStakeoutReport_TableHeader_RightLine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stake report.
        /// </summary>
        public static string RoadStakeoutReport_Title {
            get {
                return ((string)(ResourceManager.GetString("RoadStakeoutReport_Title", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Creates a stakeout report with all progressed stakeout stations from this RoadProcess process.
        /// </summary>
        public static string RoadStakeoutReport_ToolTip {
            get {
                return ((string)(ResourceManager.GetString("RoadStakeoutReport_ToolTip", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Active surf grd.
        /// </summary>
        public static string RoadSurveyReport_ActSurfGrd {
            get {
                return ((string)(ResourceManager.GetString("RoadSurveyReport_ActSurfGrd", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diff. to layer.
        /// </summary>
        public static string RoadSurveyReport_CLHgtDiff {
            get {
                return ((string)(ResourceManager.GetString("RoadSurveyReport_CLHgtDiff", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CL offset.
        /// </summary>
        public static string RoadSurveyReport_CLOffset {
            get {
                return ResourceManager.GetString("RoadSurveyReport_CLOffset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DTM delta height.
        /// </summary>
        public static string RoadSurveyReport_DTMDeltaHeight {
            get {
                return ResourceManager.GetString("RoadSurveyReport_DTMDeltaHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DTM height.
        /// </summary>
        public static string RoadSurveyReport_DTMHeight {
            get {
                return ((string)(ResourceManager.GetString("RoadSurveyReport_DTMHeight", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DTM name.
        /// </summary>
        public static string RoadSurveyReport_DTMName {
            get {
                return ((string)(ResourceManager.GetString("RoadSurveyReport_DTMName", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Flowdirection.
        /// </summary>
        public static string RoadSurveyReport_FlowDirection {
            get {
                return ((string)(ResourceManager.GetString("RoadSurveyReport_FlowDirection", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ratio.
        /// </summary>
        public static string RoadSurveyReport_FlowRatio {
            get {
                return ((string)(ResourceManager.GetString("RoadSurveyReport_FlowRatio", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hgt diff.
        /// </summary>
        public static string RoadSurveyReport_HgtDiff {
            get {
                return ((string)(ResourceManager.GetString("RoadSurveyReport_HgtDiff", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hgt offset.
        /// </summary>
        public static string RoadSurveyReport_HgtOffset {
            get {
                return ((string)(ResourceManager.GetString("RoadSurveyReport_HgtOffset", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diff. to hingeline.
        /// </summary>
        public static string RoadSurveyReport_HingeHgtDiff {
            get {
                return ((string)(ResourceManager.GetString("RoadSurveyReport_HingeHgtDiff", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hinge offset.
        /// </summary>
        public static string RoadSurveyReport_HingeOffset {
            get {
                return ((string)(ResourceManager.GetString("RoadSurveyReport_HingeOffset", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diff. to layer.
        /// </summary>
        public static string RoadSurveyReport_LayerHgtDiff {
            get {
                return ((string)(ResourceManager.GetString("RoadSurveyReport_LayerHgtDiff", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diff. to left.
        /// </summary>
        public static string RoadSurveyReport_LeftHgtDiff {
            get {
                return ((string)(ResourceManager.GetString("RoadSurveyReport_LeftHgtDiff", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ViewReducedDimension_HeightDifferenceToLine.
        /// </summary>
        public static string RoadSurveyReport_LineHgtDiff {
            get {
                return ResourceManager.GetString("RoadSurveyReport_LineHgtDiff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to L surf grd hgt diff.
        /// </summary>
        public static string RoadSurveyReport_LSurfGrdHgtDiff {
            get {
                return ((string)(ResourceManager.GetString("RoadSurveyReport_LSurfGrdHgtDiff", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output %1 report....
        /// </summary>
        public static string RoadSurveyReport_MenuItem {
            get {
                return ((string)(ResourceManager.GetString("RoadSurveyReport_MenuItem", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Offset.
        /// </summary>
        public static string RoadSurveyReport_Offset {
            get {
                return ((string)(ResourceManager.GetString("RoadSurveyReport_Offset", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Offset diff.
        /// </summary>
        public static string RoadSurveyReport_OffsetDiff {
            get {
                return ((string)(ResourceManager.GetString("RoadSurveyReport_OffsetDiff", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Point role.
        /// </summary>
        public static string RoadSurveyReport_PointRole {
            get {
                return ((string)(ResourceManager.GetString("RoadSurveyReport_PointRole", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ref. HgtDiff.
        /// </summary>
        public static string RoadSurveyReport_RefHgtDiff {
            get {
                return ((string)(ResourceManager.GetString("RoadSurveyReport_RefHgtDiff", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Refline.
        /// </summary>
        public static string RoadSurveyReport_RefLine {
            get {
                return ((string)(ResourceManager.GetString("RoadSurveyReport_RefLine", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diff. to right.
        /// </summary>
        public static string RoadSurveyReport_RightHgtDiff {
            get {
                return ((string)(ResourceManager.GetString("RoadSurveyReport_RightHgtDiff", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to R surf grd hgt diff.
        /// </summary>
        public static string RoadSurveyReport_RSurfGrdHgtDiff {
            get {
                return ((string)(ResourceManager.GetString("RoadSurveyReport_RSurfGrdHgtDiff", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Slp des. ratio.
        /// </summary>
        public static string RoadSurveyReport_SlpDesRatio {
            get {
                return ((string)(ResourceManager.GetString("RoadSurveyReport_SlpDesRatio", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Surf grd hgt diff.
        /// </summary>
        public static string RoadSurveyReport_SurfGrdHgtDiff {
            get {
                return ((string)(ResourceManager.GetString("RoadSurveyReport_SurfGrdHgtDiff", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sur grd ratio.
        /// </summary>
        public static string RoadSurveyReport_SurGrdRation {
            get {
                return ((string)(ResourceManager.GetString("RoadSurveyReport_SurGrdRation", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Measurements (DTM).
        /// </summary>
        public static string RoadSurveyReport_TableHeader_DTM {
            get {
                return ((string)(ResourceManager.GetString("RoadSurveyReport_TableHeader_DTM", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Survey report.
        /// </summary>
        public static string RoadSurveyReport_Title {
            get {
                return ((string)(ResourceManager.GetString("RoadSurveyReport_Title", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Creates a survey report with all measured points from this RoadProcess process.
        /// </summary>
        public static string RoadSurveyReport_ToolTip {
            get {
                return ((string)(ResourceManager.GetString("RoadSurveyReport_ToolTip", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sampling rate.
        /// </summary>
        public static string SamplingRate {
            get {
                return ((string)(ResourceManager.GetString("SamplingRate", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to End.
        /// </summary>
        public static string ScansReport_End {
            get {
                return ((string)(ResourceManager.GetString("ScansReport_End", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Horizontal resolution.
        /// </summary>
        public static string ScansReport_HorizontalResolution {
            get {
                return ((string)(ResourceManager.GetString("ScansReport_HorizontalResolution", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Method.
        /// </summary>
        public static string ScansReport_Method {
            get {
                return ((string)(ResourceManager.GetString("ScansReport_Method", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mode.
        /// </summary>
        public static string ScansReport_Mode {
            get {
                return ((string)(ResourceManager.GetString("ScansReport_Mode", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Point count.
        /// </summary>
        public static string ScansReport_PointCount {
            get {
                return ((string)(ResourceManager.GetString("ScansReport_PointCount", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scan ID.
        /// </summary>
        public static string ScansReport_ScanId {
            get {
                return ((string)(ResourceManager.GetString("ScansReport_ScanId", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start.
        /// </summary>
        public static string ScansReport_Start {
            get {
                return ((string)(ResourceManager.GetString("ScansReport_Start", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vertical resolution.
        /// </summary>
        public static string ScansReport_VerticalResolution {
            get {
                return ((string)(ResourceManager.GetString("ScansReport_VerticalResolution", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Azimuth.
        /// </summary>
        public static string SetsOfAnglesReport_Azimuth {
            get {
                return ((string)(ResourceManager.GetString("SetsOfAnglesReport_Azimuth", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date and time.
        /// </summary>
        public static string SetsOfAnglesReport_DateTime {
            get {
                return ((string)(ResourceManager.GetString("SetsOfAnglesReport_DateTime", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date and time:.
        /// </summary>
        public static string SetsOfAnglesReport_DateTimeColon {
            get {
                return ((string)(ResourceManager.GetString("SetsOfAnglesReport_DateTimeColon", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Distance.
        /// </summary>
        public static string SetsOfAnglesReport_Distance {
            get {
                return ((string)(ResourceManager.GetString("SetsOfAnglesReport_Distance", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Easting.
        /// </summary>
        public static string SetsOfAnglesReport_Easting {
            get {
                return ((string)(ResourceManager.GetString("SetsOfAnglesReport_Easting", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Face.
        /// </summary>
        public static string SetsOfAnglesReport_Face {
            get {
                return ((string)(ResourceManager.GetString("SetsOfAnglesReport_Face", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to [✽;✽]
        ///Abbreviation
        ///
        ///100200.BASIC.Report.ReportDefinition.Abbreviation
        ///
        ///Remarks
        ///
        ///Contains the abbreviation of the „Survey“ column.. Clients should not use this string as a generic abbreviation for „Survey“..
        ///.
        /// </summary>
        public static string SetsOfAnglesReport_Face_Difference_Abbreviated {
            get {
                return ((string)(ResourceManager.GetString("SetsOfAnglesReport_Face_Difference_Abbreviated", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Face diff hz..
        /// </summary>
        public static string SetsOfAnglesReport_FaceDiffHz {
            get {
                return ((string)(ResourceManager.GetString("SetsOfAnglesReport_FaceDiffHz", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Face diff.
        ///dist..
        /// </summary>
        public static string SetsOfAnglesReport_FaceDiffSlDist {
            get {
                return ((string)(ResourceManager.GetString("SetsOfAnglesReport_FaceDiffSlDist", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Face diff v..
        /// </summary>
        public static string SetsOfAnglesReport_FaceDiffV {
            get {
                return ((string)(ResourceManager.GetString("SetsOfAnglesReport_FaceDiffV", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Height.
        /// </summary>
        public static string SetsOfAnglesReport_Height {
            get {
                return ((string)(ResourceManager.GetString("SetsOfAnglesReport_Height", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Height:.
        /// </summary>
        public static string SetsOfAnglesReport_HeightColon {
            get {
                return ((string)(ResourceManager.GetString("SetsOfAnglesReport_HeightColon", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hz.
        /// </summary>
        public static string SetsOfAnglesReport_HorizontalAngle_Abbreviated {
            get {
                return ((string)(ResourceManager.GetString("SetsOfAnglesReport_HorizontalAngle_Abbreviated", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hz dist.
        /// </summary>
        public static string SetsOfAnglesReport_HzDist {
            get {
                return ((string)(ResourceManager.GetString("SetsOfAnglesReport_HzDist", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hz reduced.
        /// </summary>
        public static string SetsOfAnglesReport_HzReduced {
            get {
                return ((string)(ResourceManager.GetString("SetsOfAnglesReport_HzReduced", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Instrument height.
        /// </summary>
        public static string SetsOfAnglesReport_InstrumentHeight {
            get {
                return ((string)(ResourceManager.GetString("SetsOfAnglesReport_InstrumentHeight", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Instrument information:.
        /// </summary>
        public static string SetsOfAnglesReport_InstrumentInformation {
            get {
                return ((string)(ResourceManager.GetString("SetsOfAnglesReport_InstrumentInformation", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Instrument serial number.
        /// </summary>
        public static string SetsOfAnglesReport_InstrumentSerialNumber {
            get {
                return ((string)(ResourceManager.GetString("SetsOfAnglesReport_InstrumentSerialNumber", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Instrument type.
        /// </summary>
        public static string SetsOfAnglesReport_InstrumentType {
            get {
                return ((string)(ResourceManager.GetString("SetsOfAnglesReport_InstrumentType", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Averaged Direction.
        /// </summary>
        public static string SetsOfAnglesReport_MeanError_Averaged_Direction {
            get {
                return ((string)(ResourceManager.GetString("SetsOfAnglesReport_MeanError_Averaged_Direction", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Averaged Distance.
        /// </summary>
        public static string SetsOfAnglesReport_MeanError_Averaged_Distance {
            get {
                return ((string)(ResourceManager.GetString("SetsOfAnglesReport_MeanError_Averaged_Distance", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Averaged Vertical Angle.
        /// </summary>
        public static string SetsOfAnglesReport_MeanError_Averaged_VerticalAngle {
            get {
                return ((string)(ResourceManager.GetString("SetsOfAnglesReport_MeanError_Averaged_VerticalAngle", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Single Direction.
        /// </summary>
        public static string SetsOfAnglesReport_MeanError_Single_Direction {
            get {
                return ((string)(ResourceManager.GetString("SetsOfAnglesReport_MeanError_Single_Direction", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Single Distance.
        /// </summary>
        public static string SetsOfAnglesReport_MeanError_Single_Distance {
            get {
                return ((string)(ResourceManager.GetString("SetsOfAnglesReport_MeanError_Single_Distance", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Single Vertical Angle.
        /// </summary>
        public static string SetsOfAnglesReport_MeanError_Single_VerticalAngle {
            get {
                return ((string)(ResourceManager.GetString("SetsOfAnglesReport_MeanError_Single_VerticalAngle", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mean of all sets.
        /// </summary>
        public static string SetsOfAnglesReport_MeanOfAllSets {
            get {
                return ((string)(ResourceManager.GetString("SetsOfAnglesReport_MeanOfAllSets", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sets of angles.
        /// </summary>
        public static string SetsOfAnglesReport_MenuItem {
            get {
                return ((string)(ResourceManager.GetString("SetsOfAnglesReport_MenuItem", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Northing.
        /// </summary>
        public static string SetsOfAnglesReport_Northing {
            get {
                return ((string)(ResourceManager.GetString("SetsOfAnglesReport_Northing", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of points.
        /// </summary>
        public static string SetsOfAnglesReport_NumberOfPoints {
            get {
                return ((string)(ResourceManager.GetString("SetsOfAnglesReport_NumberOfPoints", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of sets.
        /// </summary>
        public static string SetsOfAnglesReport_NumberOfSets {
            get {
                return ((string)(ResourceManager.GetString("SetsOfAnglesReport_NumberOfSets", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Observations:.
        /// </summary>
        public static string SetsOfAnglesReport_Observations {
            get {
                return ((string)(ResourceManager.GetString("SetsOfAnglesReport_Observations", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Point ID.
        /// </summary>
        public static string SetsOfAnglesReport_PointId {
            get {
                return ((string)(ResourceManager.GetString("SetsOfAnglesReport_PointId", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Point ID:.
        /// </summary>
        public static string SetsOfAnglesReport_PointIdColon {
            get {
                return ((string)(ResourceManager.GetString("SetsOfAnglesReport_PointIdColon", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Point role.
        /// </summary>
        public static string SetsOfAnglesReport_PointRole {
            get {
                return ((string)(ResourceManager.GetString("SetsOfAnglesReport_PointRole", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Quality.
        /// </summary>
        public static string SetsOfAnglesReport_Quality {
            get {
                return ((string)(ResourceManager.GetString("SetsOfAnglesReport_Quality", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reduced targets.
        /// </summary>
        public static string SetsOfAnglesReport_ReducedTargets {
            get {
                return ((string)(ResourceManager.GetString("SetsOfAnglesReport_ReducedTargets", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Res. HzDist..
        /// </summary>
        public static string SetsOfAnglesReport_ResHz {
            get {
                return ((string)(ResourceManager.GetString("SetsOfAnglesReport_ResHz", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Residuals.
        /// </summary>
        public static string SetsOfAnglesReport_Residuals {
            get {
                return ((string)(ResourceManager.GetString("SetsOfAnglesReport_Residuals", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Res. dist..
        /// </summary>
        public static string SetsOfAnglesReport_ResSlDist {
            get {
                return ((string)(ResourceManager.GetString("SetsOfAnglesReport_ResSlDist", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Results as measured:.
        /// </summary>
        public static string SetsOfAnglesReport_Results {
            get {
                return ((string)(ResourceManager.GetString("SetsOfAnglesReport_Results", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Res. V..
        /// </summary>
        public static string SetsOfAnglesReport_ResV {
            get {
                return ((string)(ResourceManager.GetString("SetsOfAnglesReport_ResV", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sd hz error.
        /// </summary>
        public static string SetsOfAnglesReport_SdHz {
            get {
                return ((string)(ResourceManager.GetString("SetsOfAnglesReport_SdHz", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SD Hz dist..
        /// </summary>
        public static string SetsOfAnglesReport_SdHzDist {
            get {
                return ((string)(ResourceManager.GetString("SetsOfAnglesReport_SdHzDist", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SD slope dist..
        /// </summary>
        public static string SetsOfAnglesReport_SdSlopeDist {
            get {
                return ((string)(ResourceManager.GetString("SetsOfAnglesReport_SdSlopeDist", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sd v..
        /// </summary>
        public static string SetsOfAnglesReport_SdV {
            get {
                return ((string)(ResourceManager.GetString("SetsOfAnglesReport_SdV", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set.
        /// </summary>
        public static string SetsOfAnglesReport_Set {
            get {
                return ((string)(ResourceManager.GetString("SetsOfAnglesReport_Set", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sets.
        /// </summary>
        public static string SetsOfAnglesReport_Sets {
            get {
                return ((string)(ResourceManager.GetString("SetsOfAnglesReport_Sets", resourceCulture)));
            }
        }
    }
}
