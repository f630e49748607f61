using System;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Utility;
using NLog;
using IPosition = Alrinor.Sprout.Dom.IPosition;

namespace Alrinor.Sprout.Geomatics.Math
{
    /// <summary>
    /// Holder class for arc computation.
    /// </summary>
    public static partial class CogoArcCalculation
    {
        /// <summary>
        /// The logger is created once for the whole class and is shared by every method in it.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// This computes Circular Arc given 2 points and a radius. It takes an optional
        /// offset position to compute the Right Offset distance and the Arc distance.
        /// </summary>
        /// <param name="transformationSetProvider">The transformation set provider instantiated
        /// by the consuming application.</param>
        /// <param name="firstPosition">The first position defining an arc.</param>
        /// <param name="secondPosition">The second position defining an arc.</param>
        /// <param name="radius">The radius of an arc to compute.</param>
        /// <param name="isClockwise">A indicator of how an Arc is to be computed. True if clockwise
        /// type is defined. False otherwise.</param>
        /// <param name="offsetPosition">The offset position entered to reference the arc computed
        /// from the first and second positions.</param>
        /// <param name="cogoDistanceKind">Computed planar xyz distances.</param>
        /// <param name="basePosition">When this method returns, the base position of the arc.</param>
        /// <param name="centerPosition">When this method returns, the center position of the arc.</param>
        /// <param name="arcDistance">When this method returns, the distance along the arc from start to
        /// the offset position.</param>
        /// <param name="offsetRight">When this method returns, the perpendicular right offset distance from
        /// the arc to the offset position.</param>
        /// <returns>True if successful and false otherwise.</returns>
        public static bool ComputeArcBasePosition( ITransformationSetProvider transformationSetProvider,
                                                   DataSourcedPosition firstPosition,
                                                   DataSourcedPosition secondPosition,
                                                   double radius,
                                                   bool isClockwise,
                                                   DataSourcedPosition offsetPosition,
                                                   CogoDistanceKind cogoDistanceKind,
                                                   out IPosition basePosition,
                                                   out IPosition centerPosition,
                                                   out double arcDistance,
                                                   out double offsetRight)
        {
            // The out distances are set to NaN before the guard, so they hold NaN on the rejected
            // path. When the guard passes, the called overload assigns them.
            arcDistance = double.NaN;
            offsetRight = double.NaN;
            // Every reference argument must be non-null and the radius must not be NaN before the
            // positions are unwrapped. A zero, negative or infinite radius is not rejected here
            // and goes on to the called overload.
            if (null != transformationSetProvider && null != firstPosition && null != secondPosition &&
                null != offsetPosition && !double.IsNaN(radius))
            {
                // Each position is split into its data source and raw position so the overload can
                // work with coordinates of known origin. The out values are exactly what that
                // overload writes.
                return ComputeArcBasePosition(transformationSetProvider,
                                              firstPosition.DataSource,
                                              firstPosition.Position,
                                              secondPosition.DataSource,
                                              secondPosition.Position,
                                              radius,
                                              isClockwise,
                                              offsetPosition.DataSource,
                                              offsetPosition.Position,
                                              cogoDistanceKind,
                                              out basePosition,
                                              out centerPosition,
                                              out arcDistance,
                                              out offsetRight);
            }

            // The positions are assigned only on the rejected path, because the call above covers
            // them when the guard passes. A null base and centre together with a false return mark
            // the failure.
            basePosition = null;
            centerPosition = null;
            // Callers must test the return value, since a false result leaves every distance NaN
            // and both positions null.
            return false;
        }

