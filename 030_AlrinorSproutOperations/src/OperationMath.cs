/*
 * Computes the coordinate difference from a start position to an end position, with an optional
 * measurement vector added to the start first. The overloads take technical points or setups,
 * split them into data source and position pairs, and pass them to the seven-argument core method.
 * That method tries, in order, a direct local-grid or vertical difference, a direct WGS84
 * Cartesian difference, and then the same two after converting both positions through the
 * transformation set provider. It returns false with a null result when either position is
 * undefined or no attempt succeeds.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Math;
using System;

namespace Alrinor.Sprout.Operations
{
  public static class OperationMath
  {
    public static bool ComputePositionDifference(
      CoordinateReferenceSystem crs,
      Lazy<ITransformationSetProvider> transformationSetProvider,
      ITechnicalPoint startPoint,
      ITechnicalPoint endPoint,
      out PositionDifference positionDifference)
    {
      return OperationMath.ComputePositionDifference(crs, transformationSetProvider, startPoint.DataSource, startPoint.Position, endPoint.DataSource, endPoint.Position, out positionDifference);
    }

    public static bool ComputePositionDifference(
      CoordinateReferenceSystem crs,
      Lazy<ITransformationSetProvider> transformationSetProvider,
      ITechnicalPoint startPoint,
      IDataSource endPositionDataSource,
      IPosition endPosition,
      out PositionDifference positionDifference)
    {
      return OperationMath.ComputePositionDifference(crs, transformationSetProvider, startPoint.DataSource, startPoint.Position, endPositionDataSource, endPosition, out positionDifference);
    }

    public static bool ComputePositionDifference(
      CoordinateReferenceSystem crs,
      Lazy<ITransformationSetProvider> transformationSetProvider,
      IDataSource startPositionDataSource,
      IPosition startPosition,
      ITechnicalPoint endPoint,
      out PositionDifference positionDifference)
    {
      return OperationMath.ComputePositionDifference(crs, transformationSetProvider, startPositionDataSource, startPosition, endPoint.DataSource, endPoint.Position, out positionDifference);
    }

    public static bool ComputePositionDifference(
      CoordinateReferenceSystem crs,
      Lazy<ITransformationSetProvider> transformationSetProvider,
      IDataSource startPositionDataSource,
      IPosition startPosition,
      IDataSource endPositionDataSource,
      IPosition endPosition,
      out PositionDifference positionDifference)
    {
      // With no measurement to apply, Vector3D.Zero leaves the start position unshifted in every
      // branch of the core method.
      return OperationMath.ComputePositionDifference(crs, transformationSetProvider, startPositionDataSource, startPosition, Vector3D.Zero, endPositionDataSource, endPosition, out positionDifference);
    }

    public static bool ComputePositionDifference(
      CoordinateReferenceSystem crs,
      Lazy<ITransformationSetProvider> transformationSetProvider,
      IDataSource startPositionDataSource,
      IPosition startPosition,
      Vector3D measurement,
      IDataSource endPositionDataSource,
      IPosition endPosition,
      out PositionDifference positionDifference)
    {
      // An undefined start or end ends the method at once, before the reference system or the
      // provider is looked at.
      if (startPosition.IsUndefined())
      {
        positionDifference = null;
        return false;
      }

      if (endPosition.IsUndefined())
      {
        positionDifference = null;
        return false;
      }

      // This direct path is taken only when the requested system is undefined or a local grid and
      // both positions are already local grid or vertical. If any of these tests fails, the method
      // goes on to the WGS84 check instead of failing.
      if (crs.IsUndefined() || crs.IsLocalGrid())
      {
        if (startPosition.IsLocalGrid() || startPosition.IsVertical())
        {
          if (endPosition.IsLocalGrid() || endPosition.IsVertical())
          {
            // The measurement is written to a new Position built from the start, not to the
            // instance the caller passed in.
            startPosition = new Position(startPosition);
            startPosition.X = startPosition.X + measurement.X;
            startPosition.Y = startPosition.Y + measurement.Y;
            startPosition.Z = startPosition.Z + measurement.Z;
            return Alrinor.Sprout.Geomatics.Math.Numerics.ComputePositionDifference(startPosition, endPosition, out positionDifference);
          }
        }
      }

      // An undefined requested system accepts a WGS84 result here. Ellipsoidal positions are first
      // turned into Cartesian ones on new Position objects, so that DX, DY and DZ are in the same
      // Cartesian units.
      if ((crs.IsUndefined() || crs.IsWGS84()) && startPosition.IsWGS84() && endPosition.IsWGS84())
      {
        if (!startPosition.IsCartesian())
        {
          startPosition = new Position(startPosition);
          startPosition.ConvertWGS84EllipsoidalToCartesian();
        }
        
        if (!endPosition.IsCartesian())
        {
          endPosition = new Position(endPosition);
          endPosition.ConvertWGS84EllipsoidalToCartesian();
        }

        // Example: a start of (10,20,30), a measurement of (1,2,2) and an end of (14,26,32) give
        // DX=3, DY=4 and DZ=0, so SlopeDistance is 5.
        positionDifference = new PositionDifference
        {
          DX = endPosition.GetX() - (startPosition.GetX() + measurement.X),
          DY = endPosition.GetY() - (startPosition.GetY() + measurement.Y),
          DZ = endPosition.GetZ() - (startPosition.GetZ() + measurement.Z),
          CRS = CoordinateReferenceSystem.WGS84Cartesian,
          DimensionDifference = PositionDifference.EstablishDimensionDifference(startPosition.Dimension, endPosition.Dimension)
        };

        positionDifference.SlopeDistance = System.Math.Sqrt(positionDifference.DX * positionDifference.DX + positionDifference.DY * positionDifference.DY + positionDifference.DZ * positionDifference.DZ);

        return true;
      }

      // The provider may be null. Its Lazy value is read only here, after both direct paths have
      // failed, so it is not created when no conversion is needed.
      ITransformationSetProvider tsp = transformationSetProvider?.Value;
      if (tsp != null)
      {
        // Each position is converted with its own data source, because the two ends may come from
        // different sources.
        ICoordinateTransformationResult sr = tsp.Convert(startPositionDataSource, startPosition);
        ICoordinateTransformationResult er = tsp.Convert(endPositionDataSource, endPosition);

        // When the requested system is undefined, a local-grid result is preferred. If either
        // conversion gives no local-grid position, the method falls through to the WGS84 attempt
        // below.
        if (crs.IsUndefined() || crs.IsLocalGrid())
        {
          startPosition = sr.LocalGridPosition;
          endPosition = er.LocalGridPosition;
          if (startPosition != null && endPosition != null)
          {
            startPosition = new Position(startPosition);
            startPosition.X = startPosition.X + measurement.X;
            startPosition.Y = startPosition.Y + measurement.Y;
            startPosition.Z = startPosition.Z + measurement.Z;
            return Alrinor.Sprout.Geomatics.Math.Numerics.ComputePositionDifference(startPosition, endPosition, out positionDifference);
          }
        }

        if (crs.IsUndefined() || crs.IsWGS84())
        {
          startPosition = sr.WGS84CartesianPosition;
          endPosition = er.WGS84CartesianPosition;
          if (startPosition != null && endPosition != null)
          {
            positionDifference = new PositionDifference
            {
              DX = endPosition.GetX() - (startPosition.GetX() + measurement.X),
              DY = endPosition.GetY() - (startPosition.GetY() + measurement.Y),
              DZ = endPosition.GetZ() - (startPosition.GetZ() + measurement.Z),
              CRS = CoordinateReferenceSystem.WGS84Cartesian,
              DimensionDifference = PositionDifference.EstablishDimensionDifference(startPosition.Dimension, endPosition.Dimension)
            };

            positionDifference.SlopeDistance = System.Math.Sqrt(positionDifference.DX * positionDifference.DX + positionDifference.DY * positionDifference.DY + positionDifference.DZ * positionDifference.DZ);

            return true;
          }
        }
      }

      // This point is reached when no branch produced a result, including when there is no
      // provider.
      positionDifference = null;
      return false;
    }

    public static bool ComputePositionDifference(
      CoordinateReferenceSystem crs,
      Lazy<ITransformationSetProvider> transformationSetProvider,
      ISetup startSetup,
      ISetup endSetup,
      out PositionDifference positionDifference)
    {
      // The start position and its data source fall back separately. If the technical point exists
      // but its Position is null, the setup's source position is used together with the technical
      // point's data source.
      ITechnicalPoint tp = startSetup.TechnicalPoint;
      IPosition p = tp?.Position ?? startSetup.SourcePosition();
      // The end goes through the technical-point overload, which reads DataSource and Position
      // from endSetup.TechnicalPoint, so that technical point must be set.
      return OperationMath.ComputePositionDifference(
        crs,
        transformationSetProvider,
        tp?.DataSource ?? startSetup.DataSource(),
        p,
        endSetup.TechnicalPoint,
        out positionDifference);
    }

    public static bool ComputePositionDifference(
      CoordinateReferenceSystem crs,
      Lazy<ITransformationSetProvider> transformationSetProvider,
      ISetup startSetup,
      Vector3D measurement,
      ISetup endSetup,
      out PositionDifference positionDifference)
    {
      ITechnicalPoint tp = startSetup.TechnicalPoint;
      IPosition p = tp?.Position ?? startSetup.SourcePosition();
      return OperationMath.ComputePositionDifference(
        crs,
        transformationSetProvider,
        tp?.DataSource ?? startSetup.DataSource(),
        p,
        measurement,
        ((IGroupable)endSetup).DataSource,
        endSetup.TechnicalPoint.Position,
        out positionDifference);
    }
  }
}
