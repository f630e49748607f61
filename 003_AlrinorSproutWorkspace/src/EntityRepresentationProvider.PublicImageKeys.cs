/*
 * Maps domain objects to image key strings and labels for display, and keeps a per-entity
 * dependency map next to the representation cache. The static key methods stand alone: each tests
 * its argument's kind or content and returns a fixed key. The rest of the key methods give
 * NoneValue for a null argument, except the station-equation method, which gives an empty string.
 * The ClearCache overloads that take entities or identifyables turn them into ids and pass them,
 * with a new StringIdSet, to the two-argument ClearCache.
 */
namespace Alrinor.Sprout.Workspace
{
  using System;
  using System.Collections.Concurrent;
  using System.Collections.Generic;
  using System.Linq;
  using Alrinor.Sprout.Dom;
  using Alrinor.Sprout.Dom.Cache;
  using Alrinor.Sprout.Dom.Gnss;
  using Alrinor.Sprout.Dom.Infrastructure;
  using Alrinor.Sprout.Dom.Tps;
  using Alrinor.Sprout.Dom.Tps.Applications;
  using Alrinor.Sprout.Geometry;
  using Alrinor.Sprout.Geometry.Contracts;
  using Alrinor.Sprout.Geometry.Shapes;
  using Alrinor.Sprout.Extensions;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Utility;
  using Alrinor.Sprout.Utility.Collections;


  public sealed partial class EntityRepresentationProvider
  {
    /// <summary>
    /// Keyed by entity Id; an entity counts as having dependencies only while its set is non-null
    /// and non-empty. ClearCache() empties the whole map.
    /// </summary>
    private readonly ConcurrentDictionary<string, SyncedHashSet<string>> entityDependencies = new ConcurrentDictionary<string, SyncedHashSet<string>>();


    public static string GetImageKeyForGNSSAntennaCalibration(IGNSSAntennaCalibration gnssAntennaCalibration)
    {
      if (gnssAntennaCalibration == null)
      {
        return NoneValue;
      }

      var dataSource = gnssAntennaCalibration.DataSource;
      // A null data source makes the left side null, which is not "GDF", so a calibration without
      // a data source gets "Gcp-24_20".
      if (dataSource?.DataFormat != "GDF")
      {
        return "Gcp-24_20";
      }
      else
      {
        return "Gcp-24_21";
      }
    }

    public static string GetImageKeyForGNSSPosition(IQueryCache queryCache, IGNSSPosition gnssPosition)
    {
      if (gnssPosition == null)
      {
        return NoneValue;
      }

      // The key is built from the position kind, this product's solution type of a GNSS position
      // (another product joined three solution types here); the query cache is not needed for it.
      return $"h_{gnssPosition.PositionKind}";
    }

    public static string GetImageKeyForHorizontalAlignmentSegment(IHorizontalAlignmentSegment horizontalAlignmentSegment)
    {
      if (horizontalAlignmentSegment == null)
      {
        return NoneValue;
      }

      // A segment with no geometry gets its own key rather than NoneValue.
      var horizontalCurveSegment = horizontalAlignmentSegment.Geometry;
      if (horizontalCurveSegment == null)
      {
        return "FMH_01_02";
      }

      // The segment's curve is tested as it is stored.
      var curve = horizontalCurveSegment.Shape;
      // The straightness test runs before the type tests, so any curve it reports as straight gets
      // "FMH_01_01" whatever its type.
      if (ShapeUtils.IsStraight(curve))
      {
        return "FMH_01_01";
      }

      if (curve is Arc)
      {
        return "FMH_01_03";
      }

      if (curve is CubicParabola)
      {
        return "FMH_01_04";
      }

      if (curve is Clothoid)
      {
        return "FMH_01_05";
      }

      if (curve is Bloss)
      {
        return "FMH_01_06";
      }

      // A shape of none of the listed kinds gives an empty string, which differs from the
      // NoneValue given for a null segment.
      return string.Empty;
    }

    public static string GetImageKeyForPointRole(PointRole pointRole)
    {
      // Only the roles that this product's PointRole has are listed; the arms of another product's
      // roles (Detail, Ground, Bridge*, Pier*, LidarTriangulate*, ...) are not kept. A role with
      // no icon of its own (measured, adjusted, setup, ...) shows the Unknown role's icon.
      switch (pointRole)
      {
          case PointRole.Unknown:
            return "Bas_01_01";
          case PointRole.Control:
            return "Bas_01_02";
          default:
            return "Bas_01_01";
      }
    }

