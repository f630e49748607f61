namespace Alrinor.Sprout.Workspace.Properties {
    using System;

    // Strings that the part reads and that the first commit's Resources.Designer.cs lacks;
    // their values (Resources.resx) are the keys' own words.
    public partial class Resources {

        /// <summary>
        ///   Looks up a localized string similar to The layer source {0} is not supported here..
        /// </summary>
        public static string GeneralWarningLayerSourceNotSupportedForAbstractPoint {
            get {
                return ResourceManager.GetString("GeneralWarningLayerSourceNotSupportedForAbstractPoint", resourceCulture);
            }
        }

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
            /// <summary>
        ///   Looks up a localized string similar to Comparison Contour Marker Image Key.
        /// </summary>
        public static string ComparisonContourMarkerImageKey {
            get {
                return ResourceManager.GetString("ComparisonContourMarkerImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Comparison Cut Marker Image Key.
        /// </summary>
        public static string ComparisonCutMarkerImageKey {
            get {
                return ResourceManager.GetString("ComparisonCutMarkerImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Comparison Fill Marker Image Key.
        /// </summary>
        public static string ComparisonFillMarkerImageKey {
            get {
                return ResourceManager.GetString("ComparisonFillMarkerImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Contour Marker Image Key.
        /// </summary>
        public static string ContourMarkerImageKey {
            get {
                return ResourceManager.GetString("ContourMarkerImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Control Point Image Key.
        /// </summary>
        public static string ControlPointImageKey {
            get {
                return ResourceManager.GetString("ControlPointImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cut Fill Contour Marker Image Key.
        /// </summary>
        public static string CutFillContourMarkerImageKey {
            get {
                return ResourceManager.GetString("CutFillContourMarkerImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cut Marker Image Key.
        /// </summary>
        public static string CutMarkerImageKey {
            get {
                return ResourceManager.GetString("CutMarkerImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Default Transformation Set Image Key.
        /// </summary>
        public static string DefaultTransformationSetImageKey {
            get {
                return ResourceManager.GetString("DefaultTransformationSetImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Fill Marker Image Key.
        /// </summary>
        public static string FillMarkerImageKey {
            get {
                return ResourceManager.GetString("FillMarkerImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to GNSS Track Control Image Key.
        /// </summary>
        public static string GNSSTrackControlImageKey {
            get {
                return ResourceManager.GetString("GNSSTrackControlImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to GNSS Track Manual Image Key.
        /// </summary>
        public static string GNSSTrackManualImageKey {
            get {
                return ResourceManager.GetString("GNSSTrackManualImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to GNSS Track Multiple Intervals Image Key.
        /// </summary>
        public static string GNSSTrackMultipleIntervalsImageKey {
            get {
                return ResourceManager.GetString("GNSSTrackMultipleIntervalsImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to GNSS Track Normal Image Key.
        /// </summary>
        public static string GNSSTrackNormalImageKey {
            get {
                return ResourceManager.GetString("GNSSTrackNormalImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to GNSS Track Projected Image Key.
        /// </summary>
        public static string GNSSTrackProjectedImageKey {
            get {
                return ResourceManager.GetString("GNSSTrackProjectedImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Image Group Image Key.
        /// </summary>
        public static string ImageGroupImageKey {
            get {
                return ResourceManager.GetString("ImageGroupImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Image Group Panorama Image Key.
        /// </summary>
        public static string ImageGroupPanoramaImageKey {
            get {
                return ResourceManager.GetString("ImageGroupPanoramaImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Image Observation Image Key.
        /// </summary>
        public static string ImageObservationImageKey {
            get {
                return ResourceManager.GetString("ImageObservationImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Level Line Application Adjusted Image Key.
        /// </summary>
        public static string LevelLineApplicationAdjustedImageKey {
            get {
                return ResourceManager.GetString("LevelLineApplicationAdjustedImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Level Line Application Image Key.
        /// </summary>
        public static string LevelLineApplicationImageKey {
            get {
                return ResourceManager.GetString("LevelLineApplicationImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Level Line Application Trigon Image Key.
        /// </summary>
        public static string LevelLineApplicationTrigonImageKey {
            get {
                return ResourceManager.GetString("LevelLineApplicationTrigonImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Master Transformation Set Image Key.
        /// </summary>
        public static string MasterTransformationSetImageKey {
            get {
                return ResourceManager.GetString("MasterTransformationSetImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Measurement Marker Image Key.
        /// </summary>
        public static string MeasurementMarkerImageKey {
            get {
                return ResourceManager.GetString("MeasurementMarkerImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Mesh Image Key.
        /// </summary>
        public static string MeshImageKey {
            get {
                return ResourceManager.GetString("MeshImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Project Image Default Image Key.
        /// </summary>
        public static string ProjectImageDefaultImageKey {
            get {
                return ResourceManager.GetString("ProjectImageDefaultImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Project Image Image Key.
        /// </summary>
        public static string ProjectImageImageKey {
            get {
                return ResourceManager.GetString("ProjectImageImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Project Image Mvs Reconstructed Image Key.
        /// </summary>
        public static string ProjectImageMvsReconstructedImageKey {
            get {
                return ResourceManager.GetString("ProjectImageMvsReconstructedImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Project Image Oriented Image Key.
        /// </summary>
        public static string ProjectImageOrientedImageKey {
            get {
                return ResourceManager.GetString("ProjectImageOrientedImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Project Image Urban Image Key.
        /// </summary>
        public static string ProjectImageUrbanImageKey {
            get {
                return ResourceManager.GetString("ProjectImageUrbanImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Project Image Urban Tilt Image Key.
        /// </summary>
        public static string ProjectImageUrbanTiltImageKey {
            get {
                return ResourceManager.GetString("ProjectImageUrbanTiltImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Project Scan Group Image Key.
        /// </summary>
        public static string ProjectScanGroupImageKey {
            get {
                return ResourceManager.GetString("ProjectScanGroupImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Projection Image Key.
        /// </summary>
        public static string ProjectionImageKey {
            get {
                return ResourceManager.GetString("ProjectionImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Rejected Image Key.
        /// </summary>
        public static string RejectedImageKey {
            get {
                return ResourceManager.GetString("RejectedImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Stereo Pair Marker Image Key.
        /// </summary>
        public static string StereoPairMarkerImageKey {
            get {
                return ResourceManager.GetString("StereoPairMarkerImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to TPS Setup Observation Image Key.
        /// </summary>
        public static string TPSSetupObservationImageKey {
            get {
                return ResourceManager.GetString("TPSSetupObservationImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Tps Technical Point Image Key.
        /// </summary>
        public static string TpsTechnicalPointImageKey {
            get {
                return ResourceManager.GetString("TpsTechnicalPointImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Tps Technical Point Reflectorless Image Key.
        /// </summary>
        public static string TpsTechnicalPointReflectorlessImageKey {
            get {
                return ResourceManager.GetString("TpsTechnicalPointReflectorlessImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Tps Tilt Compensated Point Cross Offset Image Key.
        /// </summary>
        public static string TpsTiltCompensatedPointCrossOffsetImageKey {
            get {
                return ResourceManager.GetString("TpsTiltCompensatedPointCrossOffsetImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Tps Tilt Compensated Point Default Image Key.
        /// </summary>
        public static string TpsTiltCompensatedPointDefaultImageKey {
            get {
                return ResourceManager.GetString("TpsTiltCompensatedPointDefaultImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Tps Tilt Compensated Point Geoid Image Key.
        /// </summary>
        public static string TpsTiltCompensatedPointGeoidImageKey {
            get {
                return ResourceManager.GetString("TpsTiltCompensatedPointGeoidImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Tps Tilt Compensated Point Gps Pc Setup Image Key.
        /// </summary>
        public static string TpsTiltCompensatedPointGpsPcSetupImageKey {
            get {
                return ResourceManager.GetString("TpsTiltCompensatedPointGpsPcSetupImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Tps Tilt Compensated Point Height Offset Image Key.
        /// </summary>
        public static string TpsTiltCompensatedPointHeightOffsetImageKey {
            get {
                return ResourceManager.GetString("TpsTiltCompensatedPointHeightOffsetImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Tps Tilt Compensated Point Image Key.
        /// </summary>
        public static string TpsTiltCompensatedPointImageKey {
            get {
                return ResourceManager.GetString("TpsTiltCompensatedPointImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Tps Tilt Compensated Point Inner Orientation Image Key.
        /// </summary>
        public static string TpsTiltCompensatedPointInnerOrientationImageKey {
            get {
                return ResourceManager.GetString("TpsTiltCompensatedPointInnerOrientationImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Tps Tilt Compensated Point Length Offset Image Key.
        /// </summary>
        public static string TpsTiltCompensatedPointLengthOffsetImageKey {
            get {
                return ResourceManager.GetString("TpsTiltCompensatedPointLengthOffsetImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Tps Tilt Compensated Point Lens Image Key.
        /// </summary>
        public static string TpsTiltCompensatedPointLensImageKey {
            get {
                return ResourceManager.GetString("TpsTiltCompensatedPointLensImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Tps Tilt Compensated Point Next Station Point1 Image Key.
        /// </summary>
        public static string TpsTiltCompensatedPointNextStationPoint1ImageKey {
            get {
                return ResourceManager.GetString("TpsTiltCompensatedPointNextStationPoint1ImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Tps Tilt Compensated Point Next Station Point2 Image Key.
        /// </summary>
        public static string TpsTiltCompensatedPointNextStationPoint2ImageKey {
            get {
                return ResourceManager.GetString("TpsTiltCompensatedPointNextStationPoint2ImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Tps Tilt Compensated Point Next Station Point3 Image Key.
        /// </summary>
        public static string TpsTiltCompensatedPointNextStationPoint3ImageKey {
            get {
                return ResourceManager.GetString("TpsTiltCompensatedPointNextStationPoint3ImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Tps Tilt Compensated Point Node Image Key.
        /// </summary>
        public static string TpsTiltCompensatedPointNodeImageKey {
            get {
                return ResourceManager.GetString("TpsTiltCompensatedPointNodeImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Tps Tilt Compensated Point Node Reflectorless Image Key.
        /// </summary>
        public static string TpsTiltCompensatedPointNodeReflectorlessImageKey {
            get {
                return ResourceManager.GetString("TpsTiltCompensatedPointNodeReflectorlessImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Tps Tilt Compensated Point Outer Orientation Image Key.
        /// </summary>
        public static string TpsTiltCompensatedPointOuterOrientationImageKey {
            get {
                return ResourceManager.GetString("TpsTiltCompensatedPointOuterOrientationImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Tps Tilt Compensated Point Remote Control Image Key.
        /// </summary>
        public static string TpsTiltCompensatedPointRemoteControlImageKey {
            get {
                return ResourceManager.GetString("TpsTiltCompensatedPointRemoteControlImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Tps Tilt Compensated Point Scale Image Key.
        /// </summary>
        public static string TpsTiltCompensatedPointScaleImageKey {
            get {
                return ResourceManager.GetString("TpsTiltCompensatedPointScaleImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Tps Traverse Application Adjusted Image Key.
        /// </summary>
        public static string TpsTraverseApplicationAdjustedImageKey {
            get {
                return ResourceManager.GetString("TpsTraverseApplicationAdjustedImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Tps Traverse Application Image Key.
        /// </summary>
        public static string TpsTraverseApplicationImageKey {
            get {
                return ResourceManager.GetString("TpsTraverseApplicationImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Transformation Image Key.
        /// </summary>
        public static string TransformationImageKey {
            get {
                return ResourceManager.GetString("TransformationImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Transformation Set Image Key.
        /// </summary>
        public static string TransformationSetImageKey {
            get {
                return ResourceManager.GetString("TransformationSetImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Untriangulated Point Image Key.
        /// </summary>
        public static string UntriangulatedPointImageKey {
            get {
                return ResourceManager.GetString("UntriangulatedPointImageKey", resourceCulture);
            }
        }
            /// <summary>
        ///   Looks up a localized string similar to Road Element Image Key.
        /// </summary>
        public static string RoadElementImageKey {
            get {
                return ResourceManager.GetString("RoadElementImageKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Road Image Key.
        /// </summary>
        public static string RoadImageKey {
            get {
                return ResourceManager.GetString("RoadImageKey", resourceCulture);
            }
        }
            /// <summary>
        ///   Looks up a localized string similar to Vertical Alignment Image Key.
        /// </summary>
        public static string VerticalAlignmentImageKey {
            get {
                return ResourceManager.GetString("VerticalAlignmentImageKey", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to SBG Localization
        /// </summary>
        public static string Import_format_sbg {
            get {
                return ResourceManager.GetString("Import_format_sbg", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to The height adjustment of {0} can't be converted.
        /// </summary>
        public static string Import_Aproximation1D_ConversionNotPossible {
            get {
                return ResourceManager.GetString("Import_Aproximation1D_ConversionNotPossible", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to The projection's scale is not supported; the projection is ignored.
        /// </summary>
        public static string Import_Scale_Ignored {
            get {
                return ResourceManager.GetString("Import_Scale_Ignored", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to The projection kind {0} is not supported.
        /// </summary>
        public static string Import_ProjectionKind_NotSupported {
            get {
                return ResourceManager.GetString("Import_ProjectionKind_NotSupported", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to The rectified skewed orthometric projection is imported without a check of its dimensions.
        /// </summary>
        public static string Import_RectifiedSkewedOrthometric_NoDimensionCheck {
            get {
                return ResourceManager.GetString("Import_RectifiedSkewedOrthometric_NoDimensionCheck", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to The datum transformation direction {0} is not supported.
        /// </summary>
        public static string SBG_Import_Direction_not_supported {
            get {
                return ResourceManager.GetString("SBG_Import_Direction_not_supported", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to The ellipsoid is not defined.
        /// </summary>
        public static string Ellipsoid_not_defined {
            get {
                return ResourceManager.GetString("Ellipsoid_not_defined", resourceCulture);
            }
        }
    }
}
