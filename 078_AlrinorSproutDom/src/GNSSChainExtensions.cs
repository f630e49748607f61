using System.Linq;
using Alrinor.Sprout.Dom.Gnss;

// ReSharper disable once CheckNamespace
namespace Alrinor.Sprout.Dom
{
    public static class GNSSChainExtensions
    {
        #region GNSSChain

        /// <summary>
        /// Answers the <see cref="GNSSChainKind" /> of the specified chain.
        /// </summary>
        /// <returns>
        /// The <see cref="GNSSChainKind" /> of the specified chain.
        /// </returns>
        /// <param name="chain">The chain.</param>
        public static GNSSChainKind ChainKind(this IGNSSChain chain)
        {
            if (chain == null) return GNSSChainKind.Unknown;

            // An explicit kind on the chain always wins; only the enum default falls through to
            // the inference from Reference below.
            if (chain.ChainKind != default(GNSSChainKind)) return chain.ChainKind;

            return chain.Reference == null ? GNSSChainKind.Navigated : GNSSChainKind.PostProcessed;
        }

        /// <summary>
        /// Answers if the specified chain has relative positions (GeoPositions).
        /// </summary>
        /// <returns>
        /// True if chain has relative positions.
        /// </returns>
        /// <param name="chain">The chain.</param>
        public static bool HasRelativePositions(this IGNSSChain chain)
        {
            var chainType = ChainKind(chain);
            // Unlike ChainKind, this dereferences chain without a null check, so a null chain
            // throws here.
            var reference = chain.Reference;
            var gps = reference != null ? reference.Position() : null;

            if (gps == null) return false;

            if (chainType == GNSSChainKind.RTK) return true;

            return chainType == GNSSChainKind.PostProcessed;
        }

        /// <summary>
        /// Answers the fixed positions in a chain as a percentage.
        /// </summary>
        /// <returns>
        /// The positions fixed percentage.
        /// </returns>
        /// <param name="chain">The chain.</param>
        public static double PositionsFixedPercentage(this IGNSSChain chain)
        {
            // Empty chains yield NaN rather than 0, so callers can tell "no data" from "none
            // fixed".
            if (chain == null || chain.Positions.Count == 0) return double.NaN;

            var total = chain.Positions.Count(p=>p.PositionKind == PositionKind.PhaseFixed);

            // Multiplies by 100.0 first so the division is floating point; 3 fixed of 4 positions
            // gives 75.
            return 100.0 * total / chain.Positions.Count;
        }

        /// <summary>
        /// Answers the systems used in the positions of the specific chain.
        /// </summary>
        /// <returns>
        /// The <see cref="SatelliteSystem" />.
        /// </returns>
        /// <param name="chain">The chain.</param>
        public static SatelliteSystem SystemUsed(this IGNSSChain chain)
        {
            if (chain == null || chain.Positions.Count == 0) return SatelliteSystem.Unknown;

            // Starts from the enum default and ORs in each position's flags, so the result holds
            // every system any position used; a chain whose positions all report no system gives
            // the default value, not Unknown.
            return chain.Positions.Aggregate(default(SatelliteSystem), (c, p) => c | p.SystemUsed);
        }

        #endregion
    }
}
