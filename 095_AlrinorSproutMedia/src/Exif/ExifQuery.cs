/*
 * Collects metadata query paths as string constants in the Windows Imaging Component query
 * language, the form that BitmapMetadata.GetQuery accepts. Paths under /app1/ifd select numbered
 * tags in a JPEG APP1 block, where the braces give the type and value of the key. Paths under /xmp
 * select one property by a namespace string and a property name. ExifReader inherits these
 * constants and passes one to GetQuery for each read, so the class holds no state and needs no
 * call order.
 */
namespace Alrinor.Sprout.Media.Exif
{
    /// <summary>
    /// The class is abstract and has only public const members, so it is never created itself. Each
    /// value is a compile-time constant that the compiler copies into every assembly that uses it,
    /// so changing a path means recompiling those callers.
    /// </summary>
    public abstract class ExifQuery
    {
        /// <summary>
        /// Subifd entries take the form exif/subifd:{uint=N}, which selects tag number N by an
        /// unsigned 32-bit key inside the exif sub-block. The key type in the braces is part of the
        /// path that GetQuery parses, so it must be kept as written.
        /// </summary>
        public const string ColorRepresentationQuery = "/app1/ifd/exif/subifd:{uint=40961}";

        /// <summary>
        /// This path puts a colon directly after exif (exif:{uint=N}), unlike the exif/subifd:
        /// paths around it. The string has to be reused exactly as written.
        /// </summary>
        public const string CreationSoftwareQuery = "/app1/ifd/exif:{uint=305}";

        /// <summary>
        /// Addresses a tag at the /app1/ifd level itself, with a ushort key. The path never passes
        /// through the exif block.
        /// </summary>
        public const string DateTakenQuery = "/app1/ifd/{ushort=306}";

        public const string ExposureCompensationQuery = "/app1/ifd/exif/subifd:{uint=37380}";

        public const string ExposureModeQuery = "/app1/ifd/exif/subifd:{uint=34850}";

        public const string ExposureTimeQuery = "/app1/ifd/exif/subifd:{uint=33434}";

        public const string FlashModeQuery = "/app1/ifd/exif/subifd:{uint=37385}";

        /// <summary>
        /// Reaches number 33437 through /exif/{ushort=...}, while LensApertureQuery reaches the
        /// same number through subifd:{uint=...}. Both constants exist, and a caller picks one by
        /// name.
        /// </summary>
        public const string FNumberQuery = "/app1/ifd/exif/{ushort=33437}";

        public const string FocalLengthIn35mmFilmQuery = "/app1/ifd/exif/subifd:{uint=41989}";

        public const string FocalLengthQuery = "/app1/ifd/exif/subifd:{uint=37386}";

        /// <summary>
        /// GPS paths go through the gps sub-block and use ulong keys instead of uint. Each *Ref
        /// constant is listed beside the value constant with the matching name.
        /// </summary>
        public const string GPSAltitudeQuery = "/app1/ifd/gps/subifd:{ulong=6}";

        public const string GPSAltitudeRefQuery = "/app1/ifd/gps/subifd:{ulong=5}";

        public const string GPSLatitudeQuery = "/app1/ifd/gps/subifd:{ulong=2}";

        public const string GPSLatitudeRefQuery = "/app1/ifd/gps/subifd:{ulong=1}";

        public const string GPSLongitudeQuery = "/app1/ifd/gps/subifd:{ulong=4}";

        public const string GPSLongitudeRefQuery = "/app1/ifd/gps/subifd:{ulong=3}";

        /// <summary>
        /// Horizontal and vertical resolution use the same exif:{uint=N} form as
        /// CreationSoftwareQuery, with the consecutive numbers 282 and 283.
        /// </summary>
        public const string HorizontalResolutionQuery = "/app1/ifd/exif:{uint=282}";

