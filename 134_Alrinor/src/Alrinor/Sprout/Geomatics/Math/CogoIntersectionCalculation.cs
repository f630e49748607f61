/*
 * Offers the convenience overloads for COGO intersections: line with line, line with circle,
 * circle with circle, and multiple forward intersection from TPS measurements. Each public
 * overload checks its required inputs, unpacks every DataSourcedPosition into its DataSource and
 * Position, and hands these on to the overload that takes them separately, together with the
 * remaining numbers. When a check fails, every out position is set to null and false is returned,
 * so callers must test the result before reading any output. The line-with-line overloads without
 * an explicit threshold pass 0.05. The bool results are marshalled as single bytes (U1) for native
 * callers.
 */
namespace Alrinor.Sprout.Geomatics.Math {
   using System;
   using System.Collections.Generic;
   using System.Runtime.InteropServices;

   using MathNet.Numerics.LinearAlgebra.Double;

   using NLog;

   using Alrinor.Sprout.Dom;
   using Alrinor.Sprout.Dom.Tps;
   using Alrinor.Sprout.Dom.Cogo.Applications;
   using Alrinor.Sprout.Geometry;
   using Alrinor.Sprout.Geomatics.Contracts;
   using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;

   public static partial class CogoIntersectionCalculation {
      /// <summary>
      /// Performs no checks of its own and only adds the default threshold of 0.05. This is the
      /// same value the public two-points-per-line overload without a threshold passes, so both
      /// entry points give the same result for the same input.
      /// </summary>
      [return: MarshalAs(UnmanagedType.U1)]
      internal static bool ComputeIntersectionLineAndLine (ITransformationSetProvider transformationSetProvider, IDataSource firstDataSource, IPosition firstPosition, IDataSource secondDataSource, IPosition secondPosition, double firstLineOffset, IDataSource thirdDataSource, IPosition thirdPosition, IDataSource fourthDataSource, IPosition fourthPosition, double secondLineOffset, [MarshalAs(UnmanagedType.U1)] bool extendLine, CogoDistanceKind cogoDistanceKind, out IPosition intersectionPosition) {
         return ComputeIntersectionLineAndLine(transformationSetProvider, firstDataSource, firstPosition, secondDataSource, secondPosition, firstLineOffset, thirdDataSource, thirdPosition, fourthDataSource, fourthPosition, secondLineOffset, extendLine, cogoDistanceKind, 0.05, out intersectionPosition);
      }

      /// <summary>
      /// Defines each line by two positions and a sideways offset. Only the provider and the four
      /// positions are checked for null. NaN offsets, extendLine and the distance kind pass through
      /// unchecked.
      /// </summary>
      [return: MarshalAs(UnmanagedType.U1)]
      public static bool ComputeIntersectionLineAndLine (ITransformationSetProvider transformationSetProvider, DataSourcedPosition firstPosition, DataSourcedPosition secondPosition, double firstLineOffset, DataSourcedPosition thirdPosition, DataSourcedPosition fourthPosition, double secondLineOffset, [MarshalAs(UnmanagedType.U1)] bool extendLine, CogoDistanceKind cogoDistanceKind, out IPosition intersectionPosition) {
         if (transformationSetProvider != null && firstPosition != null && secondPosition != null && thirdPosition != null && fourthPosition != null) {
            var firstDataSource = firstPosition.DataSource;
            return ComputeIntersectionLineAndLine(transformationSetProvider, firstDataSource, firstPosition.Position, secondPosition.DataSource, secondPosition.Position, firstLineOffset, thirdPosition.DataSource, thirdPosition.Position, fourthPosition.DataSource, fourthPosition.Position, secondLineOffset, extendLine, cogoDistanceKind, (0.05), out intersectionPosition);
         }
         // The out parameter has to be assigned on every path, so the failure path sets it to null
         // and returns false.
         intersectionPosition = null;
         return false;
      }

      /// <summary>
      /// This overload is identical to the default-threshold one except that the caller sets the
      /// threshold. The threshold is not checked here, so a NaN or negative value reaches the
      /// delegated overload as given.
      /// </summary>
      [return: MarshalAs(UnmanagedType.U1)]
      public static bool ComputeIntersectionLineAndLine (ITransformationSetProvider transformationSetProvider, DataSourcedPosition firstPosition, DataSourcedPosition secondPosition, double firstLineOffset, DataSourcedPosition thirdPosition, DataSourcedPosition fourthPosition, double secondLineOffset, [MarshalAs(UnmanagedType.U1)] bool extendLine, CogoDistanceKind cogoDistanceKind, double thresholdPosition, out IPosition intersectionPosition) {
         if (transformationSetProvider != null && firstPosition != null && secondPosition != null && thirdPosition != null && fourthPosition != null) {
            return ComputeIntersectionLineAndLine(transformationSetProvider, firstPosition.DataSource, firstPosition.Position, secondPosition.DataSource, secondPosition.Position, firstLineOffset, thirdPosition.DataSource, thirdPosition.Position, fourthPosition.DataSource, fourthPosition.Position, secondLineOffset, extendLine, cogoDistanceKind, thresholdPosition, out intersectionPosition);
         }
         intersectionPosition = null;
         return false;
      }

