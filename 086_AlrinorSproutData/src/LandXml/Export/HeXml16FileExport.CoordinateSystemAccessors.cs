/*
 * Static accessors that let the LandXML 1.6 export read values from coordinate-system domain
 * objects and write them into the generated HeXml V16 document classes, all through untyped object
 * parameters. Each getter casts its argument to a domain interface such as IEllipsoid, IHelmert2D
 * or IControlPointPair and returns one property. Each setter casts its first argument to a
 * generated element type and assigns one field or child element. Converter methods sit between the
 * two, passing a value through a unit extension method or a To...Type enum mapping, so a caller
 * reads with a getter, optionally converts, then writes with a setter. None of the methods touch
 * shared state, and an argument of the wrong type fails at the cast with InvalidCastException.
 */
using Alrinor.Sprout.Data.LandXml.HeXml.V16;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using HexagonLandXMLCoordinateSystem = Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLCoordinateSystem;
using HexagonLandXMLCoordinateSystemCsCsModel = Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLCoordinateSystemCsCsModel;
using HexagonLandXMLCoordinateSystemDatumTransformation = Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLCoordinateSystemDatumTransformation;
using HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart =
	Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart;
using HexagonLandXMLCoordinateSystemEllipsoid = Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLCoordinateSystemEllipsoid;
using HexagonLandXMLCoordinateSystemGeoidModel = Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLCoordinateSystemGeoidModel;
using HexagonLandXMLCoordinateSystemProjectedTransformation = Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLCoordinateSystemProjectedTransformation;
using HexagonLandXMLCoordinateSystemProjection = Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLCoordinateSystemProjection;
using HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection = Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection;
using HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection =
	Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection;
using HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection =
	Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection;
using HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale =
	Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale;
using HexagonLandXMLCoordinateSystemProjectionMercatorProjection =
	Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLCoordinateSystemProjectionMercatorProjection;
