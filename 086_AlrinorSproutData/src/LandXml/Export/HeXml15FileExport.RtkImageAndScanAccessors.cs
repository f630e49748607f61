namespace Alrinor.Sprout.Data.LandXml.Export
{
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Data.LandXml.HeXml.V15;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Persistence;
    using Alrinor.Sprout.Data.LandXml.V12;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using Alrinor.Sprout.Data.LandXml;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Data;
    using Alrinor.Sprout.Persistence.Contracts;
    using Alrinor.Sprout.Dom.Imaging;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Pcl.Shapes;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Scanning;

    internal sealed partial class HeXml15FileExport : LandXml12FileExport
    {
        /// <summary>
        /// The helpers in this class take and return plain objects and cast them to the concrete
        /// type at use. A wrong runtime type throws InvalidCastException at the cast, and a null
        /// argument throws NullReferenceException on member access. Callers must pass exactly the
        /// type each helper names.
        /// </summary>
        internal static Alrinor.Sprout.Dom.Gnss.NetworkCorrectionKind GetNetworkCorrection(object a)
        {
            return ((Alrinor.Sprout.Dom.Gnss.IGNSSNetworkConnection)a).NetworkCorrection;
        }

        /// <summary>
        /// Under the XmlSerializer convention, a false xxxSpecified flag omits the matching element
        /// or attribute from the output even when its value is set. Set the flag to true together
        /// with the value.
        /// </summary>
        internal static void SetRtkNetworkTypeSpecified(object a, bool value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)a).networkTypeSpecified = value;
        }

		internal static Alrinor.Sprout.Data.LandXml.HeXml.V15.GNSSNetworkType ConvertToGNSSNetworkType(Alrinor.Sprout.Dom.Gnss.NetworkCorrectionKind networkCorrectionKind)
        {
            return ToGNSSNetworkType(networkCorrectionKind);
        }

        internal static Alrinor.Sprout.Dom.Gnss.GNSSBaselineFlags GetBaselineFlags(object a)
        {
            return ((Alrinor.Sprout.Dom.Gnss.IGNSSMeasurement)a).BaselineFlags;
        }

        /// <summary>
        /// The networkSolution value is written only if this companion flag is true. Setting the
        /// value alone does not emit it.
        /// </summary>
        internal static void SetRtkNetworkSolutionSpecified(object a, bool value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)a).networkSolutionSpecified = value;
        }

        internal static void SetRtkNetworkSolution(object a, bool value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)a).networkSolution = value;
        }

        /// <summary>
        /// This is the same Specified convention for insideRTKNetwork. Without the flag set to
        /// true, the value stays out of the file.
        /// </summary>
        internal static void SetRtkInsideNetworkSpecified(object a, bool value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)a).insideRTKNetworkSpecified = value;
        }

        internal static void SetGpsQuality(object a, object b)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPosition)a).GPSQuality = (Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)b;
        }

        /// <summary>
        /// The created object is assigned to the position through SetSatelliteInfo.
        /// </summary>
        internal static object CreateSatelliteInfo(object a)
        {
            return CreateHexagonLandXMLSatelliteInfo(a);
        }

        internal static void SetSatelliteInfo(object a, object b)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPosition)a).SatelliteInfo = (Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)b;
        }

        internal static void SetRtkInfo(object a, object b)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPosition)a).RTKInfo = (Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)b;
        }

        internal static double GetCameraYPixelScale(object a)
        {
            return ((Alrinor.Sprout.Dom.Imaging.ICameraCalibration)a).YPixelScale;
        }

        internal static void SetCameraInfoPixelScale(object a, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyTPSCalibrationCameraInfo)a).PixelScale = value;
        }

        internal static double GetCameraXPixelSize(object a)
        {
            return ((Alrinor.Sprout.Dom.Imaging.ICameraCalibration)a).XPixelSize;
        }

        internal static int GetCameraCalibrationHeight(object a)
        {
            return ((Alrinor.Sprout.Dom.Imaging.ICameraCalibration)a).Height;
        }

        /// <summary>
        /// The schema holds this dimension as a string, so the caller must format the int first.
        /// Passing a boxed int instead of a string throws InvalidCastException.
        /// </summary>
        internal static void SetCameraInfoChipDimensionHeight(object a, object b)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyTPSCalibrationCameraInfo)a).ChipDimensionHeight = (string)b;
        }

        internal static int GetCameraCalibrationWidth(object a)
        {
            return ((Alrinor.Sprout.Dom.Imaging.ICameraCalibration)a).Width;
        }

        /// <summary>
        /// This takes a string like the height setter above; numbers must be formatted by the
        /// caller.
        /// </summary>
        internal static void SetCameraInfoChipDimensionWidth(object a, object b)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyTPSCalibrationCameraInfo)a).ChipDimensionWidth = (string)b;
        }

        internal static double GetCameraK1(object a)
        {
            return ((Alrinor.Sprout.Dom.Imaging.ICameraCalibration)a).K1;
        }

        internal static void SetCameraInfoDistortionK1(object a, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyTPSCalibrationCameraInfo)a).DistortionK1 = value;
        }

        internal static object GetCameraCalibrationChipWindow(object a)
        {
            return ((Alrinor.Sprout.Dom.Imaging.ICameraCalibration)a).ChipWindow;
        }

        internal static object GetCalibrationChipWindowId(object a)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyTPSCalibrationChipWindow)a).uniqueID;
        }

        /// <summary>
        /// The camera info points to its chip window by the window's uniqueID string (see
        /// GetCalibrationChipWindowId), not by holding the object.
        /// </summary>
        internal static void SetCameraInfoChipWindow(object a, object b)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyTPSCalibrationCameraInfo)a).ChipWindow = (string)b;
        }

        internal static Alrinor.Sprout.Math.Vector3D GetExteriorPrincipalPoint(object a)
        {
            return ((Alrinor.Sprout.Dom.Imaging.IExteriorOrientation)a).PrincipalPoint;
        }

        internal static void SetCameraInfoProjectionCenterY(object a, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyTPSCalibrationCameraInfo)a).ProjectionCenterY = value;
        }

        internal static double GetExteriorPhi(object a)
        {
            return ((Alrinor.Sprout.Dom.Imaging.IExteriorOrientation)a).Phi;
        }

        internal static void SetCameraInfoPhi(object a, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyTPSCalibrationCameraInfo)a).Phi = value;
        }

        internal static double GetExteriorTheta(object a)
        {
            return ((Alrinor.Sprout.Dom.Imaging.IExteriorOrientation)a).Theta;
        }

        internal static double GetExteriorKappa(object a)
        {
            return ((Alrinor.Sprout.Dom.Imaging.IExteriorOrientation)a).Kappa;
        }

        internal static void SetCameraInfoKappa(object a, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyTPSCalibrationCameraInfo)a).Kappa = value;
        }

        internal static Alrinor.Sprout.Math.Vector2D GetChipWindowPosition(object a)
        {
            return ((Alrinor.Sprout.Dom.Imaging.IChipWindow)a).Position;
        }

        /// <summary>
        /// Chip window positions and sizes are strings in the schema. Callers format the Vector2D
        /// components and the height before assigning them.
        /// </summary>
        internal static void SetCalibrationChipWindowXPosition(object a, object b)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyTPSCalibrationChipWindow)a).Xposition = (string)b;
        }

        internal static void SetCalibrationChipWindowYPosition(object a, object b)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyTPSCalibrationChipWindow)a).Yposition = (string)b;
        }

        internal static double GetChipWindowHeight(object a)
        {
            return ((Alrinor.Sprout.Dom.Imaging.IChipWindow)a).Height;
        }

        internal static void SetCalibrationChipWindowHeight(object a, object b)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyTPSCalibrationChipWindow)a).ChipWindowHeight = (string)b;
        }

        internal static void SetCalibrationChipWindowWidth(object a, object b)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyTPSCalibrationChipWindow)a).ChipWindowWidth = (string)b;
        }

        internal static void SetImageExteriorPhi(object a, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.TPSImageExteriorOrientation)a).Phi = value;
        }

        internal static void SetImageExteriorTheta(object a, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.TPSImageExteriorOrientation)a).Theta = value;
        }

        internal static void SetTpsImageId(object a, object b)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.TPSImage)a).uniqueID = (string)b;
        }

        internal static object CreateImageDocFileRef(object a)
        {
            return LandXml12FileExport.ToDocFileRef((Alrinor.Sprout.Dom.Imaging.IImage)a);
        }

        internal static void SetTpsImageDocFileRef(object a, object b)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.TPSImage)a).DocFileRef = (Alrinor.Sprout.Data.LandXml.V12.DocFileRef)b;
        }

        internal static object GetImageInteriorOrientation(object a)
        {
            return ((Alrinor.Sprout.Dom.Imaging.IImage)a).InteriorOrientation;
        }

        internal static object GetCalibrationInteriorOrientationId(object a)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyTPSCalibrationInteriorOrientation)a).uniqueID;
        }

        /// <summary>
        /// The image links to its interior orientation through that orientation's uniqueID. The
        /// referenced element must be written into the calibration block with the same ID, or the
        /// reference dangles.
        /// </summary>
        internal static void SetTpsImageInteriorOrient(object a, object b)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.TPSImage)a).InteriorOrient = (string)b;
        }

        internal static object GetInteriorCameraCalibration(object a)
        {
            return ((Alrinor.Sprout.Dom.Imaging.IInteriorOrientation)a).CameraCalibration;
        }

        internal static void SetCameraInfoCameraType(object a, object b)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyTPSCalibrationCameraInfo)a).CameraType = (string)b;
        }

        internal static object GetCameraInfoId(object a)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyTPSCalibrationCameraInfo)a).uniqueID;
        }

        /// <summary>
        /// The camera calibration is referenced by the CameraInfo uniqueID from GetCameraInfoId,
        /// following the same ID-link rule as the interior orientation.
        /// </summary>
        internal static void SetTpsImageCameraCalib(object a, object b)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.TPSImage)a).CameraCalib = (string)b;
        }

        internal static object CalculateImageEyePoint(object a, bool b)
        {
            return Alrinor.Sprout.Dom.ImageExtensions.CalculateEyePoint((Alrinor.Sprout.Dom.Imaging.IImage)a, b);
        }

        internal static void SetImageExteriorProjectionCenterY(object a, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.TPSImageExteriorOrientation)a).ProjectionCenterY = value;
        }

        internal static double GetPointY(object a)
        {
            return ((Alrinor.Sprout.Geometry.Contracts.IPoint2)a).GetY();
        }

        internal static void SetImageExteriorProjectionCenterX(object a, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.TPSImageExteriorOrientation)a).ProjectionCenterX = value;
        }

        internal static void SetImageExteriorProjectionCenterZ(object a, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.TPSImageExteriorOrientation)a).ProjectionCenterZ = value;
        }

        internal static double GetImageHorizontalAngle(object a)
        {
            return ((Alrinor.Sprout.Dom.Imaging.IImage)a).HorizontalAngle;
        }

        internal static void SetTpsImageExteriorOrientation(object a, object b)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.TPSImage)a).ExteriorOrientation = (Alrinor.Sprout.Data.LandXml.HeXml.V15.TPSImageExteriorOrientation)b;
        }

        internal static object GetImageChipWindow(object a)
        {
            return ((Alrinor.Sprout.Dom.Imaging.IImage)a).ChipWindow;
        }

        /// <summary>
        /// The image's chip window is another ID reference into the calibration's ChipWindow list.
        /// </summary>
        internal static void SetTpsImageChipWindow(object a, object b)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.TPSImage)a).ChipWindow = (string)b;
        }

        internal static object GetImageInclination(object a)
        {
            return ((Alrinor.Sprout.Dom.Imaging.IImage)a).Inclination;
        }

        internal static double GetInclinationCross(object a)
        {
            return ((Alrinor.Sprout.Dom.IInclination)a).Cross;
        }

        internal static void SetTpsImageInclinationCross(object a, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.TPSImage)a).InclinationCross = value;
        }

        internal static void SetTpsImageInclinationLength(object a, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.TPSImage)a).InclinationLength = value;
        }

        internal static int GetImageHeight(object a)
        {
            return ((Alrinor.Sprout.Dom.Imaging.IImage)a).Height;
        }

        /// <summary>
        /// Image height and width are strings in the schema, while GetImageHeight and GetImageWidth
        /// return int. Convert them before calling.
        /// </summary>
        internal static void SetTpsImageHeight(object a, object b)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.TPSImage)a).Height = (string)b;
        }

        internal static int GetImageWidth(object a)
        {
            return ((Alrinor.Sprout.Dom.Imaging.IImage)a).Width;
        }

        internal static void SetTpsImageWidth(object a, object b)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.TPSImage)a).Width = (string)b;
        }

        internal static void SetTpsImageHorizAngle(object a, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.TPSImage)a).horizAngle = value;
        }

        internal static double GetImageVerticalAngle(object a)
        {
            return ((Alrinor.Sprout.Dom.Imaging.IImage)a).VerticalAngle;
        }

        internal static Alrinor.Sprout.Math.Vector2D GetInteriorPrincipalPoint(object a)
        {
            return ((Alrinor.Sprout.Dom.Imaging.IInteriorOrientation)a).PrincipalPoint;
        }

        internal static void SetCalibrationPrincipalPointX(object a, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyTPSCalibrationInteriorOrientation)a).PrincipalPntX = value;
        }

        internal static Alrinor.Sprout.Math.Vector2D GetInteriorCrossHair(object a)
        {
            return ((Alrinor.Sprout.Dom.Imaging.IInteriorOrientation)a).CrossHair;
        }

        internal static double GetInteriorFocalLength(object a)
        {
            return ((Alrinor.Sprout.Dom.Imaging.IInteriorOrientation)a).FocalLength;
        }

        internal static void SetCalibrationCameraConstant(object a, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyTPSCalibrationInteriorOrientation)a).CameraConstant = value;
        }

        internal static void SetPanoramaImageId(object a, object b)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyInstrumentSetupPanoramaImage)a).uniqueID = (string)b;
        }

        internal static object GetPanoramaImages(object a)
        {
            return ((Alrinor.Sprout.Dom.Imaging.IPanorama)a).Image;
        }

        internal static int GetImageListCount(object a)
        {
            // The cast requires the concrete List<IImage>. Any other IList or IEnumerable
            // implementation throws InvalidCastException.
            return ((System.Collections.Generic.List<Alrinor.Sprout.Dom.Imaging.IImage>)a).Count;
        }

        internal static object GetImageName(object a)
        {
            return ((Alrinor.Sprout.Dom.Imaging.IImage)a).Name;
        }

        /// <summary>
        /// The sequence number is a string, so an int index must be formatted first.
        /// </summary>
        internal static void SetPanoramaSequenceNum(object a, object b)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyInstrumentSetupPanoramaImagePanoramaSequences)a).SequenceNum = (string)b;
        }

        internal static object GetTpsImageId(object a)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.TPSImage)a).uniqueID;
        }

        internal static void SetCalibrationInstrumentDetailsId(object a, object b)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyTPSCalibration)a).instrumentDetailsID = (string)b;
        }

        /// <summary>
        /// The camera info map is keyed by the domain calibration object, so one calibration shared
        /// by several images yields a single CameraInfo entry. The count gives the size of the
        /// output array.
        /// </summary>
        internal static int GetCameraInfoMapCount(object a)
        {
            return ((System.Collections.Generic.Dictionary<Alrinor.Sprout.Dom.Imaging.ICameraCalibration, Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyTPSCalibrationCameraInfo>)a).Count;
        }

        internal static object GetCalibrationCameraInfo(object a)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyTPSCalibration)a).CameraInfo;
        }

        /// <summary>
        /// Interior orientations are de-duplicated the same way, one entry per distinct domain
        /// object.
        /// </summary>
        internal static int GetInteriorOrientationMapCount(object a)
        {
            return ((System.Collections.Generic.Dictionary<Alrinor.Sprout.Dom.Imaging.IInteriorOrientation, Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyTPSCalibrationInteriorOrientation>)a).Count;
        }

        /// <summary>
        /// This replaces the whole array. Entries already present are lost unless the caller
        /// includes them.
        /// </summary>
        internal static void SetCalibrationInteriorOrientations(object a, object b)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyTPSCalibration)a).InteriorOrientation = (Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyTPSCalibrationInteriorOrientation[])b;
        }

        internal static object GetCalibrationInteriorOrientations(object a)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyTPSCalibration)a).InteriorOrientation;
        }

        /// <summary>
        /// Chip windows are de-duplicated per domain IChipWindow as well.
        /// </summary>
        internal static int GetChipWindowMapCount(object a)
        {
            return ((System.Collections.Generic.Dictionary<Alrinor.Sprout.Dom.Imaging.IChipWindow, Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyTPSCalibrationChipWindow>)a).Count;
        }

        internal static object GetCalibrationChipWindows(object a)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyTPSCalibration)a).ChipWindow;
        }

        internal static void SetTransformationScaleX(object a, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.Scan3DTransformationType)a).scaleX = value;
        }

        internal static void SetTransformationScaleY(object a, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.Scan3DTransformationType)a).scaleY = value;
        }

        internal static void SetTransformationScaleZ(object a, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.Scan3DTransformationType)a).scaleZ = value;
        }

        internal static object GetScanDescription(object a)
        {
            return ((Alrinor.Sprout.Dom.Features.IScan)a).Description;
        }

        internal static void SetScanSetupDescription(object a, object b)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyInstrumentSetupScan)a).description = (string)b;
        }

        internal static System.DateTime GetFeatureDateTime(object a)
        {
            return ((Alrinor.Sprout.Dom.Features.IFeature)a).DateTime;
        }

        internal static void SetScanSetupTimeCreated(object a, System.DateTime value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyInstrumentSetupScan)a).TimeCreated = value;
        }

        /// <summary>
        /// DateTime inequality compares only Ticks and ignores Kind. A UTC value and a local value
        /// with the same clock reading count as equal, while the same instant in two different
        /// Kinds counts as different.
        /// </summary>
        internal static bool AreDifferent(System.DateTime a, System.DateTime b)
        {
            return a != b;
        }

        internal static System.DateTime GetScanStartDateTime(object a)
        {
            return ((Alrinor.Sprout.Dom.Features.IScan)a).StartDateTime;
        }

        internal static System.DateTime GetScanEndDateTime(object a)
        {
            return ((Alrinor.Sprout.Dom.Features.IScan)a).EndDateTime;
        }

        internal static void SetScanSetupTimeEnded(object a, System.DateTime value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyInstrumentSetupScan)a).TimeEnded = value;
        }

        internal static System.DateTime GetLastModified(object a)
        {
            return Alrinor.Sprout.Model.MetadataProviderExtensions.LastModified((Alrinor.Sprout.Model.IMetadataProvider)a);
        }

        internal static object GetScanParameters(object a)
        {
            return ((Alrinor.Sprout.Dom.Features.IScan)a).Parameters;
        }

        internal static object GetPanoramaImageId(object a)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyInstrumentSetupPanoramaImage)a).uniqueID;
        }

        /// <summary>
        /// The scan refers to its panorama by the panorama image's uniqueID string (see
        /// GetPanoramaImageId).
        /// </summary>
        internal static void SetScanSetupPanoramaImage(object a, object b)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyInstrumentSetupScan)a).PanoramaImage = (string)b;
        }

        internal static void SetScanSetupDocFileRef(object a, object b)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyInstrumentSetupScan)a).DocFileRef = (Alrinor.Sprout.Data.LandXml.V12.DocFileRef)b;
        }

        internal static object GetScanSetupDocFileRef(object a)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyInstrumentSetupScan)a).DocFileRef;
        }

        internal static object GetDocFileRefName(object a)
        {
            return ((Alrinor.Sprout.Data.LandXml.V12.DocFileRef)a).name;
        }

        /// <summary>
        /// PointCount is a long, which matches NumberPoints, so large clouds need no narrowing.
        /// </summary>
        internal static long GetPointCount(object a)
        {
            return ((Alrinor.Sprout.Pcl.Shapes.PointCloud)a).PointCount;
        }

        internal static void SetScanSetupNumberPoints(object a, long value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyInstrumentSetupScan)a).NumberPoints = value;
        }

        internal static bool HasSnr(object a)
        {
            return ((Alrinor.Sprout.Pcl.Shapes.PointCloud)a).HasSnr;
        }

        internal static double GetMaxSnr(object a)
        {
            return ((Alrinor.Sprout.Pcl.Shapes.PointCloud)a).MaxSnr;
        }

        /// <summary>
        /// The MaxSNR target is a long while GetMaxSnr returns a double. The caller must convert,
        /// and any fractional part does not survive. Check HasSnr first, since the value is only
        /// meaningful when the cloud carries SNR.
        /// </summary>
        internal static void SetScanSetupMaxSnr(object a, long value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyInstrumentSetupScan)a).MaxSNR = value;
        }

        internal static double GetMinSnr(object a)
        {
            return ((Alrinor.Sprout.Pcl.Shapes.PointCloud)a).MinSnr;
        }

        /// <summary>
        /// The same long target and double source apply to MinSNR.
        /// </summary>
        internal static void SetScanSetupMinSnr(object a, long value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyInstrumentSetupScan)a).MinSNR = value;
        }

        /// <summary>
        /// Intensity values should only be read when this returns true.
        /// </summary>
        internal static bool HasIntensity(object a)
        {
            return ((Alrinor.Sprout.Pcl.Shapes.PointCloud)a).HasIntensity;
        }

        internal static double GetMaxIntensity(object a)
        {
            return ((Alrinor.Sprout.Pcl.Shapes.PointCloud)a).MaxIntensity;
        }

        /// <summary>
        /// The bounding box supplies the Min and Max Easting, Northing and Elevation written to the
        /// scan setup.
        /// </summary>
        internal static Alrinor.Sprout.Geometry.AxisAlignedBox GetBoundingBox(object a)
        {
            return ((Alrinor.Sprout.Pcl.Shapes.PointCloud)a).BoundingBox;
        }

        internal static void SetScanSetupMinEasting(object a, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyInstrumentSetupScan)a).MinEasting = value;
        }

        internal static void SetScanSetupMinNorthing(object a, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyInstrumentSetupScan)a).MinNorthing = value;
        }

        internal static void SetScanSetupMaxEasting(object a, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyInstrumentSetupScan)a).MaxEasting = value;
        }

        internal static void SetScanSetupMaxNorthing(object a, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyInstrumentSetupScan)a).MaxNorthing = value;
        }

        internal static void SetScanSetupMaxElevation(object a, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyInstrumentSetupScan)a).MaxElevation = value;
        }

        /// <summary>
        /// The matrix is turned into a Scan3DTransformationType by CreateTransformation before it
        /// is assigned to the scan.
        /// </summary>
        internal static Alrinor.Sprout.Math.Matrix4D GetPointCloudTransform(object a)
        {
            return ((Alrinor.Sprout.Pcl.Shapes.PointCloud)a).Transform;
        }

        internal static object CreateTransformation(Alrinor.Sprout.Math.Matrix4D transformationMatrix)
        {
            // This delegates to the base-class matrix conversion.
            return CreateTranformationMatrix(transformationMatrix);
        }

        internal static void SetScanSetupTransformation(object a, object b)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyInstrumentSetupScan)a).Scan3DTransformation = (Alrinor.Sprout.Data.LandXml.HeXml.V15.Scan3DTransformationType)b;
        }

        internal static Alrinor.Sprout.Dom.Scanning.ScanKind GetScanKind(object a)
        {
            return ((Alrinor.Sprout.Dom.Scanning.IScanParameters)a).ScanKind;
        }

        /// <summary>
        /// ItemElementName selects which XML element name the choice item is written under. It must
        /// agree with the type of the item stored, or serialization fails.
        /// </summary>
        internal static void SetScanDefinitionElementName(object a, Alrinor.Sprout.Data.LandXml.HeXml.V15.ItemChoiceType value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyInstrumentSetupScanScanDefinition)a).ItemElementName = value;
        }

        internal static double GetHorizontalResolution(object a)
        {
            return ((Alrinor.Sprout.Dom.Scanning.IScanParameters)a).HorizontalResolution;
        }

        internal static void SetScanAreaAngleResolutionHz(object a, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.ScanArea)a).AngleResolutionHz = value;
        }

        internal static double GetVerticalResolution(object a)
        {
            return ((Alrinor.Sprout.Dom.Scanning.IScanParameters)a).VerticalResolution;
        }

        internal static void SetScanAreaAngleResolutionV(object a, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.ScanArea)a).AngleResolutionV = value;
        }

        internal static Alrinor.Sprout.Dom.Scanning.ScanDirection GetScanDirection(object a)
        {
            return ((Alrinor.Sprout.Dom.Scanning.IScanParameters)a).ScanDirection;
        }

        internal static Alrinor.Sprout.Dom.Scanning.ScanMode GetScanMode(object a)
        {
            return ((Alrinor.Sprout.Dom.Scanning.IScanParameters)a).ScanMode;
        }

        internal static Alrinor.Sprout.Dom.Scanning.ScanRate GetScanRate(object a)
        {
            return ((Alrinor.Sprout.Dom.Scanning.IScanParameters)a).ScanRate;
        }

        internal static Alrinor.Sprout.Data.LandXml.HeXml.V15.ScanRateType ConvertToScanRate(Alrinor.Sprout.Dom.Scanning.ScanRate scanRate)
        {
            return ToScanRate(scanRate);
        }

        internal static double GetScanVelocity(object a)
        {
            return ((Alrinor.Sprout.Dom.Scanning.IScanParameters)a).ScanVelocity;
        }

        /// <summary>
        /// The range's two components are written as MinDistance and MaxDistance of the scan area.
        /// </summary>
        internal static Alrinor.Sprout.Math.Vector2D GetFilterDistanceRange(object a)
        {
            return ((Alrinor.Sprout.Dom.Scanning.IScanParameters)a).FilterDistanceRange;
        }

        internal static void SetScanAreaMinDistance(object a, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.ScanArea)a).MinDistance = value;
        }

        internal static void SetScanAreaMaxDistance(object a, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V15.ScanArea)a).MaxDistance = value;
        }

        /// <summary>
        /// As with the image list, only the concrete List&lt;IScanDefinitionPoint&gt; is accepted.
        /// </summary>
        internal static int GetScanDefinitionPointCount(object a)
        {
            return ((System.Collections.Generic.List<Alrinor.Sprout.Dom.Scanning.IScanDefinitionPoint>)a).Count;
        }

        internal static object GetScanAreaDefPoints(object a)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.ScanArea)a).ScanDefPoints;
        }

        internal static object GetCurrentServiceProvider()
        {
            // This reads the process-wide current provider, so the result depends on what was
            // registered before export runs.
            return Alrinor.Sprout.Core.Modularity.ServiceProvider.Current;
        }

        /// <summary>
        /// FileSystemInfo.Exists reflects the state when the object was created or last refreshed,
        /// not a live check.
        /// </summary>
        internal static bool FileSystemEntryExists(object a)
        {
            return ((System.IO.FileSystemInfo)a).Exists;
        }

        /// <summary>
        /// DirectoryInfo.Create does nothing if the directory already exists, and it creates
        /// missing parent directories.
        /// </summary>
        internal static void CreateDirectory(object a)
        {
            ((System.IO.DirectoryInfo)a).Create();
        }

