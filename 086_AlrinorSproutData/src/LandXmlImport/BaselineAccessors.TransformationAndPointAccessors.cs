/*
 * Static accessors that let untyped importer code read fields from deserialized LandXML elements
 * and write properties on Sprout domain and geometry objects. Every method takes its target as
 * object, casts it to one concrete type or interface, then does a single field read, property
 * write or call. A target of the wrong type throws InvalidCastException, and a null target throws
 * NullReferenceException on member access. Optional LandXML numbers come with Specified flags, so
 * callers check the flag before using the value. Four methods pass their argument unchanged to
 * CreateGeoidModel, ResolveSecondTarget, ResolvePointRole and CreateCoordinateReferenceSystem.
 */
using System;
using Alrinor.Sprout.Data.LandXml.HeXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using NLog;

namespace LandXmlImport
{
    internal sealed partial class BaselineAccessors : ImportBase.AccessorBase
    {
        /// <summary>
        /// The Approx1D setters write to an Approx1D model, while GetTransformX0, GetTransformY0
        /// and GetTransformHeightKind read from an Approx1DTransformationType element. Because
        /// these are two separate types, the caller reads from the element and writes to the model
        /// itself.
        /// </summary>
        internal static void SetApprox1DC(object a, double b)
        {
            ((Approx1D)a).C = b;
        }

        internal static double GetTransformX0(object a)
        {
            return ((Approx1DTransformationType)a).X0;
        }

        internal static double GetTransformY0(object a)
        {
            return ((Approx1DTransformationType)a).Y0;
        }

        internal static void SetBarycentre(object a, Vector2D b)
        {
            ((Approx1D)a).Barycentre = b;
        }

        /// <summary>
        /// Returns the LandXML-side HeightKindType, but SetApprox1DHeightKind and SetCrsHeightKind
        /// take the model's HeightKind, and nothing here converts one enum into the other.
        /// </summary>
        internal static HeightKindType GetTransformHeightKind(object a)
        {
            return ((Approx1DTransformationType)a).heightKind;
        }

        internal static void SetApprox1DHeightKind(object a, HeightKind b)
        {
            ((Approx1D)a).HeightKind = b;
        }

        /// <summary>
        /// Both argument and result stay object, so whatever CreateGeoidModel accepts and returns
        /// passes through without a cast here.
        /// </summary>
        internal static object ForwardFirst(object a)
        {
            return CreateGeoidModel(a);
        }

        /// <summary>
        /// A pass-through like ForwardFirst: the argument goes to ResolveSecondTarget unchanged and
        /// untyped.
        /// </summary>
        internal static object ForwardSecond(object a)
        {
            return ResolveSecondTarget(a);
        }

        internal static object GetLandXmlPoint(object a)
        {
            return ((HexagonLandXML)a).Point;
        }

        internal static PointClassType GetPointClass(object a)
        {
            return ((HexagonLandXMLPoint)a).@class;
        }

        /// <summary>
        /// Reads the CRS through the IPosition interface, while SetPositionCrs writes it through
        /// the concrete Position class, so setting needs a real Position and not just any
        /// IPosition.
        /// </summary>
        internal static object GetPositionCrs(object a)
        {
            return ((IPosition)a).CRS;
        }

        /// <summary>
        /// Writes through ICoordinateReferenceSystem, so the target can be any object implementing
        /// that interface, such as one read with GetPositionCrs.
        /// </summary>
        internal static void SetCrsCoordinateSystem(object a, CoordinateSystemKind b)
        {
            ((ICoordinateReferenceSystem)a).CoordinateSystem = b;
        }

        internal static void SetCrsHeightKind(object a, HeightKind b)
        {
            ((ICoordinateReferenceSystem)a).HeightKind = b;
        }

        /// <summary>
        /// The Cartesian x, y and z readers have no Specified check here, unlike the geodetic and
        /// grid readers, so their values come back exactly as deserialized.
        /// </summary>
        internal static double GetCartesianX(object a)
        {
            return ((CartesianCoordinateType)a).x;
        }

        /// <summary>
        /// Needed because NaN compares unequal to everything, itself included, so a == double.NaN
        /// is always false. For example 0.0/0.0 gives true, but double.PositiveInfinity gives
        /// false.
        /// </summary>
        internal static bool IsNotANumber(double a)
        {
            return double.IsNaN(a);
        }

        internal static void SetPositionX(object a, double b)
        {
            ((IPosition)a).X = b;
        }

        internal static double GetCartesianY(object a)
        {
            return ((CartesianCoordinateType)a).y;
        }

        internal static void SetPositionY(object a, double b)
        {
            ((IPosition)a).Y = b;
        }

