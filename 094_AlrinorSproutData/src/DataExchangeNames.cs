namespace Alrinor.Sprout.Data
{
    /// <summary>
    /// Defines the content kinds of an ascii export column
    /// </summary>
    public enum ColumnContentKind
    {
        /// <summary>
        /// The unused
        /// </summary>
        Unused,
        /// <summary>
        /// The point identifier
        /// </summary>
        PointId,
        /// <summary>
        /// The point role
        /// </summary>
        PointRole,
        /// <summary>
        /// The code
        /// </summary>
        Code,
        /// <summary>
        /// The code description
        /// </summary>
        CodeDescription,
        /// <summary>
        /// The code group
        /// </summary>
        CodeGroup,
        /// <summary>
        /// The code information (three fields)
        /// </summary>
        CodeInformation,
        /// <summary>
        /// The attribute name
        /// </summary>
        AttributeName,
        /// <summary>
        /// The attribute value
        /// </summary>
        AttributeValue,
        /// <summary>
        /// The attribute name value (two fields)
        /// </summary>
        AttributeNameValue,
        /// <summary>
        /// The annotation 1
        /// </summary>
        Annotation1,
        /// <summary>
        /// The annotation 2
        /// </summary>
        Annotation2,
        /// <summary>
        /// The annotation 3
        /// </summary>
        Annotation3,
        /// <summary>
        /// The annotation 4
        /// </summary>
        Annotation4,
        /// <summary>
        /// The easting
        /// </summary>
        Easting,
        /// <summary>
        /// The northing
        /// </summary>
        Northing,
        /// <summary>
        /// The ortho height
        /// </summary>
        OrthometricHeight,
        /// <summary>
        /// The geoid separation value
        /// </summary>
        GeoidSeparation,
        /// <summary>
        /// The x
        /// </summary>
        X,
        /// <summary>
        /// The y
        /// </summary>
        Y,
        /// <summary>
        /// The z
        /// </summary>
        Z,
        /// <summary>
        /// The longitude
        /// </summary>
        Longitude,
        /// <summary>
        /// The latitude
        /// </summary>
        Latitude,
        /// <summary>
        /// The ellipsoidal height
        /// </summary>
        EllipsoidalHeight,
        /// <summary>
        /// The wg s84 latitude
        /// </summary>
        WGS84Latitude,
        /// <summary>
        /// The wg s84 longitude
        /// </summary>
        WGS84Longitude,
        /// <summary>
        /// The wg s84 ellipsoidal height
        /// </summary>
        WGS84EllipsoidalHeight,
        /// <summary>
        /// The WGS84 cartesian X
        /// </summary>
        WGS84CartesianX,
        /// <summary>
        /// The WGS84 cartesian y
        /// </summary>
        WGS84CartesianY,
        /// <summary>
        /// The WGS84 cartesian z
        /// </summary>
        WGS84CartesianZ,
        /// <summary>
        /// The date time
        /// </summary>
        DateTime,
        /// <summary>
        /// The quality1d
        /// </summary>
        Quality1D,
        /// <summary>
        /// The quality2d
        /// </summary>
        Quality2D,
        /// <summary>
        /// The quality3d
        /// </summary>
        Quality3D,
        /// <summary>
        /// The standard deviation x
        /// </summary>
        StandardDeviationX,
        /// <summary>
        /// The standard deviation y
        /// </summary>
        StandardDeviationY,
        /// <summary>
        /// The standard deviation z
        /// </summary>
        StandardDeviationZ,
        /// <summary>
        /// The standard deviation easting
        /// </summary>
        StandardDeviationEasting,
        /// <summary>
        /// The standard deviation northing
        /// </summary>
        StandardDeviationNorthing,
        /// <summary>
        /// The standard deviation orthoheight
        /// </summary>
        StandardDeviationOrthoHeight,
        /// <summary>
        /// The standard deviation latitude
        /// </summary>
        StandardDeviationLatitude,
        /// <summary>
        /// The standard deviation longitude
        /// </summary>
        StandardDeviationLongitude,
        /// <summary>
        /// The standard deviation ellipsoidal height
        /// </summary>
        StandardDeviationEllipsoidalHeight,
        /// <summary>
        /// The standard deviation wgs84 latitude
        /// </summary>
        StandardDeviationWGS84Latitude,
        /// <summary>
        /// The standard deviation wgs84 longitude
        /// </summary>
        StandardDeviationWGS84Longitude,
        /// <summary>
        /// The standard deviation wgs84 ellipsoidal height
        /// </summary>
        StandardDeviationWGS84EllipsoidalHeight,
        /// <summary>
        /// The standard deviation wgs84 cartesian x
        /// </summary>
        StandardDeviationWGS84CartesianX,
        /// <summary>
        /// The standard deviation wgs84 cartesian y
        /// </summary>
        StandardDeviationWGS84CartesianY,
        /// <summary>
        /// The standard deviation wgs84 cartesian z
        /// </summary>
        StandardDeviationWGS84CartesianZ,
        /// <summary>
        /// The target height
        /// </summary>
        TargetHeight,
        /// <summary>
        /// The project easting
        /// </summary>
        ProjectEasting,
        /// <summary>
        /// The project northing
        /// </summary>
        ProjectNorthing,
        /// <summary>
        /// The avg combined scale factor
        /// </summary>
        AverageCombinedScaleFactor,
        /// <summary>
        /// The projection scale factor
        /// </summary>
        ProjectionScaleFactor,
        /// <summary>
        /// The elevation scale factor
        /// </summary>
        ElevationScaleFactor,
        /// <summary>
        /// The feature
        /// </summary>
        Feature,
        /// <summary>
        /// The special code
        /// </summary>
        SpecialCode,
        /// <summary>
        /// The linework role
        /// </summary>
        LineworkRole,
        /// <summary>
        /// The reference station identifier
        /// </summary>
        ReferenceStationId,
        /// <summary>
        /// The number of used satellites
        /// </summary>
        NumUsedSatellites,
        /// <summary>
        /// The horizontal slope distance
        /// </summary>
        HzSlopeDist,
        /// <summary>
        /// The number of epochs
        /// </summary>
        NumEpochs,
        /// <summary>
        /// The convergence angle
        /// </summary>
        ConvergenceAngle,

        /// <summary>
        /// The height in the local system
        /// </summary>
        LocalHeight,

        /// <summary>
        /// The point information (note)
        /// </summary>
        Info,

        /// <summary>
        /// The free code name
        /// </summary>
        FreeCodeName,

        // Appended for 122 (the ASCII template editors' column generation; they use these beside the names above):
        AccuracyH,
        AccuracyV,
        Antenna,
        AntennaHeight,
        Antennaheight,
        Attribute,
        AttributeStore,
        Comment,
        ControlPointClass,
        ControlPointName,
        DecimalHoursTwoBlanks,
        DecimalRadiansTwoBlanks,
        DegreesSignTwoBlanks,
        Deleted,
        DeviceName,
        DeviceType,
        EastWestDifferenceFromPrevious,
        EastingStdDev,
        EllipsoidalHeightStdDev,
        Ellipsoidical_Height,
        EntityID,
        EntityType,
        FeatureCode,
        FileName,
        Geocentric_X,
        Geocentric_Y,
        Geocentric_Z,
        Geodetic_Latitude,
        Geodetic_Longitude,
        GlobalLand41LatitudeDegreesLongitudeDegreesHeight,
        Height,
        Height95Percent,
        HorizontalAngle,
        Lat,
        LatStdDev,
        LatitudeDegreesMetersMetersPointCode,
        LatitudeHemisphereIndicator,
        LeastEasting,
        Line,
        LineIndex,
        Local_Ellipsoidical_Height,
        Local_Geocentric_X,
        Local_Geocentric_Y,
        Local_Geocentric_Z,
        Local_Geodetic_Latitude,
        Local_Geodetic_Longitude,
        Lon,
        LonStdDev,
        None,
        NorthMetersEastMetersPointCode,
        NorthShiftTwoBlanks,
        NorthSouthDifferenceFromPrevious,
        NorthingStdDev,
        OrthometricHeightStdDev,
        Orthometric_Height,
        Other,
        POD,
        PointCrs,
        PointCrsDef,
        PointEasting,
        PointGridScale,
        PointHeight,
        PointHorPrecision,
        PointLatitude,
        PointLocalUtmZone,
        PointLongitude,
        PointNorthing,
        PointRoleAbbreviation,
        PointUtmZone,
        PointVerPrecision,
        PointX,
        PointY,
        PointZ,
        PositionList,
        Postprocessed,
        PrecisionIndicator,
        QualityCode,
        QualityIndex,
        ReflectorHeightAboveGround,
        ReflectorHeightAboveMark,
        ReflectorName,
        Remark,
        Rotation,
        SlopeDistance,
        StartDateTime,
        Status,
        TextValue,
        TotalStation,
        Undefined,
        UndulationOfTheGeoid,
        Verification,
        VerticalAngle,
        WGS84_Height,
        WGS84_HeightStdDev,
        WGS84_Latitude,
        WGS84_LatitudeStdDev,
        WGS84_Longitude,
        WGS84_LongitudeStdDev,
        WGS84_X,
        WGS84_XStdDev,
        WGS84_Y,
        WGS84_YStdDev,
        WGS84_Z,
        WGS84_ZStdDev,
        XStdDev,
        YStdDev,
        ZStdDev,
    }

    /// <summary>
    /// Defines possible audit information levels
    /// </summary>
    public enum DataAuditInfoLevel
    {
        /// <summary>
        ///  Audit information level is not defined
        /// </summary>
        Undefined,
        /// <summary>
        /// The audit info
        /// </summary>
        Info,
        /// <summary>
        /// The audit warning
        /// </summary>
        Warning,
        /// <summary>
        /// The audit error
        /// </summary>
        Error,
        // Names that 122 (Alrinor.Sprout.Windows.Components.Tools) uses.
        Success
    }

    /// <summary>
    /// Defines data export file overwriting kind
    /// </summary>
    public enum DataExportFileOverwritingKind
    {
        /// <summary>
        /// Exporter doesn't have files for overwriting
        /// </summary>
        NoFile,

        /// <summary>
        /// Exporter has only single file for overwriting
        /// </summary>
        MainFile,

        /// <summary>
        /// Exporter has multiple files for overwriting
        /// </summary>
        AdditionalFiles,

        /// <summary>
        /// Exporter has single file which can't be overwriting
        /// </summary>
        MainFileCanNotOverride = 4,

        /// <summary>
        /// Exporter has multiple files which can't be overwriting
        /// </summary>
        AdditionalFilesCanNotOverride = 5,

        /// <summary>
        /// Exporter overwriting state is unknown
        /// </summary>
        Unknown = -1,
        // Names that 122 (Alrinor.Sprout.Windows.Components.Tools) uses.
        None = 6,
        Overwrite = 7
    }

    /// <summary>
    /// List of public data export names
    /// </summary>
    public static class DataExportNames
    {
        /// <summary>
        /// The name of the dbx export data connector.
        /// </summary>
        public const string Dbx = "SmartWorx";

        /// <summary>
        /// The name of the System 1200 export data connector.
        /// </summary>
        public const string DbxSystem1200 = "System1200";

        /// <summary>
        /// The name of the Ellipse Neo export data connector.
        /// </summary>
        public const string EllipseNeo = "EllipseNeo";

        /// <summary>
        /// The name of the IconField export data connector.
        /// </summary>
        public const string IconField = "IconField";

        /// <summary>
        /// The name of the ascii export data connector.
        /// </summary>
        public const string Ascii = "Ascii";

        /// <summary>
        /// The name of the HeXML export data connector.
        /// </summary>
        public const string HeXml15 = "HeXml15";

        /// <summary>
        /// The name of the HeXML export data connector.
        /// </summary>
        public const string HeXml16 = "HeXml16";

        /// <summary>
        /// The name of the HeXML export data connector.
        /// </summary>
        public const string HeXml17 = "HeXml17";

        /// <summary>
        /// The name of the HeXML export data connector.
        /// </summary>
        public const string HeXml18 = "HeXml18";

        /// <summary>
        /// The name of the HeXML export data connector.
        /// </summary>
        public const string HeXml19 = "HeXml19";

        /// <summary>
        /// The name of the HeXML stylesheet export data connector.
        /// </summary>
        public const string HeXmlXslt = "HeXmlXslt";

        /// <summary>
        /// The name of the LandXML export data connector.
        /// </summary>
        public const string LandXml = "LandXml";

        /// <summary>
        /// The name of the LandXML12 export data connector.
        /// </summary>
        public const string LandXml12 = "LandXml12";

        /// <summary>
        /// The name of the iCON (gsi) export data connector.
        /// </summary>
        public const string AlrinorGsi = "GSI";

        /// <summary>
        /// The name of the Alrinor XML exporter data connector.
        /// </summary>
        public const string AlrinorXml = "AlrinorXml";

        /// <summary>
        /// The name of the idex export data connector.
        /// </summary>
        public const string Idex = "TS02/06/09";

        /// <summary>
        /// Name of the Elmenex AiProFlight export data connector.
        /// </summary>
        public const string ElmenexAiProFlight = "ElmenexAiProFlightDataExport";

        /// <summary>
        /// Name of the predefined Antex export data connector.
        /// </summary>
        public const string Antex = "Antex";

        /// <summary>
        /// Name of the predefined ListAnt export data connector.
        /// </summary>
        public const string ListAnt = "LIST.ANT";

        /// <summary>
        /// The name of the predefined GNSS antenna export data connector.
        /// </summary>
        public const string PredefinedGNSSAntenna = "InfinityPredefinedGNSSAntennaExporter";

        /// <summary>
        /// The name of the rinex export data connector.
        /// </summary>
        public const string Rinex = "RINEX";

        /// <summary>
        /// The name of the NGS blue book export data connector.
        /// </summary>
        public const string NGSBlueBook = "NGSBlueBook";

        /// <summary>
        /// The name of the ski export data connector.
        /// </summary>
        public const string SkiAscii = "SkiAscii";

        /// <summary>
        /// The name of template export data connector.
        /// </summary>
        public const string TemplateData = "TemplateDataExport";

        /// <summary>
        /// The name of the geomos now export data connector.
        /// </summary>
        public const string GeomosNow = "GeoMoSNow";

        /// <summary>
        /// The name of the save report as export data connector.
        /// </summary>
        public const string ReportExporter = "SaveReportAsExporter";

        /// <summary>
        /// The name of LIN export data
        /// </summary>
        public const string Lin = "AutoCad LIN";

        /// <summary>
        /// The name of export data connector for ODA dwg.
        /// </summary>
        public const string OdaDwg = "AutoCAD 2007 - (*.dwg)";

        /// <summary>
        /// The name of export data connector for ODA dxf.
        /// </summary>
        public const string OdaDxf = "AutoCAD 2007 - (*.dxf)";

        /// <summary>
        /// The name of export data connector for ODA dgn.
        /// </summary>
        public const string OdaDgn = "Bentley DGN";

        /// <summary>
        /// The name of GNSS Obstruction data exporter.
        /// </summary>
        public const string GNSSObstruction = "GNSSObstruction";

        /// <summary>
        /// The ESRI GNSS Obstruction Ascii exporter name.
        /// </summary>
        public const string GNSSObstructionAscii = "GNSSObstructionAscii";

        /// <summary>
        /// The name of the id for text GNSS Obstruction exporter name.
        /// </summary>
        public const string GNSSObstructionTxt = "GNSSObstructionTxt";

        /// <summary>
        /// The name of the trimble code table exporter.
        /// </summary>
        public const string TrimbleFeatureCodingXml = "TrimbleFeatureCodingXml";

        /// <summary>
        /// The name of the trimble Job File exporter.
        /// </summary>
        public const string TrimbleJobXml = "TrimbleJobXml";

        /// <summary>
        /// The name of the jetstream DC exporter.
        /// </summary>
        public const string TrimbleDc = "TrimbleDC";

        /// <summary>
        /// The name of the transformationset exporter.
        /// </summary>
        public const string TrfSet = "Coordinate Systems";

        /// <summary>
        /// The name of the transformationsetzip exporter.
        /// </summary>
        public const string TrfSetZip = "Coordinate Systems Zip";

        /// <summary>
        /// The name of the ALRINOR localization LOK exporter.
        /// </summary>
        public const string SbgLocalization = "SBGLocalizationLOK";

        /// <summary>
        /// The name of the kml exporter.
        /// </summary>
        public const string Kml = "Kml";

        /// <summary>
        /// The name of the kmz exporter.
        /// </summary>
        public const string Kmz = "Kmz";

        /// <summary>
        /// The name of the raster image exporter.
        /// </summary>
        public const string Images = "Image";

        /// <summary>
        /// The name of the georeferenced image exporter.
        /// </summary>
        public const string ImagesGeoreferenced = "GeoreferencedImage";

        /// <summary>
        /// The name of the DEM exporter.
        /// </summary>
        public const string ImagesDem = "DEM";

        /// <summary>
        /// Pts file exporter name
        /// </summary>
        public const string PointCloudPts = "Point cloud - PTS (*.pts)";

        /// <summary>
        /// Ptx file exporter name
        /// </summary>
        public const string PointCloudPtx = "Point cloud - PTX (*.ptx)";

        /// <summary>
        /// Bririvo file exporter name
        /// </summary>
        public const string PointCloudBririvo = "Point cloud - BRIRIVO (*.bririvo)";

        /// <summary>
        /// Ply file exporter name
        /// </summary>
        public const string PointCloudPly = "Point cloud - PLY (*.ply)";

        /// <summary>
        /// Ptg file exporter name
        /// </summary>
        public const string PointCloudPtg = "Point cloud - PTG (*.ptx)";

        /// <summary>
        /// E57 file exporter name
        /// </summary>
        public const string PointCloudE57 = "Point cloud - E57 (*.e57)";

        /// <summary>
        /// Las file exporter name
        /// </summary>
        public const string PointCloudLas = "LiDAR - LAS (*.las)";

        /// <summary>
        /// Laz file exporter name
        /// </summary>
        public const string PointCloudLaz = "LiDAR - LAZ (*.laz)";

        /// <summary>
        /// The sdb file exporter name
        /// </summary>
        public const string PointCloudSdb = "Point cloud - Alrinor SDB (*.sdb)";

        /// <summary>
        /// The shapefile file exporter name
        /// </summary>
        public const string ShapeFile = "ShapeFile";

        /// <summary>
        /// The esri geodatabase exporter name
        /// </summary>
        public const string EsriGeodatabase = "EsriGeodatabase";

        /// <summary>
        /// The pcl file exporter name
        /// </summary>
        public const string Pcl = "PCL";

        /// <summary>
        /// The name of the code table exporter.
        /// </summary>
        public const string ZenoCodeTable = "ZenoCodeTable";

        /// <summary>
        /// The name of the code table exporter.
        /// </summary>
        public const string InfinityCodeTable = "InfinityCodeTableExporter";

        /// <summary>
        /// The name of the coordinate systems exporter.
        /// </summary>
        public const string InfinityCoordinateSystems = "InfinityCoordinateSystemsDataExporter";
    }

    /// <summary>
    /// List of export names and associated order indices
    /// </summary>
    public static class DataExportOrderIndices
    {
        /// <summary>
        /// The Dbx exporter order index
        /// </summary>
        public const int Dbx = 0;

        /// <summary>
        /// The System 1200 exporter order index
        /// </summary>
        public const int DbxSystem1200 = 1;

        /// <summary>
        /// The System 500 exporter order index
        /// </summary>
        public const int DbxSystem500 = 2;

        /// <summary>
        /// The IconField exporter order index
        /// </summary>
        public const int IconField = 3;

        /// <summary>
        /// The Ascii exporter order index
        /// </summary>
        public const int Ascii = 4;

        /// <summary>
        /// The HeXMV 1.5 exporter order index
        /// </summary>
        public const int HeXMLVersion15 = 5;

        /// <summary>
        /// The HeXMV 1.6 exporter order index
        /// </summary>
        public const int HeXMLVersion16 = 6;

        /// <summary>
        /// The HeXMV 1.7 exporter order index
        /// </summary>
        public const int HeXMLVersion17 = 7;

        /// <summary>
        /// The HeXMV 1.8 exporter order index
        /// </summary>
        public const int HeXMLVersion18 = 8;

        /// <summary>
        /// The HeXMV 1.9 exporter order index
        /// </summary>
        public const int HeXMLVersion19 = 9;

        /// <summary>
        /// The LandXml exporter order index
        /// </summary>
        public const int LandXML = 10;

        /// <summary>
        /// The alrinor GSI exporter order index
        /// </summary>
        public const int AlrinorGsi = 11;

        /// <summary>
        /// The AutoCAD dxf exporter order index
        /// </summary>
        public const int AutoCADDxf = 12;

        /// <summary>
        /// The AutoCAD dwg exporter order index
        /// </summary>
        public const int AutoCADDwg = 13;

        /// <summary>
        /// The ESRI shapefile exporter order index
        /// </summary>
        public const int EsriShapeFile = 14;

        /// <summary>
        /// The ESRI file geodatabase exporter order index
        /// </summary>
        public const int EsriFileGeodatabse = 15;

        /// <summary>
        /// The Zeno data model exporter order index
        /// </summary>
        public const int ZenoDataModel = 16;

        /// <summary>
        /// The Pointcloud pts exporter order index
        /// </summary>
        public const int PointCloudPts = 17;

        /// <summary>
        /// The Pointcloud ptx exporter order index
        /// </summary>
        public const int PointCloudPtx = 18;

        /// <summary>
        /// The Pointcloud bririvo exporter order index
        /// </summary>
        public const int PointCloudBririvo = 19;

        /// <summary>
        /// The Pointcloud ply exporter order index
        /// </summary>
        public const int PointCloudPly = 20;

        /// <summary>
        /// The Pointcloud ptg exporter order index
        /// </summary>
        public const int PointCloudPtg = 21;

        /// <summary>
        /// The Pointcloud e57 exporter order index
        /// </summary>
        public const int PointCloudE57 = 22;

        /// <summary>
        /// The Pointcloud Las exporter order index
        /// </summary>
        public const int PointCloudLas = 23;

        /// <summary>
        /// The Pointcloud Laz exporter order index
        /// </summary>
        public const int PointCloudLaz = 24;

        /// <summary>
        /// The Pointcloud alrinor sdb exporter order index
        /// </summary>
        public const int PointCloudSdb = 25;

        /// <summary>
        /// The HeXml stylesheet exporter order index
        /// </summary>
        public const int HeXMLStylesheet = 26;

        /// <summary>
        /// The transformation set exporter order index
        /// </summary>
        public const int TrfSet = 27;

        /// <summary>
        /// The transformation set zip exporter order index
        /// </summary>
        public const int TrfSetZip = 28;

        /// <summary>
        /// The trimble DC exporter order index
        /// </summary>
        public const int TrimbleDc = 29;

        /// <summary>
        /// The trimble job xml exporter order index
        /// </summary>
        public const int TrimbleJobXml = 30;

        /// <summary>
        /// The trimble feature coding xml exporter order index
        /// </summary>
        public const int TrimbleFeatureCodingXml = 31;

        /// <summary>
        /// The ALRINOR localization LOK exporter order index
        /// </summary>
        public const int SbgLocalization = 32;

        /// <summary>
        /// The kml exporter order index
        /// </summary>
        public const int Kml = 33;

        /// <summary>
        /// The kmz exporter order index
        /// </summary>
        public const int Kmz = 34;

        /// <summary>
        /// The image exporter order index
        /// </summary>
        public const int Images = 35;

        /// <summary>
        /// The georeferenced image exporter order index
        /// </summary>
        public const int GeoreferencedImages = 36;

        /// <summary>
        /// The DEM exporter order index
        /// </summary>
        public const int GeoreferencedDem = 37;

        /// <summary>
        /// The rinex exporter order index
        /// </summary>
        public const int Rinex = 38;

        /// <summary>
        /// The ski exporter order index
        /// </summary>
        public const int SkiAscii = 39;

        /// <summary>
        /// The ai pro flight exporter order index
        /// </summary>
        public const int ElmenexProFlight = 40;

        /// <summary>
        /// The template exporter order index
        /// </summary>
        public const int Template = 41;

        /// <summary>
        /// The geomos now exporter order index
        /// </summary>
        public const int GeoMosNow = 42;

        /// <summary>
        /// The ellipse neo exporter order index
        /// </summary>
        public const int ElipseNeo = 43;

        /// <summary>
        /// The antex exporter order index
        /// </summary>
        public const int Antex = 44;

        /// <summary>
        /// The list ant exporter order index
        /// </summary>
        public const int ListAnt = 45;

        /// <summary>
        /// The predefined gnss antenna exporter order index
        /// </summary>
        public const int PredefinedGNSSAntenna = 46;

        /// <summary>
        /// The idex exporter order index
        /// </summary>
        public const int AlrinorIdex = 47;
        /// <summary>
        /// The code table exporter order index
        /// </summary>
        public const int InfinityCodeTable = 48;
        /// <summary>
        /// The coordinate systems exporter order index
        /// </summary>
        public const int InfinityCoordinateSystems = 49;

        /// <summary>
        /// The GNSSObstruction exporter order index
        /// </summary>
        public const int GNSSObstruction = 50;

        /// <summary>
        /// The GNSSObstruction txt exporter order index
        /// </summary>
        public const int GNSSObstructionTxt = 51;

        /// <summary>
        /// The ESRI GNSS obstruction ascii exporter order index
        /// </summary>
        public const int GNSSObstructionAscii = 52;

        /// <summary>
        /// The NGS blue book exporter order index
        /// </summary>
        public const int NGSBlueBook = 53;

        /// <summary>
        /// The save report as exporter order index
        /// </summary>
        public const int Report = 54;
    }

    /// <summary>
    /// List of public data import names
    /// </summary>
    public static class DataImportNames
    {
        /// <summary>
        ///  The name of the dbx import data connector.
        /// </summary>
        public const string Dbx = "SmartWorx";

        /// <summary>
        /// The name of the ascii import data connector.
        /// </summary>
        public const string Ascii = "Ascii";

        /// <summary>
        /// The name of the ski import data connector.
        /// </summary>
        public const string SkiAscii = "SkiAscii";

        /// <summary>
        /// The name of the LandXml import data connector.
        /// </summary>
        public const string LandXml = "LandXml";

        /// <summary>
        /// The name of the NGS Blue Book import data connector.
        /// </summary>
        public const string NGSDigitalSurveyDataSheet = "NGSDigitalSurveyDataSheet";

        /// <summary>
        /// The name of the mdb gnss data import data connector.
        /// </summary>
        public const string Mdb = "MDB";

        /// <summary>
        /// The name of the mdbalmanac gnss data import data connector.
        /// </summary>
        public const string MdbAlmanac = "MDBALMANAC";

        /// <summary>
        /// The name of the rinex gnss data import data connector.
        /// </summary>
        public const string Rinex = "RINEX";

        /// <summary>
        /// The name of the ION gnss data import data connector.
        /// </summary>
        public const string GlobalRegionalIono = "ION";

        /// <summary>
        /// The name of the SP3 gnss data import data connector.
        /// </summary>
        public const string Sp3 = "SP3";

        /// <summary>
        /// The name of the Alrinor XML import data connector.
        /// </summary>
        public const string AlrinorXml = "AlrinorXml";

        /// <summary>
        /// The name of the GSI file data import data connector.
        /// </summary>
        public const string AlrinorGsi = "GSI";

        /// <summary>
        /// The name of the TDS rfm file data import data connector.
        /// </summary>
        public const string Tds = "TDS";

        /// <summary>
        /// The name of the idex import data connector.
        /// </summary>
        public const string Idex = "TS02/06/09";

        /// <summary>
        /// Name of the predefined Antex import data connector.
        /// </summary>
        public const string Antex = "ANTEX";

        /// <summary>
        /// Name of the predefined Antinfo import data connector.
        /// </summary>
        public const string AntInfo = "ANTINFO";

        /// <summary>
        /// The name of the GNSS Almanac exchange files
        /// </summary>
        public const string YumaAlmanac = "YUMA";

        /// <summary>
        /// The name of the predefined GNSS antenna import data connector.
        /// </summary>
        public const string PredefinedGNSSAntenna = "InfinityPredefinedGNSSAntennaImporter";

        /// <summary>
        /// The name of the Zeno mobile data import data connector.
        /// </summary>
        public const string ZenoMobileSupportedFileTypeUniqueId = "Zeno";

        /// <summary>
        /// The name of the SBG localization LOK data import data connector.
        /// </summary>
        public const string SbgLocalization = "SBGLocalizationLOK";

        /// <summary>
        /// The name of the trimble DC import data connector.
        /// </summary>
        public const string TrimbleDc = "TrimbleDC";

        /// <summary>
        /// The name of the trimble feature coding import data connector.
        /// </summary>
        public const string TrimbleFeatureCodingXml = "TrimbleFeatureCodingXml";

        /// <summary>
        /// The name of the trimble job xml import data connector.
        /// </summary>
        public const string TrimbleJobXml = "TrimbleJobXml";

        /// <summary>
        /// The name of the trimble TTM import data connector.
        /// </summary>
        public const string TrimbleTtm = "TrimbleTTM";

        /// <summary>
        /// The name of the LGO file data import data connector.
        /// </summary>
        public const string Lgo = "LGO";

        /// <summary>
        /// The name of the zipped transformation sets data import data connector.
        /// </summary>
        public const string TrfSet = "Coordinate Systems";

        /// <summary>
        /// NilimXml The name of the nilim xml import data connector.
        /// </summary>
        public const string NilimXml = "NilimXml";

        /// <summary>
        /// The name of the archive data import data connector.
        /// </summary>
        public const string ArchiveFile = "ArchiveFile";

        /// <summary>
        /// The name of the geojson data import data connector.
        /// </summary>
        public const string GeoJSON = "GeoJSON";

        /// <summary>
        /// The name of the esri geodatabase data import data connector.
        /// </summary>
        public const string EsriGeodatabase = "EsriGeodatabase";

        /// <summary>
        /// The name of the InfraGml data import data connector.
        /// </summary>
        public const string InfraGml = "InfraGml";

        /// <summary>
        /// The name of the jpeg exif with CamWorx data import data connector.
        /// </summary>
        public const string Images = "ImagesDataImport";

        /// <summary>
        /// The name of the pdf exif with CamWorx data import data connector.
        /// </summary>
        public const string PdfImage = "PdfImageDataImport";

        /// <summary>
        /// The name of the e57 pointcloud data import data connector.
        /// </summary>
        public const string E57 = "Point cloud - E57 (*.e57)";

        /// <summary>
        /// The name of the workflow archive data import data connector.
        /// </summary>
        public const string Workflow = "Workflow";

        /// <summary>
        /// The name of the AutoCad lin file import data connector.
        /// </summary>
        public const string Lin = "AutoCad LIN";

        /// <summary>
        /// The name of the code table importer.
        /// </summary>
        public const string InfinityCodeTable = "InfinityCodeTableImporter";

        /// <summary>
        /// The name of the coordinate systems zip importer.
        /// </summary>
        public const string InfinityCoordinateSystems = "InfinityCoordinateSystemsDataImporter";

        /// <summary>
        /// Name of the ODA .dwg/.dxf DataConnector.
        /// </summary>
        public const string DwgDxf = "AutoCad Data";

        /// <summary>
        /// Name of the ODA .dgn DataConnector.
        /// </summary>
        public const string OdaDgn = "Bentley DGN";

        /// <summary>
        /// The name of the elmenex importer.
        /// </summary>
        public const string Elmenex = "Aibot";

        /// <summary>
        /// The name of the ifc file importer.
        /// </summary>
        public const string Ifc = "IFC Data";

        /// <summary>
        /// The name of the shapefile file importer name.
        /// </summary>
        public const string ShapeFile = "ShapeFile";

        /// <summary>
        /// The name of the pcl file importer.
        /// </summary>
        public const string Pcl = "PCL";

        /// <summary>
        /// The name of the georeference image importer name.
        /// </summary>
        public const string GeoreferencedImagesSupportedFileTypeUniqueId = "GeoreferencedImages";
    }

    /// <summary>
    /// List of import names and associated order indices
    /// </summary>
    public static class DataImportOrderIndices
    {
        /// <summary>
        /// The Dbx importer order index
        /// </summary>
        public const int Dbx = 0;

        /// <summary>
        /// The MdbAlmanac importer order index
        /// </summary>
        public const int MdbAlmanac = 2;

        /// <summary>
        /// The Mdb importer order index
        /// </summary>
        public const int Mdb = 2;

        /// <summary>
        /// The GnssRawGroupData importer order index
        /// </summary>
        public const int GnssRawGroupData = 4;

        /// <summary>
        /// The rinex importer order index
        /// </summary>
        public const int Rinex = 5;

        /// <summary>
        /// The iono importer order index
        /// </summary>
        public const int GlobalRegionalIono = 6;

        /// <summary>
        /// The SP3 importer order index
        /// </summary>
        public const int Sp3 = 7;

        /// <summary>
        /// The LevelGroupData importer order index
        /// </summary>
        public const int LevelGroupData = 10;

        /// <summary>
        /// The Alrinor XML importer order index
        /// </summary>
        public const int AlrinorXml = 11;

        /// <summary>
        /// The alrinor GSI importer order index
        /// </summary>
        public const int AlrinorGsi = 12;

        /// <summary>
        /// The ObservationGroupData importer order index
        /// </summary>
        public const int ObservationGroupData = 20;

        /// <summary>
        /// The Tds importer order index
        /// </summary>
        public const int Tds = 21;

        /// <summary>
        /// The LandXml importer order index
        /// </summary>
        public const int LandXml = 30;

        /// <summary>
        /// The CoordinateSystemsGroupData importer order index
        /// </summary>
        public const int CoordinateSystemsGroupData = 35;

        /// <summary>
        /// The transformation set importer order index
        /// </summary>
        public const int TrfSet = 36;

        /// <summary>
        /// The Trimble DC importer order index
        /// </summary>
        public const int TrimbleDc = 37;

        /// <summary>
        /// The SBG localization importer order index
        /// </summary>
        public const int SbgLocalization = 38;

        /// <summary>
        /// The ZenoSupportedType importer order index
        /// </summary>
        public const int ZenoSupportedType = 40;

        /// <summary>
        /// The Elmenex importer order index
        /// </summary>
        public const int Elmenex = 45;

        /// <summary>
        /// The Alrinor LGO importer order index
        /// </summary>
        public const int Lgo = 50;

        /// <summary>
        /// The Ascii importer order index
        /// </summary>
        public const int Ascii = 55;

        /// <summary>
        /// The SkiAscii importer order index
        /// </summary>
        public const int SkiAscii = 57;

        /// <summary>
        /// The ImagesGroupData importer order index
        /// </summary>
        public const int ImagesGroupData = 60;

        /// <summary>
        /// The PdfImage importer order index
        /// </summary>
        public const int PdfImage = 61;

        /// <summary>
        /// The Images importer order index
        /// </summary>
        public const int Images = 65;

        /// <summary>
        /// The Images GeoreferencedImages order index
        /// </summary>
        public const int GeoreferencedImages = 66;

        /// <summary>
        /// The PointCloudGroupData importer order index
        /// </summary>
        public const int PointCloudGroupData = 70;

        /// <summary>
        /// The pcl importer order index
        /// </summary>
        public const int Pcl = 71;

        /// <summary>
        /// The E57 importer order index
        /// </summary>
        public const int E57 = 72;

        /// <summary>
        /// The CadGroupData importer order index
        /// </summary>
        public const int CadGroupData = 80;

        /// <summary>
        /// The ODA .dwg/.dxf importer order index
        /// </summary>
        public const int DwgDxf = 81;

        /// <summary>
        /// The ODA .dgn importer order index
        /// </summary>
        public const int OdaDgn = 82;

        /// <summary>
        /// The Ifc importer order index
        /// </summary>
        public const int Ifc = 90;

        /// <summary>
        /// The shp importer order index
        /// </summary>
        public const int ShapeFile = 95;

        /// <summary>
        /// The geojson importer order index
        /// </summary>
        public const int GeoJSON = 96;

        /// <summary>
        /// The esri geodatabase importer order index
        /// </summary>
        public const int EsriGeodatabase = 97;

        /// <summary>
        /// The gml importer order index
        /// </summary>
        public const int InfraGml = 100;

        /// <summary>
        /// The nilim importer order index
        /// </summary>
        public const int NilimXml = 103;

        /// <summary>
        /// The Trimble TTM importer order index
        /// </summary>
        public const int TrimbleTtm = 105;

        /// <summary>
        /// The trimble job xml importer order index
        /// </summary>
        public const int TrimbleJobXml = 107;

        /// <summary>
        /// The trimble feature coding xml importer order index
        /// </summary>
        public const int TrimbleFeatureCodingXml = 110;

        /// <summary>
        /// The lin importer order index
        /// </summary>
        public const int Lin = 111;

        /// <summary>
        /// The Antex importer order index
        /// </summary>
        public const int Antex = 112;

        /// <summary>
        /// The AntInfo importer order index
        /// </summary>
        public const int AntInfo = 113;

        /// <summary>
        /// The code table importer order index
        /// </summary>
        public const int InfinityCodeTable = 114;

        /// <summary>
        /// The coordinate systems importer order index
        /// </summary>
        public const int InfinityCoordinateSystems = 115;

        /// <summary>
        /// The Idex importer order index
        /// </summary>
        public const int Idex = 116;

        /// <summary>
        /// The yuma almanac importer order index
        /// </summary>
        public const int YumaAlmanac = 117;

        /// <summary>
        /// The predefined gnss antenna importer order index
        /// </summary>
        public const int PredefinedGNSSAntenna = 118;

        /// <summary>
        /// The BlueBook importer order index
        /// </summary>
        public const int NGSDigitalSurveyDataSheet = 130;

        /// <summary>
        /// The Zip importer order index
        /// </summary>
        public const int Assets = 150;

        /// <summary>
        /// The Workflow importer order index
        /// </summary>
        public const int Workflow = 1000;
    }

    /// <summary>
    /// Defines possible prerequisite levels
    /// </summary>
    public enum DataPrerequisiteLevel
    {
        /// <summary>
        ///  Prerequisite level is not defined
        /// </summary>
        Undefined,

        /// <summary>
        ///  Prerequisite state is informal
        /// </summary>
        Info,

        /// <summary>
        ///  Prerequisite state is warning
        /// </summary>
        Warning,

        /// <summary>
        ///  Prerequisite state is error
        /// </summary>
        Error
    }

    /// <summary>
    /// List of export option names
    /// </summary>
    public static class ExportOptionNames
    {
        /// <summary>
        /// The ascii export option name
        /// </summary>
        public const string Ascii = "AsciiExportOptions";

        /// <summary>
        /// The DBX export option name
        /// </summary>
        public const string Dbx = "DbxExportOptions";

        /// <summary>
        /// The general export option name
        /// </summary>
        public const string General = "GeneralExportOptions";

        /// <summary>
        /// The LandXml export option name
        /// </summary>
        public const string LandXml = "LandXmlExportOptions";

        /// <summary>
        /// The Iconfield export option name
        /// </summary>
        public const string Gsi = "GsiExportOptions";

        /// <summary>
        /// The Geomos Now export option name
        /// </summary>
        public const string GeomosNow = "GeomosNowExportOptions";

        /// <summary>
        /// The xslt stylesheet export option name
        /// </summary>
        public const string XsltStylesheet = "XsltStylesheetExportOptions";

        /// <summary>
        /// The xslt stylesheet list export option name
        /// </summary>
        public const string XsltStylesheetList = "XsltStylesheetList";

        /// <summary>
        /// The xslt stylesheet last used export option name
        /// </summary>
        public const string XsltStylesheetLastUsed = "XsltStylesheetLastUsed";

        /// <summary>
        /// The rinex export option name
        /// </summary>
        public const string Rinex = "RinexExportOptions";

        /// <summary>
        /// The NGS blue book export option name
        /// </summary>
        public const string NGSBlueBook = "NGSBlueBookExportOptions";

        /// <summary>
        /// The ski export option name
        /// </summary>
        public const string SkiAscii = "SkiAsciiExportOptions";

        /// <summary>
        /// The oda export option name
        /// </summary>
        public const string Oda = "OdaExportOptions";

        /// <summary>
        /// The export template list option name
        /// </summary>
        public const string Template = "ExportTemplateList";

        /// <summary>
        /// The image export option name
        /// </summary>
        public const string Image = "ImageExportOptions";

        /// <summary>
        /// The georeference image export option name
        /// </summary>
        public const string GeoreferencedImage = "GeoreferencedImageExportOptions";

        /// <summary>
        /// The images export option name
        /// </summary>
        public const string Images = "ImagesExportOptionsKey";

        /// <summary>
        /// The georeference images export option name
        /// </summary>
        public const string GeoreferencedImages = "GeoreferencedImagesExportOptionsKey";

        /// <summary>
        /// The DEM export option name
        /// </summary>
        public const string DEM = "DEMExportOptionsKey";

        /// <summary>
        /// The shape file name
        /// </summary>
        public const string ShapeFile = "ShapeFileExportOptions";

        /// <summary>
        /// The esri geodatabase
        /// </summary>
        public const string EsriGeodatabase = "EsriGeodatabaseExportOptions";
    }

    /// <summary>
    /// List of public file details keys
    /// </summary>
    public static class FileDetailKeys
    {
        /// <summary>
        /// The angular unit
        /// </summary>
        public const string AngularUnit = "FileDetailKey_AngularUnit";

        /// <summary>
        /// The application
        /// </summary>
        public const string Application = "FileDetailKey_Application";

        /// <summary>
        /// The application source
        /// </summary>
        public const string ApplicationSource = "FileDetailKey_ApplicationSource";

        /// <summary>
        /// The author
        /// </summary>
        public const string Author = "FileDetailKey_Author";

        /// <summary>
        /// The C AD files attached
        /// </summary>
        public const string CADFilesAttached = "FileDetailKey_CADFilesAttached";

        /// <summary>
        /// The company
        /// </summary>
        public const string Company = "FileDetailKey_Company";

        /// <summary>
        /// The coordinate system
        /// </summary>
        public const string CoordinateSystem = "FileDetailKey_CoordinateSystem";

        /// <summary>
        /// The coordinate type
        /// </summary>
        public const string CoordinateType = "FileDetailKey_CoordinateType";

        /// <summary>
        /// The created by
        /// </summary>
        public const string CreatedBy = "FileDetailKey_CreatedBy";

        /// <summary>
        /// The created time
        /// </summary>
        public const string CreatedTime = "FileDetailKey_CreatedTime";

        /// <summary>
        /// The description, derived from the dataset description
        /// </summary>
        public const string DataSetDescription = "FileDetailKey_DataSetDescription";

        /// <summary>
        /// The dataset name
        /// </summary>
        public const string DataSetName = "FileDetailKey_DataSetName";

        /// <summary>
        /// The format
        /// </summary>
        public const string Format = "FileDetailKey_Format";

        /// <summary>
        /// The format version
        /// </summary>
        public const string FormatVersion = "FileDetailKey_FormatVersion";

        /// <summary>
        /// The georeferenced
        /// </summary>
        public const string Georeferenced = "FileDetailKey_Georeferenced";

        /// <summary>
        /// The description, derived from the job description
        /// </summary>
        public const string JobDescription = "FileDetailKey_JobDescription";

        /// <summary>
        /// The job name
        /// </summary>
        public const string JobName = "FileDetailKey_JobName";

        /// <summary>
        /// The last access time
        /// </summary>
        public const string LastAccessTime = "FileDetailKey_LastAccessTime";

        /// <summary>
        /// The last modified
        /// </summary>
        public const string LastModified = "FileDetailKey_LastModified";

        /// <summary>
        /// The last write time
        /// </summary>
        public const string LastWriteTime = "FileDetailKey_LastWriteTime";

        /// <summary>
        /// The linear unit
        /// </summary>
        public const string LinearUnit = "FileDetailKey_LinearUnit";

        /// <summary>
        /// The measure end time
        /// </summary>
        public const string MeasureEndTime = "FileDetailKey_MeasureEndTime";

        /// <summary>
        /// The measure start time
        /// </summary>
        public const string MeasureStartTime = "FileDetailKey_MeasureStartTime";

        /// <summary>
        /// The name
        /// </summary>
        public const string Name = "FileDetailKey_FileName";

        /// <summary>
        /// The RINEX version
        /// </summary>
        public const string RinexVersion = "FileDetailKey_RinexVersion";

        /// <summary>
        /// The satellite system
        /// </summary>
        public const string SatelliteSystem = "FileDetailKey_SatelliteSystem";

        /// <summary>
        /// The sensor
        /// </summary>
        public const string Sensor = "FileDetailKey_Sensor";

        /// <summary>
        /// The shape file type
        /// </summary>
        public const string ShapeType = "FileDetailKey_ShapeType";

        /// <summary>
        /// The size
        /// </summary>
        public const string Size = "FileDetailKey_Size";

        /// <summary>
        /// The type
        /// </summary>
        public const string Type = "FileDetailKey_Type";

        /// <summary>
        /// The version
        /// </summary>
        public const string Version = "FileDetailKey_Version";
    }

    /// <summary>
    /// List of public file detail values
    /// </summary>
    public static class FileDetailValues
    {
        /// <summary>
        /// The unknown
        /// </summary>
        public const string Unknown = "FileDetailValue_Unknown";

        /// <summary>
        /// The undefined
        /// </summary>
        public const string Undefined = "FileDetailValue_Undefined";

        /// <summary>
        /// The yes
        /// </summary>
        public const string Yes = "FileDetailValue_Yes";

        /// <summary>
        /// The no
        /// </summary>
        public const string No = "FileDetailValue_No";

        /// <summary>
        /// The coordinate system ellipsoidal
        /// </summary>
        public const string CoordinateSystemEllipsoidal = "FileDetailValue_CoordinateSystem_Ellipsoidal";

        /// <summary>
        /// The coordinate system grid
        /// </summary>
        public const string CoordinateSystemGrid = "FileDetailValue_CoordinateSystem_Grid";

        /// <summary>
        /// The type compact observation file
        /// </summary>
        public const string TypeCompactObservationFile = "FileDetailValue_Type_CompactObservationFile";

        /// <summary>
        /// The type level observation file
        /// </summary>
        public const string TypeLevelObservationFile = "FileDetailValue_Type_LevelObservationFile";

        /// <summary>
        /// The type navigation file
        /// </summary>
        public const string TypeNavigationFile = "FileDetailValue_Type_NavigationFile";

        /// <summary>
        /// The type observation file
        /// </summary>
        public const string TypeObservationFile = "FileDetailValue_Type_ObservationFile";

        /// <summary>
        /// The type tps observation file
        /// </summary>
        public const string TypeTPSObservationFile = "FileDetailValue_Type_TPSObservationFile";
    }

    /// <summary>
    /// The ASCII data provider factory.
    /// </summary>
    public interface IAsciiDataProviderFactory
    {
        /// <summary>
        /// Creates ASCII reader for specified file.
        /// </summary>
        /// <param name="filename">The path to file from which reader should be created.</param>
        /// <param name="delimiter">A single character or string to use as a delimiter.</param>
        /// <param name="treatConsecutiveDelimitersAsOne">Indicates that consecutive delimiters should be treated as one.</param>
        /// <param name="startRow">Line number form where to start reading data.</param>
        /// <returns>ASCII reader.</returns>
        IAsciiReader Create(string filename, string delimiter, bool treatConsecutiveDelimitersAsOne, int startRow);

        /// <summary>
        /// Creates ASCII reader for specified stream.
        /// </summary>
        /// <param name="stream">The stream from which reader should be created.</param>
        /// <param name="delimiter">A single character or string to use as a delimiter.</param>
        /// <param name="treatConsecutiveDelimitersAsOne">Indicates that consecutive delimiters should be treated as one.</param>
        /// <param name="startRow">Line number form where to start reading data.</param>
        /// <returns>ASCII reader.</returns>
        IAsciiReader Create(System.IO.Stream stream, string delimiter, bool treatConsecutiveDelimitersAsOne, int startRow);

        /// <summary>
        /// Creates ASCII reader for fixed width data.
        /// </summary>
        /// <param name="filename">The file to read.</param>
        /// <param name="fieldsWidths">Set of fields width that form each row.</param>
        /// <param name="treatConsecutiveDelimitersAsOne">Indicates that consecutive delimiters should be treated as one.</param>
        /// <param name="startRow">Line number form where to start reading data.</param>
        /// <returns>ASCII reader.</returns>
        IAsciiReader Create(string filename, System.Collections.Generic.Dictionary<string, int> fieldsWidths, bool treatConsecutiveDelimitersAsOne, int startRow);

        /// <summary>
        /// Creates an asci data export data provider.
        /// </summary>
        /// <param name="context">The data export context.</param>
        /// <param name="codeLookupTable">The code look up table.</param>
        /// <param name="template">The ascii template.</param>
        /// <returns>The asci data export data provider.</returns>
        IAsciiExportDataProvider Create(Alrinor.Sprout.Data.DataContext context, Alrinor.Sprout.Dom.Coding.CodeLookupTable codeLookupTable, Alrinor.Sprout.Dom.Project.IAsciiExportTemplate template);

        /// <summary>
        /// Gets a preview of the export with the first 10 entities in the model.
        /// </summary>
        /// <param name="context">The data export context.</param>
        /// <param name="template">The ascii template.</param>
        /// <returns>A preview of the export with the first 10 entities in the model.</returns>
        System.Collections.Generic.IEnumerable<IAsciiExportData> ExportPreview(Alrinor.Sprout.Data.DataContext context, Alrinor.Sprout.Dom.Project.IAsciiExportTemplate template);
    }

    /// <summary>
    /// A structure that contains the data fields to be written to disk.
    /// </summary>
    public interface IAsciiExportData
    {
        /// <summary>
        /// Gets the fields.
        /// </summary>
        System.Collections.Generic.IDictionary<Alrinor.Sprout.Data.ColumnContentKind, string> Fields { get; }
    }

    /// <summary>
    /// Provides the export data for a <see cref="IAsciiExportTemplate"/>.
    /// </summary>
    public interface IAsciiExportDataProvider
    {
        /// <summary>
        /// Gets the <see cref="IAsciiExportData"/> for a <see cref="Alrinor.Sprout.Dom.TechnicalPoint"/>.
        /// </summary>
        /// <param name="tp">The technical point.</param>
        /// <param name="isPreview">If true, the method is invoked to create a preview of the export.</param>
        /// <param name="feature">The feature.</param>
        /// <param name="featureIndex">The feature index from 1 to 9, if this is a multifeature point.</param>
        /// <returns><see cref="IAsciiExportData"/> for a <see cref="Alrinor.Sprout.Dom.TechnicalPoint"/>.</returns>
        IAsciiExportData ExportTechnicalPoint(Alrinor.Sprout.Dom.ITechnicalPoint tp, bool isPreview, Alrinor.Sprout.Dom.Features.IFeature feature, int featureIndex);

        /// <summary>
        /// Gets the <see cref="IAsciiExportData"/> for a <see cref="Alrinor.Sprout.Dom.Coding.IFreeCode"/>.
        /// </summary>
        /// <param name="freeCode">The free code.</param>
        /// <param name="isPreview">If true, the method is invoked to create a preview of the export.</param>
        /// <returns><see cref="IAsciiExportData"/> for a <see cref="Alrinor.Sprout.Dom.Coding.IFreeCode"/>.</returns>
        IAsciiExportData ExportFreeCode(Alrinor.Sprout.Dom.Coding.IFreeCode freeCode, bool isPreview);
    }

    /// <summary>
    /// Defines a class to read row-and-column ascii data.
    /// </summary>
    public interface IAsciiReader : System.IDisposable
    {
        /// <summary>
        /// Gets a value indicating whether the reader has reached end of data.
        /// </summary>
        bool EndOfData { get; }

        /// <summary>
        /// Gets a current line number.
        /// </summary>
        long LineNumber { get; }

        /// <summary>
        /// Gets a value indicating whether the reader considers consecutive delimeters in ascii data as one.
        /// </summary>
        bool TreatConsecutiveDelimitersAsOne { get; }

        /// <summary>
        /// Reads fields that form new row.
        /// </summary>
        /// <returns>An Array whose elements contain the fields of the current row.</returns>
        string[] ReadFields();
    }

    /// <summary>
    /// Defines a data import interface to handle multithreading can.
    /// </summary>
    [System.CLSCompliant(false)]
    public interface IBatchDataImport
    {
        /// <summary>
        /// Imports data from specifications of file.
        /// </summary>
        /// <param name="fileNames">File names to import.</param>
        /// <param name="context">The DataContext.</param>
        /// <returns>ImportResult.</returns>
        System.Collections.Generic.IEnumerable<Alrinor.Sprout.Data.ImportResult> Import(System.Collections.Generic.IEnumerable<string> fileNames, Alrinor.Sprout.Data.DataContext context);
    }

    /// <summary>
    /// Export VirtualCamera
    /// </summary>
    public interface ICameraExport
    {
        /// <summary>
        /// Exports the current VirtualCamera
        /// </summary>
        /// <param name="fileName">
        /// The file name.
        /// </param>
        /// <param name="folder">
        /// The folder.
        /// </param>
        /// <param name="cameraModel">
        /// The current Camera.
        /// </param>
        /// <param name="dataContext">
        /// The data context.
        /// </param>
        void ExportVirtualCamera(string fileName, string folder, Alrinor.Sprout.Data.DataCameraModel cameraModel, Alrinor.Sprout.Data.DataContext dataContext);
    }

    /// <summary>
    /// Data Export that supports export of code tables
    /// </summary>
    public interface ICodeTableExport
    {
        /// <summary>
        /// Exports the specified code table to a code table exchange file
        /// </summary>
        /// <param name="fileName">Name of the code table file</param>
        /// <param name="path">The file path</param>
        /// <param name="context">The context.</param>
        /// <param name="codeTable">The code table to export</param>
        /// <returns>
        /// The export result
        /// </returns>
        Alrinor.Sprout.Data.ExportResult ExportCodeTable(string fileName, string path, Alrinor.Sprout.Data.DataContext context, Alrinor.Sprout.Dom.Coding.ICodeTable codeTable);
    }

    /// <summary>
    /// Data Import that supports import of code tables
    /// </summary>
    public interface ICodeTableImport
    {
        /// <summary>
        /// Imports a code table from the specified code table file
        /// </summary>
        /// <param name="fileName">Name of the file</param>
        /// <param name="context">The context.</param>
        /// <returns>
        /// The import result
        /// </returns>
        Alrinor.Sprout.Data.ImportResult ImportCodeTable(string fileName, Alrinor.Sprout.Data.DataContext context);

        /// <summary>
        /// Imports a code table from the specified code table file into the specified code data container
        /// </summary>
        /// <param name="fileName">Name of the file</param>
        /// <param name="codeTable">The code table to fill</param>
        /// <param name="context">The context.</param>
        /// <returns>
        /// The import result
        /// </returns>
        Alrinor.Sprout.Data.ImportResult ImportCodeTable(string fileName, Alrinor.Sprout.Dom.Coding.ICodeTable codeTable, Alrinor.Sprout.Data.DataContext context);
    }

    /// <summary>
    /// Interface for Data Connectors
    /// </summary>
    public interface IDataConnector
    {
        /// <summary>
        /// Gets a value indicating whether the DataConnector supports multithreading.
        /// </summary>
        bool SupportsMultithreading { get; }

        /// <summary>
        /// Gets the file extensions which will be imported together with current file.
        /// </summary>
        string[] DependentFileExtensions { get; }

        /// <summary>
        /// Gets the OrderIndex to define the positions in lists.
        /// </summary>
        int OrderIndex { get; }

        /// <summary>
        /// Gets the name of the data connector.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the display name of the data connector.
        /// </summary>
        string DisplayName { get; }

        /// <summary>
        /// Gets the supported file types.
        /// </summary>
        SupportedFileType[] SupportedFileTypes { get; }
    }

    /// <summary>
    /// Definition of an data export adapter.
    /// </summary>
    public interface IDataExport : IDataConnector
    {
        /// <summary>
        /// Gets a value indicating whether the exported filename is fix.
        /// </summary>
        /// <value><c>true</c> if [is fix filename]; otherwise, <c>false</c>.</value>
        bool IsFixFilename { get; }

        /// <summary>
        /// Gets the filename if the exported file is always the same
        /// </summary>
        string PredefinedFilename { get; }

        /// <summary>
        /// Gets the data export file overwriting descriptor.
        /// </summary>
        DataExportFileOverwritingDescriptor OverwritingDescriptor { get; }

        /// <summary>
        /// Exports described plain dataset to disk with using of this export connector.
        /// </summary>
        /// <param name="fileName">Name of produced file.</param>
        /// <param name="folder">The folder, where all files have to be stored.</param>
        /// <param name="context">The context.</param>
        /// <returns>The produced output files.</returns>
        Alrinor.Sprout.Data.ExportResult ExportCatalog(string fileName, string folder, Alrinor.Sprout.Data.DataContext context);
    }

    /// <summary>
    /// Definition of an data import adapter.
    /// </summary>
    [System.CLSCompliant(false)]
    public interface IDataImport : IDataConnector
    {
        /// <summary>
        /// Imports items from Provided File Location.
        /// </summary>
        /// <param name="fileName">Name of the file to be imported.</param>
        /// <param name="context">The DataContext.</param>
        /// <returns>ImportResult </returns>
        Alrinor.Sprout.Data.ImportResult Import(string fileName, Alrinor.Sprout.Data.DataContext context);

        /// <summary>
        /// Verifies if the provided full path is in supported format.
        /// </summary>
        /// <param name="fullPath">The full path.</param>
        /// <returns>CheckFileResult </returns>
        Alrinor.Sprout.Data.CheckFileResult CheckFile(string fullPath);
    }

    /// <summary>
    /// Container for data importers
    /// </summary>
    [System.CLSCompliant(false)]
    public interface IDataImportContainer : IDataImport, IDataConnector
    {
        /// <summary>
        /// Gets the data import instance from a specific assembly by file name.
        /// </summary>
        /// <param name="filename">Name of the file.</param>
        /// <returns>The import interface.</returns>
        IDataImport GetDataImport(string filename);
    }

    /// <summary>
    /// The data import file filter.
    /// </summary>
    [System.CLSCompliant(false)]
    public interface IDataImportFileFilter
    {
        /// <summary>
        /// Removes dependency files from the file list.
        /// </summary>
        /// <param name="files">The files.</param>
        /// <returns>The file list without dependency files.</returns>
        System.Collections.Generic.IEnumerable<string> RemoveDependencyFiles(System.Collections.Generic.IEnumerable<string> files);

        /// <summary>
        /// Filters dependency files from the file list.
        /// </summary>
        /// <param name="files">The files.</param>
        /// <returns>The file list without dependency files.</returns>
        System.Collections.Generic.IEnumerable<string> FilterDependencyFiles(System.Collections.Generic.IEnumerable<string> files);
    }

    /// <summary>
    /// The data import metadata.
    /// </summary>
    public interface IDataImportMetadata
    {
        /// <summary>
        /// Gets the name.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the version.
        /// </summary>
        int Version { get; }
    }

    /// <summary>
    /// Prerequisite container for IDataExport adapters
    /// </summary>
    public interface IDataPrerequisiteContainer
    {
        /// <summary>
        /// Gets data prerequisites
        /// </summary>
        /// <param name="context">DataContext instance</param>
        /// <returns>Collection of data prerequisites</returns>
        System.Collections.Generic.IList<Alrinor.Sprout.Data.DataPrerequisite> GetDataPrerequisites(Alrinor.Sprout.Data.DataContext context);
    }

    /// <summary>
    /// Definition of an data export adapter.
    /// </summary>
    public interface IDynamicDataExport : IDataExport, IDataConnector
    {
        /// <summary>
        /// Determines whether this instance can export the specified context.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>bool</returns>
        bool CanExport(Alrinor.Sprout.Data.DataContext context);

        /// <summary>
        /// Determines whether this instance must create subdirectory for export the specified context.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>
        ///   <c>true</c> if [must create subdirectory] [the specified context]; otherwise, <c>false</c>.
        /// </returns>
        bool MustCreateSubdirectory(Alrinor.Sprout.Data.DataContext context);

        /// <summary>
        /// Determines whether there is a name for this export that proposed by the data export.
        /// </summary>
        /// <param name="context">Data context.</param>
        /// <param name="name">The proposed name.</param>
        /// <returns>
        /// <para>True, if the export has name and will pass the value to name.</para>
        /// <para>False, if the export have no name and will pass null to name.</para>
        /// </returns>
        bool TryGetName(Alrinor.Sprout.Data.DataContext context, out string name);
    }

    /// <summary>
    /// Defines the method necessary for reading entities from a file on disk
    /// </summary>
    public interface IEntityReader
    {
        /// <summary>
        /// Opens and reads the entities from the disk.
        /// </summary>
        /// <param name="dataContext">The data context.</param>
        /// <param name="fileName">Path of the file.</param>
        /// <returns>
        /// A collection of entities.
        /// </returns>
        System.Collections.Generic.IEnumerable<Alrinor.Sprout.Model.IEntity> OpenAndReadEntities(Alrinor.Sprout.Data.DataContext dataContext, string fileName);
    }

    /// <summary>
    /// Defines the method necessary for reading entities from a file on disk based on the a type filter
    /// </summary>
    public interface IFilteredEntityReader
    {
        /// <summary>
        /// Determines if the reader supports the type filter passed 
        /// </summary>
        /// <param name="typeFilter">The type filter.</param>
        /// <returns>
        /// A boolean that indicates if the reader supports the type filter passed
        /// </returns>
        bool IsTypeFilterSupported(params System.Type[] typeFilter);

        /// <summary>
        /// Opens and reads entities from disk based on a type filter.
        /// </summary>
        /// <param name="dataContext">The data context.</param>
        /// <param name="fileName">Path of the file.</param>
        /// <param name="typeFilter">The type filter.</param>
        /// <returns>
        /// A collection of entities based on the type filter.
        /// </returns>
        System.Collections.Generic.IEnumerable<Alrinor.Sprout.Model.IEntity> OpenAndReadEntities(Alrinor.Sprout.Data.DataContext dataContext, string fileName, params System.Type[] typeFilter);
    }

    /// <summary>
    /// Data Import that supports import of Global GNSS Almanac
    /// </summary>
    public interface IGNSSAlmanacImport
    {
        /// <summary>
        /// Imports the GNSS Almanac to the <see cref="System.Collections.Generic.IList{IGNSSMessageGroup}"/>.
        /// </summary>
        /// <param name="fileName">The file name.</param>
        /// <param name="gnssMessageGroups">The gnss message groups.</param>
        /// <returns>The import result..</returns>
        Alrinor.Sprout.Data.ImportResult ImportGNSSAlmanac(string fileName, out System.Collections.Generic.IList<Alrinor.Sprout.Dom.Gnss.IGNSSMessageGroup> gnssMessageGroups);
    }

    /// <summary>
    /// Data Export that supports export of GNSS Antennas
    /// </summary>
    public interface IGNSSAntennaExport
    {
        /// <summary>
        /// Exports the specified <see cref="System.Collections.Generic.IList{IGNSSAntenna}"/> to a file on disk.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="path">The path.</param>
        /// <param name="context">The context.</param>
        /// <param name="gnssAntennas">The GNSS antennas.</param>
        /// <returns>The export result.</returns>
        Alrinor.Sprout.Data.ExportResult ExportGNSSAntenna(string fileName, string path, Alrinor.Sprout.Data.DataContext context, System.Collections.Generic.IEnumerable<Alrinor.Sprout.Dom.Gnss.IGNSSAntenna> gnssAntennas);
    }

    /// <summary>
    /// Data Import that supports import of GNSS Antennas
    /// </summary>
    public interface IGNSSAntennaImport
    {
        /// <summary>
        /// Imports the GNSS antenna from the file to the <see cref="System.Collections.Generic.IList{IGNSSAntenna}"/>.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="gnssAntennas">The gnss antennae.</param>
        /// <param name="context">The data context.</param>
        /// <returns>The import result.</returns>
        Alrinor.Sprout.Data.ImportResult ImportGNSSAntenna(string fileName, System.Collections.Generic.IList<Alrinor.Sprout.Dom.Gnss.IGNSSAntenna> gnssAntennas, Alrinor.Sprout.Data.DataContext context);

        /// <summary>
        /// Imports the GNSS antenna from the file to the <see cref="System.Collections.Generic.IList{IGNSSAntenna}"/>.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="gnssAntennas">The gnss antennae.</param>
        /// <param name="agency">The agency.</param>
        /// <param name="context">The data context.</param>
        /// <returns>The import result.</returns>
        Alrinor.Sprout.Data.ImportResult ImportGNSSAntenna(string fileName, System.Collections.Generic.IList<Alrinor.Sprout.Dom.Gnss.IGNSSAntenna> gnssAntennas, string agency, Alrinor.Sprout.Data.DataContext context);
    }

    /// <summary>
    /// Data Export that supports export of GNSS Chains
    /// </summary>
    public interface IGNSSChainExport
    {
        /// <summary>
        /// Exports the specified <see cref="System.Collections.Generic.IList{IGNSSChain}"/> to a file on disk.
        /// </summary>
        /// <param name="filename">Name of the file.</param>
        /// <param name="path">The path.</param>
        /// <param name="context">The context.</param>
        /// <param name="gnssChains">The GNSS chains.</param>
        /// <returns>The export result.</returns>
        Alrinor.Sprout.Data.ExportResult ExportGNSSChain(string filename, string path, Alrinor.Sprout.Data.DataContext context, System.Collections.Generic.IEnumerable<Alrinor.Sprout.Dom.Gnss.IGNSSChain> gnssChains);
    }

    /// <summary>
    /// Data Import that supports import of GNSS Data
    /// </summary>
    public interface IGNSSDataImport
    {
        /// <summary>
        /// Imports the GNSS data from from the original GNSS files to a <see cref="System.Collections.Generic.IList{IGNSSMessageGroup}"/>.
        /// </summary>
        /// <param name="fileNames">The file names enumerator.</param>
        /// <param name="gnssDataImportContext">The GNSS data import context.</param>
        /// <returns>The GNSS message groups.</returns>
        System.Collections.Generic.IEnumerable<Alrinor.Sprout.Data.ImportResult> Import(System.Collections.Generic.IEnumerable<string> fileNames, Alrinor.Sprout.Data.GNSSDataImportContext gnssDataImportContext);
    }

    /// <summary>
    /// Data Import that supports import of Global Regional IonoModel
    /// </summary>
    public interface IGNSSGlobalRegionalIonoModelImport
    {
        /// <summary>
        /// Imports the GNSS Global Regional IonoModel to the <see cref="System.Collections.Generic.IList{IGNSSIonoModel}"/>.
        /// </summary>
        /// <param name="fileName">The file name.</param>
        /// <param name="context">The data context.</param>
        /// <param name="gnssGlobalRegionalIonoModels">The gnss GlobalRegionalIono models.</param>
        /// <returns>The import result.</returns>
        Alrinor.Sprout.Data.ImportResult ImportGNSSGlobalRegionalIonoModel(string fileName, Alrinor.Sprout.Data.DataContext context, System.Collections.Generic.IList<Alrinor.Sprout.Dom.Gnss.IGNSSGlobalRegionalIonoModel> gnssGlobalRegionalIonoModels);
    }

    /// <summary>
    /// Data Export that supports export of GNSS Obstruction
    /// </summary>
    public interface IGNSSObstructionExport
    {
        /// <summary>
        /// Exports the specified <see cref="System.Collections.Generic.IList{IGNSSObstruction}"/> to a file on disk.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="path">The output path.</param>
        /// <param name="context">The context.</param>
        /// <param name="gnssObstructions">The GNSS Obstructions.</param>
        /// <returns>The export result.</returns>
        Alrinor.Sprout.Data.ExportResult ExportGNSSObstruction(string fileName, string path, Alrinor.Sprout.Data.DataContext context, System.Collections.Generic.IEnumerable<Alrinor.Sprout.Dom.Gnss.IGNSSObstruction> gnssObstructions);
    }

    /// <summary>
    /// Data Import that supports import of GNSS Precise Ephemeris
    /// </summary>
    public interface IGNSSPreciseEphemerisImport
    {
        /// <summary>
        /// Imports the GNSS Precise Ephemeris to the <see cref="System.Collections.Generic.IList{IGNSSPreciseEphemeris}"/>.
        /// </summary>
        /// <param name="fileName">The file name.</param>
        /// <param name="context">The data context.</param>
        /// <param name="gnssPreciseEphemeris">The gnss precise ephemeris.</param>
        /// <returns>The import result.</returns>
        Alrinor.Sprout.Data.ImportResult ImportGNSSPreciseEphemeris(string fileName, Alrinor.Sprout.Data.DataContext context, System.Collections.Generic.IList<Alrinor.Sprout.Dom.Gnss.IGNSSPreciseEphemeris> gnssPreciseEphemeris);
    }

    /// <summary>
    /// Graphics Render Image Export
    /// </summary>
    public interface IGraphicsRenderImageExport
    {
        /// <summary>
        /// Creates and exports an image from GraphicsRenderService
        /// </summary>
        /// <param name="entities">The entities to be rendered.</param>
        /// <param name="width">The width of exported image.</param>
        /// <param name="height">The height of exported image.</param>
        /// <param name="cameraModel">The camera model used to draw the image from spacial position of graphics renderer</param>
        /// <param name="backgroundColor">The background color of exported image.</param>
        /// <param name="encoder">The BitmapEncoder.</param>
        /// <param name="target">The target of export.</param>
        void CreateRenderImage(System.Collections.Generic.IEnumerable<Alrinor.Sprout.Model.IEntity> entities, int width, int height, Alrinor.Sprout.Data.DataCameraModel cameraModel, Alrinor.Sprout.Media.Color backgroundColor, System.Windows.Media.Imaging.BitmapEncoder encoder, System.IO.Stream target);
    }

    /// <summary>
    /// Has Runtime File Extension
    /// </summary>
    public interface IHasRuntimeFileExtension : IDataConnector
    {
        /// <summary>
        /// The actual file extension
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <returns>
        ///  The actual file extension
        /// </returns>
        string GetFileExtension(Alrinor.Sprout.Data.DataContext context);
    }

    /// <summary>
    /// Defines the interface of an image exporter.
    /// </summary>
    public interface IImageExport
    {
        /// <summary>
        /// Exports given image to Jpeg image.
        /// </summary>
        /// <param name="perspective">
        /// The perspective.
        /// </param>
        /// <param name="exportOptions">
        /// exported options.
        /// </param>
        /// <param name="image">
        /// Image to convert.
        /// </param>
        /// <param name="folder">
        /// The folder, where all files should be exported.
        /// </param>
        /// <param name="overrideFile">
        /// The override File.
        /// </param>
        void Export(Alrinor.Sprout.Workspace.IPerspective perspective, object exportOptions, Alrinor.Sprout.Dom.Imaging.Image image, string folder, bool overrideFile);

        /// <summary>
        /// Gets the output file names of the exported Jpegs.
        /// </summary>
        /// <param name="perspective">
        /// The perspective.
        /// </param>
        /// <param name="exportOptions">
        /// exported options
        /// </param>
        /// <param name="image">
        /// Image to convert.
        /// </param>
        /// <param name="folder">
        /// The folder, where all files have to be stored.
        /// </param>
        /// <returns>
        /// Enumeration of all exported Jpeg files.
        /// </returns>
        string[] GetImageFileNames(Alrinor.Sprout.Workspace.IPerspective perspective, object exportOptions, Alrinor.Sprout.Dom.Imaging.Image image, string folder);
    }

    /// <summary>
    /// Imports an image and returns the imported images.
    /// </summary>
    public interface IImageImport
    {
        /// <summary>
        /// Imports an image file and returns an Image object.
        /// </summary>
        /// <param name="fileName">The file name of the image file.</param>
        /// <param name="dataContext">The data context.</param>
        /// <returns>An Image object containing meta data and the raster image.</returns>
        Alrinor.Sprout.Data.ImportResult ImportImage(string fileName, Alrinor.Sprout.Data.DataContext dataContext);

        /// <summary>
        /// Imports an image files and returns Image objects.
        /// </summary>
        /// <param name="fileNames">The file name of the image(s).</param>
        /// <param name="dataContext">The data context.</param>
        /// <returns>An Images enumerator containing meta data and the raster image.</returns>
        System.Collections.Generic.IEnumerable<Alrinor.Sprout.Data.ImportResult> ImportImages(System.Collections.Generic.IEnumerable<string> fileNames, Alrinor.Sprout.Data.DataContext dataContext);
    }

    /// <summary>
    /// Exports Images related types as predefined by IExportConnector.
    /// </summary>
    public interface IImageUtils
    {
        /// <summary>
        /// Exports georeferenced images.
        /// </summary>
        /// <param name="fileName">The name of the export file without export format file extension.</param>
        /// <param name="context">The data context.</param>
        /// <param name="folder">The folder used to store incoming export file.</param>
        /// <returns>ExportResult.</returns>
        Alrinor.Sprout.Data.ExportResult ExportGeoreferencedImages(string fileName, string folder, Alrinor.Sprout.Data.DataContext context);
    }

    /// <summary>
    /// Interface of an importer source.
    /// </summary>
    public interface IImporterSource
    {
        /// <summary>
        /// Gets the all files importer.
        /// </summary>
        IDataImport AllFilesImporter { get; }

        /// <summary>
        /// Gets the data importers.
        /// </summary>
        System.Collections.Generic.IEnumerable<IDataImport> DataImporters { get; }

        /// <summary>
        /// Gets an importer if the filename is supported
        /// </summary>
        /// <param name="filename">The name of the file</param>
        /// <returns>List of data importers supporting filename</returns>
        System.Collections.Generic.IEnumerable<IDataImport> GetImporter(string filename);

        /// <summary>
        /// Tries to get a (public accessible) data importer by name.
        /// </summary>
        /// <param name="name">Name of the data import.</param>
        /// <param name="dataImport">Outputs null or a data importer with the specified name of the data importer.</param>
        /// <returns>True, if it returns an import and false, if there's no import with the specified name or its not public accessible.</returns>
        bool TryGetImporterByName(string name, out IDataImport dataImport);
    }

    /// <summary>
    /// Interface for administering Jetstream licensing service.
    /// </summary>
    public interface IJetStreamClient : System.IDisposable
    {
        /// <summary>
        /// Enumerates all accessible project.
        /// </summary>
        System.Collections.Generic.IEnumerable<string> Projects { get; }

        /// <summary>
        /// Enumerates all accessible storages.
        /// </summary>
        System.Collections.Generic.IEnumerable<string> Storages { get; }

        /// <summary>
        /// Connects to the service.
        /// </summary>
        /// <param name="hostname">Hostname of license server.</param>
        /// <param name="port">Port of license service.</param>
        void Connect(string hostname, int port);

        /// <summary>
        /// Disconnects from the service.
        /// </summary>
        void Disconnect();

        /// <summary>
        /// Exports the specified context.
        /// </summary>
        /// <param name="context">The data context.</param>
        /// <param name="storage">The target Jetstream storage.</param>
        /// <param name="project">The target Jetstream project.</param>
        /// <param name="projectId">The target Jetstream project.</param>
        void Export(Alrinor.Sprout.Data.DataContext context, string storage, string project, string projectId);

        /// <summary>
        /// The verify project name.
        /// </summary>
        /// <param name="projectName">The project name.</param>
        /// <param name="projectId">The project guid id.</param>
        /// <param name="validProjectName">The valid project name.</param>
        /// <param name="validProjectId">The valid project id.</param>
        void VerifyProjectName(string projectName, string projectId, out bool validProjectName, out bool validProjectId);
    }

    /// <summary>
    /// Interface for Jetstream client factory.
    /// </summary>
    public interface IJetStreamClientFactory
    {
        /// <summary>
        /// Creates the specified license server hosts.
        /// </summary>
        /// <param name="licenseServerHosts">The license server hosts.</param>
        /// <returns>The jetstream client.</returns>
        IJetStreamClient Create(string licenseServerHosts);
    }

    /// <summary>
    /// Data Export that supports export of LEA, LED and DES
    /// </summary>
    public interface ILxDataExport
    {
        /// <summary>
        /// Exports the data context to LEA, LED and DES.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="folder">The folder.</param>
        /// <param name="context">The context.</param>
        /// <param name="exportResult">The export Result.</param>
        /// <returns>A collection of file names.</returns>
        System.Collections.Generic.ICollection<Alrinor.Exchange.Services.ServiceInterface.LexMessage> ExportMessage(string fileName, string folder, Alrinor.Sprout.Data.DataContext context, out Alrinor.Sprout.Data.ExportResult exportResult);
    }

    /// <summary>
    /// Graphics Render Image Export
    /// </summary>
    public interface IMapRenderImageExport
    {
        /// <summary>
        /// Creates and exports an image from the geospatial renderer.
        /// </summary>
        /// <param name="entities">The entities to be rendered.</param>
        /// <param name="width">The width of exported image.</param>
        /// <param name="height">The height of exported image.</param>
        /// <param name="geospatialServiceSettings">The geospatial service settings.</param>
        /// <param name="encoder">The BitmapEncoder.</param>
        /// <param name="target">The target of export.</param>
        void CreateRenderImage(System.Collections.Generic.IEnumerable<Alrinor.Sprout.Model.IEntity> entities, int width, int height, Alrinor.Sprout.Dom.Persistence.Settings.IGeospatialServiceSettings geospatialServiceSettings, System.Windows.Media.Imaging.BitmapEncoder encoder, System.IO.Stream target);
    }

    /// <summary>
    /// The scan utils.
    /// </summary>
    public interface IScanUtils
    {
        /// <summary>
        /// Exports scans.
        /// </summary>
        /// <param name="fileName">The file name.</param>
        /// <param name="path">The folder used to store incoming export file.</param>
        /// <param name="extension">The extension.</param>
        /// <param name="workUnit">The work unit.</param>
        /// <param name="scan">The scan.</param>
        /// <returns>The export result.</returns>
        Alrinor.Sprout.Data.ExportResult ExportScan(string fileName, string path, string extension, Alrinor.Sprout.Persistence.Contracts.ICatalogOperationUnit workUnit, Alrinor.Sprout.Dom.Features.IScan scan);

        /// <summary>
        /// Attaches a point cloud file to a scan
        /// </summary>
        /// <param name="scanFileName">Filename of the point cloud which should be attach to the scan</param>
        /// <param name="scan">The scan to attach the point cloud to.</param>
        /// <param name="workUnit">The work unit.</param>
        /// <returns>A flag indicating whether the point cloud is attached successfully.</returns>
        bool AttachPointCloud(string scanFileName, Alrinor.Sprout.Dom.Features.Scan scan, Alrinor.Sprout.Persistence.Contracts.ICatalogOperationUnit workUnit);

        /// <summary>
        /// Attaches a point cloud file to a scan
        /// </summary>
        /// <param name="scanFileName">Filename of the point cloud which should be attach to the scan</param>
        /// <param name="scan">The scan to attach the point cloud to.</param>
        /// <param name="workUnit">The work unit.</param>
        /// <param name="panorama">The panorama.</param>
        /// <param name="imageFilePath">The image file path.</param>
        /// <returns>A flag indicating whether the point cloud is attached successfully.</returns>
        bool AttachPointCloud(string scanFileName, Alrinor.Sprout.Dom.Features.Scan scan, Alrinor.Sprout.Persistence.Contracts.ICatalogOperationUnit workUnit, Alrinor.Sprout.Dom.Imaging.Panorama panorama, string imageFilePath);
    }

    /// <summary>
    /// Exposes an interface giving access to the currently selected file name.
    /// </summary>
    public interface ISelectedFileInformation
    {
        /// <summary>
        /// Gets or sets the name of the selected file.
        /// </summary>
        /// <value>
        /// The name of the selected file.
        /// </value>
        string SelectedFile { get; set; }
    }

    /// <summary>
    /// Provides export capability for transformation sets.
    /// </summary>
    public interface ITransformationSetExport
    {
        /// <summary>
        /// Exports the TransformationSets specified by the parameter <paramref name="transformationSets"/>.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="transformationSets">The TransformationSets.</param>
        /// <param name="context">The context.</param>
        /// <returns>Returns the filenames of the exported files.</returns>
        Alrinor.Sprout.Data.ExportResult ExportTransformationSets(string path, System.Collections.Generic.IEnumerable<Alrinor.Sprout.Dom.CoordinateSystems.TransformationSet> transformationSets, Alrinor.Sprout.Data.DataContext context);
    }

    /// <summary>
    /// Provides the import capability for transformation sets.
    /// </summary>
    public interface ITransformationSetImport
    {
        /// <summary>
        /// Import TransformationSet.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="transformationSets">The transformation sets.</param>
        /// <param name="context">The context.</param>
        /// <returns>The import result.</returns>
        Alrinor.Sprout.Data.ImportResult ImportTransformationSet(string fileName, System.Collections.Generic.IList<Alrinor.Sprout.Dom.CoordinateSystems.ITransformationSet> transformationSets, Alrinor.Sprout.Data.DataContext context);

        /// <summary>
        /// Imports the transformation set.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="context">The context.</param>
        /// <returns>The import result.</returns>
        Alrinor.Sprout.Data.ImportResult ImportTransformationSet(string fileName, Alrinor.Sprout.Data.DataContext context);
    }

    /// <summary>
    /// A class containing culture literals used by data exchange classes.
    /// </summary>
    public static class ImportExportCultureConstants
    {
        /// <summary>
        /// The current user culture
        /// </summary>
        public const string CurrentCulture = "CurrentCulture";

        /// <summary>
        /// The culture using comma as decimal separator
        /// </summary>
        public const string WithCommaDecimalSeparator = "de";

        /// <summary>
        /// The culture using dot as decimal separator
        /// </summary>
        public const string WithDotDecimalSeparator = "en";
    }

    /// <summary>
    /// List of public data import option names
    /// </summary>
    public static class ImportOptionNames
    {
        /// <summary>
        /// The ascii import option name
        /// </summary>
        public const string Ascii = "AsciiImportOptions";

        /// <summary>
        /// The dbx import option name
        /// </summary>
        public const string Dbx = "DbxImportOptions";

        /// <summary>
        /// The general import option name
        /// </summary>
        public const string General = "GeneralImportOptions";

        /// <summary>
        /// The gsi import option name
        /// </summary>
        public const string Gsi = "GsiImportOptions";

        /// <summary>
        /// The IFC import option name
        /// </summary>
        public const string Ifc = "IfcImportOptions";

        /// <summary>
        /// The image import option name
        /// </summary>
        public const string Image = "ImageImportOptions";

        /// <summary>
        /// The images import option name
        /// </summary>
        public const string Images = "ImagesImportOptions";

        /// <summary>
        /// The lgo pointcloud import option name
        /// </summary>
        public const string Lgo = "LgoImportOptions";

        /// <summary>
        /// The mdb import option name
        /// </summary>
        public const string Mdb = "MdbImportOptions";

        /// <summary>
        /// The Blue Book import option name
        /// </summary>
        public const string NGSDigitalSurveyDataSheet = "NGSDigitalSurveyDataSheetImportOptions";

        /// <summary>
        /// The oda import option name
        /// </summary>
        public const string Oda = "OdaImportOptions";

        /// <summary>
        /// The tds import option name
        /// </summary>
        public const string Tds = "TdsImportOptions";

        /// <summary>
        /// The rinex import option name
        /// </summary>
        public const string Rinex = "RinexImportOptions";

        /// <summary>
        /// The Aibot import option name
        /// </summary>
        public const string Aibot = "AibotImportOptions";
    }
}
