/*
 * Presents one WMS layer for binding, deriving its active state from the map service view model's
 * shared DisabledLayers list rather than storing it. Setting IsActive adds or removes the names
 * from WmsServer.GetLayerNames for this layer, its child view models and the service's selected
 * layers, then raises one IsActive notification. The legend image is fetched once, lazily, on a
 * background task when Legend is first read.
 */
#region Namespaces

using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Geospatial.Wms;
using Alrinor.Sprout.Utility.Comparer;
using NLog;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

#endregion

namespace Alrinor.Sprout.Windows.Components.Geospatial.ViewModels
{
    public sealed partial class WmsLayerViewModel : PropertyChangedBase
    {
        #region Fields

        private readonly WmsLayer wmsLayer;
        private readonly WmsMapServiceViewModel wmsMapServiceViewModel;
        private readonly BindableCollection<WmsLayerViewModel> layers;

        /// <summary>
        /// True only while the IsActive setter runs, so child IsActive notifications during a bulk
        /// toggle are ignored.
        /// </summary>
        private bool isChanging;

        /// <summary>
        /// Set before the fetch starts, so later reads of Legend never start a second request, even
        /// when the server is null or the fetch returns null.
        /// </summary>
        private bool isLegendGraphicRequested;
        private byte[] legend;

        #endregion

        #region Properties

        public string Description
        {
            get { return wmsLayer.Description; }
        }

        public bool IsActive
        {
            get
            {
                // A leaf is active unless its own name is disabled.
                if (Layers.Count == 0)
                {
                    return !wmsMapServiceViewModel.DisabledLayers.Contains(wmsLayer.Name);
                }

                // A parent checks only its direct children's names: with children A and B and B
                // disabled, the result is false.
                return Layers.All(l => !wmsMapServiceViewModel.DisabledLayers.Contains(l.Name));
            }
            set
            {
                isChanging = true;

                if (value)
                {
                    wmsMapServiceViewModel.DisabledLayers.RemoveRange(WmsServer.GetLayerNames(wmsLayer));
                    // Selected layers of the service are switched along with the children, and
                    // each one raises its own IsActive change.
                    Layers.Concat(wmsMapServiceViewModel.SelectedLayers).ForEach(EnableLayer);
                }
                else
                {
                    wmsMapServiceViewModel.DisabledLayers.AddRange(WmsServer.GetLayerNames(wmsLayer));
                    Layers.Concat(wmsMapServiceViewModel.SelectedLayers).ForEach(DisableLayer);
                }

                isChanging = false;

                NotifyOfPropertyChange(nameof(IsActive));
            }
        }

        public BindableCollection<WmsLayerViewModel> Layers
        {
            get { return layers; }
        }

        public byte[] Legend
        {
            get
            {
                if (!isLegendGraphicRequested)
                {
                    PrepareLegendData();
                }

                return legend;
            }
        }

        public string Name
        {
            get { return wmsLayer.Name; }
        }

        public string Title
        {
            get { return wmsLayer.Title; }
        }

        #endregion

        #region Event Handling

        private void OnWmsLayerViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Skipping here lets the setter raise IsActive once at the end instead of once per
            // child.
            if (isChanging)
            {
                return;
            }

            if (String.Equals(e.PropertyName, nameof(IsActive)))
            {
                NotifyOfPropertyChange(nameof(IsActive));
            }
        }

        #endregion

        #region Methods

        private async void PrepareLegendData()
        {
            // Until the task finishes, Legend returns null; the notification below makes bindings
            // read it again.
            isLegendGraphicRequested = true;

            if (wmsMapServiceViewModel.WmsServer != null)
            {
                legend = await Task.Run(GetLegendData);
            }

            NotifyOfPropertyChange(nameof(Legend));
        }

        #endregion

        #region Utility

        private void EnableLayer(WmsLayerViewModel sl)
        {
            wmsMapServiceViewModel.DisabledLayers.RemoveRange(WmsServer.GetLayerNames(sl.wmsLayer));
            sl.NotifyOfPropertyChange(nameof(IsActive));
        }

        private void DisableLayer(WmsLayerViewModel sl)
        {
            wmsMapServiceViewModel.DisabledLayers.AddRange(WmsServer.GetLayerNames(sl.wmsLayer));
            sl.NotifyOfPropertyChange(nameof(IsActive));
        }

        private Byte[] GetLegendData()
        {
            using (MemoryStream legendStream = new MemoryStream())
            {
                // A false result yields null, not an empty array.
                if (!wmsMapServiceViewModel.WmsServer.GetLegendGraphic(wmsLayer, legendStream))
                {
                    return null;
                }

                return legendStream.ToArray();
            }
        }

        #endregion
    }
}
