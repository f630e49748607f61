namespace Alrinor.Sprout.Windows.Components
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;

    public abstract partial class Assembly
    {
		/// <summary>
		/// Opens the GNSS planing report.
		/// </summary>
		/// <param name="obj">The object.</param>
		static void OpenGNSSPlanningReport(object obj)
		{
			var commandParameters = obj as Contracts.CommandParameters.GNSSPlanningsReportParameters;
			var gnssPlanningList = commandParameters.GNSSPlannings()?.ToList();
			commandParameters.ShowReport(Reporting.ReportFactory.GetGNSSPlanningReportParameters(
				gnssPlanningList != null && gnssPlanningList.Count > 0 ? gnssPlanningList : null,
				commandParameters.DocumentContext.UnitSettings.Current));
		}

		/// <summary>
		/// Opens the image points report.
		/// </summary>
		/// <param name="obj">The object.</param>
		static void OpenImagePointsReport(object obj)
		{
			var commandParameters = obj as Contracts.CommandParameters.PointsReportParameters;
			var technicalPoints = commandParameters.ImageTechnicalPoints();

			// Only a null result stops the report; an empty collection is still shown.
			if (technicalPoints == null)
			{
				return;
			}

			commandParameters.ShowReport(Reporting.ReportFactory.GetImagePointsReportParameters(
				technicalPoints, commandParameters.DocumentContext.UnitSettings.Current));
		}

		/// <summary>
		/// Opens the level applications report.
		/// </summary>
		/// <param name="obj">The object.</param>
		static void OpenLevelApplicationsReport(object obj)
		{
			var commandParameters = obj as Contracts.CommandParameters.ApplicationsReportParameters;
			var applications = commandParameters.Applications();
			List<Dom.Level.Applications.ILevelLineApplication> levelLineApplications = null;
			List<Dom.Level.Applications.ILevelMeasureApplication> levelMeasureApplications = null;
			var results = new List<Dom.IApplication>();
			
			if (applications != null)
			{
				levelLineApplications = applications.OfType<Dom.Level.Applications.ILevelLineApplication>().
#if OTHER_DOMAIN_VERSION
					Where(app => app.Type == Dom.Level.Applications.LevelLineApplicationType.NormalLineLine).
#endif
					ToList();
				levelMeasureApplications = applications.OfType<Dom.Level.Applications.ILevelMeasureApplication>().ToList();
			}

			if ((levelLineApplications == null || levelLineApplications.Count() == 0) &&
				(levelMeasureApplications == null || levelMeasureApplications.Count == 0))
			{
				levelLineApplications =
					new List<Dom.Level.Applications.ILevelLineApplication>(commandParameters.DocumentContext.QueryCache.LevelLineApplications
#if OTHER_DOMAIN_VERSION
						.Where(app => app.Type == Dom.Level.Applications.LevelLineApplicationType.NormalLineLine)
#endif
						);
				levelMeasureApplications = new List<Dom.Level.Applications.ILevelMeasureApplication>(commandParameters.DocumentContext.QueryCache.LevelMeasureApplications);
			}

			// Only an empty cache gets here with both lists empty, so no report opens; the null
			// checks matter only for the null case below, where a null selection with non-null
			// cache is never null.
			if (levelLineApplications != null && levelLineApplications.Count() == 0 &&
				levelMeasureApplications != null && levelMeasureApplications.Count == 0)
			{
				return;
			}

			if (levelLineApplications != null)
			{
				results.AddRange(levelLineApplications);
			}

			if (levelMeasureApplications != null)
			{
				results.AddRange(levelMeasureApplications);
			}

			commandParameters.ShowReport(Reporting.ReportFactory.GetLevelReportParameters(results));
		}

		/// <summary>
		/// Opens the features report.
		/// </summary>
		/// <param name="obj">The object.</param>
		static void OpenLineAreaReport(object obj)
		{
			var commandParameters = obj as Contracts.CommandParameters.FeaturesReportParameters;
			// Only top-level features are kept; features with a parent are reported through their
			// parent.
			var features = commandParameters.Features()
#if OTHER_DOMAIN_VERSION
				?.Where(f => f.Parent == null)
#endif
				?.ToList();

			// A null or empty feature list leaves both lists null, which sends the method to the
			// cached library lines and areas below.
			List<Dom.Features.ILine> lines = features != null && features.Count() != 0 ? features.OfType<Dom.Features.ILine>().ToList() : null;
			List<Dom.Features.IArea> areas = features != null && features.Count() != 0 ? features.OfType<Dom.Features.IArea>().ToList() : null;

			// The fallback runs only when the selection yields neither lines nor areas; selecting
			// just one kind reports that kind alone, with the other list empty.
			if ((lines == null || lines.Count() == 0) && (areas == null || areas.Count == 0))
			{
				lines = new List<Dom.Features.ILine>(commandParameters.DocumentContext.QueryCache.LibraryLines);
				areas = new List<Dom.Features.IArea>(commandParameters.DocumentContext.QueryCache.LibraryAreas);
			}

			commandParameters.ShowReport(Reporting.ReportFactory.GetLinesAreasReportParameters(lines, areas));
		}

		/// <summary>
		/// Opens the points report.
		/// </summary>
		/// <param name="obj">The object.</param>
		static void OpenPointsReport(object obj)
		{
			var commandParameters = obj as Contracts.CommandParameters.PointsReportParameters;
			var points = commandParameters.TechnicalPoints();
			commandParameters.ShowReport(Reporting.ReportFactory.GetPointsReportParameters(points));
		}

		/// <summary>
		/// Opens the MVS processing report.
		/// </summary>
		/// <param name="obj">The object.</param>
		static void OpenMvsProcessingReport(object obj)
		{
			var commandParameters = obj as Contracts.CommandParameters.MvsProcessingReportParameters;
			// The report opens only when at least one of image groups or processing results is
			// set; both can be set, and then both loops run.
			if (!((commandParameters.ImageGroups == null) && (commandParameters.MvsProcessingResults == null)))
			{
				var documentContext = commandParameters.DocumentContext;

				if (documentContext == null)
				{
					return;
				}

				if (commandParameters.ImageGroups != null)
				{
					// One report is shown per image group that resolves, is reportable, has a
					// cached processing result keyed by its id string, and yields an
					// MvsKernelResult; any failing step skips the group silently.
					foreach (var current in commandParameters.ImageGroups)
					{
						Dom.Imaging.IImageGroup image_group = null;

						if (current != null)
						{
							image_group = current.GetObject(documentContext.Resolver);
						}

						if (image_group == null || !CanOpenImageGroupMvsProcessingReport(image_group, commandParameters))
						{
							continue;
						}

						Dom.Imaging.Applications.IMvsProcessingResult result = null;

						// The cache lookup is guarded because the cached results collection can be
						// null.
						if (documentContext.QueryCache.MvsProcessingResults != null)
						{
							result = documentContext.QueryCache.MvsProcessingResults.Find(((Model.Identifyable)image_group).Id.ToString());
						}

						Dom.Imaging.Applications.MvsKernelResult kernel_result = null;

						if (result != null)
						{
							// A kernel result of another type yields null from the cast and the
							// group is skipped.
							kernel_result = GetMvsKernelResult(documentContext, result) as Dom.Imaging.Applications.MvsKernelResult;
						}

						if (kernel_result != null)
						{
							commandParameters.ShowReport(Reporting.ReportFactory.GetMvsProcessingReportParameters(image_group,
										result,
									   kernel_result,
									   documentContext.UnitSettings.Current,
									   documentContext.ImagingSettings.Current));
						}
					}
				}

				if (commandParameters.MvsProcessingResults != null)
				{
					// One report is shown per resolvable result accepted by
					// IsImageGroupApplication whose kernel result is an MvsKernelResult.
					foreach (var current in commandParameters.MvsProcessingResults)
					{
						Dom.Imaging.Applications.IMvsProcessingResult result = null;

						if (current != null)
						{
							result = current.GetObject(documentContext.Resolver);
						}

						if (result == null || !CanOpenMvsProcessingReport(result, commandParameters))
						{
							continue;
						}

						var kernel_result = GetMvsKernelResult(documentContext, result) as Dom.Imaging.Applications.MvsKernelResult;

						if (kernel_result == null)
						{
							continue;
						}

						commandParameters.ShowReport(Reporting.ReportFactory.GetMvsProcessingReportParameters(
								result,
							   kernel_result,
							   documentContext.UnitSettings.Current,
							   documentContext.ImagingSettings.Current));
					}

					return;
				}
			}
		}
	}
}
