/*
 * Extension methods on ITPSSetupObservation that read measured values and linked technical points
 * through the observation's Measurement, TargetSource and ScaleSource. Numeric getters return NaN
 * when the observation or its measurement is null, and point getters return null. The Has* checks
 * return false for a null observation, while IsFace2 and RevertToMeasuredTarget throw instead.
 * RevertToMeasuredTarget copies the target resolved from the measurement into TargetSource, which
 * is the point that HasXY, HasXYZ and TargetSourceTechnicalPoint then read.
 */
using System;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;

namespace Alrinor.Sprout.Dom
{
    public static class TPSSetupObservationExtensions
    {
        /// <summary>
        /// Delegates to the measurement's own Azimuth calculation. NaN marks a missing observation
        /// or measurement, and it carries through any arithmetic the caller does with the result.
        /// </summary>
        public static double Azimuth(this ITPSSetupObservation tpsSetupObservation)
        {
            if (tpsSetupObservation?.Measurement == null)
            {
                return double.NaN;
            }

            return tpsSetupObservation.Measurement.Azimuth();
        }

        public static bool HasDistance(this ITPSSetupObservation tpsSetupObservation)
        {
            if (tpsSetupObservation == null)
            {
                return false;
            }

            return tpsSetupObservation.Measurement.HasDistance();
        }

        public static bool HasHorizontalAngle(this ITPSSetupObservation tpsSetupObservation)
        {
            if (tpsSetupObservation == null)
            {
                return false;
            }

            return tpsSetupObservation.Measurement.HasHorizontalAngle();
        }

        public static bool HasHorizontalDistance(this ITPSSetupObservation tpsSetupObservation)
        {
            if (tpsSetupObservation == null)
            {
                return false;
            }

            return tpsSetupObservation.Measurement.HasHorizontalDistance();
        }

        public static bool HasSlopeDistance(this ITPSSetupObservation tpsSetupObservation)
        {
            if (tpsSetupObservation == null)
            {
                return false;
            }

            return tpsSetupObservation.Measurement.HasSlopeDistance();
        }

        public static bool HasVerticalAngle(this ITPSSetupObservation tpsSetupObservation)
        {
            if (tpsSetupObservation == null)
            {
                return false;
            }

            return tpsSetupObservation.Measurement.HasVerticalAngle();
        }

        public static bool HasVerticalDistance(this ITPSSetupObservation tpsSetupObservation)
        {
            if (tpsSetupObservation == null)
            {
                return false;
            }

            return tpsSetupObservation.Measurement.HasVerticalDistance();
        }

        /// <summary>
        /// Reads the point held in TargetSource, not the one derived from the measurement, so the
        /// answer can change after RevertToMeasuredTarget reassigns it.
        /// </summary>
        public static bool HasXY(this ITPSSetupObservation tpsSetupObservation)
        {
            if (tpsSetupObservation == null)
            {
                return false;
            }

            return tpsSetupObservation.TargetSourceTechnicalPoint().HasXY();
        }

        public static bool HasXYZ(this ITPSSetupObservation tpsSetupObservation)
        {
            if (tpsSetupObservation == null)
            {
                return false;
            }

            return tpsSetupObservation.TargetSourceTechnicalPoint().HasXYZ();
        }

        /// <summary>
        /// Like Azimuth, the value is computed from the measurement, with NaN standing in for a
        /// null observation or measurement.
        /// </summary>
        public static double HeightDifference(this ITPSSetupObservation tpsSetupObservation)
        {
            if (tpsSetupObservation?.Measurement == null)
            {
                return double.NaN;
            }

            return tpsSetupObservation.Measurement.HeightDifference();
        }

        /// <summary>
        /// Reads the stored HorizontalAngle directly. The null-conditional chain turns a null
        /// observation or a null measurement into NaN in one expression.
        /// </summary>
        public static double HorizontalAngle(this ITPSSetupObservation tpsSetupObservation)
        {
            return tpsSetupObservation?.Measurement?.HorizontalAngle ?? double.NaN;
        }

        public static double HorizontalDistance(this ITPSSetupObservation tpsSetupObservation)
        {
            return tpsSetupObservation?.Measurement?.HorizontalDistance ?? double.NaN;
        }