      /// <summary>
      /// Defines each line by one position and an azimuth instead of a second point. A NaN azimuth
      /// rejects the call, but a NaN offset is not checked and is passed on.
      /// </summary>
      [return: MarshalAs(UnmanagedType.U1)]
      public static bool ComputeIntersectionLineAndLine (ITransformationSetProvider transformationSetProvider, DataSourcedPosition firstPosition, double firstAzimuth, double firstOffset, DataSourcedPosition secondPosition, double secondAzimuth, double secondOffset, [MarshalAs(UnmanagedType.U1)] bool extendLine, CogoDistanceKind cogoDistanceKind, out IPosition intersectionPosition) {
         if (transformationSetProvider != null && firstPosition != null && !double.IsNaN(firstAzimuth) && secondPosition != null && !double.IsNaN(secondAzimuth)) {
            return ComputeIntersectionLineAndLine(transformationSetProvider, firstPosition.DataSource, firstPosition.Position, firstAzimuth, firstOffset, secondPosition.DataSource, secondPosition.Position, secondAzimuth, secondOffset, extendLine, cogoDistanceKind, out intersectionPosition);
         }
         intersectionPosition = null;
         return false;
      }

      /// <summary>
      /// The line is given by the first position, an azimuth and an offset, and the circle by the
      /// second position and a radius. Only NaN is rejected for the radius, so zero or negative
      /// radii reach the delegated overload. Because a line can cut a circle twice, there are two
      /// out positions, and both are nulled on failure.
      /// </summary>
      [return: MarshalAs(UnmanagedType.U1)]
      public static bool ComputeIntersectionLineAndCircle (ITransformationSetProvider transformationSetProvider, DataSourcedPosition firstPosition, double azimuth, double offset, DataSourcedPosition secondPosition, double radius, [MarshalAs(UnmanagedType.U1)] bool extendLine, CogoDistanceKind cogoDistanceKind, out IPosition firstIntersectionPosition, out IPosition secondIntersectionPosition) {
         if (transformationSetProvider != null && firstPosition != null && !double.IsNaN(azimuth) && secondPosition != null && !double.IsNaN(radius)) {
            return ComputeIntersectionLineAndCircle(transformationSetProvider, firstPosition.DataSource, firstPosition.Position, azimuth, offset, secondPosition.DataSource, secondPosition.Position, radius, extendLine, cogoDistanceKind, out firstIntersectionPosition, out secondIntersectionPosition);
         }
         firstIntersectionPosition = null;
         secondIntersectionPosition = null;
         return false;
      }

      /// <summary>
      /// Takes no extendLine flag, unlike the line overloads. The radii are rejected only when they
      /// are NaN, and both out positions are null when a check fails.
      /// </summary>
      [return: MarshalAs(UnmanagedType.U1)]
      public static bool ComputeIntersectionCircleAndCircle (ITransformationSetProvider transformationSetProvider, DataSourcedPosition firstPosition, double firstRadius, DataSourcedPosition secondPosition, double secondRadius, CogoDistanceKind cogoDistanceKind, out IPosition firstIntersectionPosition, out IPosition secondIntersectionPosition) {
         if (transformationSetProvider != null && firstPosition != null && !double.IsNaN(firstRadius) && secondPosition != null && !double.IsNaN(secondRadius)) {
            return ComputeIntersectionCircleAndCircle(transformationSetProvider, firstPosition.DataSource, firstPosition.Position, firstRadius, secondPosition.DataSource, secondPosition.Position, secondRadius, cogoDistanceKind, out firstIntersectionPosition, out secondIntersectionPosition);
         }
         firstIntersectionPosition = null;
         secondIntersectionPosition = null;
         return false;
      }

      /// <summary>
      /// Passes null for the extra argument that sits between the measurements and the weighted
      /// flag. Neither the provider nor the measurements are checked here.
      /// </summary>
      [return: MarshalAs(UnmanagedType.U1)]
      public static bool ComputeMultipleForwardIntersection(ITransformationSetProvider transformationSetProvider, IEnumerable<ITPSMeasurement> tpsMeasurements, [MarshalAs(UnmanagedType.U1)] bool weighted, CogoHeightCalculationKind cogoHeightCalculationKind, out IPosition intersectionPosition, out IList<double> azimuthResiduals, out IList<double> heightResiduals) {
         return ComputeMultipleForwardIntersection(transformationSetProvider, tpsMeasurements, null, weighted, cogoHeightCalculationKind, out intersectionPosition, out azimuthResiduals, out heightResiduals);
      }

      /// <summary>
      /// A single NLog logger is named after the class and shared by every part of this partial
      /// class.
      /// </summary>
      private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
   }
}
