namespace Alrinor.Sprout.Data.LandXml.Import
{
    using System;
    using System.Collections.Generic;

    using AutoMapper;
    using Geometry.Shapes;
    using HeXml.V17;

    /// <summary>
    /// File import of HeXML version 17 files.
    /// </summary>
    internal sealed partial class HeXml17FileImport : LandXml12FileImport
    {
        internal static double GetGridNorthing(object a) => ((GridCoordinateType)a).n;

        /// <summary>
        /// The Specified flag tells whether the easting was present in the file. When it is false
        /// the easting field holds its default of 0, which must not be taken as a real value.
        /// </summary>
        internal static bool IsGridEastingSpecified(object a) => ((GridCoordinateType)a).eSpecified;

        /// <summary>
        /// Orthometric and ellipsoidal heights are separate fields. Taking one for the other shifts
        /// heights by the geoid separation.
        /// </summary>
        internal static double GetGridOrthometricHeight(object a) => ((GridCoordinateType)a).hghthO;

        internal static double GetGridEllipsoidalHeight(object a) => ((GridCoordinateType)a).hghtE;

        internal static object GetTpsCorrection(object a) => ((HexagonLandXMLSurvey)a).TPSCorrection;

        internal static object GetTpsCalibration(object a) => ((HexagonLandXMLSurvey)a).TPSCalibration;

        internal static object GetInstrumentSetups(object a) => ((HexagonLandXMLSurvey)a).InstrumentSetup;

        internal static object GetRawObservations(object a) => ((HexagonLandXMLSurveyInstrumentSetup)a).RawObservation;

        internal static object GetTpsImages(object a) => ((HexagonLandXMLSurveyInstrumentSetup)a).TPSImage;

        /// <summary>
        /// Every accessor here casts its object argument to the exact file or model type. A wrong
        /// type throws InvalidCastException, and most accessors throw NullReferenceException on
        /// null.
        /// </summary>
        internal static void SetImageInstrumentSetup(object a, object b) => ((Dom.Imaging.Image)a).InstrumentSetup = (Dom.ISetup)b;

        internal static object GetCameraType(object a) => ((HexagonLandXMLSurveyTPSCalibrationCameraInfo)a).CameraType;

        internal static Dom.Imaging.CameraKind ConvertToCameraKind(object a) => ToCameraKind(a);

        internal static void SetImageCameraKind(object a, Dom.Imaging.CameraKind b) => ((Dom.Imaging.Image)a).CameraKind = b;

        internal static object GetPanoramaImages(object a) => ((HexagonLandXMLSurveyInstrumentSetup)a).PanoramaImage;

        internal static object GetPanoramaImage(object a) => ((Dom.Imaging.Panorama)a).Image;

        /// <summary>
        /// Takes the IImage interface, so it also works for a panorama's image got through
        /// GetPanoramaImage, unlike SetImageInstrumentSetup, which needs the concrete Image type.
        /// </summary>
        internal static void SetImageSetup(object a, object b) => ((Dom.Imaging.IImage)a).InstrumentSetup = (Dom.ISetup)b;

        internal static object GetScans(object a) => ((HexagonLandXMLSurveyInstrumentSetup)a).Scan;

        internal static void SetScanSetup(object a, object b) => ((Dom.Features.Scan)a).Setup = (Dom.ISetup)b;

        internal static object GetLevelCorrection(object a) => ((HexagonLandXMLSurvey)a).LevelCorrection;

        internal static object GetLevelCorrectionId(object a) => ((HexagonLandXMLSurveyLevelCorrection)a).uniqueID;

        internal static object GetLevelSetups(object a) => ((HexagonLandXMLSurvey)a).LevelSetups;

        internal static object GetApplicationTraverse(object a) => ((HexagonLandXMLApplicationResults)a).ApplicationTraverse;

        internal static SubClassType GetPointSubClass(object a) => ((HexagonLandXMLPoint)a).subclass;

