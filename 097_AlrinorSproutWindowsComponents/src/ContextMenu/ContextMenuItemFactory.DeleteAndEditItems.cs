using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Reporting;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
	/// <summary>
	/// Factory class for generation of context menu items.
	/// </summary>
	public abstract partial class ContextMenuItemFactory
	{
		/// <summary>
		/// Creates context menu item to start GNSS survey planning.
		/// </summary>
		/// <param name="documentContext">Currently active project.</param>
		/// <param name="site">Site for which planning should be done.</param>
		/// <returns>The view model of context menu item.</returns>
		public static ContextMenuItemViewModel NewCreateGNSSPlanningMenuItem(IDocumentContext documentContext, ISite site)
		{
			if (documentContext is null)
			{
				throw new ArgumentNullException(nameof(documentContext));
			}
			if (site is null)
			{
				throw new ArgumentNullException(nameof(site));
			}

			// The command identifier names the prediction operation, and the parameter object
			// carries the project and the site to plan for.
			return new ContextMenuItemViewModel(Properties.Resources.ContextMenu_New_Prediction, "GNSSPlanning", null, ApplicationCommand.Create(ApplicationCommandIdentifiers.Operation_Prediction_SVOT), CommandParametersFactory.NewCreateGNSSPlanningCommandParameter(documentContext, site), null);
		}

		/// <summary>
		/// Creates context menu item to start GNSS survey planning, with secondary sites for repeat system.
		/// </summary>
		/// <param name="documentContext">Currently active project.</param>
		/// <param name="site">Base site for which planning should be done.</param>
		/// <param name="secondarySites">Secondary sites that need to be analyzed for visibility of satellites</param>
		/// <returns>The view model of context menu item.</returns>
		public static ContextMenuItemViewModel NewCreateGNSSPlanningMenuItem(IDocumentContext documentContext, ISite site, IEnumerable<ISite> secondarySites)
		{
			if (documentContext is null)
			{
				throw new ArgumentNullException(nameof(documentContext));
			}
			if (site is null)
			{
				throw new ArgumentNullException(nameof(site));
			}

			// The secondary sites are passed through without a null check. Only the project and
			// the base site are validated here.
			return new ContextMenuItemViewModel(Properties.Resources.ContextMenu_New_Prediction, "GNSSPlanning", null, ApplicationCommand.Create(ApplicationCommandIdentifiers.Operation_Prediction_SVOT), CommandParametersFactory.NewCreateGNSSPlanningCommandParameter(documentContext, site, secondarySites), null);
		}

		/// <summary>
		/// Create a new Map report context menu entry.
		/// </summary>
		/// <param name="documentContext">The document context.</param>
		/// <param name="reportDescription">The report description.</param>
		/// <param name="features">The features.</param>
		/// <returns>The context menu item view model.</returns>
		public static ContextMenuItemViewModel NewComparisonMapReportMenuItem(IDocumentContext documentContext, ReportDescription reportDescription, IEnumerable<IFeature> features)
		{
			// The report name serves both as the item key and as the report to preview. The
			// tooltip is copied from the description.
			return new ContextMenuItemViewModel(reportDescription.MenuItemName, reportDescription.Name, "PreviewReport", ApplicationCommand.Create(ApplicationCommandIdentifiers.Report_PreviewComparisonMapReport), CommandParametersFactory.NewFeaturesReportCommandParameter(documentContext, reportDescription.Name, features))
			{ ToolTip = reportDescription.ToolTip };
		}

		/// <summary>
		/// Create a new Map report context menu entry.
		/// </summary>
		/// <param name="documentContext">The document context.</param>
		/// <param name="reportDescription">The report description.</param>
		/// <param name="features">The features.</param>
		/// <returns>The context menu item view model.</returns>
		public static ContextMenuItemViewModel NewCutFillMapReportMenuItem(IDocumentContext documentContext, ReportDescription reportDescription, IEnumerable<IFeature> features)
		{
			return new ContextMenuItemViewModel(reportDescription.MenuItemName, reportDescription.Name, "PreviewReport", ApplicationCommand.Create(ApplicationCommandIdentifiers.Report_PreviewCutFillMapReport), CommandParametersFactory.NewFeaturesReportCommandParameter(documentContext, reportDescription.Name, features))
			{ ToolTip = reportDescription.ToolTip };
		}

		/// <summary>
		/// Create a new data source report context menu entry.
		/// </summary>
		/// <param name="documentContext">Active document context.</param>
		/// <param name="reportDescription">The report description.</param>
		/// <param name="dataSources">The data sources.</param>
		/// <returns>The context menu item view model.</returns>
		public static ContextMenuItemViewModel NewDataSourceReportMenuItem(IDocumentContext documentContext, ReportDescription reportDescription, IEnumerable<IDataSource> dataSources)
		{
			return new ContextMenuItemViewModel(reportDescription.MenuItemName, reportDescription.Name, "PreviewReport", ApplicationCommand.Create(ApplicationCommandIdentifiers.Report_PreviewDataSourceReport), CommandParametersFactory.NewDataSourceReportCommandParameter(documentContext, reportDescription.Name, dataSources))
			{ ToolTip = reportDescription.ToolTip };
		}

		/// <summary>
		/// Creates a new delete context menu entry.
		/// </summary>
		/// <param name="documentContext">The document context.</param>
		/// <param name="entity">Entity to delete.</param>
		/// <returns>Menu entry to delete the given entity.</returns>
		public static ContextMenuItemViewModel NewDeleteMenuItem(IDocumentContext documentContext, IEntity entity)
		{
			// The single entity is wrapped in a one-element array so it takes the same delete path
			// as the collection overloads.
			return new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_Delete, ApplicationCommandIdentifiers.General_Edit_Delete, "Delete", ApplicationCommand.Create(ApplicationCommandIdentifiers.General_Edit_Delete), new DeleteParameters(documentContext, new[] { ObjectProvider<Entity>.TryCreate(entity) }));
		}

		/// <summary>
		/// Creates a new delete context menu entry.
		/// </summary>
		/// <param name="documentContext">The document context.</param>
		/// <param name="objectReference">Entity to delete.</param>
		/// <returns>Menu entry to delete the given entity.</returns>
		public static ContextMenuItemViewModel NewDeleteMenuItem(IDocumentContext documentContext, IObjectReference objectReference)
		{
			return new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_Delete, ApplicationCommandIdentifiers.General_Edit_Delete, "Delete", ApplicationCommand.Create(ApplicationCommandIdentifiers.General_Edit_Delete), new DeleteParameters(documentContext, new[] { objectReference }));
		}

		/// <summary>
		/// Creates a new delete context menu entry.
		/// </summary>
		/// <param name="documentContext">The document context.</param>
		/// <param name="objectReferences">Object references to delete.</param>
		/// <returns>Menu entry to delete the given object references.</returns>
		public static ContextMenuItemViewModel NewDeleteMenuItem(IDocumentContext documentContext, IEnumerable<IObjectReference> objectReferences)
		{
			return new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_Delete, ApplicationCommandIdentifiers.General_Edit_Delete, "Delete", ApplicationCommand.Create(ApplicationCommandIdentifiers.General_Edit_Delete), new DeleteParameters(documentContext, objectReferences));
		}

		/// <summary>
		/// Creates a new delete context menu entry.
		/// </summary>
		/// <param name="documentContext">The document context.</param>
		/// <param name="entities">Entities to delete.</param>
		/// <returns>Menu entry to delete the given entities.</returns>
		public static ContextMenuItemViewModel NewDeleteMenuItem(IDocumentContext documentContext, IEnumerable<IEntity> entities)
		{
			// Each entity is turned into an object reference lazily. The conversion runs only when
			// DeleteParameters enumerates the sequence.
			return new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_Delete, ApplicationCommandIdentifiers.General_Edit_Delete, "Delete", ApplicationCommand.Create(ApplicationCommandIdentifiers.General_Edit_Delete), new DeleteParameters(documentContext, entities.Select(ObjectProvider<Entity>.TryCreate)));
		}

		/// <summary>
		/// Creates a new download gnss data context menu entry.
		/// </summary>
		/// <param name="documentContext">Active document context.</param>
		/// <param name="interval">Interval for which data should be downloaded.</param>
		/// <returns>The context menu item view model.</returns>
		public static ContextMenuItemViewModel NewDownloadGNSSDataMenuItem(IDocumentContext documentContext, GNSSInterval interval)
		{
			ICommand startDownloadToolCommand = ApplicationCommand.Create(ApplicationCommandIdentifiers.Operation_Import_Gnss_DownloadFromGpsReceiver);

			// The occupation start is converted to local time for the download parameters. The
			// duration is passed unchanged.
			var startTime = interval.StartOfOccupation;
			TimeSpan duration = interval.OccupationTime;

			IPosition initialPos = interval.Track.InitialPosition;

			// The command identifier and the parameters travel separately. The identifier chooses
			// the download operation, and the parameters carry the time window and the position.
			return new ContextMenuItemViewModel(Properties.Resources.GNSSInterval_DownloadData, "Import", "DownloadGnssData", startDownloadToolCommand, new DownloadGNSSDataCommandParameters(documentContext) { StartTime = startTime.ToDateTime(DateTimeKind.Local), Duration = duration, Location = initialPos, StartDownloadTool = true, GnssDownloadMethod = GNSSDownloadMethod.Automatic });
		}

		/// <summary>
		/// Creates a new download gnss data context menu entry for a batch of intervals or tracks.
		/// </summary>
		/// <param name="documentContext">Active document context.</param>
		/// <param name="intervalsAndTracks">Intervals or tracks for which data should be downloaded.</param>
		/// <returns>The context menu item view model.</returns>
		public static ContextMenuItemViewModel NewDownloadGNSSDataMenuItem(IDocumentContext documentContext, IEnumerable<IObjectReference> intervalsAndTracks)
		{
			var startDownloadToolCommand = ApplicationCommand.Create(ApplicationCommandIdentifiers.Operation_Import_Gnss_DownloadFromGpsReceiver);

			// Seeded with the extreme values so the first interval or track found replaces both
			// bounds. If no reference resolves to an interval or track, they stay at MaxValue and
			// MinValue, and the duration below comes out negative.
			DateTime startDate = DateTime.MaxValue;
			DateTime endDate = DateTime.MinValue;
			IPosition initialPos = null;

			foreach (var reference in intervalsAndTracks)
			{
				// References that no longer resolve to an entity are skipped silently. Entities
				// that are neither intervals nor tracks are skipped too.
				var intervalOrTrack = reference.TryGetEntity();
				if (intervalOrTrack != null)
				{
					if (intervalOrTrack is GNSSInterval interval)
					{

						// The location comes from the first resolved interval or track in
						// enumeration order. Later items never replace it, so the order of the
						// selection decides which receiver position is used.
						initialPos ??= interval.Track.InitialPosition;

						// The span ends at start plus occupation time. For example, a start of
						// 10:00 with 2 h of occupation ends at 12:00. Both ends are taken in local
						// time so they can be compared with the other items.
						var first = interval.StartOfOccupation.ToDateTime(DateTimeKind.Local);
						var last = first + interval.OccupationTime;

						// Each item widens the overall window independently of the others. For
						// example, 10:00–12:00 and 11:00–14:00 merge to 10:00–14:00. Gaps between
						// items are included in the window.
						if (first < startDate)
						{
							startDate = first;
						}

						if (last > endDate)
						{
							endDate = last;
						}
					}
					else if (intervalOrTrack is GNSSTrack track)
					{
						initialPos ??= track.InitialPosition;

						var first = track.StartOfOccupation.ToDateTime(DateTimeKind.Local);
						var last = first + track.OccupationTime;

						if (first < startDate)
						{
							startDate = first;
						}

						if (last > endDate)
						{
							endDate = last;
						}
					}
				}
			}

			// The duration is the full merged window, from the earliest start to the latest end,
			// and not the sum of the occupation times.
			return new ContextMenuItemViewModel(Properties.Resources.GNSSInterval_DownloadData, "Import", "DownloadGnssData", startDownloadToolCommand, new DownloadGNSSDataCommandParameters(documentContext) { StartTime = startDate, Duration = endDate - startDate, Location = initialPos, StartDownloadTool = true, GnssDownloadMethod = GNSSDownloadMethod.Automatic });
		}

		/// <summary>
		/// Creates a new download gnss data context menu entry.
		/// </summary>
		/// <param name="documentContext">Active document context.</param>
		/// <param name="track">Track for which data should be downloaded.</param>
		/// <returns>The context menu item view model.</returns>
		public static ContextMenuItemViewModel NewDownloadGNSSDataMenuItem(IDocumentContext documentContext, GNSSTrack track)
		{
			var startDownloadToolCommand = ApplicationCommand.Create(ApplicationCommandIdentifiers.Operation_Import_Gnss_DownloadFromGpsReceiver);

			var startTime = track.StartOfOccupation;
			TimeSpan duration = track.OccupationTime;
			IPosition initialPos = track.InitialPosition;

			return new ContextMenuItemViewModel(Properties.Resources.GNSSInterval_DownloadData, "Import", "DownloadGnssData", startDownloadToolCommand, new DownloadGNSSDataCommandParameters(documentContext) { StartTime = startTime.ToDateTime(DateTimeKind.Local), Duration = duration, Location = initialPos, StartDownloadTool = true, GnssDownloadMethod = GNSSDownloadMethod.Automatic });
		}

		/// <summary>
		/// Creates a new edit alignment context menu entry.
		/// </summary>
		/// <param name="documentContext">Active document context.</param>
		/// <param name="name">Name of the context menu item.</param>
		/// <param name="imageKey">Image key of the context menu item.</param>
		/// <param name="alignment">Alignment to edit.</param>
		/// <returns>The context menu item view model.</returns>
		public static ContextMenuItemViewModel NewEditAlignmentMenuItem(IDocumentContext documentContext, string name, string imageKey, IAlignment alignment)
		{
			// The given name is used both as the caption and as the item key.
			return new ContextMenuItemViewModel(name, name, imageKey, ApplicationCommand.Create(ApplicationCommandIdentifiers.Operation_Edit_Alignment), new InfrastructureParameters(documentContext, ObjectProvider<IAlignment>.TryCreate(alignment)));
		}

		/// <summary>
		/// Creates a new edit antenna height entry for GnssIntervals.
		/// </summary>
		/// <param name="documentContext">Active document context.</param>
		/// <param name="intervals">Selected entities.</param>
		/// <returns>The context menu item view model.</returns>
		public static ContextMenuItemViewModel NewEditAntennaHeightMenuItem(IDocumentContext documentContext, IEnumerable<GNSSInterval> intervals)
		{
			// The window opens lazily when the command runs.
			// The command parameter is ignored.
			return new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_EditAntennaHeight, ApplicationCommandIdentifiers.Operation_GNSS_EditAntennaHeight, "EditAntennaHeight", new DelegateCommand(p => MultiEdits.MultiEditProvider.Instance.ChangeAntennaHeight(documentContext, intervals)));
		}

		/// <summary>
		/// Creates a new edit antenna height entry for GnssTracks.
		/// </summary>
		/// <param name="documentContext">Active document context.</param>
		/// <param name="tracks">Selected entities.</param>
		/// <returns>The context menu item view model.</returns>
		public static ContextMenuItemViewModel NewEditAntennaHeightMenuItem(IDocumentContext documentContext, IEnumerable<GNSSTrack> tracks)
		{
			return new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_EditAntennaHeight, ApplicationCommandIdentifiers.Operation_GNSS_EditAntennaHeight, "EditAntennaHeight", new DelegateCommand(p => MultiEdits.MultiEditProvider.Instance.ChangeAntennaHeight(documentContext, tracks)));
		}

		/// <summary>
		/// Creates a new edit antenna height entry for technical points.
		/// </summary>
		/// <param name="documentContext">Active document context.</param>
		/// <param name="technicalPoints">Selected entities.</param>
		/// <returns>The context menu item view model.</returns>
		public static ContextMenuItemViewModel NewEditAntennaHeightMenuItem(IDocumentContext documentContext, IEnumerable<ITechnicalPoint> technicalPoints)
		{
			return new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_EditAntennaHeight, ApplicationCommandIdentifiers.Operation_GNSS_EditAntennaHeight, "EditAntennaHeight", new DelegateCommand(p => MultiEdits.MultiEditProvider.Instance.ChangeAntennaHeight(documentContext, technicalPoints)));
		}

		/// <summary>
		/// Creates a context menu item for edit to display the antenna edit view.
		/// </summary>
		/// <param name="documentContext">Active document context.</param>
		/// <param name="intervals">Selected entities.</param>
		/// <returns>The context menu item view model.</returns>
		public static ContextMenuItemViewModel NewEditAntennaMenuItem(IDocumentContext documentContext, IEnumerable<GNSSInterval> intervals)
		{
			// The antenna entries reuse the antenna-height image key.
			return new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_EditAntenna, ApplicationCommandIdentifiers.Operation_GNSS_EditAntenna, "EditAntennaHeight", new DelegateCommand(p => MultiEdits.MultiEditProvider.Instance.ChangeAntenna(documentContext, intervals)));
		}

		/// <summary>
		/// Creates a context menu item for edit to display the antenna edit view.
		/// </summary>
		/// <param name="documentContext">Active document context.</param>
		/// <param name="tracks">Selected entities.</param>
		/// <returns>The context menu item view model.</returns>
		public static ContextMenuItemViewModel NewEditAntennaMenuItem(IEnumerable<GNSSTrack> tracks, IDocumentContext documentContext)
		{
			return new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_EditAntenna, ApplicationCommandIdentifiers.Operation_GNSS_EditAntenna, "EditAntennaHeight", new DelegateCommand(p => MultiEdits.MultiEditProvider.Instance.ChangeAntenna(documentContext, tracks)));
		}

		/// <summary>
		/// Creates a new edit cross section template context menu entry.
		/// </summary>
		/// <param name="documentContext">Active document context.</param>
		/// <param name="name">Name of the context menu item.</param>
		/// <param name="imageKey">Image key of the context menu item.</param>
		/// <param name="crossSectionTemplate">Cross section to edit.</param>
		/// <returns>The context menu item view model.</returns>
		public static ContextMenuItemViewModel NewEditCrossSectionTemplateMenuItem(IDocumentContext documentContext, string name, string imageKey, ICrossSectionTemplate crossSectionTemplate)
		{
			// Cross-section templates share the alignment edit command. The edit target is told
			// apart only by the wrapped object type.
			return new ContextMenuItemViewModel(name, name, imageKey, ApplicationCommand.Create(ApplicationCommandIdentifiers.Operation_Edit_Alignment), new InfrastructureParameters(documentContext, ObjectProvider<ICrossSectionTemplate>.TryCreate(crossSectionTemplate)));
		}

		/// <summary>
		/// Creates context menu items for edit GNSS Baseline antenna height and target point code.
		/// </summary>
		/// <param name="documentContext">The document context.</param>
		/// <param name="measurements">The measurements.</param>
		public static IList<ContextMenuItemViewModel> NewEditGNSSBaselineMenuItem(IDocumentContext documentContext, IEnumerable<IGNSSBaseline> measurements)
		{
			return new List<ContextMenuItemViewModel>
			{
				new ContextMenuItemViewModel(Properties.Resources.ContextMenu_Edit_Antenna_Height, ApplicationCommandIdentifiers.Operation_GNSS_EditAntennaHeight, "EditAntennaHeight", new DelegateCommand(p => MultiEdits.MultiEditProvider.Instance.ChangeAntennaHeight(documentContext, measurements.OfType<GNSSBaseline>()))),
				new ContextMenuItemViewModel(Properties.Resources.ContextMenu_Edit_Target_Point_Code, ApplicationCommandIdentifiers.Evaluation_Edit_Gnss_BaselineTargetCode, "EditAntennaHeight", new DelegateCommand(p => MultiEdits.MultiEditProvider.Instance.EditTargetAbstractPointCode(documentContext, measurements)))
			};
		}

		/// <summary>
		/// Creates context menu item for editing quality of the GNSS interval.
		/// </summary>
		/// <param name="context">Document context.</param>
		/// <param name="setup">GNSS setup.</param>
		/// <returns>Context menu item.</returns>
		public static ContextMenuItemViewModel NewEditGnssSetupQualityMenuItem(IDocumentContext context, IGNSSInstrumentSetup setup)
		{
			DelegateCommand command;

			command = new DelegateCommand(p =>
			{
				// Setups that are neither an interval nor a track make the command do nothing.
				if (setup is IGNSSInterval)
				{
					MultiEdits.MultiEditProvider.Instance.EditGnssSetupQuality(context, setup);
				}
				else if (setup is IGNSSTrack)
				{
					MultiEdits.MultiEditProvider.Instance.EditGnssSetupQuality(context, setup);
				}
			});
			return new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_EditGNSSQuality, "EditGnssQuality", "EditAntennaHeight", command);
		}

		/// <summary>
		/// Creates context menu item for edit point codes of selected entity.
		/// </summary>
		/// <param name="documentContext">Active document context.</param>
		/// <param name="technicalPoints">Selected entities.</param>
		/// <returns>The context menu item view model.</returns>
		public static ContextMenuItemViewModel NewEditPointCodesMenuItem(IDocumentContext documentContext, IEnumerable<ITechnicalPoint> technicalPoints)
		{
			// Several technical points can share one section. Duplicates are removed by entity id
			// so each point is edited once, and null points or sections are dropped first.
			var abstractPoints = technicalPoints.Select(tp => tp?.AbstractPoint as AbstractPoint).Where(section => section != null).Distinct(EntityIdComparer<AbstractPoint>.Instance).ToList();

			// The command is disabled when no selected point has a section, so the window never
			// opens with an empty list.
			ICommand newPointCodeCommand = new DelegateCommand(p => MultiEdits.MultiEditProvider.Instance.EditCode(documentContext, abstractPoints), p => abstractPoints.Count > 0);

			return new ContextMenuItemViewModel(Properties.Resources.ContextMenu_Edit_code, ApplicationCommandIdentifiers.Operation_Edit_NewPointCode, "EditAntennaHeight", newPointCodeCommand);
		}

		/// <summary>
		/// Creates a new edit road context menu entry.
		/// </summary>
		/// <param name="documentContext">Active document context.</param>
		/// <param name="name">Name of the context menu item.</param>
		/// <param name="imageKey">Image key of the context menu item.</param>
		/// <param name="road">Road to edit.</param>
		/// <returns>The context menu item view model.</returns>
		public static ContextMenuItemViewModel NewEditRoadContextMenuItem(IDocumentContext documentContext, string name, string imageKey, IRoad road)
		{
			// Roads also go through the alignment edit command, wrapped as a road reference.
			return new ContextMenuItemViewModel(name, name, imageKey, ApplicationCommand.Create(ApplicationCommandIdentifiers.Operation_Edit_Alignment), new InfrastructureParameters(documentContext, ObjectProvider<IRoad>.TryCreate(road)));
		}
	}
}
