using Alrinor.Sprout.Dom;
namespace Alrinor.Sprout.Dom
{
    /// <summary>
    /// Equality helpers return false on a null argument, while the single-kind checks throw
    /// ArgumentNullException, with IsUndefined as the one null-tolerant check.
    /// </summary>
    public static class CoordinateReferenceSystemExtensions
    {
        /// <summary>
        /// Determines whether one coordinate system kind is equal to the coordinate system kind of another coordinate reference system.
        /// </summary>
        /// <param name="crs">The first crs to compare.</param>
        /// <param name="other">The second crs to compare.</param>
        /// <returns>True, if the coordinate system kind of the first crs always is equal to the coordinate system kind of the second crs; false, otherwise.</returns>
        public static bool CoordinateSystemEquals(this Dom.ICoordinateReferenceSystem crs, Dom.ICoordinateReferenceSystem other)
        {
            // Null on either side gives false, never an exception, so two null crs values are not
            // considered equal here. Only the coordinate system kind is compared; datum and height
            // kind are ignored, so a Local Cartesian and a WGS84 Cartesian crs compare equal.
            return crs != null && other != null && crs.CoordinateSystem == other.CoordinateSystem;
        }

        /// <summary>
        /// Determines whether one coordinate system kind and geodetic datum is equal to the coordinate system kind and geodetic datum of another coordinate reference system.
        /// </summary>
        /// <param name="crs">The first crs to compare.</param>
        /// <param name="other">The second crs to compare.</param>
        /// <returns>True, if the coordinate system kind and geodetic datum of the first crs always is equal to the coordinate system kind and geodetic datum of the second crs; false, otherwise.</returns>
        public static bool GeodeticDatumAndCoordinateSystemEquals(this Dom.ICoordinateReferenceSystem crs,
                                                                  Dom.ICoordinateReferenceSystem other)
        {
            // Both the coordinate system kind and the geodetic datum must match; the height kind
            // is not compared, so two crs values differing only in height kind still return true.
            // A null argument on either side returns false.
            return crs != null && other != null && crs.CoordinateSystem == other.CoordinateSystem
                   && crs.GeodeticDatum == other.GeodeticDatum;
        }

        /// <summary>
        /// Determines whether one geodetic datum is equal to the geodetic datum of another coordinate reference system.
        /// </summary>
        /// <param name="crs">The first crs to compare.</param>
        /// <param name="other">The second crs to compare.</param>
        /// <returns>True, if the geodetic datum of the first crs always is equal to the geodetic datum of the second crs; false, otherwise.</returns>
        public static bool GeodeticDatumEquals(this Dom.ICoordinateReferenceSystem crs, Dom.ICoordinateReferenceSystem other)
        {
            // Only the geodetic datum is compared, so a WGS84 Cartesian and a WGS84 Ellipsoidal
            // crs return true. A null argument on either side returns false rather than throwing.
            return crs != null && other != null && crs.GeodeticDatum == other.GeodeticDatum;
        }

        /// <summary>
        /// Determines whether one height kind is equal to the height kind of another coordinate reference system.
        /// </summary>
        /// <param name="crs">The first crs to compare.</param>
        /// <param name="other">The second crs to compare.</param>
        /// <returns>True, if the height kind of the first crs always is equal to the height kind of the second crs; false, otherwise.</returns>
        public static bool HeightKindEquals(this Dom.ICoordinateReferenceSystem crs, Dom.ICoordinateReferenceSystem other)
        {
            // Only the height kind is compared; datum and coordinate system kind may differ. A
            // null argument on either side returns false.
            return crs != null && other != null && crs.HeightKind == other.HeightKind;
        }

