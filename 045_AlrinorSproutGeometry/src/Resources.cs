/*
 * Constant strings of two kinds: whole sentences that read as exception messages, and short
 * lowercase words that match parameter names. Several constants share a value. Three hold "face"
 * and two hold "predicate", but each is its own constant, so changing one leaves the others as
 * they are. Being const and internal, the values are fixed at compile time and can be reached only
 * inside this assembly.
 */
namespace Alrinor.Sprout.Geometry
{
    /// <summary>
    /// The messages and argument names that the geometry classes put into their exceptions and
    /// texts.
    /// </summary>
    internal static class Resources
    {
        internal const string ArgumentExceptionBadFaceVertexIndex = "A face vertex index must not be negative.";
        internal const string ArgumentExceptionBadVertexIndex = "The vertex index is out of range.";
        internal const string ArgumentNullExceptionBadFace = "face";
        internal const string ArgumentNullExceptionBadVertices = "vertices";
        internal const string ArgumentNullExceptionCantHashNullObject = "obj";
        internal const string ArgumentNullExceptionNullDelegate = "predicate";
        internal const string ArgumentNullExceptionNullFaces = "faces";
        internal const string ArgumentNullExceptionVertexIndex = "vertexIndex";
        internal const string EqualityComparer = "equalityComparer";
        internal const string Face = "face";
        internal const string GRM_ARGFACEEDGESTATUS = "edge";
        internal const string GRM_DELEGATEIS_NULL = "predicate";
        internal const string GRM_FACEEDGEINDEX_INVALID = "The face edge index is invalid.";
        internal const string GRM_IDXFACEIS_NULL = "face";
        internal const string GRM_IDXFACEVERTEXINDEXINVALID = "The face vertex index is invalid.";
        internal const string GRM_TRIANGLEIS_COLLECTION_NULL = "triangles";
        internal const string InvalidEdgeIndex = "The edge index is invalid.";
        internal const string InvalidLength = "The length must be greater than zero.";
        internal const string InvalidPropertyValueException = "The property has an invalid value.";
        internal const string MaximumErrorMustBeGreaterZero = "The maximum error must be greater than zero.";
        internal const string MeshQuads = "quads";
        /// <summary>
        /// Takes one argument, the degree, at {0}.
        /// </summary>
        internal const string NURBSDegreeErrorMessageFormat = "The degree {0} is not supported.";
        /// <summary>
        /// For example, 4 control points allow only degrees 1 to 3.
        /// </summary>
        internal const string NURBSInvalidDegreeErrorMessage = "The degree must be at least 1 and less than the number of control points.";
        /// <summary>
        /// The argument order must be knot count, control point count, then degree. Formatting it
        /// with 5, 4 and 3 gives "The knot count 5 does not fit 4 control points of degree 3."
        /// </summary>
        internal const string NURBSInvalidKnotCountErrorMessageForGivenControlPointCountDegreeFormat = "The knot count {0} does not fit {1} control points of degree {2}.";
        internal const string NURBSWeightsAndControlPointsMustBeEqualErrorMessage = "There must be as many weights as control points.";
        internal const string NormalCanNotBeZeroVector = "The normal can not be a zero vector.";
        internal const string Point = "point";
        internal const string ProgrammError_ThisLocationShouldBeUnreachable = "This location should be unreachable.";
        internal const string ShapeEnd = "end";
        internal const string ShapeStart = "start";
        internal const string Vertex = "vertex";
        internal const string ZeroVector = "The vector can not be a zero vector.";

        /// <summary>
        /// Reached as Resources.ErrorMessages, which keeps this message apart from the flat list
        /// above.
        /// </summary>
        internal static class ErrorMessages
        {
            internal const string MaximumErrorExpectedToBeGreaterEpsilon = "The maximum error is expected to be greater than epsilon.";
        }

        internal static class Text
        {
            /// <summary>
            /// Joins three arguments with a comma and a space, so 1, 2 and 3 give "1, 2, 3". How
            /// each number looks depends on the format provider passed along with it.
            /// </summary>
            internal const string Point3ToStringFormat = "{0}, {1}, {2}";
        }
    }
}
