namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml15FileImport : LandXml12FileImport
    {
        internal static object GetProjectedTransformationName(object transformation) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLCoordinateSystemProjectedTransformation)transformation).name;
        }
        internal static object GetCoordinateSystemName(object coordinateSystem) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLCoordinateSystem)coordinateSystem).name;
        }
        internal static object GetLandXmlItems(object landXml) {
            return ((Alrinor.Sprout.Data.LandXml.V12.LandXML)landXml).Items;
        }
        internal static object GetParcelName(object parcel) {
            return ((Alrinor.Sprout.Data.LandXml.V12.Parcel)parcel).name;
        }
        internal static object GetParcelObjectId(object parcel) {
            return ((Alrinor.Sprout.Data.LandXml.V12.Parcel)parcel).oID;
        }
        /// <summary>
        /// The feature id is cast with (string), so a null id passes through unchanged, while any
        /// non-string value throws InvalidCastException.
        /// </summary>
        internal static void SetFeatureId(object entity, object featureId) {
            ((Alrinor.Sprout.Dom.Features.FeatureEntity)entity).FeatureId = (string)featureId;
        }
        internal static object GetParcelFeature(object parcel) {
            return ((Alrinor.Sprout.Data.LandXml.V12.Parcel)parcel).Feature;
        }
        internal static object GetFeatureId(object entity) {
            return ((Alrinor.Sprout.Dom.Features.FeatureEntity)entity).FeatureId;
        }
        internal static object GetPlanFeatureItems(object planFeature) {
            return ((Alrinor.Sprout.Data.LandXml.V12.PlanFeature)planFeature).Items;
        }
        internal static int GetPolylineCount(object polyline) {
            return ((Alrinor.Sprout.Geometry.Shapes.Polyline)polyline).Count;
        }
        internal static object GetPolylineItem(object polyline, int index) {
            return ((Alrinor.Sprout.Geometry.Shapes.Polyline)polyline)[index];
        }
        internal static object GetPlanFeatureName(object planFeature) {
            return ((Alrinor.Sprout.Data.LandXml.V12.PlanFeature)planFeature).name;
        }
        internal static object GetHexagonParcelName(object parcel) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLParcel)parcel).name;
        }
        internal static object GetParcelOnboardImages(object parcel) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLParcel)parcel).OnboardImages;
        }
        /// <summary>
        /// Returns the result of AddOwner, which callers can use to tell whether the owner was
        /// added.
        /// </summary>
        internal static bool AddImageOwner(object image, object owner) {
            return Alrinor.Sprout.Dom.ImageExtensions.AddOwner((Alrinor.Sprout.Dom.Imaging.IImage)image, (Alrinor.Sprout.Model.IEntity)owner);
        }
        internal static object GetPlanFeatureOnboardImages(object planFeature) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLPlanFeature)planFeature).OnboardImages;
        }
        internal static object GetPlanFeatureLineCode(object planFeature) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLPlanFeature)planFeature).LineCode;
        }
        internal static object GetLineCodeColor(object lineCode) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLPlanFeatureLineCode)lineCode).color;
        }
        /// <summary>
        /// Satellite counts are unsigned 64-bit here, while SetSvAvailableCount and SetSvUsedCount
        /// take an int, so callers must narrow each count before storing it.
        /// </summary>
        internal static ulong GetGpsSatTracked(object satelliteInfo) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)satelliteInfo).GPSSatTracked;
        }
        /// <summary>
        /// Takes an int, although the file's tracked counts are read as ulong.
        /// </summary>
        internal static void SetSvAvailableCount(object svInfo, int count) {
            ((Alrinor.Sprout.Dom.Gnss.GNSSSvInfo)svInfo).SvAvailableCount = count;
        }
        internal static ulong GetGpsSatUsed(object satelliteInfo) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)satelliteInfo).GPSSatUsed;
        }
        internal static void SetGpsSvInfo(object baseline, object svInfo) {
            ((Alrinor.Sprout.Dom.Gnss.IGNSSBaseline)baseline).GpsSvInfo = (Alrinor.Sprout.Dom.Gnss.IGNSSSvInfo)svInfo;
        }
        /// <summary>
        /// The XML serializer leaves GLONASSSatTracked at its default of zero when the element is
        /// absent, so this flag must be checked before reading the count; otherwise an absent count
        /// is indistinguishable from zero satellites.
        /// </summary>
        internal static bool IsGlonassSatTrackedSpecified(object satelliteInfo) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)satelliteInfo).GLONASSSatTrackedSpecified;
        }
        internal static ulong GetGlonassSatTracked(object satelliteInfo) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)satelliteInfo).GLONASSSatTracked;
        }
        /// <summary>
        /// Same rule as IsGlonassSatTrackedSpecified: read GLONASSSatUsed only when this returns
        /// true.
        /// </summary>
        internal static bool IsGlonassSatUsedSpecified(object satelliteInfo) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)satelliteInfo).GLONASSSatUsedSpecified;
        }
        internal static ulong GetGlonassSatUsed(object satelliteInfo) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)satelliteInfo).GLONASSSatUsed;
        }
        /// <summary>
        /// No matching Specified flag is read for the tracked Galileo count here, so a missing
        /// value comes back as zero.
        /// </summary>
        internal static ulong GetGalileoSatTracked(object satelliteInfo) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)satelliteInfo).GALILEOSatTracked;
        }
        /// <summary>
        /// Galileo used-count guard; without it an absent count reads as zero.
        /// </summary>
        internal static bool IsGalileoSatUsedSpecified(object satelliteInfo) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)satelliteInfo).GALILEOSatUsedSpecified;
        }
        internal static void SetSvUsedCount(object svInfo, int count) {
            ((Alrinor.Sprout.Dom.Gnss.GNSSSvInfo)svInfo).SvUsedCount = count;
        }
        /// <summary>
        /// Reading IsValueCreated does not force the Lazy to build its value, so callers can test
        /// whether any count was written without creating an empty GNSSSvInfo.
        /// </summary>
        internal static bool IsSvInfoValueCreated(object lazySvInfo) {
            return ((System.Lazy<Alrinor.Sprout.Dom.Gnss.GNSSSvInfo>)lazySvInfo).IsValueCreated;
        }
        internal static void SetGlonassSvInfo(object baseline, object svInfo) {
            ((Alrinor.Sprout.Dom.Gnss.IGNSSBaseline)baseline).GlonassSvInfo = (Alrinor.Sprout.Dom.Gnss.IGNSSSvInfo)svInfo;
        }
        internal static void SetGalileoSvInfo(object baseline, object svInfo) {
            ((Alrinor.Sprout.Dom.Gnss.IGNSSBaseline)baseline).GalileoSvInfo = (Alrinor.Sprout.Dom.Gnss.IGNSSSvInfo)svInfo;
        }
        /// <summary>
        /// Boolean fields read as false when absent, so networkSolution is meaningful only when
        /// this flag is true.
        /// </summary>
        internal static bool IsNetworkSolutionSpecified(object rtkInfo) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)rtkInfo).networkSolutionSpecified;
        }
        internal static bool GetNetworkSolution(object rtkInfo) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)rtkInfo).networkSolution;
        }
        /// <summary>
        /// Guards GetInsideRtkNetwork, whose enum value falls back to its default when the
        /// attribute is missing.
        /// </summary>
        internal static bool IsInsideRtkNetworkSpecified(object rtkInfo) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)rtkInfo).insideRTKNetworkSpecified;
        }
        internal static Alrinor.Sprout.Data.LandXml.HeXml.V15.GNSSInsideNetwork GetInsideRtkNetwork(object rtkInfo) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)rtkInfo).insideRTKNetwork;
        }
        internal static double GetGdop(object quality) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)quality).GDOP;
        }
        internal static void SetGdop(object dop, double value) {
            ((Alrinor.Sprout.Dom.Gnss.GNSSDOP)dop).GDOP = value;
        }
        internal static double GetHdop(object quality) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)quality).HDOP;
        }
        internal static void SetHdop(object dop, double value) {
            ((Alrinor.Sprout.Dom.Gnss.GNSSDOP)dop).HDOP = value;
        }
        internal static void SetPdop(object dop, double value) {
            ((Alrinor.Sprout.Dom.Gnss.GNSSDOP)dop).PDOP = value;
        }
        internal static double GetTdop(object quality) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)quality).TDOP;
        }
        internal static void SetTdop(object dop, double value) {
            ((Alrinor.Sprout.Dom.Gnss.GNSSDOP)dop).TDOP = value;
        }
        /// <summary>
        /// VDOP is the only DOP value here with a Specified guard; GDOP, HDOP and TDOP are read as
        /// they stand.
        /// </summary>
        internal static bool IsVdopSpecified(object quality) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)quality).VDOPSpecified;
        }
        internal static double GetVdop(object quality) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)quality).VDOP;
        }
        internal static object GetRtkGpuid(object rtkInfo) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)rtkInfo).GPUID;
        }
        /// <summary>
        /// A null GPUID is stored as null; the cast only fails on a non-string value.
        /// </summary>
        internal static void SetConnectionGpuid(object connection, object gpuid) {
            ((Alrinor.Sprout.Dom.Gnss.IGNSSNetworkConnection)connection).GPUID = (string)gpuid;
        }
        internal static void SetConnectionIPAddress(object connection, object address) {
            ((Alrinor.Sprout.Dom.Gnss.IGNSSNetworkConnection)connection).IPAddress = (string)address;
        }
        internal static object GetRtkMountpoint(object rtkInfo) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)rtkInfo).mountpoint;
        }
        internal static void SetConnectionMountPoint(object connection, object mountPoint) {
            ((Alrinor.Sprout.Dom.Gnss.IGNSSNetworkConnection)connection).MountPoint = (string)mountPoint;
        }
        internal static bool IsRtkPortSpecified(object rtkInfo) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)rtkInfo).portSpecified;
        }
        /// <summary>
        /// The port is read as a long but SetConnectionPort takes an int, so callers must narrow
        /// it, and a value outside the int range will not survive the narrowing unchanged.
        /// </summary>
        internal static long GetRtkPort(object rtkInfo) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)rtkInfo).port;
        }
        /// <summary>
        /// Takes an int while GetRtkPort returns a long; the narrowing belongs to the caller.
        /// </summary>
        internal static void SetConnectionPort(object connection, int port) {
            ((Alrinor.Sprout.Dom.Gnss.IGNSSNetworkConnection)connection).Port = port;
        }
        /// <summary>
        /// Guards GetNetworkType, which returns the enum default when the attribute is absent.
        /// </summary>
        internal static bool IsNetworkTypeSpecified(object rtkInfo) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)rtkInfo).networkTypeSpecified;
        }
        internal static Alrinor.Sprout.Data.LandXml.HeXml.V15.GNSSNetworkType GetNetworkType(object rtkInfo) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)rtkInfo).networkType;
        }
        /// <summary>
        /// Guards GetNumRtkPositionUsed, which returns zero when absent.
        /// </summary>
        internal static bool IsNumRtkPositionUsedSpecified(object rtkInfo) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)rtkInfo).numRTKPositionUsedSpecified;
        }
        internal static int GetNumRtkPositionUsed(object rtkInfo) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)rtkInfo).numRTKPositionUsed;
        }
        internal static void SetRoverPositionCount(object roverInfo, int count) {
            ((Alrinor.Sprout.Dom.Gnss.GNSSRtkRoverInfo)roverInfo).PositionCount = count;
        }
        /// <summary>
        /// Guards GetNumRefStationUsed, which returns zero when absent.
        /// </summary>
        internal static bool IsNumRefStationUsedSpecified(object rtkInfo) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)rtkInfo).numRefStationUsedSpecified;
        }
        internal static int GetNumRefStationUsed(object rtkInfo) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)rtkInfo).numRefStationUsed;
        }
        internal static void SetRoverReferenceStationCount(object roverInfo, int count) {
            ((Alrinor.Sprout.Dom.Gnss.GNSSRtkRoverInfo)roverInfo).ReferenceStationCount = count;
        }
        /// <summary>
        /// There is no getter for the data format here; callers pass an already converted
        /// CorrectionMessageFormat to SetRoverMessageFormat.
        /// </summary>
        internal static bool IsDataFormatSpecified(object rtkInfo) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)rtkInfo).dataFormatSpecified;
        }
        internal static void SetRoverMessageFormat(object roverInfo, Alrinor.Sprout.Dom.Gnss.CorrectionMessageFormat format) {
            ((Alrinor.Sprout.Dom.Gnss.GNSSRtkRoverInfo)roverInfo).MessageFormat = format;
        }
        internal static void SetRoverNetworkConnection(object roverInfo, object connection) {
            ((Alrinor.Sprout.Dom.Gnss.GNSSRtkRoverInfo)roverInfo).NetworkConnection = (Alrinor.Sprout.Dom.Gnss.IGNSSNetworkConnection)connection;
        }
        internal static object GetGpsSetupUniqueId(object setup) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetup)setup).uniqueID;
        }
        internal static object GetGpsPosition(object setup) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetup)setup).GPSPosition;
        }
        internal static object GetRtkReferenceRef(object rtkInfo) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)rtkInfo).referenceRef;
        }
        internal static void SetRtkRoverInfo(object setup, object roverInfo) {
            ((Alrinor.Sprout.Dom.Gnss.GNSSInstrumentSetup)setup).RtkRoverInfo = (Alrinor.Sprout.Dom.Gnss.IGNSSRtkRoverInfo)roverInfo;
        }
        internal static void SetMeasurementSource(object measurement, object setup) {
            ((Alrinor.Sprout.Dom.MeasurementEntity)measurement).Source = (Alrinor.Sprout.Dom.ISetup)setup;
        }
        internal static object GetGpsQuality(object position) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPosition)position).GPSQuality;
        }
        /// <summary>
        /// Wraps ToGNSSDOP so callers that hold the quality element only as object can still
        /// convert it.
        /// </summary>
        internal static object ConvertToGnssDop(object quality) {
            return ToGNSSDOP((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)quality);
        }
        internal static void SetBaselineDop(object baseline, object dop) {
            ((Alrinor.Sprout.Dom.Gnss.IGNSSBaseline)baseline).DOP = (Alrinor.Sprout.Dom.Gnss.IGNSSDOP)dop;
        }
