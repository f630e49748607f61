namespace Alrinor.Sprout.Dom.Properties
{
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um Änderungen hinzuzufügen oder zu entfernen, bearbeiten Sie die ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    public partial class Resources
    {
        public static string PositionKind_Code
            => (string)ResourceManager.GetString("PositionKind_Code", resourceCulture);

        public static string PositionKind_Navigated
            => (string)ResourceManager.GetString("PositionKind_Navigated", resourceCulture);

        public static string PositionKind_NoSolution
            => (string)ResourceManager.GetString("PositionKind_NoSolution", resourceCulture);

        public static string PositionKind_PhaseFixed
            => (string)ResourceManager.GetString("PositionKind_PhaseFixed", resourceCulture);

        public static string PositionKind_PhaseFloat
            => ResourceManager.GetString("PositionKind_PhaseFloat", resourceCulture);

        public static string PositionKind_Unknown
            => (string)ResourceManager.GetString("PositionKind_Unknown", resourceCulture);

        public static string PositionKind_xRTK
            => (string)ResourceManager.GetString("PositionKind_xRTK", resourceCulture);

        public static string PositionReferenceKind_AntennaReferencePoint
            => ((global::System.Resources.ResourceManager)ResourceManager).GetString("PositionReferenceKind_AntennaReferencePoint", resourceCulture);

        public static string PositionReferenceKind_L1PhaseCenter
            => (string)ResourceManager.GetString("PositionReferenceKind_L1PhaseCenter", resourceCulture);

        public static string PositionReferenceKind_Marker
            => ((global::System.Resources.ResourceManager)ResourceManager).GetString("PositionReferenceKind_Marker", resourceCulture);

        public static string PositionReferenceKind_Unknown
            => ((global::System.Resources.ResourceManager)ResourceManager).GetString("PositionReferenceKind_Unknown", resourceCulture);

        public static string PowerOfTest_Beta70
            => ResourceManager.GetString("PowerOfTest_Beta70", resourceCulture);

        public static string PowerOfTest_Beta80
            => (string)ResourceManager.GetString("PowerOfTest_Beta80", resourceCulture);

        public static string PowerOfTest_Beta90
            => ((global::System.Resources.ResourceManager)ResourceManager).GetString("PowerOfTest_Beta90", resourceCulture);

        public static string PreAnalysisKind_ApproximateObservations
            => (string)ResourceManager.GetString("PreAnalysisKind_ApproximateObservations", resourceCulture);

        public static string PreAnalysisKind_ConfigurationDefects
            => (string)ResourceManager.GetString("PreAnalysisKind_ConfigurationDefects", resourceCulture);

        public static string PreAnalysisKind_IdenticalObservations
            => (string)ResourceManager.GetString("PreAnalysisKind_IdenticalObservations", resourceCulture);

        public static string PreAnalysisKind_IdenticalStations
            => (string)ResourceManager.GetString("PreAnalysisKind_IdenticalStations", resourceCulture);

        public static string PreAnalysisKind_Repeatability
            => (string)ResourceManager.GetString("PreAnalysisKind_Repeatability", resourceCulture);

        public static string PreAnalysisKind_TotalStationAngles
            => ResourceManager.GetString("PreAnalysisKind_TotalStationAngles", resourceCulture);

        public static string PreAnalysisKind_TotalStationAveraging
            => (string)ResourceManager.GetString("PreAnalysisKind_TotalStationAveraging", resourceCulture);

        public static string PreAnalysisKind_Undefined
            => (string)ResourceManager.GetString("PreAnalysisKind_Undefined", resourceCulture);

        public static string PredefinedDataSource
            => ((global::System.Resources.ResourceManager)ResourceManager).GetString("PredefinedDataSource", resourceCulture);

        public static string PredefinedLayer
            => (string)ResourceManager.GetString("PredefinedLayer", resourceCulture);

        public static string ProcessingMode_Fast
            => (string)ResourceManager.GetString("ProcessingMode_Fast", resourceCulture);

        public static string ProcessingMode_Precise
            => (string)ResourceManager.GetString("ProcessingMode_Precise", resourceCulture);

        public static string ProcessingMode_Unknown
            => ((global::System.Resources.ResourceManager)ResourceManager).GetString("ProcessingMode_Unknown", resourceCulture);

        public static string ProcessingTool_AutoProcessing
            => ((global::System.Resources.ResourceManager)ResourceManager).GetString("ProcessingTool_AutoProcessing", resourceCulture);

        public static string ProcessingTool_InitAutomatic
            => (string)ResourceManager.GetString("ProcessingTool_InitAutomatic", resourceCulture);

        public static string ProcessingTool_InitOnKnownMarker
            => (string)ResourceManager.GetString("ProcessingTool_InitOnKnownMarker", resourceCulture);

        public static string ProcessingTool_Reference
            => (string)ResourceManager.GetString("ProcessingTool_Reference", resourceCulture);

        public static string ProcessingTool_SPP
            => (string)ResourceManager.GetString("ProcessingTool_SPP", resourceCulture);

        public static string ProcessingTool_Unknown
            => (string)ResourceManager.GetString("ProcessingTool_Unknown", resourceCulture);

        public static string Projection
            => ((global::System.Resources.ResourceManager)ResourceManager).GetString("Projection", resourceCulture);

        public static string ProjectionKind_CassiniSoldner
            => ((global::System.Resources.ResourceManager)ResourceManager).GetString("ProjectionKind_CassiniSoldner", resourceCulture);

        public static string ProjectionKind_Customized
            => (string)ResourceManager.GetString("ProjectionKind_Customized", resourceCulture);

        public static string ProjectionKind_DoubleStereographic
            => (string)ResourceManager.GetString("ProjectionKind_DoubleStereographic", resourceCulture);

        public static string ProjectionKind_Lambert
            => (string)ResourceManager.GetString("ProjectionKind_Lambert", resourceCulture);

        public static string ProjectionKind_Lambert2
            => ((global::System.Resources.ResourceManager)ResourceManager).GetString("ProjectionKind_Lambert2", resourceCulture);

        public static string ProjectionKind_Mercator
            => (string)ResourceManager.GetString("ProjectionKind_Mercator", resourceCulture);

        public static string ProjectionKind_ObliqueMercator
            => ((global::System.Resources.ResourceManager)ResourceManager).GetString("ProjectionKind_ObliqueMercator", resourceCulture);

        public static string ProjectionKind_PolarStereographic
            => (string)ResourceManager.GetString("ProjectionKind_PolarStereographic", resourceCulture);

        public static string ProjectionKind_RectifiedSkewedOrthometric
            => (string)ResourceManager.GetString("ProjectionKind_RectifiedSkewedOrthometric", resourceCulture);

        public static string ProjectionKind_TraverseMercator
            => (string)ResourceManager.GetString("ProjectionKind_TraverseMercator", resourceCulture);

        public static string ProjectionKind_TraverseMercatorSRS
            => (string)ResourceManager.GetString("ProjectionKind_TraverseMercatorSRS", resourceCulture);

        public static string ProjectionKind_Utm
            => (string)ResourceManager.GetString("ProjectionKind_Utm", resourceCulture);

        public static string ProjectionParam
            => ResourceManager.GetString("ProjectionParam", resourceCulture);

        public static string ProjectMetadata
            => (string)ResourceManager.GetString("ProjectMetadata", resourceCulture);

        public static string ProjectReference
            => (string)ResourceManager.GetString("ProjectReference", resourceCulture);

        public static string Quad
            => (string)ResourceManager.GetString("Quad", resourceCulture);

        public static string QuadList
            => (string)ResourceManager.GetString("QuadList", resourceCulture);

        public static string QuadMesh
            => (string)ResourceManager.GetString("QuadMesh", resourceCulture);

        public static string Quality
            => (string)ResourceManager.GetString("Quality", resourceCulture);

        public static string RectifiedSkewedOrthometric
            => (string)ResourceManager.GetString("RectifiedSkewedOrthometric", resourceCulture);

        public static string Residual
            => (string)ResourceManager.GetString("Residual", resourceCulture);

        public static string ResidualDistributionKind_Distance
            => ((global::System.Resources.ResourceManager)ResourceManager).GetString("ResidualDistributionKind_Distance", resourceCulture);

        public static string ResidualDistributionKind_InverseHeight
            => ((global::System.Resources.ResourceManager)ResourceManager).GetString("ResidualDistributionKind_InverseHeight", resourceCulture);

        public static string ResidualDistributionKind_MultiQuadratic
            => (string)ResourceManager.GetString("ResidualDistributionKind_MultiQuadratic", resourceCulture);

        public static string ResidualDistributionKind_None
            => (string)ResourceManager.GetString("ResidualDistributionKind_None", resourceCulture);

        public static string ResidualDistributionKind_SquareDistance
            => (string)ResourceManager.GetString("ResidualDistributionKind_SquareDistance", resourceCulture);

        public static string ResidualDistributionKind_SquareRootDistancePow3
            => (string)ResourceManager.GetString("ResidualDistributionKind_SquareRootDistancePow3", resourceCulture);

        public static string Resolution_Eight
            => (string)ResourceManager.GetString("Resolution_Eight", resourceCulture);

        public static string Resolution_Full
            => (string)ResourceManager.GetString("Resolution_Full", resourceCulture);

        public static string Resolution_Half
            => (string)ResourceManager.GetString("Resolution_Half", resourceCulture);

        public static string Resolution_Quarter
            => (string)ResourceManager.GetString("Resolution_Quarter", resourceCulture);

        public static string Resolution_Undefined
            => (string)ResourceManager.GetString("Resolution_Undefined", resourceCulture);

        public static string Result
            => (string)ResourceManager.GetString("Result", resourceCulture);

        public static string RinexVersions_Unknown
            => (string)ResourceManager.GetString("RinexVersions_Unknown", resourceCulture);

        public static string RinexVersions_Version210
            => (string)ResourceManager.GetString("RinexVersions_Version210", resourceCulture);

        public static string RinexVersions_Version211
            => ((global::System.Resources.ResourceManager)ResourceManager).GetString("RinexVersions_Version211", resourceCulture);

        public static string RinexVersions_Version212
            => (string)ResourceManager.GetString("RinexVersions_Version212", resourceCulture);

        public static string RinexVersions_Version300
            => ((global::System.Resources.ResourceManager)ResourceManager).GetString("RinexVersions_Version300", resourceCulture);

        public static string RinexVersions_Version301
            => (string)ResourceManager.GetString("RinexVersions_Version301", resourceCulture);

        public static string RinexVersions_Version302
            => (string)ResourceManager.GetString("RinexVersions_Version302", resourceCulture);

        public static string RinexVersions_Version303
            => (string)ResourceManager.GetString("RinexVersions_Version303", resourceCulture);

        public static string RinexVersions_Version304
            => (string)ResourceManager.GetString("RinexVersions_Version304", resourceCulture);

        public static string Road
            => ((global::System.Resources.ResourceManager)ResourceManager).GetString("Road", resourceCulture);

        public static string RoadElement
            => (string)ResourceManager.GetString("RoadElement", resourceCulture);

        public static string RoadElementComponent
            => (string)ResourceManager.GetString("RoadElementComponent", resourceCulture);

        public static string RoadElementGroup
            => ((global::System.Resources.ResourceManager)ResourceManager).GetString("RoadElementGroup", resourceCulture);

        public static string RoadStakeoutKind_CheckCrown
            => (string)ResourceManager.GetString("RoadStakeoutKind_CheckCrown", resourceCulture);

        public static string RoadStakeoutKind_CheckDTM
            => (string)ResourceManager.GetString("RoadStakeoutKind_CheckDTM", resourceCulture);

        public static string RoadStakeoutKind_CheckLayer
            => ((global::System.Resources.ResourceManager)ResourceManager).GetString("RoadStakeoutKind_CheckLayer", resourceCulture);

        public static string RoadStakeoutKind_CheckLocalManualSlope
            => (string)ResourceManager.GetString("RoadStakeoutKind_CheckLocalManualSlope", resourceCulture);

        public static string RoadStakeoutKind_CheckManualSlope
            => (string)ResourceManager.GetString("RoadStakeoutKind_CheckManualSlope", resourceCulture);

        public static string RoadStakeoutKind_CheckSlope
            => (string)ResourceManager.GetString("RoadStakeoutKind_CheckSlope", resourceCulture);

        public static string RoadStakeoutKind_CheckStringline
            => (string)ResourceManager.GetString("RoadStakeoutKind_CheckStringline", resourceCulture);

        public static string RoadStakeoutKind_CheckXSlope
            => (string)ResourceManager.GetString("RoadStakeoutKind_CheckXSlope", resourceCulture);

        public static string RoadStakeoutKind_StakeCrown
            => (string)ResourceManager.GetString("RoadStakeoutKind_StakeCrown", resourceCulture);

        public static string RoadStakeoutKind_StakeLayer
            => (string)ResourceManager.GetString("RoadStakeoutKind_StakeLayer", resourceCulture);

        public static string RoadStakeoutKind_StakeLocalManualSlope
            => ((global::System.Resources.ResourceManager)ResourceManager).GetString("RoadStakeoutKind_StakeLocalManualSlope", resourceCulture);

        public static string RoadStakeoutKind_StakeManualSlope
            => ((global::System.Resources.ResourceManager)ResourceManager).GetString("RoadStakeoutKind_StakeManualSlope", resourceCulture);

        public static string RoadStakeoutKind_StakeSlope
            => ((global::System.Resources.ResourceManager)ResourceManager).GetString("RoadStakeoutKind_StakeSlope", resourceCulture);

        public static string RoadStakeoutKind_StakeStringline
            => (string)ResourceManager.GetString("RoadStakeoutKind_StakeStringline", resourceCulture);

        public static string RoadStakeoutKind_StakeXSlope
            => ((global::System.Resources.ResourceManager)ResourceManager).GetString("RoadStakeoutKind_StakeXSlope", resourceCulture);

        public static string SatelliteSystem_Automatic
            => (string)ResourceManager.GetString("SatelliteSystem_Automatic", resourceCulture);

        public static string SatelliteSystem_Beidou
            => (string)ResourceManager.GetString("SatelliteSystem_Beidou", resourceCulture);

        public static string SatelliteSystem_Galileo
            => ((global::System.Resources.ResourceManager)ResourceManager).GetString("SatelliteSystem_Galileo", resourceCulture);

        public static string SatelliteSystem_Glonass
            => ((global::System.Resources.ResourceManager)ResourceManager).GetString("SatelliteSystem_Glonass", resourceCulture);

        public static string SatelliteSystem_GPS
            => (string)ResourceManager.GetString("SatelliteSystem_GPS", resourceCulture);

        public static string SatelliteSystem_None
            => ((global::System.Resources.ResourceManager)ResourceManager).GetString("SatelliteSystem_None", resourceCulture);

        public static string SatelliteSystem_QZSS
            => (string)ResourceManager.GetString("SatelliteSystem_QZSS", resourceCulture);

        public static string SatelliteSystem_SBAS
            => (string)ResourceManager.GetString("SatelliteSystem_SBAS", resourceCulture);

        public static string SatelliteSystem_Unknown
            => ((global::System.Resources.ResourceManager)ResourceManager).GetString("SatelliteSystem_Unknown", resourceCulture);

        public static string Scan
            => (string)ResourceManager.GetString("Scan", resourceCulture);

        public static string ScanDefinitionPoint
            => ((global::System.Resources.ResourceManager)ResourceManager).GetString("ScanDefinitionPoint", resourceCulture);

        public static string ScanDirection_Horizontal
            => (string)ResourceManager.GetString("ScanDirection_Horizontal", resourceCulture);

        public static string ScanDirection_Undefined
            => ResourceManager.GetString("ScanDirection_Undefined", resourceCulture);

        public static string ScanDirection_Vertical
            => (string)ResourceManager.GetString("ScanDirection_Vertical", resourceCulture);

        public static string ScanDistanceFilterKind_Max
            => (string)ResourceManager.GetString("ScanDistanceFilterKind_Max", resourceCulture);

        public static string ScanDistanceFilterKind_Min
            => (string)ResourceManager.GetString("ScanDistanceFilterKind_Min", resourceCulture);

        public static string ScanDistanceFilterKind_MinMax
            => (string)ResourceManager.GetString("ScanDistanceFilterKind_MinMax", resourceCulture);

        public static string ScanDistanceFilterKind_None
            => (string)ResourceManager.GetString("ScanDistanceFilterKind_None", resourceCulture);

        public static string ScanGroup
            => (string)ResourceManager.GetString("ScanGroup", resourceCulture);

        public static string ScanKind_Dome
            => (string)ResourceManager.GetString("ScanKind_Dome", resourceCulture);

        public static string ScanKind_Line
            => (string)ResourceManager.GetString("ScanKind_Line", resourceCulture);

        public static string ScanKind_PointList
            => ResourceManager.GetString("ScanKind_PointList", resourceCulture);

        public static string ScanKind_Polygonal
            => (string)ResourceManager.GetString("ScanKind_Polygonal", resourceCulture);

        public static string ScanKind_Rectangular
            => (string)ResourceManager.GetString("ScanKind_Rectangular", resourceCulture);

        public static string ScanKind_Undefined
            => (string)ResourceManager.GetString("ScanKind_Undefined", resourceCulture);

        public static string ScanMode_Continuous
            => ((global::System.Resources.ResourceManager)ResourceManager).GetString("ScanMode_Continuous", resourceCulture);
    }
}
