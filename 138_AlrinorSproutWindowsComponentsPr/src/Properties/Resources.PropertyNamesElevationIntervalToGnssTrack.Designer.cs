#pragma warning disable 1591

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Properties {
    
    
    public partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to Elevation &gt;=.
        /// </summary>
        public static string PropertyDefinitionName_ElevationInterval {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_ElevationInterval", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Ellipsoid.
        /// </summary>
        public static string PropertyDefinitionName_Ellipsoid {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Ellipsoid", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Ellipsoidal Height.
        /// </summary>
        public static string PropertyDefinitionName_EllipsoidalHeight {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_EllipsoidalHeight", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to End Azimuth.
        /// </summary>
        public static string PropertyDefinitionName_EndAzimuth {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_EndAzimuth", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to End Date.
        /// </summary>
        public static string PropertyDefinitionName_EndDate {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_EndDate", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to End Height.
        /// </summary>
        public static string PropertyDefinitionName_EndHeight {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_EndHeight", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to End Azimuth.
        /// </summary>
        public static string PropertyDefinitionName_EndingAzimuth {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_EndingAzimuth", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to End Point.
        /// </summary>
        public static string PropertyDefinitionName_EndingCtrlPoint {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_EndingCtrlPoint", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to End Station.
        /// </summary>
        public static string PropertyDefinitionName_EndingStation {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_EndingStation", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to To Point.
        /// </summary>
        public static string PropertyDefinitionName_EndPoint {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_EndPoint", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to End Time.
        /// </summary>
        public static string PropertyDefinitionName_EndTime {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_EndTime", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Error 3D.
        /// </summary>
        public static string PropertyDefinitionName_Error3D {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Error3D", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Error Easting.
        /// </summary>
        public static string PropertyDefinitionName_ErrorEasting {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_ErrorEasting", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Error Height.
        /// </summary>
        public static string PropertyDefinitionName_ErrorHeight {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_ErrorHeight", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Error Northing.
        /// </summary>
        public static string PropertyDefinitionName_ErrorNorthing {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_ErrorNorthing", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Event State.
        /// </summary>
        public static string PropertyDefinitionName_EventState {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_EventState", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Exclusion Areas.
        /// </summary>
        public static string PropertyDefinitionName_ExclusionAreas {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_ExclusionAreas", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Export.
        /// </summary>
        public static string PropertyDefinitionName_Export {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Export", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Face Difference Horizontal Angle.
        /// </summary>
        public static string PropertyDefinitionName_FaceDifferenceHorizontalAngle {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_FaceDifferenceHorizontalAngle", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Face Difference Slope Distance.
        /// </summary>
        public static string PropertyDefinitionName_FaceDifferenceSlopeDistance {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_FaceDifferenceSlopeDistance", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Face Difference Vertical Angle.
        /// </summary>
        public static string PropertyDefinitionName_FaceDifferenceVerticalAngle {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_FaceDifferenceVerticalAngle", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Face 1.
        /// </summary>
        public static string PropertyDefinitionName_FaceOne {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_FaceOne", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Face 2.
        /// </summary>
        public static string PropertyDefinitionName_FaceTwo {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_FaceTwo", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Factor K.
        /// </summary>
        public static string PropertyDefinitionName_FactorK {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_FactorK", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Figure ID.
        /// </summary>
        public static string PropertyDefinitionName_FigureId {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_FigureId", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to File Name.
        /// </summary>
        public static string PropertyDefinitionName_FileName {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_FileName", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to File Name.
        /// </summary>
        public static string PropertyDefinitionName_FileNames {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_FileNames", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Files.
        /// </summary>
        public static string PropertyDefinitionName_Files {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Files", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Fill Area 2D.
        /// </summary>
        public static string PropertyDefinitionName_FillArea2D {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_FillArea2D", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Fill Factor.
        /// </summary>
        public static string PropertyDefinitionName_FillFactor {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_FillFactor", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Fill Slope.
        /// </summary>
        public static string PropertyDefinitionName_FillSlope {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_FillSlope", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Fill Volume.
        /// </summary>
        public static string PropertyDefinitionName_FillVolume {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_FillVolume", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Fill Volume (adjusted).
        /// </summary>
        public static string PropertyDefinitionName_FillVolumeAdjusted {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_FillVolumeAdjusted", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to First Point.
        /// </summary>
        public static string PropertyDefinitionName_FirstPoint {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_FirstPoint", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Focal Length.
        /// </summary>
        public static string PropertyDefinitionName_FocalLenght {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_FocalLenght", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to File Format.
        /// </summary>
        public static string PropertyDefinitionName_Format {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Format", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Free Station ID.
        /// </summary>
        public static string PropertyDefinitionName_FreeStationId {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_FreeStationId", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Free Station Method.
        /// </summary>
        public static string PropertyDefinitionName_FreeStationMethod {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_FreeStationMethod", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Frequency.
        /// </summary>
        public static string PropertyDefinitionName_Frequency {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Frequency", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to From.
        /// </summary>
        public static string PropertyDefinitionName_From {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_From", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to From Position.
        /// </summary>
        public static string PropertyDefinitionName_FromPosition {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_FromPosition", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to F Test.
        /// </summary>
        public static string PropertyDefinitionName_FTest {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_FTest", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Geoid Model.
        /// </summary>
        public static string PropertyDefinitionName_GeoidModel {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GeoidModel", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Geoid Separation.
        /// </summary>
        public static string PropertyDefinitionName_GeoidSeparation {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GeoidSeparation", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Geometric PPM.
        /// </summary>
        public static string PropertyDefinitionName_GeometricPpm {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GeometricPpm", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Delta X.
        /// </summary>
        public static string PropertyDefinitionName_GNSSBaseline_DX {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GNSSBaseline_DX", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Delta Y.
        /// </summary>
        public static string PropertyDefinitionName_GNSSBaseline_DY {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GNSSBaseline_DY", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Delta Z.
        /// </summary>
        public static string PropertyDefinitionName_GNSSBaseline_DZ {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GNSSBaseline_DZ", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Duration.
        /// </summary>
        public static string PropertyDefinitionName_GnssChain_Duration {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssChain_Duration", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to End Time.
        /// </summary>
        public static string PropertyDefinitionName_GnssChain_EndTime {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssChain_EndTime", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Epochs.
        /// </summary>
        public static string PropertyDefinitionName_GnssChain_Epochs {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssChain_Epochs", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Fixed Epochs %.
        /// </summary>
        public static string PropertyDefinitionName_GnssChain_Fixed_Positions_Percentage {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssChain_Fixed_Positions_Percentage", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to From Station.
        /// </summary>
        public static string PropertyDefinitionName_GnssChain_FromStationId {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssChain_FromStationId", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Length.
        /// </summary>
        public static string PropertyDefinitionName_GnssChain_Length {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssChain_Length", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Positions.
        /// </summary>
        public static string PropertyDefinitionName_GnssChain_Positions {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssChain_Positions", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string PropertyDefinitionName_GnssChain_ResultName {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssChain_ResultName", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Start Time.
        /// </summary>
        public static string PropertyDefinitionName_GnssChain_StartTime {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssChain_StartTime", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Type.
        /// </summary>
        public static string PropertyDefinitionName_GnssChain_Type {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssChain_Type", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Moving Antenna Height epochs (NWL).
        /// </summary>
        public static string PropertyDefinitionName_GnssInterval_Antenna_Height_MovingEpochs {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssInterval_Antenna_Height_MovingEpochs", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Apply to Auto Points.
        /// </summary>
        public static string PropertyDefinitionName_GnssInterval_AntennaHgt_ApplyToAutoPoints {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssInterval_AntennaHgt_ApplyToAutoPoints", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Apply to events.
        /// </summary>
        public static string PropertyDefinitionName_GnssInterval_AntennaHgt_ApplyToEvents {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssInterval_AntennaHgt_ApplyToEvents", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Apply to Track.
        /// </summary>
        public static string PropertyDefinitionName_GnssInterval_AntennaHgt_ApplyToTrack {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssInterval_AntennaHgt_ApplyToTrack", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to GNSS Intervals.
        /// </summary>
        public static string PropertyDefinitionName_GNSSIntervals {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GNSSIntervals", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Ambiguity Status.
        /// </summary>
        public static string PropertyDefinitionName_GnssPosition_AmbiguityStatus {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssPosition_AmbiguityStatus", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Antenna Type.
        /// </summary>
        public static string PropertyDefinitionName_GnssPosition_AntennaName {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssPosition_AntennaName", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Date Time.
        /// </summary>
        public static string PropertyDefinitionName_GnssPosition_DateTime {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssPosition_DateTime", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Delta X.
        /// </summary>
        public static string PropertyDefinitionName_GnssPosition_DeltaX {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssPosition_DeltaX", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Delta Y.
        /// </summary>
        public static string PropertyDefinitionName_GnssPosition_DeltaY {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssPosition_DeltaY", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Delta Z.
        /// </summary>
        public static string PropertyDefinitionName_GnssPosition_DeltaZ {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssPosition_DeltaZ", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Ephemeris Type.
        /// </summary>
        public static string PropertyDefinitionName_GnssPosition_EphemerisType {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssPosition_EphemerisType", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Frequency.
        /// </summary>
        public static string PropertyDefinitionName_GnssPosition_Frequency {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssPosition_Frequency", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to From Station.
        /// </summary>
        public static string PropertyDefinitionName_GnssPosition_FromStationId {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssPosition_FromStationId", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Geoid Separation.
        /// </summary>
        public static string PropertyDefinitionName_GnssPosition_GeoidSeparation {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssPosition_GeoidSeparation", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Ionospheric Model.
        /// </summary>
        public static string PropertyDefinitionName_GnssPosition_IonosphericModel {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssPosition_IonosphericModel", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Messages.
        /// </summary>
        public static string PropertyDefinitionName_GnssPosition_Messages {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssPosition_Messages", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Occupation Mode.
        /// </summary>
        public static string PropertyDefinitionName_GnssPosition_OccupationMode {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssPosition_OccupationMode", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Output.
        /// </summary>
        public static string PropertyDefinitionName_GnssPosition_Output {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssPosition_Output", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Point ID.
        /// </summary>
        public static string PropertyDefinitionName_GnssPosition_PointId {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssPosition_PointId", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Point Role.
        /// </summary>
        public static string PropertyDefinitionName_GnssPosition_PointRole {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssPosition_PointRole", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Satellite System.
        /// </summary>
        public static string PropertyDefinitionName_GnssPosition_SatelliteSystem {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssPosition_SatelliteSystem", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Slope Distance.
        /// </summary>
        public static string PropertyDefinitionName_GnssPosition_SlopeDistance {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssPosition_SlopeDistance", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Solution Kind.
        /// </summary>
        public static string PropertyDefinitionName_GnssPosition_SolutionKind {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssPosition_SolutionKind", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Solution Type.
        /// </summary>
        public static string PropertyDefinitionName_GnssPosition_SolutionType {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssPosition_SolutionType", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Stored Status.
        /// </summary>
        public static string PropertyDefinitionName_GnssPosition_StoredStatus {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssPosition_StoredStatus", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Tropospheric Model.
        /// </summary>
        public static string PropertyDefinitionName_GnssPosition_TroposphericModel {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssPosition_TroposphericModel", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to WGS84 Latitude.
        /// </summary>
        public static string PropertyDefinitionName_GnssPosition_WGS84_Latitude {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssPosition_WGS84_Latitude", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to WGS84 Longitude.
        /// </summary>
        public static string PropertyDefinitionName_GnssPosition_WGS84_Longitude {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssPosition_WGS84_Longitude", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Conflicts.
        /// </summary>
        public static string PropertyDefinitionName_GnssProcessingResult_Conflicts {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssProcessingResult_Conflicts", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Date Time.
        /// </summary>
        public static string PropertyDefinitionName_GnssProcessingResult_DateTime {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssProcessingResult_DateTime", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string PropertyDefinitionName_GnssProcessingResult_Name {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssProcessingResult_Name", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Coordinates.
        /// </summary>
        public static string PropertyDefinitionName_GnssProcessingResult_PointsAndBaselines {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssProcessingResult_PointsAndBaselines", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Stored Status.
        /// </summary>
        public static string PropertyDefinitionName_GnssProcessingResult_StoredStatus {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssProcessingResult_StoredStatus", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Antenna Type.
        /// </summary>
        public static string PropertyDefinitionName_GnssReferenceStation_AntennaName {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssReferenceStation_AntennaName", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Connection.
        /// </summary>
        public static string PropertyDefinitionName_GnssReferenceStation_Connection {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssReferenceStation_Connection", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Provider.
        /// </summary>
        public static string PropertyDefinitionName_GnssReferenceStation_DataProvider {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssReferenceStation_DataProvider", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string PropertyDefinitionName_GnssReferenceStation_Name {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssReferenceStation_Name", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Connection Password.
        /// </summary>
        public static string PropertyDefinitionName_GnssReferenceStation_Password {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssReferenceStation_Password", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Receiver Type.
        /// </summary>
        public static string PropertyDefinitionName_GnssReferenceStation_ReceiverName {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssReferenceStation_ReceiverName", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Data Rate.
        /// </summary>
        public static string PropertyDefinitionName_GnssReferenceStation_SamplingRate {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssReferenceStation_SamplingRate", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Satellite System.
        /// </summary>
        public static string PropertyDefinitionName_GnssReferenceStation_SatelliteSystem {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssReferenceStation_SatelliteSystem", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Station ID.
        /// </summary>
        public static string PropertyDefinitionName_GnssReferenceStation_StationId {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssReferenceStation_StationId", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to URL.
        /// </summary>
        public static string PropertyDefinitionName_GnssReferenceStation_URL {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssReferenceStation_URL", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Connection UserName.
        /// </summary>
        public static string PropertyDefinitionName_GnssReferenceStation_UserName {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssReferenceStation_UserName", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Antenna Carrier Phase Offset.
        /// </summary>
        public static string PropertyDefinitionName_GnssTrack_Antenna_CarrierOffset {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssTrack_Antenna_CarrierOffset", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Antenna Height.
        /// </summary>
        public static string PropertyDefinitionName_GnssTrack_Antenna_Height {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssTrack_Antenna_Height", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Apply to Auto Points.
        /// </summary>
        public static string PropertyDefinitionName_GnssTrack_Antenna_Height_AutoPoints {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssTrack_Antenna_Height_AutoPoints", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Apply to epochs.
        /// </summary>
        public static string PropertyDefinitionName_GnssTrack_Antenna_Height_Epochs {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssTrack_Antenna_Height_Epochs", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Apply to events.
        /// </summary>
        public static string PropertyDefinitionName_GnssTrack_Antenna_Height_Events {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssTrack_Antenna_Height_Events", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Apply to moving epochs.
        /// </summary>
        public static string PropertyDefinitionName_GnssTrack_Antenna_Height_MovingEpochs {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssTrack_Antenna_Height_MovingEpochs", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591