        /// <summary>
        /// The role depends on the class and the subclass together, so the subclass passed in
        /// should already be checked with IsPointSubClassSpecified.
        /// </summary>
        internal static Dom.PointRole ConvertToPointRole(PointClassType hexagonPointClass, SubClassType hexagonPointSubClass) => ToPointRole(hexagonPointClass, hexagonPointSubClass);

        internal static void SetPointRole(object a, Dom.PointRole b) => ((Dom.ITechnicalPoint)a).PointRole = b;

        internal static object GetPointPosition(object a) => ((Dom.ITechnicalPoint)a).Position;

        internal static object GetCoordinates(object a) => ((CoordinateType)a).Coordinates;

        internal static object CreateCrs(object a) => CreateCoordinateReferenceSystem(a);

        internal static void SetPositionCrs(object a, object b) => ((Dom.Position)a).CRS = (Dom.ICoordinateReferenceSystem)b;

        /// <summary>
        /// Records which system the coordinates were first given in, WGS84 or local, each of which
        /// may carry geodetic, cartesian or grid values.
        /// </summary>
        internal static CoordSysKind GetOriginalCoordSysKind(object a) => ((CoordinateTypeCoordinates)a).originalCoordSysKind;

        internal static object GetWgs84Geodetic(object a) => ((CoordinateTypeCoordinatesWGS84)a).Geodetic;

        internal static object GetWgs84Cartesian(object a) => ((CoordinateTypeCoordinatesWGS84)a).Cartesian;

        internal static object GetLocalGrid(object a) => ((CoordinateTypeCoordinatesLocal)a).Grid;

        internal static object GetLocalCoordinates(object a) => ((CoordinateTypeCoordinates)a).Local;

        internal static object GetLocalGeodetic(object a) => ((CoordinateTypeCoordinatesLocal)a).Geodetic;

        internal static object GetLocalCartesian(object a) => ((CoordinateTypeCoordinatesLocal)a).Cartesian;

        /// <summary>
        /// subclass defaults to its first enum member when absent. Check this flag before passing
        /// it to ConvertToPointRole.
        /// </summary>
        internal static bool IsPointSubClassSpecified(object a) => ((HexagonLandXMLPoint)a).subclassSpecified;

        /// <summary>
        /// Checks the position in the model, not the file element, so it reflects what has already
        /// been set on the point.
        /// </summary>
        internal static bool PositionHasXY(object a) => Dom.PositionExtensions.HasXY((Dom.IPosition)a);

        internal static void SetPointY(object a, double b) => ((Point3)a).Y = b;

        internal static bool PositionHasZ(object a) => Dom.PositionExtensions.HasZ((Dom.IPosition)a);

        /// <summary>
        /// Sets the shape's dimension directly. It is expected to match whether the position has XY
        /// and Z, as PositionHasXY and PositionHasZ report.
        /// </summary>
        internal static void SetShapeDimension(object a, Geometry.Contracts.DimensionKind b) => ((Shape)a).Dimension = b;

        internal static object GetPointQuality(object a) => ((HexagonLandXMLPoint)a).PointQuality;

        internal static object GetPointCode(object a) => ((HexagonLandXMLPoint)a).PointCode;

        internal static void ProcessPointAnnotations(object a, object b) => ProcessAnnotations(a, b);

        internal static object GetOnboardImages(object a) => ((HexagonLandXMLPoint)a).OnboardImages;

        /// <summary>
        /// averageUsage is false when the attribute is missing, so read it only when this returns
        /// true.
        /// </summary>
        internal static bool IsAverageUsageSpecified(object a) => ((HexagonLandXMLPoint)a).averageUsageSpecified;

        internal static bool GetAverageUsage(object a) => ((HexagonLandXMLPoint)a).averageUsage;

        internal static void SetAveragingUsage(object a, Dom.Averaging.AveragingUsage b) => ((Dom.ITechnicalPoint)a).AveragingUsage = b;

