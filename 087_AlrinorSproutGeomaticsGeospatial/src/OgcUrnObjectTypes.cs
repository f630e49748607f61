using System;
using System.Collections.Generic;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Geomatics.Geospatial
{
    /// <summary>
    /// Type of OGC URN (Uniform Resource Name) object
    /// </summary>
    internal abstract partial class OgcUrnObjectTypes
    {
        /// <summary>
        /// The supported types
        /// </summary>
        private static readonly HashSet<string> ValidObjectTypes = 
            new HashSet<string>(StringComparer.InvariantCultureIgnoreCase)
            {
                Constants.GeographicCrs,
                Constants.GeodeticCrs,
                Constants.CoordinateSystem,
                Constants.Datum,
                Constants.Ellipsoid,
                Constants.Axis,
                Constants.PrimeMeridian,
                Constants.Projection,
                Constants.UnitOfMeasure,
                Constants.Conversion,
                Constants.ProjectedCrs,
                Constants.GeocentricCrs,
                Constants.VerticalDatum,
                Constants.VerticalCrs,
                Constants.OperationMethod,
                Constants.Transformation,
                Constants.ConcatenatedOperation,
                Constants.EngineeringDatum,
                Constants.EngineeringCrs,
                Constants.Parameter,
                Constants.ParameterFile,
                Constants.CompoundCrs,
                Constants.DerivedProjected
            };

        /// <summary>
        /// Check whether the given object type is valid.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns><c>true</c> if valid, <c>false</c> otherwise.</returns>
        public static bool IsValid(object value)
        {
            // The cast throws InvalidCastException for a non-string argument instead of returning
            // false. Matching ignores case under invariant culture.
            return ValidObjectTypes.Contains((string) value);
        }
    }
}
