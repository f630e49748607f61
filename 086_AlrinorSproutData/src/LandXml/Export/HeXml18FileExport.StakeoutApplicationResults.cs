using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V18;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    /// <summary> Write Hexagon LandXML specific application results (in addition to standard LandXML). </summary>
    internal sealed partial class HeXml18FileExport : LandXml12FileExport
    {
        /// <summary> Create Hexagon StakeoutApplicationResults. </summary>
        private void CreateHexagonStakeoutApplicationResults(Persistence.Contracts.ICatalogOperationUnit catalogOperationUnit)
        {
            // Only points flagged for stakeout use that pass the data context filter are
            // considered.
#if OTHER_DOMAIN_VERSION
            var technicalPoints = DataContext
                .GetFiltered(
                    catalogOperationUnit.Get<TechnicalPoint>()
                        .Where(tp => tp.UseAsStakeoutResult))
                .ToList();
#endif
            
            // With no stakeout points nothing is written, not even an empty results element.
#if OTHER_DOMAIN_VERSION
            if (technicalPoints.Count == 0)
            {
                return;
            }
#endif

            var hexagonStakeoutApplicationList = new List<HexagonLandXMLApplicationResultsApplicationStakeout>();
            var hexagonReflineMeasurementList = new List<HexagonLandXMLApplicationResultsApplicationReflineMeasure>();
            var hexagonRefLineStakeouts = new List<HexagonLandXMLApplicationResultsApplicationRefLineStakeout>();
            var hexagonRoadRunnerRoad = new List<HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad>();
#if OTHER_DOMAIN_VERSION
            foreach (var technicalPoint in technicalPoints)
            {
                // Each point must already be a key in this cache; the indexer throws if it is
                // missing, so the cache has to be filled before export.
#if OTHER_DOMAIN_VERSION
                var stakeoutApplicationList = ((IDictionary<ITechnicalPoint, ISet<StakeoutApplication>>)DataContext.Cache.TechnicalPointToStakeoutApplication)[technicalPoint];
#endif
                foreach (var stakeoutApplication in stakeoutApplicationList)
                {
#if OTHER_DOMAIN_VERSION
                    foreach (var pointSurveyResult in stakeoutApplication.Results.OfType<IPointSurveyResult>().Where(r => r.SelectedForExport))
                    {
                        // A result may implement several of these interfaces, so the order of the
                        // checks below decides its group: reference line stakeout wins over
                        // reference line survey, which wins over point stakeout, which wins over
                        // road.
                        var referenceLineMeasurementResult = pointSurveyResult as IReferenceLineStakeoutResult;
                        var referenceLineResult = pointSurveyResult as IReferenceLinmiviLorResult;
                        var roadResult = pointSurveyResult as IRoadSurveyResult;
                        var pointStakeoutResult = pointSurveyResult as IPointStakeoutResult;

                        // Results matching none of the four kinds are skipped.
                        if (referenceLineMeasurementResult != null)
                        {
                            // Builders may return null, and such results are dropped.
                            hexagonRefLineStakeouts.AddIfNotNull(CreateHexagonApplicationRefLineStakeout(referenceLineMeasurementResult, stakeoutApplication));
                        }
                        else if (referenceLineResult != null)
                        {
                            hexagonReflineMeasurementList.AddIfNotNull(CreateHexagonApplicationRefLineMeasure(referenceLineResult, stakeoutApplication));
                        }
                        else if (pointStakeoutResult != null)
                        {
                            hexagonStakeoutApplicationList.AddIfNotNull(CreateHexagonApplicationStakeout(pointStakeoutResult, stakeoutApplication));
                        }
                        else if (roadResult != null)
                        {
                            hexagonRoadRunnerRoad.AddIfNotNull(CreateHexagonApplicationRoadRunnerRoad(roadResult, stakeoutApplication));
                        }
                    }
#endif
                }
            }
#endif

            // Each kind is written only if it has entries, so an empty kind leaves its array
            // unset.
            if (hexagonStakeoutApplicationList.Count > 0)
            {
                // Called before every assignment because ApplicationResults must exist first; it
                // may run up to four times per export.
                CreateHexagonApplicationResults();

                // Sorting by creation time puts results in the file in the order they were taken,
                // whatever the order of the points.
                rawHexagonLandXml.ApplicationResults.ApplicationStakeout = hexagonStakeoutApplicationList.OrderBy(element => element.CreationDateTime).ToArray();
            }
            if (hexagonReflineMeasurementList.Count > 0)
            {
                CreateHexagonApplicationResults();

                rawHexagonLandXml.ApplicationResults.ApplicationReflineMeasure = hexagonReflineMeasurementList.OrderBy(element => element.CreationDateTime).ToArray();
            }
            if (hexagonRefLineStakeouts.Count > 0)
            {
                CreateHexagonApplicationResults();

                rawHexagonLandXml.ApplicationResults.ApplicationRefLineStakeout = hexagonRefLineStakeouts.OrderBy(element => element.CreationDateTime).ToArray();
            }
            if (hexagonRoadRunnerRoad.Count > 0)
            {
                CreateHexagonApplicationResults();

                rawHexagonLandXml.ApplicationResults.ApplicationRoadRunnerRoad = hexagonRoadRunnerRoad.OrderBy(element => element.CreationDateTime).ToArray();
            }
        }
    }
}