        /// <summary>
        /// This computes a circular arc given 3 points defined on the circular arc from search,
        /// state indicator of a 3-point arc and a control point. The control point is used to compute the arc
        /// distance and the right offset distance. It returns the base or the first position
        /// orientation or the first point in the search, the center position, the radius, the clockwise indicator, the
        /// arc distance and the right offset distance.
        /// </summary>
        /// <param name="transformationSetProvider">The transformation set provider instantiated
        /// by the consuming application.</param>
        /// <param name="firstPosition">The first position defined on an arc.</param>
        /// <param name="secondPosition">The second position defined on an arc.</param>
        /// <param name="thirdPosition">The third position defined on an arc.</param>
        /// <param name="offsetPosition">The offset position entered to reference the arc computed
        /// from the first and second positions.</param>
        /// <param name="cogoDistanceKind">Computed planar xyz distances.</param>
        /// <param name="basePosition">When this method returns, the base position of the arc.</param>
        /// <param name="centerPosition">When this method returns, the center position of the arc.</param>
        /// <param name="radius">When this method returns, the radius of an arc to compute.</param>
        /// <param name="isClockwise">When this method returns, a indicator of how an Arc is to be
        /// computed. True if clockwise type is defined. False otherwise.</param>
        /// <param name="arcDistance">When this method returns, the  distance along the arc from start to
        /// the offset position.</param>
        /// <param name="offsetRight">When this method returns, the perpendicular right offset distance from
        /// the arc to the offset position.</param>
        /// <returns>True if successful and false otherwise.</returns>
        public static bool ComputeArcBasePosition( ITransformationSetProvider transformationSetProvider,
                                                   DataSourcedPosition firstPosition,
                                                   DataSourcedPosition secondPosition,
                                                   DataSourcedPosition thirdPosition,
                                                   DataSourcedPosition offsetPosition,
                                                   CogoDistanceKind cogoDistanceKind,
                                                   out IPosition basePosition,
                                                   out IPosition centerPosition,
                                                   out double radius,
                                                   out bool isClockwise,
                                                   out double arcDistance,
                                                   out double offsetRight)
        {
            // The check covers only the four positions, and the provider is passed on as given. A
            // null position would fail while being unwrapped into its data source and raw
            // position, so it is rejected here.
            if (null != firstPosition && null != secondPosition && null != thirdPosition && null != offsetPosition)
            {
                // The three arc points and the offset point are unwrapped in this order. The
                // radius, direction, base and centre all come from the first three points, and the
                // offset point is then measured against that arc.
                return ComputeArcBasePosition(transformationSetProvider,
                                              firstPosition.DataSource,
                                              firstPosition.Position,
                                              secondPosition.DataSource,
                                              secondPosition.Position,
                                              thirdPosition.DataSource,
                                              thirdPosition.Position,
                                              offsetPosition.DataSource,
                                              offsetPosition.Position,
                                              cogoDistanceKind,
                                              out basePosition,
                                              out centerPosition,
                                              out radius,
                                              out isClockwise,
                                              out arcDistance,
                                              out offsetRight);
            }

            // On rejection every out value is set here, because none of them was set before the
            // guard.
            basePosition = null;
            centerPosition = null;
            // A NaN radius marks that no arc was computed. It also matches what the two-point
            // overloads reject as an input radius.
            radius = double.NaN;
            // False here does not mean the arc runs counter-clockwise. It is only a default, and
            // it is meaningful only when the method returns true.
            isClockwise = false;
            // Both distances are NaN on failure, the same as the two-point overload leaves them.
            arcDistance = double.NaN;
            offsetRight = double.NaN;
            return false;
        }

