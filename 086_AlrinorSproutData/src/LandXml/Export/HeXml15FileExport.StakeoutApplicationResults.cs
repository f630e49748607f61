using Alrinor.Sprout.Data.LandXml.HeXml.V15;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;   
using Alrinor.Sprout.Dom.Stakeout.Applications;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml15FileExport : LandXml12FileExport
    {
        private void CreateHexagonStakeoutApplicationResults(ICatalogOperationUnit catalogOperationUnit)
        {
            // Instead of taking IStakeoutApplication we take the TechnicalPoint domain object and iterate over the collection of Applications using the TechnicalPoint and only take the ones where Type = Stakeout 
            // Actually there are times we don't want to export the information based on an application, but rather export the survey results, eg. IReferenceLinmiviLorResult

            // this list will only contain the relevant techPoints included in each application in this WSP (applications are for example stakeouts) not all tech points in the WSP.
#if OTHER_DOMAIN_VERSION // HeXml15FileExport.getTechPointFromApplicationsInWsp
            var techPointsInApp = this.getTechPointFromApplicationsInWsp(catalogOperationUnit);
#endif

            var applicationRefLineStakeouts = new List<HexagonLandXMLApplicationResultsApplicationRefLineStakeout>();
            var applicationStakeouts = new List<HexagonLandXMLApplicationResultsApplicationStakeout>();
            var refLineMeasures = new List<HexagonLandXMLApplicationResultsApplicationReflineMeasure>();
            var applicationRoadRunnerRoads = new List<HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad>();

            // Returning here means the application-results section is never created when no
            // technical point belongs to an application.
#if OTHER_DOMAIN_VERSION // techPointsInApp (guarded above)
            if (techPointsInApp.Count == 0)
            {
                return;
            }
#endif

#if OTHER_DOMAIN_VERSION // applications (guarded above), techPointsInApp (guarded above)
            foreach (var techPoint in techPointsInApp)
            {
                // DataContext must implement IQueryCache or this cast throws InvalidCastException.
                // The lookup gives the stakeout applications that use this technical point.
                var applications = ((IQueryCache)DataContext).TechnicalPointToStakeoutApplication[techPoint];
                foreach (var application in applications)
                {
                    // An application can hold results for several points. Filtering by point id
                    // keeps each result from being added once for every point the application
                    // uses.
                    foreach (var applicationResult in application.Results.OfType<IPointSurveyResult>().Where(pointSurveyResult => pointSurveyResult.TechnicalPointId == techPoint.Id))
                    {
                        // Only the first matching branch runs, so a result that implements more
                        // than one of these interfaces goes into one list only. Reordering the
                        // checks changes which list receives it. Results of any other type are
                        // skipped.
                        if (applicationResult is IReferenceLineStakeoutResult)
                        {
                            var refLineStakeout = applicationResult as IReferenceLineStakeoutResult;
                            // AddIfNotNull drops any result for which the creator returns null, so
                            // those results are left out of the export.
                            applicationRefLineStakeouts.AddIfNotNull(this.CreateHexagonApplicationRefLineStakeout(refLineStakeout, application));
                        }
                        else if (applicationResult is IReferenceLinmiviLorResult)
                        {
                            var refLineMeasure = applicationResult as IReferenceLinmiviLorResult;
                            refLineMeasures.AddIfNotNull(this.CreateHexagonApplicationRefLineMeasure(refLineMeasure, application));
                        }
                        else if (applicationResult is IPointStakeoutResult)
                        {
                            var refPointStakeout = applicationResult as IPointStakeoutResult;
                            applicationStakeouts.AddIfNotNull(this.CreateHexagonApplicationStakeout(refPointStakeout, application));
                        }
                        else if (applicationResult is IRoadSurveyResult)
                        {
                            var roadsurveyresult = applicationResult as IRoadSurveyResult;
                            applicationRoadRunnerRoads.AddIfNotNull(this.CreateHexagonApplicationRoadRunnerRoad(roadsurveyresult, application));
                        }
                    }
                }
            }
#endif

            // Each list is written only when it is non-empty, so empty element arrays are never
            // assigned. CreateHexagonApplicationResults is called in every branch so the section
            // exists whichever lists have entries.
            if (applicationStakeouts.Count > 0)
            {
                // OrderBy is a stable sort, so results with equal dates keep the order in which
                // they were collected.
                CreateHexagonApplicationResults();
                (rawHexagonLandXml.ApplicationResults).ApplicationStakeout = applicationStakeouts.OrderBy(x => x.date).ToArray();
            }
            if (refLineMeasures.Count > 0)
            {
                CreateHexagonApplicationResults();
                (rawHexagonLandXml.ApplicationResults).ApplicationReflineMeasure =
                    refLineMeasures.OrderBy(x => x.date).ToArray();
            }
            if (applicationRefLineStakeouts.Count > 0)
            {
                CreateHexagonApplicationResults();
                rawHexagonLandXml.ApplicationResults.ApplicationRefLineStakeout =
                    applicationRefLineStakeouts.OrderBy(x => x.date).ToArray();
            }
            if (applicationRoadRunnerRoads.Count > 0)
            {
                CreateHexagonApplicationResults();
                (rawHexagonLandXml.ApplicationResults).ApplicationRoadRunnerRoad =
                    applicationRoadRunnerRoads.OrderBy(x => x.date).ToArray();
            }
        }
    }
}
