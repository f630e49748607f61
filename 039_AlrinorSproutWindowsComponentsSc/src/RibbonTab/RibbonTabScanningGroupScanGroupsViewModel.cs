namespace Alrinor.Sprout.Windows.Components.Scanning.RibbonTab
{
    #region

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Input;

    using Caliburn.Micro;

    using Alrinor.Sprout.ComponentModel;
    using Alrinor.Sprout.Dom.Cache;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Scanning;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
    using Alrinor.Sprout.Windows.Components.RibbonTabs;
    using Alrinor.Sprout.Windows.Components.Scanning.Properties;
    using Alrinor.Sprout.Windows.ViewModels;

    using ImageResourcesImages = Alrinor.Sprout.Windows.Components.Scanning.Properties.Images;

    #endregion

    /// <summary>
    /// The ribbon group view model for scan groups.
    /// </summary>
    public sealed class RibbonTabScanningGroupScanGroupsViewModel : RibbonGroupWithDocumentContextViewModel, IHandle<ModelChangedEventArgs>
    {
        #region Constants and Fields

        /// <summary>
        /// The add to scan group command.
        /// </summary>
        private readonly ICommand addToScanGroupCommand;

        /// <summary>
        /// The can add to scan group.
        /// </summary>
        private bool canAddToScanGroup;

        /// <summary>
        /// This flag prevents multiple updates of the scan group menu.
        /// </summary>
        private bool isUpdatingScanGroupContextMenu;

        /// <summary>
        /// The scan groups menu items.
        /// </summary>
        private readonly BindableCollection<ContextMenuItemViewModel> scanGroupsMenuItems = new BindableCollection<ContextMenuItemViewModel>();

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RibbonTabScanningGroupScanGroupsViewModel"/> class.
        /// </summary>
        /// <param name="eventAggregator">
        /// The event aggregator.
        /// </param>
        public RibbonTabScanningGroupScanGroupsViewModel(IEventAggregator eventAggregator)
            : base(eventAggregator)
        {
            if (eventAggregator == null)
            {
                throw new ArgumentNullException("eventAggregator");
            }

            Text = Resources.RibbonTab_Scanning_Group_ScanGroups;
            ImageKey = ImageResourcesImages.AddScans16;

            // Bind to commands.
            Bind();

            // Initialize the ToolBar commands.
            addToScanGroupCommand = ApplicationCommand.Create(ApplicationCommandKeys.AddToScanGroup, false);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets a value indicating whether the selected scans can be added to a scan group.
        /// </summary>
        public bool CanAddToScanGroup
        {
            get
            {
                // Both the menu state and project readiness must allow it; the stored flag alone
                // is not enough.
                return canAddToScanGroup && ProjectCommandEnforcer.IsProjectReady();
            }

            set
            {
                canAddToScanGroup = value;
                NotifyOfPropertyChange(() => CanAddToScanGroup);
            }
        }

        /// <summary>
        /// Gets the scan groups menu items.
        /// </summary>
        public BindableCollection<ContextMenuItemViewModel> ScanGroupsMenuItems
        {
            get
            {
                return this.scanGroupsMenuItems;
            }
        }

        #endregion

        #region Public Methods and Operators

        // Scan groups have changed or the model was reloaded, update the scan group menu.
        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
        {
            // A reload always rebuilds the menu, even without a document context; otherwise a
            // rebuild needs a context and a change that touches scan groups.
            if ((DocumentContext == null || !message.AnyChangesOfType<ScanGroup>()) && !message.Reload)
            {
                return;
            }

            UpdateContextMenu();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Executed when <see cref="RibbonGroupWithDocumentContextViewModel"/> document context changed.
        /// </summary>
        /// <param name="newContext">The new document context.</param>
        /// <param name="oldContext">The old document context.</param>
        protected override void OnDocumentContextChanged(IDocumentContext newContext, IDocumentContext oldContext)
        {
            // Suscribe to changes in the new context.
            if (newContext != null)
            {
                // Only the current context's selection drives updates. Detaching from the old
                // context below stops a replaced document from triggering rebuilds.
                newContext.SelectionManager.SelectionChanged += OnSelectionChanged;
            }

            // Unsuscribe from changes in the old context.
            if (oldContext != null)
            {
                oldContext.SelectionManager.SelectionChanged -= OnSelectionChanged;
            }

            UpdateContextMenu();
        }

        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UpdateContextMenu();
        }

        /// <summary>
        /// Updates the context menu for scan groups.
        /// </summary>
        private void UpdateContextMenu()
        {
            // Rebuilds run on the UI thread because the bound collection and the property
            // notifications are UI state, and selection or model events may arrive from elsewhere.
            Execute.DeferOnUIThread(OnUpdateScanGroupContextMenu);
        }

        private async void OnUpdateScanGroupContextMenu()
        {
            // A request that arrives while a rebuild is awaiting the background query is dropped,
            // not queued.
            if (this.isUpdatingScanGroupContextMenu)
            {
                return;
            }

            try
            {
                this.isUpdatingScanGroupContextMenu = true;
                // Disabled during the rebuild so entries from the previous selection cannot be
                // used meanwhile.
                CanAddToScanGroup = false;
                await UpdateScanGroupContextMenu();
                // Raises change notification for all properties, so bindings re-read
                // CanAddToScanGroup and pick up the current project readiness.
                Refresh();
            }
            finally
            {
                // Reset in finally so a failed rebuild does not block all later updates.
                this.isUpdatingScanGroupContextMenu = false;
            }
        }

        private async Task UpdateScanGroupContextMenu()
        {
            // Get a list of selected scans.
            var scans = (DocumentContext?.SelectionManager?.SelectedEntities)?.OfType<Scan>().ToList();

            // Register bindable collection appender.
            using (var appender = new BindableCollectionAppender<ContextMenuItemViewModel>(this.ScanGroupsMenuItems))
            {
                // Clear the bindable collection.
                appender.Clear();

                // With no context or selection, the menu stays cleared and the method returns
                // before the final assignment, so CanAddToScanGroup stays false from the caller.
                if (DocumentContext == null || scans == null)
                {
                    return;
                }

                // Get a sorted list of scan groups.
                var scanGroups = await Task.Run(GetScanGroupsSorted);

                // Null when the context or its query cache was gone by the time the background
                // query ran; the menu then stays empty.
                if (scanGroups != null)
                {
                    // Add context menu items.
                    foreach (var scanGroup in scanGroups)
                    {
                        // Only add groups that don't already contain all selected scans.
                        if (scans.Any(scan => !scanGroup.Scans.Contains(scan)))
                        {
                            // A group gets an entry only if at least one selected scan is missing
                            // from it. With scans A and B selected, a group holding only A is
                            // listed, and one holding both is skipped. An empty selection or a
                            // selection with no scans lists nothing, which leaves the command
                            // disabled.
                            appender.Add(new ContextMenuItemViewModel(scanGroup.Name, ApplicationImages.AddScanGroup16, ApplicationImages.AddScanGroup32, this.addToScanGroupCommand, new AddToScanGroupParameters(DocumentContext, scanGroup)));
                        }
                    }
                }
            }

            // Can operation be executed.
            CanAddToScanGroup = ScanGroupsMenuItems.Count > 0;
        }

        // Get a list of all scan groups sorted by name.
        private List<ScanGroup> GetScanGroupsSorted()
        {
            // Read once into a local because this runs on a thread pool thread while
            // DocumentContext may change on the UI thread.
            IDocumentContext documentContext = DocumentContext;
            if (documentContext == null)
            {
                return null;
            }

            IQueryCache queryCache = documentContext.QueryCache;
            if (queryCache == null)
            {
                return null;
            }

            return queryCache.ScanGroups.OrderBy(sg => sg.Name).ToList();
        }

        #endregion
    }
}
