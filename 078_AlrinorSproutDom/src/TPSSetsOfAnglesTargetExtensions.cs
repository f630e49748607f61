using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using System;
using System.Linq;

namespace Alrinor.Sprout.Dom
{
    /// <summary>
    /// All reduced getters require Reduced; use Setup when only raw face observations may exist.
    /// </summary>
    public static class TPSSetsOfAnglesTargetExtensions
    {
        /// <summary>
        /// Gets the reduced horizontal angle of the target.
        /// </summary>
        public static double ReducedHorizontalAngle(this ITPSSetsOfAnglesTarget target)
        {
            // A missing Reduced block is reported as a null target, so callers cannot tell the two
            // causes apart from the exception type.
            if (target == null || target.Reduced == null)
            {
                throw new ArgumentNullException(nameof(target));
            }

            return target.Reduced.HorizontalAngle;
        }

        /// <summary>
        /// Gets the reduced horizontal distance of the target.
        /// </summary>
        public static double ReducedHorizontalDistance(this ITPSSetsOfAnglesTarget target)
        {
            if (target == null || target.Reduced == null)
            {
                throw new ArgumentNullException(nameof(target));
            }

            return target.Reduced.HorizontalDistance;
        }

        /// <summary>
        /// Gets the reduced slope distance of the target.
        /// </summary>
        public static double ReducedSlopeDistance(this ITPSSetsOfAnglesTarget target)
        {
            if (target == null || target.Reduced == null)
            {
                throw new ArgumentNullException(nameof(target));
            }

            return target.Reduced.SlopeDistance;
        }

        /// <summary>
        /// Gets the reduced vertical angle of the target.
        /// </summary>
        public static double ReducedVerticalAngle(this ITPSSetsOfAnglesTarget target)
        {
            if (target == null || target.Reduced == null)
            {
                throw new ArgumentNullException(nameof(target));
            }

            return target.Reduced.VerticalAngle;
        }

        /// <summary>
        /// Gets the reduced vertical distance of the target.
        /// </summary>
        public static double ReducedVerticalDistance(this ITPSSetsOfAnglesTarget target)
        {
            if (target == null || target.Reduced == null)
            {
                throw new ArgumentNullException(nameof(target));
            }

            return target.Reduced.VerticalDistance;
        }

        /// <summary>
        /// Gets the setup the target is measured from
        /// </summary>
        public static ITPSInstrumentSetup Setup(this ITPSSetsOfAnglesTarget tpsSetsOfAnglesTarget)
        {
            if (tpsSetsOfAnglesTarget == null)
            {
                throw new ArgumentNullException(nameof(tpsSetsOfAnglesTarget));
            }

            // Reduced values take precedence; when present, observations are never examined, even
            // if the reduced source is not an instrument setup and yields null.
            if (tpsSetsOfAnglesTarget.Reduced != null)
            {
                return tpsSetsOfAnglesTarget.Reduced.Source as ITPSInstrumentSetup;
            }

            // Only the first observation with any face decides the result; FaceOne wins over
            // FaceTwo, and later observations are ignored.
            foreach (ITPSSetsOfAnglesObservation observation in tpsSetsOfAnglesTarget.Observations)
            {
                ITPSInstrumentSetup setup;

                if (observation.FaceOne != null)
                {
                    setup = observation.FaceOne.Source as ITPSInstrumentSetup;
                    // A face whose source is not an ITPSInstrumentSetup returns null here rather
                    // than continuing the search.
                    return setup;
                }

                if (observation.FaceTwo != null)
                {
                    setup = observation.FaceTwo.Source as ITPSInstrumentSetup;
                    return setup;
                }
            }
            // Reached when there is no reduced data and no observation has either face, including
            // an empty observation list.
            return null;
        }

        /// <summary>
        /// Gets the underlying set of angles application of this target 
        /// </summary>
        /// <param name="tpsSetsOfAnglesTarget">Target containing information about ITPSSetsOfAnglesApplication</param>
        public static ITPSSetsOfAnglesApplication TPSSetsOfAnglesApplication(this ITPSSetsOfAnglesTarget tpsSetsOfAnglesTarget)
        {
            if (tpsSetsOfAnglesTarget == null)
            {
                throw new ArgumentNullException(nameof(tpsSetsOfAnglesTarget));
            }

            // Inherits Setup's precedence rules, so the application comes from the reduced source
            // when one exists.
            ITPSInstrumentSetup setup = tpsSetsOfAnglesTarget.Setup();

            if (setup != null)
            {
                return setup.SetsOfAnglesApplication;
            }

            return null;
        }    
    }
}