        internal static double GetCartesianZ(object a)
        {
            return ((CartesianCoordinateType)a).z;
        }

        internal static void SetPositionZ(object a, double b)
        {
            ((IPosition)a).Z = b;
        }

        /// <summary>
        /// Each geodetic value (lat, lon, hghtE, hghthO) has its own Specified flag. A plain double
        /// field can't tell an absent element from a real 0.0, so the flag decides whether the
        /// matching getter's value means anything.
        /// </summary>
        internal static bool IsGeodeticEllipsoidalHeightSpecified(object a)
        {
            return ((GeodeticCoordinateType)a).hghtESpecified;
        }

        internal static bool IsGeodeticOrthometricHeightSpecified(object a)
        {
            return ((GeodeticCoordinateType)a).hghthOSpecified;
        }

        internal static bool IsLatitudeSpecified(object a)
        {
            return ((GeodeticCoordinateType)a).latSpecified;
        }

        internal static double GetLatitude(object a)
        {
            return ((GeodeticCoordinateType)a).lat;
        }

        internal static bool IsLongitudeSpecified(object a)
        {
            return ((GeodeticCoordinateType)a).lonSpecified;
        }

        internal static double GetLongitude(object a)
        {
            return ((GeodeticCoordinateType)a).lon;
        }

        internal static double GetEllipsoidalHeight(object a)
        {
            return ((GeodeticCoordinateType)a).hghtE;
        }

        internal static double GetOrthometricHeight(object a)
        {
            return ((GeodeticCoordinateType)a).hghthO;
        }

        internal static void SetGeodeticDatum(object a, GeodeticDatumKind b)
        {
            ((ICoordinateReferenceSystem)a).GeodeticDatum = b;
        }

        /// <summary>
        /// Grid coordinates follow the same flag-plus-value pattern for n, e, hghthO and hghtE.
        /// Read a value only after its flag is true.
        /// </summary>
        internal static bool IsGridOrthometricHeightSpecified(object a)
        {
            return ((GridCoordinateType)a).hghthOSpecified;
        }

        internal static bool IsGridEllipsoidalHeightSpecified(object a)
        {
            return ((GridCoordinateType)a).hghtESpecified;
        }

        internal static bool IsGridNorthingSpecified(object a)
        {
            return ((GridCoordinateType)a).nSpecified;
        }

        internal static double GetGridNorthing(object a)
        {
            return ((GridCoordinateType)a).n;
        }

        internal static bool IsGridEastingSpecified(object a)
        {
            return ((GridCoordinateType)a).eSpecified;
        }

        internal static double GetGridEasting(object a)
        {
            return ((GridCoordinateType)a).e;
        }

        internal static double GetGridOrthometricHeight(object a)
        {
            return ((GridCoordinateType)a).hghthO;
        }

        internal static double GetGridEllipsoidalHeight(object a)
        {
            return ((GridCoordinateType)a).hghtE;
        }

        internal static object GetPointCodeValue(object a)
        {
            return ((HexagonLandXMLPointPointCode)a).code;
        }

        internal static object GetPointCodeDescription(object a)
        {
            return ((HexagonLandXMLPointPointCode)a).codeDesc;
        }

        /// <summary>
        /// The (string) cast lets a null description through as null, but any non-string object
        /// throws InvalidCastException.
        /// </summary>
        internal static void SetCodeDescription(object a, object b)
        {
            ((Code)a).Description = (string)b;
        }

        internal static object GetPointCodeGroup(object a)
        {
            return ((HexagonLandXMLPointPointCode)a).codeGroup;
        }

        internal static object GetPointCodeAttribute(object a)
        {
            return ((HexagonLandXMLPointPointCode)a).Attribute;
        }

        /// <summary>
        /// A null source is stored as null; a non-null object that doesn't implement IDataSource
        /// throws on the cast.
        /// </summary>
        internal static void SetCodeInstanceDataSource(object a, object b)
        {
            ((CodeInstance)a).DataSource = (IDataSource)b;
        }

        internal static void SetCodeKind(object a, CodeKind b)
        {
            ((Code)a).CodeKind = b;
        }

        internal static object GetAttributeName(object a)
        {
            return ((AttributeType)a).name;
        }

        internal static object GetAttributeValue(object a)
        {
            return ((AttributeType)a).value;
        }

        internal static object GetCodeId(object a)
        {
            return ((CodeInstance)a).CodeId;
        }

        internal static object GetAbstractPoint(object a)
        {
            return ((ITechnicalPoint)a).AbstractPoint;
        }

