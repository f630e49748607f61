namespace Alrinor.Sprout.Dom.Gnss
{
    /// <summary>
    /// The WGS84 forms of a reference station's position.
    /// </summary>
    public static class GNSSReferenceStationExtensions
    {
        /// <summary>
        /// The station's position as WGS84 cartesian coordinates: a converted copy, or <c>null</c> when the position is
        /// neither WGS84 form (or has no ellipsoidal height to convert).
        /// </summary>
        public static IPosition WGS84CartesianPosition(this IGNSSReferenceStation station)
        {
            var position = station.Position == null ? null : new Position(station.Position);
            return position != null && (position.IsWGS84Cartesian() || position.ConvertWGS84EllipsoidalToCartesian()) ? position : null;
        }

        /// <summary>
        /// The station's position as WGS84 ellipsoidal coordinates: a converted copy, or <c>null</c> when the position is
        /// neither WGS84 form.
        /// </summary>
        public static IPosition WGS84EllipsoidalPosition(this IGNSSReferenceStation station)
        {
            var position = station.Position == null ? null : new Position(station.Position);
            return position != null && (position.IsWGS84Ellipsoidal() || position.ConvertWGS84CartesianToEllipsoidal()) ? position : null;
        }
    }
}
