using System;
using System.Linq;
using System.Threading.Tasks;
using Caliburn.Micro;
using Alrinor.Sprout.Service.Localization.Contracts.Models;
// (unused here; its part is not built yet) using Alrinor.Sprout.Windows.Components.Geospatial;
// (unused here; its part is not built yet) using Alrinor.Sprout.Windows.Components.Geospatial.ViewModels;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Persistence;
// (namespace in no part) using Alrinor.Sprout.Service.Localization.Contracts.Interfaces;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Events;
// (unused here; its part is not built yet) using Alrinor.Sprout.Windows.Components.Gnss.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Tools.RegionalData
{
	/// <summary>
	/// When a file handler runs: for each downloaded item, once after completion, or after
	/// cancellation.
	/// </summary>
	public enum HandlerTrigger { PerItem, OnCompleted, OnCancelled,
 // Names this part's callers use.
 OnDownload }
}

namespace Alrinor.Sprout.Windows.Components.Tools.RegionalData.ViewModels
{
	/// <summary>
	/// Handles sub documents incoming from localization cloud
	/// </summary>
	public interface IFileHandler
	{
		/// <summary>
		/// Chooses at which point of a download this handler is invoked.
		/// </summary>
		HandlerTrigger Trigger { get; }

		/// <summary>
		/// Processes one item below baseFolder. Progress reports a fraction with a message, and the
		/// token should stop work on cancellation.
		/// </summary>
		Task ProcessAsync(
			DataItem item,
			string baseFolder,
			IProgress<Tuple<double, string>> progress,
			System.Threading.CancellationToken cancellationToken);
	}
}
