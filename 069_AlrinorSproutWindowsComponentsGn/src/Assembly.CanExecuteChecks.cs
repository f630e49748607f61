using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Geomatics.Gnss;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Service.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.DocumentContext;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.Components.Views;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Gnss
{
	/// <summary>
	/// The GNSS windows assembly.
	/// </summary>
	public abstract partial class Assembly
	{
		/// <summary>
		/// Enabled only under a GNSS processing licence, with tracks in the document, a processing
		/// configuration, and a selection that names a track directly or through an interval.
		/// </summary>
		static bool CanClearGNSSWindows(object arg)
		{
			HashSet<string> allSelectedTracks;

			if (LicenseMonitor.Instance.TryCheckOut(Alrinor.Sprout.Branding.Product.Features.Processing_GNSS_Dual)
				|| LicenseMonitor.Instance.TryCheckOut(Alrinor.Sprout.Branding.Product.Features.Processing_GNSS_Single))
			{
				if (arg is IDocumentContext documentContext)
				{
					if (!documentContext.QueryCache.GNSSTracks.Any())
					{
						return false;
					}

					var settingsService = documentContext.GNSSSettings;

					Alrinor.Sprout.Dom.Persistence.Settings.GNSSSettings gnssSettings = settingsService?.Current;

					var config = gnssSettings?.ProcessingConfiguration;

					if (config == null)
					{
						return false;
					}

					allSelectedTracks = new HashSet<string>(
						documentContext.SelectionManager.SelectedEntities
						.OfType<GNSSTrack>().Select(t => t.Id));

					// Intervals add the id of their parent track, so selecting one interval counts
					// for its whole track.
					allSelectedTracks.AddRange(documentContext.SelectionManager.SelectedEntities.OfType<GNSSInterval>().Select(i => i.Track.Id()));

					if (allSelectedTracks.Count == 0) return false;

					// check exclusion /windows
					if (config.SatelliteExclusion != null)
					{
						// A satellite exclusion entry for a selected track is enough, whether or
						// not it is empty.
						if (config.SatelliteExclusion.Any(x => allSelectedTracks.Contains(x.Key)))
						{
							return true;
						}
					}

					if (config.Exclusion != null)
					{
						// Time exclusions count only when the selected track's list has at least
						// one window.
						return config.Exclusion.Any(x => allSelectedTracks.Contains(x.Key) && x.Value.Any());
					}
					else
					{
						return false;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Enabled for any non-empty chain list once the document context is an IDocumentContext.
		/// </summary>
		static bool CanExportToElmenexAiProFlight(object arg)
		{
			if (arg is GNSSChainParameters parameters)
			{
				if (parameters.DocumentContext is IDocumentContext documentContext)
				{
					return parameters.GNSSChains.Any();
				}
			}

			return false;
		}

		/// <summary>
		/// True only when at least one selected chain resolves to a Baselines_Pairing chain; a
		/// chain list or a null document context gives false.
		/// </summary>
		static private bool CanExtractBaselinesFromGNSSChain(object arg)
		{
			if (arg is GNSSChainParameters chainParameters)
			{
				var documentContext = chainParameters.DocumentContext;

				if(documentContext != null)
				{
					var chains =
						chainParameters.GNSSChains
							.Select(x => x.GetObject(documentContext.Resolver))
							.Where(x => $"CanExtractBaselinesFromGNSSChain x.Kind: {x.ChainKind}" == $"CanExtractBaselinesFromGNSSChain x.Kind: {GNSSChainKind.Baselines_Pairing}");
					
					return chains.Any();
				}
			}
			else if (arg is GNSSChainPositionsParameters chainPositionsParameters)
			{
				var documentContext = chainPositionsParameters.DocumentContext;

				var gnssChain = chainPositionsParameters.GNSSChain;

				if(documentContext != null && gnssChain != null)
				{
					var gnssChainObject = gnssChain.GetObject(documentContext.Resolver);
					
					if(gnssChainObject != null && gnssChainObject.Positions != null)
					{
						// The chain qualifies if it holds any reference-station position or is
						// itself a pairing chain; it then also needs processing results or
						// timestamps.
#if OTHER_DOMAIN_VERSION
						if(gnssChainObject.Positions.Any(x => $"CanExtractBaselinesFromGNSSChain x.MeasurementClass: {x.MeasurementClass}" == $"CanExtractBaselinesFromGNSSChain x.MeasurementClass: {GNSSPositionMeasurementClass.Reference_Position_Station}")
							|| gnssChainObject.Kind == GNSSChainKind.Baselines_Pairing)
#else
						// 078's GNSS measurement holds no measurement class (reference-station position): the chain kind decides.
						if (gnssChainObject.ChainKind == GNSSChainKind.Baselines_Pairing)
#endif
						{
							var proccessingMeasurementResults = chainPositionsParameters.GNSSProcessingMeasurementResults;

							if (proccessingMeasurementResults != null)
							{
								if (proccessingMeasurementResults.Count > 0)
								{
									return true;
								}
							}

							var timestamps = chainPositionsParameters.Timestamps;

							if (timestamps != null && timestamps.Count > 0)
							{
								return true;
							}
						}
					}
				}
			}

			return false;
		}

		static private bool CanGNSSReferenceStationAddToFavourites(object arg)
		{
			if (arg is GNSSReferenceStationToggleFavouritesParameters stationParameters)
			{
				IEnumerable<Dom.Gnss.GNSSReferenceStation> stations = stationParameters.Stations;

				if (stations != null)
				{
					// IsFavourite is compared with true, so stations whose flag is unset can still
					// be added. An empty list gives true.
					return stationParameters.Stations.All(x => x.IsFavourite != true);
				}
			}

			return false;
		}

		static bool CanGNSSReferenceStationRemoveToFavourites(object arg)
		{
			if (arg is GNSSReferenceStationToggleFavouritesParameters tempFavParameters)
			{
				IEnumerable<Dom.Gnss.GNSSReferenceStation> stations = tempFavParameters.Stations;

				if (stations != null)
				{
					// Comparing with false lets stations with an unset flag pass too, so a mixed
					// selection of unset and favourite stations can be removed.
					return stations.All(x => x.IsFavourite != false);
				}
			}

			return false;
		}

		/// <summary>
		/// Shared by the store and unstore checks. With store true it asks whether any item is not
		/// yet stored, and with store false whether any item is already stored.
		/// </summary>
		private static bool CanHandleGNSSProcessingResultParameters(object o, bool store, bool fallBackValue)
		{
			var parameters = o as GNSSProcessingResultParameters;

			var documentContext = parameters?.DocumentContext as Alrinor.Sprout.Windows.Components.Contracts.IDocumentContext;
			// A null or wrong-typed parameter, or a disposed document, always gives false.
			if (documentContext != null)
			{
				if (documentContext.Perspective.IsDisposed)
				{
					return false;
				}

				GNSSProcessingResult   gnssProcessingResult = parameters.GNSSProcessingResult?.GetObject(documentContext.Resolver);
				
				var storedPositionIds = GetStoredGNSSPositionIds(documentContext, gnssProcessingResult);

				var domainItemViewModels = parameters.DomainItemViewModels;

				// When view models are given they alone decide the answer, even if the processing
				// result could not be resolved.
				if (domainItemViewModels != null)
				{
					return domainItemViewModels.OfType<Windows.Components.ViewModels.IGNSSPositionGridViewModel>().Any(itemViewModel => 
					{
						if (itemViewModel.GNSSPosition != null && storedPositionIds.Contains(itemViewModel.GNSSPosition.PositionId))
						{
							if (store)
							{
								return false;
							}
							else
							{
								return true;
							}
						}
						else
						{
							if(store)
							{
								return true;
							}
							else
							{
								return false;
							}
						}
					});
				}

				// Without a resolved result there are no stored ids to compare the positions
				// against.
				if (gnssProcessingResult == null)
				{
					return false;
				}

				List<ObjectProvider<GNSSPosition>> gnssPositions = parameters.GNSSPositions?.ToList();

				// Only a non-empty position list is checked; a null or empty one returns
				// fallBackValue.
				if (gnssPositions != null)
				{
					if(gnssPositions.Any())
					{
						return gnssPositions.WhereNotNull().Select(x => x.GetObject(documentContext.Resolver)).Any(gnssPosition => {
							if (store)
							{
								return !storedPositionIds.Contains(gnssPosition.PositionId);
							}
							else
							{
								return storedPositionIds.Contains(gnssPosition.PositionId);
							}
						});
					}
				}

				return fallBackValue;
			}

			return false;
		}

		static bool CanInvokeSuggestedBaselines(object arg)
		{
		    return false;
        }
		    
	    
		/// <summary>
		/// The dual-frequency licence is tried first, so with both licences the single-frequency
		/// branch is never reached. Either way it needs a document context with current processing
		/// parameters before the standard check runs.
		/// </summary>
		private static bool CanProcessAndAnalyseGNSS(object arg)
		{
			if (LicenseMonitor.Instance.TryCheckOut(Alrinor.Sprout.Branding.Product.Features.Processing_GNSS_Dual))
			{
				switch (arg)
				{
					case DocumentContext.DocumentContext documentContext2:
					{
						var settingsService = documentContext2.GNSSSettings;

						if (settingsService != null)
						{
							Alrinor.Sprout.Dom.Persistence.Settings.GNSSSettings gnssSettings = settingsService.Current;

							if (gnssSettings != null)
							{
								var config = gnssSettings.ProcessingParameters;

								if (config != null)
								{
									return CanProcessGNSSStandard(arg);
								}
							}
						}
						break;
					}
				}
			}
			else if (LicenseMonitor.Instance.TryCheckOut(Alrinor.Sprout.Branding.Product.Features.Processing_GNSS_Single))
			{
				switch (arg)
				{
					case DocumentContext.DocumentContext documentContext2:
					{

						var settingsService = documentContext2.GNSSSettings;

						if (settingsService != null)
						{
							Alrinor.Sprout.Dom.Persistence.Settings.GNSSSettings gnssSettings = settingsService.Current;

							if (gnssSettings != null)
							{
								var config = gnssSettings.ProcessingParameters;

								if (config != null)
								{
									return CanProcessGNSSStandard(arg);
								}
							}
						}
						break;
					}
				}
			}

			return false;
		}		
	}
}