        /// <summary>
        /// Determines whether the coordinate system kind Cartesian is used for a given coordinate reference system. 
        /// </summary>
		/// <param name="crs">The instance of the coordinate reference system to check.</param>
        /// <returns>True, if a Cartesian coordinate system is used for the given coordinate reference system; false, otherwise.</returns>
		public static bool IsCartesian(this Dom.ICoordinateReferenceSystem crs)
        {
            if (crs == null)
                throw new System.ArgumentNullException("crs");
            // Only the coordinate system kind is read, so this is true for Cartesian systems on
            // any datum, including Undefined.
            return crs.CoordinateSystem == CoordinateSystemKind.Cartesian;
        }

        /// <summary>
        /// Determines whether the coordinate system kind Ellipsoidal is used for a given coordinate reference system. 
        /// </summary>
		/// <param name="crs">The instance of the coordinate reference system to check.</param>
        /// <returns>True, if an Ellipsoidal coordinate system is used for the given coordinate reference system; false, otherwise.</returns>
		public static bool IsEllipsoidal(this Dom.ICoordinateReferenceSystem crs)
        {
            if (crs == null)
                throw new System.ArgumentNullException("crs");
            // Only the coordinate system kind is read, so this is true for Ellipsoidal systems on
            // any datum. This is distinct from IsHeightEllipsoidal, which reads the height kind.
            return crs.CoordinateSystem == CoordinateSystemKind.Ellipsoidal;
        }

        /// <summary>
        /// Determines whether the coordinate system kind Grid is used for a given coordinate reference system. 
        /// </summary>
		/// <param name="crs">The instance of the coordinate reference system to check.</param>
        /// <returns>True, if a Grid coordinate system is used for the given coordinate reference system; false, otherwise.</returns>
		public static bool IsGrid(this Dom.ICoordinateReferenceSystem crs)
        {
            if (crs == null)
                throw new System.ArgumentNullException("crs");
            // Only the coordinate system kind is read, so this is true for Grid systems on any
            // datum.
            return crs.CoordinateSystem == CoordinateSystemKind.Grid;
        }

        /// <summary>
        /// Determines whether the geodetic datum kind Local is used for a given coordinate reference system. 
        /// </summary>
		/// <param name="crs">The instance of the coordinate reference system to check.</param>
        /// <returns>True, if the geodetic datum kind Local is used for the given coordinate reference system; false, otherwise.</returns>
		public static bool IsLocal(this Dom.ICoordinateReferenceSystem crs)
        {
            // Null is rejected with an exception rather than treated as false.
            if (crs == null)
                throw new System.ArgumentNullException("crs");
            // Only GeodeticDatumKind.Local matches; a crs using Local2 returns false here.
            return crs.GeodeticDatum == GeodeticDatumKind.Local;
        }

        /// <summary>
        /// Determines whether the geodetic datum kind Local2 is used for a given coordinate reference system. 
        /// </summary>
		/// <param name="crs">The instance of the coordinate reference system to check.</param>
        /// <returns>True, if the geodetic datum kind Local2 is used for the given coordinate reference system; false, otherwise.</returns>
		public static bool IsLocal2(this Dom.ICoordinateReferenceSystem crs)
        {
            // Null is rejected with an exception rather than treated as false.
            if (crs == null)
                throw new System.ArgumentNullException("crs");
            // Local2 is tested on its own, and no combined Local2 check exists alongside the Local
            // Cartesian, Ellipsoidal and Grid checks.
            return crs.GeodeticDatum == GeodeticDatumKind.Local2;
        }

        /// <summary>
        /// Determines whether a local cartesian coordinate system, i.e. 
        /// a cartesian coordinate system where the geodetic datum kind has the value Local, 
        /// is used for a given coordinate referece system. 
        /// </summary>
		/// <param name="crs">The instance of the coordinate reference system to check.</param>
        /// <returns>True, if the geodetic datum kind Local and the coordinate system kind Cartesian are used for the given coordinate reference system; false, otherwise.</returns>
		public static bool IsLocalCartesian(this Dom.ICoordinateReferenceSystem crs)
        {
            // Every single-argument check except IsUndefined throws on null, so callers that may
            // hold a null crs should test IsUndefined first or guard themselves.
            if (crs == null)
                throw new System.ArgumentNullException("crs");
            // The datum is checked before the coordinate system kind, so a crs with a non-Local
            // datum returns false whatever its coordinate system kind is.
            if (crs.GeodeticDatum != GeodeticDatumKind.Local)
                return false;
            return crs.CoordinateSystem == CoordinateSystemKind.Cartesian;
        }