        /// <summary>
        /// Unlike the Has* checks, a null observation is an error here rather than a false answer,
        /// because face 2 cannot be decided without a measurement.
        /// </summary>
        public static bool IsFace2(this ITPSSetupObservation tpsSetupObservation)
        {
            if (tpsSetupObservation == null)
            {
                throw new ArgumentNullException(nameof(tpsSetupObservation));
            }

            return tpsSetupObservation.Measurement.IsFace2();
        }

        /// <summary>
        /// Overwrites TargetSource even when no target can be resolved. For example, a null
        /// Measurement makes TargetTechnicalPoint return null, so TargetSource becomes null and the
        /// method returns false. Any previously assigned target is lost in both outcomes.
        /// </summary>
        public static bool RevertToMeasuredTarget(this ITPSSetupObservation tpsSetupObservation)
        {
            if (tpsSetupObservation == null)
            {
                throw new ArgumentNullException(nameof(tpsSetupObservation));
            }

            ITechnicalPoint targetSourceTechnicalPoint = tpsSetupObservation.TargetTechnicalPoint();
            tpsSetupObservation.TargetSource = targetSourceTechnicalPoint;
            return targetSourceTechnicalPoint != null;
        }

        /// <summary>
        /// Casts through IMeasurement to reach Source. The direct cast to ISetup throws
        /// InvalidCastException if the source is a non-null object of another type.
        /// </summary>
        public static ISetup Source(this ITPSSetupObservation tpsSetupObservation)
        {
            if (tpsSetupObservation?.Measurement == null)
            {
                return null;
            }

            return (ISetup)((IMeasurement)tpsSetupObservation.Measurement).Source;
        }

        public static ITechnicalPoint SourceTechnicalPoint(this ITPSSetupObservation tpsSetupObservation)
        {
            if (tpsSetupObservation?.Measurement == null)
            {
                return null;
            }

            return (ITechnicalPoint)((IMeasurement)tpsSetupObservation.Measurement).SourceTechnicalPoint();
        }

        /// <summary>
        /// This is the assigned target, which can differ from the one TargetTechnicalPoint resolves
        /// from the measurement until RevertToMeasuredTarget aligns them.
        /// </summary>
        public static ITechnicalPoint TargetSourceTechnicalPoint(this ITPSSetupObservation tpsSetupObservation)
        {
            if (tpsSetupObservation == null)
            {
                return null;
            }

            return (ITechnicalPoint)tpsSetupObservation.TargetSource;
        }

        /// <summary>
        /// ScaleSource is cast directly, so a non-null value that is not an ITechnicalPoint throws
        /// instead of yielding null.
        /// </summary>
        public static ITechnicalPoint ScaleSourceTechnicalPoint(this ITPSSetupObservation tpsSetupObservation)
        {
            if (tpsSetupObservation == null)
            {
                return null;
            }

            return (ITechnicalPoint)tpsSetupObservation.ScaleSource;
        }

        /// <summary>
        /// Resolves the target point from the measurement itself, returning null at the first
        /// missing link: the observation, then the measurement.
        /// </summary>
        public static ITechnicalPoint TargetTechnicalPoint(this ITPSSetupObservation tpsSetupObservation)
        {
            if (tpsSetupObservation == null)
            {
                return null;
            }

            ITPSMeasurement measurement = tpsSetupObservation.Measurement;
            if (measurement == null)
            {
                return null;
            }

            return (ITechnicalPoint)((IMeasurement)measurement).TargetTechnicalPoint();
        }

        /// <summary>
        /// Same NaN fallback as HorizontalAngle, applied to the stored vertical angle.
        /// </summary>
        public static double VerticalAngle(this ITPSSetupObservation tpsSetupObservation)
        {
            return tpsSetupObservation?.Measurement?.VerticalAngle ?? double.NaN;
        }

        /// <summary>
        /// Same NaN fallback, applied to the stored vertical distance.
        /// </summary>
        public static double VerticalDistance(this ITPSSetupObservation tpsSetupObservation)
        {
            return tpsSetupObservation?.Measurement?.VerticalDistance ?? double.NaN;
        }
    }
}