#if OTHER_DOMAIN_VERSION // CS0161
        internal static object GetCartesianQuality(object setup) {
            // Delegates to the base importer so WGS84 Cartesian quality is derived in the same way
            // for every file version.
            return LandXml12FileImport.GetWGS84CartesianQuality((Alrinor.Sprout.Dom.Gnss.GNSSInstrumentSetup)setup);
        }
#endif
        internal static void SetMeasurementQuality(object measurement, object quality) {
            ((Alrinor.Sprout.Dom.Gnss.IGNSSMeasurement)measurement).Quality = (Alrinor.Sprout.Dom.IQuality)quality;
        }
        /// <summary>
        /// Baseline flags are computed from the whole GPS position element, not copied from one
        /// attribute.
        /// </summary>
        internal static Alrinor.Sprout.Dom.Gnss.GNSSBaselineFlags ConvertToBaselineFlags(object position) {
            return ToBaseLineFlags((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPosition)position);
        }
        internal static void SetBaselineFlags(object measurement, Alrinor.Sprout.Dom.Gnss.GNSSBaselineFlags flags) {
            ((Alrinor.Sprout.Dom.Gnss.IGNSSMeasurement)measurement).BaselineFlags = flags;
        }
        internal static Alrinor.Sprout.Dom.Gnss.PositionKind GetPositionKind(object setup) {
            // The position kind is derived from the whole setup rather than read from a single
            // field of the file.
            return Conversion.ToPositionKind((Alrinor.Sprout.Dom.Gnss.GNSSInstrumentSetup)setup);
        }
        internal static void SetPositionKind(object measurement, Alrinor.Sprout.Dom.Gnss.PositionKind kind) {
            ((Alrinor.Sprout.Dom.Gnss.IGNSSMeasurement)measurement).PositionKind = kind;
        }
        internal static object GetSetupPosition(object setup) {
            return Alrinor.Sprout.Dom.SetupExtensions.Position((Alrinor.Sprout.Dom.ISetup)setup);
        }
        /// <summary>
        /// Lets callers decide whether the position needs the WGS84 ellipsoidal to Cartesian
        /// conversion before its coordinates are used as baseline components.
        /// </summary>
        internal static bool IsEllipsoidal(object position) {
            return Alrinor.Sprout.Dom.PositionExtensions.IsEllipsoidal((Alrinor.Sprout.Dom.IPosition)position);
        }
        /// <summary>
        /// Returns whether the conversion succeeded, so callers should test the result before
        /// reading X, Y and Z as Cartesian values.
        /// </summary>
        internal static bool ConvertToCartesian(object position) {
            return Alrinor.Sprout.Dom.PositionExtensions.ConvertWGS84EllipsoidalToCartesian((Alrinor.Sprout.Dom.IPosition)position);
        }
        /// <summary>
        /// The point is cast to Point3, so the position must already be a Point3 when it is passed
        /// in.
        /// </summary>
        internal static double GetX(object point) {
            return ((Alrinor.Sprout.Geometry.Shapes.Point3)point).GetX();
        }
        internal static void SetDX(object measurement, double value) {
            ((Alrinor.Sprout.Dom.Gnss.IGNSSMeasurement)measurement).DX = value;
        }
        internal static double GetY(object point) {
            return ((Alrinor.Sprout.Geometry.Shapes.Point3)point).GetY();
        }
        internal static void SetDY(object measurement, double value) {
            ((Alrinor.Sprout.Dom.Gnss.IGNSSMeasurement)measurement).DY = value;
        }
        internal static double GetZ(object point) {
            return ((Alrinor.Sprout.Geometry.Shapes.Point3)point).GetZ();
        }
        internal static object GetSatelliteInfo(object position) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPosition)position).SatelliteInfo;
        }
        /// <summary>
        /// Copies the per-system satellite counts onto the baseline; the Specified guards above
        /// decide which of them are present.
        /// </summary>
        internal static void ApplySatelliteInfo(object satelliteInfo, object baseline) {
            ProcessGNSSSatelliteInfo((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)satelliteInfo, (Alrinor.Sprout.Dom.Gnss.IGNSSBaseline)baseline);
        }
        /// <summary>
        /// Works from the SV info already placed on the baseline, so the satellite info should be
        /// applied first.
        /// </summary>
        internal static void DetermineSystemUsed(object baseline) {
            Alrinor.Sprout.Dom.GNSSBaselineExtensions.DetermineSystemUsed((Alrinor.Sprout.Dom.Gnss.IGNSSBaseline)baseline);
        }
        /// <summary>
        /// Also reads the SV info already set on the baseline, so the same ordering applies.
        /// </summary>
        internal static void DetermineSystemUsedToFix(object baseline) {
            Alrinor.Sprout.Dom.GNSSBaselineExtensions.DetermineSystemUsedToFix((Alrinor.Sprout.Dom.Gnss.IGNSSBaseline)baseline);
        }
        /// <summary>
        /// The chip window coordinates are returned as objects; callers build a Vector2D from them
        /// for SetChipWindowPosition.
        /// </summary>
        internal static object GetChipWindowYPosition(object chipWindow) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyTPSCalibrationChipWindow)chipWindow).Yposition;
        }
        internal static object GetChipWindowXPosition(object chipWindow) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyTPSCalibrationChipWindow)chipWindow).Xposition;
        }
        internal static void SetChipWindowPosition(object chipWindow, Alrinor.Sprout.Math.Vector2D position) {
            ((Alrinor.Sprout.Dom.Imaging.ChipWindow)chipWindow).Position = position;
        }
        internal static object GetChipWindowHeight(object chipWindow) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyTPSCalibrationChipWindow)chipWindow).ChipWindowHeight;
        }
        internal static void SetChipWindowHeight(object chipWindow, double height) {
            ((Alrinor.Sprout.Dom.Imaging.ChipWindow)chipWindow).Height = height;
        }
        internal static object GetChipWindowWidth(object chipWindow) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyTPSCalibrationChipWindow)chipWindow).ChipWindowWidth;
        }
        internal static void SetChipWindowWidth(object chipWindow, double width) {
            ((Alrinor.Sprout.Dom.Imaging.ChipWindow)chipWindow).Width = width;
        }
        /// <summary>
        /// PixelSize is returned as object; callers must convert it before passing it to
        /// SetXPixelSize, which takes a double.
        /// </summary>
        internal static object GetPixelSize(object cameraInfo) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyTPSCalibrationCameraInfo)cameraInfo).PixelSize;
        }
        internal static void SetXPixelSize(object calibration, double value) {
            ((Alrinor.Sprout.Dom.Imaging.CameraCalibration)calibration).XPixelSize = value;
        }
        internal static double GetPixelScale(object cameraInfo) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyTPSCalibrationCameraInfo)cameraInfo).PixelScale;
        }
        /// <summary>
        /// NaN never compares equal to itself, so a test such as value == double.NaN is always
        /// false; this check is the only reliable way to detect a missing pixel scale.
        /// </summary>
        internal static bool IsNaN(double value) {
            return double.IsNaN(value);
        }
        internal static void SetYPixelScale(object calibration, double value) {
            ((Alrinor.Sprout.Dom.Imaging.CameraCalibration)calibration).YPixelScale = value;
        }
        /// <summary>
        /// Returned as object; SetCalibrationHeight and SetCalibrationWidth take int, so the caller
        /// must convert it.
        /// </summary>
        internal static object GetChipDimensionHeight(object cameraInfo) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyTPSCalibrationCameraInfo)cameraInfo).ChipDimensionHeight;
        }
        internal static void SetCalibrationHeight(object calibration, int height) {
            ((Alrinor.Sprout.Dom.Imaging.CameraCalibration)calibration).Height = height;
        }
        internal static void SetCalibrationWidth(object calibration, int width) {
            ((Alrinor.Sprout.Dom.Imaging.CameraCalibration)calibration).Width = width;
        }
        internal static double GetDistortionK2(object cameraInfo) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyTPSCalibrationCameraInfo)cameraInfo).DistortionK2;
        }
        internal static void SetK1(object calibration, double value) {
            ((Alrinor.Sprout.Dom.Imaging.CameraCalibration)calibration).K1 = value;
        }
        internal static void SetK2(object calibration, double value) {
            ((Alrinor.Sprout.Dom.Imaging.CameraCalibration)calibration).K2 = value;
        }
        internal static object GetCameraChipWindow(object cameraInfo) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyTPSCalibrationCameraInfo)cameraInfo).ChipWindow;
        }
        internal static double GetExteriorProjectionCenterX(object orientation) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.TPSImageExteriorOrientation)orientation).ProjectionCenterX;
        }
        internal static double GetExteriorProjectionCenterY(object orientation) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.TPSImageExteriorOrientation)orientation).ProjectionCenterY;
        }
        /// <summary>
        /// The exterior orientation takes a three-dimensional point, while only X and Y projection
        /// centres are read from the file here.
        /// </summary>
        internal static void SetExteriorPrincipalPoint(object orientation, Alrinor.Sprout.Math.Vector3D point) {
            ((Alrinor.Sprout.Dom.Imaging.ExteriorOrientation)orientation).PrincipalPoint = point;
        }
        internal static double GetExteriorPhi(object orientation) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.TPSImageExteriorOrientation)orientation).Phi;
        }
        internal static void SetExteriorPhi(object orientation, double value) {
            ((Alrinor.Sprout.Dom.Imaging.ExteriorOrientation)orientation).Phi = value;
        }
        internal static double GetExteriorTheta(object orientation) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.TPSImageExteriorOrientation)orientation).Theta;
        }
        internal static void SetExteriorTheta(object orientation, double value) {
            ((Alrinor.Sprout.Dom.Imaging.ExteriorOrientation)orientation).Theta = value;
        }
        internal static double GetExteriorKappa(object orientation) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.TPSImageExteriorOrientation)orientation).Kappa;
        }
        internal static void SetExteriorKappa(object orientation, double value) {
            ((Alrinor.Sprout.Dom.Imaging.ExteriorOrientation)orientation).Kappa = value;
        }
        internal static double GetCameraProjectionCenterX(object cameraInfo) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyTPSCalibrationCameraInfo)cameraInfo).ProjectionCenterX;
        }
        internal static double GetCameraProjectionCenterY(object cameraInfo) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyTPSCalibrationCameraInfo)cameraInfo).ProjectionCenterY;
        }
        internal static double GetCameraPhi(object cameraInfo) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyTPSCalibrationCameraInfo)cameraInfo).Phi;
        }
        internal static double GetCameraTheta(object cameraInfo) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyTPSCalibrationCameraInfo)cameraInfo).Theta;
        }
        internal static double GetCameraKappa(object cameraInfo) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyTPSCalibrationCameraInfo)cameraInfo).Kappa;
        }
        internal static object GetDocFileFormat(object docFileRef) {
            return ((Alrinor.Sprout.Data.LandXml.V12.DocFileRef)docFileRef).fileFormat;
        }
        internal static object GetDocFileLocation(object docFileRef) {
            return ((Alrinor.Sprout.Data.LandXml.V12.DocFileRef)docFileRef).location;
        }
        internal static object GetImageName(object image) {
            return ((Alrinor.Sprout.Dom.Imaging.Image)image).Name;
        }
        /// <summary>
        /// Accepts a string path; an argument of any other type throws InvalidCastException.
        /// </summary>
        internal static bool HasExtension(object path) {
            return System.IO.Path.HasExtension((string)path);
        }
        /// <summary>
        /// The provider is passed explicitly so the formatted name does not depend on the current
        /// culture.
        /// </summary>
        internal static object FormatString(object provider, object format, object first, object second) {
            return string.Format((System.IFormatProvider)provider, (string)format, first, second);
        }
        /// <summary>
        /// Path.Combine throws ArgumentNullException if any part is null, so all three parts must
        /// be checked first.
        /// </summary>
        internal static object CombinePath(object first, object second, object third) {
            return System.IO.Path.Combine((string)first, (string)second, (string)third);
        }
        internal static double GetPrincipalPointY(object orientation) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyTPSCalibrationInteriorOrientation)orientation).PrincipalPntY;
        }
        internal static double GetPrincipalPointX(object orientation) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyTPSCalibrationInteriorOrientation)orientation).PrincipalPntX;
        }
        /// <summary>
        /// The interior principal point is two-dimensional and is built from PrincipalPntX and
        /// PrincipalPntY.
        /// </summary>
        internal static void SetInteriorPrincipalPoint(object orientation, Alrinor.Sprout.Math.Vector2D point) {
            ((Alrinor.Sprout.Dom.Imaging.InteriorOrientation)orientation).PrincipalPoint = point;
        }
        internal static double GetCrossHairPosX(object orientation) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyTPSCalibrationInteriorOrientation)orientation).CrossHairPosX;
        }
        internal static double GetCrossHairPosY(object orientation) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyTPSCalibrationInteriorOrientation)orientation).CrossHairPosY;
        }
        internal static double GetCameraConstant(object orientation) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyTPSCalibrationInteriorOrientation)orientation).CameraConstant;
        }
        internal static object GetPanoramaDocFileRef(object panoramaImage) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyInstrumentSetupPanoramaImage)panoramaImage).DocFileRef;
        }
        internal static object GetPanoramaName(object panorama) {
            return ((Alrinor.Sprout.Dom.Imaging.Panorama)panorama).Name;
        }
        internal static void SetImageName(object image, object name) {
            ((Alrinor.Sprout.Dom.Imaging.Image)image).Name = (string)name;
        }
        internal static void SetImageKind(object image, Alrinor.Sprout.Dom.Imaging.ImageKind kind) {
            ((Alrinor.Sprout.Dom.Imaging.Image)image).ImageKind = kind;
        }
        internal static void SetPanoramaImage(object panorama, object image) {
            ((Alrinor.Sprout.Dom.Imaging.Panorama)panorama).Image = (Alrinor.Sprout.Dom.Imaging.IImage)image;
        }
        internal static object GetPanoramaSequences(object panoramaImage) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyInstrumentSetupPanoramaImage)panoramaImage).PanoramaSequences;
        }
        internal static object GetSequenceImageRef(object sequences) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyInstrumentSetupPanoramaImagePanoramaSequences)sequences).ImageRef;
        }
        /// <summary>
        /// Returns the current flags so callers can combine them with new bits before writing them
        /// back through SetImageFlags instead of overwriting existing bits.
        /// </summary>
        internal static Alrinor.Sprout.Dom.Imaging.ImageFlags GetImageFlags(object image) {
            return ((Alrinor.Sprout.Dom.Imaging.Image)image).ImageFlags;
        }
        internal static void SetImageFlags(object image, Alrinor.Sprout.Dom.Imaging.ImageFlags flags) {
            ((Alrinor.Sprout.Dom.Imaging.Image)image).ImageFlags = flags;
        }
        internal static object GetCameraUniqueId(object cameraInfo) {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLSurveyTPSCalibrationCameraInfo)cameraInfo).uniqueID;
        }
    }
}