        /// <summary>
        /// Determines whether a local ellipsoidal coordinate system, i.e. 
        /// a ellipsoidal coordinate system where the geodetic datum kind has the value Local, 
        /// is used for a given coordinate referece system. 
        /// </summary>
		/// <param name="crs">The instance of the coordinate reference system to check.</param>
        /// <returns>True, if the geodetic datum kind Local and the coordinate system kind Ellipsoidal are used for the given coordinate reference system; false, otherwise.</returns>
		public static bool IsLocalEllipsoidal(this Dom.ICoordinateReferenceSystem crs)
        {
            // Null is rejected with an exception rather than treated as false.
            if (crs == null)
                throw new System.ArgumentNullException("crs");
            // Only the Local datum qualifies; Local2 is a separate datum kind and makes this
            // return false.
            if (crs.GeodeticDatum != GeodeticDatumKind.Local)
                return false;
            return crs.CoordinateSystem == CoordinateSystemKind.Ellipsoidal;
        }

        /// <summary>
        /// Determines whether a local gridded coordinate system, i.e. 
        /// a grid coordinate system where the geodetic datum kind has the value Local, 
        /// is used for a given coordinate referece system. 
        /// </summary>
		/// <param name="crs">The instance of the coordinate reference system to check.</param>
        /// <returns>True, if the geodetic datum kind Local and the coordinate system kind Grid are used for the given coordinate reference system; false, otherwise.</returns>
		public static bool IsLocalGrid(this Dom.ICoordinateReferenceSystem crs)
        {
            // Null is rejected with an exception rather than treated as false.
            if (crs == null)
                throw new System.ArgumentNullException("crs");
            // Only the Local datum qualifies; Local2 makes this return false even for a Grid
            // coordinate system.
            if (crs.GeodeticDatum != GeodeticDatumKind.Local)
                return false;
            return crs.CoordinateSystem == CoordinateSystemKind.Grid;
        }

        /// <summary>
        /// Determines whether the geodetic datum kind Undefined is used for a given coordinate reference system. 
        /// </summary>
		/// <param name="crs">The instance of the coordinate reference system to check.</param>
        /// <returns>True, if the geodetic datum kind Undefined used for the given coordinate reference system, or the coordinate reference system instance is null; false, otherwise.</returns>
		public static bool IsUndefined(this Dom.ICoordinateReferenceSystem crs)
        {
            // Unlike the other single-argument checks, this one never throws on null: a null crs
            // counts as undefined. It also returns true when either the coordinate system kind or
            // the geodetic datum is Undefined, so a crs with a defined datum but an Undefined
            // coordinate system still reports true.
            return crs == null || crs.CoordinateSystem == CoordinateSystemKind.Undefined ||
                   crs.GeodeticDatum == GeodeticDatumKind.Undefined;
        }

        /// <summary>
        /// Determines whether the coordinate system kind Vertical is used for a given coordinate reference system. 
        /// </summary>
		/// <param name="crs">The instance of the coordinate reference system to check.</param>
        /// <returns>True, if a Vertical coordinate system is used for the given coordinate reference system; false, otherwise.</returns>
		public static bool IsVertical(this Dom.ICoordinateReferenceSystem crs)
        {
            if (crs == null)
                throw new System.ArgumentNullException("crs");
            // Only the coordinate system kind is read; the height kind is not consulted.
            return crs.CoordinateSystem == CoordinateSystemKind.Vertical;
        }

