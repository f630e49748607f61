/*
 * Static accessors that let the HeXml 1.6 exporter read values from the domain model and write
 * them into the generated store classes. The domain side covers GNSS network connections, camera
 * calibrations, orientations, chip windows, images, panoramas, scans and point clouds. The store
 * side covers GPS RTK info, TPS calibration, TPS images, panorama images and scans. Each member is
 * a single property read, method call or field assignment with no checks, so a null argument
 * raises NullReferenceException. Getter and setter types often differ, so the caller does every
 * conversion between the read and the write. Store elements point at each other through string
 * ids, so an element's uniqueID must be set before another element copies it.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Pcl.Shapes;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Utility;
using store = Alrinor.Sprout.Data.LandXml.HeXml.V16;
using V10 = Alrinor.Sprout.Data.LandXml.V10;
using V12 = Alrinor.Sprout.Data.LandXml.V12;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml16FileExport : LandXml12FileExport
    {
	    /// <summary>
	    /// Stores the mountpoint string as given; an empty or null value is written unchanged
	    /// because nothing here inspects it.
	    /// </summary>
	    internal static void SetRtkInfoMountpoint(store.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo rtkInfo, string value)
	    {
		    rtkInfo.mountpoint = value;
	    }

	    /// <summary>
	    /// Sets only the flag paired with port; SetRtkInfoPort does not touch it, so a caller that
	    /// writes a port must also set this flag to true itself.
	    /// </summary>
	    internal static void SetRtkInfoPortSpecified(store.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo rtkInfo, bool value)
	    {
		    rtkInfo.portSpecified = value;
	    }

	    /// <summary>
	    /// Returns the port as an int; SetRtkInfoPort takes a long, so the value widens implicitly
	    /// with no loss.
	    /// </summary>
	    internal static int GetNetworkConnectionPort(IGNSSNetworkConnection connection)
	    {
		    return connection.Port;
	    }

	    internal static void SetRtkInfoPort(store.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo rtkInfo, long value)
	    {
		    rtkInfo.port = value;
	    }

	    /// <summary>
	    /// Reads the domain correction kind, which ConvertToGNSSNetworkType maps to the store enum
	    /// before SetRtkInfoNetworkType writes it.
	    /// </summary>
	    internal static NetworkCorrectionKind GetNetworkConnectionCorrection(IGNSSNetworkConnection connection)
	    {
		    return connection.NetworkCorrection;
	    }

	    internal static void SetRtkInfoNetworkTypeSpecified(store.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo rtkInfo, bool value)
	    {
		    rtkInfo.networkTypeSpecified = value;
	    }

	    /// <summary>
	    /// Delegates to ToGNSSNetworkType, so the mapping of each correction kind is defined there
	    /// and not here.
	    /// </summary>
	    internal static store.GNSSNetworkType ConvertToGNSSNetworkType(NetworkCorrectionKind networkCorrectionKind)
	    {
		    return ToGNSSNetworkType(networkCorrectionKind);
	    }

	    internal static void SetRtkInfoNetworkType(store.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo rtkInfo, store.GNSSNetworkType value)
	    {
		    rtkInfo.networkType = value;
	    }

	    /// <summary>
	    /// Sets only the flag for networkSolution; the value itself is written by
	    /// SetRtkInfoNetworkSolution, and neither call changes the other field.
	    /// </summary>
	    internal static void SetRtkInfoNetworkSolutionSpecified(store.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo rtkInfo, bool value)
	    {
		    rtkInfo.networkSolutionSpecified = value;
	    }

	    internal static void SetRtkInfoNetworkSolution(store.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo rtkInfo, bool value)
	    {
		    rtkInfo.networkSolution = value;
	    }

	    /// <summary>
	    /// Sets only the presence flag of insideRTKNetwork and leaves that field's value unchanged.
	    /// </summary>
	    internal static void SetRtkInfoInsideRtkNetworkSpecified(store.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo rtkInfo, bool value)
	    {
		    rtkInfo.insideRTKNetworkSpecified = value;
	    }

	    /// <summary>
	    /// Stores a point reference as a plain string; nothing here checks that a point with that
	    /// name exists in the output.
	    /// </summary>
	    internal static void SetGpsPositionTargetPointRef(store.HexagonLandXMLSurveyGPSSetupGPSPosition position, string value)
	    {
		    position.targetPntRef = value;
	    }

	    internal static void SetGpsPositionQuality(store.HexagonLandXMLSurveyGPSSetupGPSPosition position, store.HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality value)
	    {
		    position.GPSQuality = value;
	    }

	    /// <summary>
	    /// Delegates to CreateHexagonLandXMLSatelliteInfo, passing the untyped source through
	    /// unchanged, so that method decides which source types it accepts.
	    /// </summary>
	    internal static store.HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo CreateSatelliteInfo(object source)
	    {
		    return CreateHexagonLandXMLSatelliteInfo(source);
	    }

	    internal static void SetGpsPositionSatelliteInfo(store.HexagonLandXMLSurveyGPSSetupGPSPosition position, store.HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo value)
	    {
		    position.SatelliteInfo = value;
	    }

	    internal static void SetGpsPositionRtkInfo(store.HexagonLandXMLSurveyGPSSetupGPSPosition position, store.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo value)
	    {
		    position.RTKInfo = value;
	    }

	    /// <summary>
	    /// The uniqueID set here is the value GetCameraInfoUniqueId later reads back for
	    /// SetImageCameraCalibration, so it must be assigned first.
	    /// </summary>
	    internal static void SetCameraInfoUniqueId(store.HexagonLandXMLSurveyTPSCalibrationCameraInfo cameraInfo, string value)
	    {
		    cameraInfo.uniqueID = value;
	    }

	    internal static void SetCameraInfoPixelScale(store.HexagonLandXMLSurveyTPSCalibrationCameraInfo cameraInfo, double value)
	    {
		    cameraInfo.PixelScale = value;
	    }

	    /// <summary>
	    /// Returns the horizontal pixel size as a double, in the form SetCameraInfoPixelScale
	    /// accepts.
	    /// </summary>
	    internal static double GetCameraCalibrationXPixelSize(ICameraCalibration calibration)
	    {
		    return calibration.XPixelSize;
	    }

	    /// <summary>
	    /// Height and Width are ints, while the chip dimension field on the camera info is a
	    /// string, so the caller formats the number before writing it.
	    /// </summary>
	    internal static int GetCameraCalibrationHeight(ICameraCalibration calibration)
	    {
		    return calibration.Height;
	    }

	    internal static int GetCameraCalibrationWidth(ICameraCalibration calibration)
	    {
		    return calibration.Width;
	    }

	    /// <summary>
	    /// Takes a string, not a number, so any number format and culture are decided by the
	    /// caller.
	    /// </summary>
	    internal static void SetCameraInfoChipDimensionWidth(store.HexagonLandXMLSurveyTPSCalibrationCameraInfo cameraInfo, string value)
	    {
		    cameraInfo.ChipDimensionWidth = value;
	    }

	    /// <summary>
	    /// K1 and K2 pass straight through as doubles to the DistortionK1 and DistortionK2 setters,
	    /// with no conversion needed.
	    /// </summary>
	    internal static double GetCameraCalibrationK1(ICameraCalibration calibration)
	    {
		    return calibration.K1;
	    }

	    internal static double GetCameraCalibrationK2(ICameraCalibration calibration)
	    {
		    return calibration.K2;
	    }

	    internal static void SetCameraInfoDistortionK1(store.HexagonLandXMLSurveyTPSCalibrationCameraInfo cameraInfo, double value)
	    {
		    cameraInfo.DistortionK1 = value;
	    }

	    internal static void SetCameraInfoDistortionK2(store.HexagonLandXMLSurveyTPSCalibrationCameraInfo cameraInfo, double value)
	    {
		    cameraInfo.DistortionK2 = value;
	    }

	    /// <summary>
	    /// Returns the domain chip window. The camera info stores only a string reference to it, so
	    /// the caller needs the matching store chip window to obtain its uniqueID.
	    /// </summary>
	    internal static IChipWindow GetCameraCalibrationChipWindow(ICameraCalibration calibration)
	    {
		    return calibration.ChipWindow;
	    }

	    /// <summary>
	    /// Reads back the uniqueID of a store chip window; SetCameraInfoChipWindow and
	    /// SetImageChipWindow take a string, and this id is that reference.
	    /// </summary>
	    internal static string GetChipWindowUniqueId(store.HexagonLandXMLSurveyTPSCalibrationChipWindow chipWindow)
	    {
		    return chipWindow.uniqueID;
	    }

	    internal static void SetCameraInfoChipWindow(store.HexagonLandXMLSurveyTPSCalibrationCameraInfo cameraInfo, string value)
	    {
		    cameraInfo.ChipWindow = value;
	    }

	    /// <summary>
	    /// Returns the whole principal point as a Vector3D; the caller splits it into the separate
	    /// X and Y projection center setters.
	    /// </summary>
	    internal static Vector3D GetExteriorOrientationPrincipalPoint(IExteriorOrientation orientation)
	    {
		    return orientation.PrincipalPoint;
	    }

	    internal static void SetCameraInfoProjectionCenterX(store.HexagonLandXMLSurveyTPSCalibrationCameraInfo cameraInfo, double value)
	    {
		    cameraInfo.ProjectionCenterX = value;
	    }

	    internal static void SetCameraInfoProjectionCenterY(store.HexagonLandXMLSurveyTPSCalibrationCameraInfo cameraInfo, double value)
	    {
		    cameraInfo.ProjectionCenterY = value;
	    }

	    /// <summary>
	    /// Phi, Theta and Kappa are read as doubles and written unchanged to the matching camera
	    /// info or image orientation setters.
	    /// </summary>
	    internal static double GetExteriorOrientationPhi(IExteriorOrientation orientation)
	    {
		    return orientation.Phi;
	    }

	    internal static double GetExteriorOrientationTheta(IExteriorOrientation orientation)
	    {
		    return orientation.Theta;
	    }

	    internal static void SetCameraInfoTheta(store.HexagonLandXMLSurveyTPSCalibrationCameraInfo cameraInfo, double value)
	    {
		    cameraInfo.Theta = value;
	    }

	    internal static double GetExteriorOrientationKappa(IExteriorOrientation orientation)
	    {
		    return orientation.Kappa;
	    }

	    internal static void SetCameraInfoKappa(store.HexagonLandXMLSurveyTPSCalibrationCameraInfo cameraInfo, double value)
	    {
		    cameraInfo.Kappa = value;
	    }

	    /// <summary>
	    /// Returns the position as a Vector2D; the store chip window holds X and Y as separate
	    /// strings, so each component is formatted before SetChipWindowXPosition and
	    /// SetChipWindowYPosition.
	    /// </summary>
	    internal static Vector2D GetChipWindowPosition(IChipWindow chipWindow)
	    {
		    return chipWindow.Position;
	    }

	    internal static void SetChipWindowXPosition(store.HexagonLandXMLSurveyTPSCalibrationChipWindow chipWindow, string value)
	    {
		    chipWindow.Xposition = value;
	    }

	    internal static void SetChipWindowYPosition(store.HexagonLandXMLSurveyTPSCalibrationChipWindow chipWindow, string value)
	    {
		    chipWindow.Yposition = value;
	    }

	    /// <summary>
	    /// Height and Width are doubles here but strings in the store chip window, so the caller
	    /// formats them, as with the position.
	    /// </summary>
	    internal static double GetChipWindowHeight(IChipWindow chipWindow)
	    {
		    return chipWindow.Height;
	    }

	    internal static void SetChipWindowHeight(store.HexagonLandXMLSurveyTPSCalibrationChipWindow chipWindow, string value)
	    {
		    chipWindow.ChipWindowHeight = value;
	    }

	    internal static double GetChipWindowWidth(IChipWindow chipWindow)
	    {
		    return chipWindow.Width;
	    }

	    internal static void SetChipWindowWidth(store.HexagonLandXMLSurveyTPSCalibrationChipWindow chipWindow, string value)
	    {
		    chipWindow.ChipWindowWidth = value;
	    }

	    /// <summary>
	    /// Writes one component of the image's exterior orientation; the object is attached to the
	    /// image only by SetImageExteriorOrientation.
	    /// </summary>
	    internal static void SetImageOrientationProjectionCenterY(store.TPSImageExteriorOrientation orientation, double value)
	    {
		    orientation.ProjectionCenterY = value;
	    }

	    internal static void SetImageOrientationProjectionCenterZ(store.TPSImageExteriorOrientation orientation, double value)
	    {
		    orientation.ProjectionCenterZ = value;
	    }

	    internal static void SetImageOrientationPhi(store.TPSImageExteriorOrientation orientation, double value)
	    {
		    orientation.Phi = value;
	    }

	    internal static void SetImageOrientationTheta(store.TPSImageExteriorOrientation orientation, double value)
	    {
		    orientation.Theta = value;
	    }

	    internal static void SetImageOrientationKappa(store.TPSImageExteriorOrientation orientation, double value)
	    {
		    orientation.Kappa = value;
	    }

	    /// <summary>
	    /// The image's uniqueID is what GetImageUniqueId reads back when a panorama sequence refers
	    /// to this image.
	    /// </summary>
	    internal static void SetImageUniqueId(store.TPSImage image, string value)
	    {
		    image.uniqueID = value;
	    }

	    /// <summary>
	    /// Reads the id already assigned by SetInteriorOrientationUniqueId;
	    /// SetImageInteriorOrientation takes this string instead of the element.
	    /// </summary>
	    internal static string GetInteriorOrientationUniqueId(store.HexagonLandXMLSurveyTPSCalibrationInteriorOrientation orientation)
	    {
		    return orientation.uniqueID;
	    }

	    internal static void SetImageInteriorOrientation(store.TPSImage image, string value)
	    {
		    image.InteriorOrient = value;
	    }

	    /// <summary>
	    /// Gives the calibration an interior orientation is based on, so an image can be tied
	    /// through its orientation to its camera calibration.
	    /// </summary>
	    internal static ICameraCalibration GetInteriorOrientationCameraCalibration(IInteriorOrientation orientation)
	    {
		    return orientation.CameraCalibration;
	    }

	    internal static CameraKind GetImageCameraKind(IImage image)
	    {
		    return image.CameraKind;
	    }

	    /// <summary>
	    /// Delegates to ToCameraType, which returns a string, matching the string CameraType field
	    /// on the camera info.
	    /// </summary>
	    internal static string ConvertToCameraType(CameraKind cameraKind)
	    {
		    return ToCameraType(cameraKind);
	    }

	    internal static void SetCameraInfoCameraType(store.HexagonLandXMLSurveyTPSCalibrationCameraInfo cameraInfo, string value)
	    {
		    cameraInfo.CameraType = value;
	    }

	    /// <summary>
	    /// Reads back the camera info id for SetImageCameraCalibration, which stores the reference
	    /// as a string.
	    /// </summary>
	    internal static string GetCameraInfoUniqueId(store.HexagonLandXMLSurveyTPSCalibrationCameraInfo cameraInfo)
	    {
		    return cameraInfo.uniqueID;
	    }

	    internal static void SetImageCameraCalibration(store.TPSImage image, string value)
	    {
		    image.CameraCalib = value;
	    }

	    /// <summary>
	    /// Calls GetX on the point rather than reading a property, so the result depends on that
	    /// method's definition.
	    /// </summary>
	    internal static double GetPointX(IPoint2 point)
	    {
		    return point.GetX();
	    }

	    internal static void SetImageOrientationProjectionCenterX(store.TPSImageExteriorOrientation orientation, double value)
	    {
		    orientation.ProjectionCenterX = value;
	    }

	    /// <summary>
	    /// Reads Z through GetZ on a three-dimensional point, alongside GetPointX for the X value.
	    /// </summary>
	    internal static double GetPointZ(IPoint3 point)
	    {
		    return point.GetZ();
	    }

	    /// <summary>
	    /// Horizontal and vertical angles are doubles; they go to horizAngle and zenithAngle only
	    /// together with their separate Specified setters.
	    /// </summary>
	    internal static double GetImageHorizontalAngle(IImage image)
	    {
		    return image.HorizontalAngle;
	    }

	    internal static double GetImageVerticalAngle(IImage image)
	    {
		    return image.VerticalAngle;
	    }

	    /// <summary>
	    /// Attaches the orientation object by reference, so later changes to that object also
	    /// change what the image holds.
	    /// </summary>
	    internal static void SetImageExteriorOrientation(store.TPSImage image, store.TPSImageExteriorOrientation value)
	    {
		    image.ExteriorOrientation = value;
	    }

	    /// <summary>
	    /// Returns the domain chip window; the store image keeps only a string, so its store
	    /// counterpart's uniqueID is what SetImageChipWindow receives.
	    /// </summary>
	    internal static IChipWindow GetImageChipWindow(IImage image)
	    {
		    return image.ChipWindow;
	    }

	    internal static void SetImageChipWindow(store.TPSImage image, string value)
	    {
		    image.ChipWindow = value;
	    }

	    /// <summary>
	    /// Returns the inclination object whose Cross and Length values are copied into the image's
	    /// InclinationCross and InclinationLength.
	    /// </summary>
	    internal static IInclination GetImageInclination(IImage image)
	    {
		    return image.Inclination;
	    }

	    internal static double GetInclinationCross(IInclination inclination)
	    {
		    return inclination.Cross;
	    }

	    internal static void SetImageInclinationCross(store.TPSImage image, double value)
	    {
		    image.InclinationCross = value;
	    }

	    internal static double GetInclinationLength(IInclination inclination)
	    {
		    return inclination.Length;
	    }

	    internal static void SetImageInclinationLength(store.TPSImage image, double value)
	    {
		    image.InclinationLength = value;
	    }

	    /// <summary>
	    /// Image height and width are ints in the domain but strings in the store image, so the
	    /// caller formats them before SetImageHeight and SetImageWidth.
	    /// </summary>
	    internal static int GetImageHeight(IImage image)
	    {
		    return image.Height;
	    }

	    internal static void SetImageHeight(store.TPSImage image, string value)
	    {
		    image.Height = value;
	    }

	    internal static int GetImageWidth(IImage image)
	    {
		    return image.Width;
	    }

	    internal static void SetImageWidth(store.TPSImage image, string value)
	    {
		    image.Width = value;
	    }

	    internal static void SetImageHorizontalAngle(store.TPSImage image, double value)
	    {
		    image.horizAngle = value;
	    }

	    /// <summary>
	    /// Setting horizAngle does not set this flag, and setting this flag does not set
	    /// horizAngle; both calls are needed.
	    /// </summary>
	    internal static void SetImageHorizontalAngleSpecified(store.TPSImage image, bool value)
	    {
		    image.horizAngleSpecified = value;
	    }

	    internal static void SetImageZenithAngle(store.TPSImage image, double value)
	    {
		    image.zenithAngle = value;
	    }

	    /// <summary>
	    /// As with the horizontal angle, zenithAngle and its flag are written by two separate
	    /// calls.
	    /// </summary>
	    internal static void SetImageZenithAngleSpecified(store.TPSImage image, bool value)
	    {
		    image.zenithAngleSpecified = value;
	    }

	    internal static void SetInteriorOrientationUniqueId(store.HexagonLandXMLSurveyTPSCalibrationInteriorOrientation orientation, string value)
	    {
		    orientation.uniqueID = value;
	    }

	    /// <summary>
	    /// Returns the principal point as a Vector2D, leaving the caller to pick the component
	    /// passed to SetInteriorOrientationPrincipalPointY.
	    /// </summary>
	    internal static Vector2D GetInteriorOrientationPrincipalPoint(IInteriorOrientation orientation)
	    {
		    return orientation.PrincipalPoint;
	    }

	    internal static void SetInteriorOrientationPrincipalPointY(store.HexagonLandXMLSurveyTPSCalibrationInteriorOrientation orientation, double value)
	    {
		    orientation.PrincipalPntY = value;
	    }

	    internal static Vector2D GetInteriorOrientationCrossHair(IInteriorOrientation orientation)
	    {
		    return orientation.CrossHair;
	    }

	    internal static void SetInteriorOrientationCrossHairX(store.HexagonLandXMLSurveyTPSCalibrationInteriorOrientation orientation, double value)
	    {
		    orientation.CrossHairPosX = value;
	    }

	    /// <summary>
	    /// Reads the focal length as a double; the store interior orientation has a CameraConstant
	    /// field that takes a double, set by the next method.
	    /// </summary>
	    internal static double GetInteriorOrientationFocalLength(IInteriorOrientation orientation)
	    {
		    return orientation.FocalLength;
	    }

	    internal static void SetInteriorOrientationCameraConstant(store.HexagonLandXMLSurveyTPSCalibrationInteriorOrientation orientation, double value)
	    {
		    orientation.CameraConstant = value;
	    }

	    internal static void SetPanoramaImageUniqueId(store.HexagonLandXMLSurveyInstrumentSetupPanoramaImage panoramaImage, string value)
	    {
		    panoramaImage.uniqueID = value;
	    }

	    /// <summary>
	    /// Returns the single image a panorama holds; its name, id and file reference come from
	    /// this image.
	    /// </summary>
	    internal static IImage GetPanoramaImage(IPanorama panorama)
	    {
		    return panorama.Image;
	    }

	    internal static V12.DocFileRef ConvertToDocFileRef(IImage image)
	    {
		    return LandXml12FileExport.ToDocFileRef(image);
	    }

	    internal static void SetPanoramaImageDocFileRef(store.HexagonLandXMLSurveyInstrumentSetupPanoramaImage panoramaImage, V12.DocFileRef value)
	    {
		    panoramaImage.DocFileRef = value;
	    }

	    /// <summary>
	    /// Replaces the whole sequence array; the caller builds it completely, usually sized from
	    /// GetImageCount, before assigning it.
	    /// </summary>
	    internal static void SetPanoramaImageSequences(store.HexagonLandXMLSurveyInstrumentSetupPanoramaImage panoramaImage, store.HexagonLandXMLSurveyInstrumentSetupPanoramaImagePanoramaSequences[] value)
	    {
		    panoramaImage.PanoramaSequences = value;
	    }

	    internal static string GetImageName(IImage image)
	    {
		    return image.Name;
	    }

	    /// <summary>
	    /// Returns the stored array itself, so writing into its elements changes the panorama image
	    /// directly.
	    /// </summary>
	    internal static store.HexagonLandXMLSurveyInstrumentSetupPanoramaImagePanoramaSequences[] GetPanoramaImageSequences(store.HexagonLandXMLSurveyInstrumentSetupPanoramaImage panoramaImage)
	    {
		    return panoramaImage.PanoramaSequences;
	    }

	    internal static string GetImageUniqueId(store.TPSImage image)
	    {
		    return image.uniqueID;
	    }

	    internal static void SetPanoramaSequenceImageRef(store.HexagonLandXMLSurveyInstrumentSetupPanoramaImagePanoramaSequences sequence, string value)
	    {
		    sequence.ImageRef = value;
	    }

	    /// <summary>
	    /// Returns the list count, which can size the sequence array; an empty list gives 0 and a
	    /// null list throws.
	    /// </summary>
	    internal static int GetImageCount(List<IImage> images)
	    {
		    return images.Count;
	    }

	    /// <summary>
	    /// Overlaps are ints here but doubles in the store, so the value widens implicitly without
	    /// loss, for example 20 becomes 20.0.
	    /// </summary>
	    internal static int GetPanoramaHorizontalOverlap(IPanorama panorama)
	    {
		    return panorama.HorizontalOverlap;
	    }

	    internal static void SetPanoramaImageHorizontalOverlap(store.HexagonLandXMLSurveyInstrumentSetupPanoramaImage panoramaImage, double value)
	    {
		    panoramaImage.overlapHz = value;
	    }

	    internal static int GetPanoramaVerticalOverlap(IPanorama panorama)
	    {
		    return panorama.VerticalOverlap;
	    }

	    internal static void SetPanoramaImageVerticalOverlap(store.HexagonLandXMLSurveyInstrumentSetupPanoramaImage panoramaImage, double value)
	    {
		    panoramaImage.overlapV = value;
	    }

	    internal static void SetTpsCalibrationInstrumentDetailsId(store.HexagonLandXMLSurveyTPSCalibration calibration, string value)
	    {
		    calibration.instrumentDetailsID = value;
	    }

	    /// <summary>
	    /// Counts the camera infos gathered per calibration; each distinct key by its equality
	    /// counts once, giving the length of the array for SetTpsCalibrationCameraInfos.
	    /// </summary>
	    internal static int GetCameraInfoCount(Dictionary<ICameraCalibration, store.HexagonLandXMLSurveyTPSCalibrationCameraInfo> cameraInfos)
	    {
		    return cameraInfos.Count;
	    }

	    internal static void SetTpsCalibrationCameraInfos(store.HexagonLandXMLSurveyTPSCalibration calibration, store.HexagonLandXMLSurveyTPSCalibrationCameraInfo[] value)
	    {
		    calibration.CameraInfo = value;
	    }

	    /// <summary>
	    /// Counts the interior orientations gathered per domain orientation, sizing the array that
	    /// SetTpsCalibrationInteriorOrientations stores.
	    /// </summary>
	    internal static int GetInteriorOrientationCount(Dictionary<IInteriorOrientation, store.HexagonLandXMLSurveyTPSCalibrationInteriorOrientation> orientations)
	    {
		    return orientations.Count;
	    }

	    internal static void SetTpsCalibrationInteriorOrientations(store.HexagonLandXMLSurveyTPSCalibration calibration, store.HexagonLandXMLSurveyTPSCalibrationInteriorOrientation[] value)
	    {
		    calibration.InteriorOrientation = value;
	    }

	    internal static store.HexagonLandXMLSurveyTPSCalibrationInteriorOrientation[] GetTpsCalibrationInteriorOrientations(store.HexagonLandXMLSurveyTPSCalibration calibration)
	    {
		    return calibration.InteriorOrientation;
	    }

	    /// <summary>
	    /// Counts the chip windows gathered per domain chip window, sizing the array for
	    /// SetTpsCalibrationChipWindows.
	    /// </summary>
	    internal static int GetChipWindowCount(Dictionary<IChipWindow, store.HexagonLandXMLSurveyTPSCalibrationChipWindow> chipWindows)
	    {
		    return chipWindows.Count;
	    }

	    internal static void SetTpsCalibrationChipWindows(store.HexagonLandXMLSurveyTPSCalibration calibration, store.HexagonLandXMLSurveyTPSCalibrationChipWindow[] value)
	    {
		    calibration.ChipWindow = value;
	    }

	    internal static store.HexagonLandXMLSurveyTPSCalibrationChipWindow[] GetTpsCalibrationChipWindows(store.HexagonLandXMLSurveyTPSCalibration calibration)
	    {
		    return calibration.ChipWindow;
	    }

	    /// <summary>
	    /// Scale factors are set one axis at a time; each setter writes only its own axis.
	    /// </summary>
	    internal static void SetTransformationScaleX(store.Scan3DTransformationType transformation, double value)
	    {
		    transformation.scaleX = value;
	    }

	    internal static void SetTransformationScaleY(store.Scan3DTransformationType transformation, double value)
	    {
		    transformation.scaleY = value;
	    }

	    internal static void SetTransformationScaleZ(store.Scan3DTransformationType transformation, double value)
	    {
		    transformation.scaleZ = value;
	    }

	    internal static string GetScanDescription(IScan scan)
	    {
		    return scan.Description;
	    }

	    /// <summary>
	    /// Reads the feature timestamp, which the caller can compare with AreDifferent and write
	    /// with SetScanTimeCreated.
	    /// </summary>
	    internal static DateTime GetFeatureDateTime(IFeature feature)
	    {
		    return feature.DateTime;
	    }

	    /// <summary>
	    /// DateTime inequality compares ticks only and ignores Kind: 12:00 UTC and 12:00 Local have
	    /// equal ticks, so this returns false for them even though they are different instants.
	    /// </summary>
	    internal static bool AreDifferent(DateTime first, DateTime second)
	    {
		    return first != second;
	    }

	    internal static void SetScanTimeCreated(store.HexagonLandXMLSurveyInstrumentSetupScan scan, DateTime value)
	    {
		    scan.TimeCreated = value;
	    }

	    /// <summary>
	    /// Reads the scan's start time, which SetScanTimeStarted writes unchanged as a DateTime.
	    /// </summary>
	    internal static DateTime GetScanStartDateTime(IScan scan)
	    {
		    return scan.StartDateTime;
	    }

	    internal static void SetScanTimeStarted(store.HexagonLandXMLSurveyInstrumentSetupScan scan, DateTime value)
	    {
		    scan.TimeStarted = value;
	    }

	    internal static DateTime GetScanEndDateTime(IScan scan)
	    {
		    return scan.EndDateTime;
	    }

	    /// <summary>
	    /// Calls LastModified on the provider, so each call runs that method again instead of
	    /// reading a stored value.
	    /// </summary>
	    internal static DateTime GetLastModified(IMetadataProvider provider)
	    {
		    return provider.LastModified();
	    }

	    internal static void SetScanDefinition(store.HexagonLandXMLSurveyInstrumentSetupScan scan, store.HexagonLandXMLSurveyInstrumentSetupScanScanDefinition value)
	    {
		    scan.ScanDefinition = value;
	    }

	    /// <summary>
	    /// Reads the panorama image id that SetScanPanoramaImage stores as the scan's string
	    /// reference, so the id must be set before the scan refers to it.
	    /// </summary>
	    internal static string GetPanoramaImageUniqueId(store.HexagonLandXMLSurveyInstrumentSetupPanoramaImage panoramaImage)
	    {
		    return panoramaImage.uniqueID;
	    }

	    internal static void SetScanPanoramaImage(store.HexagonLandXMLSurveyInstrumentSetupScan scan, string value)
	    {
		    scan.PanoramaImage = value;
	    }

	    internal static V12.DocFileRef GetScanDocFileRef(store.HexagonLandXMLSurveyInstrumentSetupScan scan)
	    {
		    return scan.DocFileRef;
	    }

	    /// <summary>
	    /// Reads the name from a file reference; a scan whose DocFileRef is null makes this throw.
	    /// </summary>
	    internal static string GetDocFileRefName(V12.DocFileRef docFileRef)
	    {
		    return docFileRef.name;
	    }

	    /// <summary>
	    /// Point count is a long and matches SetScanNumberPoints, so no conversion is needed.
	    /// </summary>
	    internal static long GetPointCount(PointCloud pointCloud)
	    {
		    return pointCloud.PointCount;
	    }

	    internal static void SetScanNumberPoints(store.HexagonLandXMLSurveyInstrumentSetupScan scan, long value)
	    {
		    scan.NumberPoints = value;
	    }

	    internal static void SetScanNumberPointsSpecified(store.HexagonLandXMLSurveyInstrumentSetupScan scan, bool value)
	    {
		    scan.NumberPointsSpecified = value;
	    }

	    /// <summary>
	    /// HasSnr is a bool, the same type as the SNR Specified setters, while MaxSnr and MinSnr
	    /// carry the values.
	    /// </summary>
	    internal static bool GetHasSnr(PointCloud pointCloud)
	    {
		    return pointCloud.HasSnr;
	    }

	    internal static double GetMaxSnr(PointCloud pointCloud)
	    {
		    return pointCloud.MaxSnr;
	    }

	    internal static void SetScanMaxSnrSpecified(store.HexagonLandXMLSurveyInstrumentSetupScan scan, bool value)
	    {
		    scan.MaxSNRSpecified = value;
	    }

	    internal static double GetMinSnr(PointCloud pointCloud)
	    {
		    return pointCloud.MinSnr;
	    }

	    /// <summary>
	    /// Takes a long while GetMinSnr returns a double, so C# needs an explicit cast; it
	    /// truncates toward zero, turning 3.9 into 3 and -2.7 into -2.
	    /// </summary>
	    internal static void SetScanMinSnr(store.HexagonLandXMLSurveyInstrumentSetupScan scan, long value)
	    {
		    scan.MinSNR = value;
	    }

	    internal static void SetScanMinSnrSpecified(store.HexagonLandXMLSurveyInstrumentSetupScan scan, bool value)
	    {
		    scan.MinSNRSpecified = value;
	    }

	    internal static bool GetHasIntensity(PointCloud pointCloud)
	    {
		    return pointCloud.HasIntensity;
	    }

	    internal static double GetMaxIntensity(PointCloud pointCloud)
	    {
		    return pointCloud.MaxIntensity;
	    }

	    /// <summary>
	    /// Takes a long from the double returned by GetMaxIntensity; the explicit cast truncates,
	    /// so 254.8 becomes 254.
	    /// </summary>
	    internal static void SetScanMaxIntensity(store.HexagonLandXMLSurveyInstrumentSetupScan scan, long value)
	    {
		    scan.MaxIntensity = value;
	    }

	    internal static void SetScanMaxIntensitySpecified(store.HexagonLandXMLSurveyInstrumentSetupScan scan, bool value)
	    {
		    scan.MaxIntensitySpecified = value;
	    }

	    /// <summary>
	    /// Returns the minimum intensity as a double; writing it to a long field needs the same
	    /// truncating cast as the maximum.
	    /// </summary>
	    internal static double GetMinIntensity(PointCloud pointCloud)
	    {
		    return pointCloud.MinIntensity;
	    }
    }
}
