using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using System;
using Hexagon = Alrinor.Sprout.Data.LandXml.HeXml.V12;
using LandXmlV12 = Alrinor.Sprout.Data.LandXml.V12;

namespace Alrinor.Sprout.Data.LandXml.Import
{
  internal sealed partial class HeXml12FileImport : LandXml12FileImport
  {
    /// <summary>
    /// All accessors in this class take object and cast internally. A wrong runtime type throws
    /// InvalidCastException, and a null argument throws NullReferenceException on the member
    /// access. Callers must pass the exact generated or model type named in each cast.
    /// </summary>
    internal static bool IsCoordinateSystemTypeSpecified( object coordinateSystem )
    {
      return ( (Hexagon.HexagonLandXMLCoordinateSystem) coordinateSystem ).typeSpecified;
    }

    internal static Hexagon.CoordinateSystemType GetCoordinateSystemType( object coordinateSystem )
    {
      return ( (Hexagon.HexagonLandXMLCoordinateSystem) coordinateSystem ).type;
    }

    /// <summary>
    /// Thin wrappers like this expose the private conversion helpers under internal names, so code
    /// outside this class can reach them without duplicating the mapping.
    /// </summary>
    internal static TransformationSetKind ConvertToTransformationSetKind( Hexagon.CoordinateSystemType hexagonCoordinateSystemType )
    {
      return ToTransformationSetKind( hexagonCoordinateSystemType );
    }

    internal static object GetCoordinateSystemProjectedTransformation( object coordinateSystem )
    {
      return ( (Hexagon.HexagonLandXMLCoordinateSystem) coordinateSystem ).ProjectedTransformation;
    }

    internal static object GetProjectionName( object projection )
    {
      return ( (Projection) projection ).Name;
    }

    internal static object GetProjectedTransformationName( object projectedTransformation )
    {
      return ( (Hexagon.HexagonLandXMLCoordinateSystemProjectedTransformation) projectedTransformation ).name;
    }

    internal static object GetProjectedTransformationHybrid3DTransformation( object projectedTransformation )
    {
      return ( (Hexagon.HexagonLandXMLCoordinateSystemProjectedTransformation) projectedTransformation ).Hybrid3DTransformation;
    }

    /// <summary>
    /// The projection is cast to IProjectionParam here, while SetTransformationSetProjection casts
    /// to IProjection. The two setters therefore need different projection objects.
    /// </summary>
    internal static void SetOnestepProjection( object onestep, object projection )
    {
      ( (IOnestep) onestep ).Projection = (IProjectionParam) projection;
    }

    internal static void SetTwostepProjection( object twostep, object projection )
    {
      ( (ITwostep) twostep ).Projection = (IProjectionParam) projection;
    }

    /// <summary>
    /// A null name passes through the string cast and is stored as null. Any other non-string type
    /// throws.
    /// </summary>
    internal static void SetTwostepOriginalProjectionName( object twostep, object name )
    {
      ( (ITwostep) twostep ).OriginalProjectionName = (string) name;
    }

    internal static object GetCoordinateSystemDatumTransformation( object coordinateSystem )
    {
      return ( (Hexagon.HexagonLandXMLCoordinateSystem) coordinateSystem ).DatumTransformation;
    }

    internal static object GetTransformationParam( object transformation )
    {
      return ( (Transformation) transformation ).TransformationParam;
    }

    internal static object GetTransformationName( object transformation )
    {
      return ( (Transformation) transformation ).Name;
    }

    internal static void SetTwostepOriginalDatumTransformationName( object twostep, object name )
    {
      ( (ITwostep) twostep ).OriginalDatumTransformationName = (string) name;
    }

    internal static object GetCoordinateSystemEllipsoid( object coordinateSystem )
    {
      return ( (Hexagon.HexagonLandXMLCoordinateSystem) coordinateSystem ).Ellipsoid;
    }

    internal static void SetTwostepEllipsoid( object twostep, object ellipsoid )
    {
      ( (ITwostep) twostep ).Ellipsoid = (IEllipsoid) ellipsoid;
    }

    internal static object GetCoordinateSystemName( object coordinateSystem )
    {
      return ( (Hexagon.HexagonLandXMLCoordinateSystem) coordinateSystem ).name;
    }

