/*
 * Builds the survey tab of the layer manager. The tab has a root node headed by the survey
 * resource string. CreateNodes rebuilds that node's children from the perspective's public
 * predefined survey layers, sorted by name. Selection forwarding is off, and the details tooltip
 * follows ShowDetails.
 */
namespace Alrinor.Sprout.Windows.Components.Tools.LayerManager.ViewModels
{
    using System.Linq;

    using Caliburn.Micro;

    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Utility.Collections;
    using Alrinor.Sprout.Utility.Comparer;
    using Alrinor.Sprout.Windows.ViewModels;

    using Resources = Alrinor.Sprout.Windows.Components.Tools.Properties.Resources;

    #region Type: SurveyLayerTabItemViewModel

    internal sealed class SurveyLayerTabItemViewModel : LayerTabItemViewModel
    {
        #region individual

        public SurveyLayerTabItemViewModel(LayerManagerContext layerManagerContext)
            : base(layerManagerContext)
        {
            // CreateNodes clears and refills this root node's children, so the node has to be set
            // here before CreateNodes runs.
            this.NodeViewModel = new NodeViewModel<IBaseViewModel>(new BaseViewModel(Resources.LayerManager_Header_Survey), Tools.Properties.NodeSetTags.PredefinedLayers);
        }

        public override bool CanForwardSelection => false;
        public override LayerKind LayerKind => LayerKind.PredefinedLayer;
        /// <summary>
        /// When ShowDetails is true the tooltip offers the view-all text; otherwise it offers the
        /// view-by-layer-group text.
        /// </summary>
        public override string ShowDetailsTooltip => this.ShowDetails ? Resources.LayerManager_Tooltip_ViewAll : Resources.LayerManager_Tooltip_ViewByLayerGroup;

        protected override void CreateNodes()
        {
            // With no perspective, or a disposed one, the method returns and leaves the existing
            // children as they are instead of clearing them.
            if (this.LayerManagerContext.Perspective == null || this.LayerManagerContext.Perspective.IsDisposed)
            {
                return;
            }

            using var nodes = new NodeViewModelListAppender(this.NodeViewModel.Children);
            nodes.Clear();
            // Only survey layers that are IPredefinedLayer, and whose Id the layer provider
            // reports as public, are kept. They are ordered by Name with the natural string
            // comparer, and each becomes a node through CreateNodeViewModel with false as its
            // second argument.
            foreach (var l in this.LayerManagerContext.Perspective.LayerProvider.SurveyLayers.OfType<IPredefinedLayer>().Where(l => this.LayerManagerContext.Perspective.LayerProvider.IsPublic(l.Id)).OrderBy(l => l.Name, NaturalStringComparer.DefaultInstance)) nodes.Add(this.CreateNodeViewModel(l, false));
        }

        private bool Filter(PredefinedLayer l) => l.LayerKind == this.LayerKind;

        #endregion
    }

    #endregion
}
