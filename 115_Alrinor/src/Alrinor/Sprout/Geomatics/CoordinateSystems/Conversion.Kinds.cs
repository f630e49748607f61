/*
 * Maps the Dom's coordinate system and geodetic datum kinds onto the native coordinate engine's
 * enums. Synonymous Dom values are folded onto one native value, and any value not listed becomes
 * the native None kind.
 */
namespace Alrinor.Sprout.Geomatics.CoordinateSystems
{
    using Alrinor.Sprout.Dom;
    using NativeSproutStructs;

    /// <summary>
    /// Datum and coordinate system kinds in the native coordinate engine's terms (Conversion.cs, which
    /// holds the other conversions, is written against other Dom kinds and stays out of the build).
    /// </summary>
    public static partial class Conversion
    {
        internal static CoordinateReferenceSystemC.CoordSystemKindT ToSystemKind(CoordinateSystemKind systemKind)
        {
            switch (systemKind)
            {
                // Cartesian goes to geocentric. Ellipsoidal and Geographic both go to the
                // geographic kind.
                case CoordinateSystemKind.Cartesian:
                    return CoordinateReferenceSystemC.CoordSystemKindT.CoordSystemKind_Geocentric;
                case CoordinateSystemKind.Ellipsoidal:
                case CoordinateSystemKind.Geographic:
                    return CoordinateReferenceSystemC.CoordSystemKindT.CoordSystemKind_Geographic;
                case CoordinateSystemKind.Grid:
                    return CoordinateReferenceSystemC.CoordSystemKindT.CoordSystemKind_Grid;
                case CoordinateSystemKind.ProjectionOnRealCoordinates:
                    return CoordinateReferenceSystemC.CoordSystemKindT.CoordSystemKind_Projection;
                // Any unlisted kind, including members added to the Dom enum later, gives
                // CoordSystemKind_None without throwing. Callers must therefore read None as
                // unmapped.
                default:
                    return CoordinateReferenceSystemC.CoordSystemKindT.CoordSystemKind_None;
            }
        }

        internal static CoordinateReferenceSystemC.GeodeticDatumKindT ToDatumKind(GeodeticDatumKind datumKind)
        {
            switch (datumKind)
            {
                // Both spellings of the WGS84 member map to the same native datum, as do both
                // local members.
                case GeodeticDatumKind.WGS84:
                case GeodeticDatumKind.Wgs84:
                    return CoordinateReferenceSystemC.GeodeticDatumKindT.GeodeticDatumKind_WGS84;
                case GeodeticDatumKind.Local:
                case GeodeticDatumKind.Local2:
                    return CoordinateReferenceSystemC.GeodeticDatumKindT.GeodeticDatumKind_Local;
                // Unlisted datums quietly become GeodeticDatumKind_None.
                default:
                    return CoordinateReferenceSystemC.GeodeticDatumKindT.GeodeticDatumKind_None;
            }
        }
    }
}
