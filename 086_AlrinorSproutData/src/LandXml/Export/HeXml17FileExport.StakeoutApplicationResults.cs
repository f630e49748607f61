using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using Alrinor.Sprout.Data.LandXml.HeXml.V17;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Persistence.Contracts;
using NLog;

namespace Alrinor.Sprout.Data.LandXml.Export
{
  /// <summary>
  /// Class for Exporting Workspace data to .hexml Version 17 file
  /// Inherits from 1.2 Hexml export as it is backward compatible
  /// </summary>
  internal sealed partial class HeXml17FileExport : LandXml12FileExport
  {
    #region * methods   *******************************************************

    #region * private methods ************************************************
    /// <summary>
    /// Collects the stakeout results of every non-virtual, filter-passing technical point and
    /// writes each non-empty group into ApplicationResults, sorted by PointTimeUTC.
    /// </summary>
    private void CreateHexagonStakeoutApplicationResults(ICatalogOperationUnit catalogOperationUnit)
    {
      //required for stakeout applications
#if OTHER_DOMAIN_VERSION // TechnicalPoint.TechnicalPointType stands in no part
      List<TechnicalPoint> technicalPoints = DataContext.GetFiltered<TechnicalPoint>(catalogOperationUnit.Get<TechnicalPoint>().Where(t => t.TechnicalPointType != TechnicalPointType.VirtualPoint)).ToList();
#endif
      // With no points there is nothing to export, and ApplicationResults is left untouched.
#if OTHER_DOMAIN_VERSION // needs technicalPoints (guarded above)
      if (technicalPoints.Count == 0)
      {
        return;
      }
#endif

      List<HexagonLandXMLApplicationResultsApplicationStakeout> exportStakeoutApplications =
        new List<HexagonLandXMLApplicationResultsApplicationStakeout>();
      var exportReflineMeasurements =
        new List<HexagonLandXMLApplicationResultsApplicationReflineMeasure>();
      var exportReflineStakeouts =
        new List<HexagonLandXMLApplicationResultsApplicationRefLineStakeout>();
      var exportRoadRunners = new List<HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad>();

#if OTHER_DOMAIN_VERSION // needs technicalPoints (guarded above)
      foreach (TechnicalPoint technicalPoint in technicalPoints)
      {
        ISet<StakeoutApplication> stakeoutApplications = DataContext.QueryCache.TechnicalPointToStakeoutApplication[technicalPoint];
        if (stakeoutApplications != null && stakeoutApplications.Count > 0)
        {
          foreach (StakeoutApplication stakeoutApplication in stakeoutApplications)
          {
            // Reference-line measurements are skipped here, so only the other point result kinds
            // reach the grouping below.
            var pointResults = stakeoutApplication.Results.OfType<IPointSurveyResult>().Where(r => !(r is IReflineMeasurement));
            foreach (IPointSurveyResult result in pointResults)
            {
              // A result is placed in exactly one group: the first matching type in this else-if
              // chain wins, so a result implementing several interfaces goes to the earliest one.
              // A result matching none of them is not exported.
              var reflineResult = result as IReferenceLineStakeoutResult;
              var reflineMeasureResult = result as IReferenceLinmiviLorResult;
              var pointStakeoutResult = result as IPointStakeoutResult;
              var roadResult = result as IRoadSurveyResult;
              if (reflineResult != null)
              {
                // AddIfNotNull keeps a null from a create method out of the group, so an empty
                // group stays empty and its element is not written.
                exportReflineStakeouts.AddIfNotNull(CreateHexagonApplicationRefLineStakeout(reflineResult,
                                                            stakeoutApplication));
              }
              else if (reflineMeasureResult != null)
              {
                exportReflineMeasurements.AddIfNotNull(CreateHexagonApplicationRefLineMeasure(reflineMeasureResult,
                                                            stakeoutApplication));
              }
              else if (pointStakeoutResult != null)
              {
                exportStakeoutApplications.AddIfNotNull(CreateHexagonApplicationStakeout(pointStakeoutResult, stakeoutApplication));
              }
              else if (roadResult != null)
              {
                exportRoadRunners.AddIfNotNull(CreateHexagonApplicationRoadRunnerRoad(roadResult,
                                              stakeoutApplication));
              }
            }
          }
        }
      }
#endif

      // CreateHexagonApplicationResults is called before each group assignment, because any single
      // non-empty group may be the first to need the ApplicationResults container.
      if (exportStakeoutApplications.Count > 0)
      {
        CreateHexagonApplicationResults();

        // Ordering by PointTimeUTC puts the results in time order across all points and
        // applications, not in the order the points were visited.
        rawHexagonLandXml.ApplicationResults.ApplicationStakeout = exportStakeoutApplications.OrderBy(es => es.PointTimeUTC)
                                                             .ToArray();
      }

      if (exportReflineMeasurements.Count > 0)
      {
        CreateHexagonApplicationResults();

        rawHexagonLandXml.ApplicationResults.ApplicationReflineMeasure =
          exportReflineMeasurements.OrderBy(rs => rs.PointTimeUTC).ToArray();
      }

      if (exportReflineStakeouts.Count > 0)
      {
        CreateHexagonApplicationResults();

        rawHexagonLandXml.ApplicationResults.ApplicationRefLineStakeout =
          exportReflineStakeouts.OrderBy(rs => rs.PointTimeUTC).ToArray();
      }

      if (exportRoadRunners.Count > 0)
      {
        CreateHexagonApplicationResults();

        rawHexagonLandXml.ApplicationResults.ApplicationRoadRunnerRoad =
          exportRoadRunners.OrderBy(rs => rs.PointTimeUTC).ToArray();
      }
    }
    #endregion
    #endregion
  }
}