        /// <summary>
        /// Satellite counts are unsigned 64-bit values from the file. Narrowing them to a smaller
        /// type must be done by the caller.
        /// </summary>
        internal static ulong GetGpsSatTracked(object a) => ((HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)a).GPSSatTracked;

        internal static ulong GetGpsSatUsed(object a) => ((HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)a).GPSSatUsed;

        internal static ulong GetGalileoSatTracked(object a) => ((HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)a).GALILEOSatTracked;

        internal static ulong GetGalileoSatUsed(object a) => ((HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)a).GALILEOSatUsed;

        internal static ulong GetBeidouSatTracked(object a) => ((HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)a).BEIDOUSatTracked;

        internal static ulong GetBeidouSatUsed(object a) => ((HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)a).BEIDOUSatUsed;

        internal static void SetBaselineGlonassSvInfo(object a, object b) => ((Dom.Gnss.IGNSSBaseline)a).GlonassSvInfo = (Dom.Gnss.IGNSSSvInfo)b;

        internal static void SetBaselineGalileoSvInfo(object a, object b) => ((Dom.Gnss.IGNSSBaseline)a).GalileoSvInfo = (Dom.Gnss.IGNSSSvInfo)b;

        internal static ulong GetGlonassSatUsed(object a) => ((HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)a).GLONASSSatUsed;

        internal static void SetPppGpsSvInfo(object a, object b) => ((Dom.Gnss.IGNSSPppMeasurementInfo)a).GpsSvInfo = (Dom.Gnss.IGNSSSvInfo)b;

        internal static void SetPppBeidouSvInfo(object a, object b) => ((Dom.Gnss.IGNSSPppMeasurementInfo)a).BeidouSvInfo = (Dom.Gnss.IGNSSSvInfo)b;

