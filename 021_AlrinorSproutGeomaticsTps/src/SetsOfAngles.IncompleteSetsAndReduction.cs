/*
 * Prepares sets of angles for reduction and checks them. Any set holding an inactive observation
 * is deactivated whole. Sets whose active count differs from the largest count are then
 * deactivated too. Observations are appended face by face to a composite measurement, and a
 * per-set check throws when active face differences do not sum to zero.
 */
using System;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geomatics.Contracts.Tps;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Math;
using NLog;

namespace Alrinor.Sprout.Geomatics.Tps
{
    public sealed partial class SetsOfAngles : ISetsOfAngles
    {
        private static void UpdateIncompleteSets(object setsOfAngles)
        {
            if (setsOfAngles == null)
                throw new ArgumentNullException(nameof(setsOfAngles));

            // One inactive observation switches off every observation in its set, leaving that set
            // with zero active observations.
            foreach (var set in ((ITPSSetsOfAnglesApplication)setsOfAngles).Sets)
            {
                foreach (var observation in set.Observations)
                {
                    if (!observation.IsActive)
                    {
                        foreach (var setObservation in set.Observations)
                        {
                            setObservation.IsActive = false;
                        }
                    }
                }
            }

            // Count only active observations
            int maxObs = (from set in ((ITPSSetsOfAnglesApplication)setsOfAngles).Sets
                          select TPSSetsOfAnglesNumerics.CountActiveObservations(set)).Concat(new[] { 1 }).Max();
            
            // Appending 1 before Max keeps Max from throwing when there are no sets. With active
            // counts 6, 6 and 0, maxObs is 6 and the third set is deactivated.
            foreach (var incompleteSet in from set in ((ITPSSetsOfAnglesApplication)setsOfAngles).Sets
                                          where TPSSetsOfAnglesNumerics.CountActiveObservations(set) != maxObs
                                          select set)
            {
                foreach (var tpsSetsOfAnglesObservation in incompleteSet.Observations)
                {
                    tpsSetsOfAnglesObservation.IsActive = false;
                }
            }
        }

        /// <summary>
        /// The observation is skipped when FaceOne is missing, or when FaceTwo is required but
        /// missing, so only complete pairs are added.
        /// </summary>
        private static void AddToReducedMeasurement(object reduced, object observation, bool useFaceTwo)
        {
            if (((ITPSSetsOfAnglesObservation)observation).FaceOne == null)
                return;

            if (useFaceTwo && ((ITPSSetsOfAnglesObservation)observation).FaceTwo == null)
                return;

            ((ICompositeMeasurement)reduced).Measurements.Add(((ITPSSetsOfAnglesObservation)observation).FaceOne);

            if (useFaceTwo)
            {
                ((ICompositeMeasurement)reduced).Measurements.Add(((ITPSSetsOfAnglesObservation)observation).FaceTwo);
            }
        }

        private static void Probe(object set)
        {
            var sum = (from observation in ((ITPSSetsOfAngles)set).Observations
                       where observation.IsActive
                       select observation.HorizontalAngleFaceDifference).Sum();
            // A NaN sum from any active observation ends the check without an error.
            if (double.IsNaN(sum))
                return;
            // The check passes only when the sum equals zero to 8 decimal places; any other sum
            // throws.
            if (sum.AlmostEqualInDecimalPlaces(0.0, 8))
                return;
            throw new ArithmeticException("Observation in measurement group is missing. If mentionned observation was supposed to be inactive, redo the calculations by setting it inactive.");
        }
    }
}