        /// <summary>
        /// Padding paths name a schema and a field instead of a numeric tag. There are three of
        /// them: one for the ifd block, one for the exif block, and XmpPaddingQuery further down
        /// for XMP.
        /// </summary>
        public const string IfdExifPaddingQuery = "/app1/ifd/exif/PaddingSchema:Padding";

        public const string IfdPaddingQuery = "/app1/ifd/PaddingSchema:Padding";

        public const string ISOSpeedQuery = "/app1/ifd/exif/subifd:{uint=34855}";

        public const string LensApertureQuery = "/app1/ifd/exif/subifd:{uint=33437}";

        /// <summary>
        /// Like DateTakenQuery, this sits directly under /app1/ifd with a ushort key.
        /// </summary>
        public const string OrientationQuery = "/app1/ifd/{ushort=274}";

        public const string VerticalResolutionQuery = "/app1/ifd/exif:{uint=283}";

        public const string WhiteBalanceQuery = "/app1/ifd/exif/subifd:{uint=37384}";

        /// <summary>
        /// XMP queries put the namespace inside {wstr=...} and the property name after the colon.
        /// Every DJI constant shares one namespace string, and that prefix must match the file's
        /// namespace exactly for GetQuery to find the property.
        /// </summary>
        public const string XmpDjiAbsoluteAltitudeQuery = "/xmp/{wstr=http://www.dji.com/drone-dji/1.0/}:AbsoluteAltitude";

        public const string XmpDjiCalibratedFocalLengthQuery = "/xmp/{wstr=http://www.dji.com/drone-dji/1.0/}:CalibratedFocalLength";

        public const string XmpDjiCalibratedOpticalCenterXQuery = "/xmp/{wstr=http://www.dji.com/drone-dji/1.0/}:CalibratedOpticalCenterX";

        public const string XmpDjiCalibratedOpticalCenterYQuery = "/xmp/{wstr=http://www.dji.com/drone-dji/1.0/}:CalibratedOpticalCenterY";

        public const string XmpDjiCamReverseQuery = "/xmp/{wstr=http://www.dji.com/drone-dji/1.0/}:CamReverse";

        public const string XmpDjiDewarpDataQuery = "/xmp/{wstr=http://www.dji.com/drone-dji/1.0/}:DewarpData";

        public const string XmpDjiFlightPitchDegreeQuery = "/xmp/{wstr=http://www.dji.com/drone-dji/1.0/}:FlightPitchDegree";

        public const string XmpDjiFlightRollDegreeQuery = "/xmp/{wstr=http://www.dji.com/drone-dji/1.0/}:FlightRollDegree";

        public const string XmpDjiFlightYawDegreeQuery = "/xmp/{wstr=http://www.dji.com/drone-dji/1.0/}:FlightYawDegree";

        public const string XmpDjiGimbalPitchDegreeQuery = "/xmp/{wstr=http://www.dji.com/drone-dji/1.0/}:GimbalPitchDegree";

        public const string XmpDjiGimbalReverseQuery = "/xmp/{wstr=http://www.dji.com/drone-dji/1.0/}:GimbalReverse";

        public const string XmpDjiGimbalRollDegreeQuery = "/xmp/{wstr=http://www.dji.com/drone-dji/1.0/}:GimbalRollDegree";

        public const string XmpDjiGimbalYawDegreeQuery = "/xmp/{wstr=http://www.dji.com/drone-dji/1.0/}:GimbalYawDegree";

        public const string XmpDjiRelativeAltitudeQuery = "/xmp/{wstr=http://www.dji.com/drone-dji/1.0/}:RelativeAltitude";

        public const string XmpDjiRtkFlagQuery = "/xmp/{wstr=http://www.dji.com/drone-dji/1.0/}:RtkFlag";

        public const string XmpDjiRtkStdHgtQuery = "/xmp/{wstr=http://www.dji.com/drone-dji/1.0/}:RtkStdHgt";

