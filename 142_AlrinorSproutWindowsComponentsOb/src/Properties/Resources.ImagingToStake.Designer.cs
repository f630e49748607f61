namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Properties {
    using System;
    
    
    public partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to From.
        /// </summary>
        public static string Inspector_Imaging_PointResults_FromStationId {
            get {
                return ((string)(ResourceManager.GetString("Inspector_Imaging_PointResults_FromStationId", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Observation count.
        /// </summary>
        public static string Inspector_Imaging_PointResults_ObservationCount {
            get {
                return ((string)(ResourceManager.GetString("Inspector_Imaging_PointResults_ObservationCount", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Position Pixel X.
        /// </summary>
        public static string Inspector_Imaging_PointResults_Position_PixelX {
            get {
                return ((string)(ResourceManager.GetString("Inspector_Imaging_PointResults_Position_PixelX", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Position Pixel Y.
        /// </summary>
        public static string Inspector_Imaging_PointResults_Position_PixelY {
            get {
                return ((string)(ResourceManager.GetString("Inspector_Imaging_PointResults_Position_PixelY", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To image.
        /// </summary>
        public static string Inspector_Imaging_PointResults_ToImage {
            get {
                return ((string)(ResourceManager.GetString("Inspector_Imaging_PointResults_ToImage", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Principal point X (px).
        /// </summary>
        public static string Inspector_Imaging_PrincipalPointX_Pixel {
            get {
                return ((string)(ResourceManager.GetString("Inspector_Imaging_PrincipalPointX_Pixel", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Principal point Y (px).
        /// </summary>
        public static string Inspector_Imaging_PrincipalPointY_Pixel {
            get {
                return ((string)(ResourceManager.GetString("Inspector_Imaging_PrincipalPointY_Pixel", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to px.
        /// </summary>
        public static string Inspector_Imaging_ReprojectionError_PixelAbbreviation {
            get {
                return ((string)(ResourceManager.GetString("Inspector_Imaging_ReprojectionError_PixelAbbreviation", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Resolution.
        /// </summary>
        public static string Inspector_Imaging_Resolution {
            get {
                return ((string)(ResourceManager.GetString("Inspector_Imaging_Resolution", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to S.
        /// </summary>
        public static string Inspector_Imaging_S {
            get {
                return ((string)(ResourceManager.GetString("Inspector_Imaging_S", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scale.
        /// </summary>
        public static string Inspector_Imaging_S1 {
            get {
                return ((string)(ResourceManager.GetString("Inspector_Imaging_S1", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scans and images count.
        /// </summary>
        public static string Inspector_Imaging_Scans_Images {
            get {
                return ((string)(ResourceManager.GetString("Inspector_Imaging_Scans_Images", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shear.
        /// </summary>
        public static string Inspector_Imaging_Shear {
            get {
                return ((string)(ResourceManager.GetString("Inspector_Imaging_Shear", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Skew.
        /// </summary>
        public static string Inspector_Imaging_Skew {
            get {
                return ((string)(ResourceManager.GetString("Inspector_Imaging_Skew", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to By stations.
        /// </summary>
        public static string Inspector_Imaging_Sort_ByStations {
            get {
                return ((string)(ResourceManager.GetString("Inspector_Imaging_Sort_ByStations", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Image groups sorted by.
        /// </summary>
        public static string Inspector_Imaging_SortedBy {
            get {
                return ((string)(ResourceManager.GetString("Inspector_Imaging_SortedBy", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sparse point cloud.
        /// </summary>
        public static string Inspector_Imaging_SparsePointCloud {
            get {
                return ((string)(ResourceManager.GetString("Inspector_Imaging_SparsePointCloud", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Station.
        /// </summary>
        public static string Inspector_Imaging_Station {
            get {
                return ((string)(ResourceManager.GetString("Inspector_Imaging_Station", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stations and images count.
        /// </summary>
        public static string Inspector_Imaging_Stations_Images {
            get {
                return ((string)(ResourceManager.GetString("Inspector_Imaging_Stations_Images", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to T1.
        /// </summary>
        public static string Inspector_Imaging_T1 {
            get {
                return ((string)(ResourceManager.GetString("Inspector_Imaging_T1", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Georeferenced images with name prefix.
        /// </summary>
        public static string Inspector_ImagingTab_GeoreferencedImages {
            get {
                return ((string)(ResourceManager.GetString("Inspector_ImagingTab_GeoreferencedImages", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Image groups.
        /// </summary>
        public static string Inspector_ImagingTab_ImageGroups {
            get {
                return ((string)(ResourceManager.GetString("Inspector_ImagingTab_ImageGroups", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Linked and unlinked images.
        /// </summary>
        public static string Inspector_ImagingTab_LinkedAndUnlinkedImages {
            get {
                return ((string)(ResourceManager.GetString("Inspector_ImagingTab_LinkedAndUnlinkedImages", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Panoramas.
        /// </summary>
        public static string Inspector_ImagingTab_Panoramas {
            get {
                return ((string)(ResourceManager.GetString("Inspector_ImagingTab_Panoramas", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Imaging.
        /// </summary>
        public static string Inspector_ImagingTab_Title {
            get {
                return ((string)(ResourceManager.GetString("Inspector_ImagingTab_Title", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TPS setups/stations and images.
        /// </summary>
        public static string Inspector_ImagingTab_TPSSetupsImages {
            get {
                return ((string)(ResourceManager.GetString("Inspector_ImagingTab_TPSSetupsImages", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Latitude.
        /// </summary>
        public static string Inspector_Latitude {
            get {
                return ((string)(ResourceManager.GetString("Inspector_Latitude", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Longitude.
        /// </summary>
        public static string Inspector_Longitude {
            get {
                return ((string)(ResourceManager.GetString("Inspector_Longitude", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Major Frequency.
        /// </summary>
        public static string Inspector_MajorFrequency {
            get {
                return ((string)(ResourceManager.GetString("Inspector_MajorFrequency", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minor Interval.
        /// </summary>
        public static string Inspector_MinorInterval {
            get {
                return ((string)(ResourceManager.GetString("Inspector_MinorInterval", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of lines.
        /// </summary>
        public static string Inspector_NumberOfLines {
            get {
                return ((string)(ResourceManager.GetString("Inspector_NumberOfLines", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Points.
        /// </summary>
        public static string Inspector_PointLineAreaTab_Title {
            get {
                return ((string)(ResourceManager.GetString("Inspector_PointLineAreaTab_Title", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Results.
        /// </summary>
        public static string Inspector_Results {
            get {
                return ((string)(ResourceManager.GetString("Inspector_Results", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scan groups.
        /// </summary>
        public static string Inspector_ScanningTab_ScanGroups {
            get {
                return ((string)(ResourceManager.GetString("Inspector_ScanningTab_ScanGroups", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of points.
        /// </summary>
        public static string Inspector_ScanningTab_ScanGroups_CountPoints {
            get {
                return ((string)(ResourceManager.GetString("Inspector_ScanningTab_ScanGroups_CountPoints", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DateTime.
        /// </summary>
        public static string Inspector_ScanningTab_ScanGroups_DateTime {
            get {
                return ((string)(ResourceManager.GetString("Inspector_ScanningTab_ScanGroups_DateTime", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description.
        /// </summary>
        public static string Inspector_ScanningTab_ScanGroups_Description {
            get {
                return ((string)(ResourceManager.GetString("Inspector_ScanningTab_ScanGroups_Description", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scan count.
        /// </summary>
        public static string Inspector_ScanningTab_ScanGroups_ScanCount {
            get {
                return ((string)(ResourceManager.GetString("Inspector_ScanningTab_ScanGroups_ScanCount", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of points.
        /// </summary>
        public static string Inspector_ScanningTab_Scans_CountPoints {
            get {
                return ((string)(ResourceManager.GetString("Inspector_ScanningTab_Scans_CountPoints", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description.
        /// </summary>
        public static string Inspector_ScanningTab_Scans_Description {
            get {
                return ((string)(ResourceManager.GetString("Inspector_ScanningTab_Scans_Description", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Distance range.
        /// </summary>
        public static string Inspector_ScanningTab_Scans_DistanceRange {
            get {
                return ((string)(ResourceManager.GetString("Inspector_ScanningTab_Scans_DistanceRange", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum.
        /// </summary>
        public static string Inspector_ScanningTab_Scans_DistanceRangeMax {
            get {
                return ((string)(ResourceManager.GetString("Inspector_ScanningTab_Scans_DistanceRangeMax", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimum.
        /// </summary>
        public static string Inspector_ScanningTab_Scans_DistanceRangeMin {
            get {
                return ((string)(ResourceManager.GetString("Inspector_ScanningTab_Scans_DistanceRangeMin", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to End time.
        /// </summary>
        public static string Inspector_ScanningTab_Scans_EndTime {
            get {
                return ((string)(ResourceManager.GetString("Inspector_ScanningTab_Scans_EndTime", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Horizontal.
        /// </summary>
        public static string Inspector_ScanningTab_Scans_HorizontalResolution {
            get {
                return ((string)(ResourceManager.GetString("Inspector_ScanningTab_Scans_HorizontalResolution", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Panorama ID.
        /// </summary>
        public static string Inspector_ScanningTab_Scans_PanoramaId {
            get {
                return ((string)(ResourceManager.GetString("Inspector_ScanningTab_Scans_PanoramaId", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Resolution.
        /// </summary>
        public static string Inspector_ScanningTab_Scans_Resolution {
            get {
                return ((string)(ResourceManager.GetString("Inspector_ScanningTab_Scans_Resolution", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scan method.
        /// </summary>
        public static string Inspector_ScanningTab_Scans_ScanMethod {
            get {
                return ((string)(ResourceManager.GetString("Inspector_ScanningTab_Scans_ScanMethod", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scan mode.
        /// </summary>
        public static string Inspector_ScanningTab_Scans_ScanMode {
            get {
                return ((string)(ResourceManager.GetString("Inspector_ScanningTab_Scans_ScanMode", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start time.
        /// </summary>
        public static string Inspector_ScanningTab_Scans_StartTime {
            get {
                return ((string)(ResourceManager.GetString("Inspector_ScanningTab_Scans_StartTime", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Station ID.
        /// </summary>
        public static string Inspector_ScanningTab_Scans_StationId {
            get {
                return ((string)(ResourceManager.GetString("Inspector_ScanningTab_Scans_StationId", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vertical.
        /// </summary>
        public static string Inspector_ScanningTab_Scans_VerticalResolution {
            get {
                return ((string)(ResourceManager.GetString("Inspector_ScanningTab_Scans_VerticalResolution", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scanning.
        /// </summary>
        public static string Inspector_ScanningTab_Title {
            get {
                return ((string)(ResourceManager.GetString("Inspector_ScanningTab_Title", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Surface ID.
        /// </summary>
        public static string Inspector_SurfaceId {
            get {
                return ((string)(ResourceManager.GetString("Inspector_SurfaceId", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Boundaries.
        /// </summary>
        public static string Inspector_SurfaceTab_Boundaries {
            get {
                return ((string)(ResourceManager.GetString("Inspector_SurfaceTab_Boundaries", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kind.
        /// </summary>
        public static string Inspector_SurfaceTab_Boundaries_Kind {
            get {
                return ((string)(ResourceManager.GetString("Inspector_SurfaceTab_Boundaries_Kind", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Breaklines.
        /// </summary>
        public static string Inspector_SurfaceTab_Breaklines {
            get {
                return ((string)(ResourceManager.GetString("Inspector_SurfaceTab_Breaklines", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Contours.
        /// </summary>
        public static string Inspector_SurfaceTab_Contours {
            get {
                return ((string)(ResourceManager.GetString("Inspector_SurfaceTab_Contours", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exclusion Areas.
        /// </summary>
        public static string Inspector_SurfaceTab_ExclusionAreas {
            get {
                return ((string)(ResourceManager.GetString("Inspector_SurfaceTab_ExclusionAreas", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Point data.
        /// </summary>
        public static string Inspector_SurfaceTab_PointData {
            get {
                return ((string)(ResourceManager.GetString("Inspector_SurfaceTab_PointData", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scan points.
        /// </summary>
        public static string Inspector_SurfaceTab_ScanPoints {
            get {
                return ((string)(ResourceManager.GetString("Inspector_SurfaceTab_ScanPoints", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of contours.
        /// </summary>
        public static string Inspector_SurfaceTab_SurfaceData_ContoursCount {
            get {
                return ((string)(ResourceManager.GetString("Inspector_SurfaceTab_SurfaceData_ContoursCount", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of faces.
        /// </summary>
        public static string Inspector_SurfaceTab_SurfaceData_FaceCount {
            get {
                return ((string)(ResourceManager.GetString("Inspector_SurfaceTab_SurfaceData_FaceCount", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of vertices.
        /// </summary>
        public static string Inspector_SurfaceTab_SurfaceData_VertexCount {
            get {
                return ((string)(ResourceManager.GetString("Inspector_SurfaceTab_SurfaceData_VertexCount", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Surfaces.
        /// </summary>
        public static string Inspector_SurfaceTab_Surfaces {
            get {
                return ((string)(ResourceManager.GetString("Inspector_SurfaceTab_Surfaces", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Surface.
        /// </summary>
        public static string Inspector_SurfaceTab_Title {
            get {
                return ((string)(ResourceManager.GetString("Inspector_SurfaceTab_Title", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Code table.
        /// </summary>
        public static string InspectorCodingTab_CodeTable {
            get {
                return ((string)(ResourceManager.GetString("InspectorCodingTab_CodeTable", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Field codes.
        /// </summary>
        public static string InspectorCodingTab_FieldCodes {
            get {
                return ((string)(ResourceManager.GetString("InspectorCodingTab_FieldCodes", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Free codes.
        /// </summary>
        public static string InspectorCodingTab_FreeCodes {
            get {
                return ((string)(ResourceManager.GetString("InspectorCodingTab_FreeCodes", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Point cloud ID.
        /// </summary>
        public static string InspectorHeader_PointCloudId {
            get {
                return ((string)(ResourceManager.GetString("InspectorHeader_PointCloudId", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Intervals.
        /// </summary>
        public static string Intervals {
            get {
                return ((string)(ResourceManager.GetString("Intervals", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Backsight.
        /// </summary>
        public static string Label_Backsight {
            get {
                return ((string)(ResourceManager.GetString("Label_Backsight", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Layer.
        /// </summary>
        public static string Layer {
            get {
                return ((string)(ResourceManager.GetString("Layer", resourceCulture)));
            }
        }
        
        public static string alrinor_ImageTextPresenter_Text {
            get {
                return ResourceManager.GetString("alrinor_ImageTextPresenter_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Length.
        /// </summary>
        public static string Length {
            get {
                return ((string)(ResourceManager.GetString("Length", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Level.
        /// </summary>
        public static string Level {
            get {
                return ((string)(ResourceManager.GetString("Level", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Level Applications.
        /// </summary>
        public static string LevelMeasureApplications_TabName {
            get {
                return ((string)(ResourceManager.GetString("LevelMeasureApplications_TabName", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Line Work.
        /// </summary>
        public static string Line_Work {
            get {
                return ((string)(ResourceManager.GetString("Line_Work", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lines.
        /// </summary>
        public static string Lines {
            get {
                return ((string)(ResourceManager.GetString("Lines", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lines and Areas.
        /// </summary>
        public static string LinesAndAreas {
            get {
                return ((string)(ResourceManager.GetString("LinesAndAreas", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lines and Areas 3 Line.
        /// </summary>
        public static string LinesAndAreas3Line {
            get {
                return ((string)(ResourceManager.GetString("LinesAndAreas3Line", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Link.
        /// </summary>
        public static string Link {
            get {
                return ((string)(ResourceManager.GetString("Link", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit code....
        /// </summary>
        public static string MainTabPointsRootViewModel_ContextMenu_Edit_code {
            get {
                return ((string)(ResourceManager.GetString("MainTabPointsRootViewModel_ContextMenu_Edit_code", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Method.
        /// </summary>
        public static string Method {
            get {
                return ((string)(ResourceManager.GetString("Method", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Modified End.
        /// </summary>
        public static string Modified_End_0 {
            get {
                return ((string)(ResourceManager.GetString("Modified_End_0", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Modified Start.
        /// </summary>
        public static string Modified_Start_0 {
            get {
                return ((string)(ResourceManager.GetString("Modified_Start_0", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Moving.
        /// </summary>
        public static string Moving {
            get {
                return ((string)(ResourceManager.GetString("Moving", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to From {0}-{1} at {2}, {3} intervals.
        /// </summary>
        public static string MultipleIntervals_FromTo {
            get {
                return ((string)(ResourceManager.GetString("MultipleIntervals_FromTo", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ,Moving.
        /// </summary>
        public static string MultipleIntervals_Moving {
            get {
                return ((string)(ResourceManager.GetString("MultipleIntervals_Moving", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 1 Static interval.
        /// </summary>
        public static string MultipleIntervals1Static {
            get {
                return ((string)(ResourceManager.GetString("MultipleIntervals1Static", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string Name {
            get {
                return ((string)(ResourceManager.GetString("Name", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No.
        /// </summary>
        public static string No {
            get {
                return ((string)(ResourceManager.GetString("No", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not stored.
        /// </summary>
        public static string Not_Stored {
            get {
                return ((string)(ResourceManager.GetString("Not_Stored", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pinned coordinate systems.
        /// </summary>
        public static string ObjectInspector_CoordinateSystems {
            get {
                return ((string)(ResourceManager.GetString("ObjectInspector_CoordinateSystems", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close Suggested Baselines.
        /// </summary>
        public static string ObjectInspector_GNSS_CloseSuggestedBaselines {
            get {
                return ((string)(ResourceManager.GetString("ObjectInspector_GNSS_CloseSuggestedBaselines", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open Suggested Baselines.
        /// </summary>
        public static string ObjectInspector_GNSS_OpenSuggestedBaselines {
            get {
                return ((string)(ResourceManager.GetString("ObjectInspector_GNSS_OpenSuggestedBaselines", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close image viewer.
        /// </summary>
        public static string ObjectInspector_Imaging_CloseImageViewer {
            get {
                return ((string)(ResourceManager.GetString("ObjectInspector_Imaging_CloseImageViewer", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open Image.
        /// </summary>
        public static string ObjectInspector_Imaging_OpenImageViewer {
            get {
                return ((string)(ResourceManager.GetString("ObjectInspector_Imaging_OpenImageViewer", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show details.
        /// </summary>
        public static string ObjectInspector_Imaging_ShowDetails {
            get {
                return ((string)(ResourceManager.GetString("ObjectInspector_Imaging_ShowDetails", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show thumbnails.
        /// </summary>
        public static string ObjectInspector_Imaging_ShowThumbnails {
            get {
                return ((string)(ResourceManager.GetString("ObjectInspector_Imaging_ShowThumbnails", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close Chart View.
        /// </summary>
        public static string ObjectInspector_Processing_Level_CloseChartView {
            get {
                return ((string)(ResourceManager.GetString("ObjectInspector_Processing_Level_CloseChartView", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open Chart View.
        /// </summary>
        public static string ObjectInspector_Processing_Level_ShowChartView {
            get {
                return ((string)(ResourceManager.GetString("ObjectInspector_Processing_Level_ShowChartView", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close Interval View.
        /// </summary>
        public static string ObjectInspectorViewModel_GNSS_CloseIntervalView {
            get {
                return ((string)(ResourceManager.GetString("ObjectInspectorViewModel_GNSS_CloseIntervalView", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close Results View.
        /// </summary>
        public static string ObjectInspectorViewModel_GNSS_CloseResultsView {
            get {
                return ((string)(ResourceManager.GetString("ObjectInspectorViewModel_GNSS_CloseResultsView", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open Interval View.
        /// </summary>
        public static string ObjectInspectorViewModel_GNSS_OpenIntervalView {
            get {
                return ((string)(ResourceManager.GetString("ObjectInspectorViewModel_GNSS_OpenIntervalView", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open Results View.
        /// </summary>
        public static string ObjectInspectorViewModel_GNSS_OpenResultsView {
            get {
                return ((string)(ResourceManager.GetString("ObjectInspectorViewModel_GNSS_OpenResultsView", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Observations.
        /// </summary>
        public static string Observations {
            get {
                return ((string)(ResourceManager.GetString("Observations", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A.
        /// </summary>
        public static string Parameter_A {
            get {
                return ((string)(ResourceManager.GetString("Parameter_A", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to P.
        /// </summary>
        public static string Parameter_P {
            get {
                return ((string)(ResourceManager.GetString("Parameter_P", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Point cloud groups and point clouds.
        /// </summary>
        public static string PointCloudGroups {
            get {
                return ((string)(ResourceManager.GetString("PointCloudGroups", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Point clouds with name prefix.
        /// </summary>
        public static string PointClouds {
            get {
                return ((string)(ResourceManager.GetString("PointClouds", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Points.
        /// </summary>
        public static string Points {
            get {
                return ((string)(ResourceManager.GetString("Points", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Process.
        /// </summary>
        public static string Process {
            get {
                return ((string)(ResourceManager.GetString("Process", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Processing.
        /// </summary>
        public static string Processing {
            get {
                return ((string)(ResourceManager.GetString("Processing", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Quick Code.
        /// </summary>
        public static string Quick_Code {
            get {
                return ((string)(ResourceManager.GetString("Quick_Code", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Radius.
        /// </summary>
        public static string Radius {
            get {
                return ((string)(ResourceManager.GetString("Radius", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Radius in.
        /// </summary>
        public static string RadiusIn {
            get {
                return ((string)(ResourceManager.GetString("RadiusIn", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Radius out.
        /// </summary>
        public static string RadiusOut {
            get {
                return ((string)(ResourceManager.GetString("RadiusOut", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Results.
        /// </summary>
        public static string Results {
            get {
                return ((string)(ResourceManager.GetString("Results", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Roads.
        /// </summary>
        public static string Roads {
            get {
                return ((string)(ResourceManager.GetString("Roads", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shading color.
        /// </summary>
        public static string Shading_color {
            get {
                return ((string)(ResourceManager.GetString("Shading_color", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stake.
        /// </summary>
        public static string Stake_0 {
            get {
                return ((string)(ResourceManager.GetString("Stake_0", resourceCulture)));
            }
        }
    }
}
