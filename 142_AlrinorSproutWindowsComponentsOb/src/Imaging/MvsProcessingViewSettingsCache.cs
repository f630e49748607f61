/*
 * Holds one view settings cache shared by every MVS processing node, so their row height, detail
 * and preview settings are the same.
 */
using System;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Imaging
{

	using System;

	internal sealed class MvsProcessingViewSettingsCache : ViewSettingsCache
	{
		/// <summary>
		/// nameof drops the type argument, so the key is the bare class name; Lazy builds the cache
		/// once, on first access.
		/// </summary>
		private static readonly Lazy<ViewSettingsCache> InstanceField = new Lazy<ViewSettingsCache>(() =>
			new ViewSettingsCache(
				nameof(Alrinor.Sprout.Windows.Components.ObjectInspector.Imaging.MvsProcessingNodeViewModel<Alrinor.Sprout.ComponentModel.ViewModels.BaseViewModel>),
				true));

		public static ViewSettingsCache Instance { get => InstanceField.Value; }

		public MvsProcessingViewSettingsCache()
		{
		}

	}
}