    internal static void SetTransformationSetName( object transformationSet, object name )
    {
      ( (TransformationSet) transformationSet ).Name = (string) name;
    }

    internal static TransformationSetKind GetTransformationSetKind( object transformationSet )
    {
      return ( (TransformationSet) transformationSet ).TransformationSetKind;
    }

    internal static void SetTransformationSetEllipsoid( object transformationSet, object ellipsoid )
    {
      ( (TransformationSet) transformationSet ).Ellipsoid = (IEllipsoid) ellipsoid;
    }

    internal static object GetCoordinateSystemProjection( object coordinateSystem )
    {
      return ( (Hexagon.HexagonLandXMLCoordinateSystem) coordinateSystem ).Projection;
    }

    internal static void SetTransformationSetProjection( object transformationSet, object projection )
    {
      ( (TransformationSet) transformationSet ).Projection = (IProjection) projection;
    }

    internal static void SetTransformationSetProjectedTransformation( object transformationSet, object transformation )
    {
      ( (TransformationSet) transformationSet ).ProjectedTransformation = (ITransformation) transformation;
    }

    internal static object GetCoordinateSystemGeoidModel( object coordinateSystem )
    {
      return ( (Hexagon.HexagonLandXMLCoordinateSystem) coordinateSystem ).GeoidModel;
    }

    internal static void SetTransformationSetGeoidModel( object transformationSet, object geoidModel )
    {
      ( (TransformationSet) transformationSet ).GeoidModel = (IGeoidModel) geoidModel;
    }

    internal static object GetCoordinateSystemCscsModel( object coordinateSystem )
    {
      return ( (Hexagon.HexagonLandXMLCoordinateSystem) coordinateSystem ).CsCsModel;
    }

    internal static void SetTransformationSetCscsModel( object transformationSet, object cscsModel )
    {
      ( (TransformationSet) transformationSet ).CscsModel = (ICscsModel) cscsModel;
    }

    internal static Hexagon.ResidualDistrKindType GetCoordinateSystemResidualDistributionKind( object coordinateSystem )
    {
      return ( (Hexagon.HexagonLandXMLCoordinateSystem) coordinateSystem ).residualDistributionKind;
    }

    internal static ResidualDistributionKind ConvertToResidualDistributionKind( Hexagon.ResidualDistrKindType hexagonResidualDistributionKind )
    {
      return ToResidualDistributionKind( hexagonResidualDistributionKind );
    }

    internal static void SetTransverseMercatorFalseE( object transverseMercator, double value )
    {
      ( (TransverseMercator) transverseMercator ).FalseE = value;
    }

    /// <summary>
    /// The raw projection parameters are returned unconverted. Angular ones such as lambda0 and
    /// zoneWidth go through ConvertToAngle before being set on the TransverseMercator.
    /// </summary>
    internal static double GetTransverseMercatorProjectionFalseN( object projection )
    {
      return ( (Hexagon.HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection) projection ).falseN;
    }

    internal static double GetTransverseMercatorProjectionLambda0( object projection )
    {
      return ( (Hexagon.HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection) projection ).lambda0;
    }

    internal static void SetTransverseMercatorLambda0( object transverseMercator, double value )
    {
      ( (TransverseMercator) transverseMercator ).Lambda0 = value;
    }

    internal static void SetTransverseMercatorPhi0( object transverseMercator, double value )
    {
      ( (TransverseMercator) transverseMercator ).Phi0 = value;
    }

    internal static double GetTransverseMercatorProjectionZoneWidth( object projection )
    {
      return ( (Hexagon.HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection) projection ).zoneWidth;
    }

    /// <summary>
    /// The unit must describe how the raw value is expressed in the file. For example, a zoneWidth
    /// read in degrees has to be passed with the degree unit, or the stored angle is off by that
    /// unit's factor.
    /// </summary>
    internal static double ConvertToAngle( double value, AngularUnit unit )
    {
      return value.ToAngle( unit );
    }

    internal static void SetTransverseMercatorZoneWidth( object transverseMercator, double value )
    {
      ( (TransverseMercator) transverseMercator ).ZoneWidth = value;
    }

    internal static double GetTransverseMercatorProjectionScale0( object projection )
    {
      return ( (Hexagon.HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection) projection ).scale0;
    }

