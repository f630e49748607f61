/*
 * Resolves a total-station foresight observation to the objects that hold it and reads values
 * through them. Setup takes the instrument setup from the observation's face one or face two
 * source. TPSMeasureForesightApplication picks the setup's application that lists the observation.
 * TPSMeasureForesightTarget then finds the foresight or backsight target in that application that
 * lists it. The three Reduced readers and TryGetSetId build on that chain, which is walked again
 * on every call.
 */
using System;
using System.Linq;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;

namespace Alrinor.Sprout.Dom {
    public static class TPSMeasureForesightObservationExtensions {
        /// <summary>
        /// Yields NaN rather than throwing when no target is found or the target has no reduced
        /// values; the two methods below follow the same rule.
        /// </summary>
        public static double ReducedHorizontalAngle(this ITPSMeasureForesightObservation tpsMeasureForesightObservation) {
            if (tpsMeasureForesightObservation == null) throw new ArgumentNullException(nameof(tpsMeasureForesightObservation));
            var target = tpsMeasureForesightObservation.TPSMeasureForesightTarget();
            return target?.Reduced is {} ? target.Reduced.HorizontalAngle : double.NaN;
        }

        public static double ReducedSlopeDistance(this ITPSMeasureForesightObservation tpsMeasureForesightObservation) {
            if (tpsMeasureForesightObservation == null) throw new ArgumentNullException(nameof(tpsMeasureForesightObservation));
            var target = tpsMeasureForesightObservation.TPSMeasureForesightTarget();
            return target?.Reduced is {} ? target.Reduced.SlopeDistance : double.NaN;
        }

        public static double ReducedVerticalAngle(this ITPSMeasureForesightObservation tpsMeasureForesightObservation) {
            if (tpsMeasureForesightObservation == null) throw new ArgumentNullException(nameof(tpsMeasureForesightObservation));
            var target = tpsMeasureForesightObservation.TPSMeasureForesightTarget();
            return target?.Reduced is {} ? target.Reduced.VerticalAngle : double.NaN;
        }
        
        /// <summary>
        /// Face one takes priority: when it is non-null, its Source alone decides the result, even
        /// if that Source is not an instrument setup, so face two is read only when face one is
        /// null.
        /// </summary>
        public static ITPSInstrumentSetup Setup(this ITPSMeasureForesightObservation tpsMeasureForesightObservation) {
            if (tpsMeasureForesightObservation == null) throw new ArgumentNullException(nameof(tpsMeasureForesightObservation));
            if (tpsMeasureForesightObservation.FaceOne != null) {
                return tpsMeasureForesightObservation.FaceOne.Source as ITPSInstrumentSetup;
            } if (tpsMeasureForesightObservation.FaceTwo != null) {
                return tpsMeasureForesightObservation.FaceTwo.Source as ITPSInstrumentSetup; }
            return null;
        }
        /// <summary>
        /// Returns the first of the setup's applications whose observations include this one by
        /// Equals, or null when there is no setup, no application list or no match.
        /// </summary>
        public static ITPSMeasureForesightApplication TPSMeasureForesightApplication(this ITPSMeasureForesightObservation tpsMeasureForesightObservation) {
            if (tpsMeasureForesightObservation == null) throw new ArgumentNullException(nameof(tpsMeasureForesightObservation));
            var tpsInstrumentSetup = tpsMeasureForesightObservation.Setup();
            if (tpsInstrumentSetup == null) return null;
            if (tpsInstrumentSetup.MeasureForesightApplications == null) return null;
            return tpsInstrumentSetup.MeasureForesightApplications.FirstOrDefault(a => a.MeasureForesightObservations().Any(obs => obs.Equals(tpsMeasureForesightObservation)));
        }

        /// <summary>
        /// Foresights are searched before the backsight, so an observation listed under both
        /// resolves to the foresight target.
        /// </summary>
        public static ITPSMeasureForesightTarget TPSMeasureForesightTarget(this ITPSMeasureForesightObservation tpsMeasureForesightObservation) {
            if (tpsMeasureForesightObservation == null) throw new ArgumentNullException(nameof(tpsMeasureForesightObservation));
            var application = tpsMeasureForesightObservation.TPSMeasureForesightApplication();
            if (application == null) return null;
            // search foresights
            var foresight = application.Foresights.FirstOrDefault(target => target.Observations.Any(obs => obs.Equals(tpsMeasureForesightObservation)));
            if (foresight != null)
                return foresight;
            // search backsight
            if (application.Backsight != null && application.Backsight.Observations.Any(obs => obs.Equals(tpsMeasureForesightObservation)))
                return application.Backsight;
            return null;
        }

        /// <summary>
        /// The set id is the zero-based position in Sets of the first set that holds the
        /// observation. For example, an observation found only in Sets[2] gives setId 2 and true.
        /// Otherwise setId stays -1 and the result is false, including when no application is
        /// found.
        /// </summary>
        public static bool TryGetSetId(this ITPSMeasureForesightObservation tpsMeasureForesightObservation, out int setId) {
            if (tpsMeasureForesightObservation == null) throw new ArgumentNullException(nameof(tpsMeasureForesightObservation));
            setId = -1;
            var application = tpsMeasureForesightObservation.TPSMeasureForesightApplication();
            if (application == null) {
                return false;
            }
            for (var setIndex = 0; setIndex < application.Sets.Count; setIndex++) {
                if (application.Sets[setIndex].Observations.Any(tpsMeasureForesightObservation.Equals)) {
                    setId = setIndex;
                    return true;
                }
            }
            return false;
        }
    }
}