        public const string XmpDjiRtkStdLatQuery = "/xmp/{wstr=http://www.dji.com/drone-dji/1.0/}:RtkStdLat";

        public const string XmpDjiRtkStdLonQuery = "/xmp/{wstr=http://www.dji.com/drone-dji/1.0/}:RtkStdLon";

        /// <summary>
        /// Hexagon constants drop the Query suffix used elsewhere but keep the
        /// /xmp/{wstr=namespace}:Name form. The calibration entries share one namespace, the
        /// camera-pose entries a second and the platform entries a third.
        /// </summary>
        public const string XmpHexagonCameraCalibrationCameraConstantX = "/xmp/{wstr=http://xmp.hexagon.com/schema/imaging/camera-calibration/1.0/}:CameraConstantX";

        public const string XmpHexagonCameraCalibrationCameraConstantY = "/xmp/{wstr=http://xmp.hexagon.com/schema/imaging/camera-calibration/1.0/}:CameraConstantY";

        public const string XmpHexagonCameraCalibrationDistortionModel = "/xmp/{wstr=http://xmp.hexagon.com/schema/imaging/camera-calibration/1.0/}:DistortionModel";

        public const string XmpHexagonCameraCalibrationFocalLength = "/xmp/{wstr=http://xmp.hexagon.com/schema/imaging/camera-calibration/1.0/}:FocalLength";

        public const string XmpHexagonCameraCalibrationImageHeight = "/xmp/{wstr=http://xmp.hexagon.com/schema/imaging/camera-calibration/1.0/}:ImageHeight";

        public const string XmpHexagonCameraCalibrationImageWidth = "/xmp/{wstr=http://xmp.hexagon.com/schema/imaging/camera-calibration/1.0/}:ImageWidth";

        public const string XmpHexagonCameraCalibrationPixelScale = "/xmp/{wstr=http://xmp.hexagon.com/schema/imaging/camera-calibration/1.0/}:PixelScale";

        public const string XmpHexagonCameraCalibrationPixelSize = "/xmp/{wstr=http://xmp.hexagon.com/schema/imaging/camera-calibration/1.0/}:PixelSize";

        public const string XmpHexagonCameraCalibrationPrincipalPointX = "/xmp/{wstr=http://xmp.hexagon.com/schema/imaging/camera-calibration/1.0/}:PrincipalPointX";

        public const string XmpHexagonCameraCalibrationPrincipalPointY = "/xmp/{wstr=http://xmp.hexagon.com/schema/imaging/camera-calibration/1.0/}:PrincipalPointY";

        /// <summary>
        /// RadDistortion runs from 1 to 6 plus D1 to D3, and TanDistortion runs from 1 to 6. Each
        /// coefficient is a separate property and is read one query at a time.
        /// </summary>
        public const string XmpHexagonCameraCalibrationRadDistortion1 = "/xmp/{wstr=http://xmp.hexagon.com/schema/imaging/camera-calibration/1.0/}:RadDistortion1";

        public const string XmpHexagonCameraCalibrationRadDistortion2 = "/xmp/{wstr=http://xmp.hexagon.com/schema/imaging/camera-calibration/1.0/}:RadDistortion2";

        public const string XmpHexagonCameraCalibrationRadDistortion3 = "/xmp/{wstr=http://xmp.hexagon.com/schema/imaging/camera-calibration/1.0/}:RadDistortion3";

        public const string XmpHexagonCameraCalibrationRadDistortion4 = "/xmp/{wstr=http://xmp.hexagon.com/schema/imaging/camera-calibration/1.0/}:RadDistortion4";

        public const string XmpHexagonCameraCalibrationRadDistortion5 = "/xmp/{wstr=http://xmp.hexagon.com/schema/imaging/camera-calibration/1.0/}:RadDistortion5";

        public const string XmpHexagonCameraCalibrationRadDistortion6 = "/xmp/{wstr=http://xmp.hexagon.com/schema/imaging/camera-calibration/1.0/}:RadDistortion6";

