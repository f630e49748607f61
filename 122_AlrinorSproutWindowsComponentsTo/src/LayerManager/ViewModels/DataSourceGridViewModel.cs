using Alrinor.Sprout.ComponentModel.ViewModels;
using System.Linq;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Dom;
using System.Collections.Generic;
using System;

namespace Alrinor.Sprout.Windows.Components.Tools.LayerManager.ViewModels
{

    /// <summary>
    /// DataSourceGridViewModel, holds the layers of a single data source for the grid
    /// </summary>
    internal sealed class DataSourceGridViewModel : BaseViewModel
    {
        /// <summary>
        /// Ordered list bound by the grid; layersDictionary keys the same instances by Id and both
        /// must be changed together.
        /// </summary>
        private readonly IList<LayerGridViewModel> layers = new List<LayerGridViewModel>();
        private readonly Dictionary<string, LayerGridViewModel> layersDictionary = new Dictionary<string, LayerGridViewModel>();

        #region Constructors

        /// <summary>
        /// Initializes a new instance of DataSourceGridViewModel
        /// </summary>
        public DataSourceGridViewModel(String name, IEnumerable<LayerGridViewModel> newLayers)
            : base(name, name)
        {
            // A null collection yields an empty data source instead of failing in AddLayers.
            if (newLayers == null) return;
            AddLayers(newLayers);
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets the layers of this data source.
        /// </summary>
        /// <value>The layers.</value>
        public IList<LayerGridViewModel> Layers
        {
            get
            {
                return layers;
            }
        }

        #endregion Properties

        #region [API Methods]

        /// <summary>
        /// Adds the new layers.
        /// </summary>
        /// <param name="newlayers">The new layers.</param>
        internal void AddLayers(IEnumerable<LayerGridViewModel> newlayers)
        {
            foreach (var layer in newlayers)
            {
                // Added to the dictionary first so a duplicate Id throws ArgumentException before
                // the list is touched; layers already added in the same call stay.
                layersDictionary.Add(layer.Id, layer);
                layers.Add(layer);
            }
        }

        /// <summary>
        /// Removes the layers.
        /// </summary>
        /// <param name="removedLayers">The removed layers.</param>
        internal void RemoveLayers(IEnumerable<LayerGridViewModel> removedLayers)
        {
            foreach (var layer in removedLayers)
            {
                var removedLayerId = layer.Id;
                LayerGridViewModel removedLayerViewModel;

                // Ids not held here are skipped, so removing unknown or already removed layers is
                // a no-op.
                if (layersDictionary.TryGetValue(removedLayerId, out removedLayerViewModel))
                {
                    layersDictionary.Remove(removedLayerId);
                    layers.Remove(removedLayerViewModel);
                }
            }
        }

        /// <summary>
        /// Methods to update the layers
        /// </summary>
        /// <param name="modifiedLayers">The modified layers.</param>
        internal void UpdateLayers(IEnumerable<LayerGridViewModel> modifiedLayers)
        {
            foreach (var layer in modifiedLayers)
            {
                var modifiedLayerId = layer.Id;
                LayerGridViewModel modifiedLayerViewModel;
                // Every modified Id must already be present; an unknown Id throws and leaves
                // earlier items of the batch already replaced.
                if (!layersDictionary.TryGetValue(modifiedLayerId, out modifiedLayerViewModel))
                {
                    throw new KeyNotFoundException("layerId");
                }

                if (!layers.Contains(modifiedLayerViewModel))
                {
                    throw new KeyNotFoundException("layerGridViewModel");
                }

                // Replacement moves the layer to the end of the list, so grid order changes after
                // an update.
                layersDictionary[modifiedLayerId] = layer;
                layers.Remove(modifiedLayerViewModel);
                layers.Add(layer);
            }
        }

        internal void RemoveVirtualLayers()
        {
            // ToList snapshots the matches because RemoveLayers mutates the list being queried.
#if OTHER_DOMAIN_VERSION
            var virtualLayers = layers.Where(l => l.IsVirtual).ToList();
#endif

#if OTHER_DOMAIN_VERSION
            RemoveLayers(virtualLayers);
#endif
        }
        #endregion [API Methods]
    }
}
