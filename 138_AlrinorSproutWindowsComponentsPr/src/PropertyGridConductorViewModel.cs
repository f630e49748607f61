/*
 * Hosts a single property grid view model and keeps its item list in step with the selection
 * manager. Each SelectionChanged event is queued onto the UI thread at Loaded priority, where
 * UpdateEntities rebuilds the grid's items from the new selection under a lock. The subscription
 * lasts from construction until the conductor is deactivated with close set. Construction requires
 * an active session and non-null dependencies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Workspace.Session;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    public class PropertyGridConductorViewModel : Conductor<Screen>.Collection.AllActive
    {
        #region Fields
        
        /// <summary>
        /// Static, so this one lock is shared by every instance of the conductor rather than held
        /// per instance.
        /// </summary>
        private static readonly object SyncRoot = new object();
        private readonly IDocumentContext documentContext;
        private readonly ISelectionManager selectionManager;
        private readonly PropertyGridViewModel propertyGridViewModel;

        #endregion
        #region Construction and Destruction

        public PropertyGridConductorViewModel(IDocumentContext documentContext, ISelectionManager selectionManager, PropertyGridViewModel propertyGridViewModel)
        {
            // Checked first, so a missing session throws before any null argument is reported.
            if (SessionManager.Instance.ActiveSession == null) throw new ActiveSessionRequiredException();
            if (documentContext == null ) throw new ArgumentException();
            if (selectionManager == null) throw new ArgumentException();
            if (propertyGridViewModel == null) throw new ArgumentException();

            this.documentContext = documentContext;
            this.selectionManager = selectionManager;
            this.propertyGridViewModel = propertyGridViewModel;
            Items.Add(propertyGridViewModel);

            // Unsubscribed when OnDeactivate closes the panel; the handler keeps this view model
            // reachable from the selection manager until then.
            this.selectionManager.SelectionChanged += OnSelectionChanged;

            DisplayImageKey = "PropertiesCombo:Properties";
        }

        #endregion
        #region Properties

        public DockPosition InitialPosition
        {
            get { return DockPosition.BottomLeft; }
        }

        public PropertyGridViewModel PropertyGridViewModel
        {
            get { return propertyGridViewModel; }
        }

        #endregion
        #region Methods

        protected override void OnDeactivate(bool close)
        {
            if (close) selectionManager.SelectionChanged -= OnSelectionChanged;

            base.OnDeactivate(close);
        }

        #endregion
        #region Event Handling Methods

        protected void UpdateEntities(IList<SelectedItem> selectedItems)
        {
            lock (SyncRoot)
            {
                BindableCollection<PropertyGridItem> propertyGridItems = PropertyGridViewModel.PropertyGridItems;
                // Notifications are suspended so the clear and the adds below raise no per-item
                // change events; the Refresh at the end raises a single reset instead.
                propertyGridItems.IsNotifying = false;
                propertyGridItems.Clear();
				
                // A null or disposed perspective, or a null or empty selection, leaves the grid
                // empty with no selected item.
                if (documentContext?.Perspective == null || documentContext.Perspective.IsDisposed || selectedItems == null || !selectedItems.Any())
                {
                    PropertyGridViewModel.SelectedItem = null;
                }
                else
                {
                    IPerspective perspective = documentContext.Perspective;
                    // At most the first 20 selected items are shown; with 35 selected, items 21 to
                    // 35 are dropped.
                    foreach (SelectedItem selectedItem in selectedItems.Take(20))
                    {
                        var propertyGridItem = new PropertyGridItem(selectedItem, perspective);
                        PropertyGridViewModel.SetItemRepresentation(propertyGridItem);
                        propertyGridItems.Add(propertyGridItem);
                    }
                    // The previous selection is kept only if the rebuilt list still contains it;
                    // otherwise the first new item is selected, and at least one item exists on
                    // this branch.
                    if (!propertyGridItems.Contains(PropertyGridViewModel.SelectedItem))
                    {
                        PropertyGridViewModel.SelectedItem = propertyGridItems.FirstOrDefault();
                    }
                }	
				
                propertyGridItems.IsNotifying = true;
                propertyGridItems.Refresh();

                // Raised for the whole PropertyGridViewModel property, so bindings that go through
                // it re-read after the rebuild.
                NotifyOfPropertyChange(() => PropertyGridViewModel);
            }
        }

        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The selection list is taken from the event args, and the rebuild is queued on the
            // dispatcher at Loaded priority, so it runs after queued work of higher priority
            // rather than inside the event.
            Execute.BeginOnUIThread(() =>
                {
                    UpdateEntities(e.SelectedItems);
                }, DispatcherPriority.Loaded);
        }

        #endregion
    }
}
