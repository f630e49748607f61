namespace Alrinor.Sprout.Geomatics.Tps
{
    using System.Linq;

    using Alrinor.Sprout.Dom.Tps.Applications;
    using Alrinor.Sprout.Math.Units;

    /// <summary>
    /// Inclusion of observations and the target means of the sets of angles.
    /// </summary>
    public static partial class TPSSetsOfAnglesNumerics
    {
        /// <summary>
        /// Gets whether the observation only divides the sets: it holds no face measurement.
        /// </summary>
        internal static bool IsDivision(ITPSSetsOfAnglesObservation observation)
        {
            return observation == null || (observation.FaceOne == null && observation.FaceTwo == null);
        }

        /// <summary>
        /// Includes the observation in, or excludes it from, the calculation.
        /// </summary>
        /// <returns>Whether the observation is now included.</returns>
        internal static bool IsObservationIncludedInCalculation(ITPSSetsOfAnglesObservation observation, bool include)
        {
            observation.IsActive = include;
            return observation.IsActive;
        }

        /// <summary>
        /// Sets the reduced angles of the target to the mean of its active observations.
        /// </summary>
        internal static void CalculateTargetMean(ITPSSetsOfAnglesTarget target)
        {
            var active = target.Observations.Where(observation => observation.IsActive && !IsDivision(observation)).ToList();
            if (target.Reduced == null || active.Count == 0)
            {
                return;
            }

            bool useFaceTwo = GetIsUsingFaceTwo(target);
            target.Reduced.HorizontalAngle = Angle.Mean(active.Select(observation => ReduceHorizontalAngle(observation, useFaceTwo, out _)).ToList());
            target.Reduced.VerticalAngle = Angle.Mean(active.Select(observation => ReduceVerticalAngle(observation, useFaceTwo, out _)).ToList());
        }
    }
}
