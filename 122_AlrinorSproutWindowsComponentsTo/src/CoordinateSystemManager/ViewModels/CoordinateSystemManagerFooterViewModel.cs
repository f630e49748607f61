// ReSharper disable once CheckNamespace

namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager.ViewModels
{
    using ServiceProvider = Alrinor.Sprout.Core.Modularity.ServiceProvider;
    using System.Collections.Generic;
    using System.Linq;

    using Caliburn.Micro;
    using Alrinor.Sprout.ComponentModel.Contracts;
    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Windows.ViewModels;
    using Alrinor.Sprout.Windows.Controls.UnitAwareControls;

    /// <summary>
    /// Footer of the coordinate system manager: holds the distance, angular and lat/long unit
    /// choices and pushes them to the context as one UnitConverterParameter, and mirrors the
    /// property grid pane's visibility.
    /// </summary>
    public sealed class CoordinateSystemManagerFooterViewModel : Screen
    {
        #region Fields

        private readonly CoordinateSystemManagerContext coordinateSystemManagerContext;

        private readonly IEventAggregator eventAggregator;

        private UnitViewModel<AngularUnit> angularUnitViewModel;

        private UnitViewModel<LinearUnit> distanceUnitViewModel;

        private UnitViewModel<AngularUnit> latLonUnitViewModel;

        private UnitConverterParameter unitConverterParameter;

        #endregion Fields

        #region Constructors and Destructors

        internal CoordinateSystemManagerFooterViewModel(
            CoordinateSystemManagerContext coordinateSystemManagerContext)
        {
            this.coordinateSystemManagerContext = coordinateSystemManagerContext;

            var dockPaneManager = coordinateSystemManagerContext.DockPaneManager;
            // Without a dock pane manager the footer never hears pane changes, and the property
            // grid reads as hidden.
            if (dockPaneManager != null)
            {
                dockPaneManager.PaneStateChanged += this.OnPaneStateChanged;
            }

            this.eventAggregator = ServiceProvider.Current.GetExport<IEventAggregator>().Value;
        }

        #endregion Constructors and Destructors

        #region Public Properties

        public UnitViewModel<AngularUnit> AngularUnit
        {
            get
            {
                return this.angularUnitViewModel;
            }

            set
            {
                // A null current value never short-circuits, so the first assignment always
                // refreshes units even if value is null.
                if (this.angularUnitViewModel != null && this.angularUnitViewModel.Equals(value))
                {
                    return;
                }

                this.angularUnitViewModel = value;
                this.UnitSettingsChanged();
                this.NotifyOfPropertyChange(() => this.AngularUnit);
            }
        }

        public IEnumerable<UnitViewModel<AngularUnit>> AngularUnits => UnitViewModel.AngularUnits;

        public UnitViewModel<LinearUnit> DistanceUnit
        {
            get
            {
                return this.distanceUnitViewModel;
            }

            set
            {
                if (this.distanceUnitViewModel != null && this.distanceUnitViewModel.Equals(value))
                {
                    return;
                }

                this.distanceUnitViewModel = value;
                this.UnitSettingsChanged();
                this.NotifyOfPropertyChange(() => this.DistanceUnit);
            }
        }

        public IEnumerable<UnitViewModel<LinearUnit>> DistanceUnits => UnitViewModel.LinearUnits;

        public bool IsCsysMgrPropertyGridVisible
        {
            get
            {
                // IsVisible may report no value for the pane; that is shown as hidden.
#if OTHER_DOMAIN_VERSION
                return this.coordinateSystemManagerContext.DockPaneManager?.IsVisible(nameof(CoordinateSystemManagerDockPaneLink.CoordinateSystemManagerPropertyGrid)) ?? false;
#endif
#if !OTHER_DOMAIN_VERSION
                return default;
#endif
            }

            set
            {
                // Visibility comes from the dock pane manager, not a field, so the getter reads
                // back whatever state the manager now has.
#if OTHER_DOMAIN_VERSION
                this.coordinateSystemManagerContext.DockPaneManager?.SetPaneVisibility(nameof(CoordinateSystemManagerDockPaneLink.CoordinateSystemManagerPropertyGrid), value, true);
#endif
                this.NotifyOfPropertyChange(() => this.IsCsysMgrPropertyGridVisible);
            }
        }

        public UnitViewModel<AngularUnit> LatLonUnit
        {
            get
            {
                return this.latLonUnitViewModel;
            }

            set
            {
                if (this.latLonUnitViewModel != null && this.latLonUnitViewModel.Equals(value))
                {
                    return;
                }

                this.latLonUnitViewModel = value;
                this.UnitSettingsChanged();
                this.NotifyOfPropertyChange(() => this.LatLonUnit);
            }
        }

        public IEnumerable<UnitViewModel<AngularUnit>> LatLonUnits => UnitViewModel.LatLongUnits;

        #endregion Public Properties

        #region Methods

        protected override void OnActivate()
        {
            base.OnActivate();
            // Subscribing only while active keeps the aggregator from delivering messages to a
            // deactivated footer; OnDeactivate undoes it.
            this.eventAggregator.Subscribe(this);
            // Units are reloaded from the context settings on every activation, discarding
            // selections made in an earlier activation.
            this.InitializeUnits();
        }

        protected override void OnDeactivate(bool close)
        {
            this.eventAggregator.Unsubscribe(this);
            base.OnDeactivate(close);
        }

        private void InitializeUnits()
        {
            var settings = this.coordinateSystemManagerContext.UnitSettings;

            // Like the angular and lat/long lookups, FirstOrDefault leaves the field null when no
            // entry matches the saved distance unit and precision.
            this.distanceUnitViewModel = this.DistanceUnits.FirstOrDefault(i =>
                i.Unit.Equals(settings.DistanceUnit) && i.Precision == settings.DistanceUnitPrecision);
            this.NotifyOfPropertyChange(() => this.DistanceUnit);

            this.angularUnitViewModel = this.AngularUnits.FirstOrDefault(i =>
                i.Unit.Equals(settings.AngularUnit) && i.Precision == settings.AngularUnitPrecision);
            this.NotifyOfPropertyChange(() => this.AngularUnit);

            this.latLonUnitViewModel = this.LatLonUnits.FirstOrDefault(i =>
                i.Unit.Equals(settings.LatLongUnit) && i.Precision == settings.LatLongUnitPrecision);
            this.NotifyOfPropertyChange(() => this.LatLonUnit);

            this.UnitSettingsChanged();
        }

        /// <summary>
        /// Pane state can change outside this footer, so the binding is refreshed on every change.
        /// </summary>
        private void OnPaneStateChanged(object sender, System.EventArgs e)
        {
            this.NotifyOfPropertyChange(() => this.IsCsysMgrPropertyGridVisible);
        }

        private void UnitSettingsChanged()
        {
            // The parameter is built once and reused, so it keeps the context's group id and any
            // unit left unset by a null selection keeps its earlier value.
            if (this.unitConverterParameter == null)
            {
                var unitConverterParameter = new UnitConverterParameter();
                unitConverterParameter.GroupId = this.coordinateSystemManagerContext.UnitConverterParameterGroupId;
                this.unitConverterParameter = unitConverterParameter;
            }

            // A null selection skips its unit, so a missing angular or lat/long match does not
            // overwrite what the parameter already holds.
            if (this.distanceUnitViewModel != null)
            {
                this.unitConverterParameter.LinearUnit = this.distanceUnitViewModel.Unit;
                this.unitConverterParameter.LinearUnitPrecision = this.distanceUnitViewModel.Precision;
            }

            if (this.angularUnitViewModel != null)
            {
                this.unitConverterParameter.AngularUnit = this.angularUnitViewModel.Unit;
                this.unitConverterParameter.AngularUnitPrecision = this.angularUnitViewModel.Precision;
            }

            if (this.latLonUnitViewModel != null)
            {
                this.unitConverterParameter.LatitudeLongitudeUnit = this.latLonUnitViewModel.Unit;
                this.unitConverterParameter.LatitudeLongitudeUnitPrecision = this.latLonUnitViewModel.Precision;
            }

            this.coordinateSystemManagerContext.RefreshUnits(this.unitConverterParameter);
        }

        #endregion Methods
    }
}
