/*
 * Tab view model for level data that exposes two grid roots from a LevelTreeBuilder: one for
 * levels and one for level measure applications.
 */
using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;

using Alrinor.Sprout.Model;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Level
{
    internal sealed partial class LevelTabViewModel : TabViewModelBase
    {
        #region Properties
        #region grid roots
        public override bool HasItems
        {
            get
            {
                // The tab counts as having items when either grid has any, so it stays available
                // even if only one grid is filled.
                return LevelGrid.HasItems || LevelMeasureApplicationsGrid.HasItems;
            }
        }

        /// <summary>
        /// Gets the level grid root.
        /// </summary>
        public RootContainerViewModel LevelGrid => treeBuilder.LevelRoot;

        /// <summary>
        /// Gets the level measure applications node.
        /// </summary>
        public RootContainerViewModel LevelMeasureApplicationsGrid =>(RootContainerViewModel) treeBuilder.LevelMeasureApplicationsRoot;
               #endregion grid roots

        #endregion properties
        #region fields
        /// <summary>
        /// Both grid properties read their roots from this builder on each access and keep no copy
        /// of their own.
        /// </summary>
        private readonly LevelTreeBuilder treeBuilder;
        #endregion fields
    }
}
