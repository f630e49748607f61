namespace Alrinor.Sprout.Geomatics.Tps
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Dom.Tps.Applications;
    using Alrinor.Sprout.Geomatics.Math;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;

    /// <summary>
    /// Extends the <see cref="ITPSSetsOfAnglesApplication"/> interface and provides TPS Analysis and Reduction methods.
    /// </summary>
    public static partial class TPSSetsOfAnglesNumerics
    {
        /// <summary>
        /// Counts Active Observations out of a given target.
        /// </summary>
        /// <param name="target">The target to be tested.</param>
        /// <returns>
        /// The number of active observations for the given target.
        /// </returns>
        public static int CountActiveObservations(ITPSSetsOfAnglesTarget target)
        {
            // An inactive target counts as zero even when its observations are active.
            if (target != null && target.Observations.Count > 0 && target.IsActive)
            {
                return target.Observations.Count(obs => obs != null && obs.IsActive);
            }

            return 0;
        }

        /// <summary>
        /// Counts Active Observations out of a given set.
        /// </summary>
        /// <param name="set">The set to be tested.</param>
        /// <returns>
        /// The number of active observations for the given set.
        /// </returns>
        public static int CountActiveObservations(ITPSSetsOfAngles set)
        {
            // Sets have no active flag of their own, so only the flags on their observations
            // count.
            if (set != null && set.Observations.Count > 0)
            {
                return set.Observations.Count(obs => obs != null && obs.IsActive);
            }

            return 0;
        }

        /// <summary>
        /// Counts Observations out of a given target.
        /// </summary>
        /// <param name="target">The target to be tested.</param>
        /// <returns>
        /// The number of observations for the given target.
        /// </returns>
        public static int CountObservations(ITPSSetsOfAnglesTarget target)
        {
            if (target != null && target.Observations.Count > 0)
            {
                // This counts every entry, including null and inactive observations.
                return target.Observations.Count();
            }

            return 0;
        }

        /// <summary>
        /// Counts the Active Sets out of a given target.
        /// </summary>
        /// <param name="target">The target to be tested.</param>
        /// <param name="usesFaceTwo">Use face two.</param>
        /// <returns>
        /// The number of active sets for the given target.
        /// </returns>
        public static int CountActiveSets(ITPSSetsOfAnglesTarget target, bool usesFaceTwo)
        {
            // The counter starts at zero, so a null or empty target gives zero sets.
            int measurementCounter = 0;

            if (target != null && target.Observations.Count > 0)
            {
                if (usesFaceTwo)
                {
                    // With face two in use, a set counts only when both faces were measured, so
                    // one-face observations are left out.
                    measurementCounter += target.Observations.Count(obs => obs != null && obs.IsActive && obs.FaceOne != null && obs.FaceTwo != null);
                }
                else
                {
                    measurementCounter += target.Observations.Count(obs => obs != null && obs.IsActive && obs.FaceOne != null);
                }
            }

            return measurementCounter;
        }

        /// <summary>
        /// Counts the Active FaceOne Measurements out of a given target.
        /// </summary>
        /// <param name="target">The target to be tested.</param>
        /// <returns>
        /// The number of active FaceOne measurements for the given target.
        /// </returns>
        public static int CountActiveFaceOneMeasurements(ITPSSetsOfAnglesTarget target)
        {
            if (target != null && target.Observations.Count > 0)
            {
                return target.Observations.Count(obs => obs != null && obs.IsActive && obs.FaceOne != null);
            }

            return 0;
        }

        /// <summary>
        /// Counts the Active FaceTwo Measurements out of a given target.
        /// </summary>
        /// <param name="target">The target to be tested.</param>
        /// <returns>
        /// The number of active FaceTwo measurements for the given target.
        /// </returns>
        public static int CountActiveFaceTwoMeasurements(ITPSSetsOfAnglesTarget target)
        {
            if (target != null && target.Observations.Count > 0)
            {
                return target.Observations.Count(obs => obs != null && obs.IsActive && obs.FaceTwo != null);
            }

            return 0;
        }

        /// <summary>
        /// Gets the point id of the abstract point of a given target.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <returns>
        /// Returns target's point id as string.
        /// </returns>
        public static string PointId(this ITPSSetsOfAnglesTarget target)
        {
            if (target == null)
            {
                throw new ArgumentNullException("target");
            }

            // An empty target is rejected here rather than returning null, which is the same rule
            // that AbstractPoint enforces.
            if (target.Observations.Count == 0)
            {
                throw new ArgumentException("target");
            }

            var abstractPoint = target.AbstractPoint();

            // Null means that no observation holds a measurement.
            return abstractPoint == null ? null : abstractPoint.PointId;
        }

        /// <summary>
        /// Gets the abstract point of any observation in this sets of angles to the target.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <returns>
        /// Returns the <see cref="IAbstractPoint"/> TargetAbstractPoint of the first observation holding a measurement.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">target</exception>
        /// <exception cref="System.ArgumentException">target must contain at least one observation</exception>
        public static IAbstractPoint AbstractPoint(this ITPSSetsOfAnglesTarget target)
        {
            if (target == null)
            {
                throw new ArgumentNullException("target");
            }

            if (target.Observations.Count == 0)
            {
                throw new ArgumentException("target");
            }

            // Only the first observation that has any measurement is used, and face one is
            // preferred over face two. Inactive observations count too.
            var obs = target.Observations.FirstOrDefault(observation => observation != null && (observation.FaceOne != null || observation.FaceTwo != null));

            ITPSMeasurement measObs;
            if (obs == null)
            {
                return null;
            }

            measObs = obs.FaceOne ?? obs.FaceTwo;

            return measObs.TargetAbstractPoint();
        }

        /// <summary>
        /// Excludes the given sets of angles (sets all observations for the sets to inactive).
        /// </summary>
        /// <param name="set">The set to be excluded.</param>
        /// <exception cref="System.ArgumentNullException">set</exception>
        public static void ExcludeSet(ITPSSetsOfAngles set)
        {
            if (set == null)
            {
                throw new ArgumentNullException("set");
            }

            // This does not check for null observations; a null entry in the set would throw here.
            foreach (ITPSSetsOfAnglesObservation observation in set.Observations)
            {
                observation.IsActive = false;
            }
        }

        /// <summary>
        /// Excludes the given active target (sets the target and all its observations to inactive).
        /// </summary>
        /// <param name="target">The target to be excluded.</param>
        /// <exception cref="System.ArgumentNullException">target</exception>
        public static void ExcludeTarget(ITPSSetsOfAnglesTarget target)
        {
            if (target == null)
            {
                throw new ArgumentNullException("target");
            }

            // Observations are deactivated only when the target was active. An already inactive
            // target keeps its observation flags as they are.
            if (target.IsActive)
            {
                target.IsActive = false;

                foreach (ITPSSetsOfAnglesObservation observation in target.Observations)
                {
                    observation.IsActive = false;
                }
            }
        }

        /// <summary>
        /// Gets if the given sets of angles is using the face 2.
        /// </summary>
        /// <param name="setsOfAngles">The sets of angles.</param>
        /// <returns>True if the file contains face two observations.</returns>
        /// <exception cref="System.ArgumentNullException">setsOfAngles</exception>
        public static bool GetIsUsingFaceTwo(ITPSSetsOfAnglesApplication setsOfAngles)
        {
            if (setsOfAngles == null)
            {
                throw new ArgumentNullException("setsOfAngles");
            }

            if (setsOfAngles.Targets.Count == 0)
            {
                return false;
            }

            // Any face-two measurement on any target makes the whole application count as using
            // face two, whether or not it is active.
            return setsOfAngles.Targets.Where(tar => tar != null && tar.Observations.Count > 0).SelectMany(target => target.Observations).Any(
                    observation => observation != null && observation.FaceTwo != null);
        }

        /// <summary>
        /// Gets if the given sets of angles target is using the face 2.
        /// </summary>
        /// <param name="tpsSetsOfAnglesTarget">The sets of angles.</param>
        /// <returns>True if the file contains face two observations.</returns>
        /// <exception cref="System.ArgumentNullException">setsOfAngles</exception>
        public static bool GetIsUsingFaceTwo(ITPSSetsOfAnglesTarget tpsSetsOfAnglesTarget)
        {
            if (tpsSetsOfAnglesTarget == null)
            {
                // The name passed here comes from a shared constant, not from the parameter name.
                throw new ArgumentNullException(ContractLiterals.ArgsObject);
            }

            if (tpsSetsOfAnglesTarget.Observations.Count == 0)
            {
                return false;
            }

            return tpsSetsOfAnglesTarget.Observations.Any(observation => observation != null && observation.FaceTwo != null);
        }

        /// <summary>
        /// Reduces a given horizontal angle.
        /// </summary>
        /// <param name="observation">The observation to be reduced.</param>
        /// <param name="useFaceTwo">True to also take the faceTwo measurements into account, otherwise only faceOne measurements are considered.</param>
        /// <param name="horizontalAngleFaceDifference">The horizontal angle face difference.</param>
        /// <returns>
        /// The reduced horizontal angle as <see cref="Double"/>.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">observation</exception>
        public static double ReduceHorizontalAngle(ITPSSetsOfAnglesObservation observation, bool useFaceTwo, out double horizontalAngleFaceDifference)
        {
            if (observation == null)
            {
                throw new ArgumentNullException("observation");
            }

            horizontalAngleFaceDifference = double.NaN;

            // Unlike the vertical variant, this check does not look at face two; with useFaceTwo
            // set, the two-argument overload handles a missing face one.
            if (observation.FaceOne == null && !useFaceTwo)
            {
                return double.NaN;
            }

            if (!useFaceTwo)
            {
                return observation.FaceOne.HorizontalAngle;
            }

            // The face difference is filled only on this path, and only when both faces exist.
            return ReduceHorizontalAngle(observation, out horizontalAngleFaceDifference);
        }

        /// <summary>
        /// Reduces a given horizontal angle.
        /// </summary>
        /// <param name="observation">The observation to be reduced.</param>
        /// <param name="horizontalAngleFaceDifference">The horizontal angle face difference.</param>
        /// <returns>Returns the average horizontal angle of two observations to be reduced (FaceOne and FaceTwo).</returns>
        /// <exception cref="System.ArgumentNullException">observation.</exception>
        public static double ReduceHorizontalAngle(ITPSSetsOfAnglesObservation observation, out double horizontalAngleFaceDifference)
        {
            double hangleFaceTwo;
            if (observation == null)
            {
                throw new ArgumentNullException("observation");
            }

            horizontalAngleFaceDifference = double.NaN;

            if (observation.FaceOne != null && observation.FaceTwo != null)
            {
                // The face-two horizontal angle is brought to face one before it is compared or
                // averaged. Without this the two readings differ by about half a turn, and the
                // mean and the difference would be meaningless.
                hangleFaceTwo = Numerics.HorizontalAngleToFaceOne(observation.FaceTwo.HorizontalAngle);
                // The sign shows which face reads larger, relative to face one. The value is only
                // set when both faces exist and otherwise stays NaN.
                horizontalAngleFaceDifference = Angle.RelativeDifferenceWithSign(hangleFaceTwo, observation.FaceOne.HorizontalAngle);

                // The mean is taken as an angle rather than arithmetically, so readings on either
                // side of zero do not average to half a turn.
                return Angle.Mean(observation.FaceOne.HorizontalAngle, hangleFaceTwo);
            }

            if (observation.FaceOne == null)
            {
                if (observation.FaceTwo != null)
                {
                    // With only face two present, the returned angle is still expressed in
                    // face-one terms so that callers always receive face-one values.
                    return Numerics.HorizontalAngleToFaceOne(observation.FaceTwo.HorizontalAngle);
                }

                return double.NaN;
            }

            return observation.FaceOne.HorizontalAngle;
        }

        /// <summary>
        /// Reduces a given vertical angle.
        /// </summary>
        /// <param name="observation">The observation to be reduced.</param>
        /// <param name="useFaceTwo">True to also take the faceTwo measurements into account, otherwise only faceOne measurements are considered.</param>
        /// <param name="verticalAngleFaceDifference">The vertical angle face difference.</param>
        /// <returns>The reduced vertical angle as <see cref="Double"/>.</returns>
        /// <exception cref="System.ArgumentNullException">observation.</exception>
        public static double ReduceVerticalAngle(ITPSSetsOfAnglesObservation observation, bool useFaceTwo, out double verticalAngleFaceDifference)
        {
            if (observation == null)
            {
                throw new ArgumentNullException("observation");
            }

            verticalAngleFaceDifference = double.NaN;

            // Returns NaN when face one is missing and face two is either not allowed or not
            // present, so the face-one read below never hits a null.
            if (observation.FaceOne == null && (!useFaceTwo || observation.FaceTwo == null))
            {
                return double.NaN;
            }

            if (!useFaceTwo)
            {
                return observation.FaceOne.VerticalAngle;
            }

            return ReduceVerticalAngle(observation, out verticalAngleFaceDifference);
        }

        /// <summary>
        /// Reduces a given vertical angle.
        /// </summary>
        /// <param name="tpsSetsOfAnglesObservation">The observation to be reduced.</param>
        /// <param name="verticalAngleFaceDifference">The vertical angle face difference.</param>
        /// <returns>Returns the average vertical angle of two observations to be reduced (FaceOne and FaceTwo).</returns>
        /// <exception cref="System.ArgumentNullException">observation.</exception>
        public static double ReduceVerticalAngle(ITPSSetsOfAnglesObservation tpsSetsOfAnglesObservation, out double verticalAngleFaceDifference)
        {
            double vangleAverage, vangleFaceTwo;
            if (tpsSetsOfAnglesObservation == null)
            {
                throw new ArgumentNullException("tpsSetsOfAnglesObservation");
            }

            verticalAngleFaceDifference = double.NaN;

            if (tpsSetsOfAnglesObservation.FaceOne != null && tpsSetsOfAnglesObservation.FaceTwo != null)
            {
                // Both faces are normalised into the vertical-angle range in radians before they
                // are combined, so the sum and mean below work on comparable values.
                vangleFaceTwo = tpsSetsOfAnglesObservation.FaceTwo.VerticalAngle.ToVerticalAngle(AngularUnit.Radians);
                vangleAverage = tpsSetsOfAnglesObservation.FaceOne.VerticalAngle.ToVerticalAngle(AngularUnit.Radians);
                // The face difference is measured against a full turn: face-one plus face-two
                // vertical angles sum to 2π when there is no index error, so the deviation from 2π
                // is the face difference. For example, 1.5 rad and 4.8 rad sum to 6.3, so the
                // difference is the signed gap between 2π and 6.3.
                verticalAngleFaceDifference = Angle.RelativeDifferenceWithSign(Constants.PiTimesTwo, vangleAverage + vangleFaceTwo);
                // Averages face one with the face-two angle mirrored about 2π, so the result is
                // the face-one reading corrected by half the index error. With 1.5 and 4.8 rad the
                // result is (2π + 1.5 − 4.8) / 2, about 1.49 rad, then normalised again into the
                // vertical-angle range.
                return (((Constants.PiTimesTwo + vangleAverage) - vangleFaceTwo) / 2).ToVerticalAngle(AngularUnit.Radians);
            }

            if (tpsSetsOfAnglesObservation.FaceOne == null)
            {
                if (tpsSetsOfAnglesObservation.FaceTwo != null)
                {
                    // With only face two present, the vertical angle is converted to face one. The
                    // face difference stays NaN because no second face is available.
                    return Numerics.VerticalAngleToFaceOne(tpsSetsOfAnglesObservation.FaceTwo.VerticalAngle);
                }

                return double.NaN;
            }

            return tpsSetsOfAnglesObservation.FaceOne.VerticalAngle;
        }

        /// <summary>
        /// Reduces a given horizontal distance.
        /// </summary>
        /// <param name="observation">The observation to be reduced.</param>
        /// <param name="useFaceTwo">True to also take the faceTwo measurements into account, otherwise only faceOne measurements are considered.</param>
        /// <param name="horizontalDistanceFaceDifference">The horizontal distance face difference.</param>
        /// <returns>The reduced horizontal distance as <see cref="Double"/>.</returns>
        /// <exception cref="System.ArgumentNullException">observation</exception>
        public static double ReduceHorizontalDistance(ITPSSetsOfAnglesObservation observation, bool useFaceTwo, out double horizontalDistanceFaceDifference)
        {
            if (observation == null)
            {
                throw new ArgumentNullException("observation");
            }

            horizontalDistanceFaceDifference = double.NaN;

            // Face two is checked before face one here, so with useFaceTwo set a lone face-two
            // measurement still gives a distance.
            if (useFaceTwo)
            {
                return ReduceHorizontalDistance(observation, out horizontalDistanceFaceDifference);
            }

            if (observation.FaceOne == null)
            {
                return double.NaN;
            }

            return observation.FaceOne.HorizontalDistance;
        }

        /// <summary>
        /// Reduces a given horizontal distance.
        /// </summary>
        /// <param name="observation">The observation to be reduced.</param>
        /// <param name="horizontalDistanceFaceDifference">The horizontal distance face difference.</param>
        /// <returns>The average horizontal distance of two observations provided.(FaceOne and FaceTwo).</returns>
        /// <exception cref="System.ArgumentNullException">observation</exception>
        public static double ReduceHorizontalDistance(ITPSSetsOfAnglesObservation observation, out double horizontalDistanceFaceDifference)
        {
            if (observation == null)
            {
                throw new ArgumentNullException("observation");
            }

            horizontalDistanceFaceDifference = double.NaN;

            if (observation.FaceOne == null)
            {
                if (observation.FaceTwo == null)
                {
                    return double.NaN;
                }
            }

            if (observation.FaceOne != null && observation.FaceTwo != null)
            {
                // A distance face difference is face two minus face one, in the units of the
                // measurements, and is not angular. For example, 100.004 − 100.000 gives 0.004.
                horizontalDistanceFaceDifference = observation.FaceTwo.HorizontalDistance - observation.FaceOne.HorizontalDistance;
                // An arithmetic mean is enough for distances, because they do not wrap the way
                // angles do.
                return (observation.FaceTwo.HorizontalDistance + observation.FaceOne.HorizontalDistance) / 2;
            }

            // This is reached only when at least one face is present, because the NaN case
            // returned earlier.
            return observation.FaceOne == null ? observation.FaceTwo.HorizontalDistance : observation.FaceOne.HorizontalDistance;
        }

        /// <summary>
        /// Reduces a given slope distance.
        /// </summary>
        /// <param name="observation">The observation to be reduced.</param>
        /// <param name="useFaceTwo">True to also take the faceTwo measurements into account, otherwise only faceOne measurements are considered.</param>
        /// <param name="slopeDistanceFaceDifference">The slope distance face difference.</param>
        /// <returns>
        /// The reduced slope distance as <see cref="Double"/>.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">observation</exception>
        public static double ReduceSlopeDistance(ITPSSetsOfAnglesObservation observation, bool useFaceTwo, out double slopeDistanceFaceDifference)
        {
            if (observation == null)
            {
                throw new ArgumentNullException("observation");
            }

            slopeDistanceFaceDifference = double.NaN;

            if (observation.FaceOne == null && !useFaceTwo)
            {
                return double.NaN;
            }

            if (!useFaceTwo)
            {
                return observation.FaceOne.SlopeDistance;
            }

            return ReduceSlopeDistance(observation, out slopeDistanceFaceDifference);
        }

        /// <summary>
        /// Reduces a given slope distance.
        /// </summary>
        /// <param name="observation">The observation to be reduced.</param>
        /// <param name="slopeDistanceFaceDifference">The slope distance face difference.</param>
        /// <returns>
        ///   <para>A double representing the average SlopeDistance of faceOne and faceTwo measures provided from the given observation.</para>
        /// </returns>
        /// <exception cref="System.ArgumentNullException">observation</exception>
        public static double ReduceSlopeDistance(ITPSSetsOfAnglesObservation observation, out double slopeDistanceFaceDifference)
        {
            if (observation == null)
            {
                throw new ArgumentNullException("observation");
            }

            slopeDistanceFaceDifference = double.NaN;

            if (observation.FaceOne == null)
            {
                return observation.FaceTwo == null ? double.NaN : observation.FaceTwo.SlopeDistance;
            }

            if (observation.FaceTwo != null)
            {
                // The sign convention is the same as for the horizontal distance: face two minus
                // face one.
                slopeDistanceFaceDifference = observation.FaceTwo.SlopeDistance - observation.FaceOne.SlopeDistance;
                return (observation.FaceTwo.SlopeDistance + observation.FaceOne.SlopeDistance) / 2;
            }

            return observation.FaceOne.SlopeDistance;
        }

        /// <summary>
        /// Reduces a given vertical distance.
        /// </summary>
        /// <param name="observation">The observation to be reduced.</param>
        /// <param name="useFaceTwo">True to also take the faceTwo measurements into account, otherwise only faceOne measurements are considered.</param>
        /// <param name="verticalDistanceFaceDifference">The vertical distance face difference.</param>
        /// <returns>The reduced vertical distance as <see cref="Double"/>.</returns>
        /// <exception cref="System.ArgumentNullException">observation</exception>
        public static double ReduceVerticalDistance(ITPSSetsOfAnglesObservation observation, bool useFaceTwo, out double verticalDistanceFaceDifference)
        {
            if (observation == null)
            {
                throw new ArgumentNullException("observation");
            }

            verticalDistanceFaceDifference = double.NaN;

            if (observation.FaceOne == null && !useFaceTwo)
            {
                return double.NaN;
            }

            if (!useFaceTwo)
            {
                return observation.FaceOne.VerticalDistance;
            }

            return ReduceVerticalDistance(observation, out verticalDistanceFaceDifference);
        }

        /// <summary>
        /// Reduces a given vertical distance.
        /// </summary>
        /// <param name="observation">The observation to be reduced.</param>
        /// <param name="verticalDistanceFaceDifference">The vertical distance face difference.</param>
        /// <returns>The average vertical distance observation between the FaceOne and FaceTwo measurements.</returns>
        /// <exception cref="System.ArgumentNullException">observation</exception>
        public static double ReduceVerticalDistance(ITPSSetsOfAnglesObservation observation, out double verticalDistanceFaceDifference)
        {
            if (observation == null)
            {
                throw new ArgumentNullException("observation");
            }

            verticalDistanceFaceDifference = double.NaN;

            if (observation.FaceOne == null)
            {
                return observation.FaceTwo == null ? double.NaN : observation.FaceTwo.VerticalDistance;
            }

            if (observation.FaceTwo == null)
            {
                return observation.FaceOne.VerticalDistance;
            }

            // Both faces are known to be present at this point, because each single-face case
            // returned above.
            verticalDistanceFaceDifference = observation.FaceTwo.VerticalDistance - observation.FaceOne.VerticalDistance;
            return (observation.FaceTwo.VerticalDistance + observation.FaceOne.VerticalDistance) / 2;
        }

        /// <summary>
        /// Reduces a given height distance.
        /// </summary>
        /// <param name="observation">The observation to be reduced.</param>
        /// <param name="useFaceTwo">True to also take the faceTwo measurements into account, otherwise only faceOne measurements are considered.</param>
        /// <returns>
        /// The reduced height distance as <see cref="Double"/>.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">observation</exception>
        public static double ReduceHeightDifference(ITPSSetsOfAnglesObservation observation, bool useFaceTwo)
        {
            if (observation == null)
            {
                throw new ArgumentNullException("observation");
            }

            if (observation.FaceOne == null && !useFaceTwo)
            {
                return double.NaN;
            }

            if (useFaceTwo)
            {
                return ReduceHeightDifference(observation);
            }

            return observation.FaceOne.HeightDifference();
        }

        /// <summary>
        /// Reduces a given height distance.
        /// </summary>
        /// <param name="observation">The observation to be reduced.</param>
        /// <returns>
        /// The reduced height distance as <see cref="Double"/>.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">observation</exception>
        public static double ReduceHeightDifference(ITPSSetsOfAnglesObservation observation)
        {
            if (observation == null)
            {
                throw new ArgumentNullException("observation");
            }

            if (observation.FaceOne != null && observation.FaceTwo != null)
            {
                // The average is taken over the height differences that each face computes on its
                // own. No face difference is reported for height.
                return (observation.FaceOne.HeightDifference() + observation.FaceTwo.HeightDifference()) / 2;
            }

            if (observation.FaceOne == null)
            {
                return observation.FaceTwo == null ? double.NaN : observation.FaceTwo.HeightDifference();
            }

            return observation.FaceOne.HeightDifference();
        }

        /// <summary>
        /// Reduces a given angle right.
        /// </summary>
        /// <param name="observation">The observation to be reduced.</param>
        /// <param name="useFaceTwo">True to also take the faceTwo measurements into account, otherwise only faceOne measurements are considered.</param>
        /// <returns>
        /// The reduced angle right as <see cref="Double"/>.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">observation</exception>
        public static double AngleRight(ITPSSetsOfAnglesObservation observation, bool useFaceTwo)
        {
            if (observation == null)
            {
                throw new ArgumentNullException("observation");
            }

            if (observation.FaceOne == null && !useFaceTwo)
            {
                return double.NaN;
            }

            if (useFaceTwo)
            {
                return AngleRight(observation);
            }

            return observation.FaceOne.AngleRight();
        }

        /// <summary>
        /// Calculates the angle right.
        /// </summary>
        /// <param name="observation">The observation.</param>
        /// <returns>Returns the angle right of the given observation.</returns>
        /// <exception cref="System.ArgumentNullException">observation</exception>
        public static double AngleRight(ITPSSetsOfAnglesObservation observation)
        {
            double observationInstrumentSetupDeltaAngleRight;
            if (observation == null)
            {
                throw new ArgumentNullException("observation");
            }

            if (observation.FaceOne == null)
            {
                // A face-two-only angle right is moved to face one, matching the horizontal-angle
                // reduction.
                return observation.FaceTwo == null ? double.NaN : Numerics.HorizontalAngleToFaceOne(observation.FaceTwo.AngleRight());
            }

            if (observation.FaceTwo == null)
            {
                return observation.FaceOne.AngleRight();
            }

            // The setup correction is read from face one only and is applied to the two-face mean
            // horizontal angle, not to each face separately.
            observationInstrumentSetupDeltaAngleRight = observation.FaceOne.InstrumentSetupDeltaAngleRight();

            double horizontalAngleFaceDifference;
            // When there is no setup correction, the plain reduced horizontal angle is returned
            // instead of propagating NaN through the addition.
            if (double.IsNaN(observationInstrumentSetupDeltaAngleRight))
            {
                return ReduceHorizontalAngle(observation, out horizontalAngleFaceDifference);
            }

            // The face difference from the reduction is discarded; only the corrected mean angle
            // is returned.
            return Angle.Add(ReduceHorizontalAngle(observation, out horizontalAngleFaceDifference), observationInstrumentSetupDeltaAngleRight);
        }

        /// <summary>
        /// Calculates the azimuth.
        /// </summary>
        /// <param name="observation">The observation.</param>
        /// <param name="useFaceTwo">if set to <c>true</c> [use face two].</param>
        /// <returns>Returns the azimuth of the given observation.</returns>
        /// <exception cref="System.ArgumentNullException">observation</exception>
        public static double Azimuth(ITPSSetsOfAnglesObservation observation, bool useFaceTwo)
        {
            if (observation == null)
            {
                throw new ArgumentNullException("observation");
            }

            if (observation.FaceOne == null && !useFaceTwo)
            {
                return double.NaN;
            }

            if (!useFaceTwo)
            {
                return observation.FaceOne.Azimuth();
            }

            return Azimuth(observation);
        }

        /// <summary>
        /// Calculates the azimuth.
        /// </summary>
        /// <param name="observation">The observation.</param>
        /// <returns>Returns the azimuth of the given observation.</returns>
        /// <exception cref="System.ArgumentNullException">observation</exception>
        public static double Azimuth(ITPSSetsOfAnglesObservation observation)
        {
            if (observation == null)
            {
                throw new ArgumentNullException("observation");
            }

            if (observation.FaceOne == null)
            {
                if (observation.FaceTwo == null)
                {
                    return double.NaN;
                }

                // Face-two azimuths are used as they are, unlike angles, which are converted to
                // face one. Both faces are averaged below on that same basis.
                return observation.FaceTwo.Azimuth();
            }

            if (observation.FaceTwo == null)
            {
                return observation.FaceOne.Azimuth();
            }

            // The azimuths are averaged as angles, so values close to a full turn do not cancel
            // each other out.
            return Angle.Mean(observation.FaceOne.Azimuth(), observation.FaceTwo.Azimuth());
        }

        /// <summary>
        /// Gets the first date time of the active measurements of a target.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <returns>Returns the first date time of all the active measurements of the target.</returns>
        public static DateTime GetFirstDateTime(ITPSSetsOfAnglesTarget target)
        {
            if (target == null)
            {
                return DateTime.MinValue;
            }

            if (target.Observations.Count == 0)
            {
                return DateTime.MinValue;
            }

            var dates = new List<DateTime>();
            foreach (ITPSSetsOfAnglesObservation obs in target.Observations.Where(observation => observation != null && observation.IsActive))
            {
                // DateTime.MinValue marks a missing time and is skipped, so it can never become
                // the earliest time.
                if (obs.FaceOne != null && obs.FaceOne.DateTime != DateTime.MinValue)
                {
                    dates.Add(obs.FaceOne.DateTime);
                }

                if (obs.FaceTwo != null && obs.FaceTwo.DateTime != DateTime.MinValue)
                {
                    dates.Add(obs.FaceTwo.DateTime);
                }
            }

            // MinValue is also the result when there are no active observations or none of them
            // has a time.
            if (dates.Count <= 0)
            {
                return DateTime.MinValue;
            }

            // Sorting and taking the first entry gives the earliest time. Equal timestamps are
            // harmless.
            dates.Sort();
            return dates.First();
        }

        /// <summary>
        /// Checks whether the sets of angles target contains valid observations or not.
        /// </summary>
        /// <param name="target">Sets of angles target with assigned points.</param>
        /// <returns>
        ///   <c>true</c> if the sets of angles target has valid observations; otherwise, <c>false</c>.
        /// </returns>
        public static bool HasValidObservations(ITPSSetsOfAnglesTarget target)
        {
            if (target == null)
            {
                return false;
            }

            if (target.Observations.Count == 0)
            {
                return false;
            }

            // This ignores whether the observations are active; any observation holding a
            // measurement is enough.
            return target.Observations.FirstOrDefault(observation => observation != null && (observation.FaceOne != null || observation.FaceTwo != null)) != null;
        }

        /// <summary>
        /// Gets the last date time of the active measurements of a target.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <returns>Returns the last date time of all the active measurements of the target.</returns>
        internal static DateTime GetLastDateTime(ITPSSetsOfAnglesTarget target)
        {
            if (target == null)
            {
                return DateTime.MinValue;
            }

            if (target.Observations.Count == 0)
            {
                return DateTime.MinValue;
            }

            var dates = new List<DateTime>();
            foreach (ITPSSetsOfAnglesObservation obs in target.Observations.Where(observation => observation != null && observation.IsActive))
            {
                // The same MinValue filter is used as in GetFirstDateTime, so the two methods
                // bracket the same set of times.
                if (obs.FaceOne != null && obs.FaceOne.DateTime != DateTime.MinValue)
                {
                    dates.Add(obs.FaceOne.DateTime);
                }

                if (obs.FaceTwo != null && obs.FaceTwo.DateTime != DateTime.MinValue)
                {
                    dates.Add(obs.FaceTwo.DateTime);
                }
            }

            if (dates.Count == 0)
            {
                return DateTime.MinValue;
            }

            dates.Sort();
            // The last entry after sorting is the latest time.
            return dates.Last();
        }

        /// <summary>
        /// Resets the sets of angles observation residuals.
        /// </summary>
        /// <param name="observation">The observation.</param>
        internal static void ResetResidualsTpsSetsOfAnglesObservation(ITPSSetsOfAnglesObservation observation)
        {
            if (observation != null)
            {
                // NaN marks a residual as not computed, matching the NaN convention used by the
                // reductions.
                observation.HorizontalAngleResidual = double.NaN;
                observation.VerticalAngleResidual = double.NaN;
                observation.SlopeDistanceResidual = double.NaN;
                observation.HorizontalDistanceResidual = double.NaN;
                observation.VerticalDistanceResidual = double.NaN;
            }
        }

        /// <summary>
        /// Resets the reduced measurement of the TPS sets of angles target.
        /// </summary>
        /// <param name="target">The target.</param>
        internal static void ResetTPSSetsOfAnglesTarget(ITPSSetsOfAnglesTarget target)
        {
            // With no Reduced object there is nothing to reset, and the call returns silently.
            if (target == null || target.Reduced == null)
            {
                return;
            }

            target.Reduced.SdHorizontalDistance = double.NaN;
            target.Reduced.SdHorizontalAngle = double.NaN;
            target.Reduced.SdSlopeDistance = double.NaN;
            target.Reduced.SdVerticalAngle = double.NaN;
            target.Reduced.SdVerticalDistance = double.NaN;
            target.Reduced.SlopeDistance = double.NaN;
            target.Reduced.HorizontalAngle = double.NaN;
            target.Reduced.VerticalAngle = double.NaN;
            target.Reduced.HorizontalDistance = double.NaN;
            target.Reduced.VerticalDistance = double.NaN;
        }

        /// <summary>
        /// Counts the number of active targets.
        /// </summary>
        /// <param name="setsOfAnglesApplication">The setsOfAngles.</param>
        /// <returns>Returns the number of active targets.</returns>
        internal static int CountActiveTargets(ITPSSetsOfAnglesApplication setsOfAnglesApplication)
        {
            if (setsOfAnglesApplication == null || setsOfAnglesApplication.Targets.Count == 0)
            {
                return 0;
            }

            // Targets without observations are not counted, even when they are active.
            return setsOfAnglesApplication.Targets.Count(target => target != null && target.IsActive && target.Observations.Count > 0);
        }

        /// <summary>
        /// Counts the number of active sets.
        /// </summary>
        /// <param name="setsOfAnglesApplication">The sets of angles.</param>
        /// <returns>Returns the number of sets holding at least one active observation.</returns>
        internal static int CountActiveSets(ITPSSetsOfAnglesApplication setsOfAnglesApplication)
        {
            if (setsOfAnglesApplication != null && setsOfAnglesApplication.Sets.Count != 0)
            {
                // A set counts when at least one of its observations is active; sets containing
                // only inactive or null observations are left out.
                return setsOfAnglesApplication.Sets.Count(s => s != null && s.Observations.Any(obs => obs != null && obs.IsActive));
            }

            return 0;
        }
    }
}
