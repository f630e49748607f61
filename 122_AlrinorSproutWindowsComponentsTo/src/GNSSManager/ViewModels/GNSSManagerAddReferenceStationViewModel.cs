using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Security;
using System.Windows.Controls;
using System.Windows.Input;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Windows;
using static Alrinor.Sprout.Dom.Windows.CoordinateDisplayManager;
using Alrinor.Sprout.Dom.Windows.Gnss;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Service.Contracts;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
// (unused here; its part is not built yet) using Alrinor.Sprout.Windows.Components.PropertyViewer;
using Alrinor.Sprout.Windows.Components.Tools;
using Alrinor.Sprout.Windows.Components.Tools.GNSSManager.Views;
using Alrinor.Sprout.Windows.Components.Tools.Properties;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.ViewModels
{
    /// <summary>
    /// Presents a NetworkRTKStation instance for the GNSSManager.
    /// </summary>
    internal class GNSSManagerAddReferenceStationViewModel : ActivityItemViewModel, IHandle<GlobalCatalogChangedEventArgs>
    {
        /// <summary>
        /// Maps entity Id to the user-visible StationId of every user-entered station in the
        /// catalog. ValidateStationId checks only the values, so uniqueness is judged by StationId
        /// and the key only serves to keep the map in step with catalog changes.
        /// </summary>
        private readonly Dictionary<string, string> userEnteredStationsIds;
        /// <summary>
        /// Maps entity Id to station Name for user-entered stations, kept in step the same way as
        /// userEnteredStationsIds and used by ValidateStationName.
        /// </summary>
        private readonly Dictionary<string, string> userEnteredStationsNames;
        private bool isURLFlyoutOpen;
        private GNSSReferenceStationViewModel referenceStationViewModel;
        private PasswordBox passwordBox;
        private ICommand acceptURLFlyoutCommand;
        private ICommand cancelURLFlyoutCommand;
        private readonly GNSSReferenceStationEditUrlFlyoutViewModel gnssReferenceStationEditUrlFlyoutViewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSManagerAddReferenceStationViewModel"/> class.
        /// </summary>
        /// <param name="gnssManagerContext">The gnss manager context.</param>
        /// <param name="conductor">The conductor.</param>
        /// <param name="commandKey">The command key.</param>
        internal GNSSManagerAddReferenceStationViewModel(GNSSManagerContext gnssManagerContext, GNSSManagerActivityToolViewModel conductor, string commandKey)
            : base(gnssManagerContext, conductor, commandKey)
        {
            userEnteredStationsIds = new Dictionary<string, string>();
            userEnteredStationsNames = new Dictionary<string, string>();

            this.Title = Properties.Resources.GNSSReferenceStation_NewReferenceStation;

            this.AcceptURLFlyoutCommand = new DelegateCommand(this.OnAcceptURLFlyout);
            this.CancelURLFlyoutCommand = new DelegateCommand(this.OnCancelURLFlyout);

            this.gnssReferenceStationEditUrlFlyoutViewModel = new GNSSReferenceStationEditUrlFlyoutViewModel();
        }

        #region Public Properties

        /// <summary>
        /// Gets the accept URLF flyout command.
        /// </summary>
        /// <value>
        /// The accept URLF flyout command.
        /// </value>
        public ICommand AcceptURLFlyoutCommand
        {
            get
            {
                return acceptURLFlyoutCommand;
            }

            private set
            {
                acceptURLFlyoutCommand = value;
            }
        }

        /// <summary>
        /// Gets the cancel URLF flyout command.
        /// </summary>
        /// <value>
        /// The cancel URLF flyout command.
        /// </value>
        public ICommand CancelURLFlyoutCommand
        {
            get
            {
                return cancelURLFlyoutCommand;
            }

            private set
            {
                cancelURLFlyoutCommand = value;
            }
        }

        /// <summary>
        /// Gets or sets the download URL.
        /// </summary>
        /// <value>
        /// The download URL.
        /// </value>
        public string DownloadUrl
        {
            get
            {
                return (this.ReferenceStationViewModel != null) ? this.ReferenceStationViewModel.DownloadUrl : string.Empty;
            }

            set
            {
                if (this.ReferenceStationViewModel != null)
                {
                    if (!Equals(value, this.ReferenceStationViewModel.DownloadUrl))
                    {
                        this.ReferenceStationViewModel.DownloadUrl = value;
                        this.NotifyOfPropertyChange(() => this.DownloadUrl);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the gnss reference station edit URL flyout view model.
        /// </summary>
        /// <value>
        /// The gnss reference station edit URL flyout view model.
        /// </value>
        public GNSSReferenceStationEditUrlFlyoutViewModel GNSSReferenceStationEditUrlFlyoutViewModel
        {
            get
            {
                return gnssReferenceStationEditUrlFlyoutViewModel;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has WGS84 cartesian position visible.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is cartesian visible; otherwise, <c>false</c>.
        /// </value>
        public bool IsCartesianVisible
        {
            get
            {
                var activeWgs84PositionDisplayKind = this.ReferenceStationViewModel?.ActiveWGS84PositionDisplayKind;
                // A null view model or a null active kind becomes 0 before the cast, so the result
                // is true only when a kind is set and equals Cartesian.
                return (WGS84PositionDisplayKind)((activeWgs84PositionDisplayKind != null) ? activeWgs84PositionDisplayKind.Value : 0) == WGS84PositionDisplayKind.Cartesian;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is UR l flyout open.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is UR l flyout open; otherwise, <c>false</c>.
        /// </value>
        public bool IsURLFlyoutOpen
        {
            get
            {
                return isURLFlyoutOpen;
            }

            set
            {
                if (!isURLFlyoutOpen.Equals(value))
                {
                    if (value)
                    {
                        // The flyout is handed the current station view model only when it opens,
                        // because SetDefaultReferenceStationViewModel replaces that view model
                        // each time the screen is initialised.
                        this.GNSSReferenceStationEditUrlFlyoutViewModel.ReferenceStationViewModel = this.ReferenceStationViewModel;
                    }

                    isURLFlyoutOpen = value;

                    this.NotifyOfPropertyChange(() => this.IsURLFlyoutOpen);
                }
            }
        }

        /// <summary>
        ///     Gets or sets the GNSSReferenceStationViewModel
        /// </summary>
        public GNSSReferenceStationViewModel ReferenceStationViewModel
        {
            get
            {
                return referenceStationViewModel;
            }

            set
            {
                if (!Equals(referenceStationViewModel, value))
                {
                    referenceStationViewModel = value;

                    this.NotifyOfPropertyChange(() => this.ReferenceStationViewModel);
                }
            }
        }

        /// <summary>
        ///     Gets or sets the station id.
        /// </summary>
        public string StationId
        {
            get
            {
                return (this.ReferenceStationViewModel != null) ? this.ReferenceStationViewModel.StationId : string.Empty;
            }

            set
            {
                if (this.ReferenceStationViewModel != null)
                {
                    if (!Equals(value, this.ReferenceStationViewModel.StationId))
                    {
                        this.ReferenceStationViewModel.StationId = value;
                        this.NotifyOfPropertyChange(() => this.StationId);
                    }
                }
            }
        }

        /// <summary>
        ///     Gets or sets the Name.
        /// </summary>
        public string StationName
        {
            get
            {
                return (this.ReferenceStationViewModel != null) ? this.ReferenceStationViewModel.Name : string.Empty;
            }

            set
            {
                if (this.ReferenceStationViewModel != null)
                {
                    if (!Equals(value, this.ReferenceStationViewModel.Name))
                    {
                        this.ReferenceStationViewModel.Name = value;
                        this.NotifyOfPropertyChange(() => this.StationName);
                    }
                }
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Applies the new reference station.
        /// </summary>
        public override void Apply()
        {
            base.Apply();

            // base.Apply runs first, and any validation error stops the apply before anything is
            // written to the station or to the history.
            if (this.ValidationContext.HasAnyErrors)
            {
                return;
            }

            // Value is read without a null check. SetDefaultReferenceStationViewModel always sets
            // an active kind, so this holds as long as that default is kept.
            var selectedDisplayKind = (WGS84PositionDisplayKind)this.ReferenceStationViewModel.ActiveWGS84PositionDisplayKind.Value;

            // The position committed is whichever of the two forms the user was editing. Any other
            // kind leaves Position as it was, which is the WGS84 origin set by the defaults.
            if (selectedDisplayKind == WGS84PositionDisplayKind.Geodetic)
            {
                this.ReferenceStationViewModel.Position = this.ReferenceStationViewModel.WGS84EllipsoidalPosition;
            }
            else if (selectedDisplayKind == WGS84PositionDisplayKind.Cartesian)
            {
                this.ReferenceStationViewModel.Position = this.ReferenceStationViewModel.WGS84CartesianPosition;
            }

            // put an updated encryped password in the model
            this.ReferenceStationViewModel.NetworkCredentialInfo.SetPassword(passwordBox.SecurePassword);

            // Commit must run before the create operation is built from BoxedObject, so the
            // history records the station with its final values.
            this.ReferenceStationViewModel.Commit();

            // Record the operation in the history
            this.GNSSManagerContext.PredefinedDocumentContext.Catalog.History.Do(Operation.Factory.NewCreateOperation((IEntity)this.ReferenceStationViewModel.BoxedObject), this.OnOperationExecuted, OperationNotificationOptions.Executed);

#if OTHER_DOMAIN_VERSION
            DockPaneManagerProvider.Instance.SetPaneVisibility(PaneNameConstants.GnssReferenceStationsPane, false, true);
#endif
        }

        /// <summary>
        /// Cancels the activity.
        /// </summary>
        public override void Cancel()
        {
            base.Cancel();

#if OTHER_DOMAIN_VERSION
            DockPaneManagerProvider.Instance.SetPaneVisibility(PaneNameConstants.GnssReferenceStationsPane, false, true);
#endif
        }

        /// <summary>
        /// Gets the validation rules for instance properties.
        /// </summary>
        /// <returns>IEnumerable of instances of ValidationRuleContainer</returns>
        public override IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
            yield return ValidationRuleContainer.Simple(
                this,
                () => this.StationName,
                this.ValidateStationName);

            yield return ValidationRuleContainer.Simple(
                this,
                () => this.StationId,
                this.ValidateStationId);

            yield return ValidationRuleContainer.Simple(
                this,
                () => this.DownloadUrl,
                this.ValidateUrl);
        }

        /// <summary>
        /// Handles the specified message.
        /// </summary>
        /// <param name="message">The message.</param>
        public void Handle(GlobalCatalogChangedEventArgs message)
        {
            if (message.AnyChangesOfType<Dom.Gnss.GNSSReferenceStation>())
            {
                // Removed and modified stations are materialised with ToList so the ForEach and
                // the loop below run over a stable snapshot, and each source query is enumerated
                // only once. Only stations whose DataSource reports user-entered take part; a
                // station with a null DataSource is skipped.
                var stationsToRemove = message.RemovedEntitiesOfType<Dom.Gnss.GNSSReferenceStation>().Where(x => x.DataSource?.IsUserEntered() == true).ToList();
                var stationsToModify = message.ModifiedEntitiesOfType<Dom.Gnss.GNSSReferenceStation>().Where(x => x.DataSource?.IsUserEntered() == true).ToList();
                var stationsToAdd = message.NewEntitiesOfType<Dom.Gnss.GNSSReferenceStation>().Where(x => x.DataSource?.IsUserEntered() == true);

                // Emvy the sets for the edge cases of a remove/modify/add cycle.
                stationsToRemove.ForEach(station => this.userEnteredStationsIds.Remove(station.Id));
                // Both maps are keyed by the entity Id, never by StationId or Name, so removal
                // uses station.Id for the names map as well as the ids map.
                stationsToRemove.ForEach(station => this.userEnteredStationsNames.Remove(station.Id));

                // A modified station only updates an entry that is already tracked. A modification
                // for an Id never seen here is ignored rather than added.
                foreach (var station in stationsToModify)
                {
                    if (this.userEnteredStationsIds.ContainsKey(station.Id))
                    {
                        this.userEnteredStationsIds[station.Id] = station.StationId;
                    }

                    if (this.userEnteredStationsNames.ContainsKey(station.Id))
                    {
                        this.userEnteredStationsNames[station.Id] = station.Name;
                    }
                }

                // Adds skip an Id that is already present, so a repeated add notification, or one
                // arriving after Initialize has already loaded the station, does not throw on a
                // duplicate key.
                foreach (var station in stationsToAdd)
                {
                    if (this.userEnteredStationsIds.ContainsKey(station.Id) == false)
                    {
                        this.userEnteredStationsIds.Add(station.Id, station.StationId);
                    }

                    if (this.userEnteredStationsNames.ContainsKey(station.Id) == false)
                    {
                        this.userEnteredStationsNames.Add(station.Id, station.Name);
                    }
                }
            }
        }

        /// <summary>
        /// Initializes the specified object.
        /// </summary>
        /// <param name="o">The object.</param>
        public override void Initialize(object o)
        {
            this.InitializeViewModel();

            // Both maps are rebuilt from the query cache each time the screen is initialised.
            // Handle keeps them current afterwards.
            userEnteredStationsIds.Clear();
            userEnteredStationsNames.Clear();

            foreach (var station in this.GNSSManagerContext.PredefinedDocumentContext.QueryCache.GNSSReferenceStations)
            {
                if (station.DataSource != null)
                {
                    if (station.DataSource.IsUserEntered())
                    {
                        // Add throws if the cache yields the same Id twice. The maps are cleared
                        // just above, so a repeated Initialize does not cause this.
                        userEnteredStationsIds.Add(station.Id, station.StationId);
                        userEnteredStationsNames.Add(station.Id, station.Name);
                    }
                }
            }

            // The tab is selected only after the view model and the maps are ready, so the view
            // binds to a fresh station.
            this.GNSSManagerContext.SelectTab(typeof(GNSSManagerAddReferenceStationView));
        }

        /// <summary>
        /// Shows the URLF flyout.
        /// </summary>
        public void ShowURLFlyout()
        {
            this.IsURLFlyoutOpen = ActivityItemViewModel.ActivateFlyout(this.GNSSReferenceStationEditUrlFlyoutViewModel);
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Determines whether [can run command] [the specified object].
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>
        ///   <c>true</c> if this instance can run the command; otherwise, <c>false</c>.
        /// </returns>
        protected override bool CanRunCommand(object obj)
        {
            return true;
        }

        /// <summary>
        /// Called when activated.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();

            // Each activation starts from a new default station, so values left over from an
            // earlier add never carry into a new one.
            this.InitializeViewModel();
        }

        /// <summary>
        /// Called when the associated view is attached.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="context">The context.</param>
        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);

            var gnssManagerAddReferenceStationView = (GNSSManagerAddReferenceStationView)view;
            // The password is not bound to the view model, so the PasswordBox is kept here and its
            // SecurePassword is read on Apply.
            this.passwordBox = gnssManagerAddReferenceStationView.password;

            // check to see if we have a password
            this.passwordBox.Password = this.ReferenceStationViewModel?.NetworkCredentialInfo?.EncryptedPassword;
        }
        #endregion

        #region private Methods

        private void InitializeViewModel()
        {
            // pre-disable validation to avoid validation based on uninitialized (empty) properties
            this.ValidationContext.DisableValidation();

            // reset to defaults
            this.SetDefaultReferenceStationViewModel();

            // initialize the flyout too
#if OTHER_DOMAIN_VERSION
            this.GNSSReferenceStationEditUrlFlyoutViewModel.UrlExpression = string.IsNullOrWhiteSpace(this.ReferenceStationViewModel.DownloadUrl) ? GNSSReferenceStation_URLBasePathDefault : this.ReferenceStationViewModel.DownloadUrl;
#endif

            // There is a passwordbox
            if (this.passwordBox != null)
            {
                // check to see if we have a password
                this.passwordBox.Password = this.ReferenceStationViewModel.NetworkCredentialInfo?.EncryptedPassword;
            }
        }

        /// <summary>
        /// Called when [accept URLF flyout].
        /// </summary>
        /// <param name="obj">The object.</param>
        private void OnAcceptURLFlyout(object obj)
        {
            // An invalid URL keeps the flyout open and leaves DownloadUrl unchanged.
            if (this.GNSSReferenceStationEditUrlFlyoutViewModel.IsValid)
            {
                this.DownloadUrl = this.GNSSReferenceStationEditUrlFlyoutViewModel.UrlExpression;

                // IsURLFlyoutOpen takes the value that DeactivateFlyout returns, rather than a
                // fixed false.
                this.IsURLFlyoutOpen = ActivityItemViewModel.DeactivateFlyout(this.GNSSReferenceStationEditUrlFlyoutViewModel);
            }
        }

        /// <summary>
        /// Called when [cancel URLF flyout].
        /// </summary>
        /// <param name="obj">The object.</param>
        private void OnCancelURLFlyout(object obj)
        {
            this.IsURLFlyoutOpen = ActivityItemViewModel.DeactivateFlyout(this.GNSSReferenceStationEditUrlFlyoutViewModel);

            // We only want to save the base url as a default for a newly created station
#if OTHER_DOMAIN_VERSION
            this.GNSSReferenceStationEditUrlFlyoutViewModel.UrlExpression = string.IsNullOrWhiteSpace(this.ReferenceStationViewModel.DownloadUrl) ? GNSSReferenceStation_URLBasePathDefault : this.ReferenceStationViewModel.DownloadUrl;
#endif
        }

        /// <summary>
        /// Called when [coordinate display changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnCoordinateDisplayChanged(object sender, EventArgs e)
        {
            this.NotifyOfPropertyChange(() => this.IsCartesianVisible);
        }

        /// <summary>
        /// Called when [operation executed].
        /// </summary>
        /// <param name="operation">The operation.</param>
        private void OnOperationExecuted(Operations.Contracts.IOperation operation)
        {
            var _createOperation = operation as CreateOperation;

            object _entity = _createOperation?.Context?.Entity;

            // Null covers three cases: the operation is not a CreateOperation, it has no context,
            // or it has no entity. In each case nothing is selected.
            if (_entity == null)
            {
                Logger.Error(Properties.Resources.GNSSManger_GNSSOperationCreateSucceded);
                return;
            }

            var _gnssManagerContext = this.GNSSManagerContext;

            if (_gnssManagerContext is null)
            {
                return;
            }

            // The entity must be an Identifyable; any other type makes this cast throw.
            _gnssManagerContext.SelectionManger.Select(this, new SelectedItem(ObjectReference.Create((Identifyable)_createOperation.Context.Entity)));
        }

        /// <summary>
        /// Sets the default base station.
        /// </summary>
        private void SetDefaultReferenceStationViewModel()
        {
            Alrinor.Sprout.Dom.Gnss.GNSSReferenceStation referenceStation;

            // Create mode is set before the new station is boxed and assigned.
            this.IsCreateMode = true;

            referenceStation = new Alrinor.Sprout.Dom.Gnss.GNSSReferenceStation();
            // New stations start at the WGS84 origin, Point3.Zero, until the user enters a
            // position.
            referenceStation.Position = new Alrinor.Sprout.Dom.Position(new Alrinor.Sprout.Dom.CoordinateReferenceSystem(Alrinor.Sprout.Dom.CoordinateReferenceSystem.WGS84), Point3.Zero);

            // Marking the station as user-entered is what lets Handle and Initialize count it in
            // the uniqueness maps once it reaches the catalog.
            referenceStation.DataSource = DataSource.UserEntered;

            referenceStation.NetworkCredentialInfo = new NetworkCredentialInfo();

            // Written to the field directly, skipping the property setter's change notification.
            // The Refresh call at the end of this method notifies all bindings at once instead.
            this.referenceStationViewModel = (GNSSReferenceStationViewModel)SproutDomainViewModel.Box(referenceStation);

            this.ReferenceStationViewModel.WGS84PositionDisplayKinds.Add(new EnumValue(WGS84PositionDisplayKind.Geodetic));
            this.ReferenceStationViewModel.WGS84PositionDisplayKinds.Add(new EnumValue(WGS84PositionDisplayKind.Cartesian));

            // Geodetic is added first, so it becomes the default display kind. Changing the order
            // of the two Adds changes that default.
            this.ReferenceStationViewModel.ActiveWGS84PositionDisplayKind = this.ReferenceStationViewModel.WGS84PositionDisplayKinds.First();

            // Each call subscribes a new view model. The previous view model keeps its handler,
            // since it is never unsubscribed here.
            this.ReferenceStationViewModel.CoordinateDisplayChanged += this.OnCoordinateDisplayChanged;
            this.Refresh();
        }

        /// <summary>
        /// Validates the station id.
        /// </summary>
        /// <returns>Returns String</returns>
        private string ValidateStationId()
        {
            if (string.IsNullOrWhiteSpace(this.ReferenceStationViewModel.StationId))
            {
                return string.Format(Properties.Resources.GNSSReferenceStation_FieldRequiredError, PropertyViewer.Properties.Resources.PropertyDefinitionName_GnssReferenceStation_StationId);
            }
            else if (userEnteredStationsIds.Values.Any(x => string.Equals(x, this.StationId, StringComparison.InvariantCultureIgnoreCase)))
            {
                return string.Format(Properties.Resources.GNSSReferenceStation_FieldUniqueError, PropertyViewer.Properties.Resources.PropertyDefinitionName_GnssReferenceStation_StationId);
            }

            return string.Empty;
        }

        /// <summary>
        /// Validates the name of the station.
        /// </summary>
        /// <returns>Returns String</returns>
        private string ValidateStationName()
        {
            if (string.IsNullOrWhiteSpace(this.ReferenceStationViewModel.Name))
            {
                return string.Format(Properties.Resources.GNSSReferenceStation_FieldRequiredError, PropertyViewer.Properties.Resources.PropertyDefinitionName_GnssReferenceStation_Name);
            }
            else if (userEnteredStationsNames.Values.Any(x => string.Equals(x, this.StationName, StringComparison.InvariantCultureIgnoreCase)))
            {
                return string.Format(Properties.Resources.GNSSReferenceStation_FieldUniqueError, PropertyViewer.Properties.Resources.PropertyDefinitionName_GnssReferenceStation_Name);
            }

            return string.Empty;
        }

        /// <summary>
        /// Validates the URL.
        /// </summary>
        /// <returns>Returns a String</returns>
        private string ValidateUrl()
        {
            if (string.IsNullOrWhiteSpace(this.ReferenceStationViewModel.DownloadUrl))
            {
                return string.Format(Properties.Resources.GNSSReferenceStation_FieldRequiredError, PropertyViewer.Properties.Resources.PropertyDefinitionName_GnssReferenceStation_URL);
            }

            return string.Empty;
        }
        #endregion
    }
}
