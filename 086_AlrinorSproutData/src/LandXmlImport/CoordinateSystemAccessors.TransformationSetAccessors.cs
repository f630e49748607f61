/*
 * Moves coordinate-system data from the LandXML object model into domain objects through small
 * static get, convert and set methods. Each getter casts its object argument to a LandXML type and
 * reads one member, and each setter casts its first argument to the matching domain type and
 * writes one property. Converters sit between them and forward to unit helpers or to mapping
 * methods in other parts of this partial class. Data flows getter, then optional converter, then
 * setter, and the caller picks the pairing and the unit, since nothing here links them. Every
 * method carries NoInlining, so the JIT keeps each one as a separate call.
 */
using System.Runtime.CompilerServices;

using Alrinor.Sprout.Data.LandXml.HeXml.V11;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;

using DomProjections = Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using UnitExtensions = Alrinor.Sprout.Math.Units.Extensions;
using LinearUnit = Alrinor.Sprout.Math.Units.LinearUnit;
using AngularUnit = Alrinor.Sprout.Math.Units.AngularUnit;

namespace LandXmlImport
{
    /// <summary>
    /// Accessors used when converting a LandXML coordinate system into the domain model
    /// </summary>
    internal sealed partial class CoordinateSystemAccessors : ImportBase.AccessorBase
    {
        /// <summary>
        /// NoInlining stops the JIT from folding this method into its caller, as it does for every
        /// accessor in this file. The datum transformation is returned as stored and typed object,
        /// so the caller can pass it straight to SetDatumTransformation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDatumTransformation(object coordinateSystem)
        {
            // A null argument casts to null without error and then throws NullReferenceException
            // on member access. An argument of any other type throws InvalidCastException.
            return ((HexagonLandXMLCoordinateSystem)coordinateSystem).DatumTransformation;
        }

        /// <summary>
        /// The value is cast to ITransformation, so a null from the getter is stored as null. An
        /// object of any other type throws InvalidCastException before the assignment happens.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDatumTransformation(object transformationSet, object value)
        {
            ((TransformationSet)transformationSet).DatumTransformation = (ITransformation)value;
        }

        /// <summary>
        /// Follows the datum transformation pattern. The result is meant for SetGeoidModel, which
        /// accepts only an IGeoidModel or null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGeoidModel(object coordinateSystem)
        {
            return ((HexagonLandXMLCoordinateSystem)coordinateSystem).GeoidModel;
        }

        /// <summary>
        /// A null value clears the domain geoid model rather than throwing, because casting null to
        /// an interface succeeds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGeoidModel(object transformationSet, object value)
        {
            ((TransformationSet)transformationSet).GeoidModel = (IGeoidModel)value;
        }

        /// <summary>
        /// The source member is spelled CsCsModel and the target CscsModel, so the two methods must
        /// be paired by meaning rather than by matching names.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCsCsModel(object coordinateSystem)
        {
            return ((HexagonLandXMLCoordinateSystem)coordinateSystem).CsCsModel;
        }

        /// <summary>
        /// The value must implement ICscsModel or be null, otherwise the cast throws before the
        /// transformation set is changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCsCsModel(object transformationSet, object value)
        {
            ((TransformationSet)transformationSet).CscsModel = (ICscsModel)value;
        }

