/*
 * Static, object-typed accessors that each cast their argument to one schema, domain or interface
 * type and read or write a single member, or forward to a helper of this class. Most getters read
 * the HeXML 2018 schema classes, such as the HexagonLandXML point, quality, coordinate and parcel
 * types. Most setters write domain objects: TransverseMercator, Onestep, Twostep, coordinate
 * reference systems, positions, qualities, images and technical points. A caller moves a value by
 * pairing a getter with a setter, such as GetPhi0 with SetPhi0, converting between enum types
 * where the two sides differ. No state is held. An argument of the wrong type throws
 * InvalidCastException at the cast.
 */
using Alrinor.Sprout.Data.LandXml.HeXml.V18;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Averaging;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Math.Units;

using Hexagon = Alrinor.Sprout.Data.LandXml.HeXml.V18;

namespace Alrinor.Sprout.Data.LandXml.Import
{
  /// <summary>
  /// An importer for the HeXML 2018 flavor of LandXML.
  /// </summary>
  internal sealed partial class HeXml18FileImport : LandXml12FileImport
  {
    /// <summary>
    /// Reads phi0 from the schema transverse Mercator element, while SetPhi0 writes the domain
    /// TransverseMercator, so the two calls take different objects. The value is returned exactly
    /// as stored, and ToAngle is available for any unit conversion.
    /// </summary>
    internal static double GetPhi0(object projection)
    {
      return ((HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection)projection).phi0;
    }
    internal static void SetPhi0(object projection, double value)
    {
      ((TransverseMercator)projection).Phi0 = value;
    }
    internal static double GetZoneWidth(object projection)
    {
      return ((HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection)projection).zoneWidth;
    }
    /// <summary>
    /// The call is fully qualified because an unqualified ToAngle(value, unit) inside this class
    /// would bind to this same method and recurse until the stack overflows.
    /// </summary>
    internal static double ToAngle(double value, AngularUnit unit)
    {
      return Alrinor.Sprout.Math.Units.UnitExtensions.ToAngle(value, unit);
    }
    internal static void SetZoneWidth(object projection, double value)
    {
      ((TransverseMercator)projection).ZoneWidth = value;
    }
    internal static double GetScale0(object projection)
    {
      return ((HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection)projection).scale0;
    }
    /// <summary>
    /// Together with GetHelmert2DTransformation, splits one hybrid 3D transformation into a height
    /// part and a position part. These suit SetOnestepHeightTransformation and
    /// SetOnestepPositionTransformation.
    /// </summary>
    internal static object GetApprox1DTransformation(object transformation)
    {
      return ((HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation)transformation).Approx1DTransformation;
    }
    /// <summary>
    /// The value must be an ITransformationParam or null; any other type throws here rather than
    /// when the onestep is used later.
    /// </summary>
    internal static void SetOnestepHeightTransformation(object onestep, object value)
    {
      ((Onestep)onestep).HeightTransformation = (ITransformationParam)value;
    }
    internal static object GetHelmert2DTransformation(object transformation)
    {
      return ((HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation)transformation).Helmert2DTransformation;
    }
    internal static void SetOnestepPositionTransformation(object onestep, object value)
    {
      ((Onestep)onestep).PositionTransformation = (ITransformationParam)value;
    }
    internal static object GetOnestepHeightTransformation(object onestep)
    {
      return ((Onestep)onestep).HeightTransformation;
    }
    /// <summary>
    /// Every HeightKind accessor here uses the same enum type, including SetOnestepHeightKind,
    /// SetTwostepHeightKind and SetCrsHeightKind, so this result can be passed straight through
    /// without mapping.
    /// </summary>
    internal static HeightKind GetApprox1DHeightKind(object approx1D)
    {
      return ((Approx1D)approx1D).HeightKind;
    }
    internal static void SetOnestepHeightKind(object onestep, HeightKind value)
    {
      ((Onestep)onestep).HeightKind = value;
    }