    /// <summary>
    /// Receives the scale0 value read from the projection element.
    /// </summary>
    internal static void SetTransverseMercatorScale( object transverseMercator, double value )
    {
      ( (TransverseMercator) transverseMercator ).Scale = value;
    }

    internal static object GetHybrid3DApprox1DTransformation( object hybrid3DTransformation )
    {
      return ( (Hexagon.HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation) hybrid3DTransformation ).Approx1DTransformation;
    }

    /// <summary>
    /// Casts to the concrete Onestep class rather than IOnestep as SetOnestepProjection does, so
    /// other IOnestep implementations are rejected here.
    /// </summary>
    internal static void SetOnestepHeightTransformation( object onestep, object transformation )
    {
      ( (Onestep) onestep ).HeightTransformation = (ITransformationParam) transformation;
    }

    internal static object GetHybrid3DHelmert2DTransformation( object hybrid3DTransformation )
    {
      return ( (Hexagon.HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation) hybrid3DTransformation ).Helmert2DTransformation;
    }

    internal static object GetOnestepHeightTransformation( object onestep )
    {
      return ( (Onestep) onestep ).HeightTransformation;
    }

    internal static HeightKind GetApprox1DHeightKind( object approx1D )
    {
      return ( (Approx1D) approx1D ).HeightKind;
    }

    /// <summary>
    /// Casts to the concrete Twostep class, unlike the ITwostep-based setters above.
    /// </summary>
    internal static void SetTwostepHeightTransformation( object twostep, object transformation )
    {
      ( (Twostep) twostep ).HeightTransformation = (ITransformationParam) transformation;
    }

    internal static void SetTwostepPositionTransformation( object twostep, object transformation )
    {
      ( (Twostep) twostep ).PositionTransformation = (ITransformationParam) transformation;
    }

    internal static object GetTwostepHeightTransformation( object twostep )
    {
      return ( (Twostep) twostep ).HeightTransformation;
    }

    internal static void SetTwostepHeightKind( object twostep, HeightKind heightKind )
    {
      ( (Twostep) twostep ).HeightKind = heightKind;
    }

    internal static object GetCscsModelName( object cscsModel )
    {
      return ( (Hexagon.HexagonLandXMLCoordinateSystemCsCsModel) cscsModel ).name;
    }

    internal static object CreateCscsModelFrom( object cscsModel )
    {
      return CreateCscsModel( cscsModel );
    }

    internal static object GetGeoidModelName( object geoidModel )
    {
      return ( (Hexagon.HexagonLandXMLCoordinateSystemGeoidModel) geoidModel ).name;
    }

    internal static object CreateGeoidModelFrom( object geoidModel )
    {
      return CreateGeoidModel( geoidModel );
    }

    internal static object GetDatumTransformationName( object datumTransformation )
    {
      return ( (Hexagon.HexagonLandXMLCoordinateSystemDatumTransformation) datumTransformation ).name;
    }

    /// <summary>
    /// Items is returned untyped. Callers inspect each element's runtime type, such as a Polygon
    /// whose OuterBoundaryCount is read below.
    /// </summary>
    internal static object GetParcelItems( object parcel )
    {
      return ( (LandXmlV12.Parcel) parcel ).Items;
    }

    internal static int GetPolygonOuterBoundaryCount( object polygon )
    {
      return ( (Geometry.Shapes.Polygon) polygon ).OuterBoundaryCount;
    }

    internal static object GetParcelName( object parcel )
    {
      return ( (LandXmlV12.Parcel) parcel ).name;
    }

    internal static object GetParcelObjectId( object parcel )
    {
      return ( (LandXmlV12.Parcel) parcel ).oID;
    }

    internal static void SetFeatureId( object featureEntity, object featureId )
    {
      ( (FeatureEntity) featureEntity ).FeatureId = (string) featureId;
    }

    internal static object GetParcelFeature( object parcel )
    {
      return ( (LandXmlV12.Parcel) parcel ).Feature;
    }

    internal static object GetFeatureId( object featureEntity )
    {
      return ( (FeatureEntity) featureEntity ).FeatureId;
    }

    /// <summary>
    /// Throws InvalidCastException if the object is not IDisposable. Call it once the caller no
    /// longer uses the object.
    /// </summary>
    internal static void DisposeObject( object disposable )
    {
      ( (IDisposable) disposable ).Dispose();
    }

