/*
 * Shows the satellites seen in the document's GNSS tracks as one list per satellite system, each
 * entry marked as used unless the settings disable it. OnInitialize builds all five list view
 * models once from GetSatellites. OnActivate needs those fields to be set already: it rebuilds the
 * conductor's Items from the systems enabled in the processing settings, skips empty lists and
 * activates the first list it keeps.
 */
namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
	using Caliburn.Micro;
	using Dom.Gnss;
	using Dom.Persistence.Settings;
	using Alrinor.Sprout.Extensions;
	using Alrinor.Sprout.Windows.Components.Contracts;
	using Properties;
	using System.Collections.Generic;
	using System.Linq;

	public class SatelliteSelectionFlyoutViewModel : Conductor<IFlyoutItemViewModel>.Collection.OneActive
	{
		private readonly IDocumentContext documentContext;
		private readonly GNSSSettings setttings;
		private SatelliteListViewModel beidouListViewModel;
		private SatelliteListViewModel galileoListViewModel;
		private SatelliteListViewModel glonassListViewModel;
		private SatelliteListViewModel gpsListViewModel;
		private SatelliteListViewModel qzssListViewModel;

		public SatelliteSelectionFlyoutViewModel(GNSSSettings settings, IDocumentContext documentContext)
		{
			setttings = settings;
			this.documentContext = documentContext;
		}

		protected override void OnInitialize()
		{
			// Each system below takes its own slice of this result, sorted by label because the
			// IDs arrive in HashSet order, which is unspecified.
			var satellites = GetSatellites();
			gpsListViewModel = new SatelliteListViewModel(
				satellites
					.Where(s => s.SatelliteId.System == SatelliteSystem.GPS)
					.OrderBy(sat => sat.SatelliteLabel)
					.ToList(),
				Resources.GnssSettings_Satellites_GPS);
			glonassListViewModel = new SatelliteListViewModel(
				satellites
					.Where(s => s.SatelliteId.System == SatelliteSystem.Glonass)
					.OrderBy(sat => sat.SatelliteLabel)
					.ToList(),
				Resources.GnssSettings_Satellites_GLONASS);
			beidouListViewModel = new SatelliteListViewModel(
				satellites
					.Where(s => s.SatelliteId.System == SatelliteSystem.Beidou)
					.OrderBy(sat => sat.SatelliteLabel)
					.ToList(),
				Resources.GnssSettings_Satellites_BeiDou);
			galileoListViewModel = new SatelliteListViewModel(
				satellites
					.Where(s => s.SatelliteId.System == SatelliteSystem.Galileo)
					.OrderBy(sat => sat.SatelliteLabel)
					.ToList(),
				Resources.GnssSettings_Satellites_Galileo);
			qzssListViewModel = new SatelliteListViewModel(
				satellites
					.Where(s => s.SatelliteId.System == SatelliteSystem.QZSS)
					.OrderBy(sat => sat.SatelliteLabel)
					.ToList(),
				Resources.GnssSettings_Satellites_QZSS);
		}

		protected override void OnActivate()
		{
			// Clearing first means each activation reflects the current settings and never adds a
			// list twice.
			Items.Clear();
			GetSatellites();

			// SatelliteSystem is tested as flags. With GPS|Galileo set, only the GPS and Galileo
			// lists are added, each only if non-empty, in the fixed order GPS, GLONASS, Galileo,
			// BeiDou, QZSS.
			var satSystems = setttings.ProcessingParameters.SatelliteSystem;
			if (satSystems.HasFlag(SatelliteSystem.GPS) && gpsListViewModel.AvailableSatellites.Count > 0)
			{
				Items.Add(gpsListViewModel);
			}
			if (satSystems.HasFlag(SatelliteSystem.Glonass) && glonassListViewModel.AvailableSatellites.Count > 0)
			{
				Items.Add(glonassListViewModel);
			}
			if (satSystems.HasFlag(SatelliteSystem.Galileo) && galileoListViewModel.AvailableSatellites.Count > 0)
			{
				Items.Add(galileoListViewModel);
			}
			if (satSystems.HasFlag(SatelliteSystem.Beidou) && beidouListViewModel.AvailableSatellites.Count > 0)
			{
				Items.Add(beidouListViewModel);
			}
			if (satSystems.HasFlag(SatelliteSystem.QZSS) && qzssListViewModel.AvailableSatellites.Count > 0)
			{
				Items.Add(qzssListViewModel);
			}

			// With no system enabled or no satellites seen, Items stays empty and ActiveItem is
			// left unchanged.
			if (Items.Count > 0)
			{
				ActiveItem = Items[0];
			}
		}

		private List<SatelliteListViewModel.SatelliteUsage> GetSatellites()
		{
			var disabledSatellites = setttings.ProcessingParameters.DisabledSatellites;
			// The HashSet merges a satellite observed in several tracks into one entry.
			var visibleSatellites = new HashSet<GNSSSatelliteId>();
			// Tracks with no Observations or a null Satellites collection are skipped, so they
			// never throw here.
			foreach (var track in documentContext.QueryCache.GNSSTracks.Where(gnssTrack => gnssTrack.Observations?.Satellites is not null))
			{
				visibleSatellites.AddRange(track.Observations.Satellites);
			}

			// A satellite is marked in use unless its ID appears in the settings'
			// DisabledSatellites.
			return visibleSatellites.Select(satId => 
				new SatelliteListViewModel.SatelliteUsage(satId, !disabledSatellites.Contains(satId))
			).ToList();
		}
	}
}
