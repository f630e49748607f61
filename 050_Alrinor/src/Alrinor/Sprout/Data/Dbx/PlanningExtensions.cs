using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;

namespace Alrinor.Sprout.Data.Dbx
{
    /// <summary>
    /// Which roads and alignments are design (planning) data that a DBX road job carries: those of
    /// the project's library, not reference-layer data.
    /// </summary>
    internal static class PlanningExtensions
    {
        internal static bool IsPlanning(this Alignment alignment)
        {
            return alignment.IsLibraryObject();
        }

        /// <summary>
        /// A road counts by its centerline; a road without one is kept.
        /// </summary>
        internal static bool IsPlanning(this Road road)
        {
            return !(road.Centerline is Alignment centerline) || centerline.IsPlanning();
        }
    }
}