using HexagonLandXMLCoordinateSystemProjectionObliqueMercator = Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLCoordinateSystemProjectionObliqueMercator;
using Helmert2DTransformationType = Alrinor.Sprout.Data.LandXml.HeXml.V16.Helmert2DTransformationType;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Data.LandXml.Export
{
internal sealed partial class HeXml16FileExport : LandXml12FileExport
{
/// <summary>
/// Attaches an ellipsoid element the caller has already built as the coordinate system's Ellipsoid
/// child; b must be a HexagonLandXMLCoordinateSystemEllipsoid, and a null b is passed straight to
/// the property.
/// </summary>
internal static void SetCoordinateSystemEllipsoid(object a, object b)
{
((HexagonLandXMLCoordinateSystem)a).Ellipsoid = (HexagonLandXMLCoordinateSystemEllipsoid)b;
}

/// <summary>
/// Same hand-over pattern as the ellipsoid setter, here for the projected transformation child
/// element.
/// </summary>
internal static void SetCoordinateSystemProjectedTransformation(object a, object b)
{
((HexagonLandXMLCoordinateSystem)a).ProjectedTransformation = (HexagonLandXMLCoordinateSystemProjectedTransformation)b;
}

/// <summary>
/// Attaches the projection child; the concrete projection fields are filled through the
/// per-projection setters further down.
/// </summary>
internal static void SetCoordinateSystemProjection(object a, object b)
{
((HexagonLandXMLCoordinateSystem)a).Projection = (HexagonLandXMLCoordinateSystemProjection)b;
}

/// <summary>
/// Approx1D setters cast to the generated Approx1DTransformationType, while the Approx1D getters
/// cast to the domain IApprox1D, so the object read from and the element written to are separate
/// instances.
/// </summary>
internal static void SetApprox1DParA(object a, double value)
{
((Approx1DTransformationType)a).parA = value;
}

/// <summary>
/// Returns the domain B term as stored; the getters apply no unit conversion, which is left to the
/// caller through the Convert... helpers.
/// </summary>
internal static double GetApprox1DB(object a)
{
return ((IApprox1D)a).B;
}

internal static double GetApprox1DC(object a)
{
return ((IApprox1D)a).C;
}

internal static void SetApprox1DParC(object a, double value)
{
((Approx1DTransformationType)a).parC = value;
}

/// <summary>
/// The barycentre arrives as one Vector2D, but the document keeps it as two separate X0 and Y0
/// fields, so a caller has to split the vector before writing it.
/// </summary>
internal static Vector2D GetApprox1DBarycentre(object a)
{
return ((IApprox1D)a).Barycentre;
}

/// <summary>
/// Static entry point for the ToDistanceInUnit extension on double, matching the shape of the
/// angular converters below.
/// </summary>
internal static double ConvertDistanceToUnit(double a, LinearUnit b)
{
return a.ToDistanceInUnit(b);
}

internal static void SetApprox1DX0(object a, double value)
{
((Approx1DTransformationType)a).X0 = value;
}

internal static void SetApprox1DY0(object a, double value)
{
((Approx1DTransformationType)a).Y0 = value;
}

/// <summary>
/// The HeightKind read here is the same domain enum that GetCrsHeightKind returns, so one mapping
/// through ConvertHeightKind serves the Approx1D field and both point-pair height fields.
/// </summary>
internal static HeightKind GetApprox1DHeightKind(object a)
{
return ((IApprox1D)a).HeightKind;
}

/// <summary>
/// Keeps the enum mapping apart from the setters, so the resulting HeightKindType can go to
/// SetApprox1DHeightKind, SetPointPairHeightKindA or SetPointPairHeightKindB.
/// </summary>
internal static HeightKindType ConvertHeightKind(HeightKind heightKind)
{
return ToHeightKindType(heightKind);
}

internal static void SetApprox1DHeightKind(object a, HeightKindType value)
{
((Approx1DTransformationType)a).heightKind = value;
}

/// <summary>
/// Cassini-Soldner getters read the domain ICassiniSoldner; the matching setters write into the
/// generated CassiniSoldnerProjection element.
/// </summary>
internal static double GetCassiniSoldnerFalseE(object a)
{
return ((ICassiniSoldner)a).FalseE;
}

internal static double GetCassiniSoldnerFalseN(object a)
{
return ((ICassiniSoldner)a).FalseN;
}

internal static void SetCassiniSoldnerFalseN(object a, double value)
{
((HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection)a).falseN = value;
}

internal static double GetCassiniSoldnerLambda0(object a)
{
return ((ICassiniSoldner)a).Lambda0;
}

/// <summary>
/// Longitudes, latitudes and plain angles each have their own converter (ToLongitudeInUnit,
/// ToLatitudeInUnit, ToRawAngleInUnit); choose by what the value means, not only by its unit.
/// </summary>
internal static double ConvertLongitudeToUnit(double a, AngularUnit b)
{
return a.ToLongitudeInUnit(b);
}

internal static void SetCassiniSoldnerLambda0(object a, double value)
{
((HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection)a).lambda0 = value;
}

internal static double GetCassiniSoldnerPhi0(object a)
{
return ((ICassiniSoldner)a).Phi0;
}

internal static void SetCassiniSoldnerPhi0(object a, double value)
{
((HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection)a).phi0 = value;
}

/// <summary>
/// The file name comes back typed as object; the string-taking helpers cast it back to string, so
/// it has to hold a string or null by the time it is passed on.
/// </summary>
internal static object GetCscsModelFileName(object a)
{
return ((ICscsModel)a).FileName;
}

/// <summary>
/// Resolves the model's full file name through CscsModelManager from the catalog operation unit a
/// and the model b; each argument is cast to its interface first.
/// </summary>
internal static object GetCscsModelFullFileName(object a, object b)
{
return CscsModelManager.GetFullCscsModelFileName((ICatalogOperationUnit)a, (ICscsModel)b);
}

/// <summary>
/// Casts both arguments to string before delegating to CreateFieldFile; a non-string argument
/// throws at the cast, while null passes through.
/// </summary>
internal static object CreateFieldFileFor(object a, object b)
{
return CreateFieldFile((string)a, (string)b);
}

/// <summary>
/// Sets the location on a LandXML 1.2 DocFileRef; this same V12 reference type is what the CsCs
/// model and geoid model elements accept as their DocFileRef child.
/// </summary>
internal static void SetDocFileRefLocation(object a, object b)
{
((Alrinor.Sprout.Data.LandXml.V12.DocFileRef)a).location = (string)b;
}

internal static void SetCscsModelName(object a, object b)
{
((HexagonLandXMLCoordinateSystemCsCsModel)a).name = (string)b;
}

/// <summary>
/// Maps the domain CscsModelKind to the document's CscsModelKindType so SetCscsModelKind can store
/// it.
/// </summary>
internal static CscsModelKindType ConvertCscsModelKind(CscsModelKind cscsModelKind)
{
return ToCscsModelKindType(cscsModelKind);
}

internal static void SetCscsModelKind(object a, CscsModelKindType value)
{
((HexagonLandXMLCoordinateSystemCsCsModel)a).csCsModelKind = value;
}

/// <summary>
/// Attaches a DocFileRef built by the caller to the CsCs model element; b must be the V12
/// DocFileRef type.
/// </summary>
internal static void SetCscsModelDocFileRef(object a, object b)
{
((HexagonLandXMLCoordinateSystemCsCsModel)a).DocFileRef = (Alrinor.Sprout.Data.LandXml.V12.DocFileRef)b;
}

/// <summary>
/// Reads Name through the general ITransformation interface, so it works for any transformation
/// object, whereas the setter below only accepts a datum transformation element.
/// </summary>
internal static object GetTransformationName(object a)
{
return ((ITransformation)a).Name;
}

internal static void SetDatumTransformationName(object a, object b)
{
((HexagonLandXMLCoordinateSystemDatumTransformation)a).name = (string)b;
}

/// <summary>
/// Double stereographic getters read IDoubleStereographic; the setters write the generated
/// DoubleStereographicProjection fields.
/// </summary>
internal static double GetDoubleStereographicFalseE(object a)
{
return ((IDoubleStereographic)a).FalseE;
}

internal static double GetDoubleStereographicFalseN(object a)
{
return ((IDoubleStereographic)a).FalseN;
}

internal static void SetDoubleStereographicFalseN(object a, double value)
{
((HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection)a).falseN = value;
}

internal static double GetDoubleStereographicLambda0(object a)
{
return ((IDoubleStereographic)a).Lambda0;
}

internal static void SetDoubleStereographicLambda0(object a, double value)
{
((HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection)a).lambda0 = value;
}

internal static double GetDoubleStereographicPhi0(object a)
{
return ((IDoubleStereographic)a).Phi0;
}

/// <summary>
/// Latitude counterpart of ConvertLongitudeToUnit, for phi values such as this projection's Phi0.
/// </summary>
internal static double ConvertLatitudeToUnit(double a, AngularUnit b)
{
return a.ToLatitudeInUnit(b);
}

internal static void SetDoubleStereographicPhi0(object a, double value)
{
((HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection)a).phi0 = value;
}

internal static object GetEllipsoidName(object a)
{
return ((IEllipsoid)a).Name;
}

/// <summary>
/// The domain exposes Flattening while the element field is ReciprocFlattening; neither the getter
/// nor the setter converts between the two, so the caller supplies the value that field expects.
/// </summary>
internal static double GetEllipsoidFlattening(object a)
{
return ((IEllipsoid)a).Flattening;
}

internal static void SetEllipsoidReciprocFlattening(object a, double value)
{
((HexagonLandXMLCoordinateSystemEllipsoid)a).ReciprocFlattening = value;
}

/// <summary>
/// Semi-major axis is read from IEllipsoid and written unchanged by the setter below; any unit
/// conversion goes through ConvertDistanceToUnit.
/// </summary>
internal static double GetEllipsoidSemiMajorAxis(object a)
{
return ((IEllipsoid)a).SemiMajorAxis;
}

internal static void SetEllipsoidSemiMajorAxis(object a, double value)
{
((HexagonLandXMLCoordinateSystemEllipsoid)a).SemiMajorAxis = value;
}

/// <summary>
/// Geoid file name is returned as object; SetDocFileRefName and SetGeoidModelName both cast their
/// value back to string.
/// </summary>
internal static object GetGeoidModelFileName(object a)
{
return ((IGeoidModel)a).FileName;
}

internal static void SetDocFileRefName(object a, object b)
{
((Alrinor.Sprout.Data.LandXml.V12.DocFileRef)a).name = (string)b;
}

internal static void SetGeoidModelName(object a, object b)
{
((HexagonLandXMLCoordinateSystemGeoidModel)a).name = (string)b;
}

/// <summary>
/// Coordinate system and geodetic datum of a geoid model are domain enums; each passes through its
/// own To...Type mapping before a geoid setter can store it.
/// </summary>
internal static CoordinateSystemKind GetGeoidModelCoordinateSystem(object a)
{
return ((IGeoidModel)a).CoordinateSystem;
}

internal static CoordinateKindType ConvertCoordinateSystemKind(CoordinateSystemKind coordinateSystemKind)
{
return ToCoordinateKindType(coordinateSystemKind);
}

internal static void SetGeoidModelCoordinateSystemKind(object a, CoordinateKindType value)
{
((HexagonLandXMLCoordinateSystemGeoidModel)a).coordinateSystemKind = value;
}

/// <summary>
/// Uses the fully qualified Dom.GeodeticDatumKind so that this name does not clash with the V16
/// document's GeodeticDatumKindType.
/// </summary>
internal static Alrinor.Sprout.Dom.GeodeticDatumKind GetGeoidModelGeodeticDatum(object a)
{
return ((IGeoidModel)a).GeodeticDatum;
}

internal static GeodeticDatumKindType ConvertGeodeticDatumKind(Alrinor.Sprout.Dom.GeodeticDatumKind geodeticDatumKind)
{
return ToGeodeticDatumKindType(geodeticDatumKind);
}

internal static void SetGeoidModelGeodeticDatumKind(object a, GeodeticDatumKindType value)
{
((HexagonLandXMLCoordinateSystemGeoidModel)a).geodeticDatumKind = value;
}

/// <summary>
/// Attaches the V12 DocFileRef to the geoid model element, the same way SetCscsModelDocFileRef does
/// for CsCs models.
/// </summary>
internal static void SetGeoidModelDocFileRef(object a, object b)
{
((HexagonLandXMLCoordinateSystemGeoidModel)a).DocFileRef = (Alrinor.Sprout.Data.LandXml.V12.DocFileRef)b;
}

/// <summary>
/// Helmert 2D getters read IHelmert2D; the setters write the generated Helmert2DTransformationType.
/// </summary>
internal static double GetHelmert2DRotation(object a)
{
return ((IHelmert2D)a).Rotation;
}

/// <summary>
/// Converts a plain angle such as this rotation through ToRawAngleInUnit.
/// </summary>
internal static double ConvertRawAngleToUnit(double a, AngularUnit b)
{
return a.ToRawAngleInUnit(b);
}

internal static void SetHelmert2DRotation(object a, double value)
{
((Helmert2DTransformationType)a).rotation = value;
}

internal static void SetHelmert2DRotationOriginalY(object a, double value)
{
((Helmert2DTransformationType)a).rotationOriginalY = value;
}

/// <summary>
/// Shift comes back as a Vector2D, while the document stores it as separate shiftdX and shiftdY
/// fields written by the two setters below.
/// </summary>
internal static Vector2D GetHelmert2DShift(object a)
{
return ((IHelmert2D)a).Shift;
}

internal static void SetHelmert2DShiftX(object a, double value)
{
((Helmert2DTransformationType)a).shiftdX = value;
}

internal static void SetHelmert2DShiftY(object a, double value)
{
((Helmert2DTransformationType)a).shiftdY = value;
}

internal static double GetHelmert2DScale(object a)
{
return ((IHelmert2D)a).Scale;
}

internal static void SetHelmert2DScale(object a, double value)
{
((Helmert2DTransformationType)a).scale = value;
}

/// <summary>
/// The model kind goes through ConvertTransformationModelKind before
/// SetHelmert2DTransformationModel can store it.
/// </summary>
internal static TransformationModelKind GetHelmert2DModelKind(object a)
{
return ((IHelmert2D)a).ModelKind;
}

internal static TransformationModelType ConvertTransformationModelKind(TransformationModelKind transformationModelKind)
{
return ToTransformationModelType(transformationModelKind);
}

internal static void SetHelmert2DTransformationModel(object a, TransformationModelType value)
{
((Helmert2DTransformationType)a).transformationModel = value;
}

/// <summary>
/// Point-pair attributes shared by both pair layouts, namely use kind, point ids and the two height
/// kinds, are set through TransformationCommonPointPairType, while coordinates and residuals use
/// the Cart or Hybrid pair types.
/// </summary>
internal static ControlPointUsage GetControlPointUsage(object a)
{
return ((IControlPointPair)a).ControlPointUsage;
}

/// <summary>
/// Maps the domain ControlPointUsage to the document's UseKind for SetPointPairUseKind.
/// </summary>
internal static UseKind ConvertControlPointUsage(ControlPointUsage controlPointUsage)
{
return ToUseKind(controlPointUsage);
}

internal static void SetPointPairUseKind(object a, UseKind value)
{
((TransformationCommonPointPairType)a).useKind = value;
}

/// <summary>
/// Source and destination points are returned as object and read further with
/// GetControlPointPosition and GetControlPointId.
/// </summary>
internal static object GetSourcePoint(object a)
{
return ((IControlPointPair)a).SourcePoint;
}

internal static object GetControlPointPosition(object a)
{
return ((IControlPoint)a).Position;
}

/// <summary>
/// IsWGS84Cartesian, IsLocalCartesian and IsLocalGrid classify a position; the Cart pair element
/// has X, Y and Z fields for both systems, while the Hybrid element has northing, easting and
/// height fields for system B.
/// </summary>
internal static bool IsWgs84CartesianPosition(object a)
{
return ((IPosition)a).IsWGS84Cartesian();
}

/// <summary>
/// The point id is returned as object and cast back to string by SetPointPairSystemAPtId or
/// SetPointPairSystemBPtId.
/// </summary>
internal static object GetControlPointId(object a)
{
return ((IControlPoint)a).PointId;
}

internal static void SetCartPointPairSystemAX(object a, double value)
{
((HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart)a).systemAX = value;
}

internal static double GetPositionY(object a)
{
return ((IPosition)a).Y;
}

internal static void SetCartPointPairSystemAZ(object a, double value)
{
((HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart)a).systemAZ = value;
}

/// <summary>
/// A position's CRS is returned as object; GetCrsHeightKind reads its HeightKind, which then goes
/// through ConvertHeightKind to SetPointPairHeightKindA or SetPointPairHeightKindB.
/// </summary>
internal static object GetPositionCrs(object a)
{
return ((IPosition)a).CRS;
}

internal static HeightKind GetCrsHeightKind(object a)
{
return ((ICoordinateReferenceSystem)a).HeightKind;
}

internal static object GetDestinationPoint(object a)
{
return ((IControlPointPair)a).DestinationPoint;
}

internal static bool IsLocalCartesianPosition(object a)
{
return ((IPosition)a).IsLocalCartesian();
}

internal static double GetPositionX(object a)
{
return ((IPosition)a).X;
}

/// <summary>
/// System B coordinates of a Cartesian pair fill systemBX, systemBY and systemBZ from the
/// destination position's X, Y and Z.
/// </summary>
internal static void SetCartPointPairSystemBX(object a, double value)
{
((HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart)a).systemBX = value;
}

internal static void SetCartPointPairSystemBY(object a, double value)
{
((HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart)a).systemBY = value;
}

internal static double GetPositionZ(object a)
{
return ((IPosition)a).Z;
}

internal static void SetCartPointPairSystemBZ(object a, double value)
{
((HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart)a).systemBZ = value;
}

/// <summary>
/// Height kind for system B; SetPointPairHeightKindA is its system A counterpart.
/// </summary>
internal static void SetPointPairHeightKindB(object a, HeightKindType value)
{
((TransformationCommonPointPairType)a).heightKindB = value;
}

/// <summary>
/// The destination residual is one Vector3D, while the Cart element stores its components as
/// separate residual fields.
/// </summary>
internal static Vector3D GetDestinationResidual(object a)
{
return ((IControlPointPair)a).DestinationResidual;
}

internal static void SetCartPointPairResidualY(object a, double value)
{
((HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart)a).residualY = value;
}

internal static void SetCartPointPairResidualZ(object a, double value)
{
((HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart)a).residualZ = value;
}

internal static void SetPointPairSystemAPtId(object a, object b)
{
((TransformationCommonPointPairType)a).systemAPtId = (string)b;
}

/// <summary>
/// Hybrid pair setters cast to the ProjectedTransformation Hybrid3D pair type, not to the Cart type
/// used by the datum transformation.
/// </summary>
internal static void SetHybridPointPairSystemAY(object a, double value)
{
((HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair)a).systemAY = value;
}

internal static void SetHybridPointPairSystemAZ(object a, double value)
{
((HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair)a).systemAZ = value;
}

internal static void SetPointPairHeightKindA(object a, HeightKindType value)
{
((TransformationCommonPointPairType)a).heightKindA = value;
}

/// <summary>
/// Tests a position with IsLocalGrid, the grid counterpart of the two Cartesian position tests
/// above.
/// </summary>
internal static bool IsLocalGridPosition(object a)
{
return ((IPosition)a).IsLocalGrid();
}

internal static void SetPointPairSystemBPtId(object a, object b)
{
((TransformationCommonPointPairType)a).systemBPtId = (string)b;
}

/// <summary>
/// System B of a hybrid pair is written as northing, easting and height rather than X, Y and Z.
/// </summary>
internal static void SetHybridPointPairSystemBNorthing(object a, double value)
{
((HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair)a).systemBNorthing = value;
}

internal static void SetHybridPointPairSystemBEasting(object a, double value)
{
((HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair)a).systemBEasting = value;
}

internal static void SetHybridPointPairSystemBHeight(object a, double value)
{
((HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair)a).systemBHeight = value;
}

/// <summary>
/// Hybrid residuals are likewise stored per component, as northing and height here.
/// </summary>
internal static void SetHybridPointPairResidualNorthing(object a, double value)
{
((HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair)a).residualNorthing = value;
}

internal static void SetHybridPointPairResidualHeight(object a, double value)
{
((HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair)a).residualHeight = value;
}

/// <summary>
/// ILambert2 values feed the Lambert projection without scale, whose setters here take phi1 and
/// phi2 and no scale.
/// </summary>
internal static double GetLambert2FalseE(object a)
{
return ((ILambert2)a).FalseE;
}

internal static void SetLambertWithoutScaleFalseE(object a, double value)
{
((HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale)a).falseE = value;
}

internal static double GetLambert2FalseN(object a)
{
return ((ILambert2)a).FalseN;
}

internal static void SetLambertWithoutScaleLambda0(object a, double value)
{
((HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale)a).lambda0 = value;
}

internal static double GetLambert2Phi0(object a)
{
return ((ILambert2)a).Phi0;
}

internal static double GetLambert2Phi1(object a)
{
return ((ILambert2)a).Phi1;
}

internal static void SetLambertWithoutScalePhi1(object a, double value)
{
((HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale)a).phi1 = value;
}

internal static double GetLambert2Phi2(object a)
{
return ((ILambert2)a).Phi2;
}

internal static void SetLambertWithoutScalePhi2(object a, double value)
{
((HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale)a).phi2 = value;
}

/// <summary>
/// ILambert values feed the Lambert conformal conic element, with one Phi and one Scale.
/// </summary>
internal static double GetLambertFalseE(object a)
{
return ((ILambert)a).FalseE;
}

internal static void SetLambertConformalConicFalseE(object a, double value)
{
((HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection)a).falseE = value;
}

internal static double GetLambertFalseN(object a)
{
return ((ILambert)a).FalseN;
}

internal static void SetLambertConformalConicFalseN(object a, double value)
{
((HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection)a).falseN = value;
}

internal static double GetLambertLambda0(object a)
{
return ((ILambert)a).Lambda0;
}

internal static double GetLambertPhi0(object a)
{
return ((ILambert)a).Phi0;
}

/// <summary>
/// The single domain Phi is written to the conformal conic element's phi field.
/// </summary>
internal static double GetLambertPhi(object a)
{
return ((ILambert)a).Phi;
}

internal static void SetLambertConformalConicPhi(object a, double value)
{
((HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection)a).phi = value;
}

/// <summary>
/// The domain Scale is written to the element's scale0 field through
/// SetLambertConformalConicScale0.
/// </summary>
internal static double GetLambertScale(object a)
{
return ((ILambert)a).Scale;
}

internal static void SetLambertConformalConicScale0(object a, double value)
{
((HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection)a).scale0 = value;
}

/// <summary>
/// Mercator setters cast to the generated MercatorProjection element; the getters read IMercator.
/// </summary>
internal static void SetMercatorFalseE(object a, double value)
{
((HexagonLandXMLCoordinateSystemProjectionMercatorProjection)a).falseE = value;
}

internal static double GetMercatorFalseN(object a)
{
return ((IMercator)a).FalseN;
}

internal static void SetMercatorFalseN(object a, double value)
{
((HexagonLandXMLCoordinateSystemProjectionMercatorProjection)a).falseN = value;
}

internal static double GetMercatorLambda0(object a)
{
return ((IMercator)a).Lambda0;
}

internal static void SetMercatorLambda0(object a, double value)
{
((HexagonLandXMLCoordinateSystemProjectionMercatorProjection)a).lambda0 = value;
}

/// <summary>
/// Oblique Mercator setters write the generated ObliqueMercator element; the getters read
/// IObliqueMercator.
/// </summary>
internal static void SetObliqueMercatorFalseE(object a, double value)
{
((HexagonLandXMLCoordinateSystemProjectionObliqueMercator)a).falseE = value;
}

internal static double GetObliqueMercatorFalseN(object a)
{
return ((IObliqueMercator)a).FalseN;
}

internal static double GetObliqueMercatorLambda0(object a)
{
return ((IObliqueMercator)a).Lambda0;
}

internal static void SetObliqueMercatorLambda0(object a, double value)
{
((HexagonLandXMLCoordinateSystemProjectionObliqueMercator)a).lambda0 = value;
}

internal static double GetObliqueMercatorPhi0(object a)
{
return ((IObliqueMercator)a).Phi0;
}

internal static void SetObliqueMercatorPhi0(object a, double value)
{
((HexagonLandXMLCoordinateSystemProjectionObliqueMercator)a).phi0 = value;
}

/// <summary>
/// The azimuth angle is read as a double; its AngleKind is mapped separately through
/// ConvertAngleKind.
/// </summary>
internal static double GetObliqueMercatorAngle(object a)
{
return ((IObliqueMercator)a).Angle;
}

internal static void SetObliqueMercatorAngle(object a, double value)
{
((HexagonLandXMLCoordinateSystemProjectionObliqueMercator)a).angle = value;
}

internal static AngleKind GetObliqueMercatorAngleKind(object a)
{
return ((IObliqueMercator)a).AngleKind;
}

/// <summary>
/// Maps the domain AngleKind to the document's AngleChoiceType.
/// </summary>
internal static AngleChoiceType ConvertAngleKind(AngleKind angleKind)
{
return ToAngleChoiceType(angleKind);
}

/// <summary>
/// The oblique Mercator scale factor is written as scale0, like the conformal conic one.
/// </summary>
internal static void SetObliqueMercatorScale0(object a, double value)
{
((HexagonLandXMLCoordinateSystemProjectionObliqueMercator)a).scale0 = value;
}
}
}
