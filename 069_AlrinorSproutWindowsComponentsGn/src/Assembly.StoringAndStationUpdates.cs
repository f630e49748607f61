using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Gnss.ViewModels;
using Alrinor.Sprout.Dom.Analysis;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Service.Contracts;
using Alrinor.Sprout.Service.Contracts.GnssInternetDownload;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Service.Clients.GnssInternetDownload;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Service.Contracts.Configuration;
using Alrinor.Sprout.Workspace.Project;
using NLog;
using Alrinor.Sprout.ComponentModel.Contracts;
using System.IO;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Windows;
using CommandParameters = Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;

namespace Alrinor.Sprout.Windows.Components.Gnss
{
    using Resources = Alrinor.Sprout.Windows.Components.Gnss.Properties.Resources;
	public abstract partial class Assembly
	{
		private static void ShowTimeSeriesPointChartManager(Object obj)
		{
			var parameters = new List<CommandParameters.TimeSeriesPointChartParameters>();

			// The parameter may be one chart request or a collection of them. Any other value
			// leaves the list empty and the method returns.
			var enumerable_chartParameters = obj as IEnumerable<CommandParameters.TimeSeriesPointChartParameters>;
			if (enumerable_chartParameters != null)
			{
				parameters.AddRange(enumerable_chartParameters);
			}
			else
			{
				CommandParameters.TimeSeriesPointChartParameters chartParameters = obj as CommandParameters.TimeSeriesPointChartParameters;
				if (chartParameters != null)
					parameters.Add(chartParameters);
			}

			if (parameters.Count == 0)
				return;

			// A null result means the manager pane does not exist yet and has to be created. False
			// means it exists but is hidden, so it is floated back into view.
			Boolean? flag = DockPaneManagerProvider.Instance.IsVisible(Id.TimeSeriesPointChartManagerToolPaneId);
			if (!flag.HasValue)
				DockPaneManagerProvider.Instance.ShowToolWindow(TimeSeriesPointChartManagerViewModel.Value, UriToolPaneContentProvider.TimeSeriesPointChartManagerUri, Id.TimeSeriesPointChartManagerToolPaneId, false, false, true, null);
			else if (!flag.Value)
				DockPaneManagerProvider.Instance.SetPaneVisibility(Id.TimeSeriesPointChartManagerToolPaneId, true, true);

			// The set compares results by identity, so when several parameters point at the same
			// result object, only the first one opens a chart.
			var createdCharts = new IdentitySet<ITimeSeriesPointResult>();
			foreach (var p in parameters)
			{
				if (createdCharts.Contains(p.TimeSeriesPointResult))
					continue;

				TimeSeriesPointChartViewModel chartVM = new TimeSeriesPointChartViewModel(p);

				TimeSeriesPointChartManagerViewModel.Value.Add(chartVM);
				DockPaneManagerProvider.Instance.ShowToolWindow(chartVM, UriToolPaneContentProvider.TimeSeriesPointChartUri, true, true, null);
				createdCharts.Add(p.TimeSeriesPointResult);
			}
		}

		private static void StoreGNSSProcessingResult(Object o)
		{
			IDocumentContext documentContext = null;
			if (o is CommandParameters.GNSSProcessingResultParameters)
			{
				documentContext = ((CommandParameters.GNSSProcessingResultParameters)o).DocumentContext;
			}

			// A disposed perspective cannot take operations, so the command does nothing.
			if (documentContext == null || documentContext.Perspective == null || documentContext.Perspective.IsDisposed)
				return;

			var operations = new List<Operation>();
			// Every processing result that passes the checks adds one operation, and all of them
			// are recorded as one history entry, so a single undo reverts the whole store.
			if (TryHandleGNSSProcessingResultParameters(o, true, (p, m) => operations.Add(Operation.Factory.NewCreateOperation(p))))
			{
				documentContext.Perspective.Catalog.History.Do(Operation.Factory.NewSingleOrCompositeOperation(operations));
			}
		}

		private static void SuggestedBaselines(Object o)
		{
			// Do nothing here. This is just a place holder to have a centralized place for user commands
		}

