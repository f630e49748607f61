namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public partial class Resources {
        
        public static string Inspector_Header_Longitude {
            get {
                return ResourceManager.GetString((string)DecodeString(71760), resourceCulture);
            }
        }
        
        public static string Inspector_Header_LowerTolerance {
            get {
                return ((string)(GetResourceString(GetResourceManager(), StringDecoder.Table.Decode(71816), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_MaxCutFillValue {
            get {
                return ((string)(GetResourceString(GetResourceManager(), DecodeString(71882), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_MaxCutTolerance {
            get {
                return ((string)(GetResourceString(ResourceManager, DecodeString(71950), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_MaxDistance_ReferenceVsMeasured {
            get {
                return ((string)(GetResourceString(GetResourceManager(), DecodeString(72018), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_MaxFillTolerance {
            get {
                return ResourceManager.GetString((string)DecodeString(72118), resourceCulture);
            }
        }
        
        public static string Inspector_Header_MaxTilt {
            get {
                return ((string)(GetResourceString(GetResourceManager(), DecodeString(72188), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_MeanErrorHz {
            get {
                return ((string)(GetResourceString(GetResourceManager(), DecodeString(72240), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_MeanErrorSlopeDistance {
            get {
                return ResourceManager.GetString((string)DecodeString(72300), resourceCulture);
            }
        }
        
        public static string Inspector_Header_MeanErrorV {
            get {
                return ResourceManager.GetString(StringDecoder.Table.Decode(72382), resourceCulture);
            }
        }

        public static string Inspector_Header_MeasuredId {
            get {
                return ResourceManager.GetString((string)DecodeString(72440), resourceCulture);
            }
        }
        
        public static string Inspector_Header_MeasuredSurface {
            get {
                return ResourceManager.GetString((string)DecodeString(72498), resourceCulture);
            }
        }
        
        public static string Inspector_Header_MeasuredType {
            get {
                return ((string)(GetResourceString(GetResourceManager(), DecodeString(72566), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_Method {
            get {
                return ((string)(GetResourceString(GetResourceManager(), DecodeString(72628), resourceCulture)));
            }
        }

        public static string Inspector_Header_MinCutFillValue {
            get {
                return ResourceManager.GetString((string)DecodeString(72678), resourceCulture);
            }
        }
        
        public static string Inspector_Header_MinSegmentDistance {
            get {
                return ResourceManager.GetString(StringDecoder.Table.Decode(72746), resourceCulture);
            }
        }
        
        public static string Inspector_Header_NorthError {
            get {
                return ResourceManager.GetString(StringDecoder.Table.Decode(72820), resourceCulture);
            }
        }
        
        public static string Inspector_Header_NumberOfMeasuredObjects {
            get {
                return ((string)(GetResourceString(GetResourceManager(), DecodeString(72878), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_NumberOfReferenceObjects {
            get {
                return ResourceManager.GetString(StringDecoder.Table.Decode(72962), resourceCulture);
            }
        }
        
        public static string Inspector_Header_NumberOfSamples {
            get {
                return ((string)(GetResourceString(GetResourceManager(), DecodeString(73048), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_Object {
            get {
                return ((string)(GetResourceString(GetResourceManager(), DecodeString(73116), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_Offset {
            get {
                return ((string)(GetResourceString(GetResourceManager(), DecodeString(73166), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_Offset_Length {
            get {
                return ((string)(GetResourceString(GetResourceManager(), DecodeString(73216), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_Offset_Right {
            get {
                return ((string)(GetResourceString(GetResourceManager(), DecodeString(73280), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_Offset_Up {
            get {
                return ResourceManager.GetString((string)DecodeString(73342), resourceCulture);
            }
        }
        
        public static string Inspector_Header_Omega {
            get {
                return ((string)(GetResourceString(GetResourceManager(), DecodeString(73398), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_Operator {
            get {
                return ResourceManager.GetString((string)DecodeString(73446), resourceCulture);
            }
        }
        
        public static string Inspector_Header_OrthoHeight {
            get {
                return ResourceManager.GetString((string)DecodeString(73500), resourceCulture);
            }
        }

        public static string Inspector_Header_OutOfTolerance_PercentageAbbreviation {
            get {
                return ((string)(GetResourceString(GetResourceManager(), StringDecoder.Table.Decode(73560), resourceCulture)));
            }
        }

        public static string Inspector_Header_Perimeter {
            get {
                return ((string)(GetResourceString(GetResourceManager(), DecodeString(73672), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_Perimeter2D {
            get {
                return ((string)(GetResourceString(GetResourceManager(), DecodeString(73728), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_Perimeter3D {
            get {
                return ((string)(GetResourceString(GetResourceManager(), DecodeString(73788), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_Phi {
            get {
                return ResourceManager.GetString(StringDecoder.Table.Decode(73848), resourceCulture);
            }
        }

        public static string Inspector_Header_PlaneType {
            get {
                return ResourceManager.GetString(StringDecoder.Table.Decode(73892), resourceCulture);
            }
        }
        
        public static string Inspector_Header_PointAnnotations {
            get {
                return ResourceManager.GetString((string)DecodeString(73948), resourceCulture);
            }
        }
        
        public static string Inspector_Header_PointClass {
            get {
                return ((string)(GetResourceString(ResourceManager, DecodeString(74018), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_PointCount {
            get {
                return ResourceManager.GetString(StringDecoder.Table.Decode(74076), resourceCulture);
            }
        }
        
        public static string Inspector_Header_PointID {
            get {
                return ResourceManager.GetString((string)DecodeString(74134), resourceCulture);
            }
        }
        
        public static string Inspector_Header_PointLineworks {
            get {
                return ResourceManager.GetString((string)DecodeString(74186), resourceCulture);
            }
        }
        
        public static string Inspector_Header_Points {
            get {
                return ((string)(GetResourceString(GetResourceManager(), DecodeString(74252), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_Position_Source {
            get {
                return ResourceManager.GetString(StringDecoder.Table.Decode(74302), resourceCulture);
            }
        }
        
        public static string Inspector_Header_PositionFixed {
            get {
                return ResourceManager.GetString((string)DecodeString(74370), resourceCulture);
            }
        }
        
        public static string Inspector_Header_PPPTechnicalPoints {
            get {
                return ResourceManager.GetString((string)DecodeString(74434), resourceCulture);
            }
        }
        
        public static string Inspector_Header_PreviousPosition_DeltaEasting {
            get {
                return ((string)(GetResourceString(ResourceManager, StringDecoder.Table.Decode(74508), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_PreviousPosition_DeltaHeight {
            get {
                return ((string)(GetResourceString(GetResourceManager(), StringDecoder.Table.Decode(74604), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_PreviousPosition_DeltaNorthing {
            get {
                return ((string)(GetResourceString(GetResourceManager(), DecodeString(74698), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_ProjectCoordinatePrefix {
            get {
                return ((string)(GetResourceString(ResourceManager, DecodeString(74796), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_ProjectionScaleFactor {
            get {
                return ((string)(GetResourceString(GetResourceManager(), DecodeString(74880), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_Quality_1D {
            get {
                return ResourceManager.GetString((string)DecodeString(74960), resourceCulture);
            }
        }
        
        public static string Inspector_Header_Quality_1D_LocalCartesian {
            get {
                return ((string)(GetResourceString(GetResourceManager(), DecodeString(75018), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_Quality_1D_LocalGeodetic {
            get {
                return ResourceManager.GetString((string)DecodeString(75106), resourceCulture);
            }
        }
        
        public static string Inspector_Header_Quality_1D_WGS84Cartesian {
            get {
                return ((string)(GetResourceString(ResourceManager, DecodeString(75192), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_Quality_1D_WGS84Geodetic {
            get {
                return ((string)(GetResourceString(GetResourceManager(), DecodeString(75280), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_Quality_2D {
            get {
                return ((string)(GetResourceString(GetResourceManager(), DecodeString(75366), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_Quality_2D_LocalCartesian {
            get {
                return ((string)(GetResourceString(GetResourceManager(), DecodeString(75424), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_Quality_2D_LocalGeodetic {
            get {
                return ((string)(GetResourceString(GetResourceManager(), DecodeString(75512), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_Quality_2D_WGS84Cartesian {
            get {
                return ((string)(GetResourceString(ResourceManager, DecodeString(75598), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_Quality_2D_WGS84Geodetic {
            get {
                return ((string)(GetResourceString(GetResourceManager(), StringDecoder.Table.Decode(75686), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_Quality_3D {
            get {
                return ((string)(GetResourceString(GetResourceManager(), DecodeString(75772), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_Quality_3D_LocalCartesian {
            get {
                return ResourceManager.GetString((string)DecodeString(75830), resourceCulture);
            }
        }
        
        public static string Inspector_Header_Quality_3D_LocalGeodetic {
            get {
                return ((string)(GetResourceString(GetResourceManager(), DecodeString(75918), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_Quality_3D_WGS84Cartesian {
            get {
                return ((string)(GetResourceString(GetResourceManager(), StringDecoder.Table.Decode(76004), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_Quality_3D_WGS84Geodetic {
            get {
                return ((string)(GetResourceString(GetResourceManager(), DecodeString(76092), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_Quality_M0 {
            get {
                return ResourceManager.GetString((string)DecodeString(76178), resourceCulture);
            }
        }
        
        public static string Inspector_Header_Quality_Q11 {
            get {
                return ((string)(GetResourceString(ResourceManager, DecodeString(76236), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_Quality_Q12 {
            get {
                return ((string)(GetResourceString(GetResourceManager(), StringDecoder.Table.Decode(76296), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_Quality_Q13 {
            get {
                return ((string)(GetResourceString(ResourceManager, StringDecoder.Table.Decode(76356), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_Quality_Q22 {
            get {
                return ResourceManager.GetString((string)DecodeString(76416), resourceCulture);
            }
        }
        
        public static string Inspector_Header_Quality_Q23 {
            get {
                return ((string)(GetResourceString(GetResourceManager(), DecodeString(76476), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_Quality_Q33 {
            get {
                return ((string)(GetResourceString(GetResourceManager(), StringDecoder.Table.Decode(76536), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_QzssObservations {
            get {
                return ResourceManager.GetString((string)DecodeString(76596), resourceCulture);
            }
        }
        
        public static string Inspector_Header_QzssSvInfo {
            get {
                return ((string)(GetResourceString(GetResourceManager(), DecodeString(76666), resourceCulture)));
            }
        }

        public static string Inspector_Header_ReceiverName {
            get {
                return ((string)(GetResourceString(GetResourceManager(), DecodeString(76724), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_ReceiverSN {
            get {
                return ((string)(GetResourceString(ResourceManager, DecodeString(76786), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_ReducedOrientation {
            get {
                return ((string)(GetResourceString(ResourceManager, DecodeString(76844), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_Reference_PointID {
            get {
                return ((string)(GetResourceString(ResourceManager, DecodeString(76918), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_ReferenceId {
            get {
                return ((string)(GetResourceString(GetResourceManager(), DecodeString(76990), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_ReferenceObject {
            get {
                return ((string)(GetResourceString(GetResourceManager(), DecodeString(77050), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_ReferenceSurface {
            get {
                return ((string)(GetResourceString(ResourceManager, StringDecoder.Table.Decode(77118), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_ReferenceType {
            get {
                return ((string)(GetResourceString(GetResourceManager(), DecodeString(77188), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_Rel_Slope_Dist {
            get {
                return ((string)(GetResourceString(ResourceManager, DecodeString(77252), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_Relative_Standard_Deviation {
            get {
                return ((string)(GetResourceString(GetResourceManager(), StringDecoder.Table.Decode(77318), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_Remark {
            get {
                return ((string)(GetResourceString(GetResourceManager(), DecodeString(77410), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_ResHz {
            get {
                return ((string)(GetResourceString(GetResourceManager(), DecodeString(77460), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_ResSlopeDistance {
            get {
                return ((string)(GetResourceString(GetResourceManager(), DecodeString(77508), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_ResV {
            get {
                return ResourceManager.GetString((string)DecodeString(77578), resourceCulture);
            }
        }
        
        public static string Inspector_Header_RootMeanSquareError {
            get {
                return ((string)(GetResourceString(ResourceManager, StringDecoder.Table.Decode(77624), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_RootMeanSquareError_Delta {
            get {
                return ((string)(GetResourceString(GetResourceManager(), DecodeString(77700), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_RootMeanSquareError_DeltaHeight {
            get {
                return ((string)(GetResourceString(GetResourceManager(), DecodeString(77788), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_RootMeanSquareError_Height {
            get {
                return ((string)(GetResourceString(ResourceManager, StringDecoder.Table.Decode(77888), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_SatelliteSystems {
            get {
                return ((string)(GetResourceString(GetResourceManager(), DecodeString(77978), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_Scale {
            get {
                return ((string)(GetResourceString(GetResourceManager(), StringDecoder.Table.Decode(78048), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_Scanning {
            get {
                return ResourceManager.GetString((string)DecodeString(78096), resourceCulture);
            }
        }
        
        public static string Inspector_Header_SD {
            get {
                return ResourceManager.GetString((string)DecodeString(78150), resourceCulture);
            }
        }
        
        public static string Inspector_Header_SdHorizontalDistance {
            get {
                return ((string)(GetResourceString(GetResourceManager(), DecodeString(78192), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_SdHz {
            get {
                return ResourceManager.GetString((string)DecodeString(78270), resourceCulture);
            }
        }
        
        public static string Inspector_Header_SdSlopeDistance {
            get {
                return ((string)(GetResourceString(ResourceManager, DecodeString(78316), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_SdV {
            get {
                return ((string)(GetResourceString(GetResourceManager(), DecodeString(78384), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_SensorHeading {
            get {
                return ((string)(GetResourceString(GetResourceManager(), StringDecoder.Table.Decode(78428), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_SetCount {
            get {
                return ResourceManager.GetString(StringDecoder.Table.Decode(78492), resourceCulture);
            }
        }
        
        public static string Inspector_Header_SetNumber {
            get {
                return ((string)(GetResourceString(ResourceManager, DecodeString(78546), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_Setup_Centring_Error {
            get {
                return ((string)(GetResourceString(GetResourceManager(), StringDecoder.Table.Decode(78602), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_Setup_Height_Error {
            get {
                return ((string)(GetResourceString(GetResourceManager(), DecodeString(78680), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_SetupCount {
            get {
                return ((string)(GetResourceString(GetResourceManager(), StringDecoder.Table.Decode(78754), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_SetupMethod {
            get {
                return ((string)(GetResourceString(GetResourceManager(), DecodeString(78812), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_SlopeDistance {
            get {
                return ResourceManager.GetString(StringDecoder.Table.Decode(78872), resourceCulture);
            }
        }
        
        public static string Inspector_Header_SlopeDistanceHinge {
            get {
                return ResourceManager.GetString((string)DecodeString(78936), resourceCulture);
            }
        }
        
        public static string Inspector_Header_Source {
            get {
                return ((string)(GetResourceString(ResourceManager, DecodeString(79010), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_StakedPoints {
            get {
                return ((string)(GetResourceString(GetResourceManager(), DecodeString(79060), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_StandardDeviation {
            get {
                return ((string)(GetResourceString(GetResourceManager(), StringDecoder.Table.Decode(79122), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_StandardDeviation_CartesianX {
            get {
                return ((string)(GetResourceString(GetResourceManager(), StringDecoder.Table.Decode(79194), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_StandardDeviation_CartesianY {
            get {
                return ResourceManager.GetString(StringDecoder.Table.Decode(79288), resourceCulture);
            }
        }
        
        public static string Inspector_Header_StandardDeviation_CartesianZ {
            get {
                return ((string)(GetResourceString(GetResourceManager(), DecodeString(79382), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_StandardDeviation_Delta {
            get {
                return ((string)(GetResourceString(ResourceManager, DecodeString(79476), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_StandardDeviation_DeltaHeight {
            get {
                return ((string)(GetResourceString(GetResourceManager(), DecodeString(79560), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_StandardDeviation_Easting {
            get {
                return ((string)(GetResourceString(GetResourceManager(), StringDecoder.Table.Decode(79656), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_StandardDeviation_EllipsoidalHeight {
            get {
                return ((string)(GetResourceString(GetResourceManager(), DecodeString(79744), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_StandardDeviation_Height {
            get {
                return ResourceManager.GetString((string)DecodeString(79852), resourceCulture);
            }
        }
        
        public static string Inspector_Header_StandardDeviation_Kappa {
            get {
                return ((string)(GetResourceString(GetResourceManager(), DecodeString(79938), resourceCulture)));
            }
        }
        
        public static string Inspector_Header_StandardDeviation_Latitude {
            get {
                return ResourceManager.GetString((string)DecodeString(80022), resourceCulture);
            }
        }
    }
}