    internal static void SetTwostepPositionTransformation(object twostep, object value)
    {
      ((Twostep)twostep).PositionTransformation = (ITransformationParam)value;
    }

    internal static void SetTwostepHeightKind(object twostep, HeightKind value)
    {
      ((Twostep)twostep).HeightKind = value;
    }
    /// <summary>
    /// Lets object-typed callers reach CreateCscsModel; the source is forwarded uncast, so any type
    /// check happens inside that helper.
    /// </summary>
    internal static object CallCreateCscsModel(object source)
    {
      return CreateCscsModel(source);
    }

    /// <summary>
    /// Needs only the LandXML root type, whereas GetApplicationResults needs the object to be a
    /// HexagonLandXML.
    /// </summary>
    internal static object GetLandXmlItems(object landXml)
    {
      return ((LandXML)landXml).Items;
    }

    internal static void SetDataFormat(object dataSource, object value)
    {
      ((DataSource)dataSource).DataFormat = (string)value;
    }

    internal static object GetTpsSettings(object context)
    {
      return ((DataContext)context).TPSSettings;
    }

    internal static object GetLevelSettings(object context)
    {
      return ((DataContext)context).LevelSettings;
    }

    /// <summary>
    /// The unit must implement ICatalogOperationUnit; the flush happens immediately, on the
    /// caller's thread.
    /// </summary>
    internal static void FlushCatalogOperationUnit(object unit)
    {
      ((Alrinor.Sprout.Persistence.Contracts.ICatalogOperationUnit)unit).Flush();
    }
    /// <summary>
    /// Names come back as object, so a null name stays null and a caller needing a string casts it
    /// back.
    /// </summary>
    internal static object GetEllipsoidName(object ellipsoid)
    {
      return ((HexagonLandXMLCoordinateSystemEllipsoid)ellipsoid).name;
    }
    internal static object GetGeoidModelName(object geoidModel)
    {
      return ((HexagonLandXMLCoordinateSystemGeoidModel)geoidModel).name;
    }
    internal static object GetProjectionName(object projection)
    {
      return ((HexagonLandXMLCoordinateSystemProjection)projection).name;
    }
    internal static object GetProjectedTransformationName(object transformation)
    {
      return ((HexagonLandXMLCoordinateSystemProjectedTransformation)transformation).name;
    }
    /// <summary>
    /// The schema CoordSysKind differs from the CoordinateSystemKind taken by
    /// SetCrsCoordinateSystem, so the caller maps one enum onto the other.
    /// </summary>
    internal static CoordSysKind GetOriginalCoordSysKind(object coordinates)
    {
      return ((CoordinateTypeCoordinates)coordinates).originalCoordSysKind;
    }
    /// <summary>
    /// Writes through the concrete CoordinateReferenceSystem. SetReferenceSystemCoordinateSystem
    /// sets the same property through ICoordinateReferenceSystem and so accepts any implementation.
    /// </summary>
    internal static void SetCrsCoordinateSystem(object crs, CoordinateSystemKind value)
    {
      ((CoordinateReferenceSystem)crs).CoordinateSystem = value;
    }

    /// <summary>
    /// Qualified with the Hexagon alias because two GeodeticDatumKind enums are in scope. This
    /// returns the schema enum, while SetCrsGeodeticDatum and SetReferenceSystemGeodeticDatum take
    /// the domain enum, so the caller maps between them.
    /// </summary>
    internal static Hexagon.GeodeticDatumKind GetOriginalGeodeticDatumKind(object coordinates)
    {
      return ((CoordinateTypeCoordinates)coordinates).originalGeodeticDatumKind;
    }
    internal static void SetCrsGeodeticDatum(object crs, Alrinor.Sprout.Dom.GeodeticDatumKind value)
    {
      ((CoordinateReferenceSystem)crs).GeodeticDatum = value;
    }

    internal static void SetCrsHeightKind(object crs, HeightKind value)
    {
      ((CoordinateReferenceSystem)crs).HeightKind = value;
    }

