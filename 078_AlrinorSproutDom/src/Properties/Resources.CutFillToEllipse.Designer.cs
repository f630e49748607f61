namespace Alrinor.Sprout.Dom.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {
        
        public static string CutFillMapDirectionKind_Unknown {
            get {
                return ResourceManager.GetString("CutFillMapDirectionKind_Unknown", resourceCulture);
            }
        }
        
        public static string CutFillMapDirectionKind_XYZ {
            get {
                return ResourceManager.GetString("CutFillMapDirectionKind_XYZ", resourceCulture);
            }
        }
        
        public static string CutFillMapDirectionKind_Z {
            get {
                return ResourceManager.GetString("CutFillMapDirectionKind_Z", resourceCulture);
            }
        }
        
        public static string CycleSlipFlag_AmbiguityReinitialized {
            get {
                return ResourceManager.GetString("CycleSlipFlag_AmbiguityReinitialized", resourceCulture);
            }
        }
        
        public static string CycleSlipFlag_Flagged {
            get {
                return ResourceManager.GetString("CycleSlipFlag_Flagged", resourceCulture);
            }
        }
        
        public static string CycleSlipFlag_Unknown {
            get {
                return ResourceManager.GetString("CycleSlipFlag_Unknown", resourceCulture);
            }
        }
        
        public static string DataFormat_ {
            get {
                return ResourceManager.GetString("DataFormat_", resourceCulture);
            }
        }
        
        public static string DataFormat_Aibot {
            get {
                return ResourceManager.GetString("DataFormat_Aibot", resourceCulture);
            }
        }
        
        public static string DataFormat_ElmenexAiProFlight {
            get {
                return ResourceManager.GetString("DataFormat_ElmenexAiProFlight", resourceCulture);
            }
        }
        
        public static string DataFormat_ANTEX {
            get {
                return ResourceManager.GetString("DataFormat_ANTEX", resourceCulture);
            }
        }
        
        public static string DataFormat_ArcGISOnline {
            get {
                return ResourceManager.GetString("DataFormat_ArcGISOnline", resourceCulture);
            }
        }
        
        public static string DataFormat_Archive {
            get {
                return ResourceManager.GetString("DataFormat_Archive", resourceCulture);
            }
        }
        
        public static string DataFormat_Ascii {
            get {
                return ResourceManager.GetString("DataFormat_Ascii", resourceCulture);
            }
        }
        
        public static string DataFormat_AsciiTemplateExport {
            get {
                return ResourceManager.GetString("DataFormat_AsciiTemplateExport", resourceCulture);
            }
        }
        
        public static string DataFormat_BMP {
            get {
                return ResourceManager.GetString("DataFormat_BMP", resourceCulture);
            }
        }
        
        public static string DataFormat_CsysPkg {
            get {
                return ResourceManager.GetString("DataFormat_CsysPkg", resourceCulture);
            }
        }
        
        public static string DataFormat_DBX {
            get {
                return ResourceManager.GetString("DataFormat_DBX", resourceCulture);
            }
        }
        
        public static string DataFormat_DEMGeoTIFF {
            get {
                return ResourceManager.GetString("DataFormat_DEMGeoTIFF", resourceCulture);
            }
        }
        
        public static string DataFormat_DEMTIFF {
            get {
                return ResourceManager.GetString("DataFormat_DEMTIFF", resourceCulture);
            }
        }
        
        public static string DataFormat_DGN {
            get {
                return ResourceManager.GetString("DataFormat_DGN", resourceCulture);
            }
        }
        
        public static string DataFormat_DWG {
            get {
                return ResourceManager.GetString("DataFormat_DWG", resourceCulture);
            }
        }
        
        public static string DataFormat_DXF {
            get {
                return ResourceManager.GetString("DataFormat_DXF", resourceCulture);
            }
        }
        
        public static string DataFormat_E57 {
            get {
                return ResourceManager.GetString("DataFormat_E57", resourceCulture);
            }
        }
        
        public static string DataFormat_EllipseNeo {
            get {
                return ResourceManager.GetString("DataFormat_EllipseNeo", resourceCulture);
            }
        }
        
        public static string DataFormat_EsriGeodatabase {
            get {
                return ResourceManager.GetString("DataFormat_EsriGeodatabase", resourceCulture);
            }
        }
        
        public static string DataFormat_FlexlineXml {
            get {
                return ResourceManager.GetString("DataFormat_FlexlineXml", resourceCulture);
            }
        }
        
        public static string DataFormat_GeoJSON {
            get {
                return ResourceManager.GetString("DataFormat_GeoJSON", resourceCulture);
            }
        }
        
        public static string DataFormat_GeomosNow {
            get {
                return ResourceManager.GetString("DataFormat_GeomosNow", resourceCulture);
            }
        }
        
        public static string DataFormat_GeoTIFF {
            get {
                return ResourceManager.GetString("DataFormat_GeoTIFF", resourceCulture);
            }
        }
        
        public static string DataFormat_GNSSObstruction {
            get {
                return ResourceManager.GetString("DataFormat_GNSSObstruction", resourceCulture);
            }
        }
        
        public static string DataFormat_GSI {
            get {
                return ResourceManager.GetString("DataFormat_GSI", resourceCulture);
            }
        }
        
        public static string DataFormat_HeXml {
            get {
                return ResourceManager.GetString("DataFormat_HeXml", resourceCulture);
            }
        }
        
        public static string DataFormat_HeXmlXslt {
            get {
                return ResourceManager.GetString("DataFormat_HeXmlXslt", resourceCulture);
            }
        }
        
        public static string DataFormat_IconField {
            get {
                return ResourceManager.GetString("DataFormat_IconField", resourceCulture);
            }
        }
        
        public static string DataFormat_IFC {
            get {
                return ResourceManager.GetString("DataFormat_IFC", resourceCulture);
            }
        }
        
        public static string DataFormat_IFCXML {
            get {
                return ResourceManager.GetString("DataFormat_IFCXML", resourceCulture);
            }
        }
        
        public static string DataFormat_IFCZIP {
            get {
                return ResourceManager.GetString("DataFormat_IFCZIP", resourceCulture);
            }
        }
        
        public static string DataFormat_JPG {
            get {
                return ResourceManager.GetString("DataFormat_JPG", resourceCulture);
            }
        }
        
        public static string DataFormat_Kml {
            get {
                return ResourceManager.GetString("DataFormat_Kml", resourceCulture);
            }
        }
        
        public static string DataFormat_Kmz {
            get {
                return ResourceManager.GetString("DataFormat_Kmz", resourceCulture);
            }
        }
        
        public static string DataFormat_LandXml {
            get {
                return ResourceManager.GetString("DataFormat_LandXml", resourceCulture);
            }
        }
        
        public static string DataFormat_LAS {
            get {
                return ResourceManager.GetString("DataFormat_LAS", resourceCulture);
            }
        }
        
        public static string DataFormat_LAZ {
            get {
                return ResourceManager.GetString("DataFormat_LAZ", resourceCulture);
            }
        }
        
        public static string DataFormat_AlrinorJetStream {
            get {
                return ResourceManager.GetString("DataFormat_AlrinorJetStream", resourceCulture);
            }
        }
        
        public static string DataFormat_LevelGSI {
            get {
                return ResourceManager.GetString("DataFormat_LevelGSI", resourceCulture);
            }
        }
        
        public static string DataFormat_LevelXml {
            get {
                return ResourceManager.GetString("DataFormat_LevelXml", resourceCulture);
            }
        }
        
        public static string DataFormat_LGO {
            get {
                return ResourceManager.GetString("DataFormat_LGO", resourceCulture);
            }
        }
        
        public static string DataFormat_BRIRIVO {
            get {
                return ResourceManager.GetString("DataFormat_BRIRIVO", resourceCulture);
            }
        }
        
        public static string DataFormat_LICT {
            get {
                return ResourceManager.GetString("DataFormat_LICT", resourceCulture);
            }
        }
        
        public static string DataFormat_LISTANT {
            get {
                return ResourceManager.GetString("DataFormat_LISTANT", resourceCulture);
            }
        }
        
        public static string DataFormat_MDB {
            get {
                return ResourceManager.GetString("DataFormat_MDB", resourceCulture);
            }
        }
        
        public static string DataFormat_NGSBlueBook {
            get {
                return ResourceManager.GetString("DataFormat_NGSBlueBook", resourceCulture);
            }
        }
        
        public static string DataFormat_PDF {
            get {
                return ResourceManager.GetString("DataFormat_PDF", resourceCulture);
            }
        }
        
        public static string DataFormat_PLY {
            get {
                return ResourceManager.GetString("DataFormat_PLY", resourceCulture);
            }
        }
        
        public static string DataFormat_PNG {
            get {
                return ResourceManager.GetString("DataFormat_PNG", resourceCulture);
            }
        }
        
        public static string DataFormat_Predefined {
            get {
                return ResourceManager.GetString("DataFormat_Predefined", resourceCulture);
            }
        }
        
        public static string DataFormat_PTG {
            get {
                return ResourceManager.GetString("DataFormat_PTG", resourceCulture);
            }
        }
        
        public static string DataFormat_PTS {
            get {
                return ResourceManager.GetString("DataFormat_PTS", resourceCulture);
            }
        }
        
        public static string DataFormat_PTX {
            get {
                return ResourceManager.GetString("DataFormat_PTX", resourceCulture);
            }
        }
        
        public static string DataFormat_RINEX {
            get {
                return ResourceManager.GetString("DataFormat_RINEX", resourceCulture);
            }
        }
        
        public static string DataFormat_RoadGM {
            get {
                return ResourceManager.GetString("DataFormat_RoadGM", resourceCulture);
            }
        }
        
        public static string DataFormat_SBGLocalization {
            get {
                return ResourceManager.GetString("DataFormat_SBGLocalization", resourceCulture);
            }
        }
        
        public static string DataFormat_SDB {
            get {
                return ResourceManager.GetString("DataFormat_SDB", resourceCulture);
            }
        }
        
        public static string DataFormat_SHP {
            get {
                return ResourceManager.GetString("DataFormat_SHP", resourceCulture);
            }
        }
        
        public static string DataFormat_SKI {
            get {
                return ResourceManager.GetString("DataFormat_SKI", resourceCulture);
            }
        }
        
        public static string DataFormat_SP3 {
            get {
                return ResourceManager.GetString("DataFormat_SP3", resourceCulture);
            }
        }
        
        public static string DataFormat_TDS {
            get {
                return ResourceManager.GetString("DataFormat_TDS", resourceCulture);
            }
        }
        
        public static string DataFormat_TIFF {
            get {
                return ResourceManager.GetString("DataFormat_TIFF", resourceCulture);
            }
        }
        
        public static string DataFormat_TRFS {
            get {
                return ResourceManager.GetString("DataFormat_TRFS", resourceCulture);
            }
        }
        
        public static string DataFormat_TrimbleDC {
            get {
                return ResourceManager.GetString("DataFormat_TrimbleDC", resourceCulture);
            }
        }
        
        public static string DataFormat_TrimbleFeatureCodingXml {
            get {
                return ResourceManager.GetString("DataFormat_TrimbleFeatureCodingXml", resourceCulture);
            }
        }
        
        public static string DataFormat_TrimbleJobXml {
            get {
                return ResourceManager.GetString("DataFormat_TrimbleJobXml", resourceCulture);
            }
        }
        
        public static string DataFormat_TrimbleTTM {
            get {
                return ResourceManager.GetString("DataFormat_TrimbleTTM", resourceCulture);
            }
        }
        
        public static string DataFormat_TSFormControl {
            get {
                return ResourceManager.GetString("DataFormat_TSFormControl", resourceCulture);
            }
        }
        
        public static string DataFormat_UserEntered {
            get {
                return ResourceManager.GetString("DataFormat_UserEntered", resourceCulture);
            }
        }
        
        public static string DataFormat_Video {
            get {
                return ResourceManager.GetString("DataFormat_Video", resourceCulture);
            }
        }
        
        public static string DataFormat_WFS {
            get {
                return ResourceManager.GetString("DataFormat_WFS", resourceCulture);
            }
        }
        
        public static string DataFormat_XYZ {
            get {
                return ResourceManager.GetString("DataFormat_XYZ", resourceCulture);
            }
        }
        
        public static string DataFormat_ZenoMobile {
            get {
                return ResourceManager.GetString("DataFormat_ZenoMobile", resourceCulture);
            }
        }
        
        public static string DataSource {
            get {
                return ResourceManager.GetString("DataSource", resourceCulture);
            }
        }
        
        public static string DataSource_Predefined_Name {
            get {
                return ResourceManager.GetString("DataSource_Predefined_Name", resourceCulture);
            }
        }
        
        public static string DataSource_UserEntered_Name {
            get {
                return ResourceManager.GetString("DataSource_UserEntered_Name", resourceCulture);
            }
        }
        
        public static string DbxJobKind_RoadRunnerRail {
            get {
                return ResourceManager.GetString("DbxJobKind_RoadRunnerRail", resourceCulture);
            }
        }
        
        public static string DbxJobKind_RoadRunnerRoad {
            get {
                return ResourceManager.GetString("DbxJobKind_RoadRunnerRoad", resourceCulture);
            }
        }
        
        public static string DbxJobKind_RoadRunnerTunnel {
            get {
                return ResourceManager.GetString("DbxJobKind_RoadRunnerTunnel", resourceCulture);
            }
        }
        
        public static string DbxJobKind_Standard {
            get {
                return ResourceManager.GetString("DbxJobKind_Standard", resourceCulture);
            }
        }
        
        public static string DoubleStereographic {
            get {
                return ResourceManager.GetString("DoubleStereographic", resourceCulture);
            }
        }
        
        public static string DSMTriangleSize_Large {
            get {
                return ResourceManager.GetString("DSMTriangleSize_Large", resourceCulture);
            }
        }
        
        public static string DSMTriangleSize_Medium {
            get {
                return ResourceManager.GetString("DSMTriangleSize_Medium", resourceCulture);
            }
        }
        
        public static string DSMTriangleSize_Small {
            get {
                return ResourceManager.GetString("DSMTriangleSize_Small", resourceCulture);
            }
        }
        
        public static string DwgVersion_AC1002 {
            get {
                return ResourceManager.GetString("DwgVersion_AC1002", resourceCulture);
            }
        }
        
        public static string DwgVersion_AC1003 {
            get {
                return ResourceManager.GetString("DwgVersion_AC1003", resourceCulture);
            }
        }
        
        public static string DwgVersion_AC1004 {
            get {
                return ResourceManager.GetString("DwgVersion_AC1004", resourceCulture);
            }
        }
        
        public static string DwgVersion_AC1006 {
            get {
                return ResourceManager.GetString("DwgVersion_AC1006", resourceCulture);
            }
        }
        
        public static string DwgVersion_AC1009 {
            get {
                return ResourceManager.GetString("DwgVersion_AC1009", resourceCulture);
            }
        }
        
        public static string DwgVersion_AC1012 {
            get {
                return ResourceManager.GetString("DwgVersion_AC1012", resourceCulture);
            }
        }
        
        public static string DwgVersion_AC1014 {
            get {
                return ResourceManager.GetString("DwgVersion_AC1014", resourceCulture);
            }
        }
        
        public static string DwgVersion_AC1015 {
            get {
                return ResourceManager.GetString("DwgVersion_AC1015", resourceCulture);
            }
        }
        
        public static string DwgVersion_AC1018 {
            get {
                return ResourceManager.GetString("DwgVersion_AC1018", resourceCulture);
            }
        }
        
        public static string DwgVersion_AC1021 {
            get {
                return ResourceManager.GetString("DwgVersion_AC1021", resourceCulture);
            }
        }
        
        public static string DwgVersion_AC1024 {
            get {
                return ResourceManager.GetString("DwgVersion_AC1024", resourceCulture);
            }
        }
        
        public static string DwgVersion_AC1027 {
            get {
                return ResourceManager.GetString("DwgVersion_AC1027", resourceCulture);
            }
        }
        
        public static string DwgVersion_AC1032 {
            get {
                return ResourceManager.GetString("DwgVersion_AC1032", resourceCulture);
            }
        }
        
        public static string DwgVersion_AC12 {
            get {
                return ResourceManager.GetString("DwgVersion_AC12", resourceCulture);
            }
        }
        
        public static string DwgVersion_AC14 {
            get {
                return ResourceManager.GetString("DwgVersion_AC14", resourceCulture);
            }
        }
        
        public static string DwgVersion_AC150 {
            get {
                return ResourceManager.GetString("DwgVersion_AC150", resourceCulture);
            }
        }
        
        public static string DwgVersion_AC210 {
            get {
                return ResourceManager.GetString("DwgVersion_AC210", resourceCulture);
            }
        }
        
        public static string DwgVersion_Unknown {
            get {
                return ResourceManager.GetString("DwgVersion_Unknown", resourceCulture);
            }
        }
        
        public static string EDMKind_InfraredLaser {
            get {
                return ResourceManager.GetString("EDMKind_InfraredLaser", resourceCulture);
            }
        }
        
        public static string EDMKind_LongRangeRedLaser {
            get {
                return ResourceManager.GetString("EDMKind_LongRangeRedLaser", resourceCulture);
            }
        }
        
        public static string EDMKind_None {
            get {
                return ResourceManager.GetString("EDMKind_None", resourceCulture);
            }
        }
        
        public static string EDMKind_RedLaser {
            get {
                return ResourceManager.GetString("EDMKind_RedLaser", resourceCulture);
            }
        }
        
        public static string EDMKind_Unknown {
            get {
                return ResourceManager.GetString("EDMKind_Unknown", resourceCulture);
            }
        }
        
        public static string EDMMode_Averaging {
            get {
                return ResourceManager.GetString("EDMMode_Averaging", resourceCulture);
            }
        }
        
        public static string EDMMode_Fast {
            get {
                return ResourceManager.GetString("EDMMode_Fast", resourceCulture);
            }
        }
        
        public static string EDMMode_Precise {
            get {
                return ResourceManager.GetString("EDMMode_Precise", resourceCulture);
            }
        }
        
        public static string EDMMode_RapidTracking {
            get {
                return ResourceManager.GetString("EDMMode_RapidTracking", resourceCulture);
            }
        }
        
        public static string EDMMode_Standard {
            get {
                return ResourceManager.GetString("EDMMode_Standard", resourceCulture);
            }
        }
        
        public static string EDMMode_SynchroTrack {
            get {
                return ResourceManager.GetString("EDMMode_SynchroTrack", resourceCulture);
            }
        }
        
        public static string EDMMode_Tracking {
            get {
                return ResourceManager.GetString("EDMMode_Tracking", resourceCulture);
            }
        }
        
        public static string EDMMode_Unknown {
            get {
                return ResourceManager.GetString("EDMMode_Unknown", resourceCulture);
            }
        }
        
        public static string Ellipse {
            get {
                return ResourceManager.GetString("Ellipse", resourceCulture);
            }
        }
    }
}
