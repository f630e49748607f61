/*
 * Names the coordinate layouts by coordinate system and by which height values are present, and
 * gives each layout a fixed two-digit integer code.
 */
namespace Alrinor.Sprout.Data.SkiAscii.Base
{
    /// <summary>
    /// The tens digit picks the system: 1 is Cartesian, 2 is geodetic and 3 is grid, while Unknown
    /// is 0, the enum's default value.
    /// </summary>
    internal enum CoordinateType
    {
        Unknown = 0,
        /// <summary>
        /// Within each system the ones digit follows the same height pattern: 1 and 2 are
        /// ellipsoidal height with and without undulation, 3 has no height, and 4 and 5 are
        /// orthometric height with and without undulation.
        /// </summary>
        CartesianXYZUndulation = 11,
        CartesianXYZ = 12,
        CartesianXYZMissingHeightInformation = 13,
        CartesianXYZUndulationOrthometricHeight = 14,
        CartesianXYZOrthometricHeight = 15,
        GeodeticLatLongEllHeightUndulation = 21,
        GeodeticLatLongEllHeight = 22,
        GeodeticLatLong = 23,
        GeodeticLatLongOrthoHeightUndulation = 24,
        GeodeticLatLongOrthoHeight = 25,
        GeodeticEllHeightUndulation = 26,
        GeodeticEllHeight = 27,
        GeodeticOrthoHeightUndulation = 28,
        GeodeticOrthoHeight = 29,
        GridEastingNorthingEllHeightUndulation = 31,
        GridEastingNorthingEllHeight = 32,
        GridEastingNorthing = 33,
        GridEastingNorthingOrthoHeightUndulation = 34,
        GridEastingNorthingOrthoHeight = 35,
        /// <summary>
        /// Codes 26 to 29 and 36 to 39 name only height values, with no latitude/longitude or
        /// easting/northing component.
        /// </summary>
        GridEllHeightUndulation = 36,
        GridEllHeight = 37,
        GridOrthoHeightUndulation = 38,
        GridOrthoHeight = 39
    }
}
