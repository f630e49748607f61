/*
 * Maps ellipsoids to predefined kinds and back using the static tables, returning Custom or null
 * when no entry matches.
 */
namespace Alrinor.Sprout.Data.Legacy.Models.SBG
{
    using Alrinor.Sprout.Dom.CoordinateSystems;
    using Enums;

    internal abstract partial class Ellipsoids
    {
        internal static EllipsoidKind GetEllipsoidKind(IEllipsoid ellipsoid)
        {
            var name = ellipsoid == null ? null : ellipsoid.Name;
            if (string.IsNullOrEmpty(name))
                return EllipsoidKind.Custom;

            EllipsoidKind ellipsoidKind;
            // A matching name alone is not enough: the parameters must also equal the stored
            // instance under EllipsoidComparer.
            if (PredefinedEllipsoidKinds.TryGetValue(ellipsoid.Name, out ellipsoidKind)
                && EllipsoidComparer.Instance.Equals(PredefinedEllipsoids[ellipsoidKind], ellipsoid))
                return ellipsoidKind;

            return EllipsoidKind.Custom;
        }

        internal static IEllipsoid GetPredefinedEllipsoid(EllipsoidKind ellipsoidKind)
        {
            // Unlisted kinds, such as Custom, yield null.
            return PredefinedEllipsoids.TryGetValue(ellipsoidKind, out var ellipsoid) ? ellipsoid : null;
        }
    }
}
