/*
 * Keeps a group node's layer grid view models in a collection that is created on first use and
 * exposes them as a name-sorted snapshot. Removing a layer raises change notifications for both
 * the live collection and the sorted view.
 */
using System.Collections.Generic;
using System;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Dom;
using Caliburn.Micro;
using System.Linq;


namespace Alrinor.Sprout.Windows.Components.Tools.LayerManager.ViewModels
{
    /// <summary>
    /// LayerGroupNodeViewModel
    /// </summary>
    internal sealed class LayerGroupNodeViewModel : DomainItemViewModel
    {
        #region Fields

        /// <summary>
        /// Stays null until Layers is first read; RemoveLayer relies on that to skip work.
        /// </summary>
        private BindableCollection<LayerGridViewModel> layers;

        #endregion

        #region Constructor

        /// <summary>
        /// LayerGroupNodeViewModel, constructor
        /// </summary>
        /// <param name="sproutDomainObject">ISproutDomainObject</param>
        /// <param name="representation">EntityRepresentation</param>
        /// <param name="toolTip">string</param>
        /// <param name="timestamp">DateTime</param>
        public LayerGroupNodeViewModel(ISproutDomainObject sproutDomainObject, EntityRepresentation representation, String toolTip, DateTime timestamp)
            : base(sproutDomainObject, representation, toolTip, timestamp)
        {
        }

        #endregion

        #region Properties

        public IList<LayerGridViewModel> AllLayers
        {
            get
            {
                // Builds a new copy on every read, so sorting never reorders Layers itself.
                var allLayers = ReloadAllChildLayers();
                // OrderBy is stable, so layers with equal names keep their order from Layers.
                var sortedLayers = allLayers.OrderBy(l => l.Name).ToList();
                return sortedLayers;
            }
        }

        public BindableCollection<LayerGridViewModel> Layers
        {
            get { return layers ?? (layers = new BindableCollection<LayerGridViewModel>()); }
        }

        #endregion

        #region Public members

        public void RemoveLayer(LayerGridViewModel layerViewModel)
        {
            // If Layers was never read, there is nothing to remove and no notification is raised.
            if (layers == null) return;

            // An absent layer returns early, so no change notification fires.
            if (!layers.Contains(layerViewModel)) return;
            
            layers.Remove(layerViewModel);

            NotifyOfPropertyChange(() => Layers);
            // AllLayers is derived from Layers, so bindings to it refresh only because of this
            // call.
            NotifyOfPropertyChange(() => AllLayers);
        }

        public void ClearItems()
        {
        }

        #endregion

        #region Private members

        private IList<LayerGridViewModel> ReloadAllChildLayers()
        {

            var layerGridViewModels = new List<LayerGridViewModel>();
            // Reading Layers creates the backing collection if needed; callers changing the
            // returned list leave Layers untouched.
            layerGridViewModels.AddRange(Layers);

            return layerGridViewModels;
        }
        #endregion
    }
}
