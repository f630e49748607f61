namespace Alrinor.Sprout.Dom
{
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Math.Units;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Extension methods that read errors and satellite sets out of a GNSS kernel result for one
    /// occupation.
    /// </summary>
    public static class GNSSKernelResultExtensions
    {
        /// <summary>
        /// Gets the processing errors from the detailed result referring to the given measurement epoch.
        /// All errors referring to the given measurement epoch all errors referring from the beginning
        /// of the measurement up to the given epoch. The result does not contain errors or warnings which
        /// occur after the given epoch though.
        /// </summary>
        /// <param name="gnssKernelResult">The gnss kernel result.</param>
        /// <param name="startOfOccupation">The start time of the measurement.</param>
        /// <param name="endOfOccupation">The end time of the measurement.</param>
        /// <returns>
        /// An ordered list of processing errors or warnings which occured while performing the
        /// gnss processing.
        /// </returns>
        public static IList<IGNSSProcessingError> GetGNSSProcessingErrors(this GNSSKernelResult gnssKernelResult, GPSTime startOfOccupation, GPSTime endOfOccupation)
        {
            // Null is returned, not an empty list, when there are no errors at all or either
            // occupation bound is missing.
            if (gnssKernelResult?.Errors == null || gnssKernelResult.Errors.Count == 0 || startOfOccupation == null || endOfOccupation == null)
            {
                return null;
            }

            var result = new List<IGNSSProcessingError>();

            if (gnssKernelResult.GeneralErrors != null)
            {
                // General errors always come first in the result, ahead of the time-related ones.
                result.AddRange(gnssKernelResult.GeneralErrors);
            }

            if (gnssKernelResult.TimeRelatedErrors == null)
            {
                return result;
            }

            // The upper bound is taken against the end epoch; the index is then checked to lie
            // within 0 and Count before any element is read.
            int upperBound = gnssKernelResult.TimeRelatedErrors.UpperBound(e => e.Epoch, endOfOccupation);

            if (upperBound < 0 || upperBound > gnssKernelResult.TimeRelatedErrors.Count)
            {
                return result;
            }

            if (gnssKernelResult.TimeRelatedErrors.Count > 0)
            {
                var markerSuppressErrors = new List<IGNSSProcessingError>();
                // The bound is stepped back by one to reach the last error counted at or before
                // the end epoch; a bound of 0 becomes -1, so no element is inspected.
                upperBound = upperBound - 1;
                // Walking backwards from the end epoch, an error is kept when its epoch plus
                // validity reaches the start. For example, an error at 100 with validity 20 is
                // kept for a start of 115 and skipped for a start of 125.
                for (int i = upperBound; i >= 0; i--)
                {
                    IGNSSProcessingError error = gnssKernelResult.TimeRelatedErrors[i];
                    if (error.Epoch + error.Validity < startOfOccupation)
                    {
                        continue;
                    }

                    markerSuppressErrors.Add(error);
                }

                if (markerSuppressErrors.Count > 0)
                {
                    // The kept errors were collected newest first, so they are added in reverse to
                    // restore the list's original order after the general errors.
                    for (int i = markerSuppressErrors.Count - 1; i >= 0; i--)
                    {
                        result.Add(markerSuppressErrors[i]);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the GNSS satellite ids which had been used in the gnss computation, i.e.
        /// there had been at least one observation for this satellite on either frequency L1 or
        /// on frequency L2.
        /// </summary>
        /// <param name="gnssKernelResult">The gnss kernel result.</param>
        /// <returns>A dictionary containing the GNSS satellites which had been used in the computation,
        /// or null, if the data is not available (e.g., the computed positions do not refer to a gnss computation
        /// or the gnss observation statistic is not available). It might be that there is a satellite system available with no satellite ids.</returns>
        public static IDictionary<SatelliteSystem, ISet<GNSSSatelliteId>> GetUsedGNSSSatelliteIds(this IGNSSKernelResult gnssKernelResult)
        {
            if (gnssKernelResult?.ObservationStatistic == null)
            {
                return null;
            }

            // Systems without any used satellite never get a key, so the dictionary can be empty
            // but never holds an empty set.
            var result = new Dictionary<SatelliteSystem, ISet<GNSSSatelliteId>>();

            foreach (var observationSummary in gnssKernelResult.ObservationStatistic)
            {
                // A satellite counts as used when any of its frequency bands has at least one used
                // observation; entries with a null band map are skipped.
                if (observationSummary.Value != null && observationSummary.Value.Any(frequencyBandNumeration => frequencyBandNumeration.Value.NumberOfUsedObservations > 0))
                {
                    // Each satellite system gets one set, created the first time one of its
                    // satellites appears; the HashSet removes duplicate ids.
                    if (!result.TryGetValue(observationSummary.Key.System, out var observationSummaries))
                    {
                        observationSummaries = new HashSet<GNSSSatelliteId>();
                    }

                    observationSummaries.Add(observationSummary.Key);
                    result.AddOrUpdate(observationSummary.Key.System, observationSummaries);
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the GNSS satellite ids which had been disabled.
        /// </summary>
        /// <param name="gnssKernelResult">The gnss kernel result.</param>
        /// <returns>A dictionary containing the GNSS satellites which had been disabled, or null, if
        /// the data is not available. It might be that there is a satellite system available with no satellite id defined.</returns>
        public static IDictionary<SatelliteSystem, ISet<GNSSSatelliteId>> GetDisabledGNSSSatelliteIds(this IGNSSKernelResult gnssKernelResult)
        {
            if (gnssKernelResult?.UsedProcessingParameters == null)
            {
                return null;
            }

            var result = new Dictionary<SatelliteSystem, ISet<GNSSSatelliteId>>();
            // DisabledSatellites is enumerated without a null check, so it has to be non-null
            // whenever UsedProcessingParameters is present.
            foreach (var disabledSatelliteId in gnssKernelResult.UsedProcessingParameters.DisabledSatellites)
            {
                // Disabled ids are grouped by their own system in the same way as the used ids.
                if (!result.TryGetValue(disabledSatelliteId.System, out var satIds))
                {
                    satIds = new HashSet<GNSSSatelliteId>();
                }

                satIds.Add(disabledSatelliteId);
                result.AddOrUpdate(disabledSatelliteId.System, satIds);
            }

            return result;
        }
    }
}