        /// <summary>
        /// Unlike the object-typed accessors, the residual-distribution methods are strongly typed.
        /// The getter returns the LandXML enum, the converter yields the domain enum, and the
        /// setter takes the domain enum, so the compiler enforces get, then convert, then set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ResidualDistrKindType GetResidualDistributionKind(object coordinateSystem)
        {
            // The member is an enum, so the result is a copied value and can never be null. The
            // coordinate-system argument itself can still be null and would then throw.
            return ((HexagonLandXMLCoordinateSystem)coordinateSystem).residualDistributionKind;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ResidualDistributionKind ConvertResidualDistributionKind(ResidualDistrKindType kind)
        {
            // Delegates to ConvertResidualDistrKindType in another part of this partial class. How
            // values without a domain counterpart are handled is decided there.
            return ConvertResidualDistrKindType(kind);
        }

        /// <summary>
        /// Only the enum parameter is checked at compile time. The transformation set is still an
        /// object cast at run time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetResidualDistributionKind(object transformationSet, ResidualDistributionKind value)
        {
            ((TransformationSet)transformationSet).ResidualDistributionKind = value;
        }

        /// <summary>
        /// The ellipsoid accessors take a different source object from the coordinate-system ones.
        /// The getter expects the LandXML ellipsoid element, and the setter expects the domain
        /// Ellipsoid.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEllipsoidName(object ellipsoid)
        {
            return ((HexagonLandXMLCoordinateSystemEllipsoid)ellipsoid).name;
        }

        /// <summary>
        /// A null name passes the string cast and is stored as null. A value that is not a string
        /// throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetEllipsoidName(object ellipsoid, object value)
        {
            ((Ellipsoid)ellipsoid).Name = (string)value;
        }

        /// <summary>
        /// Returns the reciprocal flattening as LandXML stores it, while the setter below writes
        /// Flattening. Neither method inverts the value, so any conversion belongs to the caller.
        /// For example, a reciprocal of 298.257 corresponds to a flattening of 1 / 298.257 ≈
        /// 0.0033528.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetEllipsoidReciprocFlattening(object ellipsoid)
        {
            return ((HexagonLandXMLCoordinateSystemEllipsoid)ellipsoid).ReciprocFlattening;
        }

        /// <summary>
        /// Forwards to UnitExtensions.ToDistance with the caller's LinearUnit. The method is not
        /// tied to any one getter, so the unit passed must describe the value being converted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double ConvertToDistance(double value, LinearUnit unit)
        {
            return UnitExtensions.ToDistance(value, unit);
        }

        /// <summary>
        /// Stores the value exactly as given, with no range check or inversion in this method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetEllipsoidFlattening(object ellipsoid, double value)
        {
            ((Ellipsoid)ellipsoid).Flattening = value;
        }

        /// <summary>
        /// The semi-major axis is read as a raw double. If a unit change is needed, it happens
        /// between this call and SetEllipsoidSemiMajorAxis.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetEllipsoidSemiMajorAxis(object ellipsoid)
        {
            return ((HexagonLandXMLCoordinateSystemEllipsoid)ellipsoid).SemiMajorAxis;
        }

        /// <summary>
        /// Writes the domain ellipsoid's semi-major axis unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetEllipsoidSemiMajorAxis(object ellipsoid, double value)
        {
            ((Ellipsoid)ellipsoid).SemiMajorAxis = value;
        }

        /// <summary>
        /// Mirrors the ellipsoid name pair. The LandXML projection element's name goes to the
        /// domain Projection's Name, and null names pass through.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProjectionName(object projection)
        {
            return ((HexagonLandXMLCoordinateSystemProjection)projection).name;
        }

        /// <summary>
        /// Expects a DomProjections.Projection. The value must be a string or null, otherwise the
        /// cast throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetProjectionName(object projection, object value)
        {
            ((DomProjections.Projection)projection).Name = (string)value;
        }

        /// <summary>
        /// Item holds the projection-specific child element as an untyped object. Each projection
        /// group below casts to one specific LandXML projection type, so the caller must hand Item
        /// only to the group whose cast matches its run-time type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProjectionItem(object projection)
        {
            return ((HexagonLandXMLCoordinateSystemProjection)projection).Item;
        }

        /// <summary>
        /// Accepts any IProjectionParam implementation or null. Other types throw on the cast,
        /// leaving the projection unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetProjectionParam(object projection, object value)
        {
            ((DomProjections.Projection)projection).ProjectionParam = (DomProjections.IProjectionParam)value;
        }

        /// <summary>
        /// Delegates to CreateCustomProjection in another part of this partial class and returns
        /// its result as object. SetProjectionParam accepts that result only if it implements
        /// IProjectionParam.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ResolveProjectionParam(object value)
        {
            return CreateCustomProjection(value);
        }

        /// <summary>
        /// Delegates to CreateUtmProjection in another part of this partial class. As with
        /// ResolveProjectionParam, the result is returned untyped and is checked only when a setter
        /// casts it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ResolveProjectionItem(object value)
        {
            return CreateUtmProjection(value);
        }

        /// <summary>
        /// In the transverse Mercator group, getters cast to the LandXML transverse Mercator
        /// element and read its lowercase members, while setters cast to
        /// DomProjections.TransverseMercator. False easting is copied without any conversion in
        /// these two methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetTransverseMercatorFalseE(object projection)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection)projection).falseE;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTransverseMercatorFalseE(object projection, double value)
        {
            ((DomProjections.TransverseMercator)projection).FalseE = value;
        }

        /// <summary>
        /// False northing is read from the same LandXML element and follows the same cast rules as
        /// false easting.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetTransverseMercatorFalseN(object projection)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection)projection).falseN;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTransverseMercatorFalseN(object projection, double value)
        {
            ((DomProjections.TransverseMercator)projection).FalseN = value;
        }

        /// <summary>
        /// Lambda0 is returned as stored. The longitude converter that follows it here is a
        /// separate call the caller must make before SetTransverseMercatorLambda0 if the units
        /// differ.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetTransverseMercatorLambda0(object projection)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection)projection).lambda0;
        }

