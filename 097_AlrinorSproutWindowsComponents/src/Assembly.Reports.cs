using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Reporting;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Windows.Components
{
    public abstract partial class Assembly
    {
        private static bool CanOpenMvsProcessingReport(object arg)
        {
            if (!(arg is MvsProcessingReportParameters mvsProcessingReportParameters))
                return false;

            if (!mvsProcessingReportParameters.TryGetPerspective<IPerspective>(out var perspective))
                return false;

            // Image groups are tried before processing results; either list may be null, and if
            // both are null or hold nothing usable the command stays disabled.
            if (mvsProcessingReportParameters.ImageGroups != null)
            {
                foreach (var imageGroupProvider in mvsProcessingReportParameters.ImageGroups)
                {
                    // Null providers and objects that no longer resolve both yield null, which the
                    // check below turns into false for that entry.
                    var imageGroup = imageGroupProvider?.GetObject(perspective.Resolver);

                    // One qualifying entry is enough, so the loop stops at the first image group
                    // or result that can open a report.
                    if (CanOpenImageGroupMvsProcessingReport(imageGroup, mvsProcessingReportParameters)) return true;
                }
            }

            if (mvsProcessingReportParameters.MvsProcessingResults != null)
            {
                foreach (var mvsProcessingResultProvider in mvsProcessingReportParameters.MvsProcessingResults)
                {
                    var mvsProcessingResult = mvsProcessingResultProvider?.GetObject(perspective.Resolver);
                    if (CanOpenMvsProcessingReport(mvsProcessingResult, mvsProcessingReportParameters)) return true;
                }
            }

            return false;
        }

        private static bool CanOpenMvsProcessingReport(object mvsProcessingResult, object mvsProcessingReportParameters)
        {
            if (mvsProcessingResult == null)
                return false;

            // Callers pass only values resolved from MvsProcessingResults, so the cast assumes
            // that source; any other non-null object throws here.
            var mvsProcessingResultObject = (IMvsProcessingResult)mvsProcessingResult;

#if OTHER_DOMAIN_VERSION
            IMvsProcessingStatistics mvsProcessingStatistics = mvsProcessingResultObject.Statistics;
            // The task recorded in the statistics takes precedence; the result's own task is used
            // only when no statistics exist.
            Alrinor.Sprout.Dom.Imaging.Applications.MvsProcessingTask mvsProcessingTask;
            if (mvsProcessingStatistics != null)
                mvsProcessingTask = mvsProcessingStatistics.ProcessingTask;
            else
                mvsProcessingTask = mvsProcessingResultObject.ProcessingTask;

            var caption = ((MvsProcessingReportParameters)mvsProcessingReportParameters).Caption;

            // Each caption accepts only the results whose task flags include one of its processing
            // steps; an unknown caption never enables the report.
            if (caption == "MvsReportA")
            {
                if (!mvsProcessingTask.HasFlag(Alrinor.Sprout.Dom.Imaging.Applications.MvsProcessingTask.DenseImageMatching)
                    && !mvsProcessingTask.HasFlag(Alrinor.Sprout.Dom.Imaging.Applications.MvsProcessingTask.SemiGlobalImageMatching))
                    return false;
            }
            else if (caption == "MvsReportB")
            {
                if (!mvsProcessingTask.HasFlag(Alrinor.Sprout.Dom.Imaging.Applications.MvsProcessingTask.PointExtraction)
                    && !mvsProcessingTask.HasFlag(Alrinor.Sprout.Dom.Imaging.Applications.MvsProcessingTask.MeshGeneration))
                    return false;
            }
            else if (caption == "MvsReportC")
            {
                if (!mvsProcessingTask.HasFlag(Alrinor.Sprout.Dom.Imaging.Applications.MvsProcessingTask.VoxelMatching))
                    return false;
            }
            else
            {
                return false;
            }
#endif

            var documentContext = ((BaseCommandParameters)mvsProcessingReportParameters).DocumentContext;
            return CanOpenImagingReport(mvsProcessingResult, documentContext.UnitSettings.Current, documentContext.ImagingSettings.Current);
        }

        private static bool CanOpenImageGroupMvsProcessingReport(object imageGroup, object mvsProcessingReportParameters)
        {
            // The parameters are the same object passed in, cast back to reach the document
            // context for unit and imaging settings.
            return imageGroup != null && CanOpenImagingReport(imageGroup, ((BaseCommandParameters)mvsProcessingReportParameters).DocumentContext.UnitSettings.Current, ((BaseCommandParameters)mvsProcessingReportParameters).DocumentContext.ImagingSettings.Current);
        }

        private static bool CanOpenPointsReport(object arg)
        {
            var pointsReportParameters = arg as PointsReportParameters;
            if (pointsReportParameters == null)
                return false;

            // The cheap emptiness check runs before the perspective lookup, and the final decision
            // rests only on the caption.
            if (!pointsReportParameters.TechnicalPoints().Any())
                return false;

            if (!pointsReportParameters.TryGetPerspective<ProjectPerspective>(out var projectPerspective))
                return false;

            return ReportFactory.CanGeneratePointsReport(pointsReportParameters.ReportName);
        }

        private static bool CanOpenRoadSurveyReport(object arg)
        {
            var pointsReportParameters = arg as PointsReportParameters;
            if (pointsReportParameters == null)
                return false;

            // Materialized once because it is enumerated twice below, for the count and for the
            // road survey results.
            var stakedTechnicalPoints = pointsReportParameters.StakedTechnicalPoints().ToList();

            if (stakedTechnicalPoints.Count <= 0)
                return false;

            if (!pointsReportParameters.TryGetPerspective<ProjectPerspective>(out var projectPerspective))
                return false;

#if OTHER_DOMAIN_VERSION
            var roadSurveyResults = stakedTechnicalPoints.SelectMany(point => point.RoadSurveyResults);
            // At least one road survey result must have had a corridor applied; points surveyed
            // without one cannot fill this report.
            if (!roadSurveyResults.Any(rsr => rsr.CorridorApplied))
                return false;
#endif

            // StakedTechnicalPoints is enumerated again here rather than reusing the list built
            // above.
            return ReportFactory.CanGenerateRoadSurveyReport(pointsReportParameters.ReportName, pointsReportParameters.StakedTechnicalPoints(), projectPerspective?.StakeoutSettings.Current, projectPerspective?.ProjectSettings.Current.UnitSettings, projectPerspective?.InfrastructureSettings.Current);
        }

        private static bool CanOpenShiftRotateScaleReport(object arg)
        {
            // A direct cast, unlike the "as" checks elsewhere, so an argument of another type
            // throws instead of disabling the command.
            var shiftRotateScaleReportParameters = (ShiftRotateScaleReportParameters)arg;

            if (!shiftRotateScaleReportParameters.TryGetPerspective<IPerspective>(out var perspective))
                return false;

            // Enabled only when the parameters carry a shift/rotate/scale result.
            return shiftRotateScaleReportParameters.ShiftRotateScaleResult != null;
        }

        private static bool CanOpenStakedPointsReport(object arg)
        {
            var pointsReportParameters = (PointsReportParameters)arg;

            if (!pointsReportParameters.TryGetPerspective<ProjectPerspective>(out var projectPerspective))
                return false;

            var stakedTechnicalPoints = pointsReportParameters.StakedTechnicalPoints().ToList();
            if (stakedTechnicalPoints.Count <= 0)
                return false;

            // Only road stakeout results count; other stakeout results leave the command disabled.
            return stakedTechnicalPoints.Any(tp => pointsReportParameters.DocumentContext.QueryCache.TechnicalPointToPointSurveyResult[tp].OfType<IRoadStakeoutResult>().Any());
        }

        private static bool CanOpenStakedRoadReport(object arg)
        {
            var pointsReportParameters = arg as PointsReportParameters;
            if (pointsReportParameters == null)
                return false;

            var stakedTechnicalPoints = pointsReportParameters.StakedTechnicalPoints().ToList();

            if (stakedTechnicalPoints.Count <= 0)
                return false;

            if (!pointsReportParameters.TryGetPerspective<ProjectPerspective>(out var projectPerspective))
                return false;

            // Needs at least one road alignment stakeout result before the factory is asked, so
            // the factory only sees relevant selections.
            if (!stakedTechnicalPoints.Any(p => pointsReportParameters.DocumentContext.QueryCache.TechnicalPointToPointSurveyResult[p].OfType<IRoadStakeoutResult>().Any()))
                return false;

            return ReportFactory.CanGenerateStakedRoadReport(pointsReportParameters.ReportName, stakedTechnicalPoints, projectPerspective?.StakeoutSettings.Current, projectPerspective?.ProjectSettings.Current.UnitSettings, projectPerspective?.InfrastructureSettings.Current);
        }

        private static bool CanOpenSurfaceReport(object arg)
        {
            var featuresReportParameters = (FeaturesReportParameters)arg;

            if (!featuresReportParameters.TryGetPerspective<ProjectPerspective>(out var projectPerspective))
                return false;

            IEnumerable<IFeature> features;
            // With no items to process, the report falls back to whether the library holds any
            // surfaces at all, ignoring the selection.
            if (featuresReportParameters.Features != null)
            {
                features = Extensions.Features(featuresReportParameters);
                if (features == null)
                {
                    return false;
                }
            }
            else
            {
                return featuresReportParameters.QueryCache().LibrarySurfaces.Any();
            }

            // The selection must contain at least one Surface; other feature types alone do not
            // qualify.
            return features.Any(i => i is Surface);
        }

        private static bool CanOpenTimeSeriesPointResultReport(object arg)
        {
            var timeSeriesPointReportParameters = (TimeSeriesPointReportParameters)arg;

            if (!timeSeriesPointReportParameters.TryGetPerspective<ProjectPerspective>(out var projectPerspective))
                return false;

            var timeSeriesPointResults = Extensions.TimeSeriesPointResults(timeSeriesPointReportParameters);
            // A null or empty selection both fall back to the cached results, so the report is
            // available whenever any time-series result exists.
            if (timeSeriesPointResults != null)
            {
                if (!timeSeriesPointResults.Any())
                {
                    return timeSeriesPointReportParameters.QueryCache().TimeSeriesPointResults.Any();
                }
            }
            else
            {
                return timeSeriesPointReportParameters.QueryCache().TimeSeriesPointResults.Any();
            }

            // Reached only when the selection itself holds at least one time-series result.
            return true;
        }
    }
}