    /// <summary>
    /// Annotation values are returned as object. SetAnnotation1 and SetAnnotation4 cast back to
    /// string, so only a string or null can be stored.
    /// </summary>
    internal static object GetAnnotation1(object annotations)
    {
      return ((HexagonLandXMLPointAnnotations)annotations).annotation1;
    }

    internal static void SetAnnotation1(object pointInfo, object value)
    {
      ((IPointInfo)pointInfo).Annotation1 = (string)value;
    }

    internal static object GetAnnotation2(object annotations)
    {
      return ((HexagonLandXMLPointAnnotations)annotations).annotation2;
    }

    internal static object GetAnnotation3(object annotations)
    {
      return ((HexagonLandXMLPointAnnotations)annotations).annotation3;
    }

    internal static object GetAnnotation4(object annotations)
    {
      return ((HexagonLandXMLPointAnnotations)annotations).annotation4;
    }

    internal static void SetAnnotation4(object pointInfo, object value)
    {
      ((IPointInfo)pointInfo).Annotation4 = (string)value;
    }
    /// <summary>
    /// Maps the point class alone. When IsSubclassSpecified is true, CallToPointRoleWithSubclass
    /// can take the subclass into account as well.
    /// </summary>
    internal static PointRole CallToPointRole(PointClassType hexagonPointClass)
    {
      return ToPointRole(hexagonPointClass);
    }

    /// <summary>
    /// This is the schema point's uniqueID; GetPointId reads the id of the domain abstract point
    /// instead.
    /// </summary>
    internal static object GetPointUniqueId(object point)
    {
      return ((HexagonLandXMLPoint)point).uniqueID;
    }
    /// <summary>
    /// Requires the concrete TechnicalPoint, whereas SetPointRole and SetAveragingUsage accept any
    /// ITechnicalPoint. The value must be an IAbstractPoint or null.
    /// </summary>
    internal static void SetAbstractPoint(object technicalPoint, object value)
    {
      ((TechnicalPoint)technicalPoint).AbstractPoint = (IAbstractPoint)value;
    }

    internal static PointClassType GetPointClass(object point)
    {
      return ((HexagonLandXMLPoint)point).@class;
    }

    internal static object GetAbstractPoint(object technicalPoint)
    {
      return ((TechnicalPoint)technicalPoint).AbstractPoint;
    }

    internal static object GetPointId(object abstractPoint)
    {
      return ((IAbstractPoint)abstractPoint).PointId;
    }
    /// <summary>
    /// Reads the schema point quality; SetMeanError writes the result to a domain Quality.
    /// </summary>
    internal static double GetMeanError(object quality)
    {
      return ((HexagonLandXMLPointPointQuality)quality).MeanError;
    }

    /// <summary>
    /// The cofactor getters such as GetQxy return the field whatever this flag holds. A caller that
    /// must tell an absent cofactor from a stored zero therefore checks the flag first.
    /// </summary>
    internal static bool IsQxySpecified(object quality)
    {
      return ((HexagonLandXMLPointPointQuality)quality).QxySpecified;
    }

    internal static bool IsQxzSpecified(object quality)
    {
      return ((HexagonLandXMLPointPointQuality)quality).QxzSpecified;
    }

    internal static bool IsQyySpecified(object quality)
    {
      return ((HexagonLandXMLPointPointQuality)quality).QyySpecified;
    }

    internal static bool IsQyzSpecified(object quality)
    {
      return ((HexagonLandXMLPointPointQuality)quality).QyzSpecified;
    }

    internal static bool IsQzzSpecified(object quality)
    {
      return ((HexagonLandXMLPointPointQuality)quality).QzzSpecified;
    }

    /// <summary>
    /// Casts to the concrete Quality, unlike the SetQ setters, which accept any IQuality. Another
    /// IQuality implementation throws here.
    /// </summary>
    internal static void SetMeanError(object quality, double value)
    {
      ((Quality)quality).MeanError = value;
    }