    internal static object GetLandXmlItems( object landXml )
    {
      return ( (LandXmlV12.LandXML) landXml ).Items;
    }

    internal static object GetPlanFeatureItems( object planFeature )
    {
      return ( (LandXmlV12.PlanFeature) planFeature ).Items;
    }

    internal static int GetPolylineCount( object polyline )
    {
      return ( (Geometry.Shapes.Polyline) polyline ).Count;
    }

    /// <summary>
    /// The index must lie in 0 to GetPolylineCount minus one, and the indexer decides what happens
    /// outside that range.
    /// </summary>
    internal static object GetPolylineItem( object polyline, int index )
    {
      return ( (Geometry.Shapes.Polyline) polyline )[ index ];
    }

    internal static object GetPlanFeatureName( object planFeature )
    {
      return ( (LandXmlV12.PlanFeature) planFeature ).name;
    }

    /// <summary>
    /// Returns false once the sequence is exhausted. Current is valid only after a true result.
    /// </summary>
    internal static bool MoveNextItem( object enumerator )
    {
      return ( (System.Collections.IEnumerator) enumerator ).MoveNext();
    }

    internal static object GetHexagonParcelName( object parcel )
    {
      return ( (Hexagon.HexagonLandXMLParcel) parcel ).name;
    }

    internal static object GetHexagonParcelOnboardImages( object parcel )
    {
      return ( (Hexagon.HexagonLandXMLParcel) parcel ).OnboardImages;
    }

    /// <summary>
    /// Returns the result of IImage.AddOwner unchanged, so the caller decides what a false result
    /// means.
    /// </summary>
    internal static bool AddImageOwner( object image, object owner )
    {
      return ( (IImage) image ).AddOwner( (IEntity) owner );
    }

    internal static object GetHexagonParcelAreaCode( object parcel )
    {
      return ( (Hexagon.HexagonLandXMLParcel) parcel ).AreaCode;
    }

    internal static Hexagon.LineStyleType GetAreaCodeStyle( object areaCode )
    {
      return ( (Hexagon.HexagonLandXMLParcelAreaCode) areaCode ).style;
    }

    internal static object GetHexagonPlanFeatureName( object planFeature )
    {
      return ( (Hexagon.HexagonLandXMLPlanFeature) planFeature ).name;
    }

    internal static object GetHexagonPlanFeatureOnboardImages( object planFeature )
    {
      return ( (Hexagon.HexagonLandXMLPlanFeature) planFeature ).OnboardImages;
    }

    /// <summary>
    /// Satellite counts are read as ulong while the GNSSSvInfo setters take int, so every caller
    /// narrows the value before storing it.
    /// </summary>
    internal static ulong GetGpsSatTracked( object satelliteInfo )
    {
      return ( (Hexagon.HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo) satelliteInfo ).GPSSatTracked;
    }

    internal static ulong GetGpsSatUsed( object satelliteInfo )
    {
      return ( (Hexagon.HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo) satelliteInfo ).GPSSatUsed;
    }

    /// <summary>
    /// Accepts an int count and stores it unchanged, with no range check here.
    /// </summary>
    internal static void SetSvUsedCount( object svInfo, int count )
    {
      ( (GNSSSvInfo) svInfo ).SvUsedCount = count;
    }

    /// <summary>
    /// As with every "Specified" accessor in this class, the matching value member holds its
    /// default when this is false. Gate each read on the flag so an absent element is not imported
    /// as zero.
    /// </summary>
    internal static bool IsGlonassSatTrackedSpecified( object satelliteInfo )
    {
      return ( (Hexagon.HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo) satelliteInfo ).GLONASSSatTrackedSpecified;
    }

    /// <summary>
    /// Has no Specified guard of its own. Callers decide from IsGlonassSatTrackedSpecified whether
    /// this count is meaningful.
    /// </summary>
    internal static ulong GetGlonassSatUsed( object satelliteInfo )
    {
      return ( (Hexagon.HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo) satelliteInfo ).GLONASSSatUsed;
    }

    internal static bool IsGalileoSatTrackedSpecified( object satelliteInfo )
    {
      return ( (Hexagon.HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo) satelliteInfo ).GALILEOSatTrackedSpecified;
    }