        public const string XmpHexagonCameraCalibrationRadDistortionD1 = "/xmp/{wstr=http://xmp.hexagon.com/schema/imaging/camera-calibration/1.0/}:RadDistortionD1";

        public const string XmpHexagonCameraCalibrationRadDistortionD2 = "/xmp/{wstr=http://xmp.hexagon.com/schema/imaging/camera-calibration/1.0/}:RadDistortionD2";

        public const string XmpHexagonCameraCalibrationRadDistortionD3 = "/xmp/{wstr=http://xmp.hexagon.com/schema/imaging/camera-calibration/1.0/}:RadDistortionD3";

        public const string XmpHexagonCameraCalibrationShearS1 = "/xmp/{wstr=http://xmp.hexagon.com/schema/imaging/camera-calibration/1.0/}:ShearS1";

        public const string XmpHexagonCameraCalibrationSkew = "/xmp/{wstr=http://xmp.hexagon.com/schema/imaging/camera-calibration/1.0/}:Skew";

        public const string XmpHexagonCameraCalibrationSkewT1 = "/xmp/{wstr=http://xmp.hexagon.com/schema/imaging/camera-calibration/1.0/}:SkewT1";

        public const string XmpHexagonCameraCalibrationTanDistortion1 = "/xmp/{wstr=http://xmp.hexagon.com/schema/imaging/camera-calibration/1.0/}:TanDistortion1";

        public const string XmpHexagonCameraCalibrationTanDistortion2 = "/xmp/{wstr=http://xmp.hexagon.com/schema/imaging/camera-calibration/1.0/}:TanDistortion2";

        public const string XmpHexagonCameraCalibrationTanDistortion3 = "/xmp/{wstr=http://xmp.hexagon.com/schema/imaging/camera-calibration/1.0/}:TanDistortion3";

        public const string XmpHexagonCameraCalibrationTanDistortion4 = "/xmp/{wstr=http://xmp.hexagon.com/schema/imaging/camera-calibration/1.0/}:TanDistortion4";

        public const string XmpHexagonCameraCalibrationTanDistortion5 = "/xmp/{wstr=http://xmp.hexagon.com/schema/imaging/camera-calibration/1.0/}:TanDistortion5";

        public const string XmpHexagonCameraCalibrationTanDistortion6 = "/xmp/{wstr=http://xmp.hexagon.com/schema/imaging/camera-calibration/1.0/}:TanDistortion6";

        /// <summary>
        /// Camera-pose entries use a different namespace from the calibration block above. The
        /// StdDev entries are separate properties that sit beside Latitude, Longitude and
        /// EllipsoidalHeight.
        /// </summary>
        public const string XmpHexagonCameraPoseEllipsoidalHeight = "/xmp/{wstr=http://xmp.hexagon.com/schema/imaging/camera-pose/1.0/}:EllipsoidalHeight";

        public const string XmpHexagonCameraPoseLatitude = "/xmp/{wstr=http://xmp.hexagon.com/schema/imaging/camera-pose/1.0/}:Latitude";

        public const string XmpHexagonCameraPoseLongitude = "/xmp/{wstr=http://xmp.hexagon.com/schema/imaging/camera-pose/1.0/}:Longitude";

        public const string XmpHexagonCameraPosePitch = "/xmp/{wstr=http://xmp.hexagon.com/schema/imaging/camera-pose/1.0/}:Pitch";

        public const string XmpHexagonCameraPoseRoll = "/xmp/{wstr=http://xmp.hexagon.com/schema/imaging/camera-pose/1.0/}:Roll";

        public const string XmpHexagonCameraPoseStdDevEllipsoidalHeight = "/xmp/{wstr=http://xmp.hexagon.com/schema/imaging/camera-pose/1.0/}:StdDevEllipsoidalHeight";

