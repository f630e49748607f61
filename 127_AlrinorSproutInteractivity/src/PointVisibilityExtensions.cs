using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Interactivity
{
    /// <summary>
    /// The roles that decide whether a point symbol is shown.
    /// </summary>
    internal static class PointVisibilityExtensions
    {
        /// <summary>Control points are shown whatever the filters say.</summary>
        public static bool IsAlwaysVisible(this ITechnicalPoint technicalPoint)
        {
            return technicalPoint.IsControl();
        }

        /// <summary>An abstract point the user put on a layer of its own is shown whatever its baselines.</summary>
        public static bool IsAlwaysVisible(this IAbstractPoint abstractPoint)
        {
            return abstractPoint != null && abstractPoint.LayerSource == LayerSource.Layer;
        }

        /// <summary>Points of the setup role block (setup, level, TPS and GNSS setups) and positioning crosses.</summary>
        public static bool IsSetupPoint(this ITechnicalPoint technicalPoint)
        {
            var role = technicalPoint.PointRole;
            return (role >= PointRole.Setup && role <= PointRole.GNSSSetup) || role == PointRole.PositioningCross;
        }
    }
}
