/*
 * Builds context menus for GNSS processing results, proposed baselines and reference stations,
 * each as a root node whose children are menu items bound to application commands and parameters
 * built from documentContext. Store, remove and processing-mode items are added only when a dual-
 * or single-frequency GNSS processing license feature can be checked out. The multi-selection
 * entry points keep only providers of the expected type, return null when none remain, and
 * otherwise build a menu for the remaining items.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
	public sealed partial class EntityContextMenuFactory
	{

		#region GNSS

		/// <summary>
		/// Builds the menu for one processing result: license-gated store and remove items, report
		/// items that are added only when their factories return non-null, an unconditional delete
		/// item, and finally the select items.
		/// </summary>
		private NodeViewModel<ContextMenuItemViewModel> GetGNSSProcessingResultContextMenu(GNSSProcessingResult gnssProcessingResult)
		{
			var nodeViewModel = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel("Items"));


			// Because of short-circuit ||, the single-frequency feature is only tried when the
			// dual-frequency check-out returns false.
			if (LicenseMonitor.Instance.TryCheckOut(Product.Features.Processing_GNSS_Dual) || LicenseMonitor.Instance.TryCheckOut(Product.Features.Processing_GNSS_Single))
			{
				// Store and remove share this one parameters object.
				var parameters = new GNSSProcessingResultParameters(gnssProcessingResult, documentContext);

				nodeViewModel.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_Store, automationId: null, imageKey: "Store16", command: (ApplicationCommand.Create(ApplicationCommandId.StoreGNSSProcessing)), commandParameter: parameters)));
				nodeViewModel.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_RemoveProcessing, automationId: null, imageKey: "DeProcess16", command: (ApplicationCommand.Create(ApplicationCommandId.RemoveGNSSProcessing)), commandParameter: parameters)));
			}

			nodeViewModel.Children.AddIfNotNull(NewGNSSProcessingBaselinesReportMenuItem(documentContext, gnssProcessingResult, null));

			nodeViewModel.Children.AddIfNotNull(NewGNSSProcessingReportMenuItem(documentContext, gnssProcessingResult, (IEnumerable<IDomainItemViewModel>)null));

			nodeViewModel.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewDeleteMenuItem(documentContext, gnssProcessingResult)));

			AddSelectItemContextMenu(nodeViewModel, gnssProcessingResult);

			return nodeViewModel;
		}

		/// <summary>
		/// Other provider types are ignored. No results gives null, one result gives the full
		/// single-item menu, and two or more take the children of the generic metadata-provider
		/// menu under a new root, so store, remove and report items are not offered for a group.
		/// </summary>
		private NodeViewModel<ContextMenuItemViewModel> GetGNSSProcessingResultContextMenu(IEnumerable<IMetadataProvider> arg)
		{
			var gnssProcessingResults = arg.OfType<GNSSProcessingResult>().ToList();
			if (gnssProcessingResults.Count == 0)
			{
				return null;
			}

			if (gnssProcessingResults.Count == 1)
			{
				return GetGNSSProcessingResultContextMenu(gnssProcessingResults[0]);
			}

			var root = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel("Items"));
			root.Children.AddRange(GetMetadataProviderContextMenu(gnssProcessingResults).Children);
			return root;
		}

		/// <summary>
		/// The baseline's members are read below without a null check, so arg must be an
		/// IGNSSProposedBaseline.
		/// </summary>
		private NodeViewModel<ContextMenuItemViewModel> GetGNSSProposedBaselineContextMenu(IMetadataProvider arg)
		{
			var root = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel("GNSS proposed baseline"));

			var gnssProposedBaseline = arg as IGNSSProposedBaseline;

			root.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewCenterToMenuItem(gnssProposedBaseline)));
			root.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewZoomToMenuItem(gnssProposedBaseline)));


			if (LicenseMonitor.Instance.TryCheckOut(Product.Features.Processing_GNSS_Dual) || LicenseMonitor.Instance.TryCheckOut(Product.Features.Processing_GNSS_Single))
			{
				AddSeparator(root.Children);
				// References to the instrument-setup intervals at the two ends of the baseline;
				// they key every processing-selection dictionary built below.
				var sourceReference = Alrinor.Sprout.Model.ObjectReference.TryCreate(gnssProposedBaseline.Position.SourceGNSSInstrumentSetup().Interval);
				var targetReference = Alrinor.Sprout.Model.ObjectReference.TryCreate(gnssProposedBaseline.Position.TargetGNSSInstrumentSetup().Interval);

				// The auto-processing item is only offered when the baseline already has a
				// processing tool.
				if ((gnssProposedBaseline.ProcessingTool != ProcessingTool.Unprocessed))
				{

					// Holds only the endpoints that auto-processing should set to FloatRTK.
					var processingSelection = new Dictionary<IObjectReference, ProcessingTool?>();

					ProcessingTool selection;
					// An endpoint is added unless the configuration has an entry for its root id
					// that differs from FloatRTK. With no entry, or an entry of FloatRTK, it is
					// added; with any other tool it is left out. If documentContext or any
					// settings link is null, a new default configuration is used for the lookup.
					if (!((documentContext?.GNSSSettings?.Current?.ProcessingConfiguration ?? new GNSSProcessingConfiguration()).ProcessingSelection.TryGetValue(sourceReference.RootId, out selection) && selection != ProcessingTool.FloatRTK))
					{
						processingSelection.Add(sourceReference, ProcessingTool.FloatRTK);
					}
					if (!((documentContext?.GNSSSettings?.Current?.ProcessingConfiguration ?? new GNSSProcessingConfiguration()).ProcessingSelection.TryGetValue(targetReference.RootId, out selection) && selection != ProcessingTool.FloatRTK))
					{
						processingSelection.Add(targetReference, ProcessingTool.FloatRTK);
					}

					root.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewSetGNSSModeMenuItem(documentContext, Properties.Resources.AutoProcessing, SproutIds.ContextMenu.SetGNSSMode, "AlrinorSatIcon16", processingSelection, false)));



					AddSeparator(root.Children);
				}

				// The point ids at the two ends label the two redefine items. For source P1 and
				// target P2, "P1 - P2" sets P1 to Unprocessed and P2 to FloatRTK, and "P2 - P1"
				// swaps those roles.
				var baselineStopId = gnssProposedBaseline.Position.SourceAbstractPoint().PointId;
				var gnssStopId = gnssProposedBaseline.Position.TargetAbstractPoint().PointId;

				var parameterString = baselineStopId + " - " + gnssStopId;

				root.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewSetGNSSModeMenuItem(documentContext, parameterString, SproutIds.ContextMenu.SetGNSSMode, "Redefine16", new Dictionary<IObjectReference, ProcessingTool?>
				{
					[sourceReference] = ProcessingTool.Unprocessed, [targetReference] = ProcessingTool.FloatRTK
				}, false)));

				// The same variable is reused for the reversed label, so the second item reads "P2
				// - P1" for the example above.
				parameterString = gnssStopId + " - " + baselineStopId;

				root.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewSetGNSSModeMenuItem(documentContext, parameterString, SproutIds.ContextMenu.SetGNSSMode, "Redefine16", new Dictionary<IObjectReference, ProcessingTool?>
				{
					[sourceReference] = ProcessingTool.FloatRTK, [targetReference] = ProcessingTool.Unprocessed
				}, false)));

				// Clearing maps only the target reference to null; the source reference is not
				// included in this item's dictionary.
				if (gnssProposedBaseline.ProcessingTool != ProcessingTool.Unprocessed)
				{
					AddSeparator(root.Children);
					root.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewSetGNSSModeMenuItem(documentContext, Properties.Resources.ContextMenuItemFactory_ClearSelection, SproutIds.ContextMenu.SetGNSSMode, "Reset16", new Dictionary<IObjectReference, ProcessingTool?>
					{
						[targetReference] = default(ProcessingTool?)
					}, false)));
				}
			}

			// Select items are appended whether or not the license check succeeded.
			AddSelectItemContextMenu(root, gnssProposedBaseline);
			return root;
		}

		/// <summary>
		/// Wrapping the station in a list reuses the multi-station path, which for one station
		/// always includes the look-at item and never returns null.
		/// </summary>
		private NodeViewModel<ContextMenuItemViewModel> GetGNSSReferenceStationContextMenu(GNSSReferenceStation referenceStation)
		{
			return GetGNSSReferenceStationsContextMenu(new List<GNSSReferenceStation> { referenceStation });
		}

		/// <summary>
		/// Keeps only GNSSReferenceStation entries and returns null when none remain. The download
		/// item comes first, with automatic download, no start time and the download tool started.
		/// The look-at item is added only for a single station, and both favourites items receive
		/// the same list.
		/// </summary>
		private NodeViewModel<ContextMenuItemViewModel> GetGNSSReferenceStationsContextMenu(IEnumerable<IMetadataProvider> metadataProviders)
		{
			var referenceStations = metadataProviders.OfType<GNSSReferenceStation>().ToList();

			if (!referenceStations.Any())
			{
				return null;
			}

			var root = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel("Items"));
			root.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.GNSSDownloadData, automationId: "Downloads data from the station", imageKey: "Download16", command: ApplicationCommand.Create(ApplicationCommandId.DownloadGNSSData), commandParameter: new DownloadGNSSDataCommandParameters(documentContext) { StartTime = null, StartDownloadTool = true, GnssDownloadMethod = GNSSDownloadMethod.Automatic })));

			if (referenceStations.Count == 1)
			{
				root.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(
						Properties.Resources.ContextMenuItem_LookAt,
						automationId: "Center the map to this station",
						imageKey: "CenterOnItem24",
						command: ApplicationCommand.Create(ApplicationCommandId.CenterToGNSSReferenceStation),
						commandParameter: new GNSSReferenceStationParameters(documentContext, referenceStations.First()))));
			}

			// Add and remove favourites are both offered regardless of the stations' current
			// favourite state, each with the full filtered station list.
			root.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.GNSSReferenceStation_AddToFavourites, imageKey: "AddToFavourites16", automationId: "Add reference station to favourites", command: ApplicationCommand.Create(ApplicationCommandId.AddToReferenceStationFavourites), commandParameter: new GNSSReferenceStationToggleFavouritesParameters { Stations = referenceStations })));
			root.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.GNSSReferenceStation_RemoveFromFavourites, imageKey: "RemoveFromFavourites16", automationId: "Remove reference stations from favourites", command: ApplicationCommand.Create(ApplicationCommandId.RemoveFromReferenceStationFavourites), commandParameter: new GNSSReferenceStationToggleFavouritesParameters { Stations = referenceStations })));

			return root;
		}

		#endregion // GNSS
	}
}
