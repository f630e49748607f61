/*
 * Lists the projection kinds by name. Unknown is the first member, so it is the enum's default
 * value of zero.
 */
namespace Alrinor.Sprout.Dom.Windows.CoordinateSystems.Projections
{
    public enum ProjectionKind
    {
        Unknown,
        Mercator,
        TransverseMercator,
        ObliqueMercator,
        Utm,
        CassiniSoldner,
        Lambert,
        Lambert2,
        PolarStereographic,
        DoubleStereographic,
        RectifiedSkewedOrthometric,
        Customized,
        TransverseMercatorSRS,
    }
}
