using System;

using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Dom
{
    public static class PointRoleExtensions
    {
        #region Methods

        /// <summary>
        /// Checks whether the <paramref name="pointRole"/> denotes a least square adjusted point (one-, two-, or three-dimensional)
        /// </summary>
        /// <param name="pointRole">PointRole to be examined</param>
        /// <returns>True, if <paramref name="pointRole"/> denotes a least square adjusted point (one-, two-, or three-dimensional), <c>false</c> otherwise</returns>
        public static bool IsAdjustedLeastSquare(this PointRole pointRole)
        {
            // The generic AdjustedLeastSquare role lies outside the numeric span, so it is checked
            // on its own. The 2D and 1D checks below do the same.
            if (pointRole == PointRole.AdjustedLeastSquare)
                return true;

            // Relies on the declaration order of the enum values: everything declared from
            // AdjustedLeastSquare1D through AdjustedLeastSquare2D_1D counts as adjusted. Inserting
            // a member inside that span changes the result.
            return pointRole >= PointRole.AdjustedLeastSquare1D && pointRole <= PointRole.AdjustedLeastSquare2D_1D;
        }

        /// <summary>
        /// Checks whether the <paramref name="pointRole"/> denotes a one-dimensional or horizontal least square adjusted point (including one-dimensional parts of 2D1D points)
        /// </summary>
        /// <param name="pointRole">PointRole to be examined</param>
        /// <returns>True, if <paramref name="pointRole"/> denotes a one-dimensional or horizontal least square adjusted point (including one-dimensional parts of 2D1D points), <c>false</c> otherwise</returns>
        public static bool IsAdjustedLeastSquare2D(this PointRole pointRole)
        {
            if (pointRole == PointRole.AdjustedLeastSquare)
                return true;

            // A range over enum values, so AdjustedLeastSquare1D_2D counts here only if it is
            // declared between AdjustedLeastSquare2D and AdjustedLeastSquare2D_1D.
            return pointRole >= PointRole.AdjustedLeastSquare2D && pointRole <= PointRole.AdjustedLeastSquare2D_1D;
        }

        /// <summary>
        /// Checks whether the <paramref name="pointRole"/> denotes a one-dimensional or vertical least square adjusted point (including vertical parts of 2D1D points)
        /// </summary>
        /// <param name="pointRole">PointRole to be examined</param>
        /// <returns>True, if <paramref name="pointRole"/> denotes a one-dimensional or vertical least square adjusted point (including one-dimensional parts of 2D1D points), <c>false</c> otherwise</returns>
        public static bool IsAdjustedLeastSquare1D(this PointRole pointRole)
        {
            // The exact 1D value and the mixed 1D_2D and 2D_1D roles match.
            if (pointRole == PointRole.AdjustedLeastSquare)
                return true;
            else
                return pointRole == PointRole.AdjustedLeastSquare1D
                    || pointRole == PointRole.AdjustedLeastSquare1D_2D
                    || pointRole == PointRole.AdjustedLeastSquare2D_1D;
        }

        /// <summary>
        /// Checks whether the <paramref name="pointRole"/> denotes any kind of control point
        /// </summary>
        /// <param name="pointRole">PointRole to be examined</param>
        /// <returns>True, if <paramref name="pointRole"/> denotes a control point, <c>false</c> otherwise</returns>
        public static bool IsControl(this PointRole pointRole)
        {
            // The range 140 to 152 is inclusive at both ends and covers the fixed control range
            // 150 to 152.
            if ((int)pointRole >= 140 && (int)pointRole <= 152)
                return true;

            return false;
        }

        /// <summary>
        /// Checks whether the <paramref name="pointRole"/> denotes a fixed control point
        /// </summary>
        /// <param name="pointRole">PointRole to be examined</param>
        /// <returns>True, if <paramref name="pointRole"/> denotes a fixed control point, <c>false</c> otherwise</returns>
        public static bool IsControlFixed(this PointRole pointRole)
        {
            // Both bounds are inclusive, so 150, 151 and 152 all match.
            if ((int)pointRole >= 150 && (int)pointRole <= 152)
                return true;

            return false;
        }

        /// <summary>
        /// Two separate inclusive ranges: 100 to 109, and 1084 to 1088.
        /// </summary>
        public static bool IsGnssMeasured(this PointRole pointRole)
        {
            if ((int)pointRole >= 100 && (int)pointRole <= 109)
                return true;

            if ((int)pointRole >= 1084 && (int)pointRole <= 1088)
                return true;

            return false;
        }

        /// <summary>
        /// Checks whether the <paramref name="pointRole"/> denotes a levelling measurement
        /// </summary>
        /// <param name="pointRole">PointRole to be examined</param>
        /// <returns>True, if <paramref name="pointRole"/> denotes a levelling measurement, <c>false</c> otherwise</returns>
        public static bool IsLevelMeasured(this PointRole pointRole)
        {
            if ((int)pointRole >= 80 && (int)pointRole <= 81)
                return true;

            return false;
        }

        /// <summary>
        /// Checks whether the <paramref name="pointRole"/> denotes a measurement
        /// </summary>
        /// <param name="pointRole">PointRole to be examined</param>
        /// <returns>True, if <paramref name="pointRole"/> denotes a measurement, <c>false</c> otherwise</returns>
        public static bool IsMeasured(this PointRole pointRole)
        {
            // The upper bound 110 is exclusive, so the range 70 to 109 covers the levelling (80 to
            // 81), TPS (90 to 92) and GNSS 100 to 109 ranges. The three named GNSS roles below lie
            // outside that span and are added one by one.
            if ((int)pointRole >= 70 && (int)pointRole < 110)
                return true;

            // The value 1084 to 1088 range in IsGnssMeasured is not fully covered here; only these
            // listed roles are.
            if (pointRole == PointRole.GNSSPhaseMeasuredPPPConverged)
                return true;

            if (pointRole == PointRole.GNSSPhaseMeasuredPPPConverging)
                return true;

            if (pointRole == PointRole.GNSSPhaseMeasuredPPXRTK)
                return true;

            return false;
        }

        /// <summary>
        /// These checks compare exact values, so adding a new post-processed role requires adding
        /// it here too.
        /// </summary>
        public static bool IsGnssMeasuredPP(this PointRole pointRole)
        {
            if (pointRole == PointRole.GNSSMeasuredPP)
                return true;

            if (pointRole == PointRole.GNSSCodeMeasuredPP)
                return true;

            if (pointRole == PointRole.GNSSFloatMeasuredPP)
                return true;

            if (pointRole == PointRole.GNSSPhaseMeasuredPP)
                return true;

            if (pointRole == PointRole.GNSSPhaseMeasuredPPXRTK)
                return true;

            return false;
        }

        /// <summary>
        /// Only the converging and converged PPP roles match.
        /// </summary>
        public static bool IsGnssPhaseMeasuredPPP(this PointRole pointRole)
        {
            if (pointRole == PointRole.GNSSPhaseMeasuredPPPConverged)
                return true;

            if (pointRole == PointRole.GNSSPhaseMeasuredPPPConverging)
                return true;

            return false;
        }

        /// <summary>
        /// The PPP roles count as RTK here as well, so a role can satisfy this check and
        /// IsGnssPhaseMeasuredPPP at the same time.
        /// </summary>
        public static bool IsGnssMeasuredRTK(this PointRole pointRole)
        {
            if (pointRole == PointRole.GNSSMeasuredRTK)
                return true;

            if (pointRole == PointRole.GNSSCodeMeasuredRTK)
                return true;

            if (pointRole == PointRole.GNSSFloatMeasuredRTK)
                return true;

            if (pointRole == PointRole.GNSSPhaseMeasuredRTK)
                return true;

            if (pointRole == PointRole.GNSSPhaseMeasuredPPPConverged)
                return true;

            if (pointRole == PointRole.GNSSPhaseMeasuredPPPConverging)
                return true;

            if (pointRole == PointRole.GNSSPhaseMeasuredXRTK)
                return true;

            return false;
        }

        /// <summary>
        /// Checks whether the <paramref name="pointRole"/> denotes a setup
        /// </summary>
        /// <param name="pointRole">PointRole to be examined</param>
        /// <returns>True, if <paramref name="pointRole"/> denotes a setup, <c>false</c> otherwise</returns>
        public static bool IsSetup(this PointRole pointRole)
        {
            // The range is 130 to 139; 140 belongs to the control range.
            if ((int)pointRole >= 130 && (int)pointRole < 140)
                return true;

            return false;
        }

        /// <summary>
        /// Checks to which <see cref="PointRoleCategory"/> the <see cref="PointRole"/> belongs
        /// </summary>
        /// <param name="role">PointRole the check</param>
        /// <returns>The belonging <see cref="PointRoleCategory"/></returns>
        public static PointRoleCategory Category(this PointRole role)
        {
            // Every enum value must be listed or fall into the default branch, otherwise the call
            // throws. Any new PointRole member needs a case here.
            switch (role)
            {
                case PointRole.Unknown:
                case PointRole.New:
                case PointRole.Navigated:
                case PointRole.SPP:
                case PointRole.Calculated:
                    return PointRoleCategory.Others;

                case PointRole.Measured:
                case PointRole.Scanned:
                case PointRole.Offset:
                case PointRole.Automatic:
                case PointRole.LevelMeasured:
                case PointRole.TPSMeasured:
                case PointRole.TPSMeasuredReflector:
                case PointRole.TPSMeasuredReflectorless:
                case PointRole.GNSSMeasured:
                case PointRole.GNSSMeasuredPP:
                case PointRole.GNSSMeasuredRTK:
                case PointRole.GNSSCodeMeasuredPP:
                case PointRole.GNSSCodeMeasuredRTK:
                case PointRole.GNSSFloatMeasuredPP:
                case PointRole.GNSSFloatMeasuredRTK:
                case PointRole.GNSSPhaseMeasuredPP:
                case PointRole.GNSSPhaseMeasuredRTK:
                case PointRole.GNSSPhaseMeasuredXRTK:
                case PointRole.GNSSPhaseMeasuredPPPConverging:
                case PointRole.GNSSPhaseMeasuredPPPConverged:
                case PointRole.GNSSPhaseMeasuredPPXRTK:
                    return PointRoleCategory.Measured;

                case PointRole.LevelMeasuredReduced:
                case PointRole.TPSMeasuredReduced:
                    return PointRoleCategory.Reduced;

                case PointRole.Averaged:
                    return PointRoleCategory.Averaged;

                case PointRole.Control:
                    return PointRoleCategory.Control;

                case PointRole.Setup:
                case PointRole.LevelSetup:
                case PointRole.TPSSetup:
                case PointRole.GNSSSetup:
                    return PointRoleCategory.Setup;

                case PointRole.Adjusted:
                case PointRole.AdjustedTraverse:
                case PointRole.AdjustedLeastSquare:
                case PointRole.AdjustedLevel:
                case PointRole.AdjustedLeastSquare1D:
                case PointRole.AdjustedLeastSquare2D:
                case PointRole.AdjustedLeastSquare1D_2D:
                case PointRole.AdjustedLeastSquare2D_1D:
                    return PointRoleCategory.Adjusted;

                // Values with no case are mapped to Control only when they fall in the fixed
                // control range 150 to 152. Anything else throws NotImplementedException with the
                // role in the message.
                default:
                    if (role.IsControlFixed())
                        return PointRoleCategory.Control;

                    throw new NotImplementedException(string.Format(Properties.Resources.NOT_Not_implemented, role));
            }
        }

        /// <summary>
        /// Checks whether the <paramref name="pointRole"/> denotes a TPS measurement
        /// </summary>
        /// <param name="pointRole">PointRole to be examined</param>
        /// <returns>True, if <paramref name="pointRole"/> denotes a TPS measurement, <c>false</c> otherwise</returns>
        public static bool IsTpsMeasured(this PointRole pointRole)
        {
            // The upper bound is exclusive, so the values are 90, 91 and 92.
            if ((int)pointRole >= 90 && (int)pointRole < 93)
                return true;

            return false;
        }

        #endregion Methods

        /// <summary>
        /// Provides relational less than operator for <see cref="Alrinor.Sprout.Dom.PointRole"/> objects.
        /// </summary>
        /// <param name="pointRole">Self reference</param>
        /// <param name="comperand">Pointrole to compare against</param>
        /// <returns>Returns <c>true</c> if <paramref name="pointRole"/> is logically less than <paramref name="comperand"/>.</returns>
        public static bool IsLessThan(this PointRole pointRole, PointRole comperand) => PointRoleComparer.Instance.Compare(pointRole, comperand) < 0;
    }
}
