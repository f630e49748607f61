/*
 * Copies coordinate-system settings from the deserialized LandXML graph onto domain objects, one
 * value per method. Getters take an untyped object, cast it to a LandXML class (the coordinate
 * system, its ellipsoid, or one projection variant) and return a single member. Setters cast their
 * first argument to the matching domain type (TransformationSet, Ellipsoid or a projection class)
 * and assign one property. Convert methods sit between a getter and a setter, mapping enums or
 * passing a value and a unit to the Units extension methods, so a caller reads, converts where
 * needed, then writes. The methods hold no state, and every one is marked NoInlining.
 */
namespace LandXmlImport
{
	using Alrinor.Sprout.Data.LandXml.HeXml.V12;
	using Alrinor.Sprout.Dom.CoordinateSystems;
	using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
	using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
	using Alrinor.Sprout.Math.Units;
	using System.Runtime.CompilerServices;
	internal sealed partial class BaselineAccessors : ImportBase.AccessorBase
	{
		/// <summary>
		/// Stores the ellipsoid on a TransformationSet. Both arguments arrive as object. A null b
		/// is assigned as a null reference, while a b that does not implement IEllipsoid, or an a
		/// that is not a TransformationSet, throws InvalidCastException at the cast.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTransformationSetEllipsoid(object a, object b)
		{
			((TransformationSet)a).Ellipsoid = (IEllipsoid)b;
		}

		/// <summary>
		/// Reads the projection node of a LandXML coordinate system and returns it untyped, so it
		/// can be passed on to SetTransformationSetProjection or to the projection-level getters
		/// below.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetLandXmlProjection(object a)
		{
			return ((HexagonLandXMLCoordinateSystem)a).Projection;
		}

		/// <summary>
		/// Domain-side counterpart of GetLandXmlProjection. The value must already implement
		/// IProjection, so a raw LandXML projection node has to become a domain projection before
		/// it reaches here, or the cast throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTransformationSetProjection(object a, object b)
		{
			((TransformationSet)a).Projection = (IProjection)b;
		}

		/// <summary>
		/// Returns the projected transformation member unchanged. A null a throws
		/// NullReferenceException once the member is read.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetLandXmlProjectedTransformation(object a)
		{
			return ((HexagonLandXMLCoordinateSystem)a).ProjectedTransformation;
		}

		/// <summary>
		/// Requires an ITransformation. SetTransformationSetDatumTransformation accepts the same
		/// interface type, so either slot can receive any ITransformation.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTransformationSetProjectedTransformation(object a, object b)
		{
			((TransformationSet)a).ProjectedTransformation = (ITransformation)b;
		}