		private static bool TryExportGNSSChain(Object path, Object perspective, Object selectedExporter, IList<ObjectProvider<IGNSSChain>> gnssChains)
		{
			var p = (IPerspective)perspective;

			using (BusyManager.Instance.GetTicket(typeof(Assembly), Id.BusyExportSession))
			{
				try
				{
					String directory = System.IO.Path.GetDirectoryName((String)path);
					String fileName = System.IO.Path.GetFileName((String)path);

					DataContext dataContext;
					// The data context source depends on the perspective type. Project and global
					// perspectives have dedicated factories, and any other perspective falls back
					// to its catalog.
					if (p is ProjectPerspective project)
						dataContext = DataContextFactory.FromProject(project);
					else if (p is GlobalPerspective global)
						dataContext = DataContextFactory.FromGlobal(global);
					else
						dataContext = DataContextFactory.FromCatalog(p.Catalog);

					// Chain providers that do not resolve in this context are skipped, not
					// exported.
					var result = ((IGNSSChainExport)selectedExporter).ExportGNSSChain(fileName, directory, dataContext, gnssChains.Select(item => item.GetObject(dataContext.Resolver)).WhereNotNull());
					if (result == null)
					{
						return false;
					}

					if (result.Exception != null)
					{
						// The export can report an exception and still have exported data, so the
						// method returns HasDataExported instead of failing outright.
						Logger.Error(result.Exception, Resources.ApplicationInformationMessage_GNSSChainExportFailed);
					}

					return result.HasDataExported;
				}
				catch (Exception e)
				{
					Logger.Error(e);
				}
			}

			return false;
		}

		private static bool TryHandleGNSSProcessingResultParameters(Object o, Boolean store, Action<GNSSProcessingResult, IEnumerable<GNSSPosition>> action)
		{
			var param = o as CommandParameters.GNSSProcessingResultParameters; // May be null

			var documentContext = param?.DocumentContext;

			if (documentContext?.Perspective == null || documentContext.Perspective.IsDisposed)
				return false;

			var domainItemViewModels = param.DomainItemViewModels;
			if (domainItemViewModels != null)
			{
				// Propagate solutions with Status == Fixed (also referred as SingleFloatedDD) or Status == BaselineInfoResult of the Processing Result if 
				// possible. It occurs when the Processing Result is a Relative Processing Result
#if OTHER_DOMAIN_VERSION
				foreach (var grouping in domainItemViewModels.OfType<IGNSSPositionGridViewModel>().Where(item => item.GetType() != typeof(IGNSSProcessingResultGridViewModel)).GroupBy(p => p.GNSSProcessingResult))
				{
					var processingResult = grouping.Key as GNSSProcessingResult;
					if (processingResult == null)
						continue;

					// Already stored ids are excluded, so storing the same selection twice adds
					// nothing new.
					var storedPositionIds = GetStoredGNSSPositionIds(documentContext, grouping.Key);

					// Positions not yet stored come first, followed by the propagated solutions of
					// Fixed or BaselineInfoResult rows that are also not stored. A position can
					// appear in both parts, so duplicates are possible.
					var positions = grouping
						.Where(item => item.GNSSPosition != null && !storedPositionIds.Contains(item.GNSSPosition.PositionId))
						.Select(item => item.GNSSPosition)
						.Concat(grouping
							.Where(item => item.GNSSPosition != null && (item.GNSSPosition.Status == GNSSSolutionStatus.Fixed || item.GNSSPosition.Status == GNSSSolutionStatus.BaselineInfoResult))
							.SelectMany(item => item.PropagatedSolutions)
							.Where(position => position != null && !storedPositionIds.Contains(position.PositionId)))
						.OfType<GNSSPosition>();

					action(processingResult, positions);
				}
#endif
			}
			else
			{
				var gnssProcessingResult = param.GNSSProcessingResult.GetObject(documentContext.Resolver);
				if (gnssProcessingResult == null)
					return false;

				var positions = param.GNSSPositions?.ToList();
				if (positions != null && positions.Any())
				{
					var storedPositionIds = GetStoredGNSSPositionIds(documentContext, gnssProcessingResult);

					action
						(gnssProcessingResult, 
						positions
						.WhereNotNull()
						.Select( item=>item.GetObject(documentContext.Resolver))
						.Where(pos=>pos != null && !storedPositionIds.Contains(pos.PositionId)));
				}
				else
					action(gnssProcessingResult, null);
			}

			return true;
		}

