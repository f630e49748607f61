/*
 * Reduces sets-of-angles observations into averaged values and spreads, using instance state
 * shared across three steps. ReduceObservations averages one target's active observations into a
 * reduced measurement with per-target standard deviations, and stores each observation's face
 * differences and residuals. ComputeSet re-centres one set's horizontal residuals on their mean
 * and adds every squared residual to the verbHz, verbV, verbSlDist, verbHDist and verbDh sums.
 * ComputeStandardDeviation reads those sums, so it gives a meaningful result only after ComputeSet
 * has run for the sets. ComputeSet in turn reads residuals that only ReduceObservations writes in
 * this code.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geomatics.Contracts.Tps;
using Alrinor.Sprout.Math.Units;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Geomatics.Tps
{
    /// <summary>
    /// Basic computation for Set of Angles
    /// </summary>
    public sealed partial class SetsOfAngles : ISetsOfAngles
    {
        private void ReduceObservations(ITPSSetsOfAnglesTarget target)
        {
            // The cast accepts null, but throws InvalidCastException if Reduced holds any other
            // implementation.
            var reducedTarget = (TPSReducedMeasurement)target.Reduced;
            if (reducedTarget == null)
            {
                reducedTarget = new TPSReducedMeasurement();
            }
            else
            {
                // An existing reduced object is reused. Its measurement list is emptied so that
                // AddToReducedMeasurement in the loop does not append duplicates on a second run.
                reducedTarget.Measurements.Clear();
            }

            var hz = new List<double>();
            var v = new List<double>();
            var sd = new List<double>();
            var hd = new List<double>();

            var dh = new List<double>();
            // Only active observations are used. With none, sd.Average() below throws
            // InvalidOperationException.
            var reducedObservations =
                target.Observations.Where(x => x.IsActive).ToList();

            var includedObservationsCount = reducedObservations.Count;

            for (var i = 0; i < includedObservationsCount; i++)
            {
                var actObs = reducedObservations[i];

                // Each reducer returns the value for the list and passes the face difference out.
                // The five lists stay index-aligned with reducedObservations, and the residual
                // loop relies on that.
                hz.Add(TPSSetsOfAnglesNumerics.ReduceHorizontalAngle(actObs, this.UseFaceTwo, out var obsAvgHz));
                v.Add(TPSSetsOfAnglesNumerics.ReduceVerticalAngle(actObs, this.UseFaceTwo, out var obsAvgV));
                sd.Add(TPSSetsOfAnglesNumerics.ReduceSlopeDistance(actObs, this.UseFaceTwo, out var obsAvgSL));
                hd.Add(TPSSetsOfAnglesNumerics.ReduceHorizontalDistance(actObs, this.UseFaceTwo, out var obsAvgHD));
                dh.Add(TPSSetsOfAnglesNumerics.ReduceVerticalDistance(actObs, this.UseFaceTwo, out var obsAvgDH));

                actObs.HorizontalAngleFaceDifference = obsAvgHz;
                actObs.VerticalAngleFaceDifference = obsAvgV;
                actObs.SlopeDistanceFaceDifference = obsAvgSL;
                actObs.HorizontalDistanceFaceDifference = obsAvgHD;
                actObs.VerticalDistanceFaceDifference = obsAvgDH;
                AddToReducedMeasurement(reducedTarget, actObs, this.UseFaceTwo);
            }

            reducedTarget.VerticalAngle = Angle.Mean(v);
            reducedTarget.HorizontalAngle = Angle.Mean(hz);
            reducedTarget.SlopeDistance = sd.Average();
            reducedTarget.HorizontalDistance = hd.Average();
            reducedTarget.VerticalDistance = dh.Average();
            // These five fields hold running sums of squared residuals until the square roots
            // below, so they must start at zero.
            reducedTarget.SdVerticalAngle = 0;
            reducedTarget.SdVerticalDistance = 0;
            reducedTarget.SdSlopeDistance = 0;
            reducedTarget.SdHorizontalAngle = 0;
            reducedTarget.SdHorizontalDistance = 0;

            reducedTarget.Source = this.Setup;
            reducedTarget.DataSource(this.Setup.DataSource);

            for (var i = 0; i < includedObservationsCount; i++)
            {
                var actObs = reducedObservations[i];
                // Distance residuals are observation minus mean.
                actObs.SlopeDistanceResidual = sd[i] - reducedTarget.SlopeDistance;
                reducedTarget.SdSlopeDistance = reducedTarget.SdSlopeDistance + actObs.SlopeDistanceResidual * actObs.SlopeDistanceResidual;

                actObs.HorizontalDistanceResidual = hd[i] - reducedTarget.HorizontalDistance;
                reducedTarget.SdHorizontalDistance = reducedTarget.SdHorizontalDistance + actObs.HorizontalDistanceResidual * actObs.HorizontalDistanceResidual;

                // Angle residuals use Angle.RelativeDifferenceWithSign rather than plain
                // subtraction, with the mean as the first argument.
                actObs.HorizontalAngleResidual = Angle.RelativeDifferenceWithSign(reducedTarget.HorizontalAngle, hz[i]);
                reducedTarget.SdHorizontalAngle = reducedTarget.SdHorizontalAngle + actObs.HorizontalAngleResidual * actObs.HorizontalAngleResidual;

                actObs.VerticalAngleResidual = Angle.RelativeDifferenceWithSign(reducedTarget.VerticalAngle, v[i]);
                reducedTarget.SdVerticalAngle = reducedTarget.SdVerticalAngle + actObs.VerticalAngleResidual * actObs.VerticalAngleResidual;

                actObs.VerticalDistanceResidual = dh[i] - reducedTarget.VerticalDistance;
                reducedTarget.SdVerticalDistance = reducedTarget.SdVerticalDistance + actObs.VerticalDistanceResidual * actObs.VerticalDistanceResidual;
            }

            // Divides by n, not n − 1. For example, slope residuals of +0.002 and −0.002 give 8e-6
            // / 2 = 4e-6, and the square root is 0.002.
            reducedTarget.SdSlopeDistance = System.Math.Sqrt(reducedTarget.SdSlopeDistance / includedObservationsCount);
            reducedTarget.SdHorizontalAngle = System.Math.Sqrt(reducedTarget.SdHorizontalAngle / includedObservationsCount);
            reducedTarget.SdHorizontalDistance = System.Math.Sqrt(reducedTarget.SdHorizontalDistance / includedObservationsCount);
            reducedTarget.SdVerticalAngle = System.Math.Sqrt(reducedTarget.SdVerticalAngle / includedObservationsCount);
            reducedTarget.SdVerticalDistance = System.Math.Sqrt(reducedTarget.SdVerticalDistance / includedObservationsCount);

            // Reflector data comes from the first active observation that has a face-one
            // measurement. If none has one, the first with face two is used.
            var faceOneObservation = reducedObservations.FirstOrDefault(x => x.FaceOne != null);
            var measurement = faceOneObservation != null
                ? faceOneObservation.FaceOne
                : reducedObservations.FirstOrDefault(x => x.FaceTwo != null)?.FaceTwo;
            // Defaults apply when no measurement is found: reflectorless and height 0. A NaN
            // height also leaves 0.
            double reflectorHeight = 0.0;
            ITPSReflector reflector = TPSReflector.Reflectorless;

            if (measurement != null)
            {
                reflector = measurement.Reflector();
                if (!double.IsNaN(measurement.ReflectorHeight()))
                {
                    reflectorHeight = measurement.ReflectorHeight();
                }
            }

            // An existing Target is kept as it is, so a repeated reduction does not replace its
            // reflector or height.
            if (reducedTarget.Target == null)
            {
                reducedTarget.Target = new TPSTarget { Reflector = reflector, ReflectorHeight = reflectorHeight };
            }

            // set Reduced Target in original target for further reference 
            target.Reduced = reducedTarget;
            // Runs after target.Reduced is assigned.
            this.SetReducedTechnicalPoint(target);
        }

        /// <summary>
        /// Removes the set's common horizontal offset: each active Hz residual becomes its signed
        /// difference from the set mean. For example, residuals 10, 12 and 14 with mean 12 become
        /// about −2, 0 and +2, subject to the sign convention of Angle.RelativeDifferenceWithSign.
        /// </summary>
        private void ComputeSet(ITPSSetsOfAngles set)
        {
            // Stays 0 when the set has no active observations, and the loop below then does
            // nothing.
            double horizontalAngle = 0.0;
            var allHz = set.Observations
                .Where(x => x.IsActive).Select(x => x.HorizontalAngleResidual)
                .ToList();
            //Mean of Set Hz residuals
            if (allHz.Count > 0)
            {
                horizontalAngle = Angle.Mean(allHz);
            }

            //Add the residuals from Arc 
            foreach (var actObs in set.Observations.Where(x => x.IsActive))
            {
                actObs.HorizontalAngleResidual = Angle.RelativeDifferenceWithSign(horizontalAngle, actObs.HorizontalAngleResidual);

                // These sums keep growing over every ComputeSet call and are read by
                // ComputeStandardDeviation.
                this.verbHz = this.verbHz + (actObs.HorizontalAngleResidual * actObs.HorizontalAngleResidual);
                this.verbV = this.verbV + (actObs.VerticalAngleResidual * actObs.VerticalAngleResidual);
                this.verbSlDist = this.verbSlDist + (actObs.SlopeDistanceResidual * actObs.SlopeDistanceResidual);
                this.verbHDist = this.verbHDist + (actObs.HorizontalDistanceResidual * actObs.HorizontalDistanceResidual);
                this.verbDh = this.verbDh + (actObs.VerticalDistanceResidual * actObs.VerticalDistanceResidual);
            }
        }

        /// <summary>
        /// noa is the number of sets and noarcs the number of targets.
        /// </summary>
        private void ComputeStandardDeviation()
        {
            // compute standard deviation for Arc
            int noa = this.application.Sets.Count;
            int noarcs = this.application.Targets.Count;
            // Only the horizontal divisor also subtracts one per target. With 3 sets and 4
            // targets, Hz divides by 3·2 = 6 and the others by 4·2 = 8. With a single set the
            // divisors are 0, and the double division yields Infinity, or NaN for a zero sum.
            this.application.SdHorizontalAngle = this.verbHz / ((noarcs - 1) * (noa - 1));
            this.application.SdVerticalAngle = this.verbV / (noarcs * (noa - 1));
            this.application.SdSlopeDistance = this.verbSlDist / (noarcs * (noa - 1));
            this.application.SdHorizontalDistance = this.verbHDist / (noarcs * (noa - 1));
            this.application.SdVerticalDistance = this.verbDh / (noarcs * (noa - 1));
            // The stored values are variances until these square roots are taken.
            this.application.SdHorizontalAngle = System.Math.Sqrt(this.application.SdHorizontalAngle);
            this.application.SdVerticalAngle = System.Math.Sqrt(this.application.SdVerticalAngle);
            this.application.SdSlopeDistance = System.Math.Sqrt(this.application.SdSlopeDistance);
            this.application.SdHorizontalDistance = System.Math.Sqrt(this.application.SdHorizontalDistance);
            this.application.SdVerticalDistance = System.Math.Sqrt(this.application.SdVerticalDistance);
            // The standard deviation of the mean over all sets is s / √noa. For example, 0.0006
            // with 4 sets gives 0.0003.
            this.application.SdAvgHorizontalAngle = this.application.SdHorizontalAngle / System.Math.Sqrt(noa);
            this.application.SdAvgVerticalAngle = this.application.SdVerticalAngle / System.Math.Sqrt(noa);
            this.application.SdAvgSlopeDistance = this.application.SdSlopeDistance / System.Math.Sqrt(noa);
            this.application.SdAvgHorizontalDistance = this.application.SdHorizontalDistance / System.Math.Sqrt(noa);
            this.application.SdAvgVerticalDistance = this.application.SdVerticalDistance / System.Math.Sqrt(noa);
        }
    }
}
