/*
 * Supplies small static get, test, convert and set functions that carry values from the
 * deserialized LandXML classes into domain objects. They cover geoid and CS model records, RTK
 * rover and network settings, per-constellation satellite counts, dilution-of-precision figures
 * and the top-level coordinate system's transformation set. Each getter casts an untyped source to
 * one concrete LandXML class and reads one member, and each setter casts an untyped target to one
 * domain type and writes one property, so the caller pairs them and must pass objects of exactly
 * those types. Optional members come as a Has/Get pair, where Has reads the serializer's Specified
 * flag and Get returns the raw field either way. Enum values pass through a Convert step between
 * Get and Set, and every method is marked NoInlining, so the JIT keeps each one as its own call.
 */
namespace LandXmlImport {
    using System;
    using System.Runtime.CompilerServices;
    using Alrinor.Sprout.Data.LandXml.HeXml.V11;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.CoordinateSystems;
    using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
    using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
    using Alrinor.Sprout.Dom.Gnss;

    internal sealed partial class CoordinateSystemAccessors : ImportBase.AccessorBase {

        /// <summary>
        /// Returns the geoid element's name as an untyped object for SetGeoidModelName. A source of
        /// another class throws InvalidCastException, while a null source passes the cast and then
        /// throws NullReferenceException on the member read; the same holds for every getter below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGeoidModelName(object source) {
            return ((HexagonLandXMLCoordinateSystemGeoidModel)source).name;
        }

