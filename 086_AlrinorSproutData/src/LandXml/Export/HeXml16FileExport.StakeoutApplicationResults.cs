using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Stakeout;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Data.LandXml;
using Alrinor.Sprout.Data.LandXml.HeXml.V16;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Data.LandXml.Export;

internal sealed partial class HeXml16FileExport : LandXml12FileExport
{
  /// <summary>
  /// Writes point, reference-line and road stakeout results into the application results section,
  /// each kind sorted by date. Orientation points are left out, and if no points remain the export
  /// is left unchanged.
  /// </summary>
  private void CreateHexagonStakeoutApplicationResults(ICatalogOperationUnit catalogOperationUnit)
  {
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
    List<TechnicalPoint> technicalPointList1 = this.DataContext.GetFiltered<TechnicalPoint>(catalogOperationUnit.Get<TechnicalPoint>().Where<TechnicalPoint>((Func<TechnicalPoint, bool>) (technicalPoint => !LandXml12FileExporter.IsStakeoutOrientationPoint(technicalPoint)))).ToList<TechnicalPoint>();
#endif
#if OTHER_DOMAIN_VERSION // uses a guarded local or member
    if (technicalPointList1.Count == 0)
      return;
#endif
    List<HexagonLandXMLApplicationResultsApplicationStakeout> stakeoutList = new List<HexagonLandXMLApplicationResultsApplicationStakeout>();
    List<HexagonLandXMLApplicationResultsApplicationReflineMeasure> reflineMeasureList = new List<HexagonLandXMLApplicationResultsApplicationReflineMeasure>();
    List<HexagonLandXMLApplicationResultsApplicationRefLineStakeout> refLineStakeoutList = new List<HexagonLandXMLApplicationResultsApplicationRefLineStakeout>();
    List<HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad> roadRunnerRoadList = new List<HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad>();
#if OTHER_DOMAIN_VERSION // uses a guarded local or member
    using (List<TechnicalPoint>.Enumerator enumerator1 = technicalPointList1.GetEnumerator())
    {
      while (enumerator1.MoveNext())
      {
        TechnicalPoint current = enumerator1.Current;
        // The cache is read for every point; a point with no stakeout applications is skipped.
        ISet<StakeoutApplication> stakeoutApplications = this.DataContext.QueryCache.TechnicalPointToStakeoutApplication[(ITechnicalPoint) current];
#if OTHER_DOMAIN_VERSION
        if (stakeoutApplications.Count == 0)
          continue;
#endif
#if OTHER_DOMAIN_VERSION
        foreach (StakeoutApplication stakeoutApplication in (IEnumerable<StakeoutApplication>) stakeoutApplications)
        {
          // Only results with PointIndex 0 to 3 are exported; any higher index is dropped without
          // notice.
#if OTHER_DOMAIN_VERSION
          foreach (IPointSurveyResult pointSurveyResult in stakeoutApplication.Results.OfType<IPointSurveyResult>().Where<IPointSurveyResult>((Func<IPointSurveyResult, bool>) (result => result.PointIndex < 4)))
          {
            // The casts run from most to least specific, so a result implementing several of these
            // interfaces lands in exactly one list; reordering would move such results into a
            // different section.
            IReferenceLineStakeoutResult referenceLineStakeoutResult = pointSurveyResult as IReferenceLineStakeoutResult;
            if (referenceLineStakeoutResult != null)
            {
              // AddIfNotNull lets a factory return null to skip a result without ending the loop.
              refLineStakeoutList.AddIfNotNull<HexagonLandXMLApplicationResultsApplicationRefLineStakeout>(this.CreateHexagonApplicationRefLineStakeout(referenceLineStakeoutResult, (IStakeoutApplication) stakeoutApplication));
              continue;
            }
            IReferenceLinmiviLorResult referenceLinmiviLorResult = pointSurveyResult as IReferenceLinmiviLorResult;
            if (referenceLinmiviLorResult != null)
            {
              reflineMeasureList.AddIfNotNull<HexagonLandXMLApplicationResultsApplicationReflineMeasure>(this.CreateHexagonApplicationRefLineMeasure(referenceLinmiviLorResult, (IStakeoutApplication) stakeoutApplication));
              continue;
            }
            IPointStakeoutResult pointStakeoutResult = pointSurveyResult as IPointStakeoutResult;
            if (pointStakeoutResult != null)
            {
              stakeoutList.AddIfNotNull<HexagonLandXMLApplicationResultsApplicationStakeout>(this.CreateHexagonApplicationStakeout(pointStakeoutResult, (IStakeoutApplication) stakeoutApplication));
              continue;
            }
            IRoadSurveyResult roadSurveyResult = pointSurveyResult as IRoadSurveyResult;
            if (roadSurveyResult != null)
              roadRunnerRoadList.AddIfNotNull<HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad>(this.CreateHexagonApplicationRoadRunnerRoad(roadSurveyResult, (IStakeoutApplication) stakeoutApplication));
          }
#endif
        }
#endif
      }
    }
#endif
    if (stakeoutList.Count > 0)
    {
      // This runs before each assignment so the application results section exists whenever any
      // list has entries; it is called once per non-empty list, and no section is added when all
      // four lists are empty.
      this.CreateHexagonApplicationResults();
      // OrderBy is a stable sort, so results with the same Date keep the order in which points and
      // applications were visited.
      this.rawHexagonLandXml.ApplicationResults.ApplicationStakeout = stakeoutList.OrderBy<HexagonLandXMLApplicationResultsApplicationStakeout, DateTime>((Func<HexagonLandXMLApplicationResultsApplicationStakeout, DateTime>) (result => result.Date)).ToArray<HexagonLandXMLApplicationResultsApplicationStakeout>();
    }
    if (reflineMeasureList.Count > 0)
    {
      this.CreateHexagonApplicationResults();
      this.rawHexagonLandXml.ApplicationResults.ApplicationReflineMeasure = reflineMeasureList.OrderBy<HexagonLandXMLApplicationResultsApplicationReflineMeasure, DateTime>((Func<HexagonLandXMLApplicationResultsApplicationReflineMeasure, DateTime>) (result => result.Date)).ToArray<HexagonLandXMLApplicationResultsApplicationReflineMeasure>();
    }
    if (refLineStakeoutList.Count > 0)
    {
      this.CreateHexagonApplicationResults();
      this.rawHexagonLandXml.ApplicationResults.ApplicationRefLineStakeout = refLineStakeoutList.OrderBy<HexagonLandXMLApplicationResultsApplicationRefLineStakeout, DateTime>((Func<HexagonLandXMLApplicationResultsApplicationRefLineStakeout, DateTime>) (result => result.Date)).ToArray<HexagonLandXMLApplicationResultsApplicationRefLineStakeout>();
    }
    // The last group returns early on an empty list instead of using a guarded block like the
    // three before it; the effect is the same, but any step added after this point would be
    // skipped when there are no road results.
    if (roadRunnerRoadList.Count <= 0)
      return;
    this.CreateHexagonApplicationResults();
    this.rawHexagonLandXml.ApplicationResults.ApplicationRoadRunnerRoad = roadRunnerRoadList.OrderBy<HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad, DateTime>((Func<HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad, DateTime>) (result => result.Date)).ToArray<HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad>();
  }
}
