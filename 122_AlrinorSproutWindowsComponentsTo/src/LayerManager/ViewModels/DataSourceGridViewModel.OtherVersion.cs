using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Windows.Components.Tools.LayerManager.ViewModels
{
    /// <summary>
    /// The class representing the grid view model of <see cref="DataSourceViewModel"/>.
    /// </summary>
    internal sealed partial class DataSourceGridViewModel : BaseViewModel
    {
        #region Public Properties

        /// <summary>
        /// Gets view model of layers contained in a <see cref="DataSourceViewModel"/> container.
        /// </summary>
        public IList<LayerGridViewModel> Layers
        {
            get { return this.layers; }
        }

        #endregion Public Properties

        #region Internal Methods

        /// <summary>
        /// Adds new <see cref="LayerGridViewModel"/> instances to the collection of layers in a data source view model.
        /// </summary>
        /// <param name="newlayers">The new Layer grid view models to add.</param>
        internal void AddLayers(IEnumerable<LayerGridViewModel> newlayers)
        {
            // The match uses the data source name of the first new layer only, so every layer
            // passed in is assumed to share one data source; an empty sequence makes First throw.
            var dataSourceViewModel = ((LayerGroupNodeViewModel)this.Parent).AllItems.Where(v => v.GetType() == typeof(DataSourceViewModel)).FirstOrDefault(v => ((DataSourceViewModel)v).Source.Entity.Name == newlayers.First().Entity.DataSourceName);
            newlayers.ForEach(r =>
                {
                    if (dataSourceViewModel == null)
                    {
                        // GetState runs only when the parent holds no data source view model with
                        // that name.
                        r.GetState(false);
                    }
                    // Every new layer's Visibility is set from its entity's value, whether or not
                    // a matching data source view model was found.
                    r.Layer.Visibility = r.Entity.Visibility;
                });
        }

        /// <summary>
        /// Removes <see cref="LayerGridViewModel"/> instances from the collection of layers in a data source view model.
        /// </summary>
        /// <param name="removedLayers">The removed Layer grid view models to remove.</param>
        internal void RemoveLayers(IEnumerable<LayerGridViewModel> removedLayers)
        {
            foreach (var removedLayer in removedLayers)
            {
                removedLayer.RemoveAssociatedData();
            }
        }

        /// <summary>
        /// Updates the collection of modified layers in a data source view model.
        /// </summary>
        /// <param name="modifiedLayers">The modified Layer grid view models to update.</param>
        internal void UpdateLayers(IEnumerable<LayerGridViewModel> modifiedLayers)
        {
            foreach (var modifiedLayer in modifiedLayers)
            {
                // Visibility is pushed from the entity again, so a layer's view follows later
                // changes to its entity.
                modifiedLayer.LayerVisibility(modifiedLayer.Entity.Visibility);
            }
        }

        /// <summary>
        /// Removes virtual layers from <see cref="DataSourceViewModel"/>.
        /// </summary>
        internal void RemoveVirtualLayers()
        {
            // The lookup is by this grid's own Name rather than by a layer's data source name.
            var dataSourceViewModel = ((LayerGroupNodeViewModel)this.Parent).AllItems.Where(v => v.GetType() == typeof(DataSourceViewModel)).FirstOrDefault(v => ((DataSourceViewModel)v).Source.Entity.Name == this.Name);
            if (dataSourceViewModel != null)
            {
                // Virtual layers are kept while a data source view model with this name is still
                // present in the parent.
                return;
            }

            // ToList takes a snapshot of the virtual layers before any layer data is removed.
            var layersToRemove = this.Layers.Where(layer => layer.Entity.IsVirtual).ToList();
            foreach (var layerToRemove in layersToRemove)
            {
                layerToRemove.RemoveAssociatedData();
            }
        }

        #endregion Internal Methods
    }
}
