using System;
using System.Collections.Generic;
using System.IO;
using AutoMapper;
using Alrinor.Sprout.Data.LandXml;
using Alrinor.Sprout.Data.LandXml.HeXml.V18;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Imaging;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.LandXml.Import
{
internal sealed partial class HeXml18FileImport : LandXml12FileImport
{
  /// <summary>
  /// Each accessor takes an object and casts it to one concrete type. Any other type throws
  /// InvalidCastException, so callers must pass exactly the parsed element or model type named in
  /// the cast.
  /// </summary>
  static ulong GetGpsSatTracked(object a) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)a).GPSSatTracked; }
  static ulong GetGpsSatUsed(object a) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)a).GPSSatUsed; }
  static ulong GetGlonassSatTracked(object a) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)a).GLONASSSatTracked; }
  static ulong GetGlonassSatUsed(object a) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)a).GLONASSSatUsed; }
  static ulong GetGalileoSatTracked(object a) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)a).GALILEOSatTracked; }
  static ulong GetGalileoSatUsed(object a) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)a).GALILEOSatUsed; }
  static ulong GetBeidouSatTracked(object a) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)a).BEIDOUSatTracked; }
  static ulong GetBeidouSatUsed(object a) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)a).BEIDOUSatUsed; }
  /// <summary>
  /// A null b passes through the reference cast and clears the baseline's satellite info rather
  /// than throwing.
  /// </summary>
  static void SetBaselineGpsSvInfo(object a, object b) { ((IGNSSBaseline)a).GpsSvInfo = (IGNSSSvInfo)b; }
  static void SetBaselineGlonassSvInfo(object a, object b) { ((IGNSSBaseline)a).GlonassSvInfo = (IGNSSSvInfo)b; }
  static void SetBaselineGalileoSvInfo(object a, object b) { ((IGNSSBaseline)a).GalileoSvInfo = (IGNSSSvInfo)b; }
  /// <summary>
  /// These mirror the baseline setters above but target the PPP measurement info, so the same
  /// satellite info object can be applied to either target.
  /// </summary>
  static void SetPppGpsSvInfo(object a, object b) { ((IGNSSPppMeasurementInfo)a).GpsSvInfo = (IGNSSSvInfo)b; }
  static void SetPppGlonassSvInfo(object a, object b) { ((IGNSSPppMeasurementInfo)a).GlonassSvInfo = (IGNSSSvInfo)b; }
  static void SetPppGalileoSvInfo(object a, object b) { ((IGNSSPppMeasurementInfo)a).GalileoSvInfo = (IGNSSSvInfo)b; }
  /// <summary>
  /// The file model pairs optional values with a Specified flag in the XmlSerializer style. When
  /// the flag is false, the value field holds its type's default, so read the flag before the
  /// value.
  /// </summary>
  static bool GetNetworkSolutionSpecified(object a) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)a).networkSolutionSpecified; }
  static bool GetNetworkSolution(object a) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)a).networkSolution; }
  static bool GetInsideRtkNetworkSpecified(object a) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)a).insideRTKNetworkSpecified; }
  static GNSSInsideNetwork GetInsideRtkNetwork(object a) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)a).insideRTKNetwork; }
  static bool GetGdopSpecified(object a) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)a).GDOPSpecified; }
  static double GetGdop(object a) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)a).GDOP; }
  static bool GetHdopSpecified(object a) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)a).HDOPSpecified; }
  static double GetHdop(object a) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)a).HDOP; }
  static bool GetPdopSpecified(object a) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)a).PDOPSpecified; }
  static double GetPdop(object a) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)a).PDOP; }
  /// <summary>
  /// TDOP is read without a matching Specified flag, so it yields the type's default when the
  /// element omits it.
  /// </summary>
  static double GetTdop(object a) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)a).TDOP; }
  static bool GetVdopSpecified(object a) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)a).VDOPSpecified; }
  static object GetRtkGpuid(object a) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)a).GPUID; }
  static object GetRtkIpAddress(object a) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)a).ipAddress; }
  /// <summary>
  /// The string cast accepts null. Any non-string value throws instead of being converted.
  /// </summary>
  static void SetConnectionIpAddress(object a, object b) { ((IGNSSNetworkConnection)a).IPAddress = (string)b; }
  static object GetRtkMountpoint(object a) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)a).mountpoint; }
  static void SetConnectionMountPoint(object a, object b) { ((IGNSSNetworkConnection)a).MountPoint = (string)b; }
  /// <summary>
  /// The port is read as a long, but the connection stores an int. Callers must narrow it, and
  /// values outside the int range do not fit.
  /// </summary>
  static long GetRtkPort(object a) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)a).port; }
  static void SetConnectionPort(object a, int b) { ((IGNSSNetworkConnection)a).Port = b; }
  static bool GetNetworkTypeSpecified(object a) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)a).networkTypeSpecified; }
  static GNSSNetworkType GetNetworkType(object a) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)a).networkType; }
  static NetworkCorrectionKind ConvertNetworkCorrectionKind(GNSSNetworkType networkType) { return ToGNSSNetworkCorrectionKind(networkType); }
  /// <summary>
  /// Checking IsValueCreated tells whether anything asked for the connection without forcing it to
  /// be built. This lets an unused lazy connection be left off the rover info.
  /// </summary>
  static bool IsConnectionCreated(object a) { return ((Lazy<IGNSSNetworkConnection>)a).IsValueCreated; }
  static bool GetNumRtkPositionUsedSpecified(object a) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)a).numRTKPositionUsedSpecified; }
  static void SetRoverPositionCount(object a, int b) { ((GNSSRtkRoverInfo)a).PositionCount = b; }
  static bool GetNumRefStationUsedSpecified(object a) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)a).numRefStationUsedSpecified; }
  /// <summary>
  /// The count is meaningful only when the Specified flag above is true.
  /// </summary>
  static int GetNumRefStationUsed(object a) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)a).numRefStationUsed; }
  static void SetRoverReferenceStationCount(object a, int b) { ((GNSSRtkRoverInfo)a).ReferenceStationCount = b; }
  static GNSSRTKFormat GetRtkDataFormat(object a) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)a).dataFormat; }
  static CorrectionMessageFormat ConvertCorrectionMessageFormat(GNSSRTKFormat dataFormat) { return ToCorrectionMessageFormat(dataFormat); }
  static void SetRoverMessageFormat(object a, CorrectionMessageFormat b) { ((GNSSRtkRoverInfo)a).MessageFormat = b; }
  static void SetRoverNetworkConnection(object a, object b) { ((GNSSRtkRoverInfo)a).NetworkConnection = (IGNSSNetworkConnection)b; }
  static object GetSurveyGpsSetup(object a) { return ((HexagonLandXMLSurvey)a).GPSSetup; }
  static object GetGpsPosition(object a) { return ((HexagonLandXMLSurveyGPSSetup)a).GPSPosition; }
  static object GetTargetPntRef(object a) { return ((HexagonLandXMLSurveyGPSSetupGPSPosition)a).targetPntRef; }
  static object GetGpsSetupUniqueId(object a) { return ((HexagonLandXMLSurveyGPSSetup)a).uniqueID; }
  static object GetGpsQuality(object a) { return ((HexagonLandXMLSurveyGPSSetupGPSPosition)a).GPSQuality; }
  static object ConvertGnssDop(object a) { return ToGNSSDOP((HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)a); }
  static void SetPppDop(object a, object b) { ((IGNSSPppMeasurementInfo)a).DOP = (IGNSSDOP)b; }
  static object GetSatelliteInfo(object a) { return ((HexagonLandXMLSurveyGPSSetupGPSPosition)a).SatelliteInfo; }