        /// <summary>
        /// Casts value to string, so a null name is stored as null, but a non-string value throws
        /// InvalidCastException; every string setter in this class follows this rule.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGeoidModelName(object target, object value) {
            ((GeoidModel)target).Name = (string)value;
        }

        /// <summary>
        /// Returns the schema's own enum, which is a different type from the domain
        /// CoordinateSystemKind, so ConvertCoordinateKind has to sit between this read and
        /// SetGeoidCoordinateSystem.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static CoordinateKindType GetGeoidCoordinateKind(object source) {
            return ((HexagonLandXMLCoordinateSystemGeoidModel)source).coordinateSystemKind;
        }

        /// <summary>
        /// Adds nothing of its own; the mapping, and whatever it does with unexpected values, lives
        /// in ConvertCoordinateKindType.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static CoordinateSystemKind ConvertCoordinateKind(CoordinateKindType kind) {
            return ConvertCoordinateKindType(kind);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGeoidCoordinateSystem(object target, CoordinateSystemKind value) {
            ((GeoidModel)target).CoordinateSystem = value;
        }

        /// <summary>
        /// Datum follows the same read, convert, write chain as the coordinate kind:
        /// GetGeoidDatumKind, then ConvertGeodeticDatumKind, then SetGeoidGeodeticDatum.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static GeodeticDatumKindType GetGeoidDatumKind(object source) {
            return ((HexagonLandXMLCoordinateSystemGeoidModel)source).geodeticDatumKind;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static GeodeticDatumKind ConvertGeodeticDatumKind(GeodeticDatumKindType kind) {
            return ConvertGeodeticDatumKindType(kind);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGeoidGeodeticDatum(object target, GeodeticDatumKind value) {
            ((GeoidModel)target).GeodeticDatum = value;
        }

        /// <summary>
        /// Writes the geoid's file name under the same string cast rule as SetGeoidModelName.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGeoidFileName(object target, object value) {
            ((GeoidModel)target).FileName = (string)value;
        }

        /// <summary>
        /// Returns DocFileRef untouched and typed as object; these accessors do not look inside it
        /// or turn it into a string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCsModelDocFileRef(object source) {
            return ((HexagonLandXMLCoordinateSystemCsCsModel)source).DocFileRef;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCsModelName(object source) {
            return ((HexagonLandXMLCoordinateSystemCsCsModel)source).name;
        }

        /// <summary>
        /// Targets CscsModel, not GeoidModel, so a geoid object passed here throws
        /// InvalidCastException even though both types have a Name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCsModelName(object target, object value) {
            ((CscsModel)target).Name = (string)value;
        }

        /// <summary>
        /// The CS model kind uses the same three-step chain: the schema's CscsModelKindType goes
        /// through ConvertCsModelKind, which delegates to ConvertCscsModelKindType, before
        /// SetCsModelKind stores the domain CscsModelKind.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static CscsModelKindType GetCsModelKind(object source) {
            return ((HexagonLandXMLCoordinateSystemCsCsModel)source).csCsModelKind;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static CscsModelKind ConvertCsModelKind(CscsModelKindType kind) {
            return ConvertCscsModelKindType(kind);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCsModelKind(object target, CscsModelKind value) {
            ((CscsModel)target).ModelKind = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCsModelFileName(object target, object value) {
            ((CscsModel)target).FileName = (string)value;
        }

        /// <summary>
        /// Tells whether numRTKPositionUsed was present in the XML. GetRtkPositionUsedCount returns
        /// the field whether or not it was, so only a true result here makes the count meaningful.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool HasRtkPositionUsedCount(object source) {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)source).numRTKPositionUsedSpecified;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetRtkPositionUsedCount(object source) {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)source).numRTKPositionUsed;
        }

        /// <summary>
        /// Source and target are both int, so this count passes through without narrowing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRtkPositionCount(object target, int value) {
            ((GNSSRtkRoverInfo)target).PositionCount = value;
        }

        /// <summary>
        /// Same Has/Get pattern as the position count: only when numRefStationUsedSpecified is true
        /// does GetReferenceStationUsedCount carry a real value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool HasReferenceStationUsedCount(object source) {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)source).numRefStationUsedSpecified;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetReferenceStationUsedCount(object source) {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)source).numRefStationUsed;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetReferenceStationCount(object target, int value) {
            ((GNSSRtkRoverInfo)target).ReferenceStationCount = value;
        }

        /// <summary>
        /// Guards the data format, which moves as GNSSRTKFormat from the schema, through
        /// ConvertRtkDataFormat (a wrapper over ConvertRtkFormat), into the domain RtkDataFormat.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool HasRtkDataFormat(object source) {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)source).dataFormatSpecified;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static GNSSRTKFormat GetRtkDataFormatKind(object source) {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)source).dataFormat;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RtkDataFormat ConvertRtkDataFormat(GNSSRTKFormat format) {
            return ConvertRtkFormat(format);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRtkDataFormat(object target, RtkDataFormat value) {
            ((GNSSRtkRoverInfo)target).DataFormat = value;
        }

        /// <summary>
        /// Unlike the other getters, this one builds a value: it hands the whole RTK info object to
        /// CreateNetwork and returns what that yields. SetRtkRoverNetwork then casts the result to
        /// IGNSSNetwork.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRtkRoverNetwork(object source) {
            return CreateNetwork(source);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRtkRoverNetwork(object target, object value) {
            ((GNSSRtkRoverInfo)target).Network = (IGNSSNetwork)value;
        }

        /// <summary>
        /// GPUID, ipAddress and mountpoint have no Has test here; each is read from the RTK info
        /// object and written straight onto an IGNSSNetwork target under the string cast rule.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRtkGpuId(object source) {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)source).GPUID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetNetworkGpuId(object target, object value) {
            ((IGNSSNetwork)target).GPUID = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRtkIpAddress(object source) {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)source).ipAddress;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetNetworkIpAddress(object target, object value) {
            ((IGNSSNetwork)target).IPAddress = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRtkMountPoint(object source) {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)source).mountpoint;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetNetworkMountPoint(object target, object value) {
            ((IGNSSNetwork)target).MountPoint = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool HasRtkPort(object source) {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)source).portSpecified;
        }

        /// <summary>
        /// Returns the port as long, while SetNetworkPort takes int, so the caller narrows it
        /// between the two calls; a value such as 8080 keeps its value through that step.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetRtkPort(object source) {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)source).port;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetNetworkPort(object target, int value) {
            ((IGNSSNetwork)target).Port = value;
        }

        /// <summary>
        /// The network type follows the Has, Get, Convert, Set chain, with ConvertNetworkKind
        /// delegating to ConvertNetworkKind2 to turn GNSSNetworkType into NetworkKind.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool HasRtkNetworkType(object source) {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)source).networkTypeSpecified;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static GNSSNetworkType GetRtkNetworkType(object source) {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)source).networkType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static NetworkKind ConvertNetworkKind(GNSSNetworkType networkType) {
            return ConvertNetworkKind2(networkType);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetNetworkKind(object target, NetworkKind value) {
            ((IGNSSNetwork)target).NetworkKind = value;
        }

        /// <summary>
        /// Lazy.IsValueCreated reads a flag without running the factory, so asking never creates
        /// the network. The argument must be a Lazy&lt;IGNSSNetwork&gt;, or the cast throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsNetworkCreated(object lazyNetwork) {
            return ((Lazy<IGNSSNetwork>)lazyNetwork).IsValueCreated;
        }

        /// <summary>
        /// Satellite counts arrive as ulong, but SetSvAvailableCount and SetSvUsedCount take int,
        /// so the caller narrows each count before the set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ulong GetGpsSatTracked(object source) {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)source).GPSSatTracked;
        }

        /// <summary>
        /// Works on any GNSSSvInfo instance, so the same setter serves GPS, GLONASS and Galileo.
        /// Which constellation a count lands in depends only on which GNSSSvInfo the caller passes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSvAvailableCount(object target, int value) {
            ((GNSSSvInfo)target).SvAvailableCount = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ulong GetGpsSatUsed(object source) {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)source).GPSSatUsed;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSvUsedCount(object target, int value) {
            ((GNSSSvInfo)target).SvUsedCount = value;
        }

        /// <summary>
        /// Casts the value to IGNSSSvInfo, so a GNSSSvInfo built from the counts above must
        /// implement that interface to be attached to the baseline.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBaselineGpsSvInfo(object target, object value) {
            ((IGNSSBaseline)target).GpsSvInfo = (IGNSSSvInfo)value;
        }

        /// <summary>
        /// GLONASS and Galileo counts are read here and stored through the shared
        /// SetSvAvailableCount and SetSvUsedCount. They are then attached with
        /// SetBaselineGlonassSvInfo or SetBaselineGalileoSvInfo.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ulong GetGlonassSatTracked(object source) {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)source).GLONASSSatTracked;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ulong GetGlonassSatUsed(object source) {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)source).GLONASSSatUsed;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ulong GetGalileoSatTracked(object source) {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)source).GALILEOSatTracked;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ulong GetGalileoSatUsed(object source) {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)source).GALILEOSatUsed;
        }

        /// <summary>
        /// The Lazy holds the concrete GNSSSvInfo, while the baseline setters expect IGNSSSvInfo.
        /// Checking IsValueCreated does not create the instance, so a caller can learn whether any
        /// count was written into it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsSvInfoCreated(object lazySvInfo) {
            return ((Lazy<GNSSSvInfo>)lazySvInfo).IsValueCreated;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBaselineGlonassSvInfo(object target, object value) {
            ((IGNSSBaseline)target).GlonassSvInfo = (IGNSSSvInfo)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBaselineGalileoSvInfo(object target, object value) {
            ((IGNSSBaseline)target).GalileoSvInfo = (IGNSSSvInfo)value;
        }

        /// <summary>
        /// GDOP, HDOP, PDOP, TDOP and VDOP each repeat the same Has, Get, Set triple on one GNSSDOP
        /// target. Each Get returns the stored double even when its Has is false, so skipping the
        /// test would write that stored double as if it were a reading.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool HasGdop(object source) {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)source).GDOPSpecified;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetGdop(object source) {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)source).GDOP;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDopGdop(object target, double value) {
            ((GNSSDOP)target).GDOP = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool HasHdop(object source) {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)source).HDOPSpecified;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetHdop(object source) {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)source).HDOP;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDopHdop(object target, double value) {
            ((GNSSDOP)target).HDOP = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool HasPdop(object source) {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)source).PDOPSpecified;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetPdop(object source) {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)source).PDOP;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDopPdop(object target, double value) {
            ((GNSSDOP)target).PDOP = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool HasTdop(object source) {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)source).TDOPSpecified;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetTdop(object source) {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)source).TDOP;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDopTdop(object target, double value) {
            ((GNSSDOP)target).TDOP = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool HasVdop(object source) {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)source).VDOPSpecified;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetVdop(object source) {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)source).VDOP;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDopVdop(object target, double value) {
            ((GNSSDOP)target).VDOP = value;
        }

        /// <summary>
        /// Both methods of this pair return bool, so a false from GetNetworkSolution can mean
        /// either absent or false until HasNetworkSolution is checked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool HasNetworkSolution(object source) {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)source).networkSolutionSpecified;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetNetworkSolution(object source) {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)source).networkSolution;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool HasInsideRtkNetwork(object source) {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)source).insideRTKNetworkSpecified;
        }

        /// <summary>
        /// Returns the schema enum GNSSInsideNetwork as is; only a true result from
        /// HasInsideRtkNetwork makes it meaningful.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static GNSSInsideNetwork GetInsideRtkNetwork(object source) {
            return ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)source).insideRTKNetwork;
        }

        /// <summary>
        /// Entry point for the coordinate system section: it reads the CoordinateSystem child of
        /// the root HexagonLandXML, and that object is the source for the accessors that follow.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLandXmlCoordinateSystem(object source) {
            return ((HexagonLandXML)source).CoordinateSystem;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCoordinateSystemName(object source) {
            return ((HexagonLandXMLCoordinateSystem)source).name;
        }

        /// <summary>
        /// The coordinate system's name is written onto the domain TransformationSet, so the target
        /// here is a TransformationSet and not a coordinate system object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTransformationSetName(object target, object value) {
            ((TransformationSet)target).Name = (string)value;
        }

        /// <summary>
        /// Coordinate system type maps to the transformation set kind: CoordinateSystemType goes
        /// through ConvertTransformationSetKind, a wrapper over ConvertCoordinateSystemType, before
        /// SetTransformationSetKind stores it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool HasCoordinateSystemType(object source) {
            return ((HexagonLandXMLCoordinateSystem)source).typeSpecified;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static CoordinateSystemType GetCoordinateSystemType(object source) {
            return ((HexagonLandXMLCoordinateSystem)source).type;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static TransformationSetKind ConvertTransformationSetKind(CoordinateSystemType type) {
            return ConvertCoordinateSystemType(type);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTransformationSetKind(object target, TransformationSetKind value) {
            ((TransformationSet)target).TransformationSetKind = value;
        }

        /// <summary>
        /// Returns the Ellipsoid child as the raw LandXML object. SetTransformationSetEllipsoid
        /// casts its value to IEllipsoid, so this object can only be passed through directly if its
        /// class implements that interface, and null is stored as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCoordinateSystemEllipsoid(object source) {
            return ((HexagonLandXMLCoordinateSystem)source).Ellipsoid;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTransformationSetEllipsoid(object target, object value) {
            ((TransformationSet)target).Ellipsoid = (IEllipsoid)value;
        }

        /// <summary>
        /// Projection works like the ellipsoid: the raw child read here reaches
        /// SetTransformationSetProjection, which requires an IProjection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCoordinateSystemProjection(object source) {
            return ((HexagonLandXMLCoordinateSystem)source).Projection;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTransformationSetProjection(object target, object value) {
            ((TransformationSet)target).Projection = (IProjection)value;
        }

        /// <summary>
        /// Projected transformation follows the same pattern, with
        /// SetTransformationSetProjectedTransformation casting its value to ITransformation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCoordinateSystemProjectedTransformation(object source) {
            return ((HexagonLandXMLCoordinateSystem)source).ProjectedTransformation;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTransformationSetProjectedTransformation(object target, object value) {
            ((TransformationSet)target).ProjectedTransformation = (ITransformation)value;
        }
    }
}
