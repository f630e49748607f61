/*
 * Connects a domain model of survey codes, coordinate systems, projections and transformations to
 * the HeXml V19 serialization classes through static accessors that take untyped objects. Getters
 * cast their argument to a domain interface and read one property. Setters cast their target to a
 * serialization type and assign one field. The Convert methods turn a domain enum or raw value
 * into the form those fields take, so calls chain as get, convert, set: GetUtmHemisphere, then
 * ConvertHemisphere, then SetUtmHemisphere. No fields are held, so calls share no state, but a
 * non-null object of the wrong type makes a cast throw InvalidCastException.
 */
using static Alrinor.Sprout.Math.Units.UnitExtensions;
using Alrinor.Sprout.Data.LandXml.HeXml.V19;

#region Resharper Directives
// ReSharper disable once CheckNamespace
namespace Alrinor.Sprout.Data.LandXml.Export
#endregion
{
    internal sealed partial class HeXml19FileExport : LandXml12FileExport
    {
        /// <summary>
        /// The name is returned as object so it can be passed straight to the setters that also
        /// take object and cast to string. A null instance passes the interface cast and then fails
        /// with NullReferenceException when Name is read.
        /// </summary>
        internal static object GetCodeTableName(object instance)
		{
			return ((Alrinor.Sprout.Dom.Coding.ICodeTable)instance).Name;
		}
		internal static object GetCodeTableDescription(object instance)
		{
			return ((Alrinor.Sprout.Dom.Coding.ICodeTable)instance).Description;
		}
		/// <summary>
		/// The value comes from FreeCodeExtensions.AbsoluteDateTime rather than a stored property,
		/// so it is whatever that extension derives from the IFreeCode. Its DateTime type matches
		/// SetFreeCodeTimeStamp, so the value passes through without boxing or conversion.
		/// </summary>
		internal static System.DateTime GetFreeCodeAbsoluteDateTime(object instance)
		{
			return Alrinor.Sprout.Dom.FreeCodeExtensions.AbsoluteDateTime((Alrinor.Sprout.Dom.Coding.IFreeCode)instance);
		}
		/// <summary>
		/// The value is a typed DateTime, so only the cast of the target to HexagonLandXMLFreeCode
		/// can fail here.
		/// </summary>
		internal static void SetFreeCodeTimeStamp(object target, System.DateTime value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLFreeCode)target).timeStamp = value;
		}
		/// <summary>
		/// CodeId is boxed as object. SetLineCodeCode and SetPointCodeCode cast their value with
		/// (string), so this result is accepted there only when the CodeId is a string or null.
		/// </summary>
		internal static object GetCodeInstanceCodeId(object instance)
		{
			return ((Alrinor.Sprout.Dom.Coding.ICodeInstance)instance).CodeId;
		}
		/// <summary>
		/// The (string) cast accepts null and stores it, so an absent group clears codeGroup rather
		/// than throwing. A non-string value, such as a boxed number, throws InvalidCastException.
		/// The same rule holds for every setter below that casts its value to string.
		/// </summary>
		internal static void SetFreeCodeCodeGroup(object target, object value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLFreeCode)target).codeGroup = (string)value;
		}
		/// <summary>
		/// This cast is to the CodeInfo type itself rather than to an interface, so the instance
		/// has to be a CodeInfo and not merely implement one of the coding interfaces.
		/// </summary>
		internal static object GetCodeInfoCode(object instance)
		{
			return ((Alrinor.Sprout.Dom.Coding.CodeInfo)instance).Code;
		}
		/// <summary>
		/// The array is stored by reference, not copied. Later changes the caller makes to the same
		/// array therefore show up in the Attribute field, and a null value sets Attribute to null.
		/// </summary>
		internal static void SetFreeCodeAttributes(object target, object value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLFreeCode)target).Attribute = (Alrinor.Sprout.Data.LandXml.HeXml.V19.AttributeType[])value;
		}
		/// <summary>
		/// This and the setters that follow all write to HexagonLandXMLPlanFeatureLineCode. Code,
		/// description, group and colour are strings, attributes are an AttributeType array, and
		/// the style is a LineStyleType.
		/// </summary>
		internal static void SetLineCodeCode(object target, object value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLPlanFeatureLineCode)target).code = (string)value;
		}
		/// <summary>
		/// The kind is computed by LandXmlFileExtensions.ToCodeKind from the IFeature rather than
		/// read from a stored field. It stays a domain CodeKind, not a serialization enum.
		/// </summary>
		internal static Alrinor.Sprout.Dom.Coding.CodeKind GetFeatureCodeKind(object instance)
		{
			return LandXmlFileExtensions.ToCodeKind((Alrinor.Sprout.Dom.Features.IFeature)instance);
		}
		internal static void SetLineCodeDescription(object target, object value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLPlanFeatureLineCode)target).codeDesc = (string)value;
		}
		internal static void SetLineCodeCodeGroup(object target, object value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLPlanFeatureLineCode)target).codeGroup = (string)value;
		}
		internal static void SetLineCodeAttributes(object target, object value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLPlanFeatureLineCode)target).Attribute = (Alrinor.Sprout.Data.LandXml.HeXml.V19.AttributeType[])value;
		}
		/// <summary>
		/// The colour has to reach this setter already as a string, because no formatting from any
		/// other colour representation happens here.
		/// </summary>
		internal static void SetLineCodeColor(object target, object value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLPlanFeatureLineCode)target).color = (string)value;
		}
		internal static void SetLineCodeStyle(object target, Alrinor.Sprout.Data.LandXml.HeXml.V19.LineStyleType value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLPlanFeatureLineCode)target).style = value;
		}
		internal static void SetPointCodeCode(object target, object value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLPointPointCode)target).code = (string)value;
		}
		internal static void SetPointCodeAttributes(object target, object value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLPointPointCode)target).Attribute = (Alrinor.Sprout.Data.LandXml.HeXml.V19.AttributeType[])value;
		}
		internal static void SetPointCodeLineworkSpecified(object target, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLPointPointCode)target).codeLineworkSpecified = value;
		}
		/// <summary>
		/// This returns the domain CustomizedProjectionKind. It has to go through
		/// ConvertCustomizedProjectionKind before SetCustomizedProjectionKind, because the
		/// serialization enum has the same name but lives in another namespace and is a distinct
		/// type.
		/// </summary>
		internal static Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind GetCustomizedProjectionKind(object instance)
		{
			return ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.ICustomized)instance).ProjectionKind;
		}
		/// <summary>
		/// All mapping, including what happens to a member with no counterpart, is decided by
		/// ToCustomizedProjectionKind.
		/// </summary>
		internal static Alrinor.Sprout.Data.LandXml.HeXml.V19.CustomizedProjectionKind ConvertCustomizedProjectionKind(Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind customizedProjectionKind)
		{
			return ToCustomizedProjectionKind(customizedProjectionKind);
		}
		internal static void SetCustomizedProjectionKind(object target, Alrinor.Sprout.Data.LandXml.HeXml.V19.CustomizedProjectionKind value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemProjectionCustomizedProjection)target).customizedProjectionKind = value;
		}
		internal static Alrinor.Sprout.Dom.CoordinateSystems.Projections.Hemisphere GetUtmHemisphere(object instance)
		{
			return ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.IUtm)instance).Hemisphere;
		}
		/// <summary>
		/// This is the same conversion step as for projection kinds: a domain Hemisphere becomes
		/// the HemisphereType that SetUtmHemisphere expects.
		/// </summary>
		internal static Alrinor.Sprout.Data.LandXml.HeXml.V19.HemisphereType ConvertHemisphere(Alrinor.Sprout.Dom.CoordinateSystems.Projections.Hemisphere hemisphere)
		{
			return ToHemisphereType(hemisphere);
		}
		internal static void SetUtmHemisphere(object target, Alrinor.Sprout.Data.LandXml.HeXml.V19.HemisphereType value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemProjectionUTMProjection)target).hemisphere = value;
		}
		/// <summary>
		/// The zone number comes back as an int, but the matching setter stores a string.
		/// </summary>
		internal static int GetUtmZoneNumber(object instance)
		{
			return ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.IUtm)instance).ZoneNumber;
		}
		/// <summary>
		/// The value is cast with (string), so the zone must be formatted before the call. For
		/// example, zone 32 has to be passed as "32", because a boxed int 32 would make this cast
		/// throw InvalidCastException.
		/// </summary>
		internal static void SetUtmZoneNumber(object target, object value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemProjectionUTMProjection)target).zoneNumber = (string)value;
		}
		/// <summary>
		/// The child objects are attached by reference. The coordinate system can therefore be
		/// placed on the document root before or after its CsCs model, datum transformation,
		/// ellipsoid, geoid model, projected transformation and projection are assigned by the
		/// setters below. Each assignment replaces any earlier child.
		/// </summary>
		internal static void SetDocumentCoordinateSystem(object target, object value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXML)target).CoordinateSystem = (Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystem)value;
		}
		internal static void SetCoordinateSystemCscsModel(object target, object value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystem)target).CsCsModel = (Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemCsCsModel)value;
		}
		internal static void SetCoordinateSystemDatumTransformation(object target, object value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystem)target).DatumTransformation = (Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemDatumTransformation)value;
		}
		internal static void SetCoordinateSystemEllipsoid(object target, object value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystem)target).Ellipsoid = (Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemEllipsoid)value;
		}
		internal static void SetCoordinateSystemGeoidModel(object target, object value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystem)target).GeoidModel = (Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemGeoidModel)value;
		}
		internal static void SetCoordinateSystemProjectedTransformation(object target, object value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystem)target).ProjectedTransformation = (Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemProjectedTransformation)value;
		}
		internal static void SetCoordinateSystemProjection(object target, object value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystem)target).Projection = (Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemProjection)value;
		}
		/// <summary>
		/// Parameters A, B and C are read as plain doubles with no unit handling.
		/// </summary>
		internal static double GetApprox1DParameterA(object instance)
		{
			return ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IApprox1D)instance).A;
		}
		/// <summary>
		/// The value is stored as given. Any unit conversion through the Convert methods has to
		/// happen before this call.
		/// </summary>
		internal static void SetApprox1DParameterA(object target, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.Approx1DTransformationType)target).parA = value;
		}
		internal static double GetApprox1DParameterB(object instance)
		{
			return ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IApprox1D)instance).B;
		}
		internal static void SetApprox1DParameterB(object target, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.Approx1DTransformationType)target).parB = value;
		}
		internal static double GetApprox1DParameterC(object instance)
		{
			return ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IApprox1D)instance).C;
		}
		/// <summary>
		/// Barycentre is a Vector2D, while SetApprox1DX0 and SetApprox1DY0 each take one double.
		/// The caller has to split the vector into components and can pass each through
		/// ConvertDistanceToUnit on the way.
		/// </summary>
		internal static Alrinor.Sprout.Math.Vector2D GetApprox1DBarycentre(object instance)
		{
			return ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IApprox1D)instance).Barycentre;
		}
		/// <summary>
		/// This wraps UnitExtensions.ToDistanceInUnit with the value first and a LinearUnit second.
		/// The latitude, longitude and raw-angle converters below have the same shape but take an
		/// AngularUnit.
		/// </summary>
		internal static double ConvertDistanceToUnit(double value, Alrinor.Sprout.Math.Units.LinearUnit unit)
		{
			return Alrinor.Sprout.Math.Units.UnitExtensions.ToDistanceInUnit(value, unit);
		}
		internal static void SetApprox1DX0(object target, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.Approx1DTransformationType)target).X0 = value;
		}
		internal static void SetApprox1DY0(object target, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.Approx1DTransformationType)target).Y0 = value;
		}
		internal static Alrinor.Sprout.Dom.HeightKind GetApprox1DHeightKind(object instance)
		{
			return ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IApprox1D)instance).HeightKind;
		}
		/// <summary>
		/// Its HeightKindType result fits SetApprox1DHeightKind. It also fits
		/// SetCommonPointPairHeightKindA and SetCommonPointPairHeightKindB, where the domain value
		/// comes from GetCrsHeightKind.
		/// </summary>
		internal static Alrinor.Sprout.Data.LandXml.HeXml.V19.HeightKindType ConvertHeightKind(Alrinor.Sprout.Dom.HeightKind heightKind)
		{
			return ToHeightKindType(heightKind);
		}
		internal static void SetApprox1DHeightKind(object target, Alrinor.Sprout.Data.LandXml.HeXml.V19.HeightKindType value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.Approx1DTransformationType)target).heightKind = value;
		}
		/// <summary>
		/// FalseE is a double and the setter takes a double, so a caller can copy it directly or
		/// insert ConvertDistanceToUnit between them.
		/// </summary>
		internal static double GetCassiniSoldnerFalseEasting(object instance)
		{
			return ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.ICassiniSoldner)instance).FalseE;
		}
		internal static void SetCassiniSoldnerFalseEasting(object target, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection)target).falseE = value;
		}
		internal static void SetCassiniSoldnerFalseNorthing(object target, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection)target).falseN = value;
		}
		/// <summary>
		/// Lambda0 and Phi0 are returned raw. In the usual geodetic notation lambda is a longitude
		/// and phi a latitude, which matches ConvertLongitudeToUnit and ConvertLatitudeToUnit.
		/// </summary>
		internal static double GetCassiniSoldnerLambda0(object instance)
		{
			return ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.ICassiniSoldner)instance).Lambda0;
		}
		internal static double GetCassiniSoldnerPhi0(object instance)
		{
			return ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.ICassiniSoldner)instance).Phi0;
		}
		/// <summary>
		/// UnitExtensions keeps separate latitude and longitude conversions, so this wrapper is
		/// distinct from ConvertLongitudeToUnit even though the signatures match.
		/// </summary>
		internal static double ConvertLatitudeToUnit(double value, Alrinor.Sprout.Math.Units.AngularUnit unit)
		{
			return Alrinor.Sprout.Math.Units.UnitExtensions.ToLatitudeInUnit(value, unit);
		}
		internal static void SetCassiniSoldnerPhi0(object target, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection)target).phi0 = value;
		}
		/// <summary>
		/// The file name is boxed as object, so it fits the untyped fileName parameter of
		/// CreateFieldFileReference.
		/// </summary>
		internal static object GetCscsModelFileName(object instance)
		{
			return ((Alrinor.Sprout.Dom.CoordinateSystems.ICscsModel)instance).FileName;
		}
		/// <summary>
		/// Both arguments are untyped and cast inside: the first must be an ICatalogOperationUnit
		/// and the second an ICscsModel, or the call throws InvalidCastException. The name itself
		/// is produced by CscsModelManager.GetFullCscsModelFileName.
		/// </summary>
		internal static object GetFullCscsModelFileName(object operationUnit, object model)
		{
			return Alrinor.Sprout.Dom.Persistence.CscsModelManager.GetFullCscsModelFileName((Alrinor.Sprout.Persistence.Contracts.ICatalogOperationUnit)operationUnit, (Alrinor.Sprout.Dom.CoordinateSystems.ICscsModel)model);
		}
		/// <summary>
		/// Both arguments are cast to string before LandXml12FileExport.CreateFieldFile is called,
		/// so null passes through and any non-string throws. SetCscsModelDocFileRef and
		/// SetGeoidModelDocFileRef cast their value to DocFileRef, so a result stored there must be
		/// one.
		/// </summary>
		internal static object CreateFieldFileReference(object fileName, object location)
		{
			return LandXml12FileExport.CreateFieldFile((string)fileName, (string)location);
		}
		/// <summary>
		/// DocFileRef belongs to the V12 namespace rather than HeXml V19, so the V19 CsCs model and
		/// geoid model hold a file-reference type shared with the V12 classes.
		/// </summary>
		internal static void SetDocFileRefName(object target, object value)
		{
			((Alrinor.Sprout.Data.LandXml.V12.DocFileRef)target).name = (string)value;
		}
		internal static void SetDocFileRefLocation(object target, object value)
		{
			((Alrinor.Sprout.Data.LandXml.V12.DocFileRef)target).location = (string)value;
		}
		internal static object GetCscsModelName(object instance)
		{
			return ((Alrinor.Sprout.Dom.CoordinateSystems.ICscsModel)instance).Name;
		}
		internal static void SetCscsModelName(object target, object value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemCsCsModel)target).name = (string)value;
		}
		/// <summary>
		/// The getter yields the domain CscsModelKind, but SetCscsModelKind expects
		/// CscsModelKindType, a different type. The value therefore has to be mapped between them
		/// before it is set.
		/// </summary>
		internal static Alrinor.Sprout.Dom.CoordinateSystems.CscsModelKind GetCscsModelKind(object instance)
		{
			return ((Alrinor.Sprout.Dom.CoordinateSystems.ICscsModel)instance).ModelKind;
		}
		internal static void SetCscsModelKind(object target, Alrinor.Sprout.Data.LandXml.HeXml.V19.CscsModelKindType value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemCsCsModel)target).csCsModelKind = value;
		}
		internal static void SetCscsModelDocFileRef(object target, object value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemCsCsModel)target).DocFileRef = (Alrinor.Sprout.Data.LandXml.V12.DocFileRef)value;
		}
		/// <summary>
		/// The parameter object is returned untyped. A getter that receives it casts it to its own
		/// interface and throws InvalidCastException if the object does not implement that
		/// interface.
		/// </summary>
		internal static object GetTransformationParam(object instance)
		{
			return ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ITransformation)instance).TransformationParam;
		}
		internal static object GetTransformationName(object instance)
		{
			return ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ITransformation)instance).Name;
		}
		internal static void SetDatumTransformationName(object target, object value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemDatumTransformation)target).name = (string)value;
		}
		/// <summary>
		/// The Helmert3D transformation is stored as one object reference, and the datum
		/// transformation name is set separately.
		/// </summary>
		internal static void SetDatumTransformationHelmert3D(object target, object value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemDatumTransformation)target).Helmert3DTransformation = (Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformation)value;
		}
		internal static double GetDoubleStereographicFalseEasting(object instance)
		{
			return ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.IDoubleStereographic)instance).FalseE;
		}
		internal static double GetDoubleStereographicFalseNorthing(object instance)
		{
			return ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.IDoubleStereographic)instance).FalseN;
		}
		internal static void SetDoubleStereographicFalseNorthing(object target, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection)target).falseN = value;
		}
		internal static double GetDoubleStereographicLambda0(object instance)
		{
			return ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.IDoubleStereographic)instance).Lambda0;
		}
		internal static double ConvertLongitudeToUnit(double value, Alrinor.Sprout.Math.Units.AngularUnit unit)
		{
			return Alrinor.Sprout.Math.Units.UnitExtensions.ToLongitudeInUnit(value, unit);
		}
		/// <summary>
		/// GetDoubleStereographicLambda0 supplies the raw value for this setter, with
		/// ConvertLongitudeToUnit as the matching converter in between.
		/// </summary>
		internal static void SetDoubleStereographicLambda0(object target, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection)target).lambda0 = value;
		}
		internal static double GetDoubleStereographicPhi0(object instance)
		{
			return ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.IDoubleStereographic)instance).Phi0;
		}
		internal static void SetDoubleStereographicPhi0(object target, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection)target).phi0 = value;
		}
		internal static object GetEllipsoidName(object instance)
		{
			return ((Alrinor.Sprout.Dom.CoordinateSystems.IEllipsoid)instance).Name;
		}
		internal static void SetEllipsoidReciprocFlattening(object target, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemEllipsoid)target).ReciprocFlattening = value;
		}
		/// <summary>
		/// The semi-major axis is a double with a matching double setter. If a conversion is
		/// needed, ConvertDistanceToUnit is the linear one available here.
		/// </summary>
		internal static double GetEllipsoidSemiMajorAxis(object instance)
		{
			return ((Alrinor.Sprout.Dom.CoordinateSystems.IEllipsoid)instance).SemiMajorAxis;
		}
		internal static void SetEllipsoidSemiMajorAxis(object target, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemEllipsoid)target).SemiMajorAxis = value;
		}
		/// <summary>
		/// The file name is boxed as object. Setters that cast with (string) accept it only if it
		/// is a string or null.
		/// </summary>
		internal static object GetGeoidModelFileName(object instance)
		{
			return ((Alrinor.Sprout.Dom.CoordinateSystems.IGeoidModel)instance).FileName;
		}
		internal static void SetGeoidModelName(object target, object value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemGeoidModel)target).name = (string)value;
		}
		/// <summary>
		/// This property holds a CoordinateSystemKind, not a coordinate system object.
		/// ConvertCoordinateSystemKind maps it to the CoordinateKindType that the geoid model field
		/// stores.
		/// </summary>
		internal static Alrinor.Sprout.Dom.CoordinateSystemKind GetGeoidModelCoordinateSystem(object instance)
		{
			return ((Alrinor.Sprout.Dom.CoordinateSystems.IGeoidModel)instance).CoordinateSystem;
		}
		internal static Alrinor.Sprout.Data.LandXml.HeXml.V19.CoordinateKindType ConvertCoordinateSystemKind(Alrinor.Sprout.Dom.CoordinateSystemKind coordinateSystemKind)
		{
			return ToCoordinateKindType(coordinateSystemKind);
		}
		internal static void SetGeoidModelCoordinateSystemKind(object target, Alrinor.Sprout.Data.LandXml.HeXml.V19.CoordinateKindType value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemGeoidModel)target).coordinateSystemKind = value;
		}
		internal static Alrinor.Sprout.Dom.GeodeticDatumKind GetGeoidModelGeodeticDatum(object instance)
		{
			return ((Alrinor.Sprout.Dom.CoordinateSystems.IGeoidModel)instance).GeodeticDatum;
		}
		/// <summary>
		/// This maps the domain GeodeticDatumKind to GeodeticDatumKindType through
		/// ToGeodeticDatumKindType.
		/// </summary>
		internal static Alrinor.Sprout.Data.LandXml.HeXml.V19.GeodeticDatumKindType ConvertGeodeticDatumKind(Alrinor.Sprout.Dom.GeodeticDatumKind geodeticDatumKind)
		{
			return ToGeodeticDatumKindType(geodeticDatumKind);
		}
		internal static void SetGeoidModelDocFileRef(object target, object value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemGeoidModel)target).DocFileRef = (Alrinor.Sprout.Data.LandXml.V12.DocFileRef)value;
		}
		internal static double GetHelmert2DRotation(object instance)
		{
			return ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IHelmert2D)instance).Rotation;
		}
		/// <summary>
		/// This wraps ToRawAngleInUnit. A rotation is neither a latitude nor a longitude, so this
		/// is the angular converter whose name fits a value such as the Helmert2D rotation.
		/// </summary>
		internal static double ConvertRawAngleToUnit(double value, Alrinor.Sprout.Math.Units.AngularUnit unit)
		{
			return Alrinor.Sprout.Math.Units.UnitExtensions.ToRawAngleInUnit(value, unit);
		}
		internal static void SetHelmert2DRotation(object target, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.Helmert2DTransformationType)target).rotation = value;
		}
		/// <summary>
		/// RotationOrigin is a Vector2D, so it is split into two doubles for rotationOriginalX and
		/// rotationOriginalY. Shift is split the same way into shiftdX and shiftdY.
		/// </summary>
		internal static Alrinor.Sprout.Math.Vector2D GetHelmert2DRotationOrigin(object instance)
		{
			return ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IHelmert2D)instance).RotationOrigin;
		}
		internal static void SetHelmert2DRotationOriginX(object target, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.Helmert2DTransformationType)target).rotationOriginalX = value;
		}
		internal static void SetHelmert2DRotationOriginY(object target, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.Helmert2DTransformationType)target).rotationOriginalY = value;
		}
		internal static Alrinor.Sprout.Math.Vector2D GetHelmert2DShift(object instance)
		{
			return ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IHelmert2D)instance).Shift;
		}
		internal static void SetHelmert2DShiftX(object target, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.Helmert2DTransformationType)target).shiftdX = value;
		}
		internal static void SetHelmert2DShiftY(object target, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.Helmert2DTransformationType)target).shiftdY = value;
		}
		internal static void SetHelmert2DScale(object target, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.Helmert2DTransformationType)target).scale = value;
		}
		/// <summary>
		/// ModelKind stays a domain TransformationModelKind, and no converter for it sits
		/// alongside, so any choice based on it is made by the caller.
		/// </summary>
		internal static Alrinor.Sprout.Dom.CoordinateSystems.Transformations.TransformationModelKind GetHelmert2DModelKind(object instance)
		{
			return ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IHelmert2D)instance).ModelKind;
		}
		/// <summary>
		/// The source point is returned untyped. GetControlPointId and GetControlPointPosition then
		/// cast it to IControlPoint, so a point of another type throws InvalidCastException there.
		/// </summary>
		internal static object GetControlPointPairSourcePoint(object instance)
		{
			return ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IControlPointPair)instance).SourcePoint;
		}
		/// <summary>
		/// Usage is read by GetControlPointPairUsage, and the UseKind produced here is what
		/// SetCommonPointPairUseKind stores.
		/// </summary>
		internal static Alrinor.Sprout.Data.LandXml.HeXml.V19.UseKind ConvertControlPointUsage(Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ControlPointUsage controlPointUsage)
		{
			return ToUseKind(controlPointUsage);
		}
		internal static void SetCommonPointPairUseKind(object target, Alrinor.Sprout.Data.LandXml.HeXml.V19.UseKind value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.TransformationCommonPointPairType)target).useKind = value;
		}
		/// <summary>
		/// This and the IsLocalCartesianPosition and IsLocalGridPosition checks each return a bool
		/// from PositionExtensions, letting a caller branch on the kind of position before choosing
		/// which pair setters fit it.
		/// </summary>
		internal static bool IsWgs84CartesianPosition(object instance)
		{
			return Alrinor.Sprout.Dom.PositionExtensions.IsWGS84Cartesian((Alrinor.Sprout.Dom.IPosition)instance);
		}
		internal static object GetControlPointId(object instance)
		{
			return ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IControlPoint)instance).PointId;
		}
		/// <summary>
		/// The id from GetControlPointId is cast with (string), so control point ids must be
		/// strings or null to be stored here or in systemBPtId.
		/// </summary>
		internal static void SetCommonPointPairSystemAPointId(object target, object value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.TransformationCommonPointPairType)target).systemAPtId = (string)value;
		}
		/// <summary>
		/// X, Y and Z are read directly from IPosition with no unit handling. Any conversion is the
		/// caller's step through the Convert methods.
		/// </summary>
		internal static double GetPositionX(object instance)
		{
			return ((Alrinor.Sprout.Dom.IPosition)instance).X;
		}
		internal static double GetPositionY(object instance)
		{
			return ((Alrinor.Sprout.Dom.IPosition)instance).Y;
		}
		internal static void SetCartesianPairSystemAY(object target, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart)target).systemAY = value;
		}
		internal static double GetPositionZ(object instance)
		{
			return ((Alrinor.Sprout.Dom.IPosition)instance).Z;
		}
		internal static void SetCartesianPairSystemAZ(object target, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart)target).systemAZ = value;
		}
		/// <summary>
		/// The CRS is returned untyped. GetCrsHeightKind casts it to ICoordinateReferenceSystem,
		/// and the HeightKind read from it goes through ConvertHeightKind before it is stored in
		/// heightKindA or heightKindB.
		/// </summary>
		internal static object GetPositionCrs(object instance)
		{
			return ((Alrinor.Sprout.Dom.IPosition)instance).CRS;
		}
		internal static void SetCommonPointPairHeightKindA(object target, Alrinor.Sprout.Data.LandXml.HeXml.V19.HeightKindType value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.TransformationCommonPointPairType)target).heightKindA = value;
		}
		internal static object GetControlPointPairDestinationPoint(object instance)
		{
			return ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IControlPointPair)instance).DestinationPoint;
		}
		/// <summary>
		/// The position is returned untyped. The IsWgs84CartesianPosition, IsLocalCartesianPosition
		/// and IsLocalGridPosition checks and the GetPosition getters cast it to IPosition.
		/// </summary>
		internal static object GetControlPointPosition(object instance)
		{
			return ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IControlPoint)instance).Position;
		}
		internal static bool IsLocalCartesianPosition(object instance)
		{
			return Alrinor.Sprout.Dom.PositionExtensions.IsLocalCartesian((Alrinor.Sprout.Dom.IPosition)instance);
		}
		internal static void SetCommonPointPairSystemBPointId(object target, object value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.TransformationCommonPointPairType)target).systemBPtId = (string)value;
		}
		internal static void SetCartesianPairSystemBX(object target, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart)target).systemBX = value;
		}
		internal static void SetCartesianPairSystemBY(object target, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart)target).systemBY = value;
		}
		internal static Alrinor.Sprout.Dom.HeightKind GetCrsHeightKind(object instance)
		{
			return ((Alrinor.Sprout.Dom.ICoordinateReferenceSystem)instance).HeightKind;
		}
		internal static void SetCommonPointPairHeightKindB(object target, Alrinor.Sprout.Data.LandXml.HeXml.V19.HeightKindType value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.TransformationCommonPointPairType)target).heightKindB = value;
		}
		/// <summary>
		/// DestinationResidual is a Vector3D, so it is split into scalars before reaching residualY
		/// here or the hybrid residual setters for northing, easting and height.
		/// </summary>
		internal static Alrinor.Sprout.Math.Vector3D GetControlPointPairDestinationResidual(object instance)
		{
			return ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IControlPointPair)instance).DestinationResidual;
		}
		internal static void SetCartesianPairResidualY(object target, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart)target).residualY = value;
		}
		internal static Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ControlPointUsage GetControlPointPairUsage(object instance)
		{
			return ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IControlPointPair)instance).ControlPointUsage;
		}
		/// <summary>
		/// A hybrid pair writes system A through Y and Z setters but system B through northing,
		/// easting and height. The two sides of one pair therefore go to differently named fields
		/// of the same object.
		/// </summary>
		internal static void SetHybridPairSystemAY(object target, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair)target).systemAY = value;
		}
		internal static void SetHybridPairSystemAZ(object target, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair)target).systemAZ = value;
		}
		internal static bool IsLocalGridPosition(object instance)
		{
			return Alrinor.Sprout.Dom.PositionExtensions.IsLocalGrid((Alrinor.Sprout.Dom.IPosition)instance);
		}
		internal static void SetHybridPairSystemBNorthing(object target, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair)target).systemBNorthing = value;
		}
		internal static void SetHybridPairSystemBEasting(object target, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair)target).systemBEasting = value;
		}
		internal static void SetHybridPairSystemBHeight(object target, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair)target).systemBHeight = value;
		}
		internal static void SetHybridPairResidualNorthing(object target, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair)target).residualNorthing = value;
		}
		internal static void SetHybridPairResidualEasting(object target, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair)target).residualEasting = value;
		}
		internal static void SetHybridPairResidualHeight(object target, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V19.HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair)target).residualHeight = value;
		}
		/// <summary>
		/// FalseE is returned as a double, the same way as the Cassini-Soldner and double
		/// stereographic false eastings.
		/// </summary>
		internal static double GetLambert2FalseEasting(object instance)
		{
			return ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.ILambert2)instance).FalseE;
		}
    } // class HeXml19FileExport
} // namespace Alrinor.Sprout.Data.LandXml.Export
