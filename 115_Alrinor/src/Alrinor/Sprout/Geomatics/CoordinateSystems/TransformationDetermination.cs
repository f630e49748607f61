/*
 * Derives local-system quantities for a point: the convergence angle, the
 * ellipsoidal-to-orthometric height scale and the projection position scale. It also wraps the
 * classical 3D parameter determination for a one-point localization. The private helpers move
 * positions through a TransformationSetEvaluator and a ProjectionEvaluator, creating both per call
 * and disposing them in finally blocks. Failures come back as NaN or null rather than as
 * exceptions, so callers must check results before using them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Geomatics.CoordinateSystems.Native;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility;

using NLog;

namespace Alrinor.Sprout.Geomatics.CoordinateSystems
{
    using NativeCoordinateTypes;

    /// <summary>
    /// The transformation determination.
    /// </summary>
    public sealed unsafe partial class TransformationDetermination : ITransformationDetermination
    {
        /// <summary>
        /// NLog logger.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Calculates the orthometric convergence angle.
        /// </summary>
        /// <param name="technicalPoint">Input point.</param>
        /// <param name="transformationSet">Local transformation set.</param>
        /// <returns>Convergence angle value, NaN in case of errors.</returns>
        private static double CalculateConvergenceAngle(ITechnicalPoint technicalPoint, ITransformationSet transformationSet)
        {
            IPosition atLocalEllipsoidal = null;

            if ((technicalPoint != null) && (technicalPoint.Position != null) && (transformationSet != null))
            {
                // When the set has no ellipsoid of its own, one is taken from its projected
                // transformation parameters.
                IEllipsoid ellipsoid = transformationSet.Ellipsoid;
                if (ellipsoid == null)
                {
                    ITransformation projectedTransformation = transformationSet.ProjectedTransformation;
                    if (projectedTransformation != null)
                    {
                        if (projectedTransformation.TransformationParam is Onestep)
                        {
                            // A Onestep parameter set gives no ellipsoid here, so the deprecated
                            // WGS84 ellipsoid is used.
                            ellipsoid = Ellipsoid.WGS84EllipsoidDeprecated;
                        }

                        var twostep = projectedTransformation.TransformationParam as Twostep;
                        if (twostep != null)
                        {
                            ellipsoid = twostep.Ellipsoid;
                        }
                    }
                }
                
                // When the set has no projection, one is built from the projection parameters of a
                // Onestep or Twostep transformation.
                IProjection projection = transformationSet.Projection;
                if (projection == null)
                {
                    ITransformation projectedTransformation = transformationSet.ProjectedTransformation;
                    if (projectedTransformation != null)
                    {
                        var onestep = projectedTransformation.TransformationParam as Onestep;
                        if ((onestep != null) && (onestep.Projection != null))
                        {
                            string projectionName = onestep.OriginalProjectionName;
                            if (string.IsNullOrEmpty(projectionName))
                            {
                                // A set named "Site" with an empty original projection name gets a
                                // projection named "Site~Map".
                                projectionName = transformationSet.Name + "~Map";
                            }

                            projection = new Projection()
                            {
                                Name = projectionName,
                                ProjectionParam = onestep.Projection
                            };
                        }

                        var twostep = projectedTransformation.TransformationParam as Twostep;
                        if ((twostep != null) && (twostep.Projection != null))
                        {
                            string projectionName = twostep.OriginalProjectionName;
                            if (string.IsNullOrEmpty(projectionName))
                            {
                                projectionName = transformationSet.Name + "~Map";
                            }

                            projection = new Projection()
                            {
                                Name = projectionName,
                                ProjectionParam = twostep.Projection
                            };
                        }
                    }
                }

                // If either fallback fails, the angle cannot be computed and NaN is returned.
                if ((ellipsoid != null) && (projection != null))
                {
                    double convergenceAngle = double.NaN;

                    IProjectionEvaluator projectionEvaluator = null;
                    ITransformationSetEvaluator transformationSetEvaluator = null;
                    try
                    {
                        transformationSetEvaluator = new TransformationSetEvaluator(transformationSet);
                        atLocalEllipsoidal = null;
                        // DatumGrid and Polynomial sets first try a WGS84 ellipsoidal conversion.
                        // If that fails, or the set is of another kind, the short-circuit falls
                        // through to a local ellipsoidal conversion.
                        if ((((transformationSet.TransformationSetKind == TransformationSetKind.DatumGrid)
                            || (transformationSet.TransformationSetKind == TransformationSetKind.Polynomial))
                            && transformationSetEvaluator.ToWGS84Ellipsoidal(technicalPoint.Position, out atLocalEllipsoidal))
                            || transformationSetEvaluator.ToLocalEllipsoidal(technicalPoint.Position, out atLocalEllipsoidal))
                        {
                            projectionEvaluator = new ProjectionEvaluator(projection, ellipsoid);
                            if (projectionEvaluator.CanCalculateConvergence)
                            {
                                // Passes false with ellipsoidal X and Y, whereas
                                // CalculatePositionScale passes true with grid coordinates.
                                convergenceAngle = projectionEvaluator.CalculateConvergence(false, atLocalEllipsoidal.X, atLocalEllipsoidal.Y);
                            }
                        }
                    }
                    finally
                    {
                        // The evaluators are held through interfaces, so each is disposed only if
                        // its implementation supports IDisposable. The finally block does this
                        // even when a conversion throws.
                        if (transformationSetEvaluator != null)
                        {
                            var disposable = transformationSetEvaluator as IDisposable;
                            if (disposable != null)
                            {
                                disposable.Dispose();
                            }
                        }

                        if (projectionEvaluator != null)
                        {
                            var disposable = projectionEvaluator as IDisposable;
                            if (disposable != null)
                            {
                                disposable.Dispose();
                            }
                        }
                    }

                    // Still NaN when both conversions fail or the projection type cannot give a
                    // convergence angle.
                    return convergenceAngle;
                }

                return double.NaN;
            }

            return double.NaN;
        }

        /// <summary>
        /// Calculates the scale factor for transformation to orthometric height.
        /// </summary>
        /// <param name="ellipsoidalPosition">Local ellipsoidal position.</param>
        /// <param name="ellipsoid">The ellipsoid.</param>
        /// <returns>Scale factor from ellipsoidal to orthometric height, NaN in case of errors.</returns>
        private static double CalculateHeightScale(IPosition ellipsoidalPosition, IEllipsoid ellipsoid)
        {
            // Only ellipsoidal positions are used. X, Y and Z are passed as latitude, longitude
            // and ellipsoidal height, and the callee returns NaN for a null ellipsoid or any NaN
            // coordinate.
            if ((ellipsoidalPosition != null) && ellipsoidalPosition.IsEllipsoidal())
            {
                return ProjectionEvaluator.CalculateHeightScaleFactor(ellipsoidalPosition.GetX(), ellipsoidalPosition.GetY(), ellipsoidalPosition.GetZ(), ellipsoid);
            }

            return double.NaN;
        }

        /// <summary>
        /// Calculates the scale factor for the transformation position to orthometric height.
        /// </summary>
        /// <param name="position">Local position.</param>
        /// <param name="transformationSet">Local transformation set.</param>
        /// <returns>Scale factor for the transformation position to orthometric height, NaN in case of errors.</returns>
        private static double CalculatePositionScale(IPosition position, ITransformationSet transformationSet)
        {
            if ((position != null) && (transformationSet != null))
            {
                // The scale factor is computed from the local grid X and Y.
                IPosition atLocalGrid = ToLocalGrid(position, transformationSet);
                // Position scale needs grid X and Y, so a failed grid conversion gives NaN.
                if (atLocalGrid == null)
                {
                    // Failed to transform position to the local grid.
                    return double.NaN;
                }

                // Stays 1.0 when the projection type cannot compute a position scale, so
                // unsupported projections add no scaling instead of giving NaN.
                double positionScale = 1.0;

                IProjectionEvaluator projectionEvaluator = null;
                try
                {
                    // Uses the set's projection and ellipsoid directly, without the fallbacks that
                    // CalculateConvergenceAngle applies.
                    projectionEvaluator = new ProjectionEvaluator(transformationSet.Projection, transformationSet.Ellipsoid);
                    if (projectionEvaluator.CanCalculatePositionScaleFactor)
                    {
                        positionScale = projectionEvaluator.CalculatePositionScaleFactor(true, atLocalGrid.X, atLocalGrid.Y);
                    }
                }
                finally
                {
                    if (projectionEvaluator != null)
                    {
                        var disposable = projectionEvaluator as IDisposable;
                        if (disposable != null)
                        {
                            disposable.Dispose();
                        }
                    }
                }

                return positionScale;
            }

            return double.NaN;
        }

        /// <summary>
        /// Resets the destination residual of the list of <paramref name="controlPointPairs"/>.
        /// </summary>
        /// <param name="controlPointPairs">A list of control point pairs.</param>
        private static void ResetDestinationResiduals(IList<IControlPointPair> controlPointPairs)
        {
            // A null or empty list does nothing. Otherwise every pair afterwards reports a NaN
            // residual until one is set again.
            if ((controlPointPairs != null) && (controlPointPairs.Count > 0))
            {
                foreach (IControlPointPair current in controlPointPairs)
                {
                    current.DestinationResidual = Vector3D.NaN;
                }
            }
        }

        /// <summary>
        /// Transforms the given position into a local grid position.
        /// </summary>
        /// <param name="position">The source position.</param>
        /// <param name="transformationSet">The local transformation set.</param>
        /// <returns>A local grid position, or null in case of errors.</returns>
        private static IPosition ToLocalGrid(IPosition position, ITransformationSet transformationSet)
        {
            IPosition atLocalGrid = null;

            if ((position != null) && (transformationSet != null))
            {
                // Returns at once when the input already reads as a local grid, and skips creating
                // an evaluator.
                atLocalGrid = new Position(position);
                if (atLocalGrid.IsLocalGrid())
                {
                    // Already in the local grid.
                    return atLocalGrid;
                }

                ITransformationSetEvaluator transformationSetEvaluator = null;
                try
                {
                    transformationSetEvaluator = new TransformationSetEvaluator(transformationSet);
                    // The out value is overwritten by the evaluator, so it is forced to null on
                    // failure to keep the null-on-error contract.
                    if (transformationSetEvaluator.ToLocalGrid(position, out atLocalGrid) == false)
                    {
                        // Failed to transform position to the local grid.
                        atLocalGrid = null;
                    }
                }
                finally
                {
                    if (transformationSetEvaluator != null)
                    {
                        var disposable = transformationSetEvaluator as IDisposable;
                        if (disposable != null)
                        {
                            disposable.Dispose();
                        }
                    }
                }

                return atLocalGrid;
            }

            return null;
        }

        /// <summary>
        /// Transforms the given position into a local ellipsoidal position.
        /// </summary>
        /// <param name="position">The source position.</param>
        /// <param name="transformationSet">The local transformation set.</param>
        /// <returns>A local ellipsoidal position, or null in case of errors.</returns>
        private static IPosition ToLocalEllipsoidal(IPosition position, ITransformationSet transformationSet)
        {
            IPosition atLocalEllipsoidal = null;

            if ((position != null) && (transformationSet != null))
            {
                atLocalEllipsoidal = new Position(position);
                // Returns at once when the input is already local ellipsoidal. Otherwise it
                // follows the same evaluate, null-on-failure and dispose pattern as ToLocalGrid.
                if (atLocalEllipsoidal.IsLocalEllipsoidal())
                {
                    // Already in the local ellipsoidal.
                    return atLocalEllipsoidal;
                }

                ITransformationSetEvaluator transformationSetEvaluator = null;
                try
                {
                    transformationSetEvaluator = new TransformationSetEvaluator(transformationSet);
                    if (transformationSetEvaluator.ToLocalEllipsoidal(position, out atLocalEllipsoidal) == false)
                    {
                        // Failed to transform position to the local ellipsoidal.
                        atLocalEllipsoidal = null;
                    }
                }
                finally
                {
                    if (transformationSetEvaluator != null)
                    {
                        var disposable = transformationSetEvaluator as IDisposable;
                        if (disposable != null)
                        {
                            disposable.Dispose();
                        }
                    }
                }

                return atLocalEllipsoidal;
            }

            return null;
        }
        
                        
        /// <inheritdoc />
        public bool TryDetermineClassical3DOnePointLocalization(
            IList<IControlPointPair> controlPointPairs, IEllipsoid ellipsoid, IProjection projection,
            IGeoidModel geoidModel, Dom.CoordinateSystems.ICscsModel cscsModel,
            IHelmert3D transformationParameters)
        {
            // A null target is logged and rejected before anything else runs.
            if (transformationParameters == null)
            {
                string message = "Invalid transformation parameters definition.";
                Logger.Error(string.Format("{0} ({1}, {2})", message, 165, "Alrinor::Sprout::Geomatics::CoordinateSystems::TransformationDetermination::TryDetermineClassical3DOnePointLocalization"));

                return false;
            }

            // ModelKind is set before the determination, so it is already Oscu1D even if the
            // determination below fails. The determination solves for all three shifts, all three
            // rotations and scale.
            transformationParameters.ModelKind = TransformationModelKind.Oscu1D;

            // Calculate standard transformation parameters.
            if (TryDetermineClassical3D(controlPointPairs, TransformationCalculationOptions.ShiftX | TransformationCalculationOptions.ShiftY | TransformationCalculationOptions.ShiftZ | TransformationCalculationOptions.RotationX | TransformationCalculationOptions.RotationY | TransformationCalculationOptions.RotationZ | TransformationCalculationOptions.Scale,
                ellipsoid, projection, geoidModel, cscsModel, transformationParameters) == false)
            {
                return false;
            }

            // After a successful fit the shift, rotation and scale values stay, but the standard
            // deviations and variance are set to NaN so no precision figures are reported.
            transformationParameters.StandardDeviationShift = Vector3D.NaN;
            transformationParameters.StandardDeviationRotation = Vector3D.NaN;
            transformationParameters.StandardDeviationScale = double.NaN;
            transformationParameters.Variance = double.NaN;

            return true;
        }
    } // TransformationDetermination
} // Alrinor.Sprout.Geomatics.CoordinateSystems
