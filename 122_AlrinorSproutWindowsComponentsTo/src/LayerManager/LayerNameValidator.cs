using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Windows.Components.Tools.LayerManager.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Tools.LayerManager
{
    /// <summary>
    /// Process-wide registry of layers keyed by view-model id, used to stop two layers from sharing
    /// a name.
    /// </summary>
    internal sealed class LayerNameValidator
    {
        #region Fields

        private static readonly Lazy<LayerNameValidator> _instance = new Lazy<LayerNameValidator>(() => new LayerNameValidator());

        private readonly Dictionary<string, ILayer> _layers = new Dictionary<string, ILayer>();

        #endregion

        #region Properties

        public static LayerNameValidator Instance
        {
            get
            {
                return _instance.Value;
            }
        }

        #endregion
        #region Methods

        public void EnforceRegisterLayer(LayerGridViewModel layerGridViewModel)
        {
            this.RegisterLayer(layerGridViewModel);
        }

        public void Initialize()
        {
        }

        internal bool LayerNameExists(
            object caller,
            string name)
        {
            if (_layers.Any() == false) 
                return false;

            // The caller is compared by reference, so a layer does not count as clashing with its
            // own name. The comparison is exact and case-sensitive.
            return _layers.Any(layer => layer.Value.Name == name && caller != (object) layer.Value);
        }

        internal void RegisterLayer(LayerGridViewModel layerGridViewModel)
        {
            // Registering the same id again replaces the earlier layer rather than adding a
            // duplicate.
#if OTHER_DOMAIN_VERSION
            _layers[layerGridViewModel.Id] = layerGridViewModel.Layer;
#endif
        }

        internal void UnregisterLayer(string id)
        {
            // Matches on the layer's own Id, not on the dictionary key; only the first match is
            // removed.
#if OTHER_DOMAIN_VERSION
            var key = _layers.Where((w) => w.Value.Id == id).Select(k => k.Key).FirstOrDefault();
#endif
#if OTHER_DOMAIN_VERSION
            if (key != null)
                _layers.Remove(key);
#endif
        }

        #endregion
    }
}