        /// <summary>
        /// This computes the offset position from the given first position, second position, radius, clockwise,
        /// arc distance and offset right.
        /// </summary>
        /// <param name="transformationSetProvider">The transformation set provider instantiated
        /// by the consuming application.</param>
        /// <param name="firstPosition">The first position defined on an arc.</param>
        /// <param name="secondPosition">The second position defined on an arc.</param>
        /// <param name="radius">The radius of an arc to compute.</param>
        /// <param name="isClockwise">A indicator of how an Arc is to be computed. True if clockwise
        /// type is defined. False otherwise.</param>
        /// <param name="arcDistance">the  distance along the arc from start to
        /// the offset position.</param>
        /// <param name="offsetRight">The perpendicular right offset distance from
        /// the arc to the offset position.</param>
        /// <param name="cogoDistanceKind">Computed planar xyz distances.</param>
        /// <param name="offsetPosition">When this method returns, the offset position computed
        /// from the first and second positions.</param>
        /// <returns>True if successful and false otherwise.</returns>
        public static bool ComputeArcOffsetPosition( ITransformationSetProvider transformationSetProvider,
                                                     DataSourcedPosition firstPosition,
                                                     DataSourcedPosition secondPosition,
                                                     double radius,
                                                     bool isClockwise,
                                                     double arcDistance,
                                                     double offsetRight,
                                                     CogoDistanceKind cogoDistanceKind,
                                                     out IPosition offsetPosition)
        {
            // The radius, arc distance and right offset must all be non-NaN, and the provider and
            // both positions must be non-null. Zero is allowed for the distances, so an arc
            // distance of 0 and a right offset of 0 ask for the start point of the arc itself.
            if (null != transformationSetProvider && null != firstPosition && null != secondPosition &&
                !double.IsNaN(radius) && !double.IsNaN(arcDistance) && !double.IsNaN(offsetRight))
            {
                // The arc distance is measured along the arc from its start. A positive right
                // offset places the point on the right side of the direction of travel, and a
                // negative one places it on the left.
                return ComputeArcOffsetPosition(transformationSetProvider,
                                                firstPosition.DataSource,
                                                firstPosition.Position,
                                                secondPosition.DataSource,
                                                secondPosition.Position,
                                                radius,
                                                isClockwise,
                                                arcDistance,
                                                offsetRight,
                                                cogoDistanceKind,
                                                out offsetPosition);
            }

            // The position is null only when the guard fails. Callers should check the return
            // value rather than test for null alone.
            offsetPosition = null;
            return false;
        }

        /// <summary>
        /// This computes the offset position given 3 defined points from an Arc feature, arc distance and offset right.
        /// </summary>
        /// <param name="transformationSetProvider">The transformation set provider instantiated
        /// by the consuming application.</param>
        /// <param name="firstPosition">The first position defined on an arc.</param>
        /// <param name="secondPosition">The second position defined on an arc.</param>
        /// <param name="thirdPosition">The third position defined on an arc.</param>
        /// <param name="arcDistance">The distance along the arc from start to
        /// the offset position.</param>
        /// <param name="offsetRight">The perpendicular right offset distance from
        /// the arc to the offset position.</param>
        /// <param name="cogoDistanceKind">Computed planar xyz distances.</param>
        /// <param name="offsetPosition">When this method returns, the offset position computed
        /// from the first and second positions.</param>
        /// <returns>True if successful and false otherwise.</returns>
        public static bool ComputeArcOffsetPosition( ITransformationSetProvider transformationSetProvider,
                                                     DataSourcedPosition firstPosition,
                                                     DataSourcedPosition secondPosition,
                                                     DataSourcedPosition thirdPosition,
                                                     double arcDistance,
                                                     double offsetRight,
                                                     CogoDistanceKind cogoDistanceKind,
                                                     out IPosition offsetPosition)
        {
            // No radius or direction is passed here, because both come from the three points. The
            // only numeric inputs checked for NaN are the arc distance and the right offset.
            if (null != transformationSetProvider && null != firstPosition && null != secondPosition &&
                null != thirdPosition && !double.IsNaN(arcDistance) && !double.IsNaN(offsetRight))
            {
                // The three points are passed in order, so swapping the first and third points
                // reverses the travel direction. That changes which side counts as right and where
                // the arc distance is measured from.
                return ComputeArcOffsetPosition(transformationSetProvider,
                                                firstPosition.DataSource,
                                                firstPosition.Position,
                                                secondPosition.DataSource,
                                                secondPosition.Position,
                                                thirdPosition.DataSource,
                                                thirdPosition.Position,
                                                arcDistance,
                                                offsetRight,
                                                cogoDistanceKind,
                                                out offsetPosition);
            }

            // A rejected call produces no position and returns false, the same result as the
            // two-point overload.
            offsetPosition = null;
            return false;
        }
    }
}