        /// <summary>
        /// Casts both arguments to interfaces and returns the extension method's result as object,
        /// so the caller must cast it back to use it.
        /// </summary>
        internal static object GetOrAddCodeInstance(object a, object b)
        {
            return AbstractPointExtensions.GetOrAddCodeInstance((IAbstractPoint)a, (ICodeInstance)b);
        }

        /// <summary>
        /// IsTransient and IsDomainObjectValid only read state; they don't change the object they
        /// are given.
        /// </summary>
        internal static bool IsTransient(object a)
        {
            return MetadataProviderExtensions.IsTransient((IMetadataProvider)a);
        }

        internal static bool IsDomainObjectValid(object a)
        {
            return ((SproutDomainObject)a).IsValid;
        }

        /// <summary>
        /// Casts the builder to the concrete CodeTableBuilder and the group to ICodeGroup before
        /// adding, so either argument of the wrong type throws before anything is added.
        /// </summary>
        internal static void AddCodeGroup2(object a, object b)
        {
            ((CodeTableBuilder)a).AddCodeGroup((ICodeGroup)b);
        }

        internal static object GetPointUniqueId(object a)
        {
            return ((HexagonLandXMLPoint)a).uniqueID;
        }

        /// <summary>
        /// The args must be an object[] or null. For example, format "{0} of {1}" with args {3, 5}
        /// gives "3 of 5", and a format item index past the end of the array throws
        /// FormatException.
        /// </summary>
        internal static object FormatString(object a, object b, object e)
        {
            return string.Format((IFormatProvider)a, (string)b, (object[])e);
        }

        /// <summary>
        /// Takes an already-built message string, such as the result of FormatString, and gives it
        /// to the NLog logger at Info level.
        /// </summary>
        internal static void LogInfo(object a, object b)
        {
            ((Logger)a).Info((string)b);
        }

        internal static void SetTechnicalPointAbstractPoint(object a, object b)
        {
            ((TechnicalPoint)a).AbstractPoint = (IAbstractPoint)b;
        }

        internal static void SetGroupableDataSource(object a, object b)
        {
            ((Groupable)a).DataSource = (IDataSource)b;
        }

        /// <summary>
        /// When this flag is false, GetPointSubclass still returns the enum's default value, and
        /// ToPointRole receives that value because SubClassType is a value type.
        /// </summary>
        internal static bool HasPointSubclass(object a)
        {
            return ((HexagonLandXMLPoint)a).subclassSpecified;
        }

        internal static SubClassType GetPointSubclass(object a)
        {
            return ((HexagonLandXMLPoint)a).subclass;
        }

        /// <summary>
        /// Passes class and subclass straight to ResolvePointRole and returns the PointRole it
        /// gives back.
        /// </summary>
        internal static PointRole ToPointRole(PointClassType a, SubClassType b)
        {
            return ResolvePointRole(a, b);
        }

        internal static void SetPointRole(object a, PointRole b)
        {
            ((ITechnicalPoint)a).PointRole = b;
        }

        /// <summary>
        /// The coordinate readers walk Coordinates, then either WGS84 (Geodetic or Cartesian) or
        /// Local (Grid, Geodetic or Cartesian). Each step casts to the exact generated type of the
        /// level above.
        /// </summary>
        internal static object GetCoordinates(object a)
        {
            return ((CoordinateType)a).Coordinates;
        }

        internal static object GetTechnicalPointPosition(object a)
        {
            return ((ITechnicalPoint)a).Position;
        }

        /// <summary>
        /// Passes its argument to CreateCoordinateReferenceSystem unchanged; the result is an
        /// untyped object, ready for SetPositionCrs.
        /// </summary>
        internal static object ForwardPosition(object a)
        {
            return CreateCoordinateReferenceSystem(a);
        }

        internal static void SetPositionCrs(object a, object b)
        {
            ((Position)a).CRS = (ICoordinateReferenceSystem)b;
        }

        internal static object GetWgs84Coordinates(object a)
        {
            return ((CoordinateTypeCoordinates)a).WGS84;
        }

        internal static object GetGeodeticCoordinates(object a)
        {
            return ((CoordinateTypeCoordinatesWGS84)a).Geodetic;
        }

        internal static object GetCartesianCoordinates(object a)
        {
            return ((CoordinateTypeCoordinatesWGS84)a).Cartesian;
        }

        internal static object GetLocalCoordinates(object a)
        {
            return ((CoordinateTypeCoordinates)a).Local;
        }

        internal static object GetLocalGridCoordinates(object a)
        {
            return ((CoordinateTypeCoordinatesLocal)a).Grid;
        }

        internal static object GetLocalGeodeticCoordinates(object a)
        {
            return ((CoordinateTypeCoordinatesLocal)a).Geodetic;
        }

