/*
 * Extension methods on a traverse application that read and reset the scale applied to its
 * horizontal distances and list its measurements. A least-squares traverse takes its scale from
 * the adjustment result's terrestrial scale factor correction setting. Any other adjustment method
 * takes it from the traverse's own result or its applied horizontal distance scale. ResetScale
 * sets that applied scale back to 1, after which IsScaleFactorCorrectionUsed reports false for
 * traverses that are not least-squares.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Dom
{
    public static class TPSTraverseApplicationExtensions
    {
        /// <summary>
        /// Returns NaN whenever no scale can be found: the application is null, a traverse that is
        /// not least-squares has no result yet, or a least-squares traverse has no adjustment
        /// result or no kernel result to read.
        /// </summary>
        public static double GetAppliedScaleFactor(this ITPSTraverseApplication traverseApplication, IAdjustmentResult adjustmentResult, IAdjustmentKernelResult adjustmentKernelResult)
        {
            if (traverseApplication == null)
                return double.NaN;
            if (traverseApplication.Parameter.AdjustmentMethod != TPSTraverseAdjustmentMethod.LeastSquares)
            {
                var traverseResult = traverseApplication.Result;
                if (traverseResult == null)
                    return double.NaN;
                return traverseResult.ScaleFactor;
            }
            if (adjustmentResult == null)
                return double.NaN;
            // A fixed correction is given in ppm, so it is converted to a scale before returning.
            if (adjustmentResult.Parameter.TerrestrialParameter.ScaleFactorCorrectionUsage ==
                ParameterUsage.Use)
                return PPM.PPMToScale(adjustmentResult.Parameter.TerrestrialParameter.ScaleFactorCorrection);
            // A computed correction exists only after the kernel has run; with usage set to
            // neither Use nor Compute, the method falls through to NaN.
            if (adjustmentResult.Parameter.TerrestrialParameter.ScaleFactorCorrectionUsage ==
                ParameterUsage.Compute && adjustmentKernelResult != null)
                return adjustmentKernelResult.AdjustedScaleFactorCorrection;
            return double.NaN;
        }

        public static bool IsScaleFactorCorrectionUsed(this ITPSTraverseApplication traverseApplication, IAdjustmentResult adjustmentResult)
        {
            if (traverseApplication.Parameter.AdjustmentMethod == TPSTraverseAdjustmentMethod.LeastSquares)
            {
                if (adjustmentResult == null)
                    return false;
                // A missing parameter or terrestrial parameter gives a null usage, which matches
                // neither case and yields false.
                var usage = adjustmentResult.Parameter?.TerrestrialParameter?.ScaleFactorCorrectionUsage;
                return usage == ParameterUsage.Compute || usage == ParameterUsage.Use;
            }
            else
            {
                // Without least squares, a correction counts as used when the applied scale
                // differs from 1 within MathPrecision's tolerance.
                return !MathPrecision.AlmostEqual(traverseApplication.AppliedHorizontalDistanceScale,
                    1);
            }
        }

        public static void ResetScale(this ITPSTraverseApplication traverseApplication)
        {
            if (traverseApplication == null)
                throw new ArgumentNullException(nameof(traverseApplication));
            traverseApplication.AppliedHorizontalDistanceScale = 1;
        }

        /// <summary>
        /// Runs lazily, so the null check throws on first enumeration, not at the call.
        /// </summary>
        public static IEnumerable<ITPSMeasurement> TraverseMeasurements(
            this ITPSTraverseApplication traverseApplication)
        {
            if (traverseApplication == null)
                throw new ArgumentNullException(nameof(traverseApplication));
            // Each setup yields its foresight, then the foresight's component measurements, then
            // the same for the backsight.
            foreach (ITPSTraverseSetup traverseSetup in traverseApplication.TraverseSetups)
            {
                ITPSMeasurement foresight = traverseSetup.Foresight;
                if (foresight == null)
                    continue;
                yield return foresight;
                if (foresight is ITPSReducedMeasurement reducedForesight)
                {
                    foreach (ITPSMeasurement measurement in reducedForesight.Measurements.OfType<ITPSMeasurement>())
                        yield return measurement;
                }
                ITPSMeasurement backsight = traverseSetup.Backsight;
                if (backsight == null)
                    continue;
                yield return backsight;
                if (backsight is ITPSReducedMeasurement reducedBacksight)
                {
                    foreach (ITPSMeasurement measurement in reducedBacksight.Measurements.OfType<ITPSMeasurement>())
                        yield return measurement;
                }
            }
        }
    }
}
