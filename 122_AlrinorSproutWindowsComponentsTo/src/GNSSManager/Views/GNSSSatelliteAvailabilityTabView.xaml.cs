namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.Views
{
    using System.Linq;
    using System.Windows;
    using global::Telerik.Windows.Controls;
    using Alrinor.Sprout.ComponentModel.Contracts;
    using Alrinor.Sprout.Math;
    using global::Telerik.Windows;
    using Alrinor.Sprout.Windows;
    using ViewModels;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.ViewModels;
    using Alrinor.Sprout.Windows.Components.ContextMenu;
    using Alrinor.Sprout.Model.Windows;
    using Alrinor.Sprout.Windows.Components.ViewModels;
    using Alrinor.Sprout.Windows.Controls.Primitives;
    // (unused here; its part is not built yet) using Alrinor.Sprout.Windows.Components.Geospatial;

    /// <summary>
    /// Interaction logic for GNSSSatelliteAvailabilityTabView.xaml
    /// </summary>
    public partial class GNSSSatelliteAvailabilityTabView
    {
        #region Fields

        private const string DockingKey = "DOCKING_LAYOUT_KEY";

        #endregion Fields

        #region Constructor

        public GNSSSatelliteAvailabilityTabView()
        {
            this.InitializeComponent();
            // The docking is registered under the same key for window persistence and for the pane
            // manager.
            Assembly.WindowPersistence.Register(this.GNSSSatelliteAvailabilityDocking, DockingKey);
            DockPaneManagerProvider.Instance.RegisterDocking(this.GNSSSatelliteAvailabilityDocking, DockingKey);
            this.SizeChanged += OnSizeChanged;
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Handles the SizeChanged event of this view.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.SizeChangedEventArgs"/> instance containing the event data.</param>
        private static void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // When the view is shown for the first time the previous height is zero;
            // in that case the cached row height is left unchanged.
            if (Math.MathPrecision.AlmostZero(e.PreviousSize.Height))
            {
                // A zero previous height would make the whole new height look like a resize and
                // add it to the cached row height.
                return;
            }

            var cache = GNSSSatelliteAvailabilityGridSettingCache.Instance;
            // The cache receives the change in height, not the new height; for example, a resize
            // from 600 to 650 passes 50.
            cache.UpdateRowHeight(e.NewSize.Height - e.PreviousSize.Height);
        }

        /// <summary>
        /// Handles the Opening event of the ContextMenu control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RadRoutedEventArgs"/> instance containing the event data.</param>
        private void OnContextMenuOpening(object sender, RadRoutedEventArgs e)
        {
            var ctxMenu = sender as RadContextMenu;

            if (ctxMenu != null)
            {
                var treeViewItem = ctxMenu.GetClickedElement<RadTreeViewItem>();
                RadTreeView treeView = ctxMenu.GetClickedElement<RadTreeView>();

                // The menu is built only when the click landed on an item inside a tree view;
                // marking the event handled stops the menu from opening.
                if (treeViewItem == null || treeView == null)
                {
                    e.Handled = true;
                    return;
                }

                // Right-clicking an unselected item makes it the only selection, so the menu acts
                // on the clicked item rather than an earlier selection.
                if (!treeViewItem.IsSelected)
                {
                    treeView.SelectedItems.Clear();
                    treeViewItem.IsSelected = true;
                }

                ISproutDomainViewModel domainViewModel = null;
                NodeViewModel nodeViewModel = treeViewItem.DataContext as NodeViewModel;

                // Only nodes whose value is a domain item get a menu; any other node, or an item
                // without a node data context, opens nothing.
                if (nodeViewModel != null)
                {
                    if (!(nodeViewModel.ValueViewModel is IDomainItemViewModel))
                    {
                        e.Handled = true;
                        return;
                    }
                }
                else
                {
                    e.Handled = true;
                    return;
                }

                // The clicked item is selected at this point and passed the domain item check, so
                // this list has at least one entry and First cannot throw.
                var selectedObjects = treeView.SelectedItems.OfType<NodeViewModel>().Where(v => v.ValueViewModel is IDomainItemViewModel).ToList();
                // The cast throws if a domain item view model is not a DomainItemViewModel.
                var domainItemViewModel = (DomainItemViewModel)selectedObjects.First().ValueViewModel;
                domainViewModel = domainItemViewModel.DomainViewModel;

                var entityContextMenuFactory = EntityContextMenuFactory.Create(domainItemViewModel.Context.DocumentContext);
                // A single selection gets the single-item menu unless the domain view model is one
                // of the forced multi-menu types; those, and any multi-selection, get the
                // multi-edit menu.
                if (selectedObjects.Count == 1 && !EntityContextMenuFactory.ForceMultiContextMenuTypes.Any(t => t.IsInstanceOfType(domainViewModel)))
                {
                    entityContextMenuFactory.Add(nodeViewModel);
                }
                else
                {
                    entityContextMenuFactory.Add(selectedObjects).MultiEdit();
                }

                entityContextMenuFactory.Build(ctxMenu);
                return;
            }

            e.Handled = true;
        }

        #endregion Methods
    }
}
