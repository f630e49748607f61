using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Data.LandXml.V12;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    /// <summary>
    /// LandXml文件导入服务。
    /// </summary>
    internal sealed partial class HeXml19FileImport : LandXml12FileImport
    {
        // HeXml19FileImport
        internal static bool GetPointAverageUsage(object source) { return ((HexagonLandXMLPoint) source).averageUsage; }

        // HeXml19FileImport
        internal static object GetCurveStartPoint(object source) { return ((ICurve) source).GetStartPoint(); }

        // HeXml19FileImport
        internal static object GetCurveEndPoint(object source) { return ((ICurve) source).GetEndPoint(); }

        // HeXml19FileImport
        internal static object GetParcelAreaShadingColor(object source) { return ((HexagonLandXMLParcel) source).areaShadingColor; }

        // HeXml19FileImport
        internal static object GetParcelAreaBorderStyle(object source) { return ((HexagonLandXMLParcel) source).areaBorderStyle; }

        // HeXml19FileImport
        internal static bool IsPlanFeatureLineWidthSpecified(object source) { return ((HexagonLandXMLPlanFeature) source).lineWidthSpecified; }

        // HeXml19FileImport
        internal static object GetPlanFeatureLineWidth(object source) { return ((HexagonLandXMLPlanFeature) source).lineWidth; }

        // HeXml19FileImport
        internal static object GetPlanFeatureSplineObjectId(object source) { return ((HexagonLandXMLPlanFeatureCoordGeomSpline) source).oID; }

        // HeXml19FileImport
        internal static object GetParcelSplineObjectId(object source) { return ((HexagonLandXMLParcelCoordGeomSpline) source).oID; }

        // HeXml19FileImport
        internal static object GetPlanFeatureCurveObjectId(object source) { return ((HexagonLandXMLPlanFeatureCoordGeomCurve) source).oID; }

        // HeXml19FileImport
        internal static object GetParcelCurveObjectId(object source) { return ((HexagonLandXMLParcelCoordGeomCurve) source).oID; }

        // HeXml19FileImport
        internal static object GetParcelBestFitCurveObjectId(object source) { return ((HexagonLandXMLParcelCoordGeomBestFitCurve) source).oID; }

        // HeXml19FileImport
        internal static object GetParcelItems(object source) { return ((Parcel) source).Items; }

        // HeXml19FileImport
        internal static int GetPolygonOuterBoundaryCount(object source) { return ((Polygon) source).OuterBoundaryCount; }

        // HeXml19FileImport
        internal static object GetParcelName(object source) { return ((Parcel) source).name; }

        // HeXml19FileImport
        internal static object GetParcelObjectId(object source) { return ((Parcel) source).oID; }

        // HeXml19FileImport
        internal static void SetFeatureEntityFeatureId(object target, object value) { ((FeatureEntity) target).FeatureId = (string) value; }

        // HeXml19FileImport
        internal static object GetParcelFeature(object source) { return ((Parcel) source).Feature; }

        // HeXml19FileImport
        internal static object GetFeatureEntityFeatureId(object source) { return ((FeatureEntity) source).FeatureId; }

        // HeXml19FileImport
        internal static object GetParcelSplineChain(object source) { return ((HexagonLandXMLParcelCoordGeomSpline) source).Chain; }

        // HeXml19FileImport
        internal static int GetPointListCount(object source) { return ((List<IPoint3>) source).Count; }

        // HeXml19FileImport
        internal static ItemChoiceType1
            GetPlanFeatureBestFitCurveItemElementName(object source) { return ((HexagonLandXMLPlanFeatureCoordGeomBestFitCurve) source).ItemElementName; }

        // HeXml19FileImport
        internal static object GetPlanFeatureBestFitCurveItem(object source) { return ((HexagonLandXMLPlanFeatureCoordGeomBestFitCurve) source).Item; }

        // HeXml19FileImport
        internal static DimensionKind
            GetArcDimensionKind(object source) { return ((ProjectSettings) source).ArcDimensionKind; }

        // HeXml19FileImport
        internal static object GetParcelBestFitCurveItem(object source) { return ((HexagonLandXMLParcelCoordGeomBestFitCurve) source).Item; }

        // HeXml19FileImport
        internal static object GetPlanFeatureCurveItemsElementName(object source) { return ((HexagonLandXMLPlanFeatureCoordGeomCurve) source).ItemsElementName; }

        // HeXml19FileImport
        internal static object GetPlanFeatureCurveItems(object source) { return ((HexagonLandXMLPlanFeatureCoordGeomCurve) source).Items; }

        // HeXml19FileImport
        internal static object GetParcelCurveItems(object source) { return ((HexagonLandXMLParcelCoordGeomCurve) source).Items; }

        // HeXml19FileImport
        internal static object GetParcelCurveItemsElementName(object source) { return ((HexagonLandXMLParcelCoordGeomCurve) source).ItemsElementName; }

        // HeXml19FileImport
        internal static object GetPlanFeatureItems(object source) { return ((PlanFeature) source).Items; }

        // HeXml19FileImport
        internal static int GetPolylineCount(object source) { return ((Polyline) source).Count; }

        // HeXml19FileImport
        internal static object GetPolylinePoint(object source, int index) { return ((Polyline) source)[index]; }

        // HeXml19FileImport
        internal static void SetFeatureEntityShape(object target, object value) { ((FeatureEntity) target).Shape = (IShape) value; }

        // HeXml19FileImport
        internal static object GetPlanFeatureName(object source) { return ((PlanFeature) source).name; }

        // HeXml19FileImport
        internal static object GetParcelOnboardImages(object source) { return ((HexagonLandXMLParcel) source).OnboardImages; }

        // HeXml19FileImport
        internal static bool
            IsParcelAreaBorderColorSpecified(object source) { return ((HexagonLandXMLParcel) source).areaBorderColorSpecified; }

        // HeXml19FileImport
        internal static bool
            IsParcelAreaBorderStyleSpecified(object source) { return ((HexagonLandXMLParcel) source).areaBorderStyleSpecified; }

        // HeXml19FileImport
        internal static bool
            IsParcelAreaBorderWidthSpecified(object source) { return ((HexagonLandXMLParcel) source).areaBorderWidthSpecified; }

        // HeXml19FileImport
        internal static bool
            IsParcelAreaShadingColorSpecified(object source) { return ((HexagonLandXMLParcel) source).areaShadingColorSpecified; }

        // HeXml19FileImport
        internal static void InvokeProcessAreaStyle(object target, object source) { ProcessAreaStyle(target, source); }

        // HeXml19FileImport
        internal static object GetHexagonPlanFeatureCoordGeom(object source) { return ((HexagonLandXMLPlanFeature) source).CoordGeom; }

        // HeXml19FileImport
        internal static object GetFeatureShape(object source) { return ((IFeature) source).Shape; }

        // HeXml19FileImport
        internal static object GetPlanFeatureCoordGeomItems(object source) { return ((HexagonLandXMLPlanFeatureCoordGeom) source).Items; }

        // HeXml19FileImport
        internal static void ClearPolyline(object target) { ((Polyline) target).Clear(); }

        // HeXml19FileImport
        internal static void SetFeatureShape(object target, object value) { ((IFeature) target).Shape = (IShape) value; }

        // HeXml19FileImport
        internal static object GetHexagonParcelCoordGeom(object source) { return ((HexagonLandXMLParcel) source).CoordGeom; }

        // HeXml19FileImport
        internal static object GetParcelCoordGeomItems(object source) { return ((HexagonLandXMLParcelCoordGeom) source).Items; }

        // HeXml19FileImport
        internal static object GetHexagonPlanFeatureName(object source) { return ((HexagonLandXMLPlanFeature) source).name; }

        // HeXml19FileImport
        internal static object GetPlanFeatureOnboardImages(object source) { return ((HexagonLandXMLPlanFeature) source).OnboardImages; }

        // HeXml19FileImport
#if OTHER_DOMAIN_VERSION // CS1501 No overload for method 'AddOwner' takes 2 arguments
        internal static bool AddImageOwner(object image, object owner) { return ImageExtensions.AddOwner((IImage) image, (IEntity) owner); }
#endif

        // HeXml19FileImport
        internal static object GetPlanFeatureLineCode(object source) { return ((HexagonLandXMLPlanFeature) source).LineCode; }

        // HeXml19FileImport
        internal static bool IsPlanFeatureLineColorSpecified(object source) { return ((HexagonLandXMLPlanFeature) source).lineColorSpecified; }

        // HeXml19FileImport
        internal static bool IsPlanFeatureLineStyleSpecified(object source) { return ((HexagonLandXMLPlanFeature) source).lineStyleSpecified; }

        // HeXml19FileImport
        internal static ulong GetGpsSatTracked(object source) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo) source).GPSSatTracked; }

        // HeXml19FileImport
        internal static ulong GetGpsSatUsed(object source) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo) source).GPSSatUsed; }

        // HeXml19FileImport
        internal static ulong
            GetGlonassSatTracked(object source) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo) source).GLONASSSatTracked; }

        // HeXml19FileImport
        internal static ulong
            GetGlonassSatUsed(object source) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo) source).GLONASSSatUsed; }

        // HeXml19FileImport
        internal static ulong
            GetGalileoSatTracked(object source) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo) source).GALILEOSatTracked; }

        // HeXml19FileImport
        internal static ulong
            GetGalileoSatUsed(object source) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo) source).GALILEOSatUsed; }

        // HeXml19FileImport
        internal static ulong GetBeidouSatTracked(object source) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo) source).BEIDOUSatTracked; }

        // HeXml19FileImport
        internal static ulong
            GetBeidouSatUsed(object source) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo) source).BEIDOUSatUsed; }

        // HeXml19FileImport
        internal static void
            SetBaselineGlonassSvInfo(object target, object value) { ((IGNSSBaseline) target).GlonassSvInfo = (IGNSSSvInfo) value; }

        // HeXml19FileImport
        internal static void SetBaselineGalileoSvInfo(object target, object value) { ((IGNSSBaseline) target).GalileoSvInfo = (IGNSSSvInfo) value; }

        // HeXml19FileImport
        internal static void SetBaselineBeidouSvInfo(object target, object value) { ((IGNSSBaseline) target).BeidouSvInfo = (IGNSSSvInfo) value; }

        // HeXml19FileImport
        internal static void
            SetPppGlonassSvInfo(object target, object value) { ((IGNSSPppMeasurementInfo) target).GlonassSvInfo = (IGNSSSvInfo) value; }

        // HeXml19FileImport
        internal static void
            SetPppGalileoSvInfo(object target, object value) { ((IGNSSPppMeasurementInfo) target).GalileoSvInfo = (IGNSSSvInfo) value; }

        // HeXml19FileImport
        internal static void
            SetPppBeidouSvInfo(object target, object value) { ((IGNSSPppMeasurementInfo) target).BeidouSvInfo = (IGNSSSvInfo) value; }

        // HeXml19FileImport
        internal static bool
            GetRtkNetworkSolution(object source) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo) source).networkSolution; }

        // HeXml19FileImport
        internal static GNSSInsideNetwork
            GetRtkInsideNetwork(object source) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo) source).insideRTKNetwork; }

        // HeXml19FileImport
        internal static bool IsGdopSpecified(object source) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality) source).GDOPSpecified; }

        // HeXml19FileImport
        internal static double GetGdop(object source) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality) source).GDOP; }

        // HeXml19FileImport
        internal static bool IsHdopSpecified(object source) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality) source).HDOPSpecified; }

        // HeXml19FileImport
        internal static double GetHdop(object source) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality) source).HDOP; }

        // HeXml19FileImport
        internal static bool IsPdopSpecified(object source) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality) source).PDOPSpecified; }

        // HeXml19FileImport
        internal static double GetPdop(object source) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality) source).PDOP; }

        // HeXml19FileImport
        internal static bool
            IsTdopSpecified(object source) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality) source).TDOPSpecified; }

        // HeXml19FileImport
        internal static double GetTdop(object source) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality) source).TDOP; }

        // HeXml19FileImport
        internal static double GetVdop(object source) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality) source).VDOP; }

        // HeXml19FileImport
        internal static object
            CreateGnssDop(double gDop, double hDop, double pDop, double tDop, double vDop) { return LandXmlFileImport.ToGNSSDOP(gDop, hDop, pDop, tDop, vDop); }

        // HeXml19FileImport
        internal static object GetRtkGpuid(object source) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo) source).GPUID; }

        // HeXml19FileImport
        internal static object GetRtkIpAddress(object source) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo) source).ipAddress; }

        // HeXml19FileImport
        internal static void SetNetworkConnectionIpAddress(object target, object value) { ((IGNSSNetworkConnection) target).IPAddress = (string) value; }

        // HeXml19FileImport
        internal static object GetRtkMountpoint(object source) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo) source).mountpoint; }

        // HeXml19FileImport
        internal static bool IsRtkPortSpecified(object source) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo) source).portSpecified; }

        // HeXml19FileImport
        internal static long GetRtkPort(object source) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo) source).port; }

        // HeXml19FileImport
        internal static bool
            IsRtkNetworkTypeSpecified(object source) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo) source).networkTypeSpecified; }

        // HeXml19FileImport
        internal static GNSSNetworkType GetRtkNetworkType(object source) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo) source).networkType; }

        // HeXml19FileImport
        internal static NetworkCorrectionKind ConvertNetworkCorrectionKind(GNSSNetworkType networkType) { return ToGNSSNetworkCorrectionKind(networkType); }

        // HeXml19FileImport
        internal static void
            SetNetworkConnectionCorrection(object target, NetworkCorrectionKind value) { ((IGNSSNetworkConnection) target).NetworkCorrection = value; }

        // HeXml19FileImport
        internal static bool IsNetworkConnectionCreated(object source) { return ((Lazy<IGNSSNetworkConnection>) source).IsValueCreated; }

        // HeXml19FileImport
        internal static int GetRtkPositionsUsedCount(object source) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo) source).numRTKPositionUsed; }

        // HeXml19FileImport
        internal static int GetRtkReferenceStationsUsedCount(object source) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo) source).numRefStationUsed; }

        // HeXml19FileImport
        internal static bool
            IsRtkDataFormatSpecified(object source) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo) source).dataFormatSpecified; }

        // HeXml19FileImport
        internal static GNSSRTKFormat
            GetRtkDataFormat(object source) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo) source).dataFormat; }

        // HeXml19FileImport
        internal static object ConvertNetworkConnection(object source) { return ToGNSSNetworkConnection(source); }

        // HeXml19FileImport
        internal static double GetMaxTilt(object source) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionTiltInfo) source).maxTilt; }

        // HeXml19FileImport
        internal static void SetAttitudeMaximumTilt(object target, double value) { ((GNSSAttitudeInfo) target).MaximumTilt = value; }

        // HeXml19FileImport
        internal static bool
            IsMaxTiltQualitySpecified(object source) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionTiltInfo) source).maxTiltQualitySpecified; }

        // HeXml19FileImport
        internal static double
            GetMaxTiltQuality(object source) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionTiltInfo) source).maxTiltQuality; }

        // HeXml19FileImport
        internal static void SetAttitudeMaximumTiltQuality(object target, double value) { ((GNSSAttitudeInfo) target).MaximumTiltQuality = value; }

        // HeXml19FileImport
        internal static object
            GetAttitudeQuaternion(object source) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionTiltInfo) source).AttitudeQuaternion; }

        // HeXml19FileImport
        internal static double GetQuaternionX(object source) { return ((QuaternionType) source).x; }

        // HeXml19FileImport
        internal static double GetQuaternionY(object source) { return ((QuaternionType) source).y; }

        // HeXml19FileImport
        internal static double GetQuaternionZ(object source) { return ((QuaternionType) source).z; }

        // HeXml19FileImport
        internal static double GetQuaternionW(object source) { return ((QuaternionType) source).w; }

        // HeXml19FileImport
        internal static object GetQuaternionQuality(object source) { return ((QuaternionType) source).QuaternionQuality; }

        // HeXml19FileImport
        internal static void SetAttitudeQuality(object target, object value) { ((GNSSAttitudeInfo) target).AttitudeQuality = (IQuality) value; }

        // HeXml19FileImport
        internal static object
            GetTiltAngularVelocity(object source) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionTiltInfo) source).AngularVelocity; }

        // HeXml19FileImport
        internal static bool
            IsVelocityXSpecified(object source) { return ((VelocityType) source).velocityXSpecified; }

        // HeXml19FileImport
        internal static double GetVelocityX(object source) { return ((VelocityType) source).velocityX; }

        // HeXml19FileImport
        internal static AngularVelocityType
            GetAngularVelocityUnit(object source)
        {
            // The source must be the angular-velocity element of a tilt record, as returned by
            // GetTiltAngularVelocity; any other type throws InvalidCastException, and a null
            // source throws NullReferenceException, so callers should check for null first. The
            // unit is returned as the raw enum from the XML element, with no conversion here.
            // Whatever sets AngularVelocityNorthing and AngularVelocityEasting must convert those
            // values using this unit. Storing the figures as read would mix units between files
            // that use different angular velocity units.
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionTiltInfoAngularVelocity) source).angularVelocityUnit;
        }

        // HeXml19FileImport
        internal static void SetAngularVelocityNorthing(object target, double value) { ((GNSSAttitudeInfo) target).AngularVelocityNorthing = value; }

        // HeXml19FileImport
        internal static bool
            IsVelocityYSpecified(object source) { return ((VelocityType) source).velocityYSpecified; }

        // HeXml19FileImport
        internal static double GetVelocityY(object source) { return ((VelocityType) source).velocityY; }

        // HeXml19FileImport
        internal static void SetAngularVelocityEasting(object target, double value) { ((GNSSAttitudeInfo) target).AngularVelocityEasting = value; }

        // HeXml19FileImport
        internal static bool
            IsVelocityZSpecified(object source) { return ((VelocityType) source).velocityZSpecified; }

        // HeXml19FileImport
        internal static double GetVelocityZ(object source) { return ((VelocityType) source).velocityZ; }

        // HeXml19FileImport
        internal static void
            SetAngularVelocityQuality(object target, object value) { ((GNSSAttitudeInfo) target).AngularVelocityQuality = (IQuality) value; }

        // HeXml19FileImport
        internal static object
            GetTiltLeverArm(object source) { return ((HexagonLandXMLSurveyGPSSetupGPSPositionTiltInfo) source).LeverArm; }

        // HeXml19FileImport
        internal static void SetLeverArmNorthing(object target, double value) { ((GNSSAttitudeInfo) target).LeverArmNorthing = value; }

        // HeXml19FileImport
        internal static void SetLeverArmUp(object target, double value) { ((GNSSAttitudeInfo) target).LeverArmUp = value; }

        // HeXml19FileImport
        internal static bool IsAttitudeInfoCreated(object source) { return ((Lazy<GNSSAttitudeInfo>) source).IsValueCreated; }

        // HeXml19FileImport
        internal static LinearVelocityType
            GetLinearVelocityUnit(object source)
        {
            // The source must be the position-velocity element of a GPS position, as returned by
            // GetGpsPositionVelocity; any other type throws InvalidCastException, and a null
            // source throws NullReferenceException. The linear unit is returned unconverted as the
            // enum from the XML element. Values written through SetVelocityEasting must be
            // converted using this unit, so that every GNSSVelocity holds figures in the same unit
            // whatever the file used.
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionGPSPositionVelocity) source).linearVelocityUnit;
        }

        // HeXml19FileImport
        internal static void SetVelocityEasting(object target, double value) { ((GNSSVelocity) target).VelocityEasting = value; }

        // HeXml19FileImport
        internal static object GetVelocityQuality(object source) { return ((VelocityType) source).VelocityQuality; }

        // HeXml19FileImport
        internal static void SetGnssVelocityQuality(object target, object value) { ((GNSSVelocity) target).Quality = (IQuality) value; }

        // HeXml19FileImport
        internal static object
            GetSetupGpsPosition(object source) { return ((HexagonLandXMLSurveyGPSSetup) source).GPSPosition; }

        // HeXml19FileImport
        internal static object
            GetGpsPositionTargetPointRef(object source) { return ((HexagonLandXMLSurveyGPSSetupGPSPosition) source).targetPntRef; }

        // HeXml19FileImport
        internal static object GetSetupUniqueId(object source) { return ((HexagonLandXMLSurveyGPSSetup) source).uniqueID; }

        // HeXml19FileImport
        internal static object
            GetGpsPositionQuality(object source) { return ((HexagonLandXMLSurveyGPSSetupGPSPosition) source).GPSQuality; }

        // HeXml19FileImport
        internal static object ConvertGnssDop(object source) { return ToGNSSDOP(source); }

        // HeXml19FileImport
        internal static void SetPppDop(object target, object value) { ((IGNSSPppMeasurementInfo) target).DOP = (IGNSSDOP) value; }

        // HeXml19FileImport
        internal static bool
            IsTiltCompensatedSpecified(object source) { return ((HexagonLandXMLSurveyGPSSetupGPSPosition) source).tiltCompensatedSpecified; }

        // HeXml19FileImport
        internal static bool
            GetTiltCompensated(object source) { return ((HexagonLandXMLSurveyGPSSetupGPSPosition) source).tiltCompensated; }

        // HeXml19FileImport
        internal static void
            SetPppTiltCompensated(object target, bool value) { ((IGNSSPppMeasurementInfo) target).IsTiltCompensated = value; }

        // HeXml19FileImport
        internal static object GetGpsPositionTiltInfo(object source) { return ((HexagonLandXMLSurveyGPSSetupGPSPosition) source).TiltInfo; }

        // HeXml19FileImport
        internal static void
            SetPppAttitudeInfo(object target, object value) { ((IGNSSPppMeasurementInfo) target).AttitudeInfo = (IGNSSAttitudeInfo) value; }

        // HeXml19FileImport
        internal static object
            GetGpsPositionVelocity(object source) { return ((HexagonLandXMLSurveyGPSSetupGPSPosition) source).GPSPositionVelocity; }

        // HeXml19FileImport
        internal static void
            SetPppVelocity(object target, object value) { ((IGNSSPppMeasurementInfo) target).Velocity = (IGNSSVelocity) value; }
    }
}
