/*
 * Extension methods that read values from a foresight target, preferring its reduced measurement
 * and otherwise falling back to the raw face-one or face-two observations. The five Reduced
 * accessors need a reduced measurement and throw when there is none, while Setup and AbstractPoint
 * return null. TPSMeasureForesightApplication builds on Setup to search that setup's applications,
 * and PointId builds on AbstractPoint.
 */
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geometry;
using System;
using System.Linq;

namespace Alrinor.Sprout.Dom
{
    public static class TPSMeasureForesightTargetExtensions
    {
        public static double ReducedHorizontalAngle(this ITPSMeasureForesightTarget target)
        {
            // A null target and a target without a reduced measurement both raise
            // ArgumentNullException naming the target parameter, so the exception alone does not
            // tell the two cases apart.
            return target == null ? throw new ArgumentNullException(nameof(target)) : target.Reduced == null ? throw new ArgumentNullException(nameof(target)) : target.Reduced.HorizontalAngle;
        }

        public static double ReducedHorizontalDistance(this ITPSMeasureForesightTarget target) => target == null ? throw new ArgumentNullException(nameof(target)) : target.Reduced == null ? throw new ArgumentNullException(nameof(target)) : target.Reduced.HorizontalDistance;

        public static double ReducedSlopeDistance(this ITPSMeasureForesightTarget target) => target == null ? throw new ArgumentNullException(nameof(target)) : target.Reduced == null ? throw new ArgumentNullException(nameof(target)) : target.Reduced.SlopeDistance;

        public static double ReducedVerticalAngle(this ITPSMeasureForesightTarget target) => target == null ? throw new ArgumentNullException(nameof(target)) : target.Reduced == null ? throw new ArgumentNullException(nameof(target)) : target.Reduced.VerticalAngle;

        /// <summary>
        /// Vertical distance is read through the ITPSMeasurement interface rather than from the
        /// reduced value's own type.
        /// </summary>
        public static double ReducedVerticalDistance(this ITPSMeasureForesightTarget target) => target == null ? throw new ArgumentNullException(nameof(target)) : target.Reduced == null ? throw new ArgumentNullException(nameof(target)) : ((ITPSMeasurement)target.Reduced).VerticalDistance;

        public static ITPSInstrumentSetup Setup(this ITPSMeasureForesightTarget tpsMeasureForesightTarget)
        {
            if (tpsMeasureForesightTarget == null)
                throw new ArgumentNullException(nameof(tpsMeasureForesightTarget));
            // A reduced measurement wins even when its source is not an instrument setup; the as
            // cast then yields null and the observations are never consulted.
            if (tpsMeasureForesightTarget.Reduced != null)
                return tpsMeasureForesightTarget.Reduced.Source as ITPSInstrumentSetup;
            // Only the first observation with any face decides the result: face one is preferred
            // over face two, and the method returns at once even if the cast gives null.
            foreach (ITPSMeasureForesightObservation current in tpsMeasureForesightTarget.Observations)
            {
                if (current.FaceOne != null)
                    return current.FaceOne.Source as ITPSInstrumentSetup;
                if (current.FaceTwo != null)
                    return current.FaceTwo.Source as ITPSInstrumentSetup;
            }
            return null;
        }

        public static ITPSMeasureForesightApplication TPSMeasureForesightApplication(
          this ITPSMeasureForesightTarget tpsMeasureForesightTarget)
        {
            if (tpsMeasureForesightTarget == null)
                throw new ArgumentNullException(nameof(tpsMeasureForesightTarget));
            ITPSInstrumentSetup itpsInstrumentSetup = Setup(tpsMeasureForesightTarget);
            if (itpsInstrumentSetup == null || itpsInstrumentSetup.MeasureForesightApplications == null)
                return null;
            // Targets are matched with Equals, so the result depends on how the target type
            // defines equality; the first matching application in the setup's order is returned.
            return itpsInstrumentSetup.MeasureForesightApplications.FirstOrDefault(a => a.MeasureForesightTargets().Any(t => t.Equals(tpsMeasureForesightTarget)));
        }

        public static string PointId(this ITPSMeasureForesightTarget tpsMeasureForesightTarget)
        {
            if (tpsMeasureForesightTarget == null)
                throw new ArgumentNullException(nameof(tpsMeasureForesightTarget));
            IAbstractPoint abstractPoint = tpsMeasureForesightTarget.AbstractPoint();
            if (abstractPoint == null)
                return null;
            return (string)abstractPoint.PointId;
        }

        public static IAbstractPoint AbstractPoint(this ITPSMeasureForesightTarget tpsMeasureForesightTarget)
        {
            if (tpsMeasureForesightTarget == null)
                throw new ArgumentNullException(nameof(tpsMeasureForesightTarget));
            // Unlike Setup, a reduced measurement without a target point does not end the search;
            // the observations are tried next.
            IAbstractPoint reducedPoint = tpsMeasureForesightTarget.Reduced?.TargetAbstractPoint();
            if (reducedPoint != null)
                return reducedPoint;
            ITPSMeasureForesightObservation observation =
              tpsMeasureForesightTarget.Observations.FirstOrDefault<ITPSMeasureForesightObservation>(o => o != null && (o.FaceOne != null || o.FaceTwo != null));
            if (observation == null)
                return null;
            ITPSMeasurement measurement = observation.FaceOne ?? observation.FaceTwo;
            return measurement != null ? MeasurementExtensions.TargetAbstractPoint(measurement) : null;
        }
    }
}
