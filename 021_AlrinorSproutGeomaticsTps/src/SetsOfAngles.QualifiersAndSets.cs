/*
 * Builds and checks the sets of angles held by the shared application object. Update rebuilds
 * everything from instrument measurements. It clears the old sets and observations and drops
 * targets that are no longer measured. It then places each face-one measurement, and each face-two
 * measurement when UseFaceTwo is set, in a set chosen by how often its point was already seen in
 * that face. Finally it marks targets and observations active according to Method and clears
 * IsCalculated. GetMeasurementQualifiers and the GetFlaggedObservations overloads compare face
 * differences and residuals with the configured tolerances, each check gated by its Use switch in
 * application.Parameter, and GetSetNumber maps an observation back to its set index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geomatics.Contracts.Tps;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Math.Units;
using NLog;
using Alrinor.Sprout.Model;
using Numerics = Alrinor.Sprout.Geomatics.Tps.Numerics;

namespace Alrinor.Sprout.Geomatics.Tps
{
    public sealed partial class SetsOfAngles : ISetsOfAngles
    {
        /// <summary>
        /// Builds a qualifier for each observation of the target and returns only those with at
        /// least one check raised, so an observation that passes every check has no entry and an
        /// empty dictionary means nothing exceeded its tolerance. Throws when target is null or
        /// holds no observations.
        /// </summary>
        public Dictionary<ITPSSetsOfAnglesObservation, TPSSetsOfAnglesObservationQualifier> GetMeasurementQualifiers(
            ITPSSetsOfAnglesTarget target)
        {
            if (target == null)
            {
                throw new ArgumentNullException("target");
            }

            if (target.Observations.Count == 0)
            {
                throw new ArgumentException("There are no observations in target with Id: ", "target");
            }

            var qualifiers = new Dictionary<ITPSSetsOfAnglesObservation, TPSSetsOfAnglesObservationQualifier>();

            foreach (var observation in target.Observations)
            {
                // An observation already stored as a key is not checked again; since only flagged
                // qualifiers are stored, a repeated unflagged observation is simply re-evaluated
                // with the same result.
                if (!qualifiers.TryGetValue(observation, out var qualifier))
                {
                    qualifier = new TPSSetsOfAnglesObservationQualifier();

                    // Each check sets IsValid together with its own flag, so IsValid here marks a
                    // qualifier carrying at least one flag. A NaN difference skips the check, and
                    // the sign is ignored: a difference of -0.003 against a tolerance of 0.002 has
                    // magnitude 0.003 and is flagged.
                    if (application.Parameter.UseHorizontalAngleFaceDifference &&
                        !double.IsNaN(observation.HorizontalAngleFaceDifference) &&
                        System.Math.Abs(observation.HorizontalAngleFaceDifference) > ToleranceHorizontalAngleFaceDifference)
                    {
                        qualifier.IsValid = qualifier.IsHzFaceDifferenceFlagged = true;
                    }
                    if (application.Parameter.UseVerticalAngleFaceDifference &&
                        !double.IsNaN(observation.VerticalAngleFaceDifference) &&
                        System.Math.Abs(observation.VerticalAngleFaceDifference) > ToleranceVerticalAngleFaceDifference)
                    {
                        qualifier.IsValid = qualifier.IsVFaceDifferenceFlagged = true;
                    }
                    if (application.Parameter.UseSlopeDistanceFaceDifference &&
                        !double.IsNaN(observation.SlopeDistanceFaceDifference) &&
                        System.Math.Abs(observation.SlopeDistanceFaceDifference) > ToleranceSlopeDistanceFaceDifference)
                    {
                        qualifier.IsValid = qualifier.IsSlDistFaceDifferenceFlagged = true;
                    }

                    var faceOne = observation.FaceOne;
                    var faceTwo = observation.FaceTwo;

                    // The target's reduced horizontal angle is the reference for both face
                    // residuals; if Reduced is null or has no horizontal angle, hz stays NaN and
                    // both horizontal residual checks below are skipped.
                    var hz = Double.NaN;
                    if (target.Reduced != null && target.Reduced.HasHorizontalAngle())
                    {
                        hz = target.Reduced.HorizontalAngle;
                    }

                    if (faceOne != null && faceOne.HasHorizontalAngle() && !double.IsNaN(hz) &&
                        application.Parameter.UseHorizontalAngleResidual &&
                        System.Math.Abs(Angle.RelativeDifferenceWithSign(faceOne.HorizontalAngle, hz)) >
                        ToleranceHorizontalAngleResidual)
                    {
                        qualifier.IsValid = qualifier.IsFaceOneHzResidualFlagged = true;
                    }
                    // The face-two reading is first converted with
                    // Numerics.HorizontalAngleToFaceOne so it is compared in face one like the
                    // reduced value; RelativeDifferenceWithSign then yields a signed difference
                    // whose magnitude is tested.
                    if (faceTwo != null && faceTwo.HasHorizontalAngle() && !double.IsNaN(hz) &&
                        application.Parameter.UseHorizontalAngleResidual &&
                        System.Math.Abs(Angle.RelativeDifferenceWithSign(
                                     Numerics.HorizontalAngleToFaceOne(faceTwo.HorizontalAngle), hz)) >
                        ToleranceHorizontalAngleResidual)
                    {
                        qualifier.IsValid = qualifier.IsFaceTwoHzResidualFlagged = true;
                    }

                    // As with hz, a missing reduced vertical angle leaves v as NaN and disables
                    // both vertical residual checks.
                    var v = Double.NaN;
                    if (target.Reduced != null && target.Reduced.HasVerticalAngle())
                    {
                        v = target.Reduced.VerticalAngle;
                    }

                    if (faceOne != null && faceOne.HasVerticalAngle() && !double.IsNaN(v) &&
                        application.Parameter.UseVerticalAngleResidual &&
                        System.Math.Abs(Angle.RelativeDifferenceWithSign(faceOne.VerticalAngle, v)) >
                        ToleranceVerticalAngleResidual)
                    {
                        qualifier.IsValid = qualifier.IsFaceOneVResidualFlagged = true;
                    }
                    // The face-two vertical reading is converted with
                    // Numerics.VerticalAngleToFaceOne before the comparison, mirroring the
                    // horizontal case.
                    if (faceTwo != null && faceTwo.HasVerticalAngle() && !double.IsNaN(v) &&
                        application.Parameter.UseVerticalAngleResidual &&
                        System.Math.Abs(Angle.RelativeDifferenceWithSign(
                                     Numerics.VerticalAngleToFaceOne(faceTwo.VerticalAngle), v)) >
                        ToleranceVerticalAngleResidual)
                    {
                        qualifier.IsValid = qualifier.IsFaceTwoVResidualFlagged = true;
                    }

                    // Slope distances need no face conversion and are compared by plain
                    // subtraction: reduced 100.004 against a face reading of 100.000 gives 0.004,
                    // which exceeds a tolerance of 0.003 and flags that face.
                    var sd = Double.NaN;

                    if (target.Reduced != null && target.Reduced.HasSlopeDistance())
                    {
                        sd = target.Reduced.SlopeDistance;
                    }

                    if (faceOne != null && faceOne.HasSlopeDistance() && !double.IsNaN(sd) &&
                        application.Parameter.UseSlopeDistanceResidual &&
                        System.Math.Abs(sd - faceOne.SlopeDistance) > ToleranceSlopeDistanceResidual)
                    {
                        qualifier.IsValid = qualifier.IsFaceOneSlDistResidualFlagged = true;
                    }
                    if (faceTwo != null && faceTwo.HasSlopeDistance() && !Double.IsNaN(sd) &&
                        application.Parameter.UseSlopeDistanceResidual &&
                        System.Math.Abs(sd - faceTwo.SlopeDistance) > ToleranceSlopeDistanceResidual)
                    {
                        qualifier.IsValid = qualifier.IsFaceTwoSlDistResidualFlagged = true;
                    }

                    if (qualifier.IsValid)
                    {
                        qualifiers.Add(observation, qualifier);
                    }
                }
            }

            return qualifiers;
        }

        /// <summary>
        /// Returns the zero-based index of the first set holding this exact observation instance,
        /// or -1 when no set holds it; throws when observation is null or there are no sets at all.
        /// </summary>
        public int GetSetNumber(ITPSSetsOfAnglesObservation observation)
        {
            if (observation == null)
            {
                throw new ArgumentNullException(nameof(observation));
            }

            if (application.Sets.Count == 0)
            {
                throw new ArgumentException(
                    "No measurements defined. Call Update or create an empty set.");
            }

            for (var i = 0; i < application.Sets.Count; i++)
            {
                // Observations are matched by reference (they carry no id). The first set
                // containing the observation wins.
                if (application.Sets[i].Observations.Any(tpsSetsOfAnglesObservation =>
                        ReferenceEquals(tpsSetsOfAnglesObservation, observation)))
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Rebuilds sets and target observations from scratch; earlier sets, observations and
        /// reduced measurements are discarded, so callers must pass the complete measurement list
        /// each time.
        /// </summary>
        public void Update(IEnumerable<ITPSInstrumentMeasurement> measurements)
        {
            if (application.Sets != null)
            {
                application.Sets.Clear();
                // A target survives only if its AbstractPoint equals the abstract point of some
                // incoming measurement; measurements is enumerated once per target here and again
                // in AddSets, so it must yield the same items on every pass.
                application.Targets.RemoveAll(target => !measurements.Any(measurement =>
                    Equals(target.AbstractPoint, measurement.Target.TechnicalPoint.AbstractPoint)));

                // Surviving target objects are kept but emptied, so their observations are filled
                // only by what AddSets passes on below.
                foreach (var target in application.Targets)
                {
                    if (target.Reduced != null)
                    {
                        target.Reduced.Measurements.Clear();
                    }

                    target.Observations.Clear();
                }
            }

            // AddSets must run before FilterSets, which reads the filled sets to decide activity;
            // the removal of empty targets then runs last so it sees the result of both.
            AddSets(measurements, application, UseFaceTwo);
            FilterSets(application, Method, UseFaceTwo);

            // remove empty targets
            application.Targets.RemoveAll(target => target.Observations.Count == 0);

            // remove calculated flag
            IsCalculated = false;
        }

        /// <summary>
        /// Unlike GetMeasurementQualifiers, reads the residuals already stored on each observation
        /// instead of recomputing them from the faces and Reduced. The else-if chain adds an
        /// observation at most once, at the first exceeded check; an observation listed twice in
        /// the target is added twice.
        /// </summary>
        internal IList<ITPSSetsOfAnglesObservation> GetFlaggedObservations(ITPSSetsOfAnglesTarget target)
        {
            if (target == null)
            {
                throw new ArgumentNullException("target");
            }

            if (target.Observations.Count == 0)
            {
                throw new ArgumentException("There are no observations in target with Id: ", "target");
            }

            var flaggedObservations = new List<ITPSSetsOfAnglesObservation>();

            foreach (var observation in target.Observations)
            {
                if (application.Parameter.UseHorizontalAngleFaceDifference &&
                    !double.IsNaN(observation.HorizontalAngleFaceDifference) &&
                    System.Math.Abs(observation.HorizontalAngleFaceDifference) > ToleranceHorizontalAngleFaceDifference)
                {
                    flaggedObservations.Add(observation);
                }
                else if (application.Parameter.UseVerticalAngleFaceDifference &&
                    !double.IsNaN(observation.VerticalAngleFaceDifference) &&
                    System.Math.Abs(observation.VerticalAngleFaceDifference) > ToleranceVerticalAngleFaceDifference)
                {
                    flaggedObservations.Add(observation);
                }
                else if (application.Parameter.UseSlopeDistanceFaceDifference &&
                    !double.IsNaN(observation.SlopeDistanceFaceDifference) &&
                    System.Math.Abs(observation.SlopeDistanceFaceDifference) > ToleranceSlopeDistanceFaceDifference)
                {
                    flaggedObservations.Add(observation);
                }
                else if (application.Parameter.UseHorizontalAngleResidual &&
                    !double.IsNaN(observation.HorizontalAngleResidual) &&
                    System.Math.Abs(observation.HorizontalAngleResidual) > ToleranceHorizontalAngleResidual)
                {
                    flaggedObservations.Add(observation);
                }
                else if (application.Parameter.UseVerticalAngleResidual &&
                    !double.IsNaN(observation.VerticalAngleResidual) &&
                    System.Math.Abs(observation.VerticalAngleResidual) > ToleranceVerticalAngleResidual)
                {
                    flaggedObservations.Add(observation);
                }
                else if (application.Parameter.UseSlopeDistanceResidual &&
                         !double.IsNaN(observation.SlopeDistanceResidual) &&
                         System.Math.Abs(observation.SlopeDistanceResidual) > ToleranceSlopeDistanceResidual)
                {
                    flaggedObservations.Add(observation);
                }
            }

            return flaggedObservations;
        }

        /// <summary>
        /// Null and empty ids both throw ArgumentNullException; otherwise the target is looked up
        /// with GetTarget and handed to the target overload, including its exceptions.
        /// </summary>
        internal IList<ITPSSetsOfAnglesObservation> GetFlaggedObservations(string targetId)
        {
            if (String.IsNullOrEmpty(targetId))
            {
                throw new ArgumentNullException("targetId");
            }

            return GetFlaggedObservations(GetTarget(targetId));
        }

        /// <summary>
        /// Returns null rather than an empty list when there are no targets; otherwise concatenates
        /// each target's flagged observations in target order. A target without observations makes
        /// the target overload throw, and Update removes such targets.
        /// </summary>
        internal IList<ITPSSetsOfAnglesObservation> GetFlaggedObservations()
        {
            if (application.Targets.Count == 0)
            {
                return null;
            }

            var result = new List<ITPSSetsOfAnglesObservation>();

            foreach (var target in application.Targets)
            {
                result.AddRange(GetFlaggedObservations(target));
            }

            return result;
        }

        /// <summary>
        /// Face-two measurements are ignored unless useFaceTwo is set. The set index comes from
        /// GetOrAddSetIndex, so the order of measurements decides which set each one lands in.
        /// </summary>
        private static void AddSets(
            IEnumerable<ITPSInstrumentMeasurement> measurements, object setsOfAnglesApplication, bool useFaceTwo)
        {
            // Trace with face-one A, face-one B, face-one A, face-two A: the indexes are 0, 0, 1
            // and 0, so the face-two reading of A joins set 0 with the first face-one reading.
            foreach (var measurement in measurements.Where(measurement =>
                         measurement.FaceKind == FaceKind.One || useFaceTwo && measurement.FaceKind == FaceKind.Two))
            {
                ((ITPSSetsOfAnglesApplication) setsOfAnglesApplication).AddOrReplaceMeasurement(
                    GetOrAddSetIndex(setsOfAnglesApplication, measurement), measurement);
            }
        }

        /// <summary>
        /// Only the slot of the measurement's own face is compared, matched by target point id. An
        /// observation without that face's slot is skipped, and the search goes on with the later
        /// observations in the set.
        /// </summary>
        private static bool Contains(IEnumerable<ITPSSetsOfAnglesObservation> observations, object measurement)
        {
            foreach (var observation in observations)
            {
                // A FaceKind other than One or Two matches no case and never counts as contained;
                // AddSets passes only One and Two.
                switch (((ITPSInstrumentMeasurement) measurement).FaceKind)
                {
                    case FaceKind.One:
                        if (observation.FaceOne == null)
                        {
                            break;
                        }

                        if (string.Equals(((ITPSInstrumentMeasurement) measurement).TargetPointId(),
                            observation.FaceOne.TargetPointId()))
                        {
                            return true;
                        }

                        break;
                    case FaceKind.Two:
                        if (observation.FaceTwo == null)
                        {
                            break;
                        }

                        if (string.Equals(((ITPSInstrumentMeasurement) measurement).TargetPointId(),
                            observation.FaceTwo.TargetPointId()))
                        {
                            return true;
                        }

                        break;
                }
            }

            return false;
        }

        /// <summary>
        /// Counts the sets that already hold the same target point id in the same face, and that
        /// count is the index for this measurement: the third face-one reading of a point gets 2.
        /// The index can equal Sets.Count, one past the last existing set.
        /// </summary>
        private static int GetOrAddSetIndex(object tpsSetsOfAnglesApplication, object measurement)
        {
            return ((ITPSSetsOfAnglesApplication) tpsSetsOfAnglesApplication).Sets.Count(set =>
                Contains(set.Observations, measurement));
        }

        /// <summary>
        /// Targets are only ever switched on here, never off, so a target whose point is not
        /// returned keeps its earlier IsActive value; observations can be set inactive only in the
        /// completeSets branch of SetTargetActive.
        /// </summary>
        private static void FilterSets(object setsOfAngles, TPSSetsOfAnglesMethod method, bool useFaceTwo)
        {
            // Direct and Loose both require complete observations; Direct takes only the points
            // found in every set, Loose those found in any set and runs UpdateIncompleteSets
            // afterwards. Outcast activates every observation of those targets. Any other method
            // value leaves the activity flags untouched.
            switch (method)
            {
                case TPSSetsOfAnglesMethod.WihoutSkippedPoints:
                    SetTargetActive(GetPointsInAllSets(((ITPSSetsOfAnglesApplication) setsOfAngles).Sets, useFaceTwo),
                        ((ITPSSetsOfAnglesApplication) setsOfAngles).Targets, true, useFaceTwo);
                    break;
                case TPSSetsOfAnglesMethod.WithoutIncompleteSets:
                    SetTargetActive(GetPointsInSets(((ITPSSetsOfAnglesApplication) setsOfAngles).Sets, useFaceTwo),
                        ((ITPSSetsOfAnglesApplication) setsOfAngles).Targets, true, useFaceTwo);
                    UpdateIncompleteSets(setsOfAngles);
                    break;
                case TPSSetsOfAnglesMethod.All:
                    SetTargetActive(GetPointsInSets(((ITPSSetsOfAnglesApplication) setsOfAngles).Sets, useFaceTwo),
                        ((ITPSSetsOfAnglesApplication) setsOfAngles).Targets, false, useFaceTwo);
                    break;
            }
        }

        /// <summary>
        /// Lists the distinct points of the set's observations that have face one and, when
        /// useFaceTwo is set, also face two. Example: A with both faces and B with face one only
        /// give [A] with useFaceTwo and [A, B] without it. Throws when the two faces of one
        /// observation refer to different abstract points.
        /// </summary>
        private static List<IAbstractPoint> GetPointsInSet(object set, bool useFaceTwo)
        {
            var pointsInSet = new List<IAbstractPoint>();

            foreach (var observation in ((ITPSSetsOfAngles) set).Observations.Where(obs => obs.FaceOne != null))
            {
                IAbstractPoint faceOneAbstractPoint = null;
                if (observation.FaceOne != null)
                {
                    faceOneAbstractPoint = observation.FaceOne.Target.TechnicalPoint.AbstractPoint;
                }

                // With useFaceTwo an observation without face two is skipped entirely, so its
                // point is listed only if another observation in the same set supplies it.
                if ((useFaceTwo && observation.FaceTwo == null)) continue;
                IAbstractPoint faceTwoAbstractPoint = null;
                if (useFaceTwo)
                {
                    faceTwoAbstractPoint = observation.FaceTwo.Target.TechnicalPoint.AbstractPoint;
                }

                if (faceOneAbstractPoint != null && faceTwoAbstractPoint != null &&
                    !faceOneAbstractPoint.Equals(faceTwoAbstractPoint))
                {
                    throw new ArgumentException(
                        "Observation - measurement definition is inconsistent. Face one and face two measurement refers to different points.");
                }


                // List.Contains uses the points' own equality, so equal points from several
                // observations are listed once.
                if (faceOneAbstractPoint != null && !pointsInSet.Contains(faceOneAbstractPoint))
                {
                    pointsInSet.Add(faceOneAbstractPoint);
                }
                else if (faceOneAbstractPoint == null && faceTwoAbstractPoint != null &&
                    !pointsInSet.Contains(faceTwoAbstractPoint))
                {
                    pointsInSet.Add(faceTwoAbstractPoint);
                }
            }

            return pointsInSet;
        }

        private static IEnumerable<IAbstractPoint> GetPointsInSets(
            IEnumerable<ITPSSetsOfAngles> sets, bool useFaceTwo)
        {
            // Union over all sets with duplicates removed by Distinct, so a point present in every
            // set still appears once.
            return sets.SelectMany(set => GetPointsInSet(set, useFaceTwo)).Distinct().ToList();
        }

        private static IEnumerable<IAbstractPoint> GetPointsInAllSets(
            IEnumerable<ITPSSetsOfAngles> sets, bool useFaceTwo)
        {
            // Sets that yield no points are dropped before the fold and so cannot take part in it;
            // if no set yields any point, First throws InvalidOperationException.
            var targetsInSets = sets.Select(set => GetPointsInSet(set, useFaceTwo))
                .Where(pointsInSet => pointsInSet != null && pointsInSet.Any()).ToList();

            // Seeds a HashSet with the first remaining set's points and folds every later set's
            // list into it through IntersectHashSetAndList, in set order.
            return targetsInSets.Skip(1)
                .Aggregate(new HashSet<IAbstractPoint>(targetsInSets.First()),
                    (h, e) => IntersectHashSetAndList(h, e)).ToList();
        }

        private static void SetTargetActive(
            IEnumerable<IAbstractPoint> points, IList<ITPSSetsOfAnglesTarget> targets, bool completeSets, bool useFaceTwo)
        {
            foreach (var point in points)
            {
                SetTargetActive(point, targets, completeSets, useFaceTwo);
            }
        }

        /// <summary>
        /// Uses the first target whose AbstractPoint() equals the point; a point with no matching
        /// target is ignored without error. The matching target is activated whatever its
        /// observations look like.
        /// </summary>
        private static void SetTargetActive(object point, IEnumerable<ITPSSetsOfAnglesTarget> targets, bool completeSets, bool useFaceTwo)
        {
            var target = targets.FirstOrDefault(tps => ((IAbstractPoint) point).Equals(tps.AbstractPoint()));
            if (target == null)
            {
                return;
            }

            target.IsActive = true;
            foreach (var observation in target.Observations)
            {
                // With completeSets and useFaceTwo, an observation with both faces becomes active,
                // one with face one only becomes inactive, and one without face one keeps its
                // flag. Without completeSets every observation is activated.
                if (completeSets)
                {
                    if (observation.FaceOne != null)
                    {
                        // When using face 2 observations, additionally check if face 2 observations are available
                        observation.IsActive = !useFaceTwo || observation.FaceTwo != null;
                    }
                }
                else
                {
                    observation.IsActive = true;
                }
            }
        }
    }
}
