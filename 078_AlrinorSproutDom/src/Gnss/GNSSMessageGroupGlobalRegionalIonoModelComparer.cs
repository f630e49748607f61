namespace Alrinor.Sprout.Dom.Gnss
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Utility;

    #endregion

    /// <summary>
    /// Comparer for GNSS global and regional ionospheric models in a GNSS message group 
    /// </summary>
    [Serializable]
    public sealed class GNSSMessageGroupGlobalRegionalIonoModelComparer : IEqualityComparer<IGNSSMessageGroup>
    {
        /// <summary>
        /// Lazy initialisation creates the single shared instance once, on first use, in a
        /// thread-safe way.
        /// </summary>
        [NonSerialized]
        private static readonly Lazy<GNSSMessageGroupGlobalRegionalIonoModelComparer> InstanceFactory = new Lazy<GNSSMessageGroupGlobalRegionalIonoModelComparer>(() => new GNSSMessageGroupGlobalRegionalIonoModelComparer());

        /// <summary>
        /// Returns the one and only instance of the singleton class.
        /// </summary>
        public static GNSSMessageGroupGlobalRegionalIonoModelComparer Instance => InstanceFactory.Value;

        #region Public methods

        /// <summary>
        /// Compares two lists of ionospheric models and returns a value indicating whether they are equal.
        /// </summary>
        /// <param name="x">First model.</param>
        /// <param name="y">Second model.</param>
        /// <returns>
        ///   <c>true</c> if the specified x and y are equal; otherwise, <c>false</c>.
        /// </returns>
        public static bool AreEqual(IList<IGNSSGlobalRegionalIonoModel> x, IList<IGNSSGlobalRegionalIonoModel> y)
        {
            if (ReferenceEquals(x, y)) { return true; }
            if (x == null || y == null) { return false; }
            if (x.Count != y.Count) { return false; }
            // Null entries are dropped before ordering, so the raw counts checked above can match
            // while the filtered counts differ; the second count check catches that case.
            var xOrdered = x.WhereNotNull().OrderBy(e => e.Epoch).ToList(); // ToList() to avoid that e.g. xOrdered.OrderBy is executed multiple times for each element of yOrdered
            var yOrdered = y.WhereNotNull().OrderBy(e => e.Epoch).ToList();
            if (xOrdered.Count != yOrdered.Count) { return false; }
            // Models are paired by position after sorting by epoch, so input order does not
            // matter, but two models that share an epoch keep their relative input order and can
            // pair differently.
            return !xOrdered.Where((t, i) => !AreEqual(t, yOrdered[i])).Any();
        }

        /// <summary>
        /// Two null groups are equal; one null group against a non-null group is not.
        /// </summary>
        public bool Equals(IGNSSMessageGroup x, IGNSSMessageGroup y) => AreEqual(x, y);

        public int GetHashCode(IGNSSMessageGroup obj)
        {
            if (obj == null)
            {
                // A null group hashes to 0, consistent with null equalling only null.
                return 0;
            }

            int hash = 17;
            // Equality compares data sources only by Name, so only the name is hashed.
            hash = (hash * 23) + (obj.DataSource?.Name != null ? obj.DataSource.Name.GetHashCode() : 0);
            // The raw count, including null entries, is mixed in, matching the raw count
            // comparison in AreEqual.
            hash = (hash * 37) + (obj.GlobalRegionalIonoModels != null ? obj.GlobalRegionalIonoModels.Count.GetHashCode() : 0);
            
            // The hash uses the same null filtering and epoch ordering as the equality check, so
            // lists that differ only in order hash alike. Each model contributes only exactly
            // compared fields, not the tolerant fields that equality compares.
            return obj.GlobalRegionalIonoModels == null
                ? hash
                : obj.GlobalRegionalIonoModels.WhereNotNull().OrderBy(e => e.Epoch).Aggregate(hash, (current, globalRegionalIonoModel) => (current * 23) + (globalRegionalIonoModel.Epoch?.GetHashCode() ?? 0));
        
        }

        #endregion Public methods

        #region Private methods

        /// <summary>
        /// Returns a value indicating whether two message groups are equal.
        /// </summary>
        /// <param name="x">First model</param>
        /// <param name="y">Second model</param>
        /// <returns><c>true</c> if equal; otherwise, <c>false</c>.</returns>
        private static bool AreEqual(IGNSSMessageGroup x, IGNSSMessageGroup y)
        {
            if (ReferenceEquals(x, y)) { return true; }
            if (x == null) { return false; }
            if (y == null) { return false; }
            return
                AreEqual(x.DataSource, y.DataSource) &&
                AreEqual(x.GlobalRegionalIonoModels, y.GlobalRegionalIonoModels);
        }

        private static bool AreEqual(IDataSource x, IDataSource y)
        {
            if (ReferenceEquals(x, y)) { return true; }
            if (x == null) { return false; }
            if (y == null) { return false; }
            // Data sources are equal when their names match exactly (ordinal and case-sensitive);
            // two null names also count as equal.
            return string.Equals(x.Name, y.Name);
        }

        /// <summary>
        /// Returns a value indicating whether two ionospheric models are equal.
        /// </summary>
        /// <param name="x">First model</param>
        /// <param name="y">Second model</param>
        /// <returns><c>true</c> if equal; otherwise, <c>false</c>.</returns>
        private static bool AreEqual(IGNSSGlobalRegionalIonoModel x, IGNSSGlobalRegionalIonoModel y)
        {
            if (ReferenceEquals(x, y)) { return true; }
            if (x == null) { return false; }
            if (y == null) { return false; }
            // The cheap exact-match fields are checked before the coefficient list, so mismatches
            // exit early.
            if (!x.Epoch.Equals(y.Epoch)) { return false; }
            if (!x.GeomagneticFrame.Equals(y.GeomagneticFrame)) { return false; }
            if (!x.Degree.Equals(y.Degree)) { return false; }
            if (!AreEqual(x.Coefficients, y.Coefficients)) { return false; }
            // Pole coordinates and latitude bounds use a 1e-08 tolerance, while the single-layer
            // height uses 0.0001; the NaN-aware comparison is used for all of these values.
            if (!MathPrecision.AlmostEqualNaNAware(x.LatitudeGeomagneticPole, y.LatitudeGeomagneticPole, 1e-08)) { return false; }
            if (!MathPrecision.AlmostEqualNaNAware(x.LongitudeGeomagneticPole, y.LongitudeGeomagneticPole, 1e-08)) { return false; }
            if (!MathPrecision.AlmostEqualNaNAware(x.HeightOfSingleLayer, y.HeightOfSingleLayer, 0.0001)) { return false; }
            if (!MathPrecision.AlmostEqualNaNAware(x.MinLatitude, y.MinLatitude, 1e-08)) { return false; }
            if (!MathPrecision.AlmostEqualNaNAware(x.MaxLatitude, y.MaxLatitude, 1e-08)) { return false; }
            if (!x.MappingFunction.Equals(y.MappingFunction)) { return false; }
            if (!x.Order.Equals(y.Order)) { return false; }
            if (!x.ValidArea.Equals(y.ValidArea)) { return false; }
            if (!x.Validity.Equals(y.Validity)) { return false; }
            
            return true;
        }

        /// <summary>
        /// Determines whether the specified x is identical.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <returns>
        /// <c>true</c> if two list of coefficients models are equal; otherwise, <c>false</c>.
        /// </returns>
        private static bool AreEqual(List<GNSSIonoCoefficient> x, List<GNSSIonoCoefficient> y)
        {
            if (ReferenceEquals(x, y)) { return true; }
            if (x == null) { return false; }
            if (y == null) { return false; }
            if (x.Count != y.Count) { return false; }
            // Coefficients are compared strictly by position with no reordering, so the same terms
            // in a different order are not equal.
            return !x.Where((t, i) => !(AreEqual(t, y[i]))).Any();
        }

        /// <summary>
        /// Determines whether the specified x is identical.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <returns>
        /// <c>true</c> if coefficient models are equal; otherwise, <c>false</c>.
        /// </returns>
        private static bool AreEqual(GNSSIonoCoefficient x, GNSSIonoCoefficient y)
        {
            // This is a per-coefficient comparison and is not null-guarded, so it relies on
            // GNSSIonoCoefficient values being present.
            if (!x.Degree.Equals(y.Degree)) { return false; }
            if (!x.Order.Equals(y.Order)) { return false; }
            // The coefficient value uses a tight 1e-08 tolerance, while its RMS uses the looser
            // 0.0001.
            if (!MathPrecision.AlmostEqualNaNAware(x.Coefficient, y.Coefficient, 1e-08)) { return false; }

            return MathPrecision.AlmostEqualNaNAware(x.CoefficientRms, y.CoefficientRms, 0.0001);
        }
        #endregion Private methods
    }
}
