/*
 * Provides the overloads for computing a new position from a start position, an azimuth, a
 * horizontal distance and a height difference, optionally with an offset. Each overload unpacks
 * the DataSourcedPosition and forwards to the overload that takes the data source and position
 * separately. Only one public overload checks its inputs. The overloads that take no offset pass
 * NaN in its place.
 */
namespace Alrinor.Sprout.Geomatics.Math {
   using System;
   using System.Runtime.InteropServices;

   using NLog;

   using Alrinor.Sprout.Dom;
   using Alrinor.Sprout.Dom.Cogo.Applications;
   using Alrinor.Sprout.Geometry;
   using Alrinor.Sprout.Geomatics.Contracts;
   using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;

   public static partial class CogoPositionCalculation {
      /// <summary>
      /// It passes NaN for the offset and performs no checks of its own.
      /// </summary>
      [return: MarshalAs(UnmanagedType.U1)]
      internal static bool ComputePosition(ITransformationSetProvider transformationSetProvider, IDataSource fromDataSource, IPosition fromPosition, double azimuth, double horizontalDistance, double heightDifference, CogoDistanceKind cogoDistanceKind, out IPosition position) {
         return ComputePosition(transformationSetProvider, fromDataSource, fromPosition, azimuth, horizontalDistance, heightDifference, double.NaN, cogoDistanceKind, out position);
      }

      /// <summary>
      /// There is no guard here, so a null fromPosition throws when its DataSource is read. NaN
      /// values are forwarded unchanged.
      /// </summary>
      [return: MarshalAs(UnmanagedType.U1)]
      public static bool ComputePosition(ITransformationSetProvider transformationSetProvider, DataSourcedPosition fromPosition, double azimuth, double horizontalDistance, double heightDifference, double offset, CogoDistanceKind cogoDistanceKind, out IPosition position) {
         return ComputePosition(transformationSetProvider, fromPosition.DataSource, fromPosition.Position, azimuth, horizontalDistance, heightDifference, offset, cogoDistanceKind, out position);
      }

      /// <summary>
      /// The azimuth and horizontal distance must not be NaN, but a NaN height difference is still
      /// accepted and forwarded.
      /// </summary>
      [return: MarshalAs(UnmanagedType.U1)]
      public static bool ComputePosition(ITransformationSetProvider transformationSetProvider, DataSourcedPosition fromPosition, double azimuth, double horizontalDistance, double heightDifference, CogoDistanceKind cogoDistanceKind, out IPosition position) {
         if (transformationSetProvider != null && fromPosition != null && !double.IsNaN(azimuth) && !double.IsNaN(horizontalDistance)) {
            return ComputePosition(transformationSetProvider, fromPosition.DataSource, fromPosition.Position, azimuth, horizontalDistance, heightDifference, double.NaN, cogoDistanceKind, out position);
         }
         position = null;
         return false;
      }

      /// <summary>
      /// This logger is shared by every part of the partial class.
      /// </summary>
      private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
   }
}