#if OTHER_DOMAIN_VERSION
  static void ApplySatelliteInfo(object a, object b) { dkp(a, b); }
#endif
  static void DeterminePppSystemUsed(object a) { ((IGNSSPppMeasurementInfo)a).DetermineSystemUsed(); }
  static object GetPppStartOfOccupation(object a) { return ((IGNSSPppMeasurementInfo)a).StartOfOccupation; }
  /// <summary>
  /// Both arguments are cast to GPSTime and compared with GPSTime's own equality operator, not by
  /// reference through object.
  /// </summary>
  static bool GpsTimeEquals(object a, object b) { return (GPSTime)a == (GPSTime)b; }
  static DateTime GetPointDateTime(object a) { return ((TechnicalPoint)a).DateTime; }
#if OTHER_DOMAIN_VERSION
  static object ConvertDateTimeToGpsTime(DateTime a, double b) { return Conversion.DateTimeToGPSTime(a, b); }
#endif
  static void SetPppStartOfOccupation(object a, object b) { ((IGNSSPppMeasurementInfo)a).StartOfOccupation = (GPSTime)b; }
  static void SetPointPppMeasurementInfo(object a, object b) { ((TechnicalPoint)a).GNSSPppMeasurementInfo = (IGNSSPppMeasurementInfo)b; }
  static object GetRtkInfo(object a) { return ((HexagonLandXMLSurveyGPSSetupGPSPosition)a).RTKInfo; }
  static object GetReferenceRef(object a) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)a).referenceRef; }
  static void SetBaselineDop(object a, object b) { ((IGNSSBaseline)a).DOP = (IGNSSDOP)b; }
