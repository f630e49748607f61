/*
 * Fills in the GNSS download form's inputs from the active document and checks them. In a project
 * perspective, the start and end times come from the GNSS interval that ends latest, the download
 * path comes from the project, and the virtual RINEX sampling rate comes from project settings.
 * Otherwise a default Windows path and the automatic rate are used. Each Validate method returns
 * an empty string when its input is acceptable and a resource message when it is not.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Service.Clients.SmartNet;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Caching;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.ViewModels;
// (namespace in no part) using Alrinor.Sprout.Workspace.Geotracking;
using Alrinor.Sprout.Workspace.Project;
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using Telerik.Windows.Controls;
namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.ViewModels;

internal partial class GNSSManagerDownloadGNSSDataViewModel : ActivityItemViewModel, IHandle<GlobalCatalogChangedEventArgs>, IHandle, IHandle<ModelChangedEventArgs>, IHandle<GNSSVRSDownloadPositionEventArgs>
{
	private void SetDatesFromProjectData()
	{
		// Only a project perspective has GNSS intervals to copy from, so in any other perspective
		// StartTime and EndTime keep their current values.
		if (!(DocumentContext.Perspective is ProjectPerspective))
		{
			return;
		}
		IEnumerable<GNSSInterval> gnssintervals = (IEnumerable<GNSSInterval>)DocumentContext.QueryCache.GNSSIntervals;
		if (!gnssintervals.Any())
		{
			return;
		}
		// Picks the interval whose start plus occupation time is latest. For example, 08:00 plus
		// 2h ends at 10:00 and 09:00 plus 30min ends at 09:30, so the first interval wins. With
		// strict > comparison, the earlier of two tied intervals is kept.
		DateTime latestEndTime = DateTime.MinValue;
		GNSSInterval latestInterval = null;
		foreach (GNSSInterval gnssInterval in gnssintervals)
		{
			DateTime intervalEndTime = gnssInterval.StartOfOccupation.ToDateTime(DateTimeKind.Local) + gnssInterval.OccupationTime;
			if (intervalEndTime > latestEndTime)
			{
				latestEndTime = intervalEndTime;
				latestInterval = gnssInterval;
			}
		}
		if (latestInterval == null)
		{
			return;
		}
		StartTime = latestInterval.StartOfOccupation.ToDateTime(DateTimeKind.Local);
		// EndTime is built from the StartTime just assigned, so the form's range spans exactly
		// that interval's occupation.
		EndTime = StartTime + latestInterval.OccupationTime;
	}

	private void SetDownloadPath()
	{
		DownloadPath = ((!(DocumentContext.Perspective is ProjectPerspective)) ? GetWindowsDefaultDownloadPath() : GetDownloadPathInProject());
	}

	private void SetVirtualRinexSamplingRates()
	{
		// This view model is rebuilt on every call and turns a stored millisecond rate into its
		// display text.
		samplingRatesViewModel = new Alrinor.Sprout.Windows.Components.Gnss.SamplingRatesViewModel(Alrinor.Sprout.Windows.Components.Gnss.ViewModels.GnssSettingsAdvancedViewModel.VRSSamplingRates, Alrinor.Sprout.Windows.Components.Gnss.Properties.Resources.GnssSettings_VirtualRinexDownload_SamplingRateAutomatic);
		ProjectPerspective projectPerspective = this.GNSSManagerContext.DocumentContext.Perspective as ProjectPerspective;
		if (projectPerspective == null)
		{
			// Outside a project there are no stored VRS settings, so the automatic rate is shown.
			ActiveVirtualRinexSamplingRate = Alrinor.Sprout.Windows.Components.Gnss.Properties.Resources.GnssSettings_VirtualRinexDownload_SamplingRateAutomatic;
			return;
		}
		ActiveVirtualRinexSamplingRate = samplingRatesViewModel.GetDisplayValue(projectPerspective.ProjectSettings.Current.GNSSVRSSettings.ObservationSamplingRateMsec);
	}

	private string ValidateDownloadPath()
	{
		if (string.IsNullOrEmpty(DownloadPath))
		{
			return Properties.Resources.GNSSDownloadManager_SelectDownloadPath;
		}
		// An empty path and a non-empty path that does not exist each get their own message.
		if (Directory.Exists(DownloadPath))
		{
			return string.Empty;
		}
		return Properties.Resources.GNSSDownloadManager_DownloadPathDoesntExist;
	}

	private string ValidateEndTime()
	{
		// The start and end validators both report the interval error when start is later than
		// end, so the error shows on both fields.
		if (StartTime > EndTime)
		{
			return Properties.Resources.GNSSDownloadManager_InvalidTimeInterval;
		}
		if (GPSTime.IsValidDateTime(EndTime))
		{
			return string.Empty;
		}
		// The message includes the earliest valid GPS date, formatted as a date only.
		return string.Format(Properties.Resources.GNSSDownloadManager_InvalidEndTime, DateTimeFormatter.Default.ToString(GPSTime.MinValue.ToDateTime(DateTimeKind.Utc), DateTimeFormat.FormatKindDate));
	}

	private string ValidateSelection()
	{
		// A selected reference station is enough to pass. Without one, at least one of the precise
		// orbits, navigation or virtual RINEX options must be checked.
		if (DocumentContext.SelectionManager.SelectedEntities.OfType<GNSSReferenceStation>().Any())
		{
			return string.Empty;
		}
		if (DownloadPreciseOrbitsFile)
		{
			return string.Empty;
		}
		if (DownloadNavigationFile)
		{
			return string.Empty;
		}
		if (DownloadVirtualRinex)
		{
			return string.Empty;
		}
		return Properties.Resources.GNSSDownloadManager_NothingToDownloadError;
	}

	private string ValidateStartTime()
	{
		// The interval check runs first, so it takes precedence over the GPS range error.
		if (StartTime > EndTime)
		{
			return Properties.Resources.GNSSDownloadManager_InvalidTimeInterval;
		}
		if (GPSTime.IsValidDateTime(StartTime))
		{
			return string.Empty;
		}
		return string.Format(Properties.Resources.GNSSDownloadManager_InvalidStartTime, DateTimeFormatter.Default.ToString(GPSTime.MinValue.ToDateTime(DateTimeKind.Utc), DateTimeFormat.FormatKindDate));
	}
}
