namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {
		
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_StaffOneId resource.
        /// </summary>
        public static string PropertyDefinitionName_StaffOneId {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_StaffOneId", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_StaffReading resource.
        /// </summary>
        public static string PropertyDefinitionName_StaffReading {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_StaffReading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_StaffTwoId resource.
        /// </summary>
        public static string PropertyDefinitionName_StaffTwoId {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_StaffTwoId", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_StakePoint_DeltaOffset resource.
        /// </summary>
        public static string PropertyDefinitionName_StakePoint_DeltaOffset {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_StakePoint_DeltaOffset", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_StandardDeviation resource.
        /// </summary>
        public static string PropertyDefinitionName_StandardDeviation {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_StandardDeviation", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_StandardDeviation_Easting resource.
        /// </summary>
        public static string PropertyDefinitionName_StandardDeviation_Easting {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_StandardDeviation_Easting", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_StandardDeviation_EllipsoidalHeight resource.
        /// </summary>
        public static string PropertyDefinitionName_StandardDeviation_EllipsoidalHeight {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_StandardDeviation_EllipsoidalHeight", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_StandardDeviation_Height resource.
        /// </summary>
        public static string PropertyDefinitionName_StandardDeviation_Height {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_StandardDeviation_Height", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_StandardDeviation_Latitude resource.
        /// </summary>
        public static string PropertyDefinitionName_StandardDeviation_Latitude {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_StandardDeviation_Latitude", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_StandardDeviation_Longitude resource.
        /// </summary>
        public static string PropertyDefinitionName_StandardDeviation_Longitude {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_StandardDeviation_Longitude", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_StandardDeviation_Northing resource.
        /// </summary>
        public static string PropertyDefinitionName_StandardDeviation_Northing {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_StandardDeviation_Northing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_StandardDeviation_X resource.
        /// </summary>
        public static string PropertyDefinitionName_StandardDeviation_X {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_StandardDeviation_X", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_StandardDeviation_Y resource.
        /// </summary>
        public static string PropertyDefinitionName_StandardDeviation_Y {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_StandardDeviation_Y", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_StandardDeviation_Z resource.
        /// </summary>
        public static string PropertyDefinitionName_StandardDeviation_Z {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_StandardDeviation_Z", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_StandardDeviationNotAbbrev resource.
        /// </summary>
        public static string PropertyDefinitionName_StandardDeviationNotAbbrev {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_StandardDeviationNotAbbrev", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_StartAzimuth resource.
        /// </summary>
        public static string PropertyDefinitionName_StartAzimuth {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_StartAzimuth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_StartChainage_InfrastructureStationLabelKind_Chainage resource.
        /// </summary>
        public static string PropertyDefinitionName_StartChainage_InfrastructureStationLabelKind_Chainage {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_StartChainage_InfrastructureStationLabelKind_Chainage", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_StartChainage_InfrastructureStationLabelKind_Station resource.
        /// </summary>
        public static string PropertyDefinitionName_StartChainage_InfrastructureStationLabelKind_Station {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_StartChainage_InfrastructureStationLabelKind_Station", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_StartDate resource.
        /// </summary>
        public static string PropertyDefinitionName_StartDate {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_StartDate", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_StartHeight resource.
        /// </summary>
        public static string PropertyDefinitionName_StartHeight {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_StartHeight", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_StartingAzimuth resource.
        /// </summary>
        public static string PropertyDefinitionName_StartingAzimuth {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_StartingAzimuth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_StartingCtrlPoint resource.
        /// </summary>
        public static string PropertyDefinitionName_StartingCtrlPoint {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_StartingCtrlPoint", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_StartingStation resource.
        /// </summary>
        public static string PropertyDefinitionName_StartingStation {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_StartingStation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_StartPoint resource.
        /// </summary>
        public static string PropertyDefinitionName_StartPoint {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_StartPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_StartTime resource.
        /// </summary>
        public static string PropertyDefinitionName_StartTime {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_StartTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_State resource.
        /// </summary>
        public static string PropertyDefinitionName_State {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_State", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_Station resource.
        /// </summary>
        public static string PropertyDefinitionName_Station {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_Station", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_StationHeight resource.
        /// </summary>
        public static string PropertyDefinitionName_StationHeight {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_StationHeight", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_StationId resource.
        /// </summary>
        public static string PropertyDefinitionName_StationId {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_StationId", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_Stations resource.
        /// </summary>
        public static string PropertyDefinitionName_Stations {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Stations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_StationScale resource.
        /// </summary>
        public static string PropertyDefinitionName_StationScale {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_StationScale", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_StoredStatus resource.
        /// </summary>
        public static string PropertyDefinitionName_StoredStatus {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_StoredStatus", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_Stringlines resource.
        /// </summary>
        public static string PropertyDefinitionName_Stringlines {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Stringlines", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_StrokeColor resource.
        /// </summary>
        public static string PropertyDefinitionName_StrokeColor {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_StrokeColor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_StrokeLineStyle resource.
        /// </summary>
        public static string PropertyDefinitionName_StrokeLineStyle {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_StrokeLineStyle", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_StrokeThickness resource.
        /// </summary>
        public static string PropertyDefinitionName_StrokeThickness {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_StrokeThickness", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_SurfaceId resource.
        /// </summary>
        public static string PropertyDefinitionName_SurfaceId {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_SurfaceId", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_SurfaceScanPoints resource.
        /// </summary>
        public static string PropertyDefinitionName_SurfaceScanPoints {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_SurfaceScanPoints", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_System resource.
        /// </summary>
        public static string PropertyDefinitionName_System {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_System", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_TargetHeight resource.
        /// </summary>
        public static string PropertyDefinitionName_TargetHeight {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_TargetHeight", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_TargetPoint resource.
        /// </summary>
        public static string PropertyDefinitionName_TargetPoint {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_TargetPoint", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_TargetPoints resource.
        /// </summary>
        public static string PropertyDefinitionName_TargetPoints {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_TargetPoints", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_TargetSurface resource.
        /// </summary>
        public static string PropertyDefinitionName_TargetSurface {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_TargetSurface", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_Task resource.
        /// </summary>
        public static string PropertyDefinitionName_Task {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Task", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_Template resource.
        /// </summary>
        public static string PropertyDefinitionName_Template {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_Template", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_ThirdPoint resource.
        /// </summary>
        public static string PropertyDefinitionName_ThirdPoint {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_ThirdPoint", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_Tilt resource.
        /// </summary>
        public static string PropertyDefinitionName_Tilt {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_Tilt", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_TiltDirection resource.
        /// </summary>
        public static string PropertyDefinitionName_TiltDirection {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_TiltDirection", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_TimeOffset resource.
        /// </summary>
        public static string PropertyDefinitionName_TimeOffset {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_TimeOffset", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_To resource.
        /// </summary>
        public static string PropertyDefinitionName_To {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_To", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_ToImage resource.
        /// </summary>
        public static string PropertyDefinitionName_ToImage {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_ToImage", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_ToSurface resource.
        /// </summary>
        public static string PropertyDefinitionName_ToSurface {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_ToSurface", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_TotalDistanceBalance resource.
        /// </summary>
        public static string PropertyDefinitionName_TotalDistanceBalance {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_TotalDistanceBalance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_TotalImageSize resource.
        /// </summary>
        public static string PropertyDefinitionName_TotalImageSize {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_TotalImageSize", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_TotalObsInUse resource.
        /// </summary>
        public static string PropertyDefinitionName_TotalObsInUse {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_TotalObsInUse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_TotalPoints resource.
        /// </summary>
        public static string PropertyDefinitionName_TotalPoints {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_TotalPoints", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_TotalStationDifference resource.
        /// </summary>
        public static string PropertyDefinitionName_TotalStationDifference {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_TotalStationDifference", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_Transformation resource.
        /// </summary>
        public static string PropertyDefinitionName_Transformation {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_Transformation", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_TransformationCommonPoints resource.
        /// </summary>
        public static string PropertyDefinitionName_TransformationCommonPoints {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_TransformationCommonPoints", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_TransformationParameters_A resource.
        /// </summary>
        public static string PropertyDefinitionName_TransformationParameters_A {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_TransformationParameters_A", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_TransformationParameters_B resource.
        /// </summary>
        public static string PropertyDefinitionName_TransformationParameters_B {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_TransformationParameters_B", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_TransformationParameters_Barycentre_X resource.
        /// </summary>
        public static string PropertyDefinitionName_TransformationParameters_Barycentre_X {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_TransformationParameters_Barycentre_X", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_TransformationParameters_Barycentre_Y resource.
        /// </summary>
        public static string PropertyDefinitionName_TransformationParameters_Barycentre_Y {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_TransformationParameters_Barycentre_Y", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_TransformationParameters_C resource.
        /// </summary>
        public static string PropertyDefinitionName_TransformationParameters_C {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_TransformationParameters_C", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_TransformationParameters_HeightKind resource.
        /// </summary>
        public static string PropertyDefinitionName_TransformationParameters_HeightKind {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_TransformationParameters_HeightKind", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_TransformationParameters_LatitudeOfOrigin resource.
        /// </summary>
        public static string PropertyDefinitionName_TransformationParameters_LatitudeOfOrigin {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_TransformationParameters_LatitudeOfOrigin", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_TransformationParameters_LongitudeOfOrigin resource.
        /// </summary>
        public static string PropertyDefinitionName_TransformationParameters_LongitudeOfOrigin {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_TransformationParameters_LongitudeOfOrigin", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_TransformationParameters_ModelKind resource.
        /// </summary>
        public static string PropertyDefinitionName_TransformationParameters_ModelKind {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_TransformationParameters_ModelKind", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_TransformationParameters_Rotation resource.
        /// </summary>
        public static string PropertyDefinitionName_TransformationParameters_Rotation {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_TransformationParameters_Rotation", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_TransformationParameters_Rotation_Origin_X resource.
        /// </summary>
        public static string PropertyDefinitionName_TransformationParameters_Rotation_Origin_X {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_TransformationParameters_Rotation_Origin_X", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_TransformationParameters_Rotation_Origin_Y resource.
        /// </summary>
        public static string PropertyDefinitionName_TransformationParameters_Rotation_Origin_Y {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_TransformationParameters_Rotation_Origin_Y", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_TransformationParameters_Rotation_Origin_Z resource.
        /// </summary>
        public static string PropertyDefinitionName_TransformationParameters_Rotation_Origin_Z {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_TransformationParameters_Rotation_Origin_Z", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_TransformationParameters_Rotation_X resource.
        /// </summary>
        public static string PropertyDefinitionName_TransformationParameters_Rotation_X {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_TransformationParameters_Rotation_X", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_TransformationParameters_Rotation_Y resource.
        /// </summary>
        public static string PropertyDefinitionName_TransformationParameters_Rotation_Y {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_TransformationParameters_Rotation_Y", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_TransformationParameters_Rotation_Z resource.
        /// </summary>
        public static string PropertyDefinitionName_TransformationParameters_Rotation_Z {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_TransformationParameters_Rotation_Z", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_TransformationParameters_Scale resource.
        /// </summary>
        public static string PropertyDefinitionName_TransformationParameters_Scale {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_TransformationParameters_Scale", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_TransformationParameters_ShiftX resource.
        /// </summary>
        public static string PropertyDefinitionName_TransformationParameters_ShiftX {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_TransformationParameters_ShiftX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_TransformationParameters_ShiftY resource.
        /// </summary>
        public static string PropertyDefinitionName_TransformationParameters_ShiftY {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_TransformationParameters_ShiftY", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_TransformationParameters_ShiftZ resource.
        /// </summary>
        public static string PropertyDefinitionName_TransformationParameters_ShiftZ {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_TransformationParameters_ShiftZ", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_TransformationType resource.
        /// </summary>
        public static string PropertyDefinitionName_TransformationType {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_TransformationType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_TraverseId resource.
        /// </summary>
        public static string PropertyDefinitionName_TraverseId {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_TraverseId", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_TraverseLength resource.
        /// </summary>
        public static string PropertyDefinitionName_TraverseLength {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_TraverseLength", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_TraverseMethod resource.
        /// </summary>
        public static string PropertyDefinitionName_TraverseMethod {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_TraverseMethod", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_TraverseSetups resource.
        /// </summary>
        public static string PropertyDefinitionName_TraverseSetups {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_TraverseSetups", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_TriangleCount resource.
        /// </summary>
        public static string PropertyDefinitionName_TriangleCount {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_TriangleCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_TriangleSize resource.
        /// </summary>
        public static string PropertyDefinitionName_TriangleSize {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_TriangleSize", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_Type resource.
        /// </summary>
        public static string PropertyDefinitionName_Type {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_Type", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_Up resource.
        /// </summary>
        public static string PropertyDefinitionName_Up {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_Up", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_UpperTolerance resource.
        /// </summary>
        public static string PropertyDefinitionName_UpperTolerance {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_UpperTolerance", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_Use resource.
        /// </summary>
        public static string PropertyDefinitionName_Use {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_Use", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_UseLevelStaffCorrection resource.
        /// </summary>
        public static string PropertyDefinitionName_UseLevelStaffCorrection {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_UseLevelStaffCorrection", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_UseStaffCorrection resource.
        /// </summary>
        public static string PropertyDefinitionName_UseStaffCorrection {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_UseStaffCorrection", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_V resource.
        /// </summary>
        public static string PropertyDefinitionName_V {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_V", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_Validity resource.
        /// </summary>
        public static string PropertyDefinitionName_Validity {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_Validity", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_Version resource.
        /// </summary>
        public static string PropertyDefinitionName_Version {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_Version", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_Vertical_Offset_Abbreviated resource.
        /// </summary>
        public static string PropertyDefinitionName_Vertical_Offset_Abbreviated {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Vertical_Offset_Abbreviated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_VerticalAlignmentId resource.
        /// </summary>
        public static string PropertyDefinitionName_VerticalAlignmentId {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_VerticalAlignmentId", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_VerticalPointType resource.
        /// </summary>
        public static string PropertyDefinitionName_VerticalPointType {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_VerticalPointType", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_VerticalResolution resource.
        /// </summary>
        public static string PropertyDefinitionName_VerticalResolution {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_VerticalResolution", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_VirtualRinex_MasterSite resource.
        /// </summary>
        public static string PropertyDefinitionName_VirtualRinex_MasterSite {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_VirtualRinex_MasterSite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_VirtualRinex_Provider resource.
        /// </summary>
        public static string PropertyDefinitionName_VirtualRinex_Provider {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_VirtualRinex_Provider", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_VirtualRinex_Sites resource.
        /// </summary>
        public static string PropertyDefinitionName_VirtualRinex_Sites {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_VirtualRinex_Sites", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_VolumeAbove resource.
        /// </summary>
        public static string PropertyDefinitionName_VolumeAbove {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_VolumeAbove", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_VolumeBelow resource.
        /// </summary>
        public static string PropertyDefinitionName_VolumeBelow {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_VolumeBelow", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_WithinTolerance resource.
        /// </summary>
        public static string PropertyDefinitionName_WithinTolerance {
            get {
                return ((string)(ResourceManager.GetObject("PropertyDefinitionName_WithinTolerance", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyDefinitionName_WithinToleranceCount resource.
        /// </summary>
        public static string PropertyDefinitionName_WithinToleranceCount {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_WithinToleranceCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyGrid_Area resource.
        /// </summary>
        public static string PropertyGrid_Area {
            get {
                return ((string)(ResourceManager.GetObject("PropertyGrid_Area", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyGrid_ConvertToLibraryObject resource.
        /// </summary>
        public static string PropertyGrid_ConvertToLibraryObject {
            get {
                return ((string)(ResourceManager.GetObject("PropertyGrid_ConvertToLibraryObject", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyGrid_Create_New_Alignment resource.
        /// </summary>
        public static string PropertyGrid_Create_New_Alignment {
            get {
                return ResourceManager.GetString("PropertyGrid_Create_New_Alignment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyGrid_Create_New_Area resource.
        /// </summary>
        public static string PropertyGrid_Create_New_Area {
            get {
                return ResourceManager.GetString("PropertyGrid_Create_New_Area", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyGrid_Create_New_ComparisonMap resource.
        /// </summary>
        public static string PropertyGrid_Create_New_ComparisonMap {
            get {
                return ((string)(ResourceManager.GetObject("PropertyGrid_Create_New_ComparisonMap", resourceCulture)));
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyGrid_Create_New_CrossSectionTemplate resource.
        /// </summary>
        public static string PropertyGrid_Create_New_CrossSectionTemplate {
            get {
                return ResourceManager.GetString("PropertyGrid_Create_New_CrossSectionTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the value of the PropertyGrid_Create_New_CutFillMap resource.
        /// </summary>
        public static string PropertyGrid_Create_New_CutFillMap {
            get {
                return ((string)(ResourceManager.GetObject("PropertyGrid_Create_New_CutFillMap", resourceCulture)));
            }
        }
    }
}
