/*
 * Projection kinds numbered from Undefined at 0 upward, so UPSSouth takes 13 and the list
 * continues without gaps through ProjectionGrid at 24.
 */
namespace Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums
{
    internal enum ProjectionType
    {
        Undefined,
        None,
        Plane,
        TransverseMercator,
        Mercator,
        LambertConformalConic1Parallel,
        LambertConformalConic2Parallel,
        NewZealandMapGrid,
        RectifiedSkewOrthomorphic,
        CassiniSoldner,
        ObliqueStereographic,
        RDStereographic,
        UPSNorth,
        UPSSouth,
        /// <summary>
        /// The explicit 14 equals the implicit next value after UPSSouth, so later members keep
        /// counting on from it, and Krovak is 19.
        /// </summary>
        ScaleOnly = 14,
        ObliqueMercatorAngle,
        ObliqueConformalCylindrical,
        PolarStereographic,
        AlbersEqualAreaConic,
        Krovak,
        UnitedKingdomNationalGrid,
        Denmark,
        Hungarian,
        StereographicDouble,
        ProjectionGrid
    }
}
