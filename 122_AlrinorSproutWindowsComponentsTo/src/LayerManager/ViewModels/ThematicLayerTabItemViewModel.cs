/*
 * Builds the thematic tab of the layer manager. The tab has a root node headed by the thematic
 * resource string. CreateNodes rebuilds that node's children from every thematic layer of the
 * current perspective, sorted by name. Creating and deleting are blocked while any child layer
 * grid reports errors, and the details toggle is off.
 */
namespace Alrinor.Sprout.Windows.Components.Tools.LayerManager.ViewModels
{
    using System.Linq;

    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Utility.Comparer;
    using Alrinor.Sprout.Windows.ViewModels;

    using Resources = Alrinor.Sprout.Windows.Components.Tools.Properties.Resources;

    #region Type: ThematicLayerTabItemViewModel

    internal sealed class ThematicLayerTabItemViewModel : LayerTabItemViewModel
    {
        #region individual

        public ThematicLayerTabItemViewModel(LayerManagerContext layerManagerContext)
            : base(layerManagerContext)
        {
            this.NodeViewModel = new NodeViewModel<IBaseViewModel>(new BaseViewModel(Resources.LayerManager_Header_Thematic), Tools.Properties.NodeSetTags.ThematicLayers);
        }

        /// <summary>
        /// Only direct children of type NodeViewModel&lt;LayerGridViewModel&gt; are checked and
        /// other child nodes are ignored, so a tab with no grid nodes allows creation.
        /// </summary>
        public override bool CanCreateLayer => !this.NodeViewModel.Children.OfType<NodeViewModel<LayerGridViewModel>>().Any(n => n.Value.HasErrors);
        /// <summary>
        /// This uses the same error check as CanCreateLayer, so the two always agree.
        /// </summary>
        public override bool CanDelete => !this.NodeViewModel.Children.OfType<NodeViewModel<LayerGridViewModel>>().Any(n => n.Value.HasErrors);
        public override bool CanShowDetails => false;
        public override LayerKind LayerKind => LayerKind.Thematic;

        protected override void CreateNodes()
        {
            // When there is no live perspective, the method returns and keeps the current
            // children.
            if (this.LayerManagerContext.Perspective == null || this.LayerManagerContext.Perspective.IsDisposed)
            {
                return;
            }

            using var nodes = new NodeViewModelListAppender(this.NodeViewModel.Children);
            nodes.Clear();
            // Unlike the survey tab, these layers are not filtered by type or by public status
            // before they are sorted by name.
            foreach (var l in this.LayerManagerContext.Perspective.LayerProvider.ThematicalLayers.OrderBy(l => l.Name, NaturalStringComparer.DefaultInstance)) nodes.Add(this.CreateNodeViewModel(l, false));
        }

        #endregion
    }

    #endregion
}
