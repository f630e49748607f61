/*
 * Tracks whether one map-service sublayer is active, using the owning service view model's shared
 * DisabledLayers collection of names. When the sublayer has no child layers, reading IsActive
 * checks its own name; otherwise every child must be enabled. Setting IsActive adds or removes the
 * names for this sublayer, its children and the service's selected layers, then raises change
 * notifications.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Geospatial.Esri;
using Esri.ArcGISRuntime.ArcGISServices;
using Esri.ArcGISRuntime.Mapping;

namespace Alrinor.Sprout.Windows.Components.Geospatial.ViewModels;

public sealed partial class ArcGISMapImageLayerViewModel : PropertyChangedBase
{
	private readonly ArcGISMapImageServiceViewModel arcGISMapImageServiceViewModel;

	private readonly ArcGISSublayer arcGISSublayer;

	/// <summary>
	/// Set while the IsActive setter runs, so OnLayerViewModelPropertyChanged ignores child
	/// notifications raised mid-update and only the final notification reaches listeners.
	/// </summary>
	private bool isChanging;

	private readonly BindableCollection<ArcGISMapImageLayerViewModel> layers;

	public string Description
	{
		get
		{
			return arcGISSublayer.MapServiceSublayerInfo?.Description ?? string.Empty;
		}
	}

	public bool IsActive
	{
		get
		{
			if (Layers.Count == 0)
			{
				return !arcGISMapImageServiceViewModel.DisabledLayers.Contains(arcGISSublayer.Name);
			}
			// The parent's own name is not consulted here. With children A and B, the layer is
			// active only if neither name is in DisabledLayers.
			return Layers.All((ArcGISMapImageLayerViewModel l) => !arcGISMapImageServiceViewModel.DisabledLayers.Contains(l.Name));
		}
		set
		{
			isChanging = true;
			if (value)
			{
				arcGISMapImageServiceViewModel.DisabledLayers.RemoveRange(Alrinor.Sprout.Geomatics.Geospatial.Esri.ArcGISMapImageServer.GetLayerNames(arcGISSublayer));
				// Every selected layer of the service is also enabled, so toggling one entry acts
				// on the whole selection.
				Layers.Concat(arcGISMapImageServiceViewModel.SelectedLayers).ForEach(delegate(ArcGISMapImageLayerViewModel sl)
				{
					arcGISMapImageServiceViewModel.DisabledLayers.RemoveRange(Alrinor.Sprout.Geomatics.Geospatial.Esri.ArcGISMapImageServer.GetLayerNames(sl.arcGISSublayer));
					sl.NotifyOfPropertyChange("IsActive");
				});
			}
			else
			{
				arcGISMapImageServiceViewModel.DisabledLayers.AddRange(Alrinor.Sprout.Geomatics.Geospatial.Esri.ArcGISMapImageServer.GetLayerNames(arcGISSublayer));
				Layers.Concat(arcGISMapImageServiceViewModel.SelectedLayers).ForEach(delegate(ArcGISMapImageLayerViewModel sl)
				{
					arcGISMapImageServiceViewModel.DisabledLayers.AddRange(Alrinor.Sprout.Geomatics.Geospatial.Esri.ArcGISMapImageServer.GetLayerNames(sl.arcGISSublayer));
					sl.NotifyOfPropertyChange("IsActive");
				});
			}
			isChanging = false;
			NotifyOfPropertyChange("IsActive");
		}
	}

	public BindableCollection<ArcGISMapImageLayerViewModel> Layers => layers;

	public string Name => arcGISSublayer.Name;

	/// <summary>
	/// Title repeats the sublayer name.
	/// </summary>
	public string Title => arcGISSublayer.Name;

	private void OnLayerViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
	{
		if (!isChanging && string.Equals(e.PropertyName, "IsActive"))
		{
			NotifyOfPropertyChange("IsActive");
		}
	}
}
