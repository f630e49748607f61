/*
 * Turns a list of TPS setup observations into same-length lists, one of source technical points
 * and one of target positions, so that each output index matches the observation at that index.
 * Both methods reject a null list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps.Applications;

namespace Alrinor.Sprout.Geomatics.Tps
{
    /// <summary>
    /// Extensions for TPS measurements datta
    /// 
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// Get source points
        /// </summary>
        /// <param name="tpsSetupObservations">TPS setup observations</param>
        /// <returns>Source Technical Points</returns>
        public static IList<ITechnicalPoint> SourceTechnicalPoints(this IList<ITPSSetupObservation> tpsSetupObservations)
        {
            // A null list throws instead of giving an empty result, so a missing input is never
            // mistaken for having no observations.
            if (tpsSetupObservations == null)
            {
                throw new ArgumentNullException("tpsSetupObservations");
            }

            // Capacity is preset to the input count, and the filled list always ends with exactly
            // that many entries.
            List<ITechnicalPoint> result = new List<ITechnicalPoint>(tpsSetupObservations.Count);

            if (tpsSetupObservations.Count > 0)
            {
                // Null observations become null entries instead of being skipped, which keeps
                // indexes aligned: [a, null, b] gives [pa, null, pb].
                result.AddRange(tpsSetupObservations.Select(tpsSetupObservation => tpsSetupObservation == null ? null : tpsSetupObservation.TargetSourceTechnicalPoint()));
            }

            return result;
        }

        /// <summary>
        /// Get target points
        /// </summary>
        /// <param name="tpsSetupObservations">TPS setup observations</param>
        /// <returns>Target Positions</returns>
        public static IList<IPosition> TargetPositions(this IList<ITPSSetupObservation> tpsSetupObservations)
        {
            if (tpsSetupObservations == null)
            {
                throw new ArgumentNullException("tpsSetupObservations");
            }

            List<IPosition> result = new List<IPosition>(tpsSetupObservations.Count);

            if (tpsSetupObservations.Count > 0)
            {
                // This uses the same null-for-null mapping as SourceTechnicalPoints, so the two
                // result lists can be paired by index.
                result.AddRange(tpsSetupObservations.Select(tpsSetupObservation => tpsSetupObservation == null ? null : tpsSetupObservation.TargetPosition));
            }

            return result;
        }
    }
}
