/*
 * Drives a ribbon group that shows one adjustment run button and a menu of 3D, 2D and 1D
 * adjustment commands for the active project. The constructor checks out licenses, follows the
 * active project's adjustment settings and subscribes to the event aggregator. Project activation
 * attaches to that project's document context and its selection events, and deactivation detaches
 * and clears the menu. Model changes, activation and selection changes rebuild the menu later on
 * the UI thread, and the rebuild is skipped when no live document context exists. The button's
 * title, description and images all derive from the current dimension kind, which is forced to Z
 * when only the 1D license is available.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Caliburn.Micro;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.Adjustment.Properties;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using NLog;

namespace Alrinor.Sprout.Windows.Components.Adjustment.RibbonTab
{
    /// <summary>
    /// View-Model fuer RibbonTabAdjustmentsGroupAdjustment.view.xaml
    /// </summary>
    public sealed class RibbonTabAdjustmentsGroupAdjustmentViewModel : RibbonGroupViewModel, IHandle<ProjectDeactivatingEventArgs>, IHandle<ProjectPostActivatedEventArgs>, IHandle<ModelChangedEventArgs>
    {
        /// <summary>
        /// Static, so every instance shares one manager; it is first resolved from the service
        /// provider when a project is activated.
        /// </summary>
        private static readonly Lazy<IDocumentContextManager> DocumentContextManager = new Lazy<IDocumentContextManager>(() => Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.GetExport<IDocumentContextManager>().Value);

        /// <summary>
        /// Maps the active project's settings to its AdjustmentSettings; its Refreshed event is
        /// what moves CurrentDimensionKind.
        /// </summary>
        private readonly ActiveProjectSettingMediator<AdjustmentSettings> adjustmentSettingMediator;
        private readonly IEventAggregator eventAggregator;
        /// <summary>
        /// Set once in the constructor from the license check-out result and read by the
        /// CurrentDimensionKind setter.
        /// </summary>
        private readonly bool isAdjustment1DLicenseAvailable;
        private readonly bool isAdjustment3DLicenseAvailable;
        /// <summary>
        /// The collection is only created on first access to Value, through the property or the
        /// menu rebuild.
        /// </summary>
        private readonly Lazy<BindableCollection<ContextMenuItemViewModel>> networkComputationMenuItems;

        /// <summary>
        /// Null whenever the current selection contains no AdjustmentResult.
        /// </summary>
        private AdjustmentResult currentAdjustmentResult;
        private DimensionKind currentDimensionKind;
        /// <summary>
        /// Assigned on project activation and reset to null on deactivation.
        /// </summary>
        private IDocumentContext documentContext;

        /// <summary>
        /// Initializes a new instance of the <see cref="RibbonTabAdjustmentsGroupAdjustmentViewModel"/> class.
        /// </summary>
        /// <param name="eventAggregator">Instance of the <see cref="IEventAggregator"/>.</param>
        /// <exception cref="ArgumentNullException">eventAggregator</exception>
        public RibbonTabAdjustmentsGroupAdjustmentViewModel(IEventAggregator eventAggregator)
        {
            networkComputationMenuItems = new Lazy<BindableCollection<ContextMenuItemViewModel>>(() => new BindableCollection<ContextMenuItemViewModel>());

            // This check runs before the settings mediator, the license check-outs and the
            // aggregator subscription.
            if (eventAggregator == null)
            {
                throw new ArgumentNullException(nameof(eventAggregator));
            }

            this.adjustmentSettingMediator = ActiveProjectSettingMediator.Create(p => p.AdjustmentSettings);
            // Goes through the property setter rather than the field, so the license rule and the
            // change notifications apply to every settings refresh.
            this.adjustmentSettingMediator.Refreshed.Subscribe((_, args) => CurrentDimensionKind = args.Settings.DimensionKind);

            // Bestimmen, welche SNOC-Lizenzen vorhanden sind
            isAdjustment1DLicenseAvailable = LicenseManager.Instance.TryCheckOut(Product.Features.Adjustment1D);
            // Both check-outs are attempted regardless of the first result, since the dimension
            // rule needs both flags.
            isAdjustment3DLicenseAvailable = LicenseManager.Instance.TryCheckOut(Product.Features.Adjustment3D);

            // With only the 1D license the kind starts as Z; with both licenses, or only 3D, the
            // field keeps its default. The field is written directly, so no change notification is
            // raised during construction.
            if (isAdjustment1DLicenseAvailable && !isAdjustment3DLicenseAvailable)
            {
                currentDimensionKind = DimensionKind.Z;
            }

            // Ribbonelement-Daten belegen
            Text = Properties.Resources.RibbonTab_Adjustments_Group_Adjustment;
            ImageKey = ResourcesKeys.RibbonGroups.NetworkAdjustment;

            // Grundlegende Elemente initialisieren
            this.Bind();

            // Subscribing last means incoming events only reach an instance whose other state is
            // already set up.
            this.eventAggregator = eventAggregator;
            this.eventAggregator.Subscribe(this);
        }

        /// <summary>
        /// True only when a result is selected and it reports itself as a network adjustment; it is
        /// re-announced whenever CurrentAdjustmentResult changes.
        /// </summary>
        public bool CanStoreNetworkResult => currentAdjustmentResult != null && currentAdjustmentResult.IsNetworkAdjustment();

        /// <summary>
        /// Die aktuell ausgewaehlte Ausgleichungsmethode.
        /// </summary>
        public AdjustmentResult CurrentAdjustmentResult
        {
            get
            {
                return this.currentAdjustmentResult;
            }
            private set
            {
                // When the stored value is null, any value, including null again, is stored and
                // announced. Otherwise only a value that is not Equal to the stored one is stored
                // and announced.
                if ((this.currentAdjustmentResult == null) || !this.currentAdjustmentResult.Equals(value))
                {
                    this.currentAdjustmentResult = value;

                    this.NotifyOfPropertyChange();
                    // CanStoreNetworkResult is computed from this value, so bound controls must
                    // re-read it as well.
                    this.NotifyOfPropertyChange(() => this.CanStoreNetworkResult);
                }
            }
        }

        /// <summary>
        /// Die aktuelle Beschreibung der Ausgleichungsmethode.
        /// </summary>
        public string CurrentDescription
        {
            get
            {
                // Z selects the 1D text, XY the 2D text, and any other kind, such as XYZ, falls
                // through to the full adjustment text.
                var dimensionKind = this.currentDimensionKind;
                if (dimensionKind == DimensionKind.Z)
                {
                    return Properties.Resources.RibbonTab_Adjustments_Group_Adjustment_Button_Run1DAdjustment_ScreenTip_Description;
                }

                if (dimensionKind == DimensionKind.XY)
                {
                    return Properties.Resources.RibbonTab_Adjustments_Group_Adjustment_Button_Run2DAdjustment_ScreenTip_Description;
                }

                return Properties.Resources.RibbonTab_Adjustments_Group_Adjustment_Button_RunFullAdjustment_ScreenTip_Description;
            }
        }

        /// <summary>
        /// Die aktuell ausgewählte Dimension der Ausgleichung.
        /// </summary>
        public DimensionKind CurrentDimensionKind
        {
            get
            {
                return this.currentDimensionKind;
            }
            private set
            {
                // Enforces the 1D-only rule on every assignment: with only the 1D license, a
                // settings refresh asking for XYZ still yields Z.
                if (this.isAdjustment1DLicenseAvailable && !this.isAdjustment3DLicenseAvailable)
                {
                    value = DimensionKind.Z;
                }

                // Notifications are raised only on a real change, and the four display properties
                // derived from the kind are announced along with it.
                if (this.currentDimensionKind != value)
                {
                    this.currentDimensionKind = value;
                    this.NotifyOfPropertyChange();
                    this.NotifyOfPropertyChange(() => this.CurrentDimensionKindSmallImage);
                    this.NotifyOfPropertyChange(() => this.CurrentDimensionKindLargeImage);
                    this.NotifyOfPropertyChange(() => this.CurrentTitle);
                    this.NotifyOfPropertyChange(() => this.CurrentDescription);
                }
            }
        }

        /// <summary>
        /// Bild, welches die aktuelle Ausgleichsmethode illustriert.
        /// </summary>
        public string CurrentDimensionKindLargeImage
        {
            get
            {
                var dimensionKind = this.currentDimensionKind;

                // Same three-way mapping as the description, returning large image keys: Z gives
                // 1D, XY gives 2D, and anything else gives 3D.
                if (dimensionKind == DimensionKind.Z)
                {
                    return ResourcesKeys.RibbonGroups.AdjustmentRun1D;
                }

                if (dimensionKind == DimensionKind.XY)
                {
                    return ResourcesKeys.RibbonGroups.AdjustmentRun2D;
                }

                return ResourcesKeys.RibbonGroups.AdjustmentRun3D;
            }
        }

        /// <summary>
        /// Bild, welches die aktuelle Ausgleichsmethode illustriert.
        /// </summary>
        public string CurrentDimensionKindSmallImage
        {
            get
            {
                var dimensionKind = this.currentDimensionKind;
                // Returns the 16-pixel counterparts of the large images with the same mapping.
                if (dimensionKind == DimensionKind.Z)
                {
                    return ResourcesKeys.SizeBased.Size16.Adjustment1D;
                }

                if (dimensionKind == DimensionKind.XY)
                {
                    return ResourcesKeys.SizeBased.Size16.Adjustment2D;
                }

                return ResourcesKeys.SizeBased.Size16.Adjustment3D;
            }
        }

        /// <summary>
        /// Der aktuelle Titel des SNOC-Ausgleichungselements.
        /// </summary>
        public string CurrentTitle
        {
            get
            {
                var dimensionKind = this.currentDimensionKind;
                // Z gives the 1D button text, XY the 2D text, and any other kind the full
                // adjustment text.
                if (dimensionKind == DimensionKind.Z)
                {
                    return Properties.Resources.RibbonTab_Adjustments_Group_Adjustment_Button_Run1DAdjustment_ButtonText;
                }

                if (dimensionKind == DimensionKind.XY)
                {
                    return Properties.Resources.RibbonTab_Adjustments_Group_Adjustment_Button_Run2DAdjustment_ButtonText;
                }

                return Properties.Resources.RibbonTab_Adjustments_Group_Adjustment_Button_RunFullAdjustment_ButtonText;
            }
        }

        /// <summary>
        /// Written only by the project activation and deactivation handlers, and passed into every
        /// menu item's parameters.
        /// </summary>
        public IDocumentContext DocumentContext
        {
            get
            {
                return this.documentContext;
            }
            private set
            {
                this.documentContext = value;
            }
        }

        /// <summary>
        /// Liste der für das NetworkResult-Objekt verfügbaren Berechnungen.
        /// </summary>
        public BindableCollection<ContextMenuItemViewModel> NetworkComputationMenuItems
        {
            get
            {
                // Reading Value here creates the empty collection if the menu has not been built
                // yet.
                return this.networkComputationMenuItems.Value;
            }
        }

        /// <summary>
        /// True only when a project is active, a document context is attached, and its perspective
        /// exists and is not disposed. It guards the deferred menu rebuild, because the project can
        /// change between queuing and running.
        /// </summary>
        private bool IsDocumentContextReady
        {
            get
            {
                if (!ProjectPerspective.HasActiveProject)
                {
                    return false;
                }

                var projContext = DocumentContext;

                if (projContext == null)
                {
                    return false;
                }
                else
                {
                    if (projContext.Perspective == null)
                    {
                        return false;
                    }
                    else
                    {
                        return !projContext.Perspective.IsDisposed;
                    }
                }
            }
        }

        /// <summary>
        /// A null message throws; otherwise the menu is rebuilt and all bindings are refreshed.
        /// </summary>
        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
        {
            if (message == null)
            {
                throw new ArgumentNullException(nameof(message));
            }

            UpdateNetworkComputationMenuItems();
            Refresh();
        }

        /// <summary>
        /// The selection handler is removed before the context is dropped, so the old project's
        /// selection manager stops calling into this instance.
        /// </summary>
        void IHandle<ProjectDeactivatingEventArgs>.Handle(ProjectDeactivatingEventArgs message)
        {
            if (DocumentContext != null)
            {
                DocumentContext.SelectionManager.SelectionChanged -= OnSelectionChanged;
                DocumentContext = null;
            }

            // The menu is cleared at once. A rebuild that is still queued then returns early,
            // because DocumentContext is now null.
            this.NetworkComputationMenuItems.Clear();
            Refresh();
        }

        /// <summary>
        /// Fetches the new project's context, listens to its selection and queues a menu rebuild
        /// for that context.
        /// </summary>
        void IHandle<ProjectPostActivatedEventArgs>.Handle(ProjectPostActivatedEventArgs message)
        {
            DocumentContext = DocumentContextManager.Value.GetProjectDocumentContext(message.Project);
            DocumentContext.SelectionManager.SelectionChanged += OnSelectionChanged;
            UpdateNetworkComputationMenuItems();

            Refresh();
        }

        private void OnSelectionChanged(object sender, SelectionChangedEventArgs args)
        {
            // Takes the first AdjustmentResult among the selected entities, or null if there is
            // none, which updates CanStoreNetworkResult through the setter.
            CurrentAdjustmentResult = args.SelectedEntities.OfType<AdjustmentResult>().FirstOrDefault();
            UpdateNetworkComputationMenuItems();
        }

        private void UpdateNetworkComputationMenuItems()
        {
            // The rebuild is queued on the UI thread at ApplicationIdle priority, so it runs after
            // pending higher-priority dispatcher work rather than inside the calling event.
            Execute.BeginOnUIThread(
                () =>
                {
                    if (!IsDocumentContextReady)
                    {
                        return;
                    }

                    // All edits go through the appender, which is disposed at the end of the
                    // block; the menu is cleared and refilled in the fixed order 3D, 2D, 1D.
                    using (var collectionAppender = new BindableCollectionAppender<ContextMenuItemViewModel>(this.networkComputationMenuItems.Value))
                    {
                        collectionAppender.Clear();

                        // Each item carries its label, 32- and 16-pixel image keys, an application
                        // command and parameters that bind the current DocumentContext to one
                        // dimension kind.
                        collectionAppender.Add(new ContextMenuItemViewModel(
                            Properties.Resources.RibbonTab_Adjustments_Group_Adjustment_AdjustmentMethod_3D,
                            ResourcesKeys.SizeBased.Size32.Adjustment3D,
                            ResourcesKeys.SizeBased.Size16.Adjustment3D,
                            ApplicationCommand.Create(ResourcesKeys.ApplicationCommands.AdjustmentRun3D),
                            new AdjustmentProcessingParameters(DocumentContext, DimensionKind.XYZ)));

                        collectionAppender.Add(new ContextMenuItemViewModel(
                            Properties.Resources.RibbonTab_Adjustments_Group_Adjustment_AdjustmentMethod_2D,
                            ResourcesKeys.SizeBased.Size32.Adjustment2D,
                            ResourcesKeys.SizeBased.Size16.Adjustment2D,
                            ApplicationCommand.Create(ResourcesKeys.ApplicationCommands.AdjustmentRun2D),
                            new AdjustmentProcessingParameters(DocumentContext, DimensionKind.XY)));

                        collectionAppender.Add(new ContextMenuItemViewModel(
                            Properties.Resources.RibbonTab_Adjustments_Group_Adjustment_AdjustmentMethod_1D,
                            ResourcesKeys.SizeBased.Size32.Adjustment1D,
                            ResourcesKeys.SizeBased.Size16.Adjustment1D,
                            ApplicationCommand.Create(ResourcesKeys.ApplicationCommands.AdjustmentRun1D),
                            new AdjustmentProcessingParameters(DocumentContext, DimensionKind.Z)));
                    }

                    // Announces the menu property after the rebuild so bindings re-read the
                    // refilled collection.
                    this.NotifyOfPropertyChange(() => this.NetworkComputationMenuItems);
                },
                DispatcherPriority.ApplicationIdle);
        }
    }
}