    internal static void SetPositionQuality(object position, object value)
    {
      ((IPosition)position).Quality = (IQuality)value;
    }

    internal static bool IsQxxSpecified(object quality)
    {
      return ((HexagonLandXMLPointPointQuality)quality).QxxSpecified;
    }

    /// <summary>
    /// Schema axis letters map to matrix indices as x=1, y=2, z=3. For example, Qxx goes to Q11,
    /// Qxy to Q12, Qyy to Q22 and Qyz to Q23, which leaves Q13 and Q33 for the xz and zz terms.
    /// </summary>
    internal static double GetQxx(object quality)
    {
      return ((HexagonLandXMLPointPointQuality)quality).Qxx;
    }

    internal static void SetQ11(object quality, double value)
    {
      ((IQuality)quality).Q11 = value;
    }
    internal static double GetQxy(object quality)
    {
      return ((HexagonLandXMLPointPointQuality)quality).Qxy;
    }

    internal static void SetQ12(object quality, double value)
    {
      ((IQuality)quality).Q12 = value;
    }

    internal static void SetQ13(object quality, double value)
    {
      ((IQuality)quality).Q13 = value;
    }

    internal static double GetQyy(object quality)
    {
      return ((HexagonLandXMLPointPointQuality)quality).Qyy;
    }

    internal static void SetQ22(object quality, double value)
    {
      ((IQuality)quality).Q22 = value;
    }
    internal static double GetQyz(object quality)
    {
      return ((HexagonLandXMLPointPointQuality)quality).Qyz;
    }

    internal static void SetQ23(object quality, double value)
    {
      ((IQuality)quality).Q23 = value;
    }

    internal static void SetQ33(object quality, double value)
    {
      ((IQuality)quality).Q33 = value;
    }
    /// <summary>
    /// Interface counterpart of SetCrsCoordinateSystem; it accepts any ICoordinateReferenceSystem.
    /// </summary>
    internal static void SetReferenceSystemCoordinateSystem(object crs, CoordinateSystemKind value)
    {
      ((ICoordinateReferenceSystem)crs).CoordinateSystem = value;
    }

    /// <summary>
    /// The Cartesian values are read without any Specified check, so a double always comes back.
    /// IsNaN lets the caller test it before calling SetPositionX.
    /// </summary>
    internal static double GetCartesianX(object coordinate)
    {
      return ((CartesianCoordinateType)coordinate).x;
    }

    /// <summary>
    /// NaN compares unequal to everything, itself included, so value == double.NaN is always false
    /// and this call is the only reliable test.
    /// </summary>
    internal static bool IsNaN(double value)
    {
      return double.IsNaN(value);
    }

    internal static void SetPositionX(object position, double value)
    {
      ((IPosition)position).X = value;
    }

    internal static double GetCartesianY(object coordinate)
    {
      return ((CartesianCoordinateType)coordinate).y;
    }
    internal static void SetPositionY(object position, double value)
    {
      ((IPosition)position).Y = value;
    }

    internal static double GetCartesianZ(object coordinate)
    {
      return ((CartesianCoordinateType)coordinate).z;
    }
    internal static void SetPositionZ(object position, double value)
    {
      ((IPosition)position).Z = value;
    }

    /// <summary>
    /// Geodetic values are each paired with a Specified flag, but GetLatitude and
    /// GetGeodeticEllipsoidHeight return the field regardless of that flag.
    /// </summary>
    internal static bool IsGeodeticEllipsoidHeightSpecified(object coordinate)
    {
      return ((GeodeticCoordinateType)coordinate).hghtESpecified;
    }

    internal static bool IsLatitudeSpecified(object coordinate)
    {
      return ((GeodeticCoordinateType)coordinate).latSpecified;
    }

    internal static double GetLatitude(object coordinate)
    {
      return ((GeodeticCoordinateType)coordinate).lat;
    }

