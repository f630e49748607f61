// Stand-in for the native helper functions that 088's C++/CLI module exports to its managed
// code: the SDI structure setters, OpenCV matrix element access and native delete.
using System.Runtime.InteropServices;
using SDI;

public static unsafe class Module1
{
    public static double* At(cv.Matrix3* m, int row, int col) { return &m->m00 + row * 3 + col; }

    public static void DeleteNative(void* p) { if (p != null) Marshal.FreeHGlobal((System.IntPtr)p); }

    public static void SetCameraPixelSizeX(ImgCameraInfoC* c, double v) { c->PixelSizeX = v; }
    public static void SetCameraPixelSizeY(ImgCameraInfoC* c, double v) { c->PixelSizeY = v; }
    public static void SetCameraImageHeight(ImgCameraInfoC* c, ushort v) { c->ImageHeight = v; }
    public static void SetCameraImageWidth(ImgCameraInfoC* c, ushort v) { c->ImageWidth = v; }
    public static void SetCameraStatus(ImgCameraInfoC* c, ImgCameraInfoC.CalibrationStatusT v) { c->Status |= v; }
    public static void SetCameraK1(ImgCameraInfoC* c, double v) { c->K1 = v; }
    public static void SetCameraK2(ImgCameraInfoC* c, double v) { c->K2 = v; }

    public static void SetChipWindowXOrigin(ImgChipWindowInfoC* c, double v) { c->XOrigin = v; }
    public static void SetChipWindowYOrigin(ImgChipWindowInfoC* c, double v) { c->YOrigin = v; }
    public static void SetChipWindowXSize(ImgChipWindowInfoC* c, double v) { c->XSize = v; }
    public static void SetChipWindowYSize(ImgChipWindowInfoC* c, double v) { c->YSize = v; }

    public static void SetPointX(CoordinatePointC* p, double v) { p->X = v; }
    public static void SetPointY(CoordinatePointC* p, double v) { p->Y = v; }
    public static void SetPointZ(CoordinatePointC* p, double v) { p->Z = v; }

    public static void SetCoordSystemKind(CoordinateReferenceSystemC* c, CoordinateReferenceSystemC.CoordSystemKindT v) { c->CoordSystemKind = v; }
    public static void SetGeodeticDatumKind(CoordinateReferenceSystemC* c, CoordinateReferenceSystemC.GeodeticDatumKindT v) { c->GeodeticDatumKind = v; }
    public static void SetHeightKind(CoordinateReferenceSystemC* c, CoordinateReferenceSystemC.HeightKindT v) { c->HeightKind = v; }

    public static void SetInteriorStatus(ImgInteriorOrientationC* o, ImgInteriorOrientationC.InteriorOrientationStatusT v) { o->Status = v; }
    public static void SetInteriorPrincipalPointX(ImgInteriorOrientationC* o, double v) { o->PrincipalPointX = v; }
    public static void SetInteriorPrincipalPointY(ImgInteriorOrientationC* o, double v) { o->PrincipalPointY = v; }
    public static void SetInteriorCrosshairX(ImgInteriorOrientationC* o, double v) { o->CrosshairX = v; }
    public static void SetInteriorCrosshairY(ImgInteriorOrientationC* o, double v) { o->CrosshairY = v; }
    public static void SetInteriorFocalLength(ImgInteriorOrientationC* o, double v) { o->FocalLength = v; }

    public static void SetExteriorPointX(ImgExteriorOrientationC* o, double v) { o->PointX = v; }
    public static void SetExteriorPointY(ImgExteriorOrientationC* o, double v) { o->PointY = v; }
    public static void SetExteriorPointZ(ImgExteriorOrientationC* o, double v) { o->PointZ = v; }
    public static void SetExteriorOmega(ImgExteriorOrientationC* o, double v) { o->Omega = v; }
    public static void SetExteriorPhi(ImgExteriorOrientationC* o, double v) { o->Phi = v; }
    public static void SetExteriorKappa(ImgExteriorOrientationC* o, double v) { o->Kappa = v; }

    public static void SetSetupDateAndTime(TPSSetupDataC* s, double v) { s->DateAndTime = v; }
    public static void SetSetupLatitude(TPSSetupDataC* s, double v) { s->Latitude = v; }
    public static void SetSetupLongitude(TPSSetupDataC* s, double v) { s->Longitude = v; }
    public static void SetSetupOrientationAzimuth(TPSSetupDataC* s, double v) { s->OrientationAzimuth = v; }
    public static void SetSetupOrientationAzimuthStdDev(TPSSetupDataC* s, double v) { s->OrientationAzimuthStdDev = v; }
    public static void SetSetupInstrumentHeight(TPSSetupDataC* s, float v) { s->InstrumentHeight = v; }
    public static void SetSetupCenteringPositionAccuracy(TPSSetupDataC* s, float v) { s->CenteringPositionAccuracy = v; }
    public static void SetSetupCenteringHeightAccuracy(TPSSetupDataC* s, float v) { s->CenteringHeightAccuracy = v; }
    public static void SetSetupCenteringAccuracySet(TPSSetupDataC* s, int flag, int unused) { s->CenteringAccuracySet |= flag; }
    public static void SetSetupMethod(TPSSetupDataC* s, byte v) { s->Method = v; }
}
