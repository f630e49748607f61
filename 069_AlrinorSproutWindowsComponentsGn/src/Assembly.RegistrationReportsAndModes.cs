using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Cache;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Reporting;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Gnss.TimeLine;
using Alrinor.Sprout.Windows.Components.Gnss.ViewModels;
using Alrinor.Sprout.Windows.UserControls;

namespace Alrinor.Sprout.Windows.Components.Gnss
{
	/// <summary>
	/// Assembly assembly handler.
	/// </summary>
	public abstract partial class Assembly
	{
		#region Private Methods

		static void RegisterCommands()
		{
			// Refreshing on selection change re-evaluates CanSetGNSSMode whenever the selected
			// items change.
			SelectionCommandEnforcer.RefreshOnSelectionChanged(ProjectCommandEnforcer.CreateAndRegister(CommandNames.SetGNSSMode, SetGNSSMode, CanSetGNSSMode, (parameter, token) => Task.FromResult(true), parameter => true));
			ProjectCommandEnforcer.CreateAndRegister(CommandNames.OpenGnssDataFilteringSettings, OpenGnssDataFilteringSettings);
			ProjectCommandEnforcer.CreateAndRegister(CommandNames.OpenGnssStrategySettings, OpenGnssStrategySettings);
			ProjectCommandEnforcer.CreateAndRegister(CommandNames.OpenGnssAdvancedSettings, OpenGnssAdvancedSettings);
			ProjectCommandEnforcer.CreateAndRegister(CommandNames.OpenGnssAutomaticSettings, OpenGnssAutomaticSettings);
			// The three station update commands share CanUpdateStations, so they are always
			// enabled or disabled together.
			DelegateCommand.CreateAndRegister(CommandNames.UpdateGNSSReferenceStations, UpdateGNSSReferenceStations, CanUpdateStations);
			DelegateCommand.CreateAndRegister(CommandNames.UpdateSmartNetStations, UpdateSmartNetStations, CanUpdateStations);
			DelegateCommand.CreateAndRegister(CommandNames.UpdateSmartNetOnPremiseStations, UpdateSmartNetOnPremiseStations, CanUpdateStations);
			ProjectCommandEnforcer.CreateAndRegister(CommandNames.DownloadGNSSData, DownloadGNSSData);
			ProjectCommandEnforcer.CreateAndRegister(CommandNames.CreateGNSSVRS, CommandsHandler.CreateGNSSVRS, CommandsHandler.CanCreateGNSSVRS);
#if OTHER_DOMAIN_VERSION
			ProjectCommandEnforcer.CreateAndRegister(CommandNames.ViewDataInEllipseNeo, ViewDataInEllipseNeo, CanViewDataInEllipseNeo, (parameter, token) => Task.FromResult(true), parameter => true);
#endif
			// Refreshing after each completed operation re-evaluates whether processing is allowed
			// once a running operation finishes.
			OperationCommandEnforcer.RefreshOnOperationCompleted(ProjectCommandEnforcer.CreateAndRegister(CommandNames.ProcessGNSSStandard, ProcessGNSSStandard, CanProcessGNSSStandard, (parameter, token) => Task.FromResult(true), parameter => true));
			OperationCommandEnforcer.RefreshOnOperationCompleted(ProjectCommandEnforcer.CreateAndRegister(CommandNames.ProcessAndAnalyseGNSS, ProcessAndAnalyseGNSS, CanProcessAndAnalyseGNSS));
			OperationCommandEnforcer.RefreshOnOperationCompleted(ProjectCommandEnforcer.CreateAndRegister(CommandNames.ProcessGNSS, ProcessGNSS, CanProcessGNSSStandard));
			OperationCommandEnforcer.RefreshOnOperationCompleted(ProjectCommandEnforcer.CreateAndRegister(CommandNames.ClearAllGNSSWindows, ClearAllGNSSWindows, CanClearAllGNSSWindows, (parameter, token) => Task.FromResult(true), parameter => true));
			OperationCommandEnforcer.RefreshOnOperationCompleted(ProjectCommandEnforcer.CreateAndRegister(CommandNames.ClearGNSSWindows, ClearGNSSWindows, CanClearGNSSWindows, (parameter, token) => Task.FromResult(true), parameter => true));

			// Whether a result can be stored depends on both the selection and the operation
			// state, so the command refreshes on both.
			var storeResultCommand = ProjectCommandEnforcer.CreateAndRegister(CommandNames.StoreGNSSProcessingResult, StoreGNSSProcessingResult, CanStoreGNSSProcessingResult, (parameter, token) => Task.FromResult(true), parameter => true);
			SelectionCommandEnforcer.RefreshOnSelectionChanged(storeResultCommand);
			OperationCommandEnforcer.RefreshOnOperationCompleted(storeResultCommand);

			// Clearing a result depends on the same two triggers as storing one.
			var clearResultCommand = ProjectCommandEnforcer.CreateAndRegister(CommandNames.ClearGNSSProcessingResult, ClearGNSSProcessingResult, CanClearGNSSProcessingResult, (parameter, token) => Task.FromResult(true), parameter => true);
			SelectionCommandEnforcer.RefreshOnSelectionChanged(clearResultCommand);
			OperationCommandEnforcer.RefreshOnOperationCompleted(clearResultCommand);

			// Clearing modes also refreshes on both selection changes and completed operations.
			var clearModesCommand = ProjectCommandEnforcer.CreateAndRegister(CommandNames.ClearAllGNSSModes, ClearAllGNSSModes, CanClearAllGNSSModes, (parameter, token) => Task.FromResult(true), parameter => true);
			SelectionCommandEnforcer.RefreshOnSelectionChanged(clearModesCommand);
			OperationCommandEnforcer.RefreshOnOperationCompleted(clearModesCommand);

			ProjectCommandEnforcer.CreateAndRegister(CommandNames.ZoomInGNSSTo, ZoomInGNSSTo, CanZoomInGNSSTo);
			SelectionCommandEnforcer.RefreshOnSelectionChanged(ProjectCommandEnforcer.CreateAndRegister(CommandNames.ReportGNSSProcessingResult, ReportGNSSProcessingResult, CanReportGNSSProcessingResult));
			SelectionCommandEnforcer.RefreshOnSelectionChanged(ProjectCommandEnforcer.CreateAndRegister(CommandNames.ReportGNSSProcessingBaselinesResult, ReportGNSSProcessingBaselinesResult, CanReportGNSSProcessingBaselinesResult));
			SelectionCommandEnforcer.RefreshOnSelectionChanged(DelegateCommand.CreateAndRegister(CommandNames.AddGNSSAntennaCalibration, AddGNSSAntennaCalibration, CanAddGNSSAntennaCalibration));
			// Adding and removing favourites share one toggle handler. Only the two CanExecute
			// predicates decide which of the commands is enabled.
			DelegateCommand.CreateAndRegister(CommandNames.AddGNSSReferenceStationToFavourites, GNSSReferenceStationToggleFavourites, CanGNSSReferenceStationAddToFavourites);
			DelegateCommand.CreateAndRegister(CommandNames.RemoveGNSSReferenceStationFromFavourites, GNSSReferenceStationToggleFavourites, CanGNSSReferenceStationRemoveToFavourites);
			SelectionCommandEnforcer.RefreshOnSelectionChanged(ProjectCommandEnforcer.CreateAndRegister(CommandNames.ExportToElmenexAiProFlight, ExportToElmenexAiProFlight, CanExportToElmenexAiProFlight));
			SelectionCommandEnforcer.RefreshOnSelectionChanged(ProjectCommandEnforcer.CreateAndRegister(CommandNames.AssignControlPointToGNSSInstrumentSetup, AssignControlPointToGNSSInstrumentSetup, CanAssignControlPointToGNSSInstrumentSetup, (parameter, token) => Task.FromResult(true), parameter => true));
			SelectionCommandEnforcer.RefreshOnSelectionChanged(ProjectCommandEnforcer.CreateAndRegister(CommandNames.ExtractBaselinesFromGNSSChain, ExtractBaselinesFromGNSSChain, CanExtractBaselinesFromGNSSChain, (parameter, token) => Task.FromResult(true), parameter => true));
			OperationCommandEnforcer.RefreshOnOperationCompleted(ProjectCommandEnforcer.CreateAndRegister(CommandNames.SuggestedBaselines, SuggestedBaselines, CanInvokeSuggestedBaselines));
			ProjectCommandEnforcer.CreateAndRegister(CommandNames.ShowGNSSChartManager, ShowGNSSChartManager, CanShowGNSSChartManager);
			ProjectCommandEnforcer.CreateAndRegister(CommandNames.ShowTimeSeriesPointChartManager, ShowTimeSeriesPointChartManager, CanShowTimeSeriesPointChartManager);
		}
		/// <summary>
		/// Register governor
		/// </summary>
		static void RegisterGovernor()
		{
			// A single shared governor instance is exported, so every consumer of
			// ITimelineGovernor gets the same object.
			Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.RegisterExport<ITimelineGovernor>(TimelineGovernor.Instance, null); 
		}  
		/// <summary>
		/// Registers the view models.
		/// </summary>
		static void RegisterViewModels()
		{
            // This adds the assembly to Caliburn.Micro's search list so its views and view models
            // can be located by convention.
            AssemblySource.Instance.Add(typeof(Assembly).Assembly);
		}