    internal static bool IsLongitudeSpecified(object coordinate)
    {
      return ((GeodeticCoordinateType)coordinate).lonSpecified;
    }
    internal static double GetGeodeticEllipsoidHeight(object coordinate)
    {
      return ((GeodeticCoordinateType)coordinate).hghtE;
    }

    internal static void SetReferenceSystemGeodeticDatum(object crs, Alrinor.Sprout.Dom.GeodeticDatumKind value)
    {
      ((ICoordinateReferenceSystem)crs).GeodeticDatum = value;
    }

    /// <summary>
    /// Grid coordinates hold two heights, hghtE and hghthO, each with its own flag. A grid point
    /// may therefore carry the ellipsoid height, the orthometric height, both or neither.
    /// </summary>
    internal static bool IsGridEllipsoidHeightSpecified(object coordinate)
    {
      return ((GridCoordinateType)coordinate).hghtESpecified;
    }

    /// <summary>
    /// As with the geodetic getters, GetNorthing and GetEasting return the field whether or not
    /// their flags are set.
    /// </summary>
    internal static bool IsNorthingSpecified(object coordinate)
    {
      return ((GridCoordinateType)coordinate).nSpecified;
    }

    internal static double GetNorthing(object coordinate)
    {
      return ((GridCoordinateType)coordinate).n;
    }

    internal static bool IsEastingSpecified(object coordinate)
    {
      return ((GridCoordinateType)coordinate).eSpecified;
    }
    internal static double GetEasting(object coordinate)
    {
      return ((GridCoordinateType)coordinate).e;
    }

    internal static bool IsGridOrthometricHeightSpecified(object coordinate)
    {
      return ((GridCoordinateType)coordinate).hghthOSpecified;
    }

    internal static double GetGridOrthometricHeight(object coordinate)
    {
      return ((GridCoordinateType)coordinate).hghthO;
    }
    internal static double GetGridEllipsoidHeight(object coordinate)
    {
      return ((GridCoordinateType)coordinate).hghtE;
    }

    /// <summary>
    /// Survey-level TPS correction; GetTpsCorrectionInstrumentDetailsId then reads its instrument
    /// reference as object.
    /// </summary>
    internal static object GetTpsCorrection(object survey)
    {
      return ((HexagonLandXMLSurvey)survey).TPSCorrection;
    }

    internal static object GetTpsCorrectionInstrumentDetailsId(object correction)
    {
      return ((HexagonLandXMLSurveyTPSCorrection)correction).instrumentDetailsID;
    }

    internal static object GetRawObservations(object setup)
    {
      return ((HexagonLandXMLSurveyInstrumentSetup)setup).RawObservation;
    }

    internal static object GetTpsImages(object setup)
    {
      return ((HexagonLandXMLSurveyInstrumentSetup)setup).TPSImage;
    }

    /// <summary>
    /// Needs the concrete Image, with a value that is an ISetup or null. AddImageOwner, by
    /// contrast, works on any IImage.
    /// </summary>
    internal static void SetImageInstrumentSetup(object image, object value)
    {
      ((Image)image).InstrumentSetup = (ISetup)value;
    }
    internal static object GetCameraType(object cameraInfo)
    {
      return ((HexagonLandXMLSurveyTPSCalibrationCameraInfo)cameraInfo).CameraType;
    }
    /// <summary>
    /// The camera type is forwarded uncast, so ToCameraKind alone decides how each value maps to a
    /// CameraKind.
    /// </summary>
    internal static CameraKind CallToCameraKind(object cameraType)
    {
      return ToCameraKind(cameraType);
    }
    internal static void SetImageCameraKind(object image, CameraKind value)
    {
      ((Image)image).CameraKind = value;
    }
    internal static object GetPanoramaImages(object setup)
    {
      return ((HexagonLandXMLSurveyInstrumentSetup)setup).PanoramaImage;
    }
    internal static object GetPanoramaImage(object panorama)
    {
      return ((Panorama)panorama).Image;
    }