        /// <summary>
        /// networkSolution is a bool that defaults to false. Without its Specified flag, a false
        /// read cannot be told apart from a missing value.
        /// </summary>
        internal static bool IsNetworkSolutionSpecified(object a) => ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)a).networkSolutionSpecified;

        internal static bool GetNetworkSolution(object a) => ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)a).networkSolution;

        /// <summary>
        /// insideRTKNetwork falls back to its first enum member when absent, so read it only when
        /// the flag is set.
        /// </summary>
        internal static bool IsInsideRtkNetworkSpecified(object a) => ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)a).insideRTKNetworkSpecified;

        internal static GNSSInsideNetwork GetInsideRtkNetwork(object a) => ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)a).insideRTKNetwork;

        /// <summary>
        /// Each DOP value has its own Specified flag. An unspecified DOP reads as 0.0, so check the
        /// flag before passing the value to CreateDop.
        /// </summary>
        internal static bool IsGdopSpecified(object a) => ((HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)a).GDOPSpecified;

        internal static double GetGdop(object a) => ((HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)a).GDOP;

        internal static bool IsHdopSpecified(object a) => ((HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)a).HDOPSpecified;

        internal static double GetHdop(object a) => ((HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)a).HDOP;

        internal static bool IsPdopSpecified(object a) => ((HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)a).PDOPSpecified;

        internal static bool IsTdopSpecified(object a) => ((HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)a).TDOPSpecified;

        internal static double GetTdop(object a) => ((HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)a).TDOP;

        internal static bool IsVdopSpecified(object a) => ((HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)a).VDOPSpecified;

        internal static double GetVdop(object a) => ((HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)a).VDOP;

        /// <summary>
        /// Takes the five DOP values in the order G, H, P, T, V. Swapping arguments gives wrong
        /// quality values with no error, since all five are doubles.
        /// </summary>
        internal static object CreateDop(double gDop, double hDop, double pDop, double tDop, double vDop) => LandXmlFileImport.ToGNSSDOP(gDop, hDop, pDop, tDop, vDop);

        internal static object GetRtkGpuid(object a) => ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)a).GPUID;

        internal static void SetConnectionGpuid(object a, object b) => ((Dom.Gnss.IGNSSNetworkConnection)a).GPUID = (string)b;

        internal static object GetRtkIpAddress(object a) => ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)a).ipAddress;

        internal static void SetConnectionMountPoint(object a, object b) => ((Dom.Gnss.IGNSSNetworkConnection)a).MountPoint = (string)b;

        /// <summary>
        /// The port comes back as a long while SetConnectionPort takes an int, so any caller moving
        /// the value across must narrow it; a port above Int32.MaxValue does not fit.
        /// </summary>
        internal static long GetRtkPort(object a) => ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)a).port;

        internal static void SetConnectionPort(object a, int b) => ((Dom.Gnss.IGNSSNetworkConnection)a).Port = b;

        /// <summary>
        /// networkType defaults to its first enum member when absent and must be gated by this
        /// flag.
        /// </summary>
        internal static bool IsNetworkTypeSpecified(object a) => ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)a).networkTypeSpecified;

        internal static GNSSNetworkType GetNetworkType(object a) => ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)a).networkType;

        internal static Dom.Gnss.NetworkCorrectionKind ConvertToNetworkCorrectionKind(GNSSNetworkType networkType) => ToGNSSNetworkCorrectionKind(networkType);

        internal static void SetConnectionNetworkCorrection(object a, Dom.Gnss.NetworkCorrectionKind b) => ((Dom.Gnss.IGNSSNetworkConnection)a).NetworkCorrection = b;

        /// <summary>
        /// Reads IsValueCreated without touching Value, so checking whether a network connection
        /// was built never creates one.
        /// </summary>
        internal static bool IsConnectionCreated(object a) => ((System.Lazy<Dom.Gnss.IGNSSNetworkConnection>)a).IsValueCreated;

        /// <summary>
        /// numRTKPositionUsed reads as 0 when absent, so only a true Specified flag makes the count
        /// meaningful.
        /// </summary>
        internal static bool IsRtkPositionCountSpecified(object a) => ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)a).numRTKPositionUsedSpecified;

        internal static int GetRtkPositionCount(object a) => ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)a).numRTKPositionUsed;

        internal static void SetRoverPositionCount(object a, int b) => ((Dom.Gnss.GNSSRtkRoverInfo)a).PositionCount = b;

        /// <summary>
        /// As with the position count, a missing reference station count reads as 0 and is told
        /// apart only by its Specified flag.
        /// </summary>
        internal static bool IsReferenceStationCountSpecified(object a) => ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)a).numRefStationUsedSpecified;

        internal static int GetReferenceStationCount(object a) => ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)a).numRefStationUsed;

        internal static void SetRoverReferenceStationCount(object a, int b) => ((Dom.Gnss.GNSSRtkRoverInfo)a).ReferenceStationCount = b;

        /// <summary>
        /// The data format has a Specified flag like the others. Converting the value without
        /// checking it maps a missing format to the enum's first member.
        /// </summary>
        internal static bool IsDataFormatSpecified(object a) => ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)a).dataFormatSpecified;

        internal static Dom.Gnss.CorrectionMessageFormat ConvertToCorrectionMessageFormat(GNSSRTKFormat dataFormat) => ToCorrectionMessageFormat(dataFormat);

        internal static object ConvertToNetworkConnection(object a) => ToGNSSNetworkConnection(a);

        internal static void SetRoverNetworkConnection(object a, object b) => ((Dom.Gnss.GNSSRtkRoverInfo)a).NetworkConnection = (Dom.Gnss.IGNSSNetworkConnection)b;

        internal static object GetGpsSetups(object a) => ((HexagonLandXMLSurvey)a).GPSSetup;

        internal static object GetGpsPositions(object a) => ((HexagonLandXMLSurveyGPSSetup)a).GPSPosition;

        internal static object GetTargetPointRef(object a) => ((HexagonLandXMLSurveyGPSSetupGPSPosition)a).targetPntRef;

        internal static object GetGpsQuality(object a) => ((HexagonLandXMLSurveyGPSSetupGPSPosition)a).GPSQuality;

