namespace Alrinor.Sprout.Windows.Components
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Alrinor.Sprout.Dom;
	using Alrinor.Sprout.Dom.Analysis;
	using Alrinor.Sprout.Dom.Features;
	using Alrinor.Sprout.Dom.Persistence;
	using Alrinor.Sprout.Dom.Persistence.Settings;
	using Alrinor.Sprout.Dom.Tps;
	using Alrinor.Sprout.Dom.Tps.Applications;
	using Alrinor.Sprout.Extensions;
	using Alrinor.Sprout.Persistence.Contracts;
	using Alrinor.Sprout.Reporting;
	using Alrinor.Sprout.Utility.Collections;
	using Alrinor.Sprout.Windows.Components.Contracts;
	using Alrinor.Sprout.Workspace;
	using Alrinor.Sprout.Workspace.Project;
	using Windows.Controls.Primitives;
	using CommandParameters = Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
	public abstract partial class Assembly
	{
		private static void OpenRoadStakeoutReport(object obj)
		{
			// Shown first so the cursor covers the data gathering; it is cleared once the UI
			// becomes idle again.
			WaitCursor.ShowWaitUntilIdle();

			// A direct cast throws if the command was bound to another parameter type.
			CommandParameters.PointsReportParameters commandParameters = (CommandParameters.PointsReportParameters)obj;

			//
			//  Calculate
			//
			IEnumerable<ITechnicalPoint> points = commandParameters.StakedTechnicalPoints();
			// The perspective may be missing or of another kind; the as-cast then yields null
			// instead of throwing.
			ProjectPerspective projectPerspective = commandParameters.DocumentContext?.Perspective as ProjectPerspective;
			IEnumerable<ITechnicalPoint> designFeatures = points;
			// Without a project perspective, all three settings are passed as null, so the report
			// factory must accept null settings.
			StakeoutSettings stakeoutSettings = projectPerspective != null ? projectPerspective.StakeoutSettings.Current : null;
			IUnitSettings unitSettings = projectPerspective != null ? projectPerspective.ProjectSettings.Current.UnitSettings : null;
			InfrastructureSettings infrastructureSettings = projectPerspective != null ? projectPerspective.InfrastructureSettings.Current : null;
			IDictionary<string, object> reportData = ReportFactory.GetRoadStakeoutReportParameters(designFeatures, stakeoutSettings, unitSettings, infrastructureSettings);

			//
			//  Report
			//
			commandParameters.ShowReport(reportData);
		}
		private static void OpenRoadSurveyReport(object obj)
		{
			WaitCursor.ShowWaitUntilIdle();

			CommandParameters.PointsReportParameters commandParameters = (CommandParameters.PointsReportParameters)obj;

			//
			//  Calculate
			//
			IEnumerable<ITechnicalPoint> points = commandParameters.StakedTechnicalPoints();
			ProjectPerspective projectPerspective = commandParameters.DocumentContext?.Perspective as ProjectPerspective;
			IEnumerable<ITechnicalPoint> designFeatures = points;
			// Same null handling as the stakeout report; only the report factory method differs.
			StakeoutSettings stakeoutSettings = projectPerspective != null ? projectPerspective.StakeoutSettings.Current : null;
			IUnitSettings unitSettings = projectPerspective != null ? projectPerspective.ProjectSettings.Current.UnitSettings : null;
			InfrastructureSettings infrastructureSettings = projectPerspective != null ? projectPerspective.InfrastructureSettings.Current : null;
			IDictionary<string, object> reportData = ReportFactory.GetRoadSurveyReportParameters(designFeatures, stakeoutSettings, unitSettings, infrastructureSettings);

			//
			//  Report
			//
			commandParameters.ShowReport(reportData);
		}
		private static void OpenShiftRotateScaleReport(Object arg)
		{
			WaitCursor.ShowWaitUntilIdle();

			CommandParameters.ShiftRotateScaleReportParameters commandParameters = (CommandParameters.ShiftRotateScaleReportParameters)arg;

			//
			//  Initialize the report if possible
			//
			if (!commandParameters.TryGetPerspective(out IPerspective perspective)) { return; }

			//
			//  Calculate
			//
			Alrinor.Sprout.Geomatics.Contracts.Math.ShiftRotateScaleResult shiftRotateScaleResult = commandParameters.ShiftRotateScaleResult;
			// The result is taken from the parameters, and a missing result ends the command without a
			// report.
			if (shiftRotateScaleResult == null)
			{ return; }

			//
			//  Report
			//
			commandParameters.ShowReport(ReportFactory.GetShiftRotateScaleReportParameters(shiftRotateScaleResult));
		}
		private static void OpenStakedPointsReport(object obj)
		{
			WaitCursor.ShowWaitUntilIdle();

			CommandParameters.PointsReportParameters commandParameters = (CommandParameters.PointsReportParameters)obj;

			//
			//  Calculate
			//
			IEnumerable<ITechnicalPoint> points = commandParameters.StakedTechnicalPoints();
			ProjectPerspective projectPerspective = commandParameters.DocumentContext?.Perspective as ProjectPerspective;
			IEnumerable<ITechnicalPoint> designFeatures = points;
			StakeoutSettings stakeoutSettings = projectPerspective != null ? projectPerspective.StakeoutSettings.Current : null;
			// Only stakeout and project settings are needed here, each null when there is no
			// project perspective.
			IDictionary<string, object> reportData = ReportFactory.GetStakedPointsReportParameters(designFeatures, stakeoutSettings, projectPerspective != null ? projectPerspective.ProjectSettings.Current.UnitSettings : null);

			//
			//  Report
			//
			commandParameters.ShowReport(reportData);
		}
		private static void OpenSurfaceReport(object obj)
		{
			WaitCursor.ShowWaitUntilIdle();

			CommandParameters.FeaturesReportParameters commandParameters = (CommandParameters.FeaturesReportParameters)obj;

			//
			//  Calculate
			//
			List<IFeature> features = commandParameters.Features()?
#if OTHER_DOMAIN_VERSION
				.Where(f => !f.IsSubFeature)
#endif
				.ToList();
			List<ISurface> surfaces = features != null ? features.OfType<ISurface>().ToList() : null;
			// Only top-level surfaces from the selection are used; when none are selected,
			// including when the selection is null, all library surfaces from the query cache are
			// reported instead.
			if ((surfaces == null) || (surfaces.Count == 0))
			{
				surfaces = new List<ISurface>(commandParameters.DocumentContext.QueryCache.LibrarySurfaces);
			}

			//
			//  Report
			//
			commandParameters.ShowReport(ReportFactory.GetSurfaceReportParameters(surfaces));
		}
		private static void OpenTimeSeriesPointResultReport(Object obj)
		{
			WaitCursor.ShowWaitUntilIdle();

			CommandParameters.TimeSeriesPointReportParameters commandParameters = (CommandParameters.TimeSeriesPointReportParameters)obj;

			//
			//  Collect the objects to be summerized
			//
			List<ITimeSeriesPointResult> timeSeriesPointResult = commandParameters.TimeSeriesPointResults()?.ToList();

			// An empty or null selection falls back to every time-series result in the query
			// cache, so the report is never built from an absent list.
			if ((timeSeriesPointResult == null) || (timeSeriesPointResult.Count == 0))
			{
				timeSeriesPointResult = commandParameters.DocumentContext.QueryCache.TimeSeriesPointResults.OfType<ITimeSeriesPointResult>().ToList();
			}

			// Capacity matches the result count because exactly one entry is added per result.
			List<ITimeSeriesPointKernelResult> timeSeriesPointKernelResult = new List<ITimeSeriesPointKernelResult>(timeSeriesPointResult.Count);

			// A single catalog operation unit is shared by every kernel lookup and disposed only
			// after the loop, so it must not escape the using block.
			using (ICatalogOperationUnit catalog = commandParameters.DocumentContext.Catalog.BeginRead())
			{
				// Each result gets exactly one entry in the kernel list, a null when no kernel
				// result is found, so both lists stay index-aligned for the report; skipping nulls
				// would pair later results with the wrong kernel results.
				foreach (ITimeSeriesPointResult current in timeSeriesPointResult)
				{
					// To support also the legacy TimeSeriesPointResult we need to try to get the kernel result
					// if none is found maybe it is a legacy TimeSeriesPointResult or the TimeSeriesPointResult
					// dont have any measures or some problem during the adjustments
					timeSeriesPointKernelResult.Add(current.TryGetResult<TimeSeriesPointKernelResult>(catalog, out TimeSeriesPointKernelResult value) ? value : null);
				}
			}

			commandParameters.ShowReport(ReportFactory.GetTimeSeriesPointResultReportParameters(timeSeriesPointResult, timeSeriesPointKernelResult, commandParameters.DocumentContext.UnitSettings.Current));
		}
		private static void OpenTPSInstrumentSetupReport(Object obj)
		{
			WaitCursor.ShowWaitUntilIdle();

			List<ITPSInstrumentSetup> setups = ((CommandParameters.SetupsReportParameters)obj).Setups()?.OfType<ITPSInstrumentSetup>().ToList();
			// An empty selection is passed as null rather than an empty list.
			IDictionary<string, object> reportParameters = ReportFactory.GetSetupReportParameters(
				(setups != null) && (setups.Count > 0) ?
                setups :
                null);
			((CommandParameters.SetupsReportParameters)obj).ShowReport(reportParameters);
		}
		private static void OpenTPSMeasureForesightApplicationReport(Object obj)
		{
			WaitCursor.ShowWaitUntilIdle();

			CommandParameters.ApplicationsReportParameters commandParameters = (CommandParameters.ApplicationsReportParameters)obj;

			//
			//  Prepare
			//
			List<ITPSMeasureForesightApplication> applications = commandParameters.Applications()?.OfType<ITPSMeasureForesightApplication>()
#if OTHER_DOMAIN_VERSION
				.Where(a => (!a.IsSubApplication) && (a.Measure != null))
#endif
				.ToList();

			if ((applications == null) || (applications.Count > 0))
			{
				//
				//  Report
				//
				commandParameters.ShowReport(ReportFactory.GetForesightsReportParameters(applications));
			}
		}
		private static void OpenTPSMeasurementReport(Object obj)
		{
			WaitCursor.ShowWaitUntilIdle();

			CommandParameters.MeasurementsReportParameters commandParameters = (CommandParameters.MeasurementsReportParameters)obj;

			//
			//  Collect the measurements to be summerized
			//
			List<IMeasurement> measurements = commandParameters.Measurements()
#if OTHER_DOMAIN_VERSION
				?.Where(m => !m.IsSubMeasurement)
#endif
				?.ToList();

			// Identity-based set, so a setup shared by several measurements is reported once, and
			// distinct setups that might compare equal are still kept apart.
			IdentitySet<ITPSInstrumentSetup> uniqueSetups = new IdentitySet<ITPSInstrumentSetup>();

			if (measurements != null)
			{
				foreach (IMeasurement current in measurements)
				{
					// Measurements without a setup, or whose setup is not a TPS instrument setup,
					// add nothing to the set.
					if (current.Source != null)
					{
						uniqueSetups.AddIfNotNull(current.Source as ITPSInstrumentSetup);
					}
				}
			}

			//
			//  Report
			//
			commandParameters.ShowReport(ReportFactory.GetTPSObservationsReportParameters(uniqueSetups.Count > 0 ? uniqueSetups : null));
		}
	}
}
