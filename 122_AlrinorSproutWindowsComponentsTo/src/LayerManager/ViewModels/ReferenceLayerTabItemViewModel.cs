/*
 * Shows the reference layers in the layer manager's reference tab. LayerKind always reports
 * Reference, and the tooltip text switches on ShowDetails. CreateNodes, an override called through
 * the base class, reads the Perspective from the shared LayerManagerContext. When a live
 * perspective exists it replaces the tab's child nodes with one node per reference layer, ordered
 * by name.
 */
using System.Linq;

using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Windows.Components.Tools.Properties;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Tools.LayerManager.ViewModels
{
    internal sealed class ReferenceLayerTabItemViewModel : LayerTabItemViewModel
    {
        internal ReferenceLayerTabItemViewModel(LayerManagerContext layerManagerContext)
            : base(layerManagerContext)
        {
        }

        #region Public Properties

        #region LayerKind

        public override LayerKind LayerKind
        {
            get
            {
                return LayerKind.Reference;
            }
        }

        #endregion

        #region ShowDetailsTooltip

        public override string ShowDetailsTooltip
        {
            get
            {
                return this.ShowDetails ? Properties.Resources.LayerManager_Tooltip_ViewAll : Properties.Resources.LayerManager_Tooltip_ViewBySource;
            }
        }

        #endregion

        #endregion

        #region Protected Methods

        #region CreateNodes()

        protected override void CreateNodes()
        {
            // No perspective means nothing to list; the existing child nodes are left untouched
            // rather than cleared.
            if (this.LayerManagerContext.Perspective == null)
            {
                return;
            }

            // A disposed perspective is skipped before its LayerProvider is read.
            if (this.LayerManagerContext.Perspective.IsDisposed)
            {
                return;
            }

            using (var nodes = new NodeViewModelListAppender(this.NodeViewModel.Children))
            {
                // Clearing first makes each call rebuild the list instead of appending duplicates
                // of earlier nodes.
                nodes.Clear();

                // OrderBy is stable, so layers with equal names keep the provider's order.
                foreach (var layer in this.LayerManagerContext.Perspective.LayerProvider.ReferenceLayers.OrderBy(l => l.Name, NaturalStringComparer.DefaultInstance))
                {
                    nodes.Add(CreateNodeViewModel(layer, false));
                }
            }
        }

        #endregion

        #endregion
    }
}