#if OTHER_DOMAIN_VERSION // call/conversion of another domain version (CS1503)
        internal static object ConvertToDop(object a) => ToGNSSDOP(a);
#endif

        internal static object GetSatelliteInfo(object a) => ((HexagonLandXMLSurveyGPSSetupGPSPosition)a).SatelliteInfo;

#if OTHER_DOMAIN_VERSION // LandXml12FileImport.ApplySatelliteInfo(object, object) (not accessible here)
        internal static void CallApplySatelliteInfo(object a, object b) => ApplySatelliteInfo(a, b);
#endif

        /// <summary>
        /// Works out which satellite systems the PPP info used from the per-system SvInfo already
        /// set on it. Call it after SetPppGpsSvInfo and SetPppBeidouSvInfo, or systems set later
        /// are not counted.
        /// </summary>
        internal static void DeterminePppSystemUsed(object a) => Dom.Extensions.GNSSPppMeasurementInfoExtensions.DetermineSystemUsed((Dom.Gnss.IGNSSPppMeasurementInfo)a);

        internal static void DeterminePppSystemUsedToFix(object a) => Dom.Extensions.GNSSPppMeasurementInfoExtensions.DetermineSystemUsedToFix((Dom.Gnss.IGNSSPppMeasurementInfo)a);

        internal static object GetStartOfOccupation(object a) => ((Dom.Gnss.IGNSSPppMeasurementInfo)a).StartOfOccupation;

        internal static DateTime GetPointDateTime(object a) => ((Dom.TechnicalPoint)a).DateTime;

        /// <summary>
        /// The second argument is passed straight to the GPS time conversion together with the
        /// point's DateTime. Its unit and meaning are set by Conversion.DateTimeToGPSTime.
        /// </summary>
        internal static object ConvertToGpsTime(DateTime a, double b) => Alrinor.Sprout.Math.Units.Conversion.DateTimeToGPSTime(a, b);

        /// <summary>
        /// The cast fails unless the value is a GPSTime, such as the result of ConvertToGpsTime.
        /// </summary>
        internal static void SetStartOfOccupation(object a, object b) => ((Dom.Gnss.IGNSSPppMeasurementInfo)a).StartOfOccupation = (Alrinor.Sprout.Math.Units.GPSTime)b;

        internal static void SetPppMeasurementInfo(object a, object b) => ((Dom.TechnicalPoint)a).GNSSPppMeasurementInfo = (Dom.Gnss.IGNSSPppMeasurementInfo)b;

        internal static object GetRtkInfo(object a) => ((HexagonLandXMLSurveyGPSSetupGPSPosition)a).RTKInfo;

        internal static object GetReferenceRef(object a) => ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)a).referenceRef;

        internal static void SetBaselineDop(object a, object b) => ((Dom.Gnss.IGNSSBaseline)a).DOP = (Dom.Gnss.IGNSSDOP)b;

        /// <summary>
        /// Quality is taken from the GNSS setup's WGS84 cartesian coordinates, so the setup's
        /// position must already be filled in.
        /// </summary>
#if OTHER_DOMAIN_VERSION // LandXml12FileImport.GetWGS84CartesianQuality stands in no part
        internal static object GetWgs84CartesianQuality(object a) => LandXml12FileImport.GetWGS84CartesianQuality((Dom.Gnss.GNSSInstrumentSetup)a);
