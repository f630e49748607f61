/*
 * Small static helpers for the HeXml 1.3 import. Each takes its arguments as object, casts them to
 * one concrete type, and then reads or writes a single member or forwards to one call. Getters
 * mostly read fields of the generated V13 and V12 LandXML schema classes: coordinate systems,
 * parcels, plan features, GNSS setups, alignments and stakeout results. Setters write the matching
 * properties of the domain model: projections, transformations, features, GNSS baselines, network
 * connections, images and technical points. A caller therefore moves a value by pairing a getter
 * with its setter. No helper keeps state of its own. A wrong runtime type fails at the cast with
 * InvalidCastException, and a null argument fails at the member access that follows.
 */
namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml13FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Reads the schema enum straight from the V13 coordinate system element;
        /// ConvertResidualDistributionKind is the step that maps it to the domain enum.
        /// </summary>
        internal static Data.LandXml.HeXml.V13.ResidualDistrKindType GetResidualDistributionKind(object a)
        {
            return ((Data.LandXml.HeXml.V13.HexagonLandXMLCoordinateSystem)a).residualDistributionKind;
        }

        /// <summary>
        /// Forwards to ToResidualDistributionKind, so the mapping rules, including what happens to
        /// an unexpected schema value, are decided there and not here.
        /// </summary>
        internal static Dom.CoordinateSystems.ResidualDistributionKind ConvertResidualDistributionKind(Data.LandXml.HeXml.V13.ResidualDistrKindType hexagonResidualDistributionKind)
        {
            return ToResidualDistributionKind(hexagonResidualDistributionKind);
        }

        /// <summary>
        /// The getters in this group read a schema transverse Mercator projection element, while
        /// the setters write the domain TransverseMercator. A projection is copied one parameter at
        /// a time by calling a getter and then its matching setter. Each pair touches only one
        /// property, so the order of the pairs does not change the result.
        /// </summary>
        internal static double GetFalseEasting(object a)
        {
            return ((Data.LandXml.HeXml.V13.HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection)a)
                .falseE;
        }

        /// <summary>
        /// The argument must be the domain projection, not the schema element that the matching
        /// getter reads.
        /// </summary>
        internal static void SetFalseEasting(object a, double b)
        {
            ((Dom.CoordinateSystems.Projections.TransverseMercator)a).FalseE = b;
        }

        internal static double GetFalseNorthing(object a)
        {
            return ((Data.LandXml.HeXml.V13.HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection)a)
                .falseN;
        }

        internal static void SetFalseNorthing(object a, double b)
        {
            ((Dom.CoordinateSystems.Projections.TransverseMercator)a).FalseN = b;
        }

        /// <summary>
        /// Lambda0 and phi0 are copied as plain doubles; no unit conversion happens in either
        /// direction, so the domain receives exactly the number stored in the file.
        /// </summary>
        internal static double GetLambda0(object a)
        {
            return ((Data.LandXml.HeXml.V13.HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection)a)
                .lambda0;
        }

        internal static void SetLambda0(object a, double b)
        {
            ((Dom.CoordinateSystems.Projections.TransverseMercator)a).Lambda0 = b;
        }

        internal static double GetPhi0(object a)
        {
            return ((Data.LandXml.HeXml.V13.HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection)a)
                .phi0;
        }

        internal static void SetPhi0(object a, double b)
        {
            ((Dom.CoordinateSystems.Projections.TransverseMercator)a).Phi0 = b;
        }

        /// <summary>
        /// Zone width is copied unchanged like the other projection parameters; a missing value in
        /// the schema object arrives as whatever the field holds, typically 0.
        /// </summary>
        internal static double GetZoneWidth(object a)
        {
            return ((Data.LandXml.HeXml.V13.HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection)a)
                .zoneWidth;
        }

        internal static void SetZoneWidth(object a, double b)
        {
            ((Dom.CoordinateSystems.Projections.TransverseMercator)a).ZoneWidth = b;
        }

        /// <summary>
        /// The schema field is scale0 while the domain property is Scale, so this getter pairs with
        /// SetScale; there is no setter named after scale0.
        /// </summary>
        internal static double GetScale0(object a)
        {
            return ((Data.LandXml.HeXml.V13.HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection)a)
                .scale0;
        }

        internal static void SetScale(object a, double b)
        {
            ((Dom.CoordinateSystems.Projections.TransverseMercator)a).Scale = b;
        }

        /// <summary>
        /// The value is cast to ITransformationParam, so any domain transformation parameter type
        /// can be stored. An object that does not implement the interface throws here, at
        /// assignment time.
        /// </summary>
        internal static void SetOnestepHeightTransformation(object a, object b)
        {
            ((Dom.CoordinateSystems.Transformations.Onestep)a).HeightTransformation =
                (Dom.CoordinateSystems.Transformations.ITransformationParam)b;
        }

        /// <summary>
        /// Position and height transformations of a Onestep are separate properties, and each has
        /// to be set with its own call.
        /// </summary>
        internal static void SetOnestepPositionTransformation(object a, object b)
        {
            ((Dom.CoordinateSystems.Transformations.Onestep)a).PositionTransformation =
                (Dom.CoordinateSystems.Transformations.ITransformationParam)b;
        }

        /// <summary>
        /// Reads from a domain Approx1D rather than a schema element, so the argument must already
        /// be the converted object; the result fits SetOnestepHeightKind or SetTwostepHeightKind.
        /// </summary>
        internal static Dom.HeightKind GetApprox1DHeightKind(object a)
        {
            return ((Dom.CoordinateSystems.Transformations.Approx1D)a).HeightKind;
        }

        internal static void SetOnestepHeightKind(object a, Dom.HeightKind b)
        {
            ((Dom.CoordinateSystems.Transformations.Onestep)a).HeightKind = b;
        }

        /// <summary>
        /// Returns the Approx1D sub-element of a Hybrid 3D transformation element untyped;
        /// GetHelmert2DTransformation returns the other sub-element of the same object.
        /// </summary>
        internal static object GetApprox1DTransformation(object a)
        {
            return ((Data.LandXml.HeXml.V13.HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation)
                a).Approx1DTransformation;
        }

        /// <summary>
        /// Uses the same cast rule as the Onestep setters, but on a Twostep, which keeps height and
        /// position transformations in separate properties.
        /// </summary>
        internal static void SetTwostepHeightTransformation(object a, object b)
        {
            ((Dom.CoordinateSystems.Transformations.Twostep)a).HeightTransformation =
                (Dom.CoordinateSystems.Transformations.ITransformationParam)b;
        }

        internal static object GetHelmert2DTransformation(object a)
        {
            return ((Data.LandXml.HeXml.V13.HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation)
                a).Helmert2DTransformation;
        }

        internal static void SetTwostepPositionTransformation(object a, object b)
        {
            ((Dom.CoordinateSystems.Transformations.Twostep)a).PositionTransformation =
                (Dom.CoordinateSystems.Transformations.ITransformationParam)b;
        }

        /// <summary>
        /// Reads back whatever was last assigned through SetTwostepHeightTransformation, or the
        /// property's initial value if nothing was assigned yet.
        /// </summary>
        internal static object GetTwostepHeightTransformation(object a)
        {
            return ((Dom.CoordinateSystems.Transformations.Twostep)a).HeightTransformation;
        }

        internal static void SetTwostepHeightKind(object a, Dom.HeightKind b)
        {
            ((Dom.CoordinateSystems.Transformations.Twostep)a).HeightKind = b;
        }

        /// <summary>
        /// Passes the argument unchanged to CreateGeoidModel and returns its result as object, so
        /// the caller must cast it before use.
        /// </summary>
        internal static object InvokeCreateGeoidModel(object a)
        {
            return CreateGeoidModel(a);
        }

        /// <summary>
        /// Names come back typed as object; a caller that needs a string must cast, and an absent
        /// name arrives as null.
        /// </summary>
        internal static object GetDatumTransformationName(object a)
        {
            return ((Data.LandXml.HeXml.V13.HexagonLandXMLCoordinateSystemDatumTransformation)a).name;
        }

        internal static object GetCoordinateSystemName(object a)
        {
            return ((Data.LandXml.HeXml.V13.HexagonLandXMLCoordinateSystem)a).name;
        }

        /// <summary>
        /// Items of the LandXML root is returned untyped; the caller casts it to the collection
        /// type it expects before iterating.
        /// </summary>
        internal static object GetLandXmlItems(object a)
        {
            return ((Data.LandXml.V12.LandXML)a).Items;
        }

        internal static object GetParcelItems(object a)
        {
            return ((Data.LandXml.V12.Parcel)a).Items;
        }

        /// <summary>
        /// The shape is cast to IShape, so a null shape is stored as null, while a non-shape object
        /// throws.
        /// </summary>
        internal static void SetFeatureShape(object a, object b)
        {
            ((Dom.Features.FeatureEntity)a).Shape = (Geometry.Contracts.IShape)b;
        }

        /// <summary>
        /// The parcel oID and name are returned untyped; they are separate fields, and either may
        /// be null if the element lacked it.
        /// </summary>
        internal static object GetParcelOid(object a)
        {
            return ((Data.LandXml.V12.Parcel)a).oID;
        }

        internal static object GetParcelName(object a)
        {
            return ((Data.LandXml.V12.Parcel)a).name;
        }

        /// <summary>
        /// A null identifier passes the string cast and is stored as null; a non-string value
        /// throws InvalidCastException.
        /// </summary>
        internal static void SetFeatureId(object a, object b)
        {
            ((Dom.Features.FeatureEntity)a).FeatureId = (string)b;
        }

        /// <summary>
        /// Returns the Feature member of a V12 parcel untyped; its element type is whatever the
        /// schema class declares.
        /// </summary>
        internal static object GetParcelFeature(object a)
        {
            return ((Data.LandXml.V12.Parcel)a).Feature;
        }

        /// <summary>
        /// Reads back the identifier stored by SetFeatureId, still typed as object.
        /// </summary>
        internal static object GetFeatureId(object a)
        {
            return ((Dom.Features.FeatureEntity)a).FeatureId;
        }

        internal static object GetPlanFeatureItems(object a)
        {
            return ((Data.LandXml.V12.PlanFeature)a).Items;
        }

        /// <summary>
        /// GetPolylineCount and GetPolylineVertex together allow walking a polyline's vertices by
        /// index; the index is passed straight to the polyline's indexer with no range check here.
        /// </summary>
        internal static int GetPolylineCount(object a)
        {
            return ((Geometry.Shapes.Polyline)a).Count;
        }

        internal static object GetPolylineVertex(object a, int b)
        {
            return ((Geometry.Shapes.Polyline)a)[b];
        }

        internal static object GetPlanFeatureName(object a)
        {
            return ((Data.LandXml.V12.PlanFeature)a).name;
        }

        /// <summary>
        /// MoveNext and DisposeObject let untyped code step through an IEnumerator and release it
        /// afterwards. DisposeObject throws if the object does not implement IDisposable.
        /// </summary>
        internal static bool MoveNext(object a)
        {
            return ((System.Collections.IEnumerator)a).MoveNext();
        }

        internal static void DisposeObject(object a)
        {
            ((System.IDisposable)a).Dispose();
        }

        internal static object GetHexagonParcelName(object a)
        {
            return ((Data.LandXml.HeXml.V13.HexagonLandXMLParcel)a).name;
        }

        /// <summary>
        /// Returns the onboard image references of a Hexagon parcel untyped; the plan feature has a
        /// twin accessor further down.
        /// </summary>
        internal static object GetHexagonParcelOnboardImages(object a)
        {
            return ((Data.LandXml.HeXml.V13.HexagonLandXMLParcel)a).OnboardImages;
        }

        /// <summary>
        /// Returns the bool result of ImageExtensions.AddOwner unchanged; what true or false means
        /// is decided by that extension.
        /// </summary>
        internal static bool AddImageOwner(object a, object b)
        {
            return Dom.ImageExtensions.AddOwner((Dom.Imaging.IImage)a, (Model.IEntity)b);
        }

        internal static object GetHexagonParcelAreaCode(object a)
        {
            return ((Data.LandXml.HeXml.V13.HexagonLandXMLParcel)a).AreaCode;
        }

        internal static object GetHexagonPlanFeatureName(object a)
        {
            return ((Data.LandXml.HeXml.V13.HexagonLandXMLPlanFeature)a).name;
        }

        internal static object GetHexagonPlanFeatureOnboardImages(object a)
        {
            return ((Data.LandXml.HeXml.V13.HexagonLandXMLPlanFeature)a).OnboardImages;
        }

        internal static object GetHexagonPlanFeatureLineCode(object a)
        {
            return ((Data.LandXml.HeXml.V13.HexagonLandXMLPlanFeature)a).LineCode;
        }

        /// <summary>
        /// GPSSatTracked is a ulong in the schema, but SvAvailableCount takes an int, so an
        /// explicit conversion is needed between this call and the setter; for example, 12UL
        /// becomes 12.
        /// </summary>
        internal static ulong GetGpsSatTracked(object a)
        {
            return ((Data.LandXml.HeXml.V13.HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)a).GPSSatTracked;
        }

        internal static void SetSvAvailableCount(object a, int b)
        {
            ((Dom.Gnss.GNSSSvInfo)a).SvAvailableCount = b;
        }

        /// <summary>
        /// Has the same width difference as the tracked count: the ulong used count must be
        /// converted to int before SetSvUsedCount.
        /// </summary>
        internal static ulong GetGpsSatUsed(object a)
        {
            return ((Data.LandXml.HeXml.V13.HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)a).GPSSatUsed;
        }

        internal static void SetGpsSvInfo(object a, object b)
        {
            ((Dom.Gnss.IGNSSBaseline)a).GpsSvInfo = (Dom.Gnss.IGNSSSvInfo)b;
        }

        /// <summary>
        /// The generated schema types follow the XmlSerializer convention where a companion
        /// Specified flag tells whether an optional element was present; when it is false, the
        /// value field holds its default.
        /// </summary>
        internal static bool IsGlonassSatTrackedSpecified(object a)
        {
            return ((Data.LandXml.HeXml.V13.HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)a)
                .GLONASSSatTrackedSpecified;
        }

        internal static bool IsGalileoSatTrackedSpecified(object a)
        {
            return ((Data.LandXml.HeXml.V13.HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)a)
                .GALILEOSatTrackedSpecified;
        }

        internal static void SetSvUsedCount(object a, int b)
        {
            ((Dom.Gnss.GNSSSvInfo)a).SvUsedCount = b;
        }

        /// <summary>
        /// IsValueCreated becomes true only once Value has been read. This lets a caller see
        /// whether a lazily built GNSSSvInfo was ever filled without forcing one into existence.
        /// </summary>
        internal static bool IsSvInfoValueCreated(object a)
        {
            return ((System.Lazy<Dom.Gnss.GNSSSvInfo>)a).IsValueCreated;
        }

        /// <summary>
        /// The Galileo satellite info is stored in its own baseline property, separate from
        /// GpsSvInfo, and uses the same interface cast.
        /// </summary>
        internal static void SetGalileoSvInfo(object a, object b)
        {
            ((Dom.Gnss.IGNSSBaseline)a).GalileoSvInfo = (Dom.Gnss.IGNSSSvInfo)b;
        }

        internal static bool IsNetworkSolutionSpecified(object a)
        {
            return ((Data.LandXml.HeXml.V13.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)a).networkSolutionSpecified;
        }

        /// <summary>
        /// networkSolution is only meaningful when IsNetworkSolutionSpecified returns true;
        /// otherwise it reads as false by default.
        /// </summary>
        internal static bool GetNetworkSolution(object a)
        {
            return ((Data.LandXml.HeXml.V13.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)a).networkSolution;
        }

        /// <summary>
        /// insideRTKNetwork is read directly as the schema enum; any mapping to a domain value
        /// happens in the caller.
        /// </summary>
        internal static Data.LandXml.HeXml.V13.GNSSInsideNetwork GetInsideRtkNetwork(object a)
        {
            return ((Data.LandXml.HeXml.V13.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)a).insideRTKNetwork;
        }

        internal static bool IsGdopSpecified(object a)
        {
            return ((Data.LandXml.HeXml.V13.HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)a).GDOPSpecified;
        }

        /// <summary>
        /// GDOP is meaningful only when IsGdopSpecified is true; the same pairing applies to PDOP
        /// and TDOP below.
        /// </summary>
        internal static double GetGdop(object a)
        {
            return ((Data.LandXml.HeXml.V13.HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)a).GDOP;
        }

        internal static bool IsHdopSpecified(object a)
        {
            return ((Data.LandXml.HeXml.V13.HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)a).HDOPSpecified;
        }

        /// <summary>
        /// Writes onto the domain GNSSDOP object, not the schema quality element that the
        /// Is*Specified checks read.
        /// </summary>
        internal static void SetHdop(object a, double b)
        {
            ((Dom.Gnss.GNSSDOP)a).HDOP = b;
        }

        internal static bool IsPdopSpecified(object a)
        {
            return ((Data.LandXml.HeXml.V13.HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)a).PDOPSpecified;
        }

        internal static double GetPdop(object a)
        {
            return ((Data.LandXml.HeXml.V13.HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)a).PDOP;
        }

        internal static bool IsTdopSpecified(object a)
        {
            return ((Data.LandXml.HeXml.V13.HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)a).TDOPSpecified;
        }

        internal static double GetTdop(object a)
        {
            return ((Data.LandXml.HeXml.V13.HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)a).TDOP;
        }

        internal static void SetTdop(object a, double b)
        {
            ((Dom.Gnss.GNSSDOP)a).TDOP = b;
        }

        /// <summary>
        /// VDOP is read and passed to SetVdop as a plain double.
        /// </summary>
        internal static double GetVdop(object a)
        {
            return ((Data.LandXml.HeXml.V13.HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)a).VDOP;
        }

        internal static void SetVdop(object a, double b)
        {
            ((Dom.Gnss.GNSSDOP)a).VDOP = b;
        }

        /// <summary>
        /// The RTK identifier, IP address and mount point are returned untyped and may be null when
        /// the file omits them.
        /// </summary>
        internal static object GetGpuid(object a)
        {
            return ((Data.LandXml.HeXml.V13.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)a).GPUID;
        }

        internal static object GetIpAddress(object a)
        {
            return ((Data.LandXml.HeXml.V13.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)a).ipAddress;
        }

        internal static object GetMountpoint(object a)
        {
            return ((Data.LandXml.HeXml.V13.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)a).mountpoint;
        }

        /// <summary>
        /// The mount point is cast to string, so null is accepted and stored, while a non-string
        /// throws.
        /// </summary>
        internal static void SetMountPoint(object a, object b)
        {
            ((Dom.Gnss.IGNSSNetworkConnection)a).MountPoint = (string)b;
        }

        internal static bool IsPortSpecified(object a)
        {
            return ((Data.LandXml.HeXml.V13.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)a).portSpecified;
        }

        /// <summary>
        /// The schema port is a long, but IGNSSNetworkConnection.Port takes an int, so the value
        /// must be converted in between; a typical port such as 2101 fits either type.
        /// </summary>
        internal static long GetPort(object a)
        {
            return ((Data.LandXml.HeXml.V13.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)a).port;
        }

        internal static void SetPort(object a, int b)
        {
            ((Dom.Gnss.IGNSSNetworkConnection)a).Port = b;
        }

        internal static bool IsNetworkTypeSpecified(object a)
        {
            return ((Data.LandXml.HeXml.V13.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)a).networkTypeSpecified;
        }

        /// <summary>
        /// Returns the schema network type enum; the domain NetworkCorrectionKind is a different
        /// type, so a mapping is needed before SetNetworkCorrection.
        /// </summary>
        internal static Data.LandXml.HeXml.V13.GNSSNetworkType GetNetworkType(object a)
        {
            return ((Data.LandXml.HeXml.V13.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)a).networkType;
        }

        internal static void SetNetworkCorrection(object a, Dom.Gnss.NetworkCorrectionKind b)
        {
            ((Dom.Gnss.IGNSSNetworkConnection)a).NetworkCorrection = b;
        }

        /// <summary>
        /// Same lazy check as for satellite info, applied to a lazily created network connection.
        /// </summary>
        internal static bool IsNetworkConnectionValueCreated(object a)
        {
            return ((System.Lazy<Dom.Gnss.IGNSSNetworkConnection>)a).IsValueCreated;
        }

        internal static void SetPositionCount(object a, int b)
        {
            ((Dom.Gnss.GNSSRtkRoverInfo)a).PositionCount = b;
        }

        /// <summary>
        /// numRefStationUsed is already an int and can go straight to SetReferenceStationCount.
        /// </summary>
        internal static int GetNumRefStationUsed(object a)
        {
            return ((Data.LandXml.HeXml.V13.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)a).numRefStationUsed;
        }

        internal static void SetReferenceStationCount(object a, int b)
        {
            ((Dom.Gnss.GNSSRtkRoverInfo)a).ReferenceStationCount = b;
        }

        internal static bool IsDataFormatSpecified(object a)
        {
            return ((Data.LandXml.HeXml.V13.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)a).dataFormatSpecified;
        }

        /// <summary>
        /// Read this only when IsDataFormatSpecified is true, then pass it through
        /// ConvertCorrectionMessageFormat before SetMessageFormat.
        /// </summary>
        internal static Data.LandXml.HeXml.V13.GNSSRTKFormat GetDataFormat(object a)
        {
            return ((Data.LandXml.HeXml.V13.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)a).dataFormat;
        }

        /// <summary>
        /// Forwards to ToCorrectionMessageFormat, which holds the actual mapping from schema format
        /// to domain format.
        /// </summary>
        internal static Dom.Gnss.CorrectionMessageFormat ConvertCorrectionMessageFormat(Data.LandXml.HeXml.V13.GNSSRTKFormat dataFormat)
        {
            return ToCorrectionMessageFormat(dataFormat);
        }

        internal static void SetMessageFormat(object a, Dom.Gnss.CorrectionMessageFormat b)
        {
            ((Dom.Gnss.GNSSRtkRoverInfo)a).MessageFormat = b;
        }

        /// <summary>
        /// Forwards to ToGNSSNetworkConnection and returns the result untyped, ready for
        /// SetNetworkConnection.
        /// </summary>
        internal static object InvokeToGNSSNetworkConnection(object a)
        {
            return ToGNSSNetworkConnection(a);
        }

        internal static void SetNetworkConnection(object a, object b)
        {
            ((Dom.Gnss.GNSSRtkRoverInfo)a).NetworkConnection = (Dom.Gnss.IGNSSNetworkConnection)b;
        }

        internal static object GetGpsPosition(object a)
        {
            return ((Data.LandXml.HeXml.V13.HexagonLandXMLSurveyGPSSetup)a).GPSPosition;
        }

        /// <summary>
        /// The setup's uniqueID and the RTK info's referenceRef are both returned untyped, so a
        /// caller can compare or look them up as identifiers.
        /// </summary>
        internal static object GetSetupUniqueId(object a)
        {
            return ((Data.LandXml.HeXml.V13.HexagonLandXMLSurveyGPSSetup)a).uniqueID;
        }

        internal static object GetReferenceRef(object a)
        {
            return ((Data.LandXml.HeXml.V13.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)a).referenceRef;
        }

        /// <summary>
        /// Source and Target are separate ISetup properties of a measurement; each is cast on
        /// assignment, so a non-setup object throws.
        /// </summary>
        internal static void SetMeasurementSource(object a, object b)
        {
            ((Dom.MeasurementEntity)a).Source = (Dom.ISetup)b;
        }

        internal static void SetMeasurementTarget(object a, object b)
        {
            ((Dom.MeasurementEntity)a).Target = (Dom.ISetup)b;
        }

        internal static object GetGpsQuality(object a)
        {
            return ((Data.LandXml.HeXml.V13.HexagonLandXMLSurveyGPSSetupGPSPosition)a).GPSQuality;
        }

        /// <summary>
        /// Forwards to ToGNSSDOP; its result is what SetBaselineDop expects.
        /// </summary>
        internal static object InvokeToGNSSDOP(object a)
        {
            return ToGNSSDOP(a);
        }

        internal static void SetBaselineDop(object a, object b)
        {
            ((Dom.Gnss.IGNSSBaseline)a).DOP = (Dom.Gnss.IGNSSDOP)b;
        }

        internal static void SetMeasurementQuality(object a, object b)
        {
            ((Dom.Gnss.IGNSSMeasurement)a).Quality = (Dom.IQuality)b;
        }

        /// <summary>
        /// Forwards to ToBaseLineFlags and returns the domain flags value for SetBaselineFlags.
        /// </summary>
        internal static Dom.Gnss.GNSSBaselineFlags InvokeToBaseLineFlags(object a)
        {
            return ToBaseLineFlags(a);
        }

        internal static void SetBaselineFlags(object a, Dom.Gnss.GNSSBaselineFlags b)
        {
            ((Dom.Gnss.IGNSSMeasurement)a).BaselineFlags = b;
        }

        /// <summary>
        /// Works on a domain GNSSInstrumentSetup and delegates to Conversion.ToPositionKind; the
        /// schema objects are not involved.
        /// </summary>
        internal static Dom.Gnss.PositionKind GetPositionKind(object a)
        {
            return Conversion.ToPositionKind((Dom.Gnss.GNSSInstrumentSetup)a);
        }

        internal static void SetPositionKind(object a, Dom.Gnss.PositionKind b)
        {
            ((Dom.Gnss.IGNSSMeasurement)a).PositionKind = b;
        }

        /// <summary>
        /// Obtains the setup's position through SetupExtensions.Position and returns it untyped.
        /// </summary>
        internal static object GetSetupPosition(object a)
        {
            return Dom.SetupExtensions.Position((Dom.ISetup)a);
        }

        /// <summary>
        /// Calls the WGS84 ellipsoidal-to-Cartesian extension on the position and returns its bool
        /// result.
        /// </summary>
        internal static bool ConvertWgs84EllipsoidalToCartesian(object a)
        {
            return Dom.PositionExtensions.ConvertWGS84EllipsoidalToCartesian((Dom.IPosition)a);
        }

        internal static bool IsEllipsoidal(object a)
        {
            return Dom.PositionExtensions.IsEllipsoidal((Dom.IPosition)a);
        }

        /// <summary>
        /// Reads coordinates from a Point3 through GetX and GetY, so a caller can store them as
        /// measurement components with SetDX and SetDY.
        /// </summary>
        internal static double GetX(object a)
        {
            return ((Geometry.Shapes.Point3)a).GetX();
        }

        internal static void SetDX(object a, double b)
        {
            ((Dom.Gnss.IGNSSMeasurement)a).DX = b;
        }

        internal static double GetY(object a)
        {
            return ((Geometry.Shapes.Point3)a).GetY();
        }

        internal static void SetDY(object a, double b)
        {
            ((Dom.Gnss.IGNSSMeasurement)a).DY = b;
        }

        /// <summary>
        /// DZ is written the same way as DX and DY, as a plain double on the measurement.
        /// </summary>
        internal static void SetDZ(object a, double b)
        {
            ((Dom.Gnss.IGNSSMeasurement)a).DZ = b;
        }

        internal static object GetSatelliteInfo(object a)
        {
            return ((Data.LandXml.HeXml.V13.HexagonLandXMLSurveyGPSSetupGPSPosition)a).SatelliteInfo;
        }

        /// <summary>
        /// Forwards both arguments to ProcessGNSSSatelliteInfo; that method produces no return
        /// value, so any effect is on the objects passed in.
        /// </summary>
        internal static void InvokeProcessGNSSSatelliteInfo(object a, object b)
        {
            ProcessGNSSSatelliteInfo(a, b);
        }

        /// <summary>
        /// DetermineSystemUsed and DetermineSystemUsedToFix are separate extension calls on the
        /// baseline.
        /// </summary>
        internal static void DetermineSystemUsed(object a)
        {
            Dom.GNSSBaselineExtensions.DetermineSystemUsed((Dom.Gnss.IGNSSBaseline)a);
        }

        internal static void DetermineSystemUsedToFix(object a)
        {
            Dom.GNSSBaselineExtensions.DetermineSystemUsedToFix((Dom.Gnss.IGNSSBaseline)a);
        }

        internal static void SetImageName(object a, object b)
        {
            ((Dom.Imaging.Image)a).Name = (string)b;
        }

        /// <summary>
        /// The format and location of a V12 DocFileRef are returned untyped and may be null if the
        /// element lacked them.
        /// </summary>
        internal static object GetDocFileFormat(object a)
        {
            return ((Data.LandXml.V12.DocFileRef)a).fileFormat;
        }

        internal static object GetDocFileLocation(object a)
        {
            return ((Data.LandXml.V12.DocFileRef)a).location;
        }

        internal static object GetImageName(object a)
        {
            return ((Dom.Imaging.Image)a).Name;
        }

        /// <summary>
        /// Path.HasExtension is true only when a dot is followed by at least one character in the
        /// last segment: "photo.jpg" gives true, while "photo" and "photo." give false.
        /// </summary>
        internal static bool HasExtension(object a)
        {
            return System.IO.Path.HasExtension((string)a);
        }

        /// <summary>
        /// Path.Combine joins the three parts with the platform separator. If a later part is
        /// rooted, the earlier parts are dropped, and a null part throws ArgumentNullException.
        /// </summary>
        internal static object CombinePath(object a, object b, object c)
        {
            return System.IO.Path.Combine((string)a, (string)b, (string)c);
        }

        /// <summary>
        /// These alignment accessors read Hexagon string line layers, cross sections and their
        /// surfaces, returning each part untyped for the caller to cast.
        /// </summary>
        internal static object GetRRStringLineLayers(object a)
        {
            return ((Data.LandXml.HeXml.V13.HexagonLandXMLAlignments)a).RRStringLineLayers;
        }

        internal static object GetCentreLine(object a)
        {
            return ((Data.LandXml.HeXml.V13.HexagonLandXMLAlignmentsRRStringLineLayer)a).centreLine;
        }

        internal static object GetCrossSectSurf(object a)
        {
            return ((Data.LandXml.HeXml.V13.HexagonLandXMLAlignmentsAlignmentCrossSect)a).CrossSectSurf;
        }

        /// <summary>
        /// Casts to a cross-section component and a string and returns the bool from
        /// LandXmlFileImport.TryRenameCrossSectionPoints.
        /// </summary>
        internal static bool InvokeTryRenameCrossSectionPoints(object a, object b)
        {
            return LandXmlFileImport.TryRenameCrossSectionPoints((Dom.Infrastructure.Road.ICrossSectionComponent)a, (string)b);
        }

        internal static object GetRRVertexConnections(object a)
        {
            return ((Data.LandXml.HeXml.V13.HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurf)a)
                .RRVertexConnections;
        }

        internal static object GetRRVertexInterpolate(object a)
        {
            return ((Data.LandXml.HeXml.V13.HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurfRRVertexConnections)a)
                .RRVertexInterpolate;
        }

        internal static object GetAlignmentDisplayAttributes(object a)
        {
            return ((Data.LandXml.HeXml.V13.HexagonLandXMLAlignmentsAlignment)a).DisplayAttributes;
        }

        internal static object GetAlignmentCrossSect(object a)
        {
            return ((Data.LandXml.HeXml.V13.HexagonLandXMLAlignmentsAlignment)a).CrossSect;
        }

        internal static object GetStringLineLayerName(object a)
        {
            return ((Data.LandXml.HeXml.V13.HexagonLandXMLAlignmentsRRStringLineLayer)a).name;
        }

        internal static object GetStringLineLayerExcluded(object a)
        {
            return ((Data.LandXml.HeXml.V13.HexagonLandXMLAlignmentsRRStringLineLayer)a).excluded;
        }

        /// <summary>
        /// Trim removes leading and trailing white space, so "  CL1 " becomes "CL1"; a null
        /// argument throws.
        /// </summary>
        internal static object TrimString(object a)
        {
            return ((string)a).Trim();
        }

        /// <summary>
        /// Split keeps empty entries, so "a,,b" split on a comma gives three elements including an
        /// empty string. A null or empty separator array splits on white space instead.
        /// </summary>
        internal static object SplitString(object a, object b)
        {
            return ((string)a).Split((char[])b);
        }

        internal static object GetInclStringlines(object a)
        {
            return ((Data.LandXml.HeXml.V13.HexagonLandXMLAlignmentsRRStringLineLayer)a).inclStringlines;
        }

        /// <summary>
        /// Counts the entries of a FacilityPart list; the argument must be exactly a List of
        /// FacilityPart, or the cast fails.
        /// </summary>
        internal static int GetFacilityPartCount(object a)
        {
            return ((System.Collections.Generic.List<Dom.Infrastructure.FacilityPart>)a).Count;
        }

        internal static object GetAlignments(object a)
        {
            return ((Data.LandXml.HeXml.V13.HexagonLandXMLAlignments)a).Alignment;
        }

        /// <summary>
        /// The staked and design point IDs are separate fields of a stakeout result element and are
        /// returned untyped.
        /// </summary>
        internal static object GetStakedPointId(object a)
        {
            return ((Data.LandXml.HeXml.V13.HexagonLandXMLApplicationResultsApplicationStakeout)a)
                .StakedPointID;
        }

        internal static Dom.TechnicalPointFlags GetPointFlags(object a)
        {
            return ((Dom.TechnicalPoint)a).PointFlags;
        }

        /// <summary>
        /// Assignment replaces the whole flags value, so adding one flag means reading it with
        /// GetPointFlags, combining the bits, and writing the result back.
        /// </summary>
        internal static void SetPointFlags(object a, Dom.TechnicalPointFlags b)
        {
            ((Dom.TechnicalPoint)a).PointFlags = b;
        }

        internal static object GetDesignPointId(object a)
        {
            return ((Data.LandXml.HeXml.V13.HexagonLandXMLApplicationResultsApplicationStakeout)a)
                .DesignPointID;
        }

        /// <summary>
        /// Gets the identifier through TechnicalPointExtensions.PointId rather than a field, and
        /// returns it untyped.
        /// </summary>
        internal static object GetTechnicalPointId(object a)
        {
            return Dom.TechnicalPointExtensions.PointId((Dom.ITechnicalPoint)a);
        }

        /// <summary>
        /// The design point ID is cast to string, so null is stored as null, while a non-string
        /// throws.
        /// </summary>
        internal static void SetDesignPointId(object a, object b)
        {
            ((Dom.Stakeout.Applications.PointStakeoutResult)a).DesignPointId = (string)b;
        }
    }
}
