using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended.Features;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Features;
using Alrinor.Sprout.ComponentModel.Contracts;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Tools.GNSSManager;
using Alrinor.Sprout.Windows.Components.Tools.Properties;
using Alrinor.Sprout.Windows.Properties;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Sprout.Geometry.Contracts;
// ReSharper disable InconsistentNaming

namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.ViewModels
{       
    internal class GNSSManagerCreateSiteViewModel : ActivityItemViewModel, IHandle<GlobalCatalogChangedEventArgs>, IHandle<ModelChangedEventArgs>
    {
        private SiteViewModel _siteViewModel;
        private readonly object syncRoot;
        private CancellationTokenSource cancellationTokenSource;

        internal GNSSManagerCreateSiteViewModel(GNSSManagerContext gnssManagerContext, GNSSManagerActivityToolViewModel conductor, string commandKey) : base(gnssManagerContext, conductor, commandKey)
        {
            syncRoot = new object();
            Title = Properties.Resources.GNSSManager_NewSite;
        }

        /// <inheritdoc/>
        public override string ApplyButtonText
        {
            get
            {
                return Properties.Resources.CsysManager_Create;
            }
        }

        /// <summary>
        /// Gets or sets backing field for and the tracked <see cref="SiteViewModel"/> to be created.
        /// </summary>
        public SiteViewModel SiteViewModel
        {
            get
            {
                return _siteViewModel;
            }

            private set
            {
                _siteViewModel = value;
            }
        }

        /// <inheritdoc/>
        public override void Apply()
        {
            base.Apply();

            // A pending height lookup is canceled before committing, so its result cannot change a
            // site that has already been created.
            lock (syncRoot)
            {
                if (cancellationTokenSource != null)
                {
                    cancellationTokenSource.Cancel();
                }
            }

            // Nothing is created while any field is invalid; the pane stays open so the user can
            // correct it.
            if (ValidationContext.HasAnyErrors || !HasAnyErrors(SiteViewModel))
            {
                return;
            }

            SiteViewModel.UpdatePosition();

            // A raw position shape is replaced by the edited position view model, so the committed
            // site carries the values shown in the panel.
            if (SiteViewModel.Shape is IPosition)
            {
                SiteViewModel.Shape = SiteViewModel.PositionViewModel;
            }

            SiteViewModel.Commit();

            ((IPersistenceCatalog)DocumentContext.Catalog).History.Do(Operation.Factory.NewCreateOperation(SiteViewModel.BoxedObject as IEntity), OnOperationFinalized, OperationNotificationOptions.Finalized);

#if OTHER_DOMAIN_VERSION
            ((IDockPaneManager)DockPaneManagerProvider.Instance).SetPaneVisibility(ViewModelDockProviderNames.GNSSManager_PaneName, false, true);
#endif
        }

        /// <inheritdoc/>
        public override void Cancel()
        {
            base.Cancel();

            // Same cancellation as in Apply, so an abandoned pick cannot write height into the
            // fresh default site.
            lock (syncRoot)
            {
                if (cancellationTokenSource != null)
                {
                    cancellationTokenSource.Cancel();
                }
            }

            ((IEventAggregator)GNSSManagerContext.EventAggregator).Publish(new SiteCreatingEventArgs(SiteViewModel, true));

            SetDefaultSiteViewModel();

#if OTHER_DOMAIN_VERSION
            ((IDockPaneManager)DockPaneManagerProvider.Instance).SetPaneVisibility(ViewModelDockProviderNames.GNSSManager_PaneName, false, true);
#endif
        }

        /// <inheritdoc/>
        public override async void Initialize(object o)
        {
            // Validation is turned off while the picked position is applied, so intermediate
            // values do not raise errors.
            ValidationContext.DisableValidation();

            // Without a shape the call does nothing, and the create tab is not selected.
            if (o is CreateGNSSSiteParameters createGnssSiteParameters && createGnssSiteParameters.Shape != null)
            {
                if (createGnssSiteParameters.Shape is IPosition position)
                {
                    if (position.IsWGS84())
                    {
                        // A new pick cancels any height lookup still running for an earlier pick,
                        // so a late result cannot overwrite the new site's height.
                        lock (syncRoot)
                        {
                            if (cancellationTokenSource != null)
                            {
                                cancellationTokenSource.Cancel();
                            }
                        }

                        // A point without Z gets Z = 0 until terrain height arrives, so the map
                        // shows it at once.
                        var has3d = position.HasZ();
                        if (!has3d)
                        {
                            // Clone read only position so that we can change it
                            position = position.CloneIfReadOnly();
                            position.Z = 0;
                        }
                        SiteViewModel.PositionViewModel = SiteViewModel.TryBoxAdditional<Dom.Windows.PositionViewModel>(position);

                        // Publish to update site shape in map
                        ((IEventAggregator)this.GNSSManagerContext.EventAggregator).Publish(new SiteCreatingEventArgs(this.SiteViewModel, this.SiteViewModel.PositionViewModel, false));

                        if (!has3d)
                        {
                            // The local copy keeps this lookup's own source for the continuation,
                            // because the field may be replaced or cleared before it runs.
                            CancellationTokenSource cts = cancellationTokenSource = new CancellationTokenSource();

                            try
                            {
                                // The continuation is tied to the same token, so a cancel before
                                // it starts skips it and the await throws TaskCanceledException,
                                // which is swallowed below and leaves the height unchanged.
                                SiteViewModel.WGS84EllipsoidalHeight = await Alrinor.Sprout.Windows.Components.Tools.GNSSManager.GNSSManagerContext.GetElevation(position.X, position.Y, cts.Token).ContinueWith(t =>
                                {
                                    lock (syncRoot)
                                    {
                                        // Only the lookup that still owns the field may clear it;
                                        // a newer lookup started by a later pick replaces the
                                        // field, and clearing it here would let that newer lookup
                                        // escape cancellation by Apply or Cancel.
                                        if (cts == cancellationTokenSource)
                                        {
                                            cancellationTokenSource = null;
                                        }

                                        // Disposed under the lock so that Apply, Cancel or a new
                                        // pick cannot call Cancel on a source that is being
                                        // disposed.
                                        cts.Dispose();
                                    }

                                    // A canceled or failed lookup yields a height of 0 instead of
                                    // rethrowing from Result.
                                    return !t.IsCanceled && !t.IsFaulted ? t.Result : 0;

                                }, cts.Token);
                            }
                            catch (TaskCanceledException)
                            {
                            }
                        }
                    }
                }

                GNSSManagerContext.SelectTab(typeof(GNSSManagerCreateSiteViewModel));
            }
        }

        /// <summary>
        /// Called once the create operation is finalized; the form is reset first, then the created
        /// site is selected when it can be found in the operation context.
        /// </summary>
        private void OnOperationFinalized(IOperation o)
        {
            ((IEventAggregator)GNSSManagerContext.EventAggregator).Publish(new SiteCreatingEventArgs(SiteViewModel, true));

            SetDefaultSiteViewModel();

            Operation operation = o as Operation;

            if (operation == null)
            {
                return;
            }

            Site site = operation.Context?.Entity as Site;

            if (site == null)
            {
                return;
            }

            ((ISelectionManager)DocumentContext.SelectionManager).Select(this, new SelectedItem(ObjectReference.Create(site)));
        }

        private void OnSiteViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Shape and position changes already hold ellipsoidal coordinates; location, point and
            // cartesian changes need conversion first.
            if (string.Equals(e.PropertyName, nameof(SiteViewModel.Shape))
                || string.Equals(e.PropertyName, nameof(SiteViewModel.WGS84EllipsoidalPosition))
                || string.Equals(e.PropertyName, nameof(SiteViewModel.PositionViewModel)))
            {
                ((IEventAggregator)GNSSManagerContext.EventAggregator).Publish(new SiteCreatingEventArgs(SiteViewModel, SiteViewModel.WGS84EllipsoidalPosition, false));
            }
            else if (string.Equals(e.PropertyName, "Location")
                || string.Equals(e.PropertyName, "Point")
                || string.Equals(e.PropertyName, nameof(SiteViewModel.WGS84CartesianPosition)))
            {
                Position position = new Position(SiteViewModel.WGS84CartesianPosition);
                // The preview is updated only when the cartesian position converts; otherwise it
                // is left unchanged.
                if (position.ConvertWGS84CartesianToEllipsoidal())
                {
                    ((IEventAggregator)GNSSManagerContext.EventAggregator).Publish(new SiteCreatingEventArgs(SiteViewModel, position, false));
                }
            }
        }

        /// <summary>
        /// Builds a fresh WGS84 site at 0, 0, 0 and moves the property-changed handler to it, so
        /// only one site view model feeds the map preview.
        /// </summary>
        private void SetDefaultSiteViewModel()
        {
            if (SiteViewModel != null)
            {
                // Unhooked first so the replaced view model stops publishing previews.
                SiteViewModel.PropertyChanged -= OnSiteViewModelPropertyChanged;
            }

            var site = new Site();
            site.FeatureId = ((IPerspective)DocumentContext.Perspective).NameBuilder.CreateNewSiteId(Properties.Resources.GNSSManager_NewSite);
            site.Shape = new Position(CoordinateReferenceSystem.WGS84, 0, 0, 0, DimensionKind.XYZ);
            site.Purpose = Properties.Resources.GNSSManager_NameSite_CreatePurpose;
            site.DataSource = DataSource.UserEntered;
            site.DateTime = DateTime.Now;
            site.CRS = CoordinateReferenceSystem.WGS84;

            this.SiteViewModel = (SiteViewModel)SproutDomainViewModel.Box(site);
            this.SiteViewModel.PrepareExtended((IPerspective)this.DocumentContext.Perspective);
            this.SiteViewModel.PositionViewModel = this.SiteViewModel.Shape as PositionViewModel;

            SiteViewModel.PropertyChanged += OnSiteViewModelPropertyChanged;

            Refresh();
        }

        /// <inheritdoc/>
        protected override bool CanRunCommand(object obj)
        {
            return true;
        }

        /// <inheritdoc/>
        protected override void OnActivate()
        {
            // The default site is built on first activation only, so a site being edited survives
            // reactivation.
            if (SiteViewModel == null)
            {
                SetDefaultSiteViewModel();
            }

            base.OnActivate();
        }

        void IHandle<GlobalCatalogChangedEventArgs>.Handle(GlobalCatalogChangedEventArgs message)
        {
            // Existing sites are reloaded only for the perspective that matches this event: global
            // catalog changes in the global perspective, model changes in the project perspective.
            if (this.DocumentContext.Perspective is GlobalPerspective)
            {
                var viewmodel = SiteViewModel;
                if (viewmodel == null)
                {
                    return;
                }

                ExtendedSite siteExtended = viewmodel.CreateExtended<ExtendedSite>((IPerspective)this.DocumentContext.Perspective);
                if (siteExtended == null)
                {
                    return;
                }
                siteExtended.InitializeExistingSites();
            }

        }

        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
        {
            if (DocumentContext.Perspective is ProjectPerspective)
            {
                SiteViewModel viewmodel = SiteViewModel;
                if (viewmodel == null)
                {
                    return;
                }

                ExtendedSite siteExtended = viewmodel.CreateExtended<ExtendedSite>((IPerspective)this.DocumentContext.Perspective);
                if (siteExtended == null)
                {
                    return;
                }
                siteExtended.InitializeExistingSites();
            }
        }
    }
}