#if OTHER_VERSION // another version of FormatString; the fuller one is built from HeXml15FileExport.RefLineArcAndPointAccessors.cs
        internal static object FormatString(object a, object b, object c)
        {
            // Because c is typed object, this binds to the single-argument Format overload. An
            // object[] passed as c fills only {0} with the array itself; it is not spread over
            // {0}, {1} and so on. A null provider falls back to the current culture.
            return string.Format((System.IFormatProvider)a, (string)b, c);
        }
#endif

        /// <summary>
        /// The arguments are passed in this fixed order: three strings, the catalog operation unit,
        /// then the scan. Swapping the strings is not caught by the compiler because all of them
        /// are objects here.
        /// </summary>
        internal static object ExportScanData(object a, object b, object c, object d, object e, object f)
        {
            return ((IScanUtils)a).ExportScan((string)b, (string)c, (string)d, (Alrinor.Sprout.Persistence.Contracts.ICatalogOperationUnit)e, (Alrinor.Sprout.Dom.Features.IScan)f);
        }

        /// <summary>
        /// The export result carries its failure as an exception object rather than throwing it.
        /// The caller decides whether to log it or rethrow it.
        /// </summary>
        internal static object GetExportException(object a)
        {
            return ((ExportResult)a).Exception;
        }

        internal static object ConcatStrings(object a, object b, object c)
        {
            // string.Concat treats null arguments as empty strings, so a missing part never throws
            // here. It simply disappears from the result.
            return string.Concat((string)a, (string)b, (string)c);
        }
    }
}