        /// <summary>
        /// Forwards to UnitExtensions.ToLongitude with the caller's AngularUnit. This method cannot
        /// tell which unit the LandXML value is in, so the unit argument must match the source.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double ConvertToLongitude(double value, AngularUnit unit)
        {
            return UnitExtensions.ToLongitude(value, unit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTransverseMercatorLambda0(object projection, double value)
        {
            ((DomProjections.TransverseMercator)projection).Lambda0 = value;
        }

        /// <summary>
        /// Phi0 is returned as stored, and its latitude counterpart converter follows it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetTransverseMercatorPhi0(object projection)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection)projection).phi0;
        }

        /// <summary>
        /// Forwards to UnitExtensions.ToLatitude. This is kept separate from ConvertToLongitude so
        /// that latitude and longitude each go through their own library helper.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double ConvertToLatitude(double value, AngularUnit unit)
        {
            return UnitExtensions.ToLatitude(value, unit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTransverseMercatorPhi0(object projection, double value)
        {
            ((DomProjections.TransverseMercator)projection).Phi0 = value;
        }

        /// <summary>
        /// Zone width is returned as a raw double. ConvertToAngle below is the general angular
        /// helper, distinct from the latitude and longitude ones.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetTransverseMercatorZoneWidth(object projection)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection)projection).zoneWidth;
        }

        /// <summary>
        /// Forwards to UnitExtensions.ToAngle with the caller's AngularUnit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double ConvertToAngle(double value, AngularUnit unit)
        {
            return UnitExtensions.ToAngle(value, unit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTransverseMercatorZoneWidth(object projection, double value)
        {
            ((DomProjections.TransverseMercator)projection).ZoneWidth = value;
        }

        /// <summary>
        /// The LandXML member is named scale0, while the domain property is Scale. The value passes
        /// through unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetTransverseMercatorScale(object projection)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection)projection).scale0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTransverseMercatorScale(object projection, double value)
        {
            ((DomProjections.TransverseMercator)projection).Scale = value;
        }

        /// <summary>
        /// The rectified skewed orthometric group has the same shape as transverse Mercator, plus
        /// an angle, an angle choice and a rectify flag. Getters cast to the LandXML element type,
        /// and setters cast to DomProjections.RectifiedSkewedOrthometric.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetRectifiedSkewedOrthometricFalseE(object projection)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection)projection).falseE;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRectifiedSkewedOrthometricFalseE(object projection, double value)
        {
            ((DomProjections.RectifiedSkewedOrthometric)projection).FalseE = value;
        }

        /// <summary>
        /// False northing for this projection follows the same cast rules as false easting above.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetRectifiedSkewedOrthometricFalseN(object projection)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection)projection).falseN;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRectifiedSkewedOrthometricFalseN(object projection, double value)
        {
            ((DomProjections.RectifiedSkewedOrthometric)projection).FalseN = value;
        }

        /// <summary>
        /// Lambda0 is read raw, and any longitude conversion is left to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetRectifiedSkewedOrthometricLambda0(object projection)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection)projection).lambda0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRectifiedSkewedOrthometricLambda0(object projection, double value)
        {
            ((DomProjections.RectifiedSkewedOrthometric)projection).Lambda0 = value;
        }

        /// <summary>
        /// Phi0 is read raw, and any latitude conversion is left to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetRectifiedSkewedOrthometricPhi0(object projection)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection)projection).phi0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRectifiedSkewedOrthometricPhi0(object projection, double value)
        {
            ((DomProjections.RectifiedSkewedOrthometric)projection).Phi0 = value;
        }

        /// <summary>
        /// The skew angle is returned as stored, in whatever unit the source uses.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetRectifiedSkewedOrthometricAngle(object projection)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection)projection).angle;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRectifiedSkewedOrthometricAngle(object projection, double value)
        {
            ((DomProjections.RectifiedSkewedOrthometric)projection).Angle = value;
        }

        /// <summary>
        /// Returns the LandXML AngleChoiceType. ConvertToAngleKind maps it to
        /// DomProjections.AngleKind before SetRectifiedSkewedOrthometricAngleKind is called, and
        /// the same converter also serves the oblique Mercator angle choice.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static AngleChoiceType GetRectifiedSkewedOrthometricAngleChoice(object projection)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection)projection).angleChoice;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DomProjections.AngleKind ConvertToAngleKind(AngleChoiceType angleChoice)
        {
            // Delegates to ConvertAngleChoiceType in another part of this partial class, which
            // decides how each choice maps.
            return ConvertAngleChoiceType(angleChoice);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRectifiedSkewedOrthometricAngleKind(object projection, DomProjections.AngleKind value)
        {
            ((DomProjections.RectifiedSkewedOrthometric)projection).AngleKind = value;
        }

        /// <summary>
        /// The boolean is a value type and goes straight to the setter with no conversion step.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetRectifiedSkewedOrthometricRectify(object projection)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection)projection).rectify;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRectifiedSkewedOrthometricRectify(object projection, bool value)
        {
            ((DomProjections.RectifiedSkewedOrthometric)projection).Rectify = value;
        }

        /// <summary>
        /// scale0 is copied to Scale unchanged, as in the transverse Mercator group.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetRectifiedSkewedOrthometricScale(object projection)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection)projection).scale0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRectifiedSkewedOrthometricScale(object projection, double value)
        {
            ((DomProjections.RectifiedSkewedOrthometric)projection).Scale = value;
        }

        /// <summary>
        /// The polar stereographic group covers false easting, false northing, Lambda0, Phi0 and
        /// scale, with no angle members. Getters cast to the LandXML polar stereographic element
        /// type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetPolarStereographicFalseE(object projection)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection)projection).falseE;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPolarStereographicFalseE(object projection, double value)
        {
            ((DomProjections.PolarStereographic)projection).FalseE = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetPolarStereographicFalseN(object projection)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection)projection).falseN;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPolarStereographicFalseN(object projection, double value)
        {
            ((DomProjections.PolarStereographic)projection).FalseN = value;
        }

        /// <summary>
        /// Lambda0 is read raw, and any unit conversion happens between this getter and its setter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetPolarStereographicLambda0(object projection)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection)projection).lambda0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPolarStereographicLambda0(object projection, double value)
        {
            ((DomProjections.PolarStereographic)projection).Lambda0 = value;
        }

        /// <summary>
        /// Phi0 is read raw for the polar stereographic projection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetPolarStereographicPhi0(object projection)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection)projection).phi0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPolarStereographicPhi0(object projection, double value)
        {
            ((DomProjections.PolarStereographic)projection).Phi0 = value;
        }

        /// <summary>
        /// scale0 is mapped to Scale as in the other projection groups.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetPolarStereographicScale(object projection)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection)projection).scale0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPolarStereographicScale(object projection, double value)
        {
            ((DomProjections.PolarStereographic)projection).Scale = value;
        }

        /// <summary>
        /// The LandXML oblique Mercator type name lacks the Projection suffix used by the other
        /// LandXML projection types, and the casts use that name as it stands.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetObliqueMercatorFalseE(object projection)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionObliqueMercator)projection).falseE;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetObliqueMercatorFalseE(object projection, double value)
        {
            ((DomProjections.ObliqueMercator)projection).FalseE = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetObliqueMercatorFalseN(object projection)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionObliqueMercator)projection).falseN;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetObliqueMercatorFalseN(object projection, double value)
        {
            ((DomProjections.ObliqueMercator)projection).FalseN = value;
        }

        /// <summary>
        /// Lambda0 is read raw, and any unit conversion happens between this getter and its setter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetObliqueMercatorLambda0(object projection)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionObliqueMercator)projection).lambda0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetObliqueMercatorLambda0(object projection, double value)
        {
            ((DomProjections.ObliqueMercator)projection).Lambda0 = value;
        }

        /// <summary>
        /// Phi0 is read raw for the oblique Mercator projection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetObliqueMercatorPhi0(object projection)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionObliqueMercator)projection).phi0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetObliqueMercatorPhi0(object projection, double value)
        {
            ((DomProjections.ObliqueMercator)projection).Phi0 = value;
        }

        /// <summary>
        /// The oblique Mercator angle is returned as stored. The raw-angle converter follows it
        /// here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetObliqueMercatorAngle(object projection)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionObliqueMercator)projection).angle;
        }

        /// <summary>
        /// Forwards to UnitExtensions.ToRawAngle, a different library method from ToAngle. Which
        /// one is applied to a given angle is the caller's choice, so changing that choice can
        /// change the stored value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double ConvertToRawAngle(double value, AngularUnit unit)
        {
            return UnitExtensions.ToRawAngle(value, unit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetObliqueMercatorAngle(object projection, double value)
        {
            ((DomProjections.ObliqueMercator)projection).Angle = value;
        }

        /// <summary>
        /// Returns the LandXML angle choice, which goes through ConvertToAngleKind before
        /// SetObliqueMercatorAngleKind is called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static AngleChoiceType GetObliqueMercatorAngleChoice(object projection)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionObliqueMercator)projection).angleChoice;
        }

        /// <summary>
        /// Takes the already converted domain AngleKind, not the LandXML AngleChoiceType.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetObliqueMercatorAngleKind(object projection, DomProjections.AngleKind value)
        {
            ((DomProjections.ObliqueMercator)projection).AngleKind = value;
        }

        /// <summary>
        /// scale0 is mapped to Scale unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetObliqueMercatorScale(object projection)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionObliqueMercator)projection).scale0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetObliqueMercatorScale(object projection, double value)
        {
            ((DomProjections.ObliqueMercator)projection).Scale = value;
        }

        /// <summary>
        /// The Mercator accessors cover false easting, false northing and Lambda0. Getters cast to
        /// the LandXML Mercator element, and setters cast to DomProjections.Mercator.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetMercatorFalseE(object projection)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionMercatorProjection)projection).falseE;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMercatorFalseE(object projection, double value)
        {
            ((DomProjections.Mercator)projection).FalseE = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetMercatorFalseN(object projection)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionMercatorProjection)projection).falseN;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMercatorFalseN(object projection, double value)
        {
            ((DomProjections.Mercator)projection).FalseN = value;
        }

        /// <summary>
        /// Lambda0 is read raw, and any longitude conversion is left to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetMercatorLambda0(object projection)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionMercatorProjection)projection).lambda0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMercatorLambda0(object projection, double value)
        {
            ((DomProjections.Mercator)projection).Lambda0 = value;
        }

        /// <summary>
        /// Lambert2 is fed from the LandXML Lambert element whose type name marks it as having no
        /// scale. The accessors here map its false easting and false northing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetLambert2FalseE(object projection)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale)projection).falseE;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLambert2FalseE(object projection, double value)
        {
            ((DomProjections.Lambert2)projection).FalseE = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetLambert2FalseN(object projection)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale)projection).falseN;
        }

        /// <summary>
        /// Behaves like every getter in this file: a wrong argument type throws
        /// InvalidCastException, and a null argument throws NullReferenceException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLambert2FalseN(object projection, double value)
        {
            ((DomProjections.Lambert2)projection).FalseN = value;
        }
    }
}
