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
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Utility;
  using Alrinor.Sprout.Utility.Collections;


  public sealed partial class EntityRepresentationProvider
  {
    /// <summary>
    /// Maps an entity id to a set of string ids, and is cleared together with the representation
    /// cache.
    /// </summary>
    private readonly ConcurrentDictionary<string, SyncedHashSet<string>> entityDependencies = new ConcurrentDictionary<string, SyncedHashSet<string>>();


    public static string GetImageKeyForGNSSAntennaCalibration(IGNSSAntennaCalibration gnssAntennaCalibration)
    {
      if (gnssAntennaCalibration == null)
      {
        return NoneValue;
      }

      var dataSource = gnssAntennaCalibration.DataSource;
      // A null DataSource also fails this test, so an item with no data source gets the non-GDF
      // key rather than the empty NoneValue.
      if (dataSource?.DataFormat != DataFormatType.GDF)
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

      // The key joins the three formatted solution types, so a change to any one of them gives a
      // different key. When no query cache is available, null is passed to FormatSolutionType for
      // each part instead.
      return queryCache == null
        ? $"h_{GNSSHelpers.FormatSolutionType(null, gnssPosition.TerrestrialSolution)}_hu_{GNSSHelpers.FormatSolutionType(null, gnssPosition.TerrestrialVerticalSolution)}_ge_{GNSSHelpers.FormatSolutionType(null, gnssPosition.GeoidalVerticalSolution)}"
         : $"h_{GNSSHelpers.FormatSolutionType(queryCache, gnssPosition.TerrestrialSolution)}_hu_{GNSSHelpers.FormatSolutionType(queryCache, gnssPosition.TerrestrialVerticalSolution)}_ge_{GNSSHelpers.FormatSolutionType(queryCache, gnssPosition.GeoidalVerticalSolution)}";
    }

    public static string GetImageKeyForHorizontalAlignmentSegment(IHorizontalAlignmentSegment horizontalAlignmentSegment)
    {
      if (horizontalAlignmentSegment == null)
      {
        return NoneValue;
      }

      var horizontalCurveSegment = horizontalAlignmentSegment.Geometry;
      if (horizontalCurveSegment == null)
      {
        return "FMH_01_02";
      }

      // The cast throws InvalidCastException if the processed geometry is not an ICurve.
      var curve = (ICurve)horizontalCurveSegment.GetProcessedGeometry();
      // The straightness test runs before the type checks, so a straight curve always gets the
      // straight-line key, whatever its concrete type.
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

      // An unrecognised curve type returns an empty key. Missing geometry gets its own key above,
      // so the two cases stay distinct.
      return string.Empty;
    }

    public static string GetImageKeyForPointRole(PointRole pointRole)
    {
      // Several roles share one key. Every LidarTriangulate role maps to the LidarTriangulate key,
      // and some curb, slab, cable, overlap and bound roles share keys with each other. A role not
      // listed here throws, so adding a PointRole value needs a case here.
      switch (pointRole)
      {
          case PointRole.Unknown:
            return "Bas_01_01";
          case PointRole.Control:
            return "Bas_01_02";
          case PointRole.Detail:
            return "Bas_01_03";
          case PointRole.Ground:
            return "Bas_01_04";
          case PointRole.Utility:
            return "Bas_01_05";
          case PointRole.Bridge:
            return "Bas_01_06";
          case PointRole.Annotation:
            return "Bas_01_07";
          case PointRole.LidarTriangulate:
            return "Bas_01_08";
          case PointRole.Slope_Catchpoint:
            return "Bas_01_11";
          case PointRole.Slope_Transition:
            return "Bas_01_09";
          case PointRole.Gap:
            return "Bas_01_14";
          case PointRole.Slope_Stakeout:
            return "Bas_01_12";
          case PointRole.Reconstructed:
            return "Bas_01_10";
          case PointRole.DrillPoint:
            return "Bas_01_15";
          case PointRole.CrossSectionVariable:
            return "Bas_01_17";
          case PointRole.Sync:
            return "Bas_01_16";
          case PointRole.CrossSectionHigh:
            return "Bas_01_32";
          case PointRole.CrossSectionLow:
            return "Bas_01_33";
          case PointRole.Contour:
            return "Bas_01_41";
          case PointRole.Pier:
            return "Bas_01_35";
          case PointRole.BridgeCurb:
            return "Bas_01_36";
          case PointRole.BridgeSlab:
            return "Bas_01_38";
          case PointRole.BridgeCable:
            return "Bas_01_39";
          case PointRole.PierCurb:
            return "Bas_01_37";
          case PointRole.PierSlab:
            return "Bas_01_38";
          case PointRole.PierCable:
            return "Bas_01_39";
          case PointRole.BridgeCurbTop:
            return "Bas_01_37";
          case PointRole.BridgeCurbBottom:
            return "Bas_01_37";
          case PointRole.PierCurbTop:
            return "Bas_01_37";
          case PointRole.PierCurbBottom:
            return "Bas_01_37";
          case PointRole.Lidar_Overlap:
            return "Bas_01_43";
          case PointRole.Overlap:
            return "Bas_01_43";
          case PointRole.UpperBound:
            return "Bas_01_40";
          case PointRole.LowerBound:
            return "Bas_01_40";
          case PointRole.LidarTriangulateUnknownRole:
            return "Bas_01_08";
          case PointRole.LidarTriangulateControl:
            return "Bas_01_08";
          case PointRole.LidarTriangulateGround:
            return "Bas_01_08";
          case PointRole.LidarTriangulateDetail:
            return "Bas_01_08";
          case PointRole.LidarTriangulateUtility:
            return "Bas_01_08";
          case PointRole.LidarTriangulateBridge:
            return "Bas_01_08";
          case PointRole.LidarTriangulateAnnotation:
            return "Bas_01_08";
          case PointRole.LidarTriangulateLidarTriangulate:
            return "Bas_01_08";
          case PointRole.LidarTriangulateSlope_Transition:
            return "Bas_01_08";
          case PointRole.LidarTriangulateReconstructed:
            return "Bas_01_08";
          case PointRole.LidarTriangulateSlope_Catchpoint:
            return "Bas_01_08";
          case PointRole.LidarTriangulateGap:
            return "Bas_01_08";
          case PointRole.LidarTriangulateSlope_Stakeout:
            return "Bas_01_08";
          case PointRole.LidarTriangulateDrillPoint:
            return "Bas_01_08";
          case PointRole.LidarTriangulateSync:
            return "Bas_01_08";
          case PointRole.LidarTriangulateCrossSectionVariable:
            return "Bas_01_08";
          case PointRole.LidarTriangulateCrossSectionHigh:
            return "Bas_01_08";
          case PointRole.LidarTriangulateCrossSectionLow:
            return "Bas_01_08";
          case PointRole.LidarTriangulateContour:
            return "Bas_01_08";
          case PointRole.LidarTriangulatePier:
            return "Bas_01_08";
          case PointRole.LidarTriangulateBridgeCurb:
            return "Bas_01_08";
          case PointRole.LidarTriangulateBridgeSlab:
            return "Bas_01_08";
          case PointRole.LidarTriangulateBridgeCable:
            return "Bas_01_08";
          case PointRole.LidarTriangulatePierCurb:
            return "Bas_01_08";
          case PointRole.LidarTriangulatePierSlab:
            return "Bas_01_08";
          case PointRole.LidarTriangulatePierCable:
            return "Bas_01_08";
          case PointRole.LidarTriangulateBridgeCurbTop:
            return "Bas_01_08";
          case PointRole.LidarTriangulateBridgeCurbBottom:
            return "Bas_01_08";
          case PointRole.LidarTriangulatePierCurbTop:
            return "Bas_01_08";
          case PointRole.LidarTriangulatePierCurbBottom:
            return "Bas_01_08";
          case PointRole.LidarTriangulateLidar_Overlap:
            return "Bas_01_08";
          case PointRole.LidarTriangulateOverlap:
            return "Bas_01_08";
          case PointRole.LidarTriangulateUpperBound:
            return "Bas_01_08";
          case PointRole.LidarTriangulateLowerBound:
            return "Bas_01_08";
          default:
              throw new ArgumentOutOfRangeException("All LidarTriangulate have the same icon, as the"
                + " image key is chosen with reference to the based point role");
      }
    }

    public static string GetImageKeyForSetup(ISetup setup)
    {
      // The setup must not be null, because TechnicalPoint is read without a check. A missing or
      // deleted technical point gives the same key as a setup that is not AutoTPS.
      if (setup.TechnicalPoint == null || setup.TechnicalPoint.IsRawDataDeleted())
      {
        return "TPS_02_12";
      }

      // Only TPS instrument setups can get the AutoTPS key. Every other setup kind falls through
      // to the default key.
      if (setup is ITPSInstrumentSetup tpsSetup)
      {
        if (tpsSetup.SetupMethod() == TPSSetupMethod.AutoTPS)
        {
          return "TPS_02_02";
        }
      }

      return "TPS_02_12";
    }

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

      // The cast throws InvalidCastException if the geometry is not an IVerticalCurveSegment.
      var geometry = (IVerticalCurveSegment)verticalAlignmentSegment.Geometry;
      if (geometry is IVerticalLineSegment)
      {
        // A line segment at either end of the alignment returns null rather than an empty key. For
        // example, with 5 segments, indexes 0 and 4 give null and indexes 1 to 3 give the line
        // key.
        if (verticalAlignmentSegment.SegmentIndex == 0 || verticalAlignmentSegment.SegmentIndex == verticalAlignmentSegment.VerticalAlignment.VerticalCurveSegments.Count - 1)
        {
          return null;
        }

        return "FMH_02_01";
      }

      // Parabolic arcs are tested before plain arcs and return null. Moving this check below the
      // IVerticalArcSegment check would change the result for any geometry that implements both
      // interfaces.
      if (geometry is IVerticalParabolicArcSegment)
      {
        return null;
      }

      if (geometry is IVerticalArcSegment)
      {
        return "FMH_02_03";
      }

      // An unrecognised vertical geometry returns an empty key, which is distinct from the null
      // returned above.
      return string.Empty;
    }

    public static string GetPointRoleLabel(IPoint2 point)
    {
      // Only technical points carry a role. Any other point, and a null point, gets the empty
      // NoneValue.
      if (point is ITechnicalPoint technicalPoint)
      {
        return EnumTranslationProvider.GetTranslation<PointRole>(technicalPoint.PointRole);
      }

      return NoneValue;
    }

    public bool AnyRepresentationDependencies(IEnumerable<IEntity> entities)
    {
      // A null sequence counts as having no dependencies. A null element inside the sequence would
      // throw when its Id is read.
      if (entities != null)
      {
        foreach (var entity in entities)
        {
          // An entry that is present but null or empty counts as no dependency.
          if (this.entityDependencies.TryGetValue(entity.Id, out var entityRepresentationDependencies)
            && entityRepresentationDependencies != null && entityRepresentationDependencies.Count > 0)
          {
            return true;
          }
        }
      }

      return false;
    }

    public void ClearCache()
    {
      // Both maps are emptied together, so neither is left holding entries for the other.
      this.entityRepresentationCache.Clear();
      this.entityDependencies.Clear();
    }

    public void ClearCache(IEnumerable<IEntity> entities)
    {
      if (entities != null)
      {
        // Coordinate systems are excluded, so changes to them never clear cached representations
        // through this overload.
        var entitySet = new EntitySet<IEntity>(entities.Where(entity => entity is not IGNSSCoordinateSystem));
        // Abstract points are expanded to their technical points only when a query cache is
        // present. Without one, only the given entities themselves are cleared.
        if (this.queryCache != null)
        {
          var setupsAndInfrastructure = entitySet.OfType<IAbstractPoint>().ToList();

          if (setupsAndInfrastructure.Count > 0)
          {
            // The technical points are added to the same set, so their cached representations are
            // cleared along with the point that owns them.
            entitySet.AddRange(setupsAndInfrastructure.SelectMany(setupOrInfrastructure => setupOrInfrastructure.GetTechnicalPoints()));
          }
        }

        this.ClearCache(new StringIdSet(), entitySet.Select(entity => entity.Id));
      }
    }

    public void ClearCache(IEnumerable<Identifyable> identifyable)
    {
      // A null sequence is ignored rather than clearing anything.
      if (identifyable != null)
      {
        this.ClearCache(new StringIdSet(), identifyable.Select(entity => entity.Id));
      }
    }
  }
}