    internal static void SetSvAvailableCount( object svInfo, int count )
    {
      ( (GNSSSvInfo) svInfo ).SvAvailableCount = count;
    }

    /// <summary>
    /// Pair with IsGalileoSatTrackedSpecified for the same reason as the GLONASS count.
    /// </summary>
    internal static ulong GetGalileoSatUsed( object satelliteInfo )
    {
      return ( (Hexagon.HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo) satelliteInfo ).GALILEOSatUsed;
    }

    internal static void SetBaselineGlonassSvInfo( object baseline, object svInfo )
    {
      ( (IGNSSBaseline) baseline ).GlonassSvInfo = (IGNSSSvInfo) svInfo;
    }

    /// <summary>
    /// The networkSolution value is meaningful only when this flag is true.
    /// </summary>
    internal static bool IsNetworkSolutionSpecified( object rtkInfo )
    {
      return ( (Hexagon.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo) rtkInfo ).networkSolutionSpecified;
    }

    internal static bool GetNetworkSolution( object rtkInfo )
    {
      return ( (Hexagon.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo) rtkInfo ).networkSolution;
    }

    /// <summary>
    /// The insideRTKNetwork enum falls back to its first member when this flag is false.
    /// </summary>
    internal static bool IsInsideRtkNetworkSpecified( object rtkInfo )
    {
      return ( (Hexagon.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo) rtkInfo ).insideRTKNetworkSpecified;
    }

    internal static Hexagon.GNSSInsideNetwork GetInsideRtkNetwork( object rtkInfo )
    {
      return ( (Hexagon.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo) rtkInfo ).insideRTKNetwork;
    }

    /// <summary>
    /// The DOP members below follow the same pattern: read the value only after its Specified flag
    /// returns true.
    /// </summary>
    internal static bool IsGdopSpecified( object gpsQuality )
    {
      return ( (Hexagon.HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality) gpsQuality ).GDOPSpecified;
    }

    internal static double GetGdop( object gpsQuality )
    {
      return ( (Hexagon.HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality) gpsQuality ).GDOP;
    }

    internal static void SetGdop( object dop, double value )
    {
      ( (GNSSDOP) dop ).GDOP = value;
    }

    /// <summary>
    /// Only the flag is exposed for HDOP here. There is no matching getter in this part of the
    /// class.
    /// </summary>
    internal static bool IsHdopSpecified( object gpsQuality )
    {
      return ( (Hexagon.HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality) gpsQuality ).HDOPSpecified;
    }

    internal static void SetHdop( object dop, double value )
    {
      ( (GNSSDOP) dop ).HDOP = value;
    }

    internal static bool IsPdopSpecified( object gpsQuality )
    {
      return ( (Hexagon.HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality) gpsQuality ).PDOPSpecified;
    }

    internal static double GetPdop( object gpsQuality )
    {
      return ( (Hexagon.HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality) gpsQuality ).PDOP;
    }

    internal static void SetPdop( object dop, double value )
    {
      ( (GNSSDOP) dop ).PDOP = value;
    }

    internal static bool IsTdopSpecified( object gpsQuality )
    {
      return ( (Hexagon.HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality) gpsQuality ).TDOPSpecified;
    }

    internal static double GetTdop( object gpsQuality )
    {
      return ( (Hexagon.HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality) gpsQuality ).TDOP;
    }

    internal static void SetTdop( object dop, double value )
    {
      ( (GNSSDOP) dop ).TDOP = value;
    }

    internal static bool IsVdopSpecified( object gpsQuality )
    {
      return ( (Hexagon.HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality) gpsQuality ).VDOPSpecified;
    }

    internal static double GetVdop( object gpsQuality )
    {
      return ( (Hexagon.HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality) gpsQuality ).VDOP;
    }

    internal static object GetRtkInfoGpuid( object rtkInfo )
    {
      return ( (Hexagon.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo) rtkInfo ).GPUID;
    }

    internal static void SetNetworkConnectionGpuid( object networkConnection, object gpuid )
    {
      ( (IGNSSNetworkConnection) networkConnection ).GPUID = (string) gpuid;
    }

    internal static object GetRtkInfoIpAddress( object rtkInfo )
    {
      return ( (Hexagon.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo) rtkInfo ).ipAddress;
    }

