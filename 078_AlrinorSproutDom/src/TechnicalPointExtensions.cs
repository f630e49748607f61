/*
 * Provides extension methods on ITechnicalPoint that accept a null point. They read its
 * annotations, coordinate reference system, whether it has a position, its role, its flag bits and
 * its averaging-usage bits, and they fetch an absolute error ellipse. The methods share no state
 * and need no call order. Most return false, null or an empty string for a null point, but
 * IgnoreForAveraging returns true. Role checks either compare the raw PointRole number or call
 * PointRole extension methods. Flag checks mask the integer value of PointFlags or AveragingUsage.
 * The error ellipse comes from the adjusted result first, or is otherwise computed from the
 * position.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Averaging;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Dom
{
    public static class TechnicalPointExtensions
    {
        /// <summary>
        /// Joins the four Info annotations in order 1 to 4, skipping any that are null or empty, so
        /// no separator appears twice. For example, annotations "a", "", "c" and null with
        /// separator ", " give "a, c". A null point or null Info gives an empty string.
        /// </summary>
        public static string Annotations(this ITechnicalPoint technicalPoint, string separator)
        {
            List<string> stringList = new List<string>();
            if (technicalPoint == null || technicalPoint.Info == null)
            {
                return string.Empty;
            }

            if (!string.IsNullOrEmpty(technicalPoint.Info.Annotation1))
            {
                stringList.Add(technicalPoint.Info.Annotation1);
            }

            if (!string.IsNullOrEmpty(technicalPoint.Info.Annotation2))
            {
                stringList.Add(technicalPoint.Info.Annotation2);
            }

            if (!string.IsNullOrEmpty(technicalPoint.Info.Annotation3))
            {
                stringList.Add(technicalPoint.Info.Annotation3);
            }

            if (!string.IsNullOrEmpty(technicalPoint.Info.Annotation4))
            {
                stringList.Add(technicalPoint.Info.Annotation4);
            }

            // If every annotation was skipped, the result is an empty string rather than a join of
            // nothing.
            return stringList.Count <= 0 ? string.Empty : string.Join<string>(separator, (IEnumerable<string>)stringList);
        }

        /// <summary>
        /// Uses the same order and skipping as Annotations, but wraps each annotation in square
        /// brackets with no separator. For example, "a", "", "c" and null give "[a][c]". A null
        /// point or null Info gives an empty string.
        /// </summary>
        public static string CondensedAnnotations(this ITechnicalPoint technicalPoint)
        {
            var stringBuilder = new System.Text.StringBuilder();
            if (technicalPoint == null || technicalPoint.Info == null)
            {
                return string.Empty;
            }

            if (!string.IsNullOrEmpty(technicalPoint.Info.Annotation1))
            {
                stringBuilder.Append("[");
                stringBuilder.Append(technicalPoint.Info.Annotation1);
                stringBuilder.Append("]");
            }

            if (!string.IsNullOrEmpty(technicalPoint.Info.Annotation2))
            {
                stringBuilder.Append("[");
                stringBuilder.Append(technicalPoint.Info.Annotation2);
                stringBuilder.Append("]");
            }

            if (!string.IsNullOrEmpty(technicalPoint.Info.Annotation3))
            {
                stringBuilder.Append("[");
                stringBuilder.Append(technicalPoint.Info.Annotation3);
                stringBuilder.Append("]");
            }

            if (!string.IsNullOrEmpty(technicalPoint.Info.Annotation4))
            {
                stringBuilder.Append("[");
                stringBuilder.Append(technicalPoint.Info.Annotation4);
                stringBuilder.Append("]");
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// A null point gives null, whereas a point without a Position gives
        /// CoordinateReferenceSystem.Undefined. Callers therefore can tell a missing point from a
        /// point that has no position.
        /// </summary>
        public static ICoordinateReferenceSystem CRS(this ITechnicalPoint technicalPoint)
        {
            if (technicalPoint == null)
            {
                return null;
            }

            // The cast lets both branches of the conditional share the interface type.
            return technicalPoint.Position != null
                ? (ICoordinateReferenceSystem)technicalPoint.Position.CRS
                : CoordinateReferenceSystem.Undefined;
        }

        /// <summary>
        /// These four checks return false for a null point; otherwise the answer comes from the
        /// matching extension method on the point's Position.
        /// </summary>
        public static bool HasXY(this ITechnicalPoint technicalPoint)
        {
            return technicalPoint != null && technicalPoint.Position.HasXY();
        }

        public static bool HasXYOrZ(this ITechnicalPoint technicalPoint)
        {
            return technicalPoint != null && technicalPoint.Position.HasXYOrZ();
        }

        public static bool HasXYZ(this ITechnicalPoint technicalPoint)
        {
            return technicalPoint != null && technicalPoint.Position.HasXYZ();
        }

        public static bool HasZ(this ITechnicalPoint technicalPoint)
        {
            return technicalPoint != null && technicalPoint.Position.HasZ();
        }

        /// <summary>
        /// A null point counts as ignored and returns true, unlike the other predicates here. A
        /// point is also ignored when every bit of AveragingUsage.Ignore is set, or when its raw
        /// data is flagged as deleted.
        /// </summary>
        public static bool IgnoreForAveraging(this ITechnicalPoint technicalPoint)
        {
            if (technicalPoint != null)
            {
                return (technicalPoint.AveragingUsage & AveragingUsage.Ignore) == AveragingUsage.Ignore || technicalPoint.IsRawDataDeleted();
            }

            return true;
        }

        /// <summary>
        /// Treats any role whose underlying integer lies from 120 up to 129 as adjusted. For
        /// example, 125 gives true, while 119 and 130 give false. A null point gives false.
        /// </summary>
        public static bool IsAdjusted(this ITechnicalPoint technicalPoint)
        {
            if (technicalPoint != null)
            {
                int pointRole = (int)technicalPoint.PointRole;
                if (pointRole >= 120 && pointRole < 130)
                {
                    return true;
                }
            }

            return false;
        }

        public static bool IsAdjustedLeastSquare(this ITechnicalPoint technicalPoint)
        {
            return technicalPoint != null && technicalPoint.PointRole.IsAdjustedLeastSquare();
        }

        public static bool IsAdjustedLeastSquare1D(this ITechnicalPoint technicalPoint)
        {
            return technicalPoint != null && technicalPoint.PointRole.IsAdjustedLeastSquare1D();
        }

        public static bool IsAdjustedLeastSquare2D(this ITechnicalPoint technicalPoint)
        {
            return technicalPoint != null && technicalPoint.PointRole.IsAdjustedLeastSquare2D();
        }

        public static bool IsAdjustedTraverse(this ITechnicalPoint technicalPoint)
        {
            return technicalPoint != null && technicalPoint.PointRole == PointRole.AdjustedTraverse;
        }

        public static bool IsAveraged(this ITechnicalPoint technicalPoint)
        {
            return technicalPoint != null && technicalPoint.PointRole == PointRole.Averaged;
        }

        /// <summary>
        /// Each flag check casts PointFlags to int and tests for any set bit in the mask, so a null
        /// point or a clear bit gives false.
        /// </summary>
        public static bool IsAveragingHeightLimitExceeded(this ITechnicalPoint technicalPoint)
        {
            return technicalPoint != null && ((int)technicalPoint.PointFlags & 16) > 0;
        }

        public static bool IsAveragingLimitExceeded(this ITechnicalPoint technicalPoint)
        {
            // The mask 24 is 8 | 16, so this is true when either bit tested by
            // IsAveragingPositionLimitExceeded or IsAveragingHeightLimitExceeded is set.
            return technicalPoint != null && ((int)technicalPoint.PointFlags & 24) > 0;
        }

        public static bool IsAveragingPositionLimitExceeded(this ITechnicalPoint technicalPoint)
        {
            return technicalPoint != null && ((int)technicalPoint.PointFlags & 8) > 0;
        }

        /// <summary>
        /// The 1D, 2D and 3D usage checks pass only when none of the listed exclusion bits are set.
        /// 1D tests ForceExclude and ExcludeHeight, 2D tests ForceExclude and ExcludePosition, and
        /// 3D tests all three, so 3D holds only when both 1D and 2D hold.
        /// </summary>
        public static bool IsAveragingUsage1D(this ITechnicalPoint technicalPoint)
        {
            return technicalPoint != null && (technicalPoint.AveragingUsage & (AveragingUsage.ForceExclude | AveragingUsage.ExcludeHeight)) == 0;
        }

        public static bool IsAveragingUsage2D(this ITechnicalPoint technicalPoint)
        {
            return technicalPoint != null && (technicalPoint.AveragingUsage & (AveragingUsage.ForceExclude | AveragingUsage.ExcludePosition)) == 0;
        }

        public static bool IsAveragingUsage3D(this ITechnicalPoint technicalPoint)
        {
            return technicalPoint != null && (technicalPoint.AveragingUsage & (AveragingUsage.ForceExclude | AveragingUsage.ExcludePosition | AveragingUsage.ExcludeHeight)) == 0;
        }

        /// <summary>
        /// Automatic means no bit of AveragingUsage.Usage is set; any force or exclude bit inside
        /// that mask makes this false.
        /// </summary>
        public static bool IsAveragingUsageAutomatic(this ITechnicalPoint technicalPoint)
        {
            return technicalPoint != null && (technicalPoint.AveragingUsage & AveragingUsage.Usage) == 0;
        }

        /// <summary>
        /// Gives true in either of two cases. The first is when bit 1 of the raw AveragingUsage
        /// value is set. The second is when every bit of ExcludePositionAndHeight is set, even
        /// without that bit.
        /// </summary>
        public static bool IsAveragingUsageForceExclude(this ITechnicalPoint technicalPoint)
        {
            if (technicalPoint != null && ((int)technicalPoint.AveragingUsage & 1) > 0)
            {
                return true;
            }
            // Needs all the ExcludePositionAndHeight bits; a value with only one of them set fails
            // this test.
            return technicalPoint != null &&
                   (technicalPoint.AveragingUsage & AveragingUsage.ExcludePositionAndHeight) == AveragingUsage.ExcludePositionAndHeight;
        }

        /// <summary>
        /// Tests bit 2 of the raw AveragingUsage value; other bits do not affect the result.
        /// </summary>
        public static bool IsAveragingUsageForceInclude(this ITechnicalPoint technicalPoint)
        {
            return technicalPoint != null && ((int)technicalPoint.AveragingUsage & 2) == 2;
        }

        public static bool IsControl(this ITechnicalPoint technicalPoint)
        {
            return technicalPoint != null && technicalPoint.PointRole.IsControl();
        }

        public static bool IsControlFixed(this ITechnicalPoint technicalPoint)
        {
            return technicalPoint != null && technicalPoint.PointRole.IsControlFixed();
        }

        public static bool IsExtractedFromKinematicTrack(this ITechnicalPoint technicalPoint)
        {
            return technicalPoint != null && ((int)technicalPoint.PointFlags & 128) > 0;
        }

        public static bool IsGnssMeasured(this ITechnicalPoint technicalPoint)
        {
            return technicalPoint != null && technicalPoint.PointRole.IsGnssMeasured();
        }

        public static bool IsGnssMeasuredPP(this ITechnicalPoint technicalPoint)
        {
            return technicalPoint != null && technicalPoint.PointRole.IsGnssMeasuredPP();
        }

        public static bool IsGnssMeasuredRTK(this ITechnicalPoint technicalPoint)
        {
            return technicalPoint != null && technicalPoint.PointRole.IsGnssMeasuredRTK();
        }

        public static bool IsGnssPhaseMeasuredPPP(this ITechnicalPoint technicalPoint)
        {
            return technicalPoint != null && technicalPoint.PointRole.IsGnssPhaseMeasuredPPP();
        }

        public static bool IsHiddenMeasurementTarget(this ITechnicalPoint technicalPoint)
        {
            // The mask 160 is 128 | 32, so this is true whenever IsExtractedFromKinematicTrack or
            // IsInsideMvsTrajectory would be true.
            return technicalPoint != null && ((int)technicalPoint.PointFlags & 160) > 0;
        }

        public static bool IsInsideMvsTrajectory(this ITechnicalPoint technicalPoint)
        {
            return technicalPoint != null && ((int)technicalPoint.PointFlags & 32) > 0;
        }

        public static bool IsRemotePoint(this ITechnicalPoint technicalPoint)
        {
            return technicalPoint != null && ((int)technicalPoint.PointFlags & 64) > 0;
        }

        public static bool IsLevelMeasured(this ITechnicalPoint technicalPoint)
        {
            return technicalPoint != null && technicalPoint.PointRole.IsLevelMeasured();
        }

        public static bool IsMeasured(this ITechnicalPoint technicalPoint)
        {
            return technicalPoint != null && technicalPoint.PointRole.IsMeasured();
        }

        /// <summary>
        /// RawDataDeleted, Staked and IsTiltCompensated are checked by requiring every bit of the
        /// named flag, not just any of them.
        /// </summary>
        public static bool IsRawDataDeleted(this ITechnicalPoint technicalPoint)
        {
            return technicalPoint != null && (technicalPoint.PointFlags & TechnicalPointFlags.RawDataDeleted) == TechnicalPointFlags.RawDataDeleted;
        }

        public static bool IsSetup(this ITechnicalPoint technicalPoint)
        {
            return technicalPoint != null && technicalPoint.PointRole.IsSetup();
        }

        public static bool IsStaked(this ITechnicalPoint technicalPoint)
        {
            return technicalPoint != null && (technicalPoint.PointFlags & TechnicalPointFlags.Staked) == TechnicalPointFlags.Staked;
        }

        public static bool IsTiltCompensated(this ITechnicalPoint technicalPoint)
        {
            return technicalPoint != null && (technicalPoint.PointFlags & TechnicalPointFlags.IsTiltCompensated) == TechnicalPointFlags.IsTiltCompensated;
        }

        public static bool IsTpsMeasured(this ITechnicalPoint technicalPoint)
        {
            return technicalPoint != null && technicalPoint.PointRole.IsTpsMeasured();
        }

        /// <summary>
        /// PointId and Quality return null when either the point or the object holding the value is
        /// null, and never throw for those cases.
        /// </summary>
        public static string PointId(this ITechnicalPoint technicalPoint)
        {
            return technicalPoint?.AbstractPoint == null ? null : technicalPoint.AbstractPoint.PointId;
        }

        public static IQuality Quality(this ITechnicalPoint technicalPoint)
        {
            return technicalPoint?.Position == null ? null : technicalPoint.Position.Quality;
        }

        /// <summary>
        /// Returns true once a source for the ellipse was found, and false for a null point or a
        /// point with neither an adjusted result nor a position. A true result can still leave some
        /// outputs as NaN.
        /// </summary>
        public static bool TryGetAbsoluteErrorEllipse(
            this ITechnicalPoint technicalPoint,
            out double majorRadius,
            out double minorRadius,
            out double standardDeviationHeight,
            out double phi)
        {
            // Every output starts as NaN, so any value not copied below stays NaN.
            majorRadius = double.NaN;
            minorRadius = double.NaN;
            standardDeviationHeight = double.NaN;
            phi = double.NaN;

            if (technicalPoint == null)
            {
                return false;
            }

            // An adjusted result always takes priority, and this branch returns true even when
            // every value it holds is NaN.
            if (technicalPoint.AdjustedResult != null)
            {
                // The major radius, minor radius and phi are copied only as a group, when none of
                // the three is NaN, so the outputs never mix a real angle with a missing radius.
                if (!double.IsNaN(technicalPoint.AdjustedResult.AbsoluteErrorEllipseMajorRadius)
                    && !double.IsNaN(technicalPoint.AdjustedResult.AbsoluteErrorEllipseMinorRadius)
                    && !double.IsNaN(technicalPoint.AdjustedResult.AbsoluteErrorEllipsePhi))
                {
                    majorRadius = technicalPoint.AdjustedResult.AbsoluteErrorEllipseMajorRadius;
                    minorRadius = technicalPoint.AdjustedResult.AbsoluteErrorEllipseMinorRadius;
                    phi = technicalPoint.AdjustedResult.AbsoluteErrorEllipsePhi;
                }

                // The height deviation is copied independently, so it can be set even when the
                // three ellipse values stay NaN, and the other way round.
                if (!double.IsNaN(technicalPoint.AdjustedResult.AbsoluteErrorEllipseStandardDeviationHeight))
                {
                    standardDeviationHeight = technicalPoint.AdjustedResult.AbsoluteErrorEllipseStandardDeviationHeight;
                }

                return true;
            }

            if (technicalPoint.Position == null)
            {
                return false;
            }

            // With no adjusted result, the position computes the ellipse and writes all four
            // outputs, replacing the NaN defaults. Its return value becomes the result.
            var flag = technicalPoint.Position.ComputeErrorEllipse(
                out majorRadius,
                out minorRadius,
                out standardDeviationHeight,
                out phi);

            return flag;
        }
    }
}