    internal static object GetScans(object setup)
    {
      return ((HexagonLandXMLSurveyInstrumentSetup)setup).Scan;
    }
    internal static object GetLevelCorrection(object survey)
    {
      return ((HexagonLandXMLSurvey)survey).LevelCorrection;
    }

    internal static object GetLevelCorrectionUniqueId(object correction)
    {
      return ((HexagonLandXMLSurveyLevelCorrection)correction).uniqueID;
    }

    internal static object GetLevelSetups(object survey)
    {
      return ((HexagonLandXMLSurvey)survey).LevelSetups;
    }
    /// <summary>
    /// The root must be a HexagonLandXML for this cast, whereas GetLandXmlItems only needs a
    /// LandXML.
    /// </summary>
    internal static object GetApplicationResults(object landXml)
    {
      return ((HexagonLandXML)landXml).ApplicationResults;
    }
    internal static object GetApplicationTraverse(object results)
    {
      return ((HexagonLandXMLApplicationResults)results).ApplicationTraverse;
    }

    internal static object GetApplicationGeneric(object results)
    {
      return ((HexagonLandXMLApplicationResults)results).ApplicationGeneric;
    }

    /// <summary>
    /// GetSubclass returns the field even when this flag is false, so the flag decides which
    /// ToPointRole overload applies.
    /// </summary>
    internal static bool IsSubclassSpecified(object point)
    {
      return ((HexagonLandXMLPoint)point).subclassSpecified;
    }
    internal static SubClassType GetSubclass(object point)
    {
      return ((HexagonLandXMLPoint)point).subclass;
    }
    /// <summary>
    /// For example, a point whose subclassSpecified flag is true passes both GetPointClass and
    /// GetSubclass here. When the flag is false, only the class goes to CallToPointRole.
    /// </summary>
    internal static PointRole CallToPointRoleWithSubclass(PointClassType hexagonPointClass, SubClassType hexagonPointSubClass)
    {
      return ToPointRole(hexagonPointClass, hexagonPointSubClass);
    }

    internal static void SetPointRole(object technicalPoint, PointRole value)
    {
      ((ITechnicalPoint)technicalPoint).PointRole = value;
    }

    /// <summary>
    /// Returned as object; it is suitable for HasXY, HasZ and the IPosition setters, but
    /// SetPositionCrs needs it to be a concrete Position.
    /// </summary>
    internal static object GetTechnicalPointPosition(object technicalPoint)
    {
      return ((ITechnicalPoint)technicalPoint).Position;
    }
    internal static object GetCoordinates(object coordinate)
    {
      return ((CoordinateType)coordinate).Coordinates;
    }

    /// <summary>
    /// The coordinates are passed uncast to CreateCoordinateReferenceSystem. The result must be an
    /// ICoordinateReferenceSystem for SetPositionCrs to accept it.
    /// </summary>
    internal static object CallCreateCoordinateReferenceSystem(object coordinates)
    {
      return CreateCoordinateReferenceSystem(coordinates);
    }

    /// <summary>
    /// Requires the concrete Position, unlike the X, Y, Z and quality setters, which accept
    /// IPosition.
    /// </summary>
    internal static void SetPositionCrs(object position, object value)
    {
      ((Position)position).CRS = (ICoordinateReferenceSystem)value;
    }

    /// <summary>
    /// WGS84 and Local are separate branches of one coordinates element. WGS84 offers geodetic and
    /// Cartesian forms, while Local adds a grid form, each read by the getters below.
    /// </summary>
    internal static object GetWgs84Coordinates(object coordinates)
    {
      return ((CoordinateTypeCoordinates)coordinates).WGS84;
    }
    internal static object GetWgs84Geodetic(object wgs84)
    {
      return ((CoordinateTypeCoordinatesWGS84)wgs84).Geodetic;
    }
    internal static object GetWgs84Cartesian(object wgs84)
    {
      return ((CoordinateTypeCoordinatesWGS84)wgs84).Cartesian;
    }
    internal static object GetLocalCoordinates(object coordinates)
    {
      return ((CoordinateTypeCoordinates)coordinates).Local;
    }
    internal static object GetLocalGrid(object local)
    {
      return ((CoordinateTypeCoordinatesLocal)local).Grid;
    }