    internal static object GetRtkInfoMountpoint( object rtkInfo )
    {
      return ( (Hexagon.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo) rtkInfo ).mountpoint;
    }

    internal static void SetNetworkConnectionMountPoint( object networkConnection, object mountPoint )
    {
      ( (IGNSSNetworkConnection) networkConnection ).MountPoint = (string) mountPoint;
    }

    internal static bool IsRtkInfoPortSpecified( object rtkInfo )
    {
      return ( (Hexagon.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo) rtkInfo ).portSpecified;
    }

    /// <summary>
    /// The port comes back as a long but SetNetworkConnectionPort takes an int, so the caller has
    /// to narrow it. Check portSpecified first, because without it this holds the serializer
    /// default rather than a value read from the file.
    /// </summary>
    internal static long GetRtkInfoPort( object rtkInfo )
    {
      return ( (Hexagon.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo) rtkInfo ).port;
    }

    /// <summary>
    /// Takes an int, narrower than the long read by GetRtkInfoPort.
    /// </summary>
    internal static void SetNetworkConnectionPort( object networkConnection, int port )
    {
      ( (IGNSSNetworkConnection) networkConnection ).Port = port;
    }

    internal static bool IsRtkInfoNetworkTypeSpecified( object rtkInfo )
    {
      return ( (Hexagon.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo) rtkInfo ).networkTypeSpecified;
    }

    internal static Hexagon.GNSSNetworkType GetRtkInfoNetworkType( object rtkInfo )
    {
      return ( (Hexagon.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo) rtkInfo ).networkType;
    }

    internal static NetworkCorrectionKind ConvertToNetworkCorrectionKind( Hexagon.GNSSNetworkType networkType )
    {
      return ToGNSSNetworkCorrectionKind( networkType );
    }

    internal static void SetNetworkConnectionNetworkCorrection( object networkConnection, NetworkCorrectionKind networkCorrection )
    {
      ( (IGNSSNetworkConnection) networkConnection ).NetworkCorrection = networkCorrection;
    }

    /// <summary>
    /// Reads IsValueCreated only, so it never forces the lazy connection to be built. It tells
    /// whether some earlier access already created the connection. The argument must be a
    /// Lazy&lt;IGNSSNetworkConnection&gt; exactly, not just an IGNSSNetworkConnection.
    /// </summary>
    internal static bool IsNetworkConnectionCreated( object lazyNetworkConnection )
    {
      return ( (Lazy<IGNSSNetworkConnection>) lazyNetworkConnection ).IsValueCreated;
    }

    /// <summary>
    /// The count is returned as an int with no Specified guard, unlike the reference-station count
    /// below.
    /// </summary>
    internal static int GetRtkInfoPositionCount( object rtkInfo )
    {
      return ( (Hexagon.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo) rtkInfo ).numRTKPositionUsed;
    }

    internal static void SetRoverInfoPositionCount( object roverInfo, int count )
    {
      ( (GNSSRtkRoverInfo) roverInfo ).PositionCount = count;
    }

    /// <summary>
    /// Check this before GetRtkInfoRefStationCount, since the count is otherwise a default.
    /// </summary>
    internal static bool IsRtkInfoRefStationCountSpecified( object rtkInfo )
    {
      return ( (Hexagon.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo) rtkInfo ).numRefStationUsedSpecified;
    }

    internal static int GetRtkInfoRefStationCount( object rtkInfo )
    {
      return ( (Hexagon.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo) rtkInfo ).numRefStationUsed;
    }

    /// <summary>
    /// Gate ConvertToCorrectionMessageFormat on this flag so a missing format is not converted.
    /// </summary>
    internal static bool IsRtkInfoDataFormatSpecified( object rtkInfo )
    {
      return ( (Hexagon.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo) rtkInfo ).dataFormatSpecified;
    }

    internal static CorrectionMessageFormat ConvertToCorrectionMessageFormat( Hexagon.GNSSRTKFormat dataFormat )
    {
      return ToCorrectionMessageFormat( dataFormat );
    }

    internal static void SetRoverInfoMessageFormat( object roverInfo, CorrectionMessageFormat messageFormat )
    {
      ( (GNSSRtkRoverInfo) roverInfo ).MessageFormat = messageFormat;
    }