		private static void UpdateGNSSReferenceStations(Object obj)
		{
			var param = obj as CommandParameters.GenericCommandParameters;
			if (param == null)
				throw new ArgumentNullException(nameof(obj));

			BusyTicket ticket = null;
			try
			{
				ticket = BusyManager.Instance.GetTicket(typeof(Assembly), Id.BusyUpdateReferenceStations, Resources.ApplicationInformationMessage_UpdatingGNSSReferenceStations);
				// The refresh runs on a pool thread, but this call blocks until it finishes, so
				// the busy ticket stays held for the whole update and is released in the finally
				// block even if the refresh throws.
				Task.Run(() => UpdateReferenceStationsList(param.DocumentContext)).GetAwaiter().GetResult();
			}
			finally
			{
				if (ticket != null)
				{
					ticket.Dispose();
				}
			}
		}

		private static void UpdateReferenceStationsList(object documentContext)
		{
			List<Operation> repositoryReferenceStationList = UpdateRepositoryReferenceStationsList(documentContext);
			// Repository stations and both site lists are combined into one history operation, so
			// the whole refresh is undone in one step.
			IEnumerable<Operation> smartNetSiteList = UpdateSmartNetSiteList(documentContext);
			((IDocumentContext)documentContext).Catalog.History.Do(Operation.Factory.NewSingleOrCompositeOperation(repositoryReferenceStationList.Concat(smartNetSiteList)));
		}

		private static List<Operation> UpdateRepositoryReferenceStationsList(object documentContext)
		{
			var operations = new List<Operation>();

			var serviceEndpoints = ServicesConfiguration.Instance.ServiceEndpoints;
			if (serviceEndpoints == null || serviceEndpoints.Count == 0)
			{
				Logger.Error("No service endpoint is configured for the GNSS reference station repository.");
				return operations;
			}

			// SingleOrDefault throws if more than one endpoint has this name.
			var endpoint = serviceEndpoints.OfType<ServiceEndpointConfiguration>().SingleOrDefault(item => item.ServiceName == Id.GNSSReferenceStationRepositoryServiceName);
			if (string.IsNullOrEmpty(endpoint?.EndpointAddress))
			{
				Logger.Error("No service endpoint is configured for the GNSS reference station repository.");
				return operations;
			}

			IGNSSReferenceStationRepository repository = null;
			try
			{
				repository = new GNSSReferenceStationRepository(endpoint.EndpointAddress);
			}
			catch (Exception e)
			{
				Logger.Error("Unable to create the GNSS reference station repository: " + e.Message);
				return operations;
			}

			var stations = repository.GetStations(null);
			var cachedStations = ((IDocumentContext)documentContext).QueryCache.GNSSReferenceStations;
			foreach (var gnssReferenceStation in stations)
			{
				// Each downloaded station whose id is already cached keeps its favourite flag and
				// becomes a modify operation. All other stations become create operations.
				GNSSReferenceStation existingStation = cachedStations.SingleOrDefault(item => item.Id == Alrinor.Sprout.Model.MetadataProviderExtensions.Id(gnssReferenceStation));
				if (existingStation != null)
				{
					gnssReferenceStation.IsFavourite = existingStation.IsFavourite;
				}

				operations.Add(existingStation != null
					? Operation.Factory.NewModifyOperation(existingStation, (GNSSReferenceStation)gnssReferenceStation)
					: Operation.Factory.NewCreateOperation((GNSSReferenceStation)gnssReferenceStation));
			}

			return operations;
		}

        private static IEnumerable<Operation> UpdateSmartNetSiteList(object documentContext)
        {
			// The primary list's operations come before the secondary list's.
			return UpdateSmartNetSiteList(documentContext, Id.SmartNetSiteListPrimary).Concat(UpdateSmartNetSiteList(documentContext, Id.SmartNetSiteListSecondary));
		}
	}
}