        public const string XmpHexagonCameraPoseStdDevLatitude = "/xmp/{wstr=http://xmp.hexagon.com/schema/imaging/camera-pose/1.0/}:StdDevLatitude";

        public const string XmpHexagonCameraPoseStdDevLongitude = "/xmp/{wstr=http://xmp.hexagon.com/schema/imaging/camera-pose/1.0/}:StdDevLongitude";

        public const string XmpHexagonCameraPoseYaw = "/xmp/{wstr=http://xmp.hexagon.com/schema/imaging/camera-pose/1.0/}:Yaw";

        /// <summary>
        /// Kind and Name share a third Hexagon namespace, apart from calibration and pose.
        /// </summary>
        public const string XmpHexagonPlatformKind = "/xmp/{wstr=http://xmp.hexagon.com/schema/imaging/platform/1.0/}:Kind";

        public const string XmpHexagonPlatformName = "/xmp/{wstr=http://xmp.hexagon.com/schema/imaging/platform/1.0/}:Name";

        /// <summary>
        /// This is the XMP counterpart of the two /app1 padding paths above.
        /// </summary>
        public const string XmpPaddingQuery = "/xmp/PaddingSchema:Padding";

        /// <summary>
        /// Parrot constants share one namespace. The camera angles and the GPS accuracy values are
        /// each a separate property.
        /// </summary>
        public const string XmpParrotCameraPitchDegreeQuery = "/xmp/{wstr=http://www.parrot.com/drone-parrot/1.0/}:CameraPitchDegree";

        public const string XmpParrotCameraRollDegreeQuery = "/xmp/{wstr=http://www.parrot.com/drone-parrot/1.0/}:CameraRollDegree";

        public const string XmpParrotCameraYawDegreeQuery = "/xmp/{wstr=http://www.parrot.com/drone-parrot/1.0/}:CameraYawDegree";

        public const string XmpParrotGPSXYAccuracyQuery = "/xmp/{wstr=http://www.parrot.com/drone-parrot/1.0/}:GPSXYAccuracy";

        public const string XmpParrotGPSZAccuracyQuery = "/xmp/{wstr=http://www.parrot.com/drone-parrot/1.0/}:GPSZAccuracy";

        /// <summary>
        /// The Pix4D namespace string is a web address. It is compared as text and never fetched,
        /// so it must match the file character for character.
        /// </summary>
        public const string XmpPix4DCameraGPSXYAccuracyQuery = "/xmp/{wstr=https://support.pix4d.com/hc/en-us/articles/205732309-EXIF-and-XMP-tag-information-read-by-Pix4D-Desktop}:GPSXYAccuracy";

        public const string XmpPix4DCameraGPSZAccuracyQuery = "/xmp/{wstr=https://support.pix4d.com/hc/en-us/articles/205732309-EXIF-and-XMP-tag-information-read-by-Pix4D-Desktop}:GPSZAccuracy";

        /// <summary>
        /// Camera/ is a short namespace string rather than a full address. GPSXYAccuracy and
        /// GPSZAccuracy therefore exist under three namespaces (Parrot, Pix4D and this one), and a
        /// caller that wants any of them must query each.
        /// </summary>
        public const string XmpCameraGPSXYAccuracyQuery = "/xmp/{wstr=Camera/}:GPSXYAccuracy";

        public const string XmpCameraGPSZAccuracyQuery = "/xmp/{wstr=Camera/}:GPSZAccuracy";

        /// <summary>
        /// Roll, Pitch and Yaw under Camera/ sit alongside the angle properties of the DJI, Parrot
        /// and Hexagon namespaces. Each one is a distinct query.
        /// </summary>
        public const string XmpCameraRollQuery = "/xmp/{wstr=Camera/}:Roll";

        public const string XmpCameraPitchQuery = "/xmp/{wstr=Camera/}:Pitch";

        public const string XmpCameraYawQuery = "/xmp/{wstr=Camera/}:Yaw";
    }
}
