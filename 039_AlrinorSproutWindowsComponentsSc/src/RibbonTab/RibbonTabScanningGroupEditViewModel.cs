/*
 * View model for the scanning group on the edit ribbon tab, which tracks the active document
 * context. When the context changes, it moves its selection-changed handler from the old selection
 * manager to the new one. It then queues a rebuild of the reduce-scans menu at idle priority on
 * the UI thread. The rebuild runs only while the project is ready and the context has a live
 * perspective. CanReduceScans is re-raised after every context switch, selection change and menu
 * rebuild, so bound controls re-read the license and selection check each time.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows.Threading;
using Caliburn.Micro;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.ContextMenu;
using Alrinor.Sprout.Windows.Components.RibbonTabs;
using Alrinor.Sprout.Windows.ViewModels;
using SelectionChangedEventArgs = Alrinor.Sprout.Windows.Components.Contracts.SelectionChangedEventArgs;

namespace Alrinor.Sprout.Windows.Components.Scanning.RibbonTab
{
    /// <summary>
    /// The view model for the ribbon view scan group in the edit tab.
    /// </summary>
    public sealed class RibbonTabScanningGroupEditViewModel : RibbonGroupWithDocumentContextViewModel
    {
        /// <summary>
        /// The collection is created on first use, either when ReduceScansMenuItems is read or when
        /// the first menu rebuild runs.
        /// </summary>
        private readonly Lazy<BindableCollection<NodeViewModel<ContextMenuItemViewModel>>> reduceScansMenuItems;

        /// <summary>
        /// Initializes a new instance of the <see cref="RibbonTabScanningGroupEditViewModel"/> class.
        /// </summary>
        public RibbonTabScanningGroupEditViewModel()
        {
            this.reduceScansMenuItems = new Lazy<BindableCollection<NodeViewModel<ContextMenuItemViewModel>>>(
                () => new BindableCollection<NodeViewModel<ContextMenuItemViewModel>>());

            this.Text = Properties.Resources.RibbonTab_Scanning_Group_Edit;
            this.ImageKey = ImageKeys.Scanning_group32;
            this.Bind();
        }

        /// <summary>
        /// When the license check fails, the result is false whatever is selected. Otherwise it is
        /// true only if a Scan or ScanGroup is selected; a null context yields false. The license
        /// is asked again on every read of this property.
        /// </summary>
        public bool CanReduceScans => !LicenseMonitor.Instance.TryCheckOut(Product.Features.Scanning)
                                    ? false // There is no license available.
                                    : this.DocumentContext?.IsTypeSelected<Scan>() == true // A scan is selected.
                                    || this.DocumentContext?.IsTypeSelected<ScanGroup>() == true; // A scan group is selected.

        /// <summary>
        /// Gets the context menu to reduce the scans.
        /// </summary>
        public BindableCollection<NodeViewModel<ContextMenuItemViewModel>> ReduceScansMenuItems => this.reduceScansMenuItems.Value;

        /// <summary>
        /// Returns a value indicating whether the <see cref="IDocumentContext"/> is ready to act on.
        /// </summary>
        private bool IsDocumentContextReady
        {
            // Both checks must pass: the project must accept GUI interaction, and the current
            // context must have a perspective that is not disposed.
            get
            {
                // Check if gui interaction of the project can be processed.
                if (!ProjectCommandEnforcer.IsProjectReady())
                {
                    return false;
                }

                var documentContext = this.DocumentContext;
                if (documentContext?.Perspective == null || documentContext.Perspective.IsDisposed)
                {
                    return false;
                }

                return true;
            }
        }

        /// <inheritdoc/>
        protected override void OnDocumentContextChanged(IDocumentContext newContext, IDocumentContext oldContext)
        {
            base.OnDocumentContextChanged(newContext, oldContext);

            // Unhooking the old selection manager stops selection changes in a context that is no
            // longer shown from raising CanReduceScans here.
            if (oldContext?.SelectionManager is not null)
            {
                oldContext.SelectionManager.SelectionChanged -= this.OnSelectionChanged;
            }

            if (newContext?.SelectionManager is not null)
            {
                newContext.SelectionManager.SelectionChanged += this.OnSelectionChanged;
            }

            // This only queues the rebuild, so the menu is filled later and not before
            // CanReduceScans is raised below.
            this.UpdateReduceScansMenuItems();

            this.NotifyOfPropertyChange(() => this.CanReduceScans);
        }

        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e) => this.NotifyOfPropertyChange(() => this.CanReduceScans);

        private void UpdateReduceScansMenuItems()
        {
            // The rebuild is deferred until the dispatcher is idle. By then the context may have
            // changed again or been disposed, and the readiness check in the core method covers
            // that.
            Execute.BeginOnUIThread(this.UpdateReduceScansMenuItemsCore, DispatcherPriority.ApplicationIdle);
        }

        private void UpdateReduceScansMenuItemsCore()
        {
            // If the context is not ready, the existing menu items stay as they were.
            if (!this.IsDocumentContextReady)
            {
                return;
            }

            // The menu is built from DocumentContext as it is when this runs, not from the context
            // that queued the rebuild.
            using (var targetBinder = new BindableCollectionAppender<NodeViewModel<ContextMenuItemViewModel>>(this.reduceScansMenuItems.Value))
            {
                // The list is replaced as a whole, so items from a previous context never remain
                // alongside the new ones.
                targetBinder.Clear();

                targetBinder.AddRange(EntityContextMenuFactory.NewReduceScansMenuItems(this.DocumentContext));
            }

            this.NotifyOfPropertyChange(() => this.CanReduceScans);
        }
    }
}
