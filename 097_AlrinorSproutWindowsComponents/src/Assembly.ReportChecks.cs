using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Reporting;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Windows.Components {
	
	public abstract partial class Assembly {
		
		/// <summary>
		/// Every CanOpen check here casts its argument directly, so a wrong parameter type throws
		/// InvalidCastException instead of returning false.
		/// </summary>
		private static bool CanOpenCogoResultReport(object arg) {
			CogoResultsReportParameters parameters = (CogoResultsReportParameters)arg;
			ProjectPerspective perspective;
			// A report is only offered when the current document is a project; without one the
			// check answers false before any data is read.
			if (!Extensions.TryGetPerspective<ProjectPerspective>(parameters, out perspective)) {
				return false;
			}
			IEnumerable<ICogoApplication> applications = Extensions.CogoApplications(parameters);
			// The selection is materialized once so that the emptiness test and the factory call
			// see the same items and the source is enumerated only once.
			List<ICogoApplication> list = applications == null ? null : applications.ToList();
			if (list == null || !list.Any()) {
				return false;
			}
			return ReportFactory.CanGenerateCogoResultReport(list);
		}
		
		private static bool CanOpenComparisonMapReport(object arg) {
			FeaturesReportParameters parameters = (FeaturesReportParameters)arg;
			ProjectPerspective perspective;
			if (!Extensions.TryGetPerspective<ProjectPerspective>(parameters, out perspective)) {
				return false;
			}
			IEnumerable<IFeature> features = Extensions.Features(parameters);
			// Any selected comparison map enables the report without the factory check; the cache
			// fallback below applies ReportFactory.CanGenerateComparisonMapReport to each map.
			if (features != null && features.Any((IFeature A) => A is ComparisonMap)) {
				return true;
			}
			return Extensions.QueryCache(parameters).ComparisonMaps.Any(ReportFactory.CanGenerateComparisonMapReport);
		}
		
		private static bool CanOpenCoordinateSystemReport(object arg) {
			TransformationSetsReportParameters parameters = (TransformationSetsReportParameters)arg;
			IPerspective perspective;
			// Unlike most checks, any perspective is accepted here, and whether it is a project is
			// passed on to the factory instead.
			if (!Extensions.TryGetPerspective<IPerspective>(parameters, out perspective)) {
				return false;
			}
			IEnumerable<ITransformationSet> transformationSets = Extensions.TransformationSets(parameters);
			List<ITransformationSet> list = transformationSets == null ? null : transformationSets.ToList();
			if (list == null || list.Count == 0) {
				return false;
			}
			return ReportFactory.CanGenerateCoordinateSystemsReport(list,
				parameters.DocumentContext.UnitSettings.Current, parameters.DocumentContext.Perspective is ProjectPerspective);
		}
		
		private static bool CanOpenCutFillMapReport(object arg) {
			FeaturesReportParameters parameters = (FeaturesReportParameters)arg;
			ProjectPerspective perspective;
			if (!Extensions.TryGetPerspective<ProjectPerspective>(parameters, out perspective)) {
				return false;
			}
			IEnumerable<IFeature> features = Extensions.Features(parameters);
			if (features != null && features.Any((IFeature A) => A is CutFillMap)) {
				return true;
			}
			return Extensions.QueryCache(parameters).CutFillMaps.Any(ReportFactory.CanGenerateCutFillMapReport);
		}
		
		private static bool CanOpenDataSourceReport(object arg) {
			DataSourceReportParameters parameters = (DataSourceReportParameters)arg;
			ProjectPerspective perspective;
			if (!Extensions.TryGetPerspective<ProjectPerspective>(parameters, out perspective)) {
				return false;
			}
			IEnumerable<IDataSource> dataSources = Extensions.DataSources(parameters);
			if (dataSources == null) {
				return false;
			}
			return dataSources.Any(ReportFactory.CanGenerateDataSourceReport);
		}
		
		private static bool CanOpenFlightsReport(object arg) {
			FlightReportParameters parameters = (FlightReportParameters)arg;
			ProjectPerspective perspective;
			if (!Extensions.TryGetPerspective<ProjectPerspective>(parameters, out perspective)) {
				return false;
			}
			// The image group comes from the parameters' image group provider; null means no report.
			IImageGroup imageGroup = parameters.ImageGroup?.GetObject();
			if (imageGroup == null) {
				return false;
			}
			// TryGetPerspective has already succeeded at this point, so the null branch only
			// matters if it can report success with a null perspective.
			return ReportFactory.CanGenerateFlightReport(imageGroup, (perspective == null) ? null : perspective.ProjectSettings.Current.UnitSettings);
		}
		
		private static bool CanOpenGNSSBaselineReport(object arg) {
			MeasurementsReportParameters parameters = (MeasurementsReportParameters)arg;
			ProjectPerspective perspective;
			if (!Extensions.TryGetPerspective<ProjectPerspective>(parameters, out perspective)) {
				return false;
			}
			IEnumerable<IMeasurement> measurements = Extensions.Measurements(parameters);
			// A selected baseline measurement is enough, whatever its usage; only the cache
			// fallback ignores baselines marked Unused.
			if (measurements != null && measurements.Any((IMeasurement A) => A is IGNSSBaseline)) {
				return true;
			}
#if OTHER_DOMAIN_VERSION
			return Extensions.QueryCache(parameters).GNSSBaselines.Any((GNSSBaseline A) => A.Usage != MeasurementUsage.Unused);
#else
			return Extensions.QueryCache(parameters).GNSSBaselines.Any();
#endif
		}
		
		private static bool CanOpenGNSSIntervalReport(object arg) {
			GNSSIntervalsReportParameters parameters = (GNSSIntervalsReportParameters)arg;
			ProjectPerspective perspective;
			if (!Extensions.TryGetPerspective<ProjectPerspective>(parameters, out perspective)) {
				return false;
			}
			IEnumerable<IGNSSInterval> intervals = Extensions.GNSSIntervals(parameters);
			if (intervals == null) {
				return false;
			}
			// Intervals marked Unused do not count, so a selection made only of unused intervals
			// gives false.
#if OTHER_DOMAIN_VERSION
			return intervals.Any((IGNSSInterval A) => A.Usage != MeasurementUsage.Unused);
#else
			return intervals.Any(ReportFactory.CanGenerateGNSSIntervalReport);
#endif
		}
		
		private static bool CanOpenGNSSPlanningReport(object arg) {
			GNSSPlanningsReportParameters parameters = (GNSSPlanningsReportParameters)arg;
			IPerspective perspective;
			// Plannings may be reported from any perspective, not only from an open project.
			if (!Extensions.TryGetPerspective<IPerspective>(parameters, out perspective)) {
				return false;
			}
			IEnumerable<IGNSSPlanning> plannings = Extensions.GNSSPlannings(parameters);
			if (plannings == null) {
				return false;
			}
			return plannings.Any((IGNSSPlanning A) => IsReportablePlanning(parameters, A));
		}
		
		private static bool CanOpenImagePointsReport(object arg) {
			PointsReportParameters parameters = (PointsReportParameters)arg;
			ProjectPerspective perspective;
			if (!Extensions.TryGetPerspective<ProjectPerspective>(parameters, out perspective)) {
				return false;
			}
			IEnumerable<ITechnicalPoint> points = Extensions.ImageTechnicalPoints(parameters);
			List<ITechnicalPoint> list = points == null ? null : points.ToList();
			if (list == null || !list.Any()) {
				return false;
			}
			return ReportFactory.CanGenerateImagePointsReport(list, perspective != null ? perspective.ProjectSettings.Current.UnitSettings : null);
		}
		
		private static bool CanOpenLevelApplicationsReport(object arg) {
			ApplicationsReportParameters parameters = (ApplicationsReportParameters)arg;
			ProjectPerspective perspective;
			if (!Extensions.TryGetPerspective<ProjectPerspective>(parameters, out perspective)) {
				return false;
			}
			IEnumerable<IApplication> applications = Extensions.Applications(parameters);
			// OfType is lazy, so the selection is enumerated again by Any; it is fetched a second
			// time below for the measure applications.
			IEnumerable<ILevelLineApplication> lineApplications = applications == null ? null : applications.OfType<ILevelLineApplication>();
			if (lineApplications != null && lineApplications.Any((ILevelLineApplication A) => IsReportableLevelLine(A))) {
				return true;
			}
			applications = Extensions.Applications(parameters);
			IEnumerable<ILevelMeasureApplication> measureApplications = applications == null ? null : applications.OfType<ILevelMeasureApplication>();
			// Any level measure application is reportable, with no further filter, while line
			// applications must pass IsReportableLevelLine.
			if (measureApplications != null && measureApplications.Any()) {
				return true;
			}
			// When the selection has nothing reportable, the whole project cache is consulted, so
			// the report can open with an empty selection.
			if (Extensions.QueryCache(parameters).LevelLineApplications.Any((LevelLineApplication A) => IsReportableLevelLine(A))) {
				return true;
			}
			// Count() walks the entire cached sequence; the result is the same as Any().
			return Extensions.QueryCache(parameters).LevelMeasureApplications.Count() > 0;
		}
		
		private static bool CanOpenLineAreaReport(object arg) {
			FeaturesReportParameters parameters = (FeaturesReportParameters)arg;
			ProjectPerspective perspective;
			if (!Extensions.TryGetPerspective<ProjectPerspective>(parameters, out perspective)) {
				return false;
			}
			IEnumerable<IFeature> features = Extensions.Features(parameters);
			// Selected lines or areas enable the report directly; otherwise any line or area in
			// the project library is enough.
			if (features != null && features.Any((IFeature A) => A is Line || A is Area)) {
				return true;
			}
			if (Extensions.QueryCache(parameters).LibraryLines.Any()) {
				return true;
			}
			return Extensions.QueryCache(parameters).LibraryAreas.Any();
		}
	}
}