#endif

        internal static void SetMeasurementQuality(object a, object b) => ((Dom.Gnss.IGNSSMeasurement)a).Quality = (Dom.IQuality)b;

        internal static void SetMeasurementBaselineFlags(object a, Dom.Gnss.GNSSBaselineFlags b) => ((Dom.Gnss.IGNSSMeasurement)a).BaselineFlags = b;

        /// <summary>
        /// The position kind is derived from the whole GNSS setup rather than a single file field.
        /// </summary>
        internal static Dom.Gnss.PositionKind ConvertToPositionKind(object a) => Conversion.ToPositionKind((Dom.Gnss.GNSSInstrumentSetup)a);

        internal static void SetMeasurementDX(object a, double b) => ((Dom.Gnss.IGNSSMeasurement)a).DX = b;

        internal static void SetMeasurementDZ(object a, double b) => ((Dom.Gnss.IGNSSMeasurement)a).DZ = b;

        /// <summary>
        /// Works out the systems used from the baseline's per-system SvInfo. Call it after the
        /// Glonass and Galileo SvInfo have been set.
        /// </summary>
        internal static void DetermineBaselineSystemUsed(object a) => Dom.GNSSBaselineExtensions.DetermineSystemUsed((Dom.Gnss.IGNSSBaseline)a);

        internal static void DetermineBaselineSystemUsedToFix(object a) => Dom.GNSSBaselineExtensions.DetermineSystemUsedToFix((Dom.Gnss.IGNSSBaseline)a);

        internal static void SetRtkRoverInfo(object a, object b) => ((Dom.Gnss.GNSSInstrumentSetup)a).RtkRoverInfo = (Dom.Gnss.IGNSSRtkRoverInfo)b;

        internal static object GetStringLineLayers(object a) => ((HexagonLandXMLAlignments)a).RRStringLineLayers;

        internal static object GetLayerCentreLine(object a) => ((HexagonLandXMLAlignmentsRRStringLineLayer)a).centreLine;

        internal static object GetSurfaceVertexName(object a) => ((HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurf)a).RRVertexName;

        /// <summary>
        /// Returns false when the component's points cannot be renamed, leaving them as they were.
        /// </summary>
        internal static bool TryRenameComponentPoints(object a, object b) => LandXmlFileImport.TryRenameCrossSectionPoints((Dom.Infrastructure.Road.ICrossSectionComponent)a, (string)b);

        internal static object GetSurfaceVertexConnections(object a) => ((HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurf)a).RRVertexConnections;

        internal static object GetSurfaceName(object a) => ((HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurf)a).name;

        internal static object GetVertexInterpolate(object a) => ((HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurfRRVertexConnections)a).RRVertexInterpolate;

        internal static object GetAlignmentName(object a) => ((HexagonLandXMLAlignmentsAlignment)a).name;

        internal static object GetAlignmentDisplayAttributes(object a) => ((HexagonLandXMLAlignmentsAlignment)a).DisplayAttributes;

        internal static object GetAlignmentCrossSections(object a) => ((HexagonLandXMLAlignmentsAlignment)a).CrossSect;

        internal static object GetLayerName(object a) => ((HexagonLandXMLAlignmentsRRStringLineLayer)a).name;

        internal static object GetLayerExcluded(object a) => ((HexagonLandXMLAlignmentsRRStringLineLayer)a).excluded;

        /// <summary>
        /// Trim removes leading and trailing white space only. A null value throws
        /// NullReferenceException, and a value that is not a string throws InvalidCastException.
        /// </summary>
        internal static object TrimText(object a) => ((string)a).Trim();

        /// <summary>
        /// With a null or empty separator array, String.Split splits on white space. Empty entries
        /// are kept, so "a,,b" split on ',' gives three parts, the middle one empty.
        /// </summary>
        internal static object SplitText(object a, object b) => ((string)a).Split((char[])b);

        internal static object GetLayerIncludedStringLines(object a) => ((HexagonLandXMLAlignmentsRRStringLineLayer)a).inclStringlines;

        /// <summary>
        /// The cast needs a List of FacilityPart, not some other collection of them. An empty list
        /// gives 0.
        /// </summary>
        internal static int GetFacilityPartCount(object a) => ((List<Dom.Infrastructure.FacilityPart>)a).Count;

        internal static object GetAlignments(object a) => ((HexagonLandXMLAlignments)a).Alignment;

        internal static void SetFeatureCrs(object a, object b) => ((Dom.Features.FeatureEntity)a).CRS = (Dom.ICoordinateReferenceSystem)b;

        internal static object GetScanName(object a) => ((HexagonLandXMLSurveyInstrumentSetupScan)a).name;
    }
}