        /// <summary>
        /// Determines whether the geodetic datum kind WGS84 is used for a given coordinate reference system. 
        /// </summary>
		/// <param name="crs">The instance of the coordinate reference system to check.</param>
        /// <returns>True, if the geodetic datum kind WGS84 is used for the given coordinate reference system; false, otherwise.</returns>
		public static bool IsWGS84(this Dom.ICoordinateReferenceSystem crs)
        {
            if (crs == null)
                throw new System.ArgumentNullException("crs");
            // Only the datum is read, so this is true for any WGS84 coordinate system kind.
            return crs.GeodeticDatum == GeodeticDatumKind.WGS84;
        }

        /// <summary>
        /// Determines whether a WGS84 cartesian coordinate system, i.e. 
        /// a cartesian coordinate system where the geodetic datum kind has the value WGS84, 
        /// is used for a given coordinate referece system. 
        /// </summary>
		/// <param name="crs">The instance of the coordinate reference system to check.</param>
        /// <returns>True, if the geodetic datum kind WGS84 and the coordinate system kind Cartesian are used for the given coordinate reference system; false, otherwise.</returns>
		public static bool IsWGS84Cartesian(this Dom.ICoordinateReferenceSystem crs)
        {
            // Null is rejected with an exception rather than treated as false.
            if (crs == null)
                throw new System.ArgumentNullException("crs");
            // Any datum other than WGS84 returns false before the coordinate system kind is read.
            if (crs.GeodeticDatum != GeodeticDatumKind.WGS84)
                return false;
            return crs.CoordinateSystem == CoordinateSystemKind.Cartesian;
        }

        /// <summary>
        /// Determines whether a WGS84 ellipsoidal coordinate system, i.e. 
        /// an ellipsoidal coordinate system where the geodetic datum kind has the value WGS84, 
        /// is used for a given coordinate referece system. 
        /// </summary>
		/// <param name="crs">The instance of the coordinate reference system to check.</param>
        /// <returns>True, if the geodetic datum kind WGS84 and the coordinate system kind Ellipsoidal are used for the given coordinate reference system; false, otherwise.</returns>
		public static bool IsWGS84Ellipsoidal(this Dom.ICoordinateReferenceSystem crs)
        {
            // Null is rejected with an exception rather than treated as false.
            if (crs == null)
                throw new System.ArgumentNullException("crs");
            // Any datum other than WGS84 returns false before the coordinate system kind is read.
            if (crs.GeodeticDatum != GeodeticDatumKind.WGS84)
                return false;
            return crs.CoordinateSystem == CoordinateSystemKind.Ellipsoidal;
        }

        /// <summary>
        /// Determines whether the height kind Ellipsoidal is used for a given coordinate reference system. 
        /// </summary>
        /// <param name="crs">The instance of the coordinate reference system to check.</param>
        /// <returns>True, if the height kind Ellipsoidal is used for the given coordinate reference system; false, otherwise.</returns>
        public static bool IsHeightEllipsoidal(this Dom.ICoordinateReferenceSystem crs)
        {
            if (crs == null)
                throw new System.ArgumentNullException("crs");
            // This reads the height kind, not the coordinate system kind, so a crs can be
            // IsHeightEllipsoidal without being IsEllipsoidal, and the reverse.
            return crs.HeightKind == HeightKind.Ellipsoidal;
        }

        /// <summary>
        /// Determines whether the height kind Orthometric is used for a given coordinate reference system. 
        /// </summary>
        /// <param name="crs">The instance of the coordinate reference system to check.</param>
        /// <returns>True, if the height kind Orthometric is used for the given coordinate reference system; false, otherwise.</returns>
        public static bool IsHeightOrthometric(this Dom.ICoordinateReferenceSystem crs)
        {
            if (crs == null)
                throw new System.ArgumentNullException("crs");
            // This reads the height kind only; the datum and coordinate system kind do not affect
            // the result.
            return crs.HeightKind == HeightKind.Orthometric;
        }

    }
}
