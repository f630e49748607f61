/*
 * Provides HeXML 1.5 extension setters for coordinate-system elements, ellipsoids, projections and
 * 1D approximation transformations. Each setter assigns one member of its target in place and
 * returns that same instance, so a caller can build an element in one expression such as new
 * X().PopulateA(a).PopulateB(b), with every call acting on the one object. No setter checks,
 * converts or scales its value. Calling the same setter twice keeps only the later value. Setters
 * that share a name on different projection types are separate overloads, chosen by the static
 * type of the target.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V15
{
    /// <summary>
    /// The fluent setters the HeXML 1.5 export builds its coordinate-system elements with: each one sets a
    /// member of the element and returns the element, so the calls chain.
    /// </summary>
    internal static class HeXml15SchemaPopulate
    {
        /// <summary>
        /// An extension method gets no null guard of its own, so calling this or any setter here on
        /// a null target throws NullReferenceException at the assignment.
        /// </summary>
        internal static HexagonLandXMLCoordinateSystem PopulateCsCsModel(this HexagonLandXMLCoordinateSystem target, HexagonLandXMLCoordinateSystemCsCsModel value)
        {
            target.CsCsModel = value;
            return target;
        }

        /// <summary>
        /// The value is typed as object and cast, so the compiler accepts any argument. Only a
        /// HexagonLandXMLCoordinateSystemProjection, a type derived from it, or null gets through;
        /// anything else throws InvalidCastException at run time. Null passes the cast and clears
        /// Projection.
        /// </summary>
        internal static HexagonLandXMLCoordinateSystem PopulateProjection(this HexagonLandXMLCoordinateSystem target, object value)
        {
            target.Projection = (HexagonLandXMLCoordinateSystemProjection)value;
            return target;
        }

        internal static HexagonLandXMLCoordinateSystem PopulateEllipsoid(this HexagonLandXMLCoordinateSystem target, HexagonLandXMLCoordinateSystemEllipsoid value)
        {
            target.Ellipsoid = value;
            return target;
        }

        internal static HexagonLandXMLCoordinateSystem PopulateGeoidModel(this HexagonLandXMLCoordinateSystem target, HexagonLandXMLCoordinateSystemGeoidModel value)
        {
            target.GeoidModel = value;
            return target;
        }

        internal static HexagonLandXMLCoordinateSystem PopulateDatumTransformation(this HexagonLandXMLCoordinateSystem target, HexagonLandXMLCoordinateSystemDatumTransformation value)
        {
            target.DatumTransformation = value;
            return target;
        }

        /// <summary>
        /// Has the same cast rule as PopulateProjection: an argument that is not a
        /// HexagonLandXMLCoordinateSystemProjectedTransformation and not null throws
        /// InvalidCastException.
        /// </summary>
        internal static HexagonLandXMLCoordinateSystem PopulateProjectedTransformation(this HexagonLandXMLCoordinateSystem target, object value)
        {
            target.ProjectedTransformation = (HexagonLandXMLCoordinateSystemProjectedTransformation)value;
            return target;
        }

        /// <summary>
        /// This setter and the five after it fill parA, parB, parC, X0, Y0 and heightKind of the 1D
        /// approximation. Each stores its argument unchanged, with no range or unit check.
        /// </summary>
        internal static Approx1DTransformationType PopulateParameterA(this Approx1DTransformationType target, double value)
        {
            target.parA = value;
            return target;
        }

        internal static Approx1DTransformationType PopulateParameterB(this Approx1DTransformationType target, double value)
        {
            target.parB = value;
            return target;
        }

        internal static Approx1DTransformationType PopulateParameterC(this Approx1DTransformationType target, double value)
        {
            target.parC = value;
            return target;
        }

        internal static Approx1DTransformationType PopulateX0(this Approx1DTransformationType target, double value)
        {
            target.X0 = value;
            return target;
        }

        internal static Approx1DTransformationType PopulateY0(this Approx1DTransformationType target, double value)
        {
            target.Y0 = value;
            return target;
        }

        internal static Approx1DTransformationType PopulateHeightKind(this Approx1DTransformationType target, HeightKindType value)
        {
            target.heightKind = value;
            return target;
        }

        internal static HexagonLandXMLCoordinateSystemEllipsoid PopulateName(this HexagonLandXMLCoordinateSystemEllipsoid target, string value)
        {
            target.name = value;
            return target;
        }

        /// <summary>
        /// Takes the reciprocal of the flattening, 1/f, and writes it to ReciprocFlattening. For f
        /// = 0.0033 the caller passes about 303.03. Passing f itself stores a value of the wrong
        /// magnitude, and nothing reports it.
        /// </summary>
        internal static HexagonLandXMLCoordinateSystemEllipsoid PopulateInverseFlattening(this HexagonLandXMLCoordinateSystemEllipsoid target, double value)
        {
            target.ReciprocFlattening = value;
            return target;
        }

        /// <summary>
        /// Stores the axis as given, with no check against the inverse flattening set beside it.
        /// </summary>
        internal static HexagonLandXMLCoordinateSystemEllipsoid PopulateSemiMajorAxis(this HexagonLandXMLCoordinateSystemEllipsoid target, double value)
        {
            target.SemiMajorAxis = value;
            return target;
        }

        /// <summary>
        /// The Cassini-Soldner setters write falseE, falseN, lambda0 and phi0. They are distinct
        /// overloads from the Lambert-without-scale setters of the same names below.
        /// </summary>
        internal static HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection PopulateFalseE(this HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection target, double value)
        {
            target.falseE = value;
            return target;
        }

        internal static HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection PopulateFalseN(this HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection target, double value)
        {
            target.falseN = value;
            return target;
        }

        internal static HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection PopulateLambda0(this HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection target, double value)
        {
            target.lambda0 = value;
            return target;
        }

        internal static HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection PopulatePhi0(this HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection target, double value)
        {
            target.phi0 = value;
            return target;
        }

        /// <summary>
        /// The Lambert-without-scale type has these same four setters plus PopulatePhi1 and
        /// PopulatePhi2, and no scale setter.
        /// </summary>
        internal static HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale PopulateFalseE(this HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale target, double value)
        {
            target.falseE = value;
            return target;
        }

        internal static HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale PopulateFalseN(this HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale target, double value)
        {
            target.falseN = value;
            return target;
        }

        internal static HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale PopulateLambda0(this HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale target, double value)
        {
            target.lambda0 = value;
            return target;
        }

        internal static HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale PopulatePhi0(this HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale target, double value)
        {
            target.phi0 = value;
            return target;
        }

        internal static HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale PopulatePhi1(this HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale target, double value)
        {
            target.phi1 = value;
            return target;
        }

        internal static HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale PopulatePhi2(this HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale target, double value)
        {
            target.phi2 = value;
            return target;
        }

        /// <summary>
        /// On the conformal conic type the false-origin setters are named PopulateFalseNorthing and
        /// PopulateFalseEasting, yet they write falseN and falseE. A chain that calls
        /// PopulateFalseE or PopulateFalseN on this type does not compile.
        /// </summary>
        internal static HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection PopulateFalseNorthing(this HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection target, double value)
        {
            target.falseN = value;
            return target;
        }

        internal static HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection PopulateFalseEasting(this HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection target, double value)
        {
            target.falseE = value;
            return target;
        }

        internal static HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection PopulateLambda0(this HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection target, double value)
        {
            target.lambda0 = value;
            return target;
        }

        internal static HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection PopulatePhi0(this HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection target, double value)
        {
            target.phi0 = value;
            return target;
        }

        /// <summary>
        /// Writes phi, a member separate from phi0. Calling one where the other was meant puts the
        /// value in the wrong member, and nothing reports it.
        /// </summary>
        internal static HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection PopulatePhi(this HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection target, double value)
        {
            target.phi = value;
            return target;
        }

        /// <summary>
        /// Writes the scale factor to scale0.
        /// </summary>
        internal static HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection PopulateScaleFactor(this HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection target, double value)
        {
            target.scale0 = value;
            return target;
        }
    }
}