    internal static object GetLocalGeodetic(object local)
    {
      return ((CoordinateTypeCoordinatesLocal)local).Geodetic;
    }

    internal static object GetLocalCartesian(object local)
    {
      return ((CoordinateTypeCoordinatesLocal)local).Cartesian;
    }

    /// <summary>
    /// Delegates to the position's own test; HasZ below works the same way for height.
    /// </summary>
    internal static bool HasXY(object position)
    {
      return ((IPosition)position).HasXY();
    }

    internal static void SetPoint3X(object point, double value)
    {
      ((Point3)point).X = value;
    }

    /// <summary>
    /// Requires the concrete Shape; SetPoint3X likewise needs a concrete Point3.
    /// </summary>
    internal static void SetShapeDimension(object shape, DimensionKind value)
    {
      ((Shape)shape).Dimension = value;
    }

    internal static bool HasZ(object position)
    {
      return ((IPosition)position).HasZ();
    }

    internal static object GetPointQuality(object point)
    {
      return ((HexagonLandXMLPoint)point).PointQuality;
    }

    internal static object GetPointCode(object point)
    {
      return ((HexagonLandXMLPoint)point).PointCode;
    }

    internal static object GetPointAnnotations(object point)
    {
      return ((HexagonLandXMLPoint)point).Annotations;
    }

    /// <summary>
    /// The annotations cast happens here, so a wrong type fails before ProcessAnnotations runs. The
    /// target passes through uncast.
    /// </summary>
    internal static void CallProcessAnnotations(object target, object annotations)
    {
      ProcessAnnotations(target, (HexagonLandXMLPointAnnotations)annotations);
    }

    internal static object GetPointOnboardImages(object point)
    {
      return ((HexagonLandXMLPoint)point).OnboardImages;
    }
    /// <summary>
    /// Returns whatever AddOwner reports. The owner must implement Alrinor.Sprout.Model.IEntity, or
    /// the cast throws.
    /// </summary>
    internal static bool AddImageOwner(object image, object owner)
    {
      return ((IImage)image).AddOwner((Alrinor.Sprout.Model.IEntity)owner);
    }

    /// <summary>
    /// averageUsage is a bool, while SetAveragingUsage takes an AveragingUsage, so the caller maps
    /// the flag to an enum value.
    /// </summary>
    internal static bool IsAverageUsageSpecified(object point)
    {
      return ((HexagonLandXMLPoint)point).averageUsageSpecified;
    }

    internal static bool GetAverageUsage(object point)
    {
      return ((HexagonLandXMLPoint)point).averageUsage;
    }
    internal static void SetAveragingUsage(object technicalPoint, AveragingUsage value)
    {
      ((ITechnicalPoint)technicalPoint).AveragingUsage = value;
    }

    /// <summary>
    /// Colours are returned as object. IsAreaBorderColorSpecified and IsAreaBorderStyleSpecified
    /// report whether the colour and style were given.
    /// </summary>
    internal static object GetAreaBorderColor(object parcel)
    {
      return ((HexagonLandXMLParcel)parcel).areaBorderColor;
    }

    internal static object GetAreaShadingColor(object parcel)
    {
      return ((HexagonLandXMLParcel)parcel).areaShadingColor;
    }

    internal static object GetAreaBorderStyle(object parcel)
    {
      return ((HexagonLandXMLParcel)parcel).areaBorderStyle;
    }

    /// <summary>
    /// The cast to string happens first, so a non-string argument throws here. Null passes to
    /// Conversion.ParseStrokeStyle unchanged.
    /// </summary>
    internal static int ParseStrokeStyle(object style)
    {
      return Conversion.ParseStrokeStyle((string)style);
    }