		private static void ReportGNSSProcessingBaselinesResult(object obj)
		{
			// The baselines report is built by the same path as the processing report, with the
			// same parameters.
			ReportGNSSProcessingResult(obj);
		}

		private static void ReportGNSSProcessingResult(object obj)
		{
			// The wait cursor is shown before the report is built and stays until the UI is idle
			// again.
			WaitCursor.ShowWaitUntilIdle();

			// This cast throws an InvalidCastException for any parameter that is not a
			// GNSSProcessingReportParameters.
			var parameters = (GNSSProcessingReportParameters)obj;
			var viewParameters = GetReportParameters(parameters);
			// If the document context or its unit settings is null, null is passed as the unit
			// settings.
			parameters.ShowReport(ReportFactory.GetGNSSProcessingReportParameters(viewParameters, parameters.DocumentContext?.UnitSettings?.Current, parameters.StaticAsKinematics));
		}

		private static void SetGNSSMode(object arg)
		{
			// An argument of another type yields a null parameter here.
			var parameter = arg as SetGNSSModeCommandParameter;
			if (arg != null)
			{
				SetMode(parameter);
			}
		}

		private static void SetIntervalMode(
			object context,
			IDictionary<IGNSSInterval, ProcessingTool?> intervals,
			bool deselectUnusedReferences)
		{
			// This cast, and the one on the next line, throw if the context is not an
			// IDocumentContext.
			var query = ((IDocumentContext)context).QueryCache.GNSSTrackToGNSSIntervals;
			// Changes go to a writable settings object and are persisted only by the Update call
			// at the end. The unused-reference cleanup runs before that call so both changes are
			// saved together.
			var gnssSettings = ((IDocumentContext)context).GNSSSettings.GetWritableSettings();
			// A configuration is created on first use so that ProcessingSelection can be written
			// below.
			if (gnssSettings.ProcessingConfiguration == null)
			{
				gnssSettings.ProcessingConfiguration = new GNSSProcessingConfiguration();
			}
			var result = gnssSettings.ProcessingConfiguration.ProcessingSelection;
			// Only intervals whose IsCached is true are applied; any other entries in the
			// dictionary are skipped without changing the selection.
#if OTHER_DOMAIN_VERSION
			foreach (var interval in intervals.Where(p => p.Key.IsCached))
#else
			// 078's intervals hold no cached flag: every interval is applied.
			foreach (var interval in intervals)
#endif
			{
				var mode = interval.Value;
				if (mode.HasValue)
				{
					switch (mode.Value)
					{
						case ProcessingTool.Cml:
							// Cml is applied only to reference occupations. For any other
							// occupation kind the selection stays unchanged.
							if (interval.Key.OccupationKind != OccupationKind.Reference)
							{
								break;
							}

							var deselectId = new HashSet<IGNSSTrack>();

							// When the interval has no entry yet, TryGetValue leaves previousMode
							// at the enum's default value, and the track is queued for deselection
							// only if that value differs from None.
							if (!result.TryGetValue(interval.Key.Id(), out var previousMode) || previousMode != ProcessingTool.Cml)
							{
								if (previousMode != ProcessingTool.Unknown)
								{
									deselectId.Add(interval.Key.Track);
								}

								// An interval already set to Cml keeps its entry untouched, so
								// repeating the command adds nothing to deselect.
								result[interval.Key.Id()] = ProcessingTool.Cml;
							}

							foreach (var t in deselectId)
							{
								// The reference interval itself is excluded so its new Cml entry
								// survives. Operational intervals on the same track lose their
								// entry unless IsInitAutomatic holds for them.
								foreach (var operationalInterval in query[t].Where(ii => ii != interval.Key))
								{
									if (operationalInterval.OccupationKind == OccupationKind.Operational && !IsInitAutomatic(operationalInterval, result))
									{
										result.Remove(operationalInterval.Id());
									}
								}
							}
							break;
						case ProcessingTool.Kalman:
						case ProcessingTool.Fusion:
						case ProcessingTool.Single:
							// Kalman, Fusion and Single are written to every interval of the
							// track, including the one passed in, so a track always carries a
							// single mode after this step.
							foreach (var operationalInterval in query[interval.Key.Track])
							{
								result[operationalInterval.Id()] = interval.Value.Value;
							}

							break;
					}
				}
				else
				{
					// A null mode clears the whole track when the interval is a non-automatic
					// reference. Otherwise only this interval's own entry is removed.
					if (interval.Key.OccupationKind == OccupationKind.Reference && !IsInitAutomatic(interval.Key, result))
					{
						foreach (var operationalInterval in query[interval.Key.Track])
						{
							result.Remove(operationalInterval.Id());
						}
					}
					else
					{
						result.Remove(interval.Key.Id());
					}
				}
			}

			if (deselectUnusedReferences)
			{
				ClearSelectionForUnusedReferences(context, gnssSettings.ProcessingConfiguration);
			}
			((IDocumentContext)context).GNSSSettings.Update(gnssSettings);
		}
		#endregion
	}
}