		/// <summary>
		/// Reads the datum transformation from the same coordinate-system node that the other
		/// coordinate-system getters here use.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetLandXmlDatumTransformation(object a)
		{
			return ((HexagonLandXMLCoordinateSystem)a).DatumTransformation;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTransformationSetDatumTransformation(object a, object b)
		{
			((TransformationSet)a).DatumTransformation = (ITransformation)b;
		}

		/// <summary>
		/// Returns the geoid model member. It pairs with SetTransformationSetGeoidModel, which
		/// expects an IGeoidModel.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetLandXmlGeoidModel(object a)
		{
			return ((HexagonLandXMLCoordinateSystem)a).GeoidModel;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTransformationSetGeoidModel(object a, object b)
		{
			((TransformationSet)a).GeoidModel = (IGeoidModel)b;
		}

		/// <summary>
		/// The LandXML member is spelled CsCsModel and the domain property CscsModel, so this
		/// getter and its setter match by role, not by exact name.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetLandXmlCsCsModel(object a)
		{
			return ((HexagonLandXMLCoordinateSystem)a).CsCsModel;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTransformationSetCscsModel(object a, object b)
		{
			((TransformationSet)a).CscsModel = (ICscsModel)b;
		}

		/// <summary>
		/// Returns the LandXML enum value directly. It is a different enum type from the domain
		/// ResidualDistributionKind, so ConvertResidualDistributionKind must run before
		/// SetTransformationSetResidualDistributionKind can accept it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static ResidualDistrKindType GetLandXmlResidualDistributionKind(object a)
		{
			return ((HexagonLandXMLCoordinateSystem)a).residualDistributionKind;
		}

		/// <summary>
		/// Hands the enum mapping to MapResidualDistributionKind, so any value without a mapping is
		/// dealt with there, not here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static ResidualDistributionKind ConvertResidualDistributionKind(ResidualDistrKindType a)
		{
			return MapResidualDistributionKind(a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTransformationSetResidualDistributionKind(object a, ResidualDistributionKind b)
		{
			((TransformationSet)a).ResidualDistributionKind = b;
		}

		/// <summary>
		/// Reads the name from a LandXML ellipsoid node, not from the coordinate system itself, so
		/// a must be a HexagonLandXMLCoordinateSystemEllipsoid.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetLandXmlEllipsoidName(object a)
		{
			return ((HexagonLandXMLCoordinateSystemEllipsoid)a).name;
		}

		/// <summary>
		/// The (string) cast passes a null name through as null, and a non-string value throws
		/// InvalidCastException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetEllipsoidName(object a, object b)
		{
			((Ellipsoid)a).Name = (string)b;
		}

		/// <summary>
		/// Returns the reciprocal-flattening value as stored in LandXML. SetEllipsoidFlattening
		/// stores whatever double the caller passes, with no conversion of its own.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetLandXmlEllipsoidReciprocFlattening(object a)
		{
			return ((HexagonLandXMLCoordinateSystemEllipsoid)a).ReciprocFlattening;
		}

		/// <summary>
		/// Passes the value and LinearUnit b to the ToDistance extension and returns its result. It
		/// accepts any double, so the caller chooses which value and unit go in.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double ConvertToDistance(double a, LinearUnit b)
		{
			return a.ToDistance(b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetEllipsoidFlattening(object a, double b)
		{
			((Ellipsoid)a).Flattening = b;
		}

		/// <summary>
		/// Semi-major axis as stored in the LandXML ellipsoid. ConvertToDistance takes a double and
		/// a LinearUnit, so its signature fits between this getter and SetEllipsoidSemiMajorAxis.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetLandXmlEllipsoidSemiMajorAxis(object a)
		{
			return ((HexagonLandXMLCoordinateSystemEllipsoid)a).SemiMajorAxis;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetEllipsoidSemiMajorAxis(object a, double b)
		{
			((Ellipsoid)a).SemiMajorAxis = b;
		}

		/// <summary>
		/// Projection name read from a LandXML projection node, copied onto a domain Projection by
		/// SetProjectionName.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetLandXmlProjectionName(object a)
		{
			return ((HexagonLandXMLCoordinateSystemProjection)a).name;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetProjectionName(object a, object b)
		{
			((Projection)a).Name = (string)b;
		}

		/// <summary>
		/// Returns the untyped Item of a LandXML projection node. Its runtime type decides which
		/// projection-specific getters below can take it, because each of them casts to one
		/// variant.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetLandXmlProjectionItem(object a)
		{
			return ((HexagonLandXMLCoordinateSystemProjection)a).Item;
		}

		/// <summary>
		/// Stores the projection parameters. b must implement IProjectionParam, so a LandXML item
		/// has to be turned into a domain object first.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetProjectionParam(object a, object b)
		{
			((Projection)a).ProjectionParam = (IProjectionParam)b;
		}

		/// <summary>
		/// Hands a to CreateCustomProjection and returns the result untyped, with no cast or check
		/// here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetLandXmlProjectionParam(object a)
		{
			return CreateCustomProjection(a);
		}

		/// <summary>
		/// Hands a to CreateUtmProjection. Like GetLandXmlProjectionParam, it adds nothing beyond
		/// that call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetLandXmlProjectionItemValue(object a)
		{
			return CreateUtmProjection(a);
		}

		/// <summary>
		/// Transverse Mercator group. Each getter casts to the LandXML transverse Mercator
		/// projection and each setter to the domain TransverseMercator. A node of another
		/// projection variant throws InvalidCastException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetTransverseMercatorFalseE(object a)
		{
			return ((HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection)a).falseE;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTransverseMercatorFalseE(object a, double b)
		{
			((TransverseMercator)a).FalseE = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetTransverseMercatorFalseN(object a)
		{
			return ((HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection)a).falseN;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTransverseMercatorFalseN(object a, double b)
		{
			((TransverseMercator)a).FalseN = b;
		}

		/// <summary>
		/// Central meridian as stored. ConvertToLongitude takes a double and an AngularUnit, so it
		/// fits between this getter and SetTransverseMercatorLambda0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetTransverseMercatorLambda0(object a)
		{
			return ((HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection)a).lambda0;
		}

		/// <summary>
		/// Forwards to the ToLongitude extension with unit b. ConvertToLatitude, ConvertToAngle and
		/// ConvertToRawAngle have the same shape but call their own extensions.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double ConvertToLongitude(double a, AngularUnit b)
		{
			return a.ToLongitude(b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTransverseMercatorLambda0(object a, double b)
		{
			((TransverseMercator)a).Lambda0 = b;
		}

		/// <summary>
		/// Latitude of origin as stored. ConvertToLatitude has the matching signature for use
		/// before SetTransverseMercatorPhi0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetTransverseMercatorPhi0(object a)
		{
			return ((HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection)a).phi0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double ConvertToLatitude(double a, AngularUnit b)
		{
			return a.ToLatitude(b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTransverseMercatorPhi0(object a, double b)
		{
			((TransverseMercator)a).Phi0 = b;
		}

		/// <summary>
		/// Zone width as stored. ConvertToAngle has the matching signature for use before
		/// SetTransverseMercatorZoneWidth.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetTransverseMercatorZoneWidth(object a)
		{
			return ((HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection)a).zoneWidth;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double ConvertToAngle(double a, AngularUnit b)
		{
			return a.ToAngle(b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTransverseMercatorZoneWidth(object a, double b)
		{
			((TransverseMercator)a).ZoneWidth = b;
		}

		/// <summary>
		/// The LandXML member is scale0 and the domain property is Scale. The value passes through
		/// unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetTransverseMercatorScale(object a)
		{
			return ((HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection)a).scale0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTransverseMercatorScale(object a, double b)
		{
			((TransverseMercator)a).Scale = b;
		}

		/// <summary>
		/// Rectified skewed orthometric group. It uses the same cast-and-copy shape as the
		/// transverse Mercator methods, plus angle, angle-kind and rectify members.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetRectifiedSkewedFalseE(object a)
		{
			return ((HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection)a).falseE;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRectifiedSkewedFalseE(object a, double b)
		{
			((RectifiedSkewedOrthometric)a).FalseE = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetRectifiedSkewedFalseN(object a)
		{
			return ((HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection)a).falseN;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRectifiedSkewedFalseN(object a, double b)
		{
			((RectifiedSkewedOrthometric)a).FalseN = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetRectifiedSkewedLambda0(object a)
		{
			return ((HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection)a).lambda0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRectifiedSkewedLambda0(object a, double b)
		{
			((RectifiedSkewedOrthometric)a).Lambda0 = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetRectifiedSkewedPhi0(object a)
		{
			return ((HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection)a).phi0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRectifiedSkewedPhi0(object a, double b)
		{
			((RectifiedSkewedOrthometric)a).Phi0 = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetRectifiedSkewedAngle(object a)
		{
			return ((HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection)a).angle;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRectifiedSkewedAngle(object a, double b)
		{
			((RectifiedSkewedOrthometric)a).Angle = b;
		}

		/// <summary>
		/// Returns the LandXML angle choice. SetRectifiedSkewedAngleKind takes the domain
		/// AngleKind, so ConvertToAngleKind must sit between them.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static AngleChoiceType GetRectifiedSkewedAngleChoice(object a)
		{
			return ((HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection)a).angleChoice;
		}

		/// <summary>
		/// Hands the mapping to MapAngleChoiceType. The oblique Mercator angle choice has the same
		/// input enum, so this one conversion serves both projection variants.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static AngleKind ConvertToAngleKind(AngleChoiceType a)
		{
			return MapAngleChoiceType(a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRectifiedSkewedAngleKind(object a, AngleKind b)
		{
			((RectifiedSkewedOrthometric)a).AngleKind = b;
		}

		/// <summary>
		/// The boolean is copied straight across, with no conversion.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetRectifiedSkewedRectify(object a)
		{
			return ((HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection)a).rectify;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRectifiedSkewedRectify(object a, bool b)
		{
			((RectifiedSkewedOrthometric)a).Rectify = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetRectifiedSkewedScale(object a)
		{
			return ((HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection)a).scale0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRectifiedSkewedScale(object a, double b)
		{
			((RectifiedSkewedOrthometric)a).Scale = b;
		}

		/// <summary>
		/// Polar stereographic group. False easting, false northing, origin and scale are each
		/// copied directly between the LandXML node and a domain PolarStereographic.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetPolarStereographicFalseE(object a)
		{
			return ((HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection)a).falseE;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetPolarStereographicFalseE(object a, double b)
		{
			((PolarStereographic)a).FalseE = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetPolarStereographicFalseN(object a)
		{
			return ((HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection)a).falseN;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetPolarStereographicFalseN(object a, double b)
		{
			((PolarStereographic)a).FalseN = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetPolarStereographicLambda0(object a)
		{
			return ((HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection)a).lambda0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetPolarStereographicLambda0(object a, double b)
		{
			((PolarStereographic)a).Lambda0 = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetPolarStereographicPhi0(object a)
		{
			return ((HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection)a).phi0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetPolarStereographicPhi0(object a, double b)
		{
			((PolarStereographic)a).Phi0 = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetPolarStereographicScale(object a)
		{
			return ((HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection)a).scale0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetPolarStereographicScale(object a, double b)
		{
			((PolarStereographic)a).Scale = b;
		}

		/// <summary>
		/// Oblique Mercator group. It reads from
		/// HexagonLandXMLCoordinateSystemProjectionObliqueMercator, whose type name has no
		/// Projection suffix, unlike the other variants.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetObliqueMercatorFalseE(object a)
		{
			return ((HexagonLandXMLCoordinateSystemProjectionObliqueMercator)a).falseE;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetObliqueMercatorFalseE(object a, double b)
		{
			((ObliqueMercator)a).FalseE = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetObliqueMercatorFalseN(object a)
		{
			return ((HexagonLandXMLCoordinateSystemProjectionObliqueMercator)a).falseN;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetObliqueMercatorFalseN(object a, double b)
		{
			((ObliqueMercator)a).FalseN = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetObliqueMercatorLambda0(object a)
		{
			return ((HexagonLandXMLCoordinateSystemProjectionObliqueMercator)a).lambda0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetObliqueMercatorLambda0(object a, double b)
		{
			((ObliqueMercator)a).Lambda0 = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetObliqueMercatorPhi0(object a)
		{
			return ((HexagonLandXMLCoordinateSystemProjectionObliqueMercator)a).phi0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetObliqueMercatorPhi0(object a, double b)
		{
			((ObliqueMercator)a).Phi0 = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetObliqueMercatorAngle(object a)
		{
			return ((HexagonLandXMLCoordinateSystemProjectionObliqueMercator)a).angle;
		}

		/// <summary>
		/// Same signature as ConvertToAngle, but it forwards to the ToRawAngle extension. The
		/// caller decides which of the two runs before SetObliqueMercatorAngle.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double ConvertToRawAngle(double a, AngularUnit b)
		{
			return a.ToRawAngle(b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetObliqueMercatorAngle(object a, double b)
		{
			((ObliqueMercator)a).Angle = b;
		}

		/// <summary>
		/// There is no conversion specific to oblique Mercator. ConvertToAngleKind also accepts
		/// this AngleChoiceType before SetObliqueMercatorAngleKind.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static AngleChoiceType GetObliqueMercatorAngleChoice(object a)
		{
			return ((HexagonLandXMLCoordinateSystemProjectionObliqueMercator)a).angleChoice;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetObliqueMercatorAngleKind(object a, AngleKind b)
		{
			((ObliqueMercator)a).AngleKind = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetObliqueMercatorScale(object a)
		{
			return ((HexagonLandXMLCoordinateSystemProjectionObliqueMercator)a).scale0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetObliqueMercatorScale(object a, double b)
		{
			((ObliqueMercator)a).Scale = b;
		}

		/// <summary>
		/// Mercator group, covering only false easting and northing, each copied directly onto a
		/// domain Mercator.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetMercatorFalseE(object a)
		{
			return ((HexagonLandXMLCoordinateSystemProjectionMercatorProjection)a).falseE;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetMercatorFalseE(object a, double b)
		{
			((Mercator)a).FalseE = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetMercatorFalseN(object a)
		{
			return ((HexagonLandXMLCoordinateSystemProjectionMercatorProjection)a).falseN;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetMercatorFalseN(object a, double b)
		{
			((Mercator)a).FalseN = b;
		}
	}
}
