/*
 * Names the projection kind of a projection parameter by testing the object against a fixed
 * sequence of projection interfaces. It returns the Resources string of the first interface that
 * matches. Null input and input that matches none of the interfaces both give an empty string.
 */
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.Properties;

namespace Alrinor.Sprout.Dom
{
    /// <summary>
    /// Extensions for coordinate system projection parameters.
    /// </summary>
    public static class ProjectionParamExtensions
    {
        /// <summary>
        /// Gets the kind of the projection parameter.
        /// </summary>
        /// <param name="projectionParam">The projection parameter.</param>
        /// <returns>The kind of the projection parameter.</returns>
        public static string Kind(this IProjectionParam projectionParam)
        {
            if (projectionParam != null)
            {
                // The checks run top to bottom and the first match wins. An object that implements
                // both ILambert and ILambert2 therefore reports the Lambert kind.
                if (projectionParam is ICassiniSoldner)
                    return Resources.ProjectionKind_CassiniSoldner;

                if (projectionParam is ICustomized)
                    return Resources.ProjectionKind_Customized;

                if (projectionParam is IDoubleStereographic)
                    return Resources.ProjectionKind_DoubleStereographic;

                if (projectionParam is ILambert)
                    return Resources.ProjectionKind_Lambert;

                if (projectionParam is ILambert2)
                    return Resources.ProjectionKind_Lambert2;

                if (projectionParam is IMercator)
                    return Resources.ProjectionKind_Mercator;

                if (projectionParam is IObliqueMercator)
                    return Resources.ProjectionKind_ObliqueMercator;

                if (projectionParam is IPolarStereographic)
                    return Resources.ProjectionKind_PolarStereographic;

                if (projectionParam is IRectifiedSkewedOrthometric)
                    return Resources.ProjectionKind_RectifiedSkewedOrthometric;

                if (projectionParam is ITransverseMercator)
                    return Resources.ProjectionKind_TraverseMercator;

                // Only reached when the object is not an ITransverseMercator.
                if (projectionParam is ITransverseMercatorSRS)
                    return Resources.ProjectionKind_TraverseMercatorSRS;

                if (projectionParam is IUtm)
                    return Resources.ProjectionKind_Utm;

                // A non-null parameter that matches none of the twelve interfaces ends here. Its
                // result is indistinguishable from the null case.
                return string.Empty;
            }

            // A null parameter is reported as an empty string instead of throwing.
            return string.Empty;
        }
    }
}
