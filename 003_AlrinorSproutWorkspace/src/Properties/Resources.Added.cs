namespace Alrinor.Sprout.Workspace.Properties {
    using System;

    // Strings that the part reads and that the first commit's Resources.Designer.cs lacks;
    // their values (Resources.resx) are the keys' own words.
    public partial class Resources {

        /// <summary>
        ///   Looks up a localized string similar to Area Image Key.
        /// </summary>
        public static string AreaImageKey {
            get {
                return ResourceManager.GetString("AreaImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Beam Survey Adjustment Result Image Key.
        /// </summary>
        public static string BeamSurveyAdjustmentResultImageKey {
            get {
                return ResourceManager.GetString("BeamSurveyAdjustmentResultImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Block Image Key.
        /// </summary>
        public static string BlockImageKey {
            get {
                return ResourceManager.GetString("BlockImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Center Line Image Key.
        /// </summary>
        public static string CenterLineImageKey {
            get {
                return ResourceManager.GetString("CenterLineImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Closure Adjustment Result Image Key.
        /// </summary>
        public static string ClosureAdjustmentResultImageKey {
            get {
                return ResourceManager.GetString("ClosureAdjustmentResultImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Contour Comparison Map Label.
        /// </summary>
        public static string ContourComparisonMapLabel {
            get {
                return ResourceManager.GetString("ContourComparisonMapLabel", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Contour Maximum Cut Label.
        /// </summary>
        public static string ContourMaximumCutLabel {
            get {
                return ResourceManager.GetString("ContourMaximumCutLabel", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Contour Maximum Fill Label.
        /// </summary>
        public static string ContourMaximumFillLabel {
            get {
                return ResourceManager.GetString("ContourMaximumFillLabel", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Control Points Adjustment Result Image Key.
        /// </summary>
        public static string ControlPointsAdjustmentResultImageKey {
            get {
                return ResourceManager.GetString("ControlPointsAdjustmentResultImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cscs Model Image Key.
        /// </summary>
        public static string CscsModelImageKey {
            get {
                return ResourceManager.GetString("CscsModelImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cut Fill Map Image Key.
        /// </summary>
        public static string CutFillMapImageKey {
            get {
                return ResourceManager.GetString("CutFillMapImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Ellipsoid Image Key.
        /// </summary>
        public static string EllipsoidImageKey {
            get {
                return ResourceManager.GetString("EllipsoidImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Entity Description Horizontal Alignment.
        /// </summary>
        public static string EntityDescription_HorizontalAlignment {
            get {
                return ResourceManager.GetString("EntityDescription_HorizontalAlignment", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Entity Description Ifc Object.
        /// </summary>
        public static string EntityDescription_IfcObject {
            get {
                return ResourceManager.GetString("EntityDescription_IfcObject", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Entity Label Unknown.
        /// </summary>
        public static string EntityLabelUnknown {
            get {
                return ResourceManager.GetString("EntityLabelUnknown", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Entity Label Cubic Parbola.
        /// </summary>
        public static string EntityLabel_CubicParbola {
            get {
                return ResourceManager.GetString("EntityLabel_CubicParbola", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Entity Label GNSSMessage Group.
        /// </summary>
        public static string EntityLabel_GNSSMessageGroup {
            get {
                return ResourceManager.GetString("EntityLabel_GNSSMessageGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Entity Label GNSSObstruction.
        /// </summary>
        public static string EntityLabel_GNSSObstruction {
            get {
                return ResourceManager.GetString("EntityLabel_GNSSObstruction", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Entity Label GNSSPlanning.
        /// </summary>
        public static string EntityLabel_GNSSPlanning {
            get {
                return ResourceManager.GetString("EntityLabel_GNSSPlanning", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to {0:d}.
        /// </summary>
        public static string EntityLabel_OrientedDate_String(IFormatProvider formatProvider, DateTime dateTime) {
            return string.Format(formatProvider, ResourceManager.GetString("EntityLabel.OrientedDate", resourceCulture), dateTime);
        }

        /// <summary>
        ///   Looks up a localized string similar to Entity Label Point2.
        /// </summary>
        public static string EntityLabel_Point2 {
            get {
                return ResourceManager.GetString("EntityLabel_Point2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Entity Label Profile.
        /// </summary>
        public static string EntityLabel_Profile {
            get {
                return ResourceManager.GetString("EntityLabel_Profile", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to  .
        /// </summary>
        public static string EntityLabel_Separator {
            get {
                return ResourceManager.GetString("EntityLabel_Separator", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to  .
        /// </summary>
        public static string EntityLabel_Suffix {
            get {
                return ResourceManager.GetString("EntityLabel_Suffix", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Entity Label Surveyed.
        /// </summary>
        public static string EntityLabel_Surveyed {
            get {
                return ResourceManager.GetString("EntityLabel_Surveyed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Entity Label Vertical Arc Segment.
        /// </summary>
        public static string EntityLabel_VerticalArcSegment {
            get {
                return ResourceManager.GetString("EntityLabel_VerticalArcSegment", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Entity Label Vertical Line Segment.
        /// </summary>
        public static string EntityLabel_VerticalLineSegment {
            get {
                return ResourceManager.GetString("EntityLabel_VerticalLineSegment", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Entity Label Vertical Parabolic Arc Segment.
        /// </summary>
        public static string EntityLabel_VerticalParabolicArcSegment {
            get {
                return ResourceManager.GetString("EntityLabel_VerticalParabolicArcSegment", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to  - .
        /// </summary>
        public static string EntityLabel_WithSpaceBeforeAfter {
            get {
                return ResourceManager.GetString("EntityLabel_WithSpaceBeforeAfter", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export Statement.
        /// </summary>
        public static string ExportStatement {
            get {
                return ResourceManager.GetString("ExportStatement", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Fixed Reference Station Image Key.
        /// </summary>
        public static string FixedReferenceStationImageKey {
            get {
                return ResourceManager.GetString("FixedReferenceStationImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to GNSSAntenna Image Key.
        /// </summary>
        public static string GNSSAntennaImageKey {
            get {
                return ResourceManager.GetString("GNSSAntennaImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to GNSSBase Antenna Image Key.
        /// </summary>
        public static string GNSSBaseAntennaImageKey {
            get {
                return ResourceManager.GetString("GNSSBaseAntennaImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to GNSSChain Image Key.
        /// </summary>
        public static string GNSSChainImageKey {
            get {
                return ResourceManager.GetString("GNSSChainImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to GNSSEntity Label Vrs Rover Setup.
        /// </summary>
        public static string GNSSEntityLabel_VrsRoverSetup {
            get {
                return ResourceManager.GetString("GNSSEntityLabel_VrsRoverSetup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to GNSSInterval Label GPS.
        /// </summary>
        public static string GNSSIntervalLabel_GPS {
            get {
                return ResourceManager.GetString("GNSSIntervalLabel_GPS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to GNSSPlanning Image Key.
        /// </summary>
        public static string GNSSPlanningImageKey {
            get {
                return ResourceManager.GetString("GNSSPlanningImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to GNSSPositioning Result Image Key.
        /// </summary>
        public static string GNSSPositioningResultImageKey {
            get {
                return ResourceManager.GetString("GNSSPositioningResultImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to GNSSRover Antenna Image Key.
        /// </summary>
        public static string GNSSRoverAntennaImageKey {
            get {
                return ResourceManager.GetString("GNSSRoverAntennaImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to GPSCoordinate System Label WGS84 Ellipsoidal.
        /// </summary>
        public static string GPSCoordinateSystemLabel_WGS84Ellipsoidal {
            get {
                return ResourceManager.GetString("GPSCoordinateSystemLabel_WGS84Ellipsoidal", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Geoid Model Image Key.
        /// </summary>
        public static string GeoidModelImageKey {
            get {
                return ResourceManager.GetString("GeoidModelImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Gnss Track Label Format Rtk Network.
        /// </summary>
        public static string GnssTrackLabelFormat_RtkNetwork {
            get {
                return ResourceManager.GetString("GnssTrackLabelFormat_RtkNetwork", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Gnss Track Label Unknown.
        /// </summary>
        public static string GnssTrackLabel_Unknown {
            get {
                return ResourceManager.GetString("GnssTrackLabel_Unknown", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Image Icon 16x16 Measurement.
        /// </summary>
        public static string Image_Icon_16x16_Measurement {
            get {
                return ResourceManager.GetString("Image_Icon_16x16_Measurement", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Image Icon 16x16 Mesh.
        /// </summary>
        public static string Image_Icon_16x16_Mesh {
            get {
                return ResourceManager.GetString("Image_Icon_16x16_Mesh", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Image Icon 16x16 Panorama.
        /// </summary>
        public static string Image_Icon_16x16_Panorama {
            get {
                return ResourceManager.GetString("Image_Icon_16x16_Panorama", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Image Icon 16x16 Processing Result.
        /// </summary>
        public static string Image_Icon_16x16_ProcessingResult {
            get {
                return ResourceManager.GetString("Image_Icon_16x16_ProcessingResult", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Image Icon 16x16 Scan.
        /// </summary>
        public static string Image_Icon_16x16_Scan {
            get {
                return ResourceManager.GetString("Image_Icon_16x16_Scan", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Image Transformation.
        /// </summary>
        public static string Image_Transformation {
            get {
                return ResourceManager.GetString("Image_Transformation", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Label Image Key.
        /// </summary>
        public static string LabelImageKey {
            get {
                return ResourceManager.GetString("LabelImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Line Image Key.
        /// </summary>
        public static string LineImageKey {
            get {
                return ResourceManager.GetString("LineImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Message Group Image Key.
        /// </summary>
        public static string MessageGroupImageKey {
            get {
                return ResourceManager.GetString("MessageGroupImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Missing Horizontal Alignment.
        /// </summary>
        public static string MissingHorizontalAlignment {
            get {
                return ResourceManager.GetString("MissingHorizontalAlignment", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Missing Value Text Cross Section Template Name.
        /// </summary>
        public static string MissingValueText_CrossSectionTemplateName {
            get {
                return ResourceManager.GetString("MissingValueText_CrossSectionTemplateName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Missing Value Text With Elliptical Suffix.
        /// </summary>
        public static string MissingValueText_WithEllipticalSuffix {
            get {
                return ResourceManager.GetString("MissingValueText_WithEllipticalSuffix", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Ordinate Provider Set First Value Error1.
        /// </summary>
        public static string OrdinateProvider_SetFirstValue_Error1 {
            get {
                return ResourceManager.GetString("OrdinateProvider_SetFirstValue_Error1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Ordinate Provider Set First Value Error2.
        /// </summary>
        public static string OrdinateProvider_SetFirstValue_Error2 {
            get {
                return ResourceManager.GetString("OrdinateProvider_SetFirstValue_Error2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Ordinate Provider Set First Value Error3.
        /// </summary>
        public static string OrdinateProvider_SetFirstValue_Error3 {
            get {
                return ResourceManager.GetString("OrdinateProvider_SetFirstValue_Error3", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Ordinate Provider Set First Value Error4.
        /// </summary>
        public static string OrdinateProvider_SetFirstValue_Error4 {
            get {
                return ResourceManager.GetString("OrdinateProvider_SetFirstValue_Error4", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The coordinate system kind {0} is not supported..
        /// </summary>
        public static string OrdinateProvider_SetSecondValue_Error1 {
            get {
                return ResourceManager.GetString("OrdinateProvider_SetSecondValue_Error1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to parameter.
        /// </summary>
        public static string Parameter0_Cannot_Be_Null {
            get {
                return ResourceManager.GetString("Parameter0_Cannot_Be_Null", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Rtk Network Track Label Unknown.
        /// </summary>
        public static string RtkNetworkTrackLabel_Unknown {
            get {
                return ResourceManager.GetString("RtkNetworkTrackLabel_Unknown", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Scan Entity Image Key.
        /// </summary>
        public static string ScanEntityImageKey {
            get {
                return ResourceManager.GetString("ScanEntityImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Site Image Key.
        /// </summary>
        public static string SiteImageKey {
            get {
                return ResourceManager.GetString("SiteImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Surface Image Key.
        /// </summary>
        public static string SurfaceImageKey {
            get {
                return ResourceManager.GetString("SurfaceImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Technical Point Abstract.
        /// </summary>
        public static string TechnicalPoint_Abstract {
            get {
                return ResourceManager.GetString("TechnicalPoint_Abstract", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unknown Horizontal Alignment Segment.
        /// </summary>
        public static string UnknownHorizontalAlignmentSegment {
            get {
                return ResourceManager.GetString("UnknownHorizontalAlignmentSegment", resourceCulture);
            }
        }
    }
}
