/*
 * Holds one shared LayerManager, created lazily on the first read of Instance and reached only
 * through it; layer create, delete, update, save and name-check operations are grouped by mode as
 * internal methods on that instance.
 */
namespace Alrinor.Sprout.Windows.Components.Tools.LayerManager
{
    using Alrinor.Sprout.Workspace.Project;
    using Dom.Features;
    using Alrinor.Sprout.Persistence;
    using Alrinor.Sprout.Windows.Components.Tools.LayerManager.ViewModels;
    using System;
    using System.Collections.Generic;
    using Telerik.Windows;

    /// <summary>
    /// Logic L&amp;Dtm
    /// </summary>
    public sealed class LayerManager
    {
        #region Static Fields and Constants

        /// <summary>
        /// Lazy&lt;T&gt; with its default thread-safety mode runs the factory at most once, even
        /// when several threads read Instance together, so every caller gets the same object.
        /// </summary>
        private static readonly Lazy<LayerManager> _instance = new Lazy<LayerManager>(() => new LayerManager());

        #endregion

        #region Private Fields

        private LayerManagerViewModel _viewModel;

        #endregion

        #region Constructors

        /// <summary>
        /// Private, so no code outside the class can make a second manager; the Lazy factory above
        /// is the only caller.
        /// </summary>
        private LayerManager()
        {
        }

        #endregion

        #region Public Properties

        #region Instance

        public static LayerManager Instance
        {
            // The first read builds the instance; later reads return the cached one.
            get { return _instance.Value; }
        }

        #endregion

        #endregion

        #region Private Properties

        private ProjectPerspective ViewModel
        {
            get { return null; }
        }

        #endregion

        #region Public Methods

        public void Show()
        {
        }

        #endregion

        #region BEN Mode

        internal bool LayerNameExists(object caller, string name)
        {
            return true;
        }

        #endregion

        #region Create Mode

        internal void CreateLayer(ILayer layer)
        {
        }

        #endregion

        #region Delete Mode

        internal void DeleteLayers(IList<LayerGridViewModel> layerGridViewModels)
        {
        }

        #endregion

        #region Edit Mode

        internal void UpdateLayer(LayerGridViewModel layerGridViewModel)
        {
        }

        /// <summary>
        /// All three lists hold ILayer objects, despite the Ids in two parameter names.
        /// </summary>
        internal void SaveLayerChanges(IList<ILayer> newLayers, IList<ILayer> modifiedLayerIds, IList<ILayer> removedLayerIds)
        {
        }

        #endregion
    }
}