    /// <summary>
    /// Builds the connection from the RTK info by delegating to ToGNSSNetworkConnection.
    /// </summary>
    internal static object CreateNetworkConnection( object rtkInfo )
    {
      return ToGNSSNetworkConnection( rtkInfo );
    }

    internal static void SetRoverInfoNetworkConnection( object roverInfo, object networkConnection )
    {
      ( (GNSSRtkRoverInfo) roverInfo ).NetworkConnection = (IGNSSNetworkConnection) networkConnection;
    }

    internal static object GetGpsSetupPosition( object gpsSetup )
    {
      return ( (Hexagon.HexagonLandXMLSurveyGPSSetup) gpsSetup ).GPSPosition;
    }

    internal static object GetGpsSetupUniqueId( object gpsSetup )
    {
      return ( (Hexagon.HexagonLandXMLSurveyGPSSetup) gpsSetup ).uniqueID;
    }

    internal static object GetRtkInfoReferenceRef( object rtkInfo )
    {
      return ( (Hexagon.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo) rtkInfo ).referenceRef;
    }

    /// <summary>
    /// Delegates to ToGNSSRtkRoverInfo. Assign the result to a setup with SetSetupRtkRoverInfo.
    /// </summary>
    internal static object CreateRtkRoverInfo( object rtkInfo )
    {
      return ToGNSSRtkRoverInfo( rtkInfo );
    }

    internal static void SetSetupRtkRoverInfo( object setup, object roverInfo )
    {
      ( (GNSSInstrumentSetup) setup ).RtkRoverInfo = (IGNSSRtkRoverInfo) roverInfo;
    }

    internal static void SetMeasurementSource( object measurement, object setup )
    {
      ( (MeasurementEntity) measurement ).Source = (ISetup) setup;
    }

    internal static object GetGpsPositionQuality( object gpsPosition )
    {
      return ( (Hexagon.HexagonLandXMLSurveyGPSSetupGPSPosition) gpsPosition ).GPSQuality;
    }

    /// <summary>
    /// Delegates to ToGNSSDOP. Assign the result to a baseline with SetBaselineDop.
    /// </summary>
    internal static object CreateDop( object gpsQuality )
    {
      return ToGNSSDOP( gpsQuality );
    }

    internal static void SetBaselineDop( object baseline, object dop )
    {
      ( (IGNSSBaseline) baseline ).DOP = (IGNSSDOP) dop;
    }

    /// <summary>
    /// Derives quality from the setup through GetWGS84CartesianQuality, and the result is assigned
    /// with SetMeasurementQuality.
    /// </summary>
#if OTHER_DOMAIN_VERSION
    internal static object GetSetupWgs84CartesianQuality( object setup )
    {
#if OTHER_DOMAIN_VERSION
      return GetWGS84CartesianQuality( (GNSSInstrumentSetup) setup );
#endif
    }
#endif

    internal static void SetMeasurementQuality( object measurement, object quality )
    {
      ( (IGNSSMeasurement) measurement ).Quality = (IQuality) quality;
    }

    internal static GNSSBaselineFlags CreateBaselineFlags( object source )
    {
      return ToBaseLineFlags( source );
    }

    internal static void SetMeasurementBaselineFlags( object measurement, GNSSBaselineFlags baselineFlags )
    {
      ( (IGNSSMeasurement) measurement ).BaselineFlags = baselineFlags;
    }

    /// <summary>
    /// The position kind is computed from the whole setup by Conversion.ToPositionKind, not read
    /// from a single field.
    /// </summary>
    internal static PositionKind GetSetupPositionKind( object setup )
    {
      return Conversion.ToPositionKind( (GNSSInstrumentSetup) setup );
    }

    internal static void SetMeasurementPositionKind( object measurement, PositionKind positionKind )
    {
      ( (IGNSSMeasurement) measurement ).PositionKind = positionKind;
    }

    /// <summary>
    /// Position() is evaluated on every call rather than cached here.
    /// </summary>
    internal static object GetSetupPosition( object setup )
    {
      return ( (ISetup) setup ).Position();
    }

    internal static bool IsEllipsoidalPosition( object position )
    {
      return ( (IPosition) position ).IsEllipsoidal();
    }
  }
}
