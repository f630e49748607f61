/*
 * Provides the convenience overloads that relate an offset position to a line. One direction finds
 * the base point on the line and the along-line and sideways distances of a given position. The
 * other direction finds a position from a line and given distances. The line is set either by two
 * positions or by a start position, a horizontal distance and an azimuth. Each overload checks its
 * inputs and forwards the unpacked DataSource and Position pairs. On failure, the out position is
 * null and every numeric out is NaN.
 */
namespace Alrinor.Sprout.Geomatics.Math {
   using System;
   using System.Runtime.InteropServices;

   using MathNet.Numerics.LinearAlgebra.Double;

   using NLog;

   using Alrinor.Sprout.Dom;
   using Alrinor.Sprout.Dom.Cogo.Applications;
   using Alrinor.Sprout.Geometry;
   using Alrinor.Sprout.Geomatics.Contracts;
   using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;

   public static partial class CogoLineSegmentCalculation {
      [return: MarshalAs(UnmanagedType.U1)]
      public static bool ComputeLineBasePosition(ITransformationSetProvider transformationSetProvider, DataSourcedPosition firstPosition, double horizontalDistance, double azimuth, DataSourcedPosition offsetPosition, CogoDistanceKind cogoDistanceKind, out IPosition basePosition, out double offsetLength, out double offsetRight, out double lengthLine, out double azimuthLine) {
         // The numeric outs are preset to NaN before the check, so a rejected call reports NaN
         // rather than zero. On success they are passed on as out arguments, so the delegated
         // overload sets them.
         offsetLength = double.NaN;
         offsetRight = double.NaN;
         lengthLine = double.NaN;
         azimuthLine = double.NaN;
         // The line is built from the start position, the distance and the azimuth. NaN in either
         // number rejects the call, just like a missing position does.
         if (transformationSetProvider != null && firstPosition != null && offsetPosition != null && !double.IsNaN(horizontalDistance) && !double.IsNaN(azimuth)) {
            return ComputeLineBasePosition(transformationSetProvider, firstPosition.DataSource, firstPosition.Position, horizontalDistance, azimuth, offsetPosition.DataSource, offsetPosition.Position, cogoDistanceKind, out basePosition, out offsetLength, out offsetRight, out lengthLine, out azimuthLine);
         }
         // The numeric outs already hold NaN at this point, so only the position remains to be
         // assigned.
         basePosition = null;
         return false;
      }

      /// <summary>
      /// Here the line runs between two positions, so only null checks are needed and there is no
      /// NaN test.
      /// </summary>
      [return: MarshalAs(UnmanagedType.U1)]
      public static bool ComputeLineBasePosition(ITransformationSetProvider transformationSetProvider, DataSourcedPosition firstPosition, DataSourcedPosition secondPosition, DataSourcedPosition offsetPosition, CogoDistanceKind cogoDistanceKind, out IPosition basePosition, out double offsetLength, out double offsetRight, out double lengthLine, out double azimuthLine) {
         offsetLength = double.NaN;
         offsetRight = double.NaN;
         lengthLine = double.NaN;
         azimuthLine = double.NaN;
         if (transformationSetProvider != null && firstPosition != null && secondPosition != null && offsetPosition != null) {
            return ComputeLineBasePosition(transformationSetProvider, firstPosition.DataSource, firstPosition.Position, secondPosition.DataSource, secondPosition.Position, offsetPosition.DataSource, offsetPosition.Position, cogoDistanceKind, out basePosition, out offsetLength, out offsetRight, out lengthLine, out azimuthLine);
         }
         basePosition = null;
         return false;
      }

      /// <summary>
      /// This is the reverse of ComputeLineBasePosition. A NaN length or right offset rejects the
      /// call, and in that case the position is null.
      /// </summary>
      [return: MarshalAs(UnmanagedType.U1)]
      public static bool ComputeLineOffsetPosition(ITransformationSetProvider transformationSetProvider, DataSourcedPosition firstPosition, DataSourcedPosition secondPosition, double offsetLength, double offsetRight, CogoDistanceKind cogoDistanceKind, out IPosition offsetPosition) {
         if (transformationSetProvider != null && firstPosition != null && secondPosition != null && !double.IsNaN(offsetLength) && !double.IsNaN(offsetRight)) {
            return ComputeLineOffsetPosition(transformationSetProvider, firstPosition.DataSource, firstPosition.Position, secondPosition.DataSource, secondPosition.Position, offsetLength, offsetRight, cogoDistanceKind, out offsetPosition);
         }
         offsetPosition = null;
         return false;
      }

      /// <summary>
      /// One logger is shared by all parts of the partial class.
      /// </summary>
      private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
   }
}