    internal static object GetAreaBorderWidth(object parcel)
    {
      return ((HexagonLandXMLParcel)parcel).areaBorderWidth;
    }

    internal static object GetLineColor(object planFeature)
    {
      return ((HexagonLandXMLPlanFeature)planFeature).lineColor;
    }

    internal static bool IsLineStyleSpecified(object planFeature)
    {
      return ((HexagonLandXMLPlanFeature)planFeature).lineStyleSpecified;
    }

    internal static LineStyleType GetLineStyle(object planFeature)
    {
      return ((HexagonLandXMLPlanFeature)planFeature).lineStyle;
    }

    internal static bool IsLineWidthSpecified(object planFeature)
    {
      return ((HexagonLandXMLPlanFeature)planFeature).lineWidthSpecified;
    }

    internal static int GetOuterBoundaryCount(object polygon)
    {
      return ((Polygon)polygon).OuterBoundaryCount;
    }

    /// <summary>
    /// Parcel here is a different type from the HexagonLandXMLParcel read by the area getters, so
    /// each accessor needs the matching object.
    /// </summary>
    internal static object GetParcelName(object parcel)
    {
      return ((Parcel)parcel).name;
    }

    internal static object GetParcelOid(object parcel)
    {
      return ((Parcel)parcel).oID;
    }

    internal static object GetParcelFeature(object parcel)
    {
      return ((Parcel)parcel).Feature;
    }

    internal static object GetFeatureId(object feature)
    {
      return ((FeatureEntity)feature).FeatureId;
    }

    internal static object GetPlanFeatureItems(object planFeature)
    {
      return ((PlanFeature)planFeature).Items;
    }

    /// <summary>
    /// The count bounds the index a caller passes to GetPolylinePoint; out-of-range handling is
    /// left to the Polyline indexer.
    /// </summary>
    internal static int GetPolylineCount(object polyline)
    {
      return ((Polyline)polyline).Count;
    }

    internal static object GetPolylinePoint(object polyline, int index)
    {
      return ((Polyline)polyline)[index];
    }

    internal static object GetPlanFeatureName(object planFeature)
    {
      return ((PlanFeature)planFeature).name;
    }

    /// <summary>
    /// The value is cast to string, so a non-string throws and null clears the id.
    /// </summary>
    internal static void SetFeatureId(object feature, object value)
    {
      ((FeatureEntity)feature).FeatureId = (string)value;
    }

    internal static object GetParcelOnboardImages(object parcel)
    {
      return ((HexagonLandXMLParcel)parcel).OnboardImages;
    }

    internal static object GetAreaCode(object parcel)
    {
      return ((HexagonLandXMLParcel)parcel).AreaCode;
    }

    internal static bool IsAreaBorderColorSpecified(object parcel)
    {
      return ((HexagonLandXMLParcel)parcel).areaBorderColorSpecified;
    }

    internal static bool IsAreaBorderStyleSpecified(object parcel)
    {
      return ((HexagonLandXMLParcel)parcel).areaBorderStyleSpecified;
    }

    /// <summary>
    /// The style is cast to string before ProcessAreaStyle sees it, and the target passes through
    /// uncast.
    /// </summary>
    internal static void CallProcessAreaStyle(object target, object style)
    {
      ProcessAreaStyle(target, (string)style);
    }

    internal static object GetPlanFeatureOnboardImages(object planFeature)
    {
      return ((HexagonLandXMLPlanFeature)planFeature).OnboardImages;
    }

    internal static object GetLineCode(object planFeature)
    {
      return ((HexagonLandXMLPlanFeature)planFeature).LineCode;
    }

    /// <summary>
    /// Same effect as a direct assignment; the local only holds the cast TransverseMercator.
    /// </summary>
    internal static void SetLambda0(object projection, double value)
    {
      var instance = ((TransverseMercator)projection);
      instance.Lambda0 = value;
    }
  }
}
