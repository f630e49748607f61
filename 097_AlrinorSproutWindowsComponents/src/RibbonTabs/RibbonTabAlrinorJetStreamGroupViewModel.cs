/*
 * Drives an export ribbon group that follows the active project's document context. The
 * constructor sets the title and image, subscribes to the aggregator for project activation and
 * deactivation, and builds two export menu items that share one command name. When a project is
 * post-activated, the context is fetched from the document context manager, its selection changes
 * are watched, and fresh export parameters are given to the group and to each menu item. Selection
 * changes drive IsDropDownExport, and deactivation unhooks the selection handler and clears this
 * state.
 */
namespace Alrinor.Sprout.Windows.Components.RibbonTabs
{
    using Caliburn.Micro;
    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
    using Alrinor.Sprout.Windows.Components.Properties;
    using Alrinor.Sprout.Windows.ViewModels;
    using Alrinor.Sprout.Workspace.Project;

    /// <summary>
    /// RibbonTabAlrinorJetStreamGroupViewModel class.
    /// </summary>
    public sealed class RibbonTabAlrinorJetStreamGroupViewModel : RibbonGroupViewModel, IHandle<ProjectPostActivatedEventArgs>, IHandle<ProjectDeactivatingEventArgs>
    {
        /// <summary>
        /// The document context manager.
        /// </summary>
        private readonly IDocumentContextManager documentContextManager;

        /// <summary>
        /// The export all menu item.
        /// </summary>
        private readonly ContextMenuItemViewModel exportAllMenu;

        /// <summary>
        /// Menu item whose parameter, once a project is active, has ExportSelection set to true.
        /// </summary>
        private readonly ContextMenuItemViewModel exportSelectionMenu;

        /// <summary>
        /// Null until an activation finds a context and again after deactivation; while set,
        /// OnSelectionChanged is attached to its selection manager.
        /// </summary>
        private IDocumentContext documentContext;

        /// <summary>
        /// The current ExportParameters
        /// </summary>
        private ExportParameters exportParameters;

        /// <summary>
        /// The is drop down export.
        /// </summary>
        private bool isDropDownExport;

        /// <summary> Initializes a new instance of the <see cref="RibbonTabAlrinorJetStreamGroupViewModel"/> class.</summary>
        /// <param name="eventAggregator"> The event aggregator.</param>
        public RibbonTabAlrinorJetStreamGroupViewModel(IEventAggregator eventAggregator)
        {
            // Checked before any state is built, so a null aggregator leaves no partly set up
            // instance.
            if (eventAggregator == null)
            {
                throw new System.ArgumentNullException("eventAggregator");
            }

            // Only the aggregator is injected; the document context manager is always resolved
            // from the service provider.
            this.documentContextManager = ServiceProvider.Current.GetExport<IDocumentContextManager>().Value;

            this.Text = Resources.AlrinorJetStream_Title;
            this.ImageKey = "Resources/sprout_viewmodels;component/images/JetStream.png";
            this.Bind();

            // From this point both Handle methods can be called by published messages.
            eventAggregator.Subscribe(this);

            // Both items use the same "ExportCommand" name; after activation they differ only in
            // their ExportParameters.
            this.exportAllMenu = new ContextMenuItemViewModel(
                                                                          Resources.RibbonTabHomeGroupDataViewModel_Export_All,
                                                                          "ExportCommand",
                                                                          "Resources/sprout_viewmodels;component/images/Export_16x16.png",
                                                                          ApplicationCommand.Create("ExportCommand", false));
            this.exportSelectionMenu = new ContextMenuItemViewModel(
                                                                                Resources.RibbonTabHomeGroupDataViewModel_Export_Selection,
                                                                                "ExportCommand",
                                                                                "Resources/sprout_viewmodels;component/images/Export_16x16.png",
                                                                                ApplicationCommand.Create("ExportCommand", false));
            // The list order sets the order the two entries appear in the menu.
            this.ExportItems = new System.Collections.Generic.List<ContextMenuItemViewModel>
                                   {
                                       this.exportAllMenu, this.exportSelectionMenu
                                   };
        }

        /// <summary>
        /// Gets the export items.
        /// </summary>
        public System.Collections.Generic.List<ContextMenuItemViewModel> ExportItems { get; private set; }

        /// <summary>
        /// Gets or sets the current ExportParameters
        /// </summary>
        public ExportParameters ExportParameters
        {
            get
            {
                return this.exportParameters;
            }

            set
            {
                // Skips the change notification when the same or an equal value is assigned.
                if (Equals(this.exportParameters, value))
                {
                    return;
                }

                this.exportParameters = value;
                this.NotifyOfPropertyChange("ExportParameters");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is drop down export.
        /// </summary>
        public bool IsDropDownExport
        {
            get
            {
                return this.isDropDownExport;
            }

            set
            {
                // The booleans are compared by value, so setting false twice raises only one
                // notification.
                if (Equals(this.isDropDownExport, value))
                {
                    return;
                }

                this.isDropDownExport = value;
                this.NotifyOfPropertyChange("IsDropDownExport");
            }
        }

        /// <summary>
        /// The message.
        /// </summary>
        /// <param name="message">The message.</param>
        void IHandle<ProjectDeactivatingEventArgs>.Handle(ProjectDeactivatingEventArgs message)
        {
            // With no context held, deactivation does nothing, so a repeated or unmatched
            // deactivation is harmless.
            if (this.documentContext != null)
            {
                // Detached before the reference is dropped, so selection events from the closing
                // project no longer update this group.
                this.documentContext.SelectionManager.SelectionChanged -= OnSelectionChanged;
                this.IsDropDownExport = false;
                this.documentContext = null;
                this.ExportParameters = null;
            }
        }

        /// <summary>
        /// The message.
        /// </summary>
        /// <param name="message">The message.</param>
        void IHandle<ProjectPostActivatedEventArgs>.Handle(ProjectPostActivatedEventArgs message)
        {
            if (message == null)
            {
                throw new System.ArgumentNullException("message");
            }

            IDocumentContext context;

            // The context is asked of the manager without passing the message's project; if none
            // is found, the earlier state stays as it is.
            if (!this.documentContextManager.TryGetProjectDocumentContext(out context))
            {
                return;
            }

            this.documentContext = context;
            this.documentContext.SelectionManager.SelectionChanged += OnSelectionChanged;

            // Three separate parameter instances are made, one for the group and one per menu
            // item, so changing one leaves the others unchanged; all use the "ExpPath" directory
            // key.
            var exportParameters = new ExportParameters(this.documentContext);
            exportParameters.ExportSelection = false;
            exportParameters.SpecialDirectoryKey = "ExpPath";
            this.ExportParameters = exportParameters;

            this.exportAllMenu.CommandParameter = new ExportParameters(this.documentContext)
            {
                ExportSelection = false,
                SpecialDirectoryKey = "ExpPath"
            };

            this.exportSelectionMenu.CommandParameter = new ExportParameters(this.documentContext)
            {
                ExportSelection = true,
                SpecialDirectoryKey = "ExpPath"
            };
        }

        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // True when SelectionUtils reports an exportable selection in the event; the setter
            // notifies only when this result flips.
            this.IsDropDownExport = SelectionUtils.HasExportableSelection(e);
        }
    }
}
