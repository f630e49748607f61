using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using System;
using System.Linq;

namespace Alrinor.Sprout.Dom
{
    /// <summary>
    /// Sets of angles extension methods
    /// </summary>
    public static class TPSSetsOfAnglesObservationExtensions
    {
        /// <summary>
        /// gets the horizontal angle
        /// </summary>
        /// <param name="tpsSetsOfAnglesObservation">the Sets of angles observation</param>
        /// <returns>The current reduced horizontal angle or NaN (for symmetrical sets of angles)</returns>
        public static double ReducedHorizontalAngle(this ITPSSetsOfAnglesObservation tpsSetsOfAnglesObservation)
        {
            // Throws rather than returning NaN, so a null observation is told apart from one whose
            // target or reduction is missing.
            if (tpsSetsOfAnglesObservation == null)
            {
                throw new ArgumentNullException(nameof(tpsSetsOfAnglesObservation));
            }

            var target = tpsSetsOfAnglesObservation.TPSSetsOfAnglesTarget();
            // NaN when the observation has no target (no setup, no application, or no target
            // listing it) or the target has no reduced values yet.
            return target != null && target.Reduced != null
                ? target.Reduced.HorizontalAngle
                : double.NaN;
        }

        /// <summary>
        /// gets the slope distance of a reduced sets of angle measurement
        /// </summary>
        /// <param name="tpsSetsOfAnglesObservation">the Sets of angles observation</param>
        /// <returns>The current reduced slope distance or NaN (for symmetrical sets of angles)</returns>
        public static double ReducedSlopeDistance(this ITPSSetsOfAnglesObservation tpsSetsOfAnglesObservation)
        {
            if (tpsSetsOfAnglesObservation == null)
            {
                throw new ArgumentNullException(nameof(tpsSetsOfAnglesObservation));
            }

            var target = tpsSetsOfAnglesObservation.TPSSetsOfAnglesTarget();
            // Same lookup chain as the horizontal angle; any missing link gives NaN, so callers
            // must test with double.IsNaN, not equality.
            return target != null && target.Reduced != null
                ? target.Reduced.SlopeDistance
                : double.NaN;
        }

        /// <summary>
        /// gets the vertical angle
        /// </summary>
        /// <param name="tpsSetsOfAnglesObservation">the Sets of angles observation</param>
        /// <returns>The current reduced vertical angle or NaN (for symmetrical sets of angles)</returns>
        public static double ReducedVerticalAngle(this ITPSSetsOfAnglesObservation tpsSetsOfAnglesObservation)
        {
            if (tpsSetsOfAnglesObservation == null)
            {
                throw new ArgumentNullException(nameof(tpsSetsOfAnglesObservation));
            }

            var target = tpsSetsOfAnglesObservation.TPSSetsOfAnglesTarget();
            // Same lookup chain as the horizontal angle; any missing link gives NaN.
            return target != null && target.Reduced != null
                ? target.Reduced.VerticalAngle
                : double.NaN;
        }

        /// <summary>
        /// gets the setup of a Sets Of Angles observation
        /// </summary>
        /// <param name="tpsSetsOfAnglesObservation">the Sets of angles observation</param>
        /// <returns>The <see cref="ITPSInstrumentSetup"/></returns>
        public static ITPSInstrumentSetup Setup(this Dom.Tps.Applications.ITPSSetsOfAnglesObservation tpsSetsOfAnglesObservation)
        {
            if (tpsSetsOfAnglesObservation == null)
            {
                throw new ArgumentNullException("tpsSetsOfAnglesObservation");
            }

            // Face one is preferred; face two is the fallback only when face one is absent, so an
            // observation with a single face still finds its setup.
            if (tpsSetsOfAnglesObservation.FaceOne == null)
            {
                // Null when both faces are missing or the source is not an instrument setup.
                return tpsSetsOfAnglesObservation.FaceTwo?.Source as ITPSInstrumentSetup;
            }

            // If face one exists but its source is not a setup, the result is null even when face
            // two has one.
            return tpsSetsOfAnglesObservation.FaceOne.Source as ITPSInstrumentSetup;
        }

        /// <summary>
        /// gets the Sets of angles application containing a Sets of angles observation
        /// </summary>
        /// <param name="tpsSetsOfAnglesObservation">tpsSetsOfAnglesObservation</param>
        /// <returns>The <see cref="ITPSSetsOfAnglesApplication"/></returns>
        public static ITPSSetsOfAnglesApplication TPSSetsOfAnglesApplication(this Dom.Tps.Applications.ITPSSetsOfAnglesObservation tpsSetsOfAnglesObservation)
        {
            if (tpsSetsOfAnglesObservation == null)
            {
                throw new ArgumentNullException("tpsSetsOfAnglesObservation");
            }

            var setup = tpsSetsOfAnglesObservation.Setup();
            // A missing setup yields null instead of throwing, which lets the NaN getters above
            // degrade quietly.
            if (setup == null)
            {
                return null;
            }

            // Null when the setup's application is not a sets-of-angles application.
            return setup.SetsOfAnglesApplication as ITPSSetsOfAnglesApplication;
        }

        /// <summary>
        /// gets the Sets of angles target containing a Sets of angles observation
        /// </summary>
        /// <param name="tpsSetsOfAnglesObservation">tpsSetsOfAnglesObservation</param>
        /// <returns>The <see cref="ITPSSetsOfAnglesTarget"/></returns>
        public static ITPSSetsOfAnglesTarget TPSSetsOfAnglesTarget(this Dom.Tps.Applications.ITPSSetsOfAnglesObservation tpsSetsOfAnglesObservation)
        {
            if (tpsSetsOfAnglesObservation == null)
            {
                throw new ArgumentNullException("tpsSetsOfAnglesObservation");
            }

            var setsOfAnglesApplication = tpsSetsOfAnglesObservation.TPSSetsOfAnglesApplication();
            if (setsOfAnglesApplication == null)
            {
                return null;
            }

            // Finds the owning target by searching every target's observations with Equals, so the
            // cost grows with the total number of observations; if several targets list it, the
            // first wins.
            return setsOfAnglesApplication.Targets
                .FirstOrDefault(target => target.Observations.Any(obs => obs.Equals(tpsSetsOfAnglesObservation)));
        }

        /// <summary>
        /// Gets the zero-based position, in its application's Sets, of the set that holds a sets of angles observation.
        /// </summary>
        /// <returns><c>false</c>, with <paramref name="setId"/> -1, when the observation has no application or no set holds it.</returns>
        public static bool TryGetSetId(this ITPSSetsOfAnglesObservation tpsSetsOfAnglesObservation, out int setId)
        {
            if (tpsSetsOfAnglesObservation == null)
            {
                throw new ArgumentNullException(nameof(tpsSetsOfAnglesObservation));
            }

            setId = -1;
            var application = tpsSetsOfAnglesObservation.TPSSetsOfAnglesApplication();
            if (application == null)
            {
                return false;
            }

            for (var setIndex = 0; setIndex < application.Sets.Count; setIndex++)
            {
                if (application.Sets[setIndex].Observations.Any(tpsSetsOfAnglesObservation.Equals))
                {
                    setId = setIndex;
                    return true;
                }
            }

            return false;
        }
    }
}
