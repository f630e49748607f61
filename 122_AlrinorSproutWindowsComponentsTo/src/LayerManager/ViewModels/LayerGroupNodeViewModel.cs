using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.Windows.Components.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Tools.LayerManager.ViewModels
{
    /// <summary>
    /// The class representing the view model of a container for <see cref="LayerViewModel"/> layers.
    /// </summary>
    internal sealed class LayerGroupNodeViewModel : DomainItemViewModel
    {
        #region Public Properties

        /// <summary>
        /// Gets the combined collection of both normal and virtual layer view models.
        /// </summary>
        public IList<LayerGridViewModel> AllLayers
        {
            get { return this.GetAllLayers(); }
        }

        /// <summary>
        /// Gets the layers.
        /// </summary>
        public BindableCollection<LayerGridViewModel> Layers
        {
            get { return this.DataSource.Layers; }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Removes the layer from the data grid.
        /// </summary>
        /// <param name="layerViewModel">The layerviewmodel.</param>
        public void RemoveLayer(LayerGridViewModel layerViewModel)
        {
            // Associated data is removed before the layer leaves the collection, and it is removed
            // even when the layer is not found there.
            this.DataSource.RemoveLayers(new[] { layerViewModel });
            // A failed Remove means the layer was not in the data source's list, so the virtual
            // layers are removed instead.
            if (this.DataSource.Layers.Remove(layerViewModel) == false)
            {
                this.DataSource.RemoveVirtualLayers();
            }
        }

        /// <summary>
        /// Clears items from the  data grid.
        /// </summary>
        public void ClearItems()
        {
            // Clear empties the collection directly and never calls RemoveLayers, so no layer's
            // associated data is removed.
            this.Layers.Clear();
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Gets the combined collection of layer view models.
        /// </summary>
        /// <returns>The layer view models.</returns>
        private IList<LayerGridViewModel> GetAllLayers()
        {
            // The copy is a snapshot, so changes to Layers after this call are not seen in the
            // returned list.
            return this.Layers.ToList();
        }

        #endregion Private Methods
    }
}
