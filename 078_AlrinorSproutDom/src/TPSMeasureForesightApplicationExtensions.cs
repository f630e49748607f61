/*
 * Extension methods that file instrument measurements into the numbered sets of a
 * measure-foresight application and read them back. Each set holds observations matched by target
 * point id, and each observation has a face-one and a face-two slot. AddOrReplaceMeasurement
 * checks that the measurement comes from the same instrument setup as the measurements already
 * stored. It then finds or creates the observation in the set, creating the set if needed. A new
 * observation is also linked to an existing backsight or foresight target, or to a newly created
 * one. The remaining methods flatten measurements, look up targets by point id, rank sets by how
 * many observations are complete, and compute a target's horizontal angle relative to the reduced
 * orientation.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom
{
    public static class TPSMeasureForesightApplicationExtensions
    {
        /// <summary>
        /// Picks the face from the measurement itself (face two when IsFace2 is true, otherwise
        /// face one) and passes it to the general overload.
        /// </summary>
        public static void AddOrReplaceMeasurement(this ITPSMeasureForesightApplication application, int setIndex,
            ITPSInstrumentMeasurement measurement, bool isBacksight)
        {
            if (measurement == null)
            {
                throw new ArgumentNullException(nameof(measurement));
            }

            application.AddOrReplaceMeasurement(setIndex,
                measurement.IsFace2() ? FaceKind.Two : FaceKind.One,
                measurement, isBacksight);
        }

        public static void AddOrReplaceMeasurement(this ITPSMeasureForesightApplication application, int setIndex,
            FaceKind faceKind, ITPSMeasurement measurement, bool isBacksight)
        {
            if (application == null)
            {
                throw new ArgumentNullException(nameof(application));
            }

            // Negative indexes are rejected, but 0 is accepted, so the first set is index 0.
            if (setIndex < 0)
            {
                throw new ArgumentException("Must be positive.", nameof(setIndex));
            }

            // Only face one and face two are accepted; any other FaceKind is rejected before the
            // null check on the measurement runs.
            if (faceKind == FaceKind.One || faceKind == FaceKind.Two)
            {
                if (measurement == null)
                {
                    throw new ArgumentNullException(nameof(measurement));
                }
            }
            else
            {
                throw new ArgumentException("Not supported.", "faceKind");
            }

            // The pattern match both checks the source type and binds tpsSetup for the comparison
            // below.
            if (!(measurement.Source is ITPSInstrumentSetup tpsSetup))
            {
                throw new ArgumentException("Source not identical with setup of application", nameof(measurement));
            }

            // Setup() reads the source of the first stored face, so it is null while the
            // application has no measurements, and the first measurement added then fixes the
            // setup for all later ones.
            ITPSInstrumentSetup applicationSetup = application.Setup();

            if (applicationSetup != null &&
                !applicationSetup.IsIdentical(tpsSetup))
            {
                throw new ArgumentException("Source not identical with setup of application", nameof(measurement));
            }

            if (measurement?.Target == null)
            {
                throw new ArgumentException("No AbstractPoint defined for target", nameof(measurement));
            }

            // Observations are matched by the point id of this abstract point, so a target without
            // one cannot be filed.
            var targetPoint = measurement.Target.TechnicalPoint?.AbstractPoint;
            if (targetPoint == null)
            {
                throw new ArgumentException("No AbstractPoint defined for target", nameof(measurement));
            }

            // A set index past the end grows Sets with empty sets, e.g. with one set and setIndex
            // 3, three sets are added.
            ITPSMeasureForesight set = application.GetMeasureForesight(setIndex);

            // An existing observation counts as a match when either of its faces already aims at
            // the same point id, so a face-two measurement joins the observation holding the
            // face-one shot at that point.
            ITPSMeasureForesightObservation observation =
                set.Observations.FirstOrDefault(o =>
                    (o.FaceOne != null && targetPoint.PointId == o.FaceOne.TargetPointId()) ||
                    (o.FaceTwo != null && targetPoint.PointId == o.FaceTwo.TargetPointId()));

            if (observation == null)
            {
                // The same observation object goes into both the set and the target, so the face
                // assigned below is visible from both places.
                observation = new TPSMeasureForesightObservation();
                set.Observations.Add(observation);

                // The search covers targets across all sets, so one target collects observations
                // of the same point from every set.
                ITPSMeasureForesightTarget measureForesightTarget =
                    application.GetMeasureForesightTarget(targetPoint);

                // isBacksight only matters when a new target is created; an existing target stays
                // wherever it already is, and a new backsight target replaces the previous
                // Backsight.
                if (measureForesightTarget == null)
                {
                    measureForesightTarget = new TPSMeasureForesightTarget();
                    if (isBacksight)
                    {
                        application.Backsight = measureForesightTarget;
                    }
                    else
                    {
                        application.Foresights.Add(measureForesightTarget);
                    }
                }

                measureForesightTarget.Observations.Add(observation);
            }

            // Only the chosen face is overwritten; an existing observation keeps its other face.
            if (faceKind == FaceKind.One)
            {
                observation.FaceOne = measurement;
            }
            else if (faceKind == FaceKind.Two)
            {
                observation.FaceTwo = measurement;
            }
        }

        /// <summary>
        /// Returns the backsight's reduced measurement first, then face one and face two of each
        /// observation in order, skipping empty slots; an empty list when there is no backsight.
        /// </summary>
        public static IList<ITPSMeasurement> GetBacksightMeasurements(
            this ITPSMeasureForesightApplication tpsMeasureForesightApplication)
        {
            if (tpsMeasureForesightApplication == null)
            {
                throw new ArgumentNullException(nameof(tpsMeasureForesightApplication));
            }

            List<ITPSMeasurement> bsMeasurements = new List<ITPSMeasurement>();

            ITPSMeasureForesightTarget bs = tpsMeasureForesightApplication.Backsight;
            if (bs == null)
            {
                return bsMeasurements;
            }

            if (bs.Reduced != null)
            {
                bsMeasurements.Add(bs.Reduced);
            }

            foreach (ITPSMeasureForesightObservation observation in bs.Observations)
            {
                if (observation.FaceOne != null)
                {
                    bsMeasurements.Add(observation.FaceOne);
                }

                if (observation.FaceTwo != null)
                {
                    bsMeasurements.Add(observation.FaceTwo);
                }
            }

            return bsMeasurements;
        }

        /// <summary>
        /// Same ordering as the backsight list, repeated per foresight target, but targets with no
        /// observations are skipped even if they hold a reduced measurement.
        /// </summary>
        public static IList<ITPSMeasurement> GetForesightMeasurements(
            this ITPSMeasureForesightApplication tpsMeasureForesightApplication)
        {
            if (tpsMeasureForesightApplication == null)
            {
                throw new ArgumentNullException(nameof(tpsMeasureForesightApplication));
            }

            List<ITPSMeasurement> fsMeasurements = new List<ITPSMeasurement>();

            if (tpsMeasureForesightApplication.Foresights == null)
            {
                return fsMeasurements;
            }

            foreach (ITPSMeasureForesightTarget fs in tpsMeasureForesightApplication.Foresights.Where(target =>
                target.Observations.Count > 0))
            {
                if (fs.Reduced != null)
                {
                    fsMeasurements.Add(fs.Reduced);
                }

                foreach (ITPSMeasureForesightObservation observation in fs.Observations)
                {
                    if (observation.FaceOne != null)
                    {
                        fsMeasurements.Add(observation.FaceOne);
                    }

                    if (observation.FaceTwo != null)
                    {
                        fsMeasurements.Add(observation.FaceTwo);
                    }
                }
            }

            return fsMeasurements;
        }

        /// <summary>
        /// A null point yields null instead of an exception; otherwise the lookup goes by the
        /// point's id.
        /// </summary>
        public static ITPSMeasureForesightTarget GetMeasureForesightTarget(
            this ITPSMeasureForesightApplication application,
            IAbstractPoint targetAbstractPoint)
        {
            if (targetAbstractPoint == null)
            {
                return null;
            }

            return application.GetMeasureForesightTarget(targetAbstractPoint.PointId);
        }

        /// <summary>
        /// Creates empty sets up to and including setIndex so that the indexer below never goes
        /// past the end.
        /// </summary>
        private static ITPSMeasureForesight GetMeasureForesight(this ITPSMeasureForesightApplication application,
            int setIndex)
        {
            while (application.Sets.Count <= setIndex)
            {
                application.Sets.Add(new TPSMeasureForesight());
            }

            return application.Sets[setIndex];
        }

        /// <summary>
        /// Returns null for a null application or an empty id instead of throwing.
        /// </summary>
        public static ITPSMeasureForesightTarget GetMeasureForesightTarget(
            this ITPSMeasureForesightApplication application,
            string targetPointId)
        {
            if (application == null)
            {
                return null;
            }

            if (string.IsNullOrEmpty(targetPointId))
            {
                return null;
            }

            // The list can contain a null entry when there is no backsight, hence the null checks
            // in both searches.
            List<ITPSMeasureForesightTarget> allTargets = application.MeasureForesightTargets().ToList();

            // A target whose reduced measurement aims at the point wins over one that only has a
            // matching observation, e.g. target A reduced to P1 is returned even if an earlier
            // target B has a face-one shot at P1.
            ITPSMeasureForesightTarget targetByReduced = allTargets.Where(t => t?.Reduced != null)
                .FirstOrDefault(t => targetPointId == t.Reduced.TargetPointId());

            return targetByReduced ?? allTargets.FirstOrDefault(t => t != null &&
                t.Observations.Any(o =>
                    (o.FaceOne != null && targetPointId == o.FaceOne.TargetPointId()) ||
                    (o.FaceTwo != null && targetPointId == o.FaceTwo.TargetPointId())));
        }

        /// <summary>
        /// Returns for each set whether it holds the highest number of valid observations.
        /// </summary>
        public static Dictionary<int, bool> GetValidSets(this ITPSMeasureForesightApplication application)
        {
            if (application == null)
            {
                throw new ArgumentNullException(nameof(application));
            }

            // Once any set holds a face-two measurement, every observation with face one must also
            // have face two to count as valid.
            bool useFaceTwo = application.Sets.Any(set => set.Observations.Any(observation => observation?.FaceTwo != null));

            Dictionary<int, int> validSetCounts = new Dictionary<int, int>();

            for (int i = 0; i < application.Sets.Count; i++)
            {
                // Example: sets {F1+F2, F1 only} and {F1+F2, F1+F2} give useFaceTwo true and
                // counts 1 and 2. Without any face two, every observation counts.
                validSetCounts.Add(i, application.Sets[i].Observations.Count(obs => !(obs.FaceOne != null && useFaceTwo) || obs.FaceTwo != null));
            }

            // With no rounds the dictionary is empty, so the result is an empty dictionary.
            var maxValidSets = validSetCounts.Values.DefaultIfEmpty().Max();

            // Continuing the example, the result is {0: false, 1: true}; sets tied at the maximum
            // are all marked true.
            return validSetCounts.ToDictionary(set => set.Key, set => set.Value == maxValidSets);
        }

        /// <summary>
        /// Requires target.Reduced to be set. A NaN orientation counts as 0, e.g. reduced angle 1.0
        /// with orientation 0.25 gives 0.75 rad, and with NaN gives 1.0.
        /// </summary>
        public static double HorizontalAngle(this ITPSMeasureForesightApplication measureForesightApplication,
            ITPSMeasureForesightTarget target)
        {
            double backsightOrientation = 0.0;
            if (!double.IsNaN(measureForesightApplication.ReducedOrientation))
            {
                backsightOrientation = measureForesightApplication.ReducedOrientation;
            }

            return (target.Reduced.HorizontalAngle - backsightOrientation).ToAngle(AngularUnit.Radians);
        }

        /// <summary>
        /// Returns all observations for all sets.
        /// </summary>
        public static IEnumerable<ITPSMeasureForesightObservation> MeasureForesightObservations(
            this ITPSMeasureForesightApplication application)
        {
            if (application == null)
            {
                throw new ArgumentNullException(nameof(application));
            }

            // The sequence is flattened in set order and evaluated lazily, so it reflects later
            // changes to the sets.
            return application.Sets.SelectMany(s => s.Observations);
        }

        /// <summary>
        /// Returns all measure foresight targets. These are at least all targets in foresights + backsight.
        /// </summary>
        public static IEnumerable<ITPSMeasureForesightTarget> MeasureForesightTargets(
            this ITPSMeasureForesightApplication application)
        {
            if (application == null)
            {
                throw new ArgumentNullException(nameof(application));
            }

            // Backsight is appended even when it is null, so callers must allow for a null
            // element.
            return application.Foresights.Concat(new[] {application.Backsight});
        }

        /// <summary>
        /// Returns the instrument setup of the first measured observation
        /// </summary>
        /// <returns>
        /// The setup, or null, if no setup exists
        /// </returns>
        public static ITPSInstrumentSetup Setup(this ITPSMeasureForesightApplication application)
        {
            if (application == null)
            {
                throw new ArgumentNullException(nameof(application));
            }

            // Set and observation order decide which measurement is used. When both faces are
            // present, face one is preferred. If that face's source is not an instrument setup,
            // the result is null and face two is not tried.
            foreach (ITPSMeasureForesightObservation observation in application.Sets.SelectMany(s => s.Observations))
            {
                if (observation.FaceOne != null)
                {
                    return observation.FaceOne.Source as ITPSInstrumentSetup;
                }

                if (observation.FaceTwo != null)
                {
                    return observation.FaceTwo.Source as ITPSInstrumentSetup;
                }
            }

            return null;
        }
    }
}
