// Stand-in for the native SDI input structures of the imaging engine (camera, chip window,
// coordinate point, reference system, interior and exterior orientation, image, TPS setup) that
// 088's C++/CLI Conversion fills. Plain field blocks; no engine reads them here.
namespace SDI
{
    public struct ImgCameraInfoC
    {
        public enum CalibrationStatusT { NO_STATUS, ORIENTATION_STATUS, DISTORTION_STATUS }

        public double PixelSizeX, PixelSizeY, K1, K2;
        public ushort ImageWidth, ImageHeight;
        public CalibrationStatusT Status;
    }

    public struct ImgChipWindowInfoC
    {
        public double XOrigin, YOrigin, XSize, YSize;
    }

    public struct CoordinatePointC
    {
        public double X, Y, Z;
    }

    public struct CoordinateReferenceSystemC
    {
        public enum CoordSystemKindT { SCoordSystemKindUnknown, SCoordSystemKindGeographic, SCoordSystemKindCartesian, SCoordSystemKindMapReference, SCoordSystemKindMeasurementFrame }

        public enum GeodeticDatumKindT { SGeodeticDatumKindInternal, SGeodeticDatumKindWGS84, SGeodeticDatumKindSwissLV03, SGeodeticDatumKindSwissLV95 }

        public enum HeightKindT { SHeightKindEllipsoidal, SHeightKindOrthometric, SHeightKindGeoid }

        public CoordSystemKindT CoordSystemKind;
        public GeodeticDatumKindT GeodeticDatumKind;
        public HeightKindT HeightKind;
    }

    public struct ImgInteriorOrientationC
    {
        public enum InteriorOrientationStatusT { SInteriorOrientationStatusUnknown, SInteriorOrientationStatusExceeded }

        public InteriorOrientationStatusT Status;
        public double PrincipalPointX, PrincipalPointY, CrosshairX, CrosshairY, FocalLength;
    }

    public struct ImgExteriorOrientationC
    {
        public double PointX, PointY, PointZ, Omega, Phi, Kappa;
    }

    public struct ImgImageC
    {
        public enum ImageKindT { UNKNOWN, GRAYSCALE, COLOREDPOINTS, MASK }

        public enum CameraT { UNKNOWN, PHOCO, STEREOCAM, LINE, ORBIT }
    }

    public struct TPSSetupDataC
    {
        public double DateAndTime, Latitude, Longitude, OrientationAzimuth, OrientationAzimuthStdDev;
        public float InstrumentHeight, CenteringPositionAccuracy, CenteringHeightAccuracy;
        public int CenteringAccuracySet;
        public byte Method;
    }
}
