using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml19FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Creates the <see cref="HexagonLandXMLApplicationResults"/> and the <see cref="HexagonLandXMLApplicationResultsApplicationStakeout"/> objects.
        /// </summary>
        private void CreateHexagonStakeoutApplicationResults(ICatalogOperationUnit catalogOperationUnit)
        {
            // Virtual points are excluded, so their stakeout applications never reach the export.
#if OTHER_DOMAIN_VERSION // TechnicalPoint.IsVirtual
            var technicalPoints = this.DataContext.GetFiltered(catalogOperationUnit.Get<TechnicalPoint>().Where(it => !it.IsVirtual)).ToList();
#endif
            // With no non-virtual points there is nothing to collect, and the results container is
            // never created.
#if OTHER_DOMAIN_VERSION // technicalPoints guarded above
            if (technicalPoints.Count == 0)
            {
                return;
            }
#endif

            var applicationStakeoutResults = new List<HexagonLandXMLApplicationResultsApplicationStakeout>();
            var applicationReflineMeasures = new List<HexagonLandXMLApplicationResultsApplicationReflineMeasure>();
            var applicationRoadRunnerRoads = new List<HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad>();
            var applicationRefLineStakeoutResults = new List<HexagonLandXMLApplicationResultsApplicationRefLineStakeout>();

#if OTHER_DOMAIN_VERSION // technicalPoints guarded above
            foreach (var technicalPoint in technicalPoints)
            {
                // The lookup casts the data context to the query cache, so the context must
                // implement that interface here.
                var applications = ((Alrinor.Sprout.Dom.Cache.IQueryCache)this.DataContext).TechnicalPointToStakeoutApplication[technicalPoint];
                foreach (var application in applications)
                {
                    // Residual stakeout results are left out of every section. Only point survey
                    // results are considered, so any other result type on an application is
                    // ignored.
                    foreach (var survey in application.Results.OfType<IPointSurveyResult>().Where(it => it.SurveyType != NSurveyType.StakeoutResidual))
                    {
                        IReferenceLineStakeoutResult refLineStakeout = null;
                        IReferenceLinmiviLorResult refLinmiviLorResult = null;
                        IRoadSurveyResult roadSurveyResult = null;
                        IPointStakeoutResult pointStakeoutResult = null;

                        refLineStakeout = survey as IReferenceLineStakeoutResult;
                        if (refLineStakeout != null)
                        {
                            // Creators may return null; those results are dropped rather than
                            // exported.
                            applicationRefLineStakeoutResults.AddIfNotNull(CreateHexagonApplicationRefLineStakeout(refLineStakeout, application));
                            continue;
                        }

                        refLinmiviLorResult = survey as IReferenceLinmiviLorResult;
                        if (refLinmiviLorResult != null)
                        {
                            applicationReflineMeasures.AddIfNotNull(this.CreateHexagonApplicationRefLineMeasure(refLinmiviLorResult, application));
                            continue;
                        }

                        pointStakeoutResult = survey as IPointStakeoutResult;
                        if (pointStakeoutResult != null)
                        {
                            applicationStakeoutResults.AddIfNotNull(this.CreateHexagonApplicationStakeout(pointStakeoutResult, application));
                            continue;
                        }

                        roadSurveyResult = survey as IRoadSurveyResult;
                        if (roadSurveyResult != null)
                        {
                            applicationRoadRunnerRoads.AddIfNotNull(this.CreateHexagonApplicationRoadRunnerRoad(roadSurveyResult, application));
                            continue;
                        }
                    }
                }
            }
#endif

            if (applicationStakeoutResults.Count > 0)
            {
                // Called before each assignment so the results container exists whichever section
                // is filled first; each list is only written when it holds at least one entry, so
                // empty sections stay unset.
                this.CreateHexagonApplicationResults();
                // Each section is sorted by time on its own; results from different points and
                // applications are interleaved only by their time, not by the order they were
                // collected in.
                this.rawHexagonLandXml.ApplicationResults.ApplicationStakeout = applicationStakeoutResults.OrderBy(t => t.Time).ToArray();
            }

            if (applicationReflineMeasures.Count > 0)
            {
                this.CreateHexagonApplicationResults();
                this.rawHexagonLandXml.ApplicationResults.ApplicationReflineMeasure = applicationReflineMeasures.OrderBy(t => t.Time).ToArray();
            }

            if (applicationRefLineStakeoutResults.Count > 0)
            {
                this.CreateHexagonApplicationResults();
                this.rawHexagonLandXml.ApplicationResults.ApplicationRefLineStakeout = applicationRefLineStakeoutResults.OrderBy(t => t.Time).ToArray();
            }

            if (applicationRoadRunnerRoads.Count > 0)
            {
                this.CreateHexagonApplicationResults();
                this.rawHexagonLandXml.ApplicationResults.ApplicationRoadRunnerRoad = applicationRoadRunnerRoads.OrderBy(t => t.Time).ToArray();
            }
        }
    }
}