    public static string GetImageKeyForSetup(ISetup setup)
    {
      // The setup must not be null, because TechnicalPoint is read without a check. A missing or
      // deleted technical point gives the same key as any other setup.
      if (setup.TechnicalPoint == null || setup.TechnicalPoint.IsRawDataDeleted())
      {
        return "TPS_02_12";
      }

      return "TPS_02_12";
    }

    /// <summary>
    /// Any non-null equation gets the same key; null gives an empty string, not NoneValue.
    /// </summary>
    public static string GetImageKeyForStationEquation(IStationEquation stationEquation)
    {
      if (stationEquation != null)
      {
        return "TPS_02_04";
      }
      else
      {
        return string.Empty;
      }
    }

    public static string GetImageKeyForVerticalAlignmentSegment(IVerticalAlignmentSegment verticalAlignmentSegment)
    {
      if (verticalAlignmentSegment == null)
      {
        return NoneValue;
      }

      var geometry = (IVerticalCurveSegment)verticalAlignmentSegment.Geometry;
      // The tests run in order and the first match wins, so a geometry implementing more than one
      // of these interfaces gets the earliest key.
      if (geometry is IVerticalLineSegment)
      {
        return "FMH_02_01";
      }

      if (geometry is IVerticalParabolicArcSegment)
      {
        return null;
      }

      if (geometry is IVerticalArcSegment)
      {
        return "FMH_02_03";
      }

      return string.Empty;
    }

    /// <summary>
    /// Only technical points carry a role; any other point, and null (the type pattern fails on
    /// null), gives NoneValue.
    /// </summary>
    public static string GetPointRoleLabel(IPoint2 point)
    {
      if (point is ITechnicalPoint technicalPoint)
      {
        return EnumTranslationProvider.GetTranslation(technicalPoint.PointRole);
      }

      return NoneValue;
    }

    /// <summary>
    /// Stops at the first tracked entity with a non-empty set. A null or empty sequence, or
    /// entities absent from the map, give false. Each entity must be non-null, because its Id is
    /// read.
    /// </summary>
    public bool AnyRepresentationDependencies(IEnumerable<IEntity> entities)
    {
      if (entities != null)
      {
        foreach (var entity in entities)
        {
          if (this.entityDependencies.TryGetValue(entity.Id, out var entityRepresentationDependencies)
            && entityRepresentationDependencies != null && entityRepresentationDependencies.Count > 0)
          {
            return true;
          }
        }
      }

      return false;
    }

    /// <summary>
    /// Both stores are emptied together, so AnyRepresentationDependencies returns false until
    /// entries are added again.
    /// </summary>
    public void ClearCache()
    {
      this.entityRepresentationCache.Clear();
      this.entityDependencies.Clear();
    }

    public void ClearCache(IEnumerable<IEntity> entities)
    {
      if (entities != null)
      {
        // Transformation sets are dropped before ids are gathered, so their cached entries are
        // left in place.
        var entitySet = new EntitySet<IEntity>(entities.Where(entity => entity is not Alrinor.Sprout.Dom.CoordinateSystems.ITransformationSet));
        if (this.queryCache != null)
        {
          // When a query cache is present, each abstract point also adds its linked technical
          // points. For example, one abstract point with two technical points sends three ids on.
          var setupsAndInfrastructure = entitySet.OfType<IAbstractPoint>().ToList();

          if (setupsAndInfrastructure.Count > 0)
          {
            entitySet.AddRange(setupsAndInfrastructure.SelectMany(setupOrInfrastructure => this.queryCache.AbstractPointToTechnicalPoints[setupOrInfrastructure]));
          }
        }

        // A null sequence clears nothing.
        this.ClearCache(new StringIdSet(), entitySet.Select(entity => entity.Id));
      }
    }

    public void ClearCache(IEnumerable<Identifyable> identifyable)
    {
      if (identifyable != null)
      {
        // Unlike the entity overload, this one passes the ids as given, with no filtering and no
        // technical-point expansion.
        this.ClearCache(new StringIdSet(), identifyable.Select(entity => entity.Id));
      }
    }
  }
}
