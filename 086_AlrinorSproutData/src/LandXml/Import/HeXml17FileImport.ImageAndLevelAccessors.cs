/*
 * Static one-line helpers read fields from the generated HeXml V17 serialization classes (panorama
 * images, TPS calibration and images, level setups, corrections and stakeout results, traverse
 * results) and write properties on the Dom model objects (Panorama, Image, level line and setup
 * applications and results, TPS traverse applications). Most members either return one source
 * field or assign one target property; a few forward to MathPrecision, LevelMeasurementExtensions,
 * LandXmlFileImport, ToLevelMethod, CreateChipWindow or System.IO. The xxxSpecified getters follow
 * the XmlSerializer convention for optional attributes: the flag tells whether the value was
 * present in the file, so a caller checks it before reading and copying the matching value, which
 * otherwise holds its type default. No state is kept; every member is static.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Alrinor.Sprout.Data.LandXml.HeXml.V17;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Geomatics.Imaging;
using Alrinor.Sprout.Math;

using HexagonLandXMLSurveyTPSCalibrationCameraInfo = Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyTPSCalibrationCameraInfo;
using HexagonLandXMLSurveyTPSCalibrationChipWindow = Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyTPSCalibrationChipWindow;
using HexagonLandXMLSurveyTPSCalibrationInteriorOrientation = Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyTPSCalibrationInteriorOrientation;
using HexagonLandXMLSurveyInstrumentSetupPanoramaImage = Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyInstrumentSetupPanoramaImage;
using HexagonLandXMLSurveyLevelCorrection = Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyLevelCorrection;
using HexagonLandXMLSurveyLevelSetups = Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyLevelSetups;
using HexagonLandXMLSurveyLevelSetupsLevelSetup = Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyLevelSetupsLevelSetup;
using LevelMethodType = Alrinor.Sprout.Data.LandXml.HeXml.V17.LevelMethodType;
using HexagonLandXMLSurveyTPSCalibration = Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyTPSCalibration;
using TPSImage = Alrinor.Sprout.Data.LandXml.HeXml.V17.TPSImage;
using HexagonLandXMLApplicationResultsApplicationLevelStakeout = Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationLevelStakeout;
using HexagonLandXMLApplicationResultsApplicationTraverse = Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationTraverse;
using LandXMLPointType = Alrinor.Sprout.Data.LandXml.V12.PointType;
using HexagonLandXML = Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXML;
using ApplicationType = Alrinor.Sprout.Data.LandXml.HeXml.V17.ApplicationType;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Tps.Applications;

using Path = System.IO.Path;

namespace Alrinor.Sprout.Data.LandXml.Import
{
	internal sealed partial class HeXml17FileImport : LandXml12FileImport
	{
		#region Panorama access

		/// <summary>
		/// Presence flag for the optional horizontal overlap attribute; when it is false the
		/// overlap field holds its default, not a value read from the file.
		/// </summary>
		internal static bool IsOverlapHzSpecified(HexagonLandXMLSurveyInstrumentSetupPanoramaImage panoramaImage)
		{
			return panoramaImage.overlapHzSpecified;
		}

		/// <summary>
		/// Takes the overlap as an int; the caller supplies it already in that type.
		/// </summary>
		internal static void SetHorizontalOverlap(Panorama panorama, int overlap)
		{
			panorama.HorizontalOverlap = overlap;
		}

		/// <summary>
		/// Check this before GetOverlapV, whose value only carries file data when the flag is true.
		/// </summary>
		internal static bool IsOverlapVSpecified(HexagonLandXMLSurveyInstrumentSetupPanoramaImage panoramaImage)
		{
			return panoramaImage.overlapVSpecified;
		}

		/// <summary>
		/// Returns a double while SetVerticalOverlap takes an int, so the caller converts between
		/// them, for example 12.0 becoming 12.
		/// </summary>
		internal static double GetOverlapV(HexagonLandXMLSurveyInstrumentSetupPanoramaImage panoramaImage)
		{
			return panoramaImage.overlapV;
		}

		internal static void SetVerticalOverlap(Panorama panorama, int overlap)
		{
			panorama.VerticalOverlap = overlap;
		}

		/// <summary>
		/// Returned as object, like the other object-typed getters here, so the caller casts to the
		/// collection type it expects.
		/// </summary>
		internal static object GetPanoramaSequences(HexagonLandXMLSurveyInstrumentSetupPanoramaImage panoramaImage)
		{
			return panoramaImage.PanoramaSequences;
		}

		/// <summary>
		/// Reads the image reference of a single panorama sequence, which the caller resolves
		/// against the imported images.
		/// </summary>
		internal static object GetImageRef(HexagonLandXMLSurveyInstrumentSetupPanoramaImagePanoramaSequences panoramaSequence)
		{
			return panoramaSequence.ImageRef;
		}

		internal static void SetImageFlags(Image image, ImageFlags imageFlags)
		{
			image.ImageFlags = imageFlags;
		}

		/// <summary>
		/// Reading Count on a null list throws NullReferenceException; the same holds for the other
		/// list and dictionary count helpers below.
		/// </summary>
		internal static int GetImageCount(List<IImage> images)
		{
			return images.Count;
		}

		/// <summary>
		/// Name is returned as object; the caller casts it before string operations such as
		/// GetExtension.
		/// </summary>
		internal static object GetImageName(IImage image)
		{
			return image.Name;
		}

		/// <summary>
		/// Path.GetExtension keeps the leading dot, so "pano_01.jpg" gives ".jpg"; a name without
		/// an extension gives an empty string and null gives null.
		/// </summary>
		internal static string GetExtension(string fileName)
		{
			return Path.GetExtension(fileName);
		}

		/// <summary>
		/// Hands back Stitcher.Instance typed as object, so the caller casts before use.
		/// </summary>
		internal static object GetStitcher()
		{
			return Stitcher.Instance;
		}

		/// <summary>
		/// File.Exists returns false rather than throwing for null, empty or invalid paths, missing
		/// files and paths the process cannot access.
		/// </summary>
		internal static bool FileExists(string path)
		{
			return File.Exists(path);
		}

		/// <summary>
		/// Strips both the directory and the extension, for example "dir/pano_01.jpg" gives
		/// "pano_01".
		/// </summary>
		internal static string GetFileNameWithoutExtension(string path)
		{
			return Path.GetFileNameWithoutExtension(path);
		}

		/// <summary>
		/// Raw uniqueID of the panorama image, returned as object.
		/// </summary>
		internal static object GetPanoramaImageId(HexagonLandXMLSurveyInstrumentSetupPanoramaImage panoramaImage)
		{
			return panoramaImage.uniqueID;
		}

		#endregion

		#region HexagonLandXMLSurveyTPSCalibration access

		/// <summary>
		/// The uniqueID getters in this region (camera info, chip window, TPS image, interior
		/// orientation) return the id unchanged as object for the caller to match against
		/// references.
		/// </summary>
		internal static object GetCameraInfoId(HexagonLandXMLSurveyTPSCalibrationCameraInfo cameraInfo)
		{
			return cameraInfo.uniqueID;
		}

		internal static object GetChipWindowId(HexagonLandXMLSurveyTPSCalibrationChipWindow chip)
		{
			return chip.uniqueID;
		}

		/// <summary>
		/// Delegates to CreateChipWindow, defined elsewhere in this class, to build the model chip
		/// window from the serialized one; the result comes back as object.
		/// </summary>
		internal static object CreateChipWindowFrom(HexagonLandXMLSurveyTPSCalibrationChipWindow chip)
		{
			return CreateChipWindow(chip);
		}

		internal static object GetTpsImageId(TPSImage image)
		{
			return image.uniqueID;
		}

		internal static object GetInteriorOrientationId(HexagonLandXMLSurveyTPSCalibrationInteriorOrientation interiorOrientation)
		{
			return interiorOrientation.uniqueID;
		}

		/// <summary>
		/// The three calibration getters expose the CameraInfo, InteriorOrientation and ChipWindow
		/// children of one calibration element.
		/// </summary>
		internal static object GetCameraInfo(HexagonLandXMLSurveyTPSCalibration calibration)
		{
			return calibration.CameraInfo;
		}

		internal static object GetCalibrationInteriorOrientation(HexagonLandXMLSurveyTPSCalibration calibration)
		{
			return calibration.InteriorOrientation;
		}

		internal static object GetCalibrationChipWindows(HexagonLandXMLSurveyTPSCalibration calibration)
		{
			return calibration.ChipWindow;
		}

		/// <summary>
		/// Interior orientation element of a TPS image, as object.
		/// </summary>
		internal static object GetInteriorOrient(TPSImage image)
		{
			return image.InteriorOrient;
		}

		/// <summary>
		/// Attaches the interior orientation to the model image; SetCameraCalibration needs this
		/// IInteriorOrientation instance, so it must exist before the calibration is set.
		/// </summary>
		internal static void SetInteriorOrientation(Image image, IInteriorOrientation interiorOrientation)
		{
			image.InteriorOrientation = interiorOrientation;
		}

		/// <summary>
		/// Reads back the orientation attached by SetInteriorOrientation, returned as object.
		/// </summary>
		internal static object GetImageInteriorOrientation(Image image)
		{
			return image.InteriorOrientation;
		}

		internal static object GetCameraCalib(TPSImage image)
		{
			return image.CameraCalib;
		}

		/// <summary>
		/// The model chain runs Image.InteriorOrientation, then CameraCalibration, then
		/// ExteriorOrientation, so each level is created and set before the next one can be
		/// attached.
		/// </summary>
		internal static void SetCameraCalibration(IInteriorOrientation interiorOrientation, ICameraCalibration cameraCalibration)
		{
			interiorOrientation.CameraCalibration = cameraCalibration;
		}

		/// <summary>
		/// Reads back the calibration attached by SetCameraCalibration, as object.
		/// </summary>
		internal static object GetCameraCalibration(IInteriorOrientation interiorOrientation)
		{
			return interiorOrientation.CameraCalibration;
		}

		/// <summary>
		/// Exterior orientation of the camera calibration, the last link of the chain.
		/// </summary>
		internal static object GetCalibrationExteriorOrientation(ICameraCalibration cameraCalibration)
		{
			return cameraCalibration.ExteriorOrientation;
		}

		/// <summary>
		/// On the source side the exterior orientation sits directly on the TPS image, while on the
		/// model side it hangs under the camera calibration.
		/// </summary>
		internal static object GetImageExteriorOrientation(TPSImage image)
		{
			return image.ExteriorOrientation;
		}

		/// <summary>
		/// Needs the ICameraCalibration already attached through SetCameraCalibration to sit in the
		/// image's chain.
		/// </summary>
		internal static void SetExteriorOrientation(ICameraCalibration cameraCalibration, IExteriorOrientation exteriorOrientation)
		{
			cameraCalibration.ExteriorOrientation = exteriorOrientation;
		}

		internal static object GetImageChipWindow(TPSImage image)
		{
			return image.ChipWindow;
		}

		/// <summary>
		/// Chip window of the image; CreateChipWindowFrom builds the instance from the serialized
		/// element.
		/// </summary>
		internal static void SetChipWindow(Image image, IChipWindow chipWindow)
		{
			image.ChipWindow = chipWindow;
		}

		/// <summary>
		/// Inclination cross and length are plain doubles with no presence flag, so they are read
		/// as stored.
		/// </summary>
		internal static double GetInclinationCross(TPSImage image)
		{
			return image.InclinationCross;
		}

		internal static double GetInclinationLength(TPSImage image)
		{
			return image.InclinationLength;
		}

		/// <summary>
		/// Cross and Length are set on a concrete Inclination; SetInclination then attaches it to
		/// the image through IInclination.
		/// </summary>
		internal static void SetInclinationCross(Inclination inclination, double cross)
		{
			inclination.Cross = cross;
		}

		internal static void SetInclinationLength(Inclination inclination, double length)
		{
			inclination.Length = length;
		}

		internal static void SetInclination(Image image, IInclination inclination)
		{
			image.Inclination = inclination;
		}

		/// <summary>
		/// Height is returned as object while SetImageHeight takes an int, so the caller casts; the
		/// width pair works the same way.
		/// </summary>
		internal static object GetImageHeight(TPSImage image)
		{
			return image.Height;
		}

		internal static void SetImageHeight(Image image, int height)
		{
			image.Height = height;
		}

		internal static object GetImageWidth(TPSImage image)
		{
			return image.Width;
		}

		internal static void SetImageWidth(Image image, int width)
		{
			image.Width = width;
		}

		/// <summary>
		/// Presence flag for horizAngle; check it before copying the value with SetHorizontalAngle.
		/// </summary>
		internal static bool IsHorizAngleSpecified(TPSImage image)
		{
			return image.horizAngleSpecified;
		}

		/// <summary>
		/// Copied to HorizontalAngle unchanged; no unit conversion happens here.
		/// </summary>
		internal static double GetHorizAngle(TPSImage image)
		{
			return image.horizAngle;
		}

		internal static void SetHorizontalAngle(Image image, double angle)
		{
			image.HorizontalAngle = angle;
		}

		/// <summary>
		/// Presence flag for zenithAngle; check it before copying the value with SetVerticalAngle.
		/// </summary>
		internal static bool IsZenithAngleSpecified(TPSImage image)
		{
			return image.zenithAngleSpecified;
		}

		internal static double GetZenithAngle(TPSImage image)
		{
			return image.zenithAngle;
		}

		/// <summary>
		/// Receives the zenith angle read by GetZenithAngle; the value goes into VerticalAngle
		/// unchanged, with no conversion in this code.
		/// </summary>
		internal static void SetVerticalAngle(Image image, double angle)
		{
			image.VerticalAngle = angle;
		}

		/// <summary>
		/// Document file reference of the TPS image, as object.
		/// </summary>
		internal static object GetDocFileRef(TPSImage image)
		{
			return image.DocFileRef;
		}

		#endregion

		#region HexagonLandXMLSurveyLevel access

		/// <summary>
		/// Delegates to LevelMeasurementExtensions.IsBacksightMeasurement; the classification rule
		/// lives there, and IsForesight delegates the same way.
		/// </summary>
		internal static bool IsBacksight(ILevelMeasurement levelMeasurement)
		{
			return LevelMeasurementExtensions.IsBacksightMeasurement(levelMeasurement);
		}

		internal static bool IsForesight(ILevelMeasurement levelMeasurement)
		{
			return LevelMeasurementExtensions.IsForesightMeasurement(levelMeasurement);
		}

		/// <summary>
		/// Clears in place, so every holder of this list instance sees it empty afterwards.
		/// </summary>
		internal static void ClearLevelMeasurements(List<ILevelMeasurement> levelMeasurements)
		{
			levelMeasurements.Clear();
		}

		/// <summary>
		/// Reads through ILevelLineApplication, while SetLineEndPoint writes through the concrete
		/// LevelLineApplication.
		/// </summary>
		internal static object GetLineEndPoint(ILevelLineApplication levelLine)
		{
			return levelLine.EndPoint;
		}

		internal static LevelMethod GetLineMethod(ILevelLineApplication levelLine)
		{
			return levelLine.Method;
		}

		/// <summary>
		/// Forwards the setup to LandXmlFileImport.CalculateLevelSequentialHeightDifference.
		/// </summary>
		internal static void CalculateSequentialHeightDifference(ILevelSetup levelSetup)
		{
			LandXmlFileImport.CalculateLevelSequentialHeightDifference(levelSetup);
		}

		internal static int GetLevelSetupCount(List<ILevelSetup> levelSetups)
		{
			return levelSetups.Count;
		}

		/// <summary>
		/// instrumentDetailsID of the correction, returned as object.
		/// </summary>
		internal static object GetInstrumentDetailsId(HexagonLandXMLSurveyLevelCorrection correction)
		{
			return correction.instrumentDetailsID;
		}

		internal static bool IsCollimationErrorSpecified(HexagonLandXMLSurveyLevelCorrection correction)
		{
			return correction.collimationErrorSpecified;
		}

		/// <summary>
		/// Writes the collimation error into the instrument info; check IsCollimationErrorSpecified
		/// before copying a value.
		/// </summary>
		internal static void SetCollimationError(ILevelInstrumentInfo instrumentInfo, double collimationError)
		{
			instrumentInfo.CollimationError = collimationError;
		}

		/// <summary>
		/// Forwards to MathPrecision.AlmostEqualNaNAware; the tolerance and the NaN handling belong
		/// to that method.
		/// </summary>
		internal static bool AlmostEqual(double first, double second)
		{
			return MathPrecision.AlmostEqualNaNAware(first, second);
		}

		internal static bool IsCalibrationTemperatureSpecified(HexagonLandXMLSurveyLevelCorrection correction)
		{
			return correction.calibrationTemperatureSpecified;
		}

		internal static bool IsEarthCurvatureSpecified(HexagonLandXMLSurveyLevelCorrection correction)
		{
			return correction.earthCurvatureSpecified;
		}

		/// <summary>
		/// earthCurvature is a bool flag, not a numeric correction; read it only when
		/// IsEarthCurvatureSpecified is true.
		/// </summary>
		internal static bool GetEarthCurvature(HexagonLandXMLSurveyLevelCorrection correction)
		{
			return correction.earthCurvature;
		}

		internal static void SetLineId(LevelLineApplication levelLine, string lineId)
		{
			levelLine.LineId = lineId;
		}

		/// <summary>
		/// levelMethod is the serialized enum; ConvertLevelMethod maps it through ToLevelMethod
		/// before SetLineMethod stores it.
		/// </summary>
		internal static LevelMethodType GetLevelMethodType(HexagonLandXMLSurveyLevelSetups levelSetups)
		{
			return levelSetups.levelMethod;
		}

		internal static LevelMethod ConvertLevelMethod(LevelMethodType levelMethod)
		{
			return ToLevelMethod(levelMethod);
		}

		internal static void SetLineMethod(LevelLineApplication levelLine, LevelMethod method)
		{
			levelLine.Method = method;
		}

		/// <summary>
		/// Staff entries are returned as object for the caller to cast.
		/// </summary>
		internal static object GetStaff1(HexagonLandXMLSurveyLevelSetups levelSetups)
		{
			return levelSetups.staff1;
		}

		internal static object GetStaff2(HexagonLandXMLSurveyLevelSetups levelSetups)
		{
			return levelSetups.staff2;
		}

		internal static void SetLineParameter(LevelLineApplication levelLine, ILevelLineParameter parameter)
		{
			levelLine.Parameter = parameter;
		}

		/// <summary>
		/// Set on the concrete LevelLineResult; SetLineResult then attaches it to the line through
		/// ILevelLineResult.
		/// </summary>
		internal static void SetUsedBalanceMethod(LevelLineResult levelLineResult, LevelLineBalanceMethod balanceMethod)
		{
			levelLineResult.UsedBalanceMethod = balanceMethod;
		}

		internal static void SetLineResult(LevelLineApplication levelLine, ILevelLineResult result)
		{
			levelLine.Result = result;
		}

		internal static int GetInstrumentDetailCount(Dictionary<string, LandXmlFileImport.LevelInstrumentDetail> instrumentDetails)
		{
			return instrumentDetails.Count;
		}

		/// <summary>
		/// Reads back the parameter set by SetLineParameter, as object.
		/// </summary>
		internal static object GetLineParameter(LevelLineApplication levelLine)
		{
			return levelLine.Parameter;
		}

		/// <summary>
		/// Presence flag for the timestamp of the whole level line setups element.
		/// </summary>
		internal static bool IsLevelSetupsTimeStampSpecified(HexagonLandXMLSurveyLevelSetups levelSetups)
		{
			return levelSetups.timeStampSpecified;
		}

		internal static void SetApplicationDateTime(ApplicationEntity application, DateTime dateTime)
		{
			application.DateTime = dateTime;
		}

		/// <summary>
		/// dHeightTotal has no presence flag, so it is copied as stored; SetLineHeightDifference is
		/// its target.
		/// </summary>
		internal static double GetHeightDifferenceTotal(HexagonLandXMLSurveyLevelSetups levelSetups)
		{
			return levelSetups.dHeightTotal;
		}

		internal static void SetLineHeightDifference(LevelLineApplication levelLine, double heightDifference)
		{
			levelLine.HeightDifference = heightDifference;
		}

		internal static bool IsLevelSetupsDistanceBalanceSpecified(HexagonLandXMLSurveyLevelSetups levelSetups)
		{
			return levelSetups.distanceBalanceSpecified;
		}

		/// <summary>
		/// Returns the result attached by SetLineResult; SetLineDistanceBalance writes through
		/// ILevelLineResult, so that result can be read back and updated.
		/// </summary>
		internal static object GetLineResult(LevelLineApplication levelLine)
		{
			return levelLine.Result;
		}

		internal static void SetLineDistanceBalance(ILevelLineResult result, double distanceBalance)
		{
			result.DistanceBalance = distanceBalance;
		}

		/// <summary>
		/// Presence flag for the line's total distance, read by GetLevelSetupsDistanceTotal.
		/// </summary>
		internal static bool IsLevelSetupsDistanceTotalSpecified(HexagonLandXMLSurveyLevelSetups levelSetups)
		{
			return levelSetups.distanceTotalSpecified;
		}

		internal static double GetLevelSetupsDistanceTotal(HexagonLandXMLSurveyLevelSetups levelSetups)
		{
			return levelSetups.distanceTotal;
		}

		/// <summary>
		/// Items and ItemsElementName follow the XmlSerializer choice pattern: entry i of
		/// ItemsElementName names the element kind of Items[i], so both are read by the same index.
		/// </summary>
		internal static object GetLevelSetupsItems(HexagonLandXMLSurveyLevelSetups levelSetups)
		{
			return levelSetups.Items;
		}

		internal static object GetLevelSetupsItemsElementName(HexagonLandXMLSurveyLevelSetups levelSetups)
		{
			return levelSetups.ItemsElementName;
		}

		/// <summary>
		/// pntRef of a LandXML 1.2 point, returned as object.
		/// </summary>
		internal static object GetPointReference(LandXMLPointType point)
		{
			return point.pntRef;
		}

		/// <summary>
		/// The line's start and end points take ITechnicalPoint instances.
		/// </summary>
		internal static void SetLineStartPoint(LevelLineApplication levelLine, ITechnicalPoint point)
		{
			levelLine.StartPoint = point;
		}

		internal static void SetLineEndPoint(LevelLineApplication levelLine, ITechnicalPoint point)
		{
			levelLine.EndPoint = point;
		}

		internal static object GetLevelSetupsId(HexagonLandXMLSurveyLevelSetups levelSetups)
		{
			return levelSetups.uniqueID;
		}

		/// <summary>
		/// ApplicationResults section of the root document, as object.
		/// </summary>
		internal static object GetApplicationResults(HexagonLandXML landXml)
		{
			return landXml.ApplicationResults;
		}

		/// <summary>
		/// DeltaKind, DeltaDistance and DeltaHeightDifference are set on the same
		/// LevelSetoutResult.
		/// </summary>
		internal static void SetDeltaKind(LevelSetoutResult setoutResult, SetoutResultDeltaKind deltaKind)
		{
			setoutResult.DeltaKind = deltaKind;
		}

		internal static void SetDeltaDistance(LevelSetoutResult setoutResult, double deltaDistance)
		{
			setoutResult.DeltaDistance = deltaDistance;
		}

		internal static void SetDeltaHeightDifference(LevelSetoutResult setoutResult, double deltaHeightDifference)
		{
			setoutResult.DeltaHeightDifference = deltaHeightDifference;
		}

		/// <summary>
		/// Presence flag for the staked distance difference of a level stakeout result.
		/// </summary>
		internal static bool IsStakedDistDiffSpecified(HexagonLandXMLApplicationResultsApplicationLevelStakeout levelStakeout)
		{
			return levelStakeout.StakedDistDiffSpecified;
		}

		/// <summary>
		/// Check this flag before GetStakedDeltaHeightDiff, whose value otherwise holds its
		/// default.
		/// </summary>
		internal static bool IsStakedDeltaHeightDiffSpecified(HexagonLandXMLApplicationResultsApplicationLevelStakeout levelStakeout)
		{
			return levelStakeout.StakedDeltaHeightDiffSpecified;
		}

		internal static double GetStakedDeltaHeightDiff(HexagonLandXMLApplicationResultsApplicationLevelStakeout levelStakeout)
		{
			return levelStakeout.StakedDeltaHeightDiff;
		}

		internal static void SetStationId(LevelSetup levelSetup, string stationId)
		{
			levelSetup.StationId = stationId;
		}

		/// <summary>
		/// Attaches the setup result; the instrument horizon, distance balance and difference
		/// setters below write into this ILevelSetupResult.
		/// </summary>
		internal static void SetLevelSetupResult(LevelSetup levelSetup, ILevelSetupResult result)
		{
			levelSetup.Result = result;
		}

		/// <summary>
		/// Presence flag for the single setup's timestamp, distinct from the setups-level flag
		/// above.
		/// </summary>
		internal static bool IsLevelSetupTimeStampSpecified(HexagonLandXMLSurveyLevelSetupsLevelSetup levelSetup)
		{
			return levelSetup.timeStampSpecified;
		}

		internal static DateTime GetLevelSetupTimeStamp(HexagonLandXMLSurveyLevelSetupsLevelSetup levelSetup)
		{
			return levelSetup.timeStamp;
		}

		/// <summary>
		/// DateTime is set on the Setup base type, so this works for any Setup, not only level
		/// setups.
		/// </summary>
		internal static void SetSetupDateTime(Setup setup, DateTime dateTime)
		{
			setup.DateTime = dateTime;
		}

		internal static object GetLevelSetupResult(LevelSetup levelSetup)
		{
			return levelSetup.Result;
		}

		/// <summary>
		/// Presence flag for instrumentHorizon; the value goes to SetInstrumentHorizon.
		/// </summary>
		internal static bool IsInstrumentHorizonSpecified(HexagonLandXMLSurveyLevelSetupsLevelSetup levelSetup)
		{
			return levelSetup.instrumentHorizonSpecified;
		}

		internal static double GetInstrumentHorizon(HexagonLandXMLSurveyLevelSetupsLevelSetup levelSetup)
		{
			return levelSetup.instrumentHorizon;
		}

		internal static void SetInstrumentHorizon(ILevelSetupResult result, double instrumentHorizon)
		{
			result.InstrumentHorizon = instrumentHorizon;
		}

		/// <summary>
		/// Presence flag for the setup's distance balance, which SetTotalDistanceBalance stores as
		/// TotalDistanceBalance.
		/// </summary>
		internal static bool IsLevelSetupDistanceBalanceSpecified(HexagonLandXMLSurveyLevelSetupsLevelSetup levelSetup)
		{
			return levelSetup.distanceBalanceSpecified;
		}

		internal static double GetLevelSetupDistanceBalance(HexagonLandXMLSurveyLevelSetupsLevelSetup levelSetup)
		{
			return levelSetup.distanceBalance;
		}

		internal static void SetTotalDistanceBalance(ILevelSetupResult result, double distanceBalance)
		{
			result.TotalDistanceBalance = distanceBalance;
		}

		/// <summary>
		/// Presence flag for distanceStation, read by GetDistanceStation.
		/// </summary>
		internal static bool IsDistanceStationSpecified(HexagonLandXMLSurveyLevelSetupsLevelSetup levelSetup)
		{
			return levelSetup.distanceStationSpecified;
		}

		internal static double GetDistanceStation(HexagonLandXMLSurveyLevelSetupsLevelSetup levelSetup)
		{
			return levelSetup.distanceStation;
		}

		internal static bool IsLevelSetupDistanceTotalSpecified(HexagonLandXMLSurveyLevelSetupsLevelSetup levelSetup)
		{
			return levelSetup.distanceTotalSpecified;
		}

		internal static double GetLevelSetupDistanceTotal(HexagonLandXMLSurveyLevelSetupsLevelSetup levelSetup)
		{
			return levelSetup.distanceTotal;
		}

		/// <summary>
		/// distanceBalanceStn is a separate field from distanceBalance, with its own flag.
		/// </summary>
		internal static bool IsDistanceBalanceStationSpecified(HexagonLandXMLSurveyLevelSetupsLevelSetup levelSetup)
		{
			return levelSetup.distanceBalanceStnSpecified;
		}

		internal static double GetDistanceBalanceStation(HexagonLandXMLSurveyLevelSetupsLevelSetup levelSetup)
		{
			return levelSetup.distanceBalanceStn;
		}

		/// <summary>
		/// Presence flag for checkB1B2, the value GetCheckB1B2 reads;
		/// SetStationBacksightsDifference writes it into StationBacksigthsDifference.
		/// </summary>
		internal static bool IsCheckB1B2Specified(HexagonLandXMLSurveyLevelSetupsLevelSetup levelSetup)
		{
			return levelSetup.checkB1B2Specified;
		}

		internal static double GetCheckB1B2(HexagonLandXMLSurveyLevelSetupsLevelSetup levelSetup)
		{
			return levelSetup.checkB1B2;
		}

		internal static void SetStationBacksightsDifference(ILevelSetupResult result, double difference)
		{
			result.StationBacksigthsDifference = difference;
		}

		/// <summary>
		/// Presence flag for checkF1F2; its value goes to StationForesigthsDifference through
		/// SetStationForesightsDifference.
		/// </summary>
		internal static bool IsCheckF1F2Specified(HexagonLandXMLSurveyLevelSetupsLevelSetup levelSetup)
		{
			return levelSetup.checkF1F2Specified;
		}

		internal static double GetCheckF1F2(HexagonLandXMLSurveyLevelSetupsLevelSetup levelSetup)
		{
			return levelSetup.checkF1F2;
		}

		internal static void SetStationForesightsDifference(ILevelSetupResult result, double difference)
		{
			result.StationForesigthsDifference = difference;
		}

		/// <summary>
		/// Presence flag for checkStation; SetStationDifference is the matching setter.
		/// </summary>
		internal static bool IsCheckStationSpecified(HexagonLandXMLSurveyLevelSetupsLevelSetup levelSetup)
		{
			return levelSetup.checkStationSpecified;
		}

		internal static void SetStationDifference(ILevelSetupResult result, double difference)
		{
			result.StationDifference = difference;
		}

		/// <summary>
		/// Presence flag for checkAllStations; SetTotalStationDifference is the matching setter.
		/// </summary>
		internal static bool IsCheckAllStationsSpecified(HexagonLandXMLSurveyLevelSetupsLevelSetup levelSetup)
		{
			return levelSetup.checkAllStationsSpecified;
		}

		internal static void SetTotalStationDifference(ILevelSetupResult result, double difference)
		{
			result.TotalStationDifference = difference;
		}

		/// <summary>
		/// deltaHeight has no presence flag and is returned as stored.
		/// </summary>
		internal static double GetDeltaHeight(HexagonLandXMLSurveyLevelSetupsLevelSetup levelSetup)
		{
			return levelSetup.deltaHeight;
		}

		internal static object GetInstrumentPoint(HexagonLandXMLSurveyLevelSetupsLevelSetup levelSetup)
		{
			return levelSetup.InstrumentPoint;
		}

		/// <summary>
		/// Technical point of the setup, as ITechnicalPoint; GetTechnicalPoint reads it back as
		/// object.
		/// </summary>
		internal static void SetTechnicalPoint(Setup setup, ITechnicalPoint point)
		{
			setup.TechnicalPoint = point;
		}

		internal static object GetTechnicalPoint(Setup setup)
		{
			return setup.TechnicalPoint;
		}

		/// <summary>
		/// Raw level observation of the setup, returned as object for the caller to cast.
		/// </summary>
		internal static object GetLevelRawObservation(HexagonLandXMLSurveyLevelSetupsLevelSetup levelSetup)
		{
			return levelSetup.LevelRawObservation;
		}

		/// <summary>
		/// Instrument info of the level setup, as object; SetCollimationError writes into an
		/// ILevelInstrumentInfo.
		/// </summary>
		internal static object GetInstrumentInfo(LevelSetup levelSetup)
		{
			return levelSetup.InstrumentInfo;
		}

		/// <summary>
		/// Presence flag for expansionCoeff; the value goes to the staff correction via
		/// SetExpansionCoefficient.
		/// </summary>
		internal static bool IsExpansionCoefficientSpecified(HexagonLandXMLSurveyLevelCorrection correction)
		{
			return correction.expansionCoeffSpecified;
		}

		internal static double GetExpansionCoefficient(HexagonLandXMLSurveyLevelCorrection correction)
		{
			return correction.expansionCoeff;
		}

		internal static void SetExpansionCoefficient(LevelStaffCorrection staffCorrection, double expansionCoefficient)
		{
			staffCorrection.ExpansionCoefficient = expansionCoefficient;
		}

		/// <summary>
		/// Read it only when IsCalibrationTemperatureSpecified is true.
		/// </summary>
		internal static double GetCalibrationTemperature(HexagonLandXMLSurveyLevelCorrection correction)
		{
			return correction.calibrationTemperature;
		}

		internal static void SetCalibrationTemperature(LevelStaffCorrection staffCorrection, double calibrationTemperature)
		{
			staffCorrection.CalibrationTemperature = calibrationTemperature;
		}

		#endregion

		#region Traverse access

		/// <summary>
		/// TravID is returned as object while SetTraverseId takes a string, so the caller converts.
		/// </summary>
		internal static object GetTraverseId(HexagonLandXMLApplicationResultsApplicationTraverse traverse)
		{
			return traverse.TravID;
		}

		internal static void SetTraverseId(TPSTraverseApplication traverseApplication, string traverseId)
		{
			traverseApplication.TraverseId = traverseId;
		}

		internal static object GetTraverseDescription(HexagonLandXMLApplicationResultsApplicationTraverse traverse)
		{
			return traverse.TravDesc;
		}

		internal static void SetTraverseDescription(TPSTraverseApplication traverseApplication, string description)
		{
			traverseApplication.Description = description;
		}

		/// <summary>
		/// The source observer is stored as the application's Operator.
		/// </summary>
		internal static object GetTraverseObserver(HexagonLandXMLApplicationResultsApplicationTraverse traverse)
		{
			return traverse.TravObserver;
		}

		internal static void SetTraverseOperator(TPSTraverseApplication traverseApplication, string traverseOperator)
		{
			traverseApplication.Operator = traverseOperator;
		}

		/// <summary>
		/// Takes the ApplicationType type rather than the traverse type and reads its
		/// ApplicationStartDateTimeSpecified flag.
		/// </summary>
		internal static bool IsApplicationStartDateTimeSpecified(ApplicationType application)
		{
			return application.ApplicationStartDateTimeSpecified;
		}

		/// <summary>
		/// Presence flag for the closed total distance; SetTraverseTotalDistance stores that value
		/// as TotalDistance.
		/// </summary>
		internal static bool IsTraverseClosedTotalDistanceSpecified(HexagonLandXMLApplicationResultsApplicationTraverse traverse)
		{
			return traverse.TravClosedTotalDistSpecified;
		}

		internal static double GetTraverseClosedTotalDistance(HexagonLandXMLApplicationResultsApplicationTraverse traverse)
		{
			return traverse.TravClosedTotalDist;
		}

		internal static void SetTraverseTotalDistance(TPSTraverseApplication traverseApplication, double totalDistance)
		{
			traverseApplication.TotalDistance = totalDistance;
		}

		/// <summary>
		/// Parameter and result are attached through their interfaces ITPSTraverseParameter and
		/// ITPSTraverseResult.
		/// </summary>
		internal static void SetTraverseParameter(TPSTraverseApplication traverseApplication, ITPSTraverseParameter parameter)
		{
			traverseApplication.Parameter = parameter;
		}

		internal static void SetTraverseResult(TPSTraverseApplication traverseApplication, ITPSTraverseResult result)
		{
			traverseApplication.Result = result;
		}

		#endregion
	}
}