        internal static object GetLocalCartesianCoordinates(object a)
        {
            return ((CoordinateTypeCoordinatesLocal)a).Cartesian;
        }

        /// <summary>
        /// HasXY and HasZ wrap the IPosition extension methods; the Point3 and Shape setters below
        /// them are plain property writes.
        /// </summary>
        internal static bool HasXY(object a)
        {
            return PositionExtensions.HasXY((IPosition)a);
        }

        internal static void SetPoint3X(object a, double b)
        {
            ((Point3)a).X = b;
        }

        internal static void SetPoint3Y(object a, double b)
        {
            ((Point3)a).Y = b;
        }

        internal static void SetShapeDimension(object a, DimensionKind b)
        {
            ((Shape)a).Dimension = b;
        }

        internal static bool HasZ(object a)
        {
            return PositionExtensions.HasZ((IPosition)a);
        }

        internal static void SetPoint3Z(object a, double b)
        {
            ((Point3)a).Z = b;
        }

        internal static object GetPointCode(object a)
        {
            return ((HexagonLandXMLPoint)a).PointCode;
        }

        /// <summary>
        /// Returns the result of ImageExtensions.AddOwner unchanged, so its meaning comes from that
        /// extension method.
        /// </summary>
        internal static object GetOnboardImages(object a)
        {
            return ((HexagonLandXMLPoint)a).OnboardImages;
        }

        internal static bool AddImageOwner(object a, object b)
        {
            return ImageExtensions.AddOwner((IImage)a, (IEntity)b);
        }

        /// <summary>
        /// Survey readers walk Survey, then either TPSCorrection (id, instrumentDetailsID and
        /// optional values) or InstrumentSetup, then RawObservation.
        /// </summary>
        internal static object GetSurvey(object a)
        {
            return ((HexagonLandXML)a).Survey;
        }

        internal static object GetTpsCorrection(object a)
        {
            return ((HexagonLandXMLSurvey)a).TPSCorrection;
        }

        internal static object GetInstrumentDetailsId(object a)
        {
            return ((HexagonLandXMLSurveyTPSCorrection)a).instrumentDetailsID;
        }

        internal static object GetInstrumentSetup(object a)
        {
            return ((HexagonLandXMLSurvey)a).InstrumentSetup;
        }

        internal static object GetRawObservation(object a)
        {
            return ((HexagonLandXMLSurveyInstrumentSetup)a).RawObservation;
        }

        internal static object GetTpsCorrectionId(object a)
        {
            return ((HexagonLandXMLSurveyTPSCorrection)a).uniqueID;
        }

        /// <summary>
        /// Each TPS correction value (referenceRadius, offsetCentralMeridian,
        /// scaleFactorCentralMeridian) comes as a Specified flag, a getter and an ITPSCorrection
        /// setter. Check the flag first, because an unset value reads as the double default 0.0.
        /// </summary>
        internal static bool HasReferenceRadius(object a)
        {
            return ((HexagonLandXMLSurveyTPSCorrection)a).referenceRadiusSpecified;
        }

        internal static double GetReferenceRadius(object a)
        {
            return ((HexagonLandXMLSurveyTPSCorrection)a).referenceRadius;
        }

        internal static void SetTpsReferenceRadius(object a, double b)
        {
            ((ITPSCorrection)a).ReferenceRadius = b;
        }

        internal static bool HasOffsetCentralMeridian(object a)
        {
            return ((HexagonLandXMLSurveyTPSCorrection)a).offsetCentralMeridianSpecified;
        }

        internal static double GetOffsetCentralMeridian(object a)
        {
            return ((HexagonLandXMLSurveyTPSCorrection)a).offsetCentralMeridian;
        }

        internal static void SetOffsetCentralMeridian(object a, double b)
        {
            ((ITPSCorrection)a).OffsetCentralMeridian = b;
        }

        internal static bool HasScaleFactorCentralMeridian(object a)
        {
            return ((HexagonLandXMLSurveyTPSCorrection)a).scaleFactorCentralMeridianSpecified;
        }

        internal static double GetScaleFactorCentralMeridian(object a)
        {
            return ((HexagonLandXMLSurveyTPSCorrection)a).scaleFactorCentralMeridian;
        }

        /// <summary>
        /// The setter writes through the ITPSCorrection interface, like the other two TPS setters,
        /// so any object implementing it can be the target.
        /// </summary>
        internal static void SetScaleFactorCentralMeridian(object a, double b)
        {
            ((ITPSCorrection)a).ScaleFactorCentralMeridian = b;
        }
    }
}
