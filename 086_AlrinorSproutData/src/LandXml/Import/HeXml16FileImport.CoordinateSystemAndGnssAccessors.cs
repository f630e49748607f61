/*
 * Carries values across two object models during import. Its static members read fields from the
 * deserialized Hexagon LandXML 1.6 classes and the LandXML, parcel and plan-feature classes, then
 * write values into the domain model's coordinate system, feature and GNSS objects. Every member
 * takes its target as object and casts it to one concrete class or interface, so a caller can keep
 * them under a few uniform delegate shapes and pass a getter's result straight to a setter. The
 * class keeps no fields of its own. Between a read and a write, the Convert and Create members
 * forward to conversion helpers to turn source values into domain values.
 */
using Alrinor.Sprout.Data.LandXml.HeXml.V16;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using System;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml16FileImport : LandXml12FileImport
    {
        /// <summary>
        /// The instance must be the Hexagon hybrid 3D class, or the cast throws
        /// InvalidCastException. A null instance passes the cast and then throws
        /// NullReferenceException on the member access. This holds for every getter in this class.
        /// </summary>
        internal static object GetHybrid3DCommonPointPair(object instance)
        {
            return ((HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation)instance)
                .CommonPointPair;
        }

        /// <summary>
        /// Returns whatever the property holds, null included and without a cast. The caller has to
        /// check the result before handing it to a getter that casts it again.
        /// </summary>
        internal static object GetHybrid3DTransformation(object instance)
        {
            return ((HexagonLandXMLCoordinateSystemProjectedTransformation)instance)
                .Hybrid3DTransformation;
        }

        /// <summary>
        /// These Onestep setters cast to the IOnestep interface, so any implementer is accepted.
        /// SetOnestepHeightTransformation, SetOnestepPositionTransformation,
        /// GetOnestepHeightTransformation and SetOnestepHeightKind further down need the concrete
        /// Onestep class instead. A null value passes the cast and clears the property, while a
        /// value of another type throws InvalidCastException.
        /// </summary>
        internal static void SetOnestepProjection(object instance, object value)
        {
            ((IOnestep)instance).Projection = (IProjectionParam)value;
        }

        /// <summary>
        /// The value must be a string or null. Any other object makes the cast throw, even one with
        /// a sensible ToString, because the cast does not convert.
        /// </summary>
        internal static void SetOnestepOriginalProjectionName(object instance, object value)
        {
            ((IOnestep)instance).OriginalProjectionName = (string)value;
        }

        /// <summary>
        /// Works on the domain Transformation class. GetTransformationParam below reads the same
        /// property back from the same kind of object.
        /// </summary>
        internal static void SetTransformationParam(object instance, object value)
        {
            ((Transformation)instance).TransformationParam =
                (ITransformationParam)value;
        }

        /// <summary>
        /// Follows the Onestep pattern on ITwostep. GetTwostepEllipsoid,
        /// SetTwostepHeightTransformation, SetTwostepPositionTransformation,
        /// GetTwostepHeightTransformation and SetTwostepHeightKind cast to the concrete Twostep
        /// class instead, so an ITwostep implementer of another class only works with the
        /// interface-based members.
        /// </summary>
        internal static void SetTwostepProjection(object instance, object value)
        {
            ((ITwostep)instance).Projection = (IProjectionParam)value;
        }

        internal static void SetTwostepOriginalProjectionName(object instance, object value)
        {
            ((ITwostep)instance).OriginalProjectionName =
                (string)value;
        }

        /// <summary>
        /// Returns the deserialized element unchanged and as object, so any conversion is left to
        /// the caller. For the geoid model, CreateGeoidModelFrom below is that step before
        /// SetTransformationSetGeoidModel.
        /// </summary>
        internal static object GetCoordinateSystemDatumTransformation(object instance)
        {
            return ((HexagonLandXMLCoordinateSystem)instance).DatumTransformation;
        }

        internal static object GetTransformationParam(object instance)
        {
            return ((Transformation)instance).TransformationParam;
        }

        /// <summary>
        /// Reads Name from a domain Transformation rather than from a Hexagon class. It therefore
        /// applies to an object already built on the target side.
        /// </summary>
        internal static object GetTransformationName(object instance)
        {
            return ((Transformation)instance).Name;
        }

        internal static void SetTwostepOriginalDatumTransformationName(object instance, object value)
        {
            ((ITwostep)instance).OriginalDatumTransformationName =
                (string)value;
        }

        internal static object GetCoordinateSystemEllipsoid(object instance)
        {
            return ((HexagonLandXMLCoordinateSystem)instance).Ellipsoid;
        }

        internal static void SetTwostepEllipsoid(object instance, object value)
        {
            ((ITwostep)instance).Ellipsoid = (IEllipsoid)value;
        }

        /// <summary>
        /// Each TransformationSet setter assigns a single property, so a set can be filled by
        /// calling them in any order. None of these methods checks the value beyond the cast.
        /// </summary>
        internal static void SetTransformationSetName(object instance, object value)
        {
            ((TransformationSet)instance).Name = (string)value;
        }

        /// <summary>
        /// The kind arrives as a typed enum, so no cast of value is needed. The method hands any
        /// enum value, defined or not, straight to the property.
        /// </summary>
        internal static void SetTransformationSetKind(object instance, TransformationSetKind value)
        {
            ((TransformationSet)instance).TransformationSetKind = value;
        }

        internal static TransformationSetKind GetTransformationSetKind(object instance)
        {
            return ((TransformationSet)instance).TransformationSetKind;
        }

        internal static void SetTransformationSetEllipsoid(object instance, object value)
        {
            ((TransformationSet)instance).Ellipsoid = (IEllipsoid)value;
        }

        /// <summary>
        /// Casts to IProjection, whereas the Onestep and Twostep projection setters cast to
        /// IProjectionParam. A value accepted by one is not necessarily accepted by the other.
        /// </summary>
        internal static void SetTransformationSetProjection(object instance, object value)
        {
            ((TransformationSet)instance).Projection = (IProjection)value;
        }

        /// <summary>
        /// DatumTransformation here and ProjectedTransformation below are separate ITransformation
        /// slots on the same set. The casts do not stop the same object being passed to both.
        /// </summary>
        internal static void SetTransformationSetDatumTransformation(object instance, object value)
        {
            ((TransformationSet)instance).DatumTransformation =
                (ITransformation)value;
        }

        /// <summary>
        /// Casts to the concrete Twostep class, unlike SetTwostepEllipsoid, which takes any
        /// ITwostep.
        /// </summary>
        internal static object GetTwostepEllipsoid(object instance)
        {
            return ((Twostep)instance).Ellipsoid;
        }

        internal static void SetTransformationSetProjectedTransformation(object instance, object value)
        {
            ((TransformationSet)instance).ProjectedTransformation =
                (ITransformation)value;
        }

        internal static object GetCoordinateSystemGeoidModel(object instance)
        {
            return ((HexagonLandXMLCoordinateSystem)instance).GeoidModel;
        }

        internal static void SetTransformationSetGeoidModel(object instance, object value)
        {
            ((TransformationSet)instance).GeoidModel = (IGeoidModel)value;
        }

        internal static object GetCoordinateSystemCscsModel(object instance)
        {
            return ((HexagonLandXMLCoordinateSystem)instance).CsCsModel;
        }

        internal static void SetTransformationSetCscsModel(object instance, object value)
        {
            ((TransformationSet)instance).CscsModel = (ICscsModel)value;
        }

        internal static Alrinor.Sprout.Dom.CoordinateSystems.ResidualDistributionKind GetTransformationSetResidualDistributionKind(object instance)
        {
            return ((TransformationSet)instance).ResidualDistributionKind;
        }

        /// <summary>
        /// Only forwards to ToResidualDistributionKind, which maps the Hexagon
        /// ResidualDistrKindType onto the domain enum. Its result has the type that
        /// SetTransformationSetResidualDistributionKind takes, so it can be passed on directly.
        /// </summary>
        internal static Alrinor.Sprout.Dom.CoordinateSystems.ResidualDistributionKind ConvertResidualDistributionKind(ResidualDistrKindType hexagonResidualDistributionKind)
        {
            return ToResidualDistributionKind(hexagonResidualDistributionKind);
        }

        internal static void SetTransformationSetResidualDistributionKind(object instance, Alrinor.Sprout.Dom.CoordinateSystems.ResidualDistributionKind value)
        {
            ((TransformationSet)instance).ResidualDistributionKind = value;
        }

        /// <summary>
        /// Transverse Mercator values are read from the Hexagon projection's falseE, falseN and
        /// scale0 fields and written to a domain TransverseMercator. The getter and setter of a
        /// pair therefore take different objects. A false easting of 500000.0 returned here reaches
        /// SetTransverseMercatorFalseEasting as 500000.0, because these members do no unit or scale
        /// conversion.
        /// </summary>
        internal static double GetTransverseMercatorFalseEasting(object instance)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection)instance).falseE;
        }

        internal static void SetTransverseMercatorFalseEasting(object instance, double value)
        {
            ((TransverseMercator)instance).FalseE = value;
        }

        internal static double GetTransverseMercatorFalseNorthing(object instance)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection)instance).falseN;
        }

        /// <summary>
        /// Lambda0 and ZoneWidth are stored exactly as the caller supplies them; the method
        /// computes nothing from other projection fields.
        /// </summary>
        internal static void SetTransverseMercatorLambda0(object instance, double value)
        {
            ((TransverseMercator)instance).Lambda0 = value;
        }

        internal static void SetTransverseMercatorZoneWidth(object instance, double value)
        {
            ((TransverseMercator)instance).ZoneWidth = value;
        }

        /// <summary>
        /// Reads scale0, the Hexagon field, and returns it as a plain double for
        /// SetTransverseMercatorScale.
        /// </summary>
        internal static double GetTransverseMercatorScale(object instance)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection)instance).scale0;
        }

        internal static void SetTransverseMercatorScale(object instance, double value)
        {
            ((TransverseMercator)instance).Scale = value;
        }

        /// <summary>
        /// Needs the concrete Onestep class; an object that only implements IOnestep fails this
        /// cast.
        /// </summary>
        internal static void SetOnestepHeightTransformation(object instance, object value)
        {
            ((Onestep)instance).HeightTransformation =
                (ITransformationParam)value;
        }

        /// <summary>
        /// Reads a second child of the same hybrid 3D object that GetHybrid3DCommonPointPair reads,
        /// returned as object without a cast.
        /// </summary>
        internal static object GetHybrid3DHelmert2DTransformation(object instance)
        {
            return ((HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation)instance)
                .Helmert2DTransformation;
        }

        internal static void SetOnestepPositionTransformation(object instance, object value)
        {
            ((Onestep)instance).PositionTransformation =
                (ITransformationParam)value;
        }

        internal static object GetOnestepHeightTransformation(object instance)
        {
            return ((Onestep)instance).HeightTransformation;
        }

        /// <summary>
        /// The result already has the HeightKind type that SetOnestepHeightKind and
        /// SetTwostepHeightKind take, so it goes to either one without conversion.
        /// </summary>
        internal static HeightKind GetApprox1DHeightKind(object instance)
        {
            return ((Approx1D)instance).HeightKind;
        }

        internal static void SetOnestepHeightKind(object instance, HeightKind value)
        {
            ((Onestep)instance).HeightKind = value;
        }

        internal static void SetTwostepHeightTransformation(object instance, object value)
        {
            ((Twostep)instance).HeightTransformation =
                (ITransformationParam)value;
        }

        internal static void SetTwostepPositionTransformation(object instance, object value)
        {
            ((Twostep)instance).PositionTransformation =
                (ITransformationParam)value;
        }

        internal static object GetTwostepHeightTransformation(object instance)
        {
            return ((Twostep)instance).HeightTransformation;
        }

        internal static void SetTwostepHeightKind(object instance, HeightKind value)
        {
            ((Twostep)instance).HeightKind = value;
        }

        /// <summary>
        /// Forwards to CreateGeoidModel. Its object parameter and result let it sit between
        /// GetCoordinateSystemGeoidModel and SetTransformationSetGeoidModel, which do their own
        /// casts.
        /// </summary>
        internal static object CreateGeoidModelFrom(object geoidModel)
        {
            return CreateGeoidModel(geoidModel);
        }

        internal static object GetCoordinateSystemName(object instance)
        {
            return ((HexagonLandXMLCoordinateSystem)instance).name;
        }

        /// <summary>
        /// Items comes back as object, so a caller must cast it back to its collection type before
        /// enumerating it.
        /// </summary>
        internal static object GetLandXmlItems(object instance)
        {
            return ((LandXML)instance).Items;
        }

        internal static object GetParcelItems(object instance)
        {
            return ((Parcel)instance).Items;
        }

        internal static object GetParcelName(object instance)
        {
            return ((Parcel)instance).name;
        }

        /// <summary>
        /// Returns the parcel's oID field as object, without any conversion.
        /// </summary>
        internal static object GetParcelObjectId(object instance)
        {
            return ((Parcel)instance).oID;
        }

        /// <summary>
        /// The setter needs a string or null. A parcel name or oID read above can be passed through
        /// only if that field holds a string.
        /// </summary>
        internal static void SetFeatureId(object instance, object value)
        {
            ((FeatureEntity)instance).FeatureId = (string)value;
        }

        internal static object GetParcelFeature(object instance)
        {
            return ((Parcel)instance).Feature;
        }

        internal static object GetFeatureId(object instance)
        {
            return ((FeatureEntity)instance).FeatureId;
        }

        /// <summary>
        /// Together with GetPolylineItem this lets a caller walk a Polyline by index. Valid indices
        /// run from 0 to Count - 1, so a polyline of 4 vertices is read with indices 0, 1, 2 and 3.
        /// What an index outside that range does is decided by the Polyline indexer.
        /// </summary>
        internal static int GetPolylineCount(object instance)
        {
            return ((Polyline)instance).Count;
        }

        internal static object GetPolylineItem(object instance, int index)
        {
            return ((Polyline)instance)[index];
        }

        /// <summary>
        /// The value must implement IShape or be null; the shape replaces whatever the feature held
        /// before.
        /// </summary>
        internal static void SetFeatureShape(object instance, object value)
        {
            ((FeatureEntity)instance).Shape = (IShape)value;
        }

        /// <summary>
        /// PlanFeature and HexagonLandXMLPlanFeature each have their own name getter. Each one
        /// casts to its own class, so the object passed must be, or derive from, that class.
        /// </summary>
        internal static object GetPlanFeatureName(object instance)
        {
            return ((PlanFeature)instance).name;
        }

        internal static object GetPlanFeatureItems(object instance)
        {
            return ((PlanFeature)instance).Items;
        }

        internal static object GetHexagonPlanFeatureName(object instance)
        {
            return ((HexagonLandXMLPlanFeature)instance).name;
        }

        internal static object GetHexagonPlanFeatureOnboardImages(object instance)
        {
            return ((HexagonLandXMLPlanFeature)instance).OnboardImages;
        }

        internal static object GetHexagonPlanFeatureLineCode(object instance)
        {
            return ((HexagonLandXMLPlanFeature)instance).LineCode;
        }

        /// <summary>
        /// Reads the style of a line code object, which is the result of
        /// GetHexagonPlanFeatureLineCode once cast, and returns it as the typed LineStyleType.
        /// </summary>
        internal static LineStyleType GetLineCodeStyle(object instance)
        {
            return ((HexagonLandXMLPlanFeatureLineCode)instance).style;
        }

        /// <summary>
        /// Satellite counts are read as ulong, while SvAvailableCount and SvUsedCount take int, so
        /// the caller does the conversion between them. That conversion decides what happens to a
        /// count above int.MaxValue, which is 2147483647.
        /// </summary>
        internal static ulong GetGpsSatTracked(object instance)
        {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)instance)
                .GPSSatTracked;
        }

        internal static void SetSvAvailableCount(object instance, int value)
        {
            ((GNSSSvInfo)instance).SvAvailableCount = value;
        }

        internal static ulong GetGpsSatUsed(object instance)
        {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)instance).GPSSatUsed;
        }

        internal static void SetSvUsedCount(object instance, int value)
        {
            ((GNSSSvInfo)instance).SvUsedCount = value;
        }

        /// <summary>
        /// The GLONASS and BeiDou counts each have a companion Specified flag, following the
        /// XmlSerializer pattern for optional values. When the flag is false, the count field does
        /// not carry a value from the file, so the Is...Specified check belongs before the matching
        /// Get.
        /// </summary>
        internal static bool IsGlonassSatTrackedSpecified(object instance)
        {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)instance)
                .GLONASSSatTrackedSpecified;
        }

        internal static ulong GetGlonassSatTracked(object instance)
        {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)instance)
                .GLONASSSatTracked;
        }

        internal static bool IsGlonassSatUsedSpecified(object instance)
        {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)instance)
                .GLONASSSatUsedSpecified;
        }

        internal static ulong GetGalileoSatUsed(object instance)
        {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)instance)
                .GALILEOSatUsed;
        }

        internal static bool IsBeidouSatTrackedSpecified(object instance)
        {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)instance)
                .BEIDOUSatTrackedSpecified;
        }

        internal static bool IsBeidouSatUsedSpecified(object instance)
        {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)instance)
                .BEIDOUSatUsedSpecified;
        }

        internal static ulong GetBeidouSatUsed(object instance)
        {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)instance)
                .BEIDOUSatUsed;
        }

        /// <summary>
        /// The instance must be the Lazy wrapper itself, not the GNSSSvInfo inside it. Reading
        /// IsValueCreated does not create the value, unlike reading Value; it becomes true only
        /// after Value has first been accessed.
        /// </summary>
        internal static bool IsSvInfoCreated(object instance)
        {
            return ((Lazy<GNSSSvInfo>)instance).IsValueCreated;
        }

        /// <summary>
        /// The GLONASS, Galileo and BeiDou setters each cast to IGNSSSvInfo and fill one slot of
        /// the baseline. A null value leaves that constellation's slot empty.
        /// </summary>
        internal static void SetBaselineGlonassSvInfo(object instance, object value)
        {
            ((IGNSSBaseline)instance).GlonassSvInfo = (IGNSSSvInfo)value;
        }

        internal static void SetBaselineGalileoSvInfo(object instance, object value)
        {
            ((IGNSSBaseline)instance).GalileoSvInfo = (IGNSSSvInfo)value;
        }

        internal static void SetBaselineBeidouSvInfo(object instance, object value)
        {
            ((IGNSSBaseline)instance).BeidouSvInfo = (IGNSSSvInfo)value;
        }

        /// <summary>
        /// networkSolution and insideRTKNetwork each come with a Specified flag. The flag tells
        /// whether the optional value was present, so it is read before the value.
        /// </summary>
        internal static bool IsNetworkSolutionSpecified(object instance)
        {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)instance)
                .networkSolutionSpecified;
        }

        internal static bool GetNetworkSolution(object instance)
        {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)instance)
                .networkSolution;
        }

        internal static bool IsInsideRtkNetworkSpecified(object instance)
        {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)instance)
                .insideRTKNetworkSpecified;
        }

        internal static GNSSInsideNetwork GetInsideRtkNetwork(object instance)
        {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)instance)
                .insideRTKNetwork;
        }

        /// <summary>
        /// GDOP, PDOP, TDOP and VDOP each have a Specified flag to check before reading. The values
        /// are copied into a GNSSDOP unchanged, so a PDOP of 1.8 from GetPdop reaches SetPdop as
        /// 1.8.
        /// </summary>
        internal static bool IsGdopSpecified(object instance)
        {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)instance)
                .GDOPSpecified;
        }

        internal static double GetGdop(object instance)
        {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)instance).GDOP;
        }

        /// <summary>
        /// No Specified check accompanies HDOP among these members, so GetHdop returns the field in
        /// whatever state it is.
        /// </summary>
        internal static double GetHdop(object instance)
        {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)instance).HDOP;
        }

        internal static void SetHdop(object instance, double value)
        {
            ((GNSSDOP)instance).HDOP = value;
        }

        internal static bool IsPdopSpecified(object instance)
        {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)instance)
                .PDOPSpecified;
        }

        internal static double GetPdop(object instance)
        {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)instance).PDOP;
        }

        internal static void SetPdop(object instance, double value)
        {
            ((GNSSDOP)instance).PDOP = value;
        }

        internal static bool IsTdopSpecified(object instance)
        {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)instance)
                .TDOPSpecified;
        }

        internal static double GetTdop(object instance)
        {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)instance).TDOP;
        }

        internal static void SetTdop(object instance, double value)
        {
            ((GNSSDOP)instance).TDOP = value;
        }

        internal static bool IsVdopSpecified(object instance)
        {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)instance)
                .VDOPSpecified;
        }

        internal static double GetVdop(object instance)
        {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)instance).VDOP;
        }

        internal static void SetVdop(object instance, double value)
        {
            ((GNSSDOP)instance).VDOP = value;
        }

        /// <summary>
        /// GPUID, ipAddress and mountpoint are returned as object, and the IGNSSNetworkConnection
        /// setters cast them back with a string cast. Each pair therefore works only while the
        /// source field holds a string or null.
        /// </summary>
        internal static object GetRtkGpuid(object instance)
        {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)instance).GPUID;
        }

        internal static void SetConnectionGpuid(object instance, object value)
        {
            ((IGNSSNetworkConnection)instance).GPUID = (string)value;
        }

        internal static object GetRtkIpAddress(object instance)
        {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)instance).ipAddress;
        }

        internal static void SetConnectionIpAddress(object instance, object value)
        {
            ((IGNSSNetworkConnection)instance).IPAddress =
                (string)value;
        }

        internal static object GetRtkMountpoint(object instance)
        {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)instance).mountpoint;
        }

        internal static void SetConnectionMountPoint(object instance, object value)
        {
            ((IGNSSNetworkConnection)instance).MountPoint =
                (string)value;
        }

        /// <summary>
        /// Port is a typed int and is stored as given, with no range check in this method.
        /// </summary>
        internal static void SetConnectionPort(object instance, int value)
        {
            ((IGNSSNetworkConnection)instance).Port = value;
        }

        internal static bool IsNetworkTypeSpecified(object instance)
        {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)instance)
                .networkTypeSpecified;
        }

        internal static GNSSNetworkType GetNetworkType(object instance)
        {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)instance)
                .networkType;
        }

        /// <summary>
        /// Forwards to ToGNSSNetworkCorrectionKind. The returned NetworkCorrectionKind is the type
        /// that SetConnectionNetworkCorrection takes.
        /// </summary>
        internal static NetworkCorrectionKind ConvertNetworkType(GNSSNetworkType networkType)
        {
            return ToGNSSNetworkCorrectionKind(networkType);
        }

        internal static void SetConnectionNetworkCorrection(object instance, NetworkCorrectionKind value)
        {
            ((IGNSSNetworkConnection)instance).NetworkCorrection = value;
        }

        /// <summary>
        /// Reports only whether numRTKPositionUsed was present. SetRoverPositionCount below takes
        /// whatever int the caller supplies.
        /// </summary>
        internal static bool IsRtkPositionCountSpecified(object instance)
        {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)instance)
                .numRTKPositionUsedSpecified;
        }

        internal static void SetRoverPositionCount(object instance, int value)
        {
            ((GNSSRtkRoverInfo)instance).PositionCount = value;
        }

        internal static GNSSRTKFormat GetRtkDataFormat(object instance)
        {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)instance).dataFormat;
        }

        /// <summary>
        /// Forwards to ToCorrectionMessageFormat, turning the Hexagon GNSSRTKFormat into the domain
        /// format that SetRoverMessageFormat stores.
        /// </summary>
        internal static CorrectionMessageFormat ConvertDataFormat(GNSSRTKFormat dataFormat)
        {
            return ToCorrectionMessageFormat(dataFormat);
        }

        internal static void SetRoverMessageFormat(object instance, CorrectionMessageFormat value)
        {
            ((GNSSRtkRoverInfo)instance).MessageFormat = value;
        }

        /// <summary>
        /// Takes the whole RTK info object rather than a single field and forwards it to
        /// ToGNSSNetworkConnection. SetRoverNetworkConnection casts the result to
        /// IGNSSNetworkConnection, so the converter's result must implement that interface or be
        /// null.
        /// </summary>
        internal static object ConvertNetworkConnection(object rtkInfo)
        {
            return ToGNSSNetworkConnection(rtkInfo);
        }

        internal static void SetRoverNetworkConnection(object instance, object value)
        {
            ((GNSSRtkRoverInfo)instance).NetworkConnection =
                (IGNSSNetworkConnection)value;
        }

        /// <summary>
        /// Survey, GPSSetup, GPSPosition, and then RTKInfo or GPSQuality form the path these
        /// getters walk. Each level returns object, and the next getter casts it to the class it
        /// expects.
        /// </summary>
        internal static object GetSurveyGpsSetups(object instance)
        {
            return ((HexagonLandXMLSurvey)instance).GPSSetup;
        }

        internal static object GetGpsSetupPosition(object instance)
        {
            return ((HexagonLandXMLSurveyGPSSetup)instance).GPSPosition;
        }

        internal static object GetGpsSetupUniqueId(object instance)
        {
            return ((HexagonLandXMLSurveyGPSSetup)instance).uniqueID;
        }

        internal static object GetGpsPositionRtkInfo(object instance)
        {
            return ((HexagonLandXMLSurveyGPSSetupGPSPosition)instance).RTKInfo;
        }

        /// <summary>
        /// Returns the referenceRef field as object, without any conversion.
        /// </summary>
        internal static object GetRtkReferenceRef(object instance)
        {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)instance).referenceRef;
        }

        /// <summary>
        /// The value must implement IGNSSRtkRoverInfo, and the instance must be the concrete
        /// GNSSInstrumentSetup class.
        /// </summary>
        internal static void SetSetupRtkRoverInfo(object instance, object value)
        {
            ((GNSSInstrumentSetup)instance).RtkRoverInfo =
                (IGNSSRtkRoverInfo)value;
        }

        /// <summary>
        /// Source here and Target below both take an ISetup on a MeasurementEntity. Passing the
        /// same setup to both is not prevented by the casts.
        /// </summary>
        internal static void SetMeasurementSource(object instance, object value)
        {
            ((MeasurementEntity)instance).Source = (ISetup)value;
        }

        internal static void SetMeasurementTarget(object instance, object value)
        {
            ((MeasurementEntity)instance).Target = (ISetup)value;
        }

        internal static object GetGpsPositionQuality(object instance)
        {
            return ((HexagonLandXMLSurveyGPSSetupGPSPosition)instance).GPSQuality;
        }

        /// <summary>
        /// Forwards the quality object to ToGNSSDOP. SetBaselineDop then casts the result to
        /// IGNSSDOP.
        /// </summary>
        internal static object ConvertDop(object quality)
        {
            return ToGNSSDOP(quality);
        }

        internal static void SetBaselineDop(object instance, object value)
        {
            ((IGNSSBaseline)instance).DOP = (IGNSSDOP)value;
        }

        internal static void SetMeasurementQuality(object instance, object value)
        {
            ((IGNSSMeasurement)instance).Quality = (IQuality)value;
        }

        /// <summary>
        /// Forwards to ToBaseLineFlags and returns the typed GNSSBaselineFlags value directly.
        /// </summary>
        internal static GNSSBaselineFlags ConvertBaselineFlags(object source)
        {
            return ToBaseLineFlags(source);
        }

        /// <summary>
        /// Unlike the other getters, this one derives its value. It passes the cast setup to
        /// Conversion.ToPositionKind and returns that result.
        /// </summary>
        internal static PositionKind GetSetupPositionKind(object instance)
        {
            return Conversion.ToPositionKind((GNSSInstrumentSetup)instance);
        }

        internal static void SetMeasurementPositionKind(object instance, PositionKind value)
        {
            ((IGNSSMeasurement)instance).PositionKind = value;
        }

        /// <summary>
        /// Position is called as a method on ISetup, not read as a property, and its result comes
        /// back as object.
        /// </summary>
        internal static object GetSetupPosition(object instance)
        {
            return ((ISetup)instance).Position();
        }

        internal static bool IsPositionEllipsoidal(object instance)
        {
            return ((IPosition)instance).IsEllipsoidal();
        }

        /// <summary>
        /// Returns the bool that ConvertWGS84EllipsoidalToCartesian gives back.
        /// IsPositionEllipsoidal above is the matching check on the same IPosition.
        /// </summary>
        internal static bool ConvertPositionToCartesian(object instance)
        {
            return ((IPosition)instance).ConvertWGS84EllipsoidalToCartesian();
        }

        /// <summary>
        /// GetPointX and GetPointZ read through the GetX and GetZ methods of Point3. The object
        /// passed must be a Point3, or the cast throws.
        /// </summary>
        internal static double GetPointX(object instance)
        {
            return ((Point3)instance).GetX();
        }

        /// <summary>
        /// DX, DY and DZ are stored as given on the IGNSSMeasurement, with no difference computed
        /// in these setters.
        /// </summary>
        internal static void SetMeasurementDX(object instance, double value)
        {
            ((IGNSSMeasurement)instance).DX = value;
        }

        internal static void SetMeasurementDY(object instance, double value)
        {
            ((IGNSSMeasurement)instance).DY = value;
        }

        internal static double GetPointZ(object instance)
        {
            return ((Point3)instance).GetZ();
        }

        internal static void SetMeasurementDZ(object instance, double value)
        {
            ((IGNSSMeasurement)instance).DZ = value;
        }
    }
}
