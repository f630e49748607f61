/*
 * Determines transformation parameters from control point pairs. The 2D Helmert, 2D affine and
 * local 3D Helmert fits use the shared Solve helper. It flattens the pairs into arrays, calls a
 * native least-squares solver, and writes a residual back to every pair. The caller then copies
 * the solver's fixed-layout result array into the parameter object. The classical 3D fit reuses
 * the local 3D Helmert when there is no projection and all positions are cartesian. The remaining
 * models only query the native engine by name and log an error when it reports failure.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.CoordinateSystems.Native;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Geomatics.CoordinateSystems
{
    /// <summary>
    /// The determinations that run in the native engine's solver. The 2D similarity and affine and the 3D
    /// similarity (local, and classical without a projection on cartesian positions) are solved over the used
    /// pairs and written back with every pair's residual; the other models log that the engine is missing and
    /// return false.
    /// </summary>
    public sealed partial class TransformationDetermination
    {
        public bool TryDetermineAffine2D(IList<IControlPointPair> controlPointPairs, IAffine2D transformationParameters)
        {
            // The solver fills twelve values: barycentre X and Y at 0–1, the A row at 2–4, the B
            // row at 5–7, the variance at 8 and standard deviations at 9–11.
            var result = new double[12];
            // A null parameter object fails before any solving, so the pair residuals are left
            // untouched.
            if (transformationParameters == null || !Solve(controlPointPairs, 2, NativeTransformationDetermination.SolveAffine2D, result))
            {
                return false;
            }

            transformationParameters.Barycentre = new Vector2D(result[0], result[1]);
            transformationParameters.A = new Vector3D(result[2], result[3], result[4]);
            transformationParameters.B = new Vector3D(result[5], result[6], result[7]);
            transformationParameters.Variance = result[8];
            transformationParameters.StandardDeviationBarycentre = new Vector2D(result[9], result[9]);
            transformationParameters.StandardDeviationA = new Vector3D(result[9], result[10], result[11]);
            transformationParameters.StandardDeviationB = new Vector3D(result[9], result[10], result[11]);
            return true;
        }

        public bool TryDetermineClassical3D(IList<IControlPointPair> controlPointPairs, TransformationCalculationOptions transformationCalculationOptions, IEllipsoid ellipsoid, IProjection projection, IGeoidModel geoidModel, ICscsModel cscsModel, IHelmert3D transformationParameters)
        {
            // Without a projection the destination is the local cartesian frame itself; a projection needs the engine.
            if (projection != null || controlPointPairs == null
                || controlPointPairs.Any(pair => !pair.DestinationPoint.Position.IsLocalCartesian() || !(pair.SourcePoint.Position.IsWGS84Cartesian() || pair.SourcePoint.Position.IsLocalCartesian())))
            {
                // This path is taken for any projection, a null pair list, a pair whose
                // destination is not local cartesian, or a pair whose source is neither WGS84 nor
                // local cartesian. The native engine is then queried by model name only.
                return Solve("Classical3D");
            }

            // With cartesian positions and no projection, the classical fit reduces to the local
            // 3D Helmert over the same pairs and options.
            return this.TryDetermineLocalHelmert3D(controlPointPairs, transformationCalculationOptions, transformationParameters);
        }

        public bool TryDetermineHelmert2D(IList<IControlPointPair> controlPointPairs, TransformationCalculationOptions transformationCalculationOptions, IHelmert2D transformationParameters)
        {
            // Ten values: rotation origin at 0–1, shift at 2–3, rotation at 4, scale at 5,
            // variance at 6, then the standard deviations of shift at 7, rotation at 8 and scale
            // at 9.
            var result = new double[10];
            if (transformationParameters == null || !Solve(controlPointPairs, 2, NativeTransformationDetermination.SolveHelmert2D, result))
            {
                return false;
            }

            transformationParameters.RotationOrigin = new Vector2D(result[0], result[1]);
            transformationParameters.Shift = new Vector2D(result[2], result[3]);
            transformationParameters.Rotation = result[4];
            transformationParameters.Scale = result[5];
            transformationParameters.Variance = result[6];
            // The rotation origin has no deviation of its own in the result array, so it is
            // reported as zero.
            transformationParameters.StandardDeviationRotationOrigin = new Vector2D(0, 0);
            transformationParameters.StandardDeviationShift = new Vector2D(result[7], result[7]);
            transformationParameters.StandardDeviationRotation = result[8];
            transformationParameters.StandardDeviationScale = result[9];
            return true;
        }

        public bool TryDetermineLocalHelmert3D(IList<IControlPointPair> controlPointPairs, TransformationCalculationOptions transformationCalculationOptions, IHelmert3D transformationParameters)
        {
            // Fourteen values: origin at 0–2, shift at 3–5, rotation angles at 6–8, scale at 9,
            // variance at 10, then one deviation each for shift at 11, rotation at 12 and scale at
            // 13, each copied to all three axes.
            var result = new double[14];
            if (transformationParameters == null || !Solve(controlPointPairs, 3, NativeTransformationDetermination.SolveHelmert3D, result))
            {
                return false;
            }

            transformationParameters.RotationOrigin = new Vector3D(result[0], result[1], result[2]);
            transformationParameters.Shift = new Vector3D(result[3], result[4], result[5]);
            transformationParameters.Rotation = new Vector3D(result[6], result[7], result[8]);
            transformationParameters.Scale = result[9];
            transformationParameters.Variance = result[10];
            transformationParameters.StandardDeviationRotationOrigin = new Vector3D(0, 0, 0);
            transformationParameters.StandardDeviationShift = new Vector3D(result[11], result[11], result[11]);
            transformationParameters.StandardDeviationRotation = new Vector3D(result[12], result[12], result[12]);
            transformationParameters.StandardDeviationScale = result[13];
            return true;
        }

        /// <summary>
        /// These models have no managed solve. The pairs and parameter objects are not read, and
        /// the result is whatever the native engine reports for the model name.
        /// </summary>
        public bool TryDetermineOneStep(IList<IControlPointPair> controlPointPairs, TransformationCalculationOptions transformationCalculationOptions, bool isHeightCalculationAveragePlane, IGeoidModel geoidModel, IOnestep transformationParameters) => Solve("OneStep");

        public bool TryDetermineOneStepOnePointLocalization(IList<IControlPointPair> controlPointPairs, RotationDeterminationParam rotationDeterminationParam, ScaleDeterminationParam scaleDeterminationParam, IGeoidModel geoidModel, IOnestep transformationParameters) => Solve("OneStepOnePointLocalization");

        public bool TryDetermineQuickGround(ScaleDeterminationParam scaleDeterminationParam, bool isScaleDeterminationPositionFixed, Vector2D offset, IGeoidModel geoidModel, ITwostep transformationParameters) => Solve("QuickGround");

        public bool TryDetermineTwoStep(IList<IControlPointPair> controlPointPairs, TransformationCalculationOptions transformationCalculationOptions, bool isHeightCalculationAveragePlane, IGeoidModel geoidModel, ITwostep transformationParameters) => Solve("TwoStep");

        public bool TryDetermineTwoStepOnePointLocalization(IList<IControlPointPair> controlPointPairs, RotationDeterminationParam rotationDeterminationParam, ScaleDeterminationParam scaleDeterminationParam, IGeoidModel geoidModel, ITwostep transformationParameters) => Solve("TwoStepOnePointLocalization");

        /// <summary>
        /// Hands the pairs' coordinates (x, y and, in 3D, z) to a native solve and writes its residuals back to the pairs.
        /// A pair takes part unless its usage leaves it out of the position (height only, check point, excluded).
        /// </summary>
        private static bool Solve(IList<IControlPointPair> controlPointPairs, int dimension, System.Func<double[], double[], bool[], double[], double[], bool> solve, double[] result)
        {
            if (controlPointPairs == null)
            {
                return false;
            }

            // Coordinates are packed pair by pair. Example: dimension 2 and three pairs give
            // arrays of six, with pair 1 at indices 2 and 3.
            int count = controlPointPairs.Count;
            double[] source = new double[dimension * count], destination = new double[dimension * count], residuals = new double[dimension * count];
            bool[] used = new bool[count];
            for (int i = 0; i < count; i++)
            {
                // A pair missing either position keeps zero coordinates and used false, so the
                // solver skips it, but it still receives a residual below.
                IPosition from = controlPointPairs[i].SourcePoint?.Position, to = controlPointPairs[i].DestinationPoint?.Position;
                if (from == null || to == null)
                {
                    continue;
                }

                // All three coordinates are read even in 2D, but only the first dimension values
                // are copied into the arrays.
                double[] a = { from.X, from.Y, from.Z }, b = { to.X, to.Y, to.Z };
                for (int j = 0; j < dimension; j++)
                {
                    source[dimension * i + j] = a[j];
                    destination[dimension * i + j] = b[j];
                }

                // The NaN test covers only the copied coordinates, so a NaN height does not drop a
                // pair from a 2D fit.
                used[i] = IsUsedForPosition(controlPointPairs[i].ControlPointUsage) && !a.Take(dimension).Concat(b.Take(dimension)).Any(double.IsNaN);
            }

            // The solver receives every pair together with the used mask, so its indices line up
            // with controlPointPairs for the residual write-back.
            if (!solve(source, destination, used, result, residuals))
            {
                // The count in the message is the number of pairs marked used, not the size of the
                // list.
                Logger.Error("The transformation could not be determined from {0} used control point pairs.", used.Count(u => u));
                return false;
            }

            for (int i = 0; i < count; i++)
            {
                // Every pair gets a residual whether it was used or not; in 2D the Z residual is
                // set to zero.
                controlPointPairs[i].DestinationResidual = new Vector3D(residuals[dimension * i], residuals[dimension * i + 1], dimension == 3 ? residuals[dimension * i + 2] : 0);
            }

            return true;
        }

        private static bool IsUsedForPosition(ControlPointUsage usage)
        {
            // These usages leave a pair out of the position fit. Every other value, including any
            // not listed here, counts as used.
            switch (usage)
            {
                case ControlPointUsage.None:
                case ControlPointUsage.Height:
                case ControlPointUsage.Unavailable:
                case ControlPointUsage.Excluded:
                case ControlPointUsage.Ignored:
                case ControlPointUsage.UseAsCheckPoint:
                case ControlPointUsage.UseAsHeightCheckPoint:
                case ControlPointUsage.UseAsHeightControlPoint:
                case ControlPointUsage.Vertical:
                    return false;
                default:
                    return true;
            }
        }

        private static bool Solve(string model)
        {
            // The native engine's answer is returned as it is; only a false result is logged.
            if (NativeTransformationDetermination.Solve(model))
            {
                return true;
            }
            Logger.Error("The {0} determination needs the native coordinate engine, which is not available.", model);
            return false;
        }
    }
}