#if OTHER_DOMAIN_VERSION
  /// <summary>
  /// The quality is taken from the instrument setup passed in, not from the file element, so the
  /// setup must already be filled in.
  /// </summary>
  static object GetCartesianQuality(object a) { return GetWGS84CartesianQuality((GNSSInstrumentSetup)a); }
#endif
  static GNSSBaselineFlags ConvertBaselineFlags(object a) { return ToBaseLineFlags(a); }
  static void SetMeasurementBaselineFlags(object a, GNSSBaselineFlags b) { ((IGNSSMeasurement)a).BaselineFlags = b; }
  static void SetMeasurementPositionKind(object a, PositionKind b) { ((IGNSSMeasurement)a).PositionKind = b; }
  static void SetMeasurementDY(object a, double b) { ((IGNSSMeasurement)a).DY = b; }
  static void SetMeasurementDZ(object a, double b) { ((IGNSSMeasurement)a).DZ = b; }
  static void DetermineBaselineSystemUsed(object a) { ((IGNSSBaseline)a).DetermineSystemUsed(); }
  static void DetermineBaselineSystemUsedToFix(object a) { ((IGNSSBaseline)a).DetermineSystemUsedToFix(); }
  static object ConvertRtkRoverInfo(object a) { return ToGNSSRtkRoverInfo(a); }
  static void SetSetupRtkRoverInfo(object a, object b) { ((GNSSInstrumentSetup)a).RtkRoverInfo = (IGNSSRtkRoverInfo)b; }
  static object GetChipWindowYPosition(object a) { return ((HexagonLandXMLSurveyTPSCalibrationChipWindow)a).Yposition; }
  static object GetChipWindowXPosition(object a) { return ((HexagonLandXMLSurveyTPSCalibrationChipWindow)a).Xposition; }
  static void SetChipWindowPosition(object a, Vector2D b) { ((ChipWindow)a).Position = b; }
  static object GetChipWindowHeight(object a) { return ((HexagonLandXMLSurveyTPSCalibrationChipWindow)a).ChipWindowHeight; }
  static void SetChipWindowHeight(object a, double b) { ((ChipWindow)a).Height = b; }
  static object GetChipWindowWidth(object a) { return ((HexagonLandXMLSurveyTPSCalibrationChipWindow)a).ChipWindowWidth; }
  static double GetCameraPixelSize(object a) { return ((HexagonLandXMLSurveyTPSCalibrationCameraInfo)a).PixelSize; }
  static void SetCalibrationXPixelSize(object a, double b) { ((CameraCalibration)a).XPixelSize = b; }
  static double GetCameraPixelScale(object a) { return ((HexagonLandXMLSurveyTPSCalibrationCameraInfo)a).PixelScale; }
  static void SetCalibrationYPixelScale(object a, double b) { ((CameraCalibration)a).YPixelScale = b; }
  static object GetChipDimensionHeight(object a) { return ((HexagonLandXMLSurveyTPSCalibrationCameraInfo)a).ChipDimensionHeight; }
  static void SetCalibrationHeight(object a, int b) { ((CameraCalibration)a).Height = b; }
  static object GetChipDimensionWidth(object a) { return ((HexagonLandXMLSurveyTPSCalibrationCameraInfo)a).ChipDimensionWidth; }
  static double GetDistortionK1(object a) { return ((HexagonLandXMLSurveyTPSCalibrationCameraInfo)a).DistortionK1; }
  static double GetDistortionK2(object a) { return ((HexagonLandXMLSurveyTPSCalibrationCameraInfo)a).DistortionK2; }
  static void SetCalibrationK2(object a, double b) { ((CameraCalibration)a).K2 = b; }
  static object GetCameraChipWindow(object a) { return ((HexagonLandXMLSurveyTPSCalibrationCameraInfo)a).ChipWindow; }
  static void SetCalibrationChipWindow(object a, object b) { ((CameraCalibration)a).ChipWindow = (IChipWindow)b; }
  static void SetCalibrationExteriorOrientation(object a, object b) { ((CameraCalibration)a).ExteriorOrientation = (IExteriorOrientation)b; }
  static double GetImageProjectionCenterX(object a) { return ((TPSImageExteriorOrientation)a).ProjectionCenterX; }
  static double GetImageProjectionCenterY(object a) { return ((TPSImageExteriorOrientation)a).ProjectionCenterY; }
  static double GetImageProjectionCenterZ(object a) { return ((TPSImageExteriorOrientation)a).ProjectionCenterZ; }
  static void SetExteriorPrincipalPoint(object a, Vector3D b) { ((ExteriorOrientation)a).PrincipalPoint = b; }
  static double GetImagePhi(object a) { return ((TPSImageExteriorOrientation)a).Phi; }
  static void SetExteriorPhi(object a, double b) { ((ExteriorOrientation)a).Phi = b; }
  static double GetImageTheta(object a) { return ((TPSImageExteriorOrientation)a).Theta; }
  static void SetExteriorTheta(object a, double b) { ((ExteriorOrientation)a).Theta = b; }
  static double GetImageKappa(object a) { return ((TPSImageExteriorOrientation)a).Kappa; }
  static void SetExteriorKappa(object a, double b) { ((ExteriorOrientation)a).Kappa = b; }
  static double GetCameraProjectionCenterX(object a) { return ((HexagonLandXMLSurveyTPSCalibrationCameraInfo)a).ProjectionCenterX; }
  static double GetCameraProjectionCenterY(object a) { return ((HexagonLandXMLSurveyTPSCalibrationCameraInfo)a).ProjectionCenterY; }
  static double GetCameraProjectionCenterZ(object a) { return ((HexagonLandXMLSurveyTPSCalibrationCameraInfo)a).ProjectionCenterZ; }
  static double GetCameraPhi(object a) { return ((HexagonLandXMLSurveyTPSCalibrationCameraInfo)a).Phi; }
  static double GetCameraTheta(object a) { return ((HexagonLandXMLSurveyTPSCalibrationCameraInfo)a).Theta; }
  static double GetCameraKappa(object a) { return ((HexagonLandXMLSurveyTPSCalibrationCameraInfo)a).Kappa; }
  static void SetImageName(object a, object b) { ((Image)a).Name = (string)b; }
  static object GetDocFileFormat(object a) { return ((Alrinor.Sprout.Data.LandXml.V12.DocFileRef)a).fileFormat; }
  static object GetDocFileLocation(object a) { return ((Alrinor.Sprout.Data.LandXml.V12.DocFileRef)a).location; }
  static object GetImageName(object a) { return ((Image)a).Name; }
  /// <summary>
  /// A null provider makes string.Format use the current culture. Exactly two format arguments are
  /// supplied, so the format string may refer only to {0} and {1}.
  /// </summary>
  static object FormatString(object a, object b, object c, object d) { return string.Format((IFormatProvider)a, (string)b, c, d); }
  /// <summary>
  /// Path.Combine throws on any null segment, and an absolute later segment discards the earlier
  /// ones. For example, combining "a", "b" and "c.jpg" yields "a\\b\\c.jpg" on Windows.
  /// </summary>
  static object CombinePath(object a, object b, object c) { return Path.Combine((string)a, (string)b, (string)c); }
  static double GetPrincipalPntX(object a) { return ((HexagonLandXMLSurveyTPSCalibrationInteriorOrientation)a).PrincipalPntX; }
  static void SetInteriorPrincipalPoint(object a, Vector2D b) { ((InteriorOrientation)a).PrincipalPoint = b; }
  static double GetCrossHairPosX(object a) { return ((HexagonLandXMLSurveyTPSCalibrationInteriorOrientation)a).CrossHairPosX; }
  static void SetInteriorCrossHair(object a, Vector2D b) { ((InteriorOrientation)a).CrossHair = b; }
  static double GetCameraConstant(object a) { return ((HexagonLandXMLSurveyTPSCalibrationInteriorOrientation)a).CameraConstant; }
  static void SetInteriorFocalLength(object a, double b) { ((InteriorOrientation)a).FocalLength = b; }
  static object GetPanoramaDocFileRef(object a) { return ((HexagonLandXMLSurveyInstrumentSetupPanoramaImage)a).DocFileRef; }
  static object GetPanoramaName(object a) { return ((Panorama)a).Name; }
  static void SetImageKind(object a, ImageKind b) { ((Image)a).ImageKind = b; }
  /// <summary>
  /// The horizontal overlap is a double here, but the panorama stores an int, so callers decide how
  /// fractional overlaps are narrowed.
  /// </summary>
  static double GetPanoramaOverlapHz(object a) { return ((HexagonLandXMLSurveyInstrumentSetupPanoramaImage)a).overlapHz; }
  static void SetPanoramaHorizontalOverlap(object a, int b) { ((Panorama)a).HorizontalOverlap = b; }
  /// <summary>
  /// The vertical overlap is optional. Its value should be used only when this flag is true, unlike
  /// the horizontal overlap, which has no flag.
  /// </summary>
  static bool GetPanoramaOverlapVSpecified(object a) { return ((HexagonLandXMLSurveyInstrumentSetupPanoramaImage)a).overlapVSpecified; }
  static void SetPanoramaVerticalOverlap(object a, int b) { ((Panorama)a).VerticalOverlap = b; }
  static object GetPanoramaSequences(object a) { return ((HexagonLandXMLSurveyInstrumentSetupPanoramaImage)a).PanoramaSequences; }
  static object GetSequenceImageRef(object a) { return ((HexagonLandXMLSurveyInstrumentSetupPanoramaImagePanoramaSequences)a).ImageRef; }
  /// <summary>
  /// The getter and setter pair lets callers add or remove single flag bits while keeping the
  /// others.
  /// </summary>
  static ImageFlags GetImageFlags(object a) { return ((Image)a).ImageFlags; }
  static void SetImageFlags(object a, ImageFlags b) { ((Image)a).ImageFlags = b; }
  /// <summary>
  /// The cast requires the concrete List&lt;IImage&gt;. Other IList implementations throw here.
  /// </summary>
  static int GetImageCount(object a) { return ((List<IImage>)a).Count; }
  /// <summary>
  /// File.Exists returns false, rather than throwing, for null, empty or inaccessible paths. A
  /// false result does not distinguish a missing file from a bad path.
  /// </summary>
  static bool FileExists(object a) { return File.Exists((string)a); }
  /// <summary>
  /// Path.GetDirectoryName returns null for a root path or a null input, so the result may be null.
  /// </summary>
  static object GetDirectoryName(object a) { return Path.GetDirectoryName((string)a); }
  /// <summary>
  /// Stitcher.Instance is shared, so every caller gets the same stitcher object.
  /// </summary>
  static object GetStitcher() { return Stitcher.Instance; }
  static object GetPanoramaUniqueId(object a) { return ((HexagonLandXMLSurveyInstrumentSetupPanoramaImage)a).uniqueID; }
}}
