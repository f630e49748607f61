using ServiceProvider = Alrinor.Sprout.Core.Modularity.ServiceProvider;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.Contracts;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Math.Units;
// (namespace in no part) using Alrinor.Sprout.ObjectModel;
// (unused here; its part is not built yet) using Alrinor.Sprout.Windows.Components.Gnss;
// (namespace in no part) using Alrinor.Sprout.Windows.Components.Tools.GNSSManager.Behaviors;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Windows.Controls.UnitAwareControls;
// (namespace in no part) using Alrinor.Sprout.Windows.Gnss.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using IDockPaneManager = Alrinor.Sprout.ComponentModel.Contracts.IDockPaneManager;

namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.ViewModels
{
    /// <summary>
    /// This class represents the view model for the footer of an instance of GNSS Manager.
    /// </summary>
    public sealed class GNSSManagerFooterViewModel : Screen
    {
        private readonly IEventAggregator eventAggregator;
        private readonly GNSSManagerContext gnssManagerContext;
        private UnitViewModel<AngularUnit> angularUnitViewModel;
        private UnitViewModel<LinearUnit> distanceUnitViewModel;
        private UnitViewModel<AngularUnit> latLonUnitViewModel;
        private UnitConverterParameter unitConverterParameter;

        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSManagerFooterViewModel" /> class.
        /// </summary>
        /// <param name="gnssManagerContext">The current GNSS Manager context.</param>
        internal GNSSManagerFooterViewModel(GNSSManagerContext gnssManagerContext)
        {
            // The pane manager may be absent, and then the grid visibility only updates through
            // the IsPropertyGridVisible setter.
            var dockPaneManager = (IDockPaneManager)gnssManagerContext.DockPaneManager;

            if(dockPaneManager != null)
            {
                // This handler is never removed in the code shown, so the pane manager holds a
                // reference to this footer.
                dockPaneManager.PaneStateChanged += OnPaneStateChanged;
            }

            this.gnssManagerContext = gnssManagerContext;
            eventAggregator = ServiceProvider.Current.GetExport<IEventAggregator>().Value;
        }

        public UnitViewModel<AngularUnit> AngularUnit
        {
            get
            {
                return angularUnitViewModel;
            }
            set
            {
                // A null current value always takes the new value. After that, an equal value is
                // skipped so the display is not refreshed again.
                if(angularUnitViewModel != null && angularUnitViewModel.Equals(value))
                {
                    return;
                }

                angularUnitViewModel = value;
                // The converter and display are refreshed before the change notice goes out, so
                // bindings reacting to it already see the new unit.
                UnitSettingsChanged();
                NotifyOfPropertyChange("AngularUnit");
            }
        }

        /// <summary>
        /// Gets the available angular units.
        /// </summary>
        public IEnumerable<UnitViewModel<AngularUnit>> AngularUnits
        {
            get
            {
                return UnitViewModel.AngularUnits;
            }
        }

        /// <summary>
        /// Gets or sets the unit used for distance measurements.
        /// </summary>
        public UnitViewModel<LinearUnit> DistanceUnit
        {
            get
            {
                return distanceUnitViewModel;
            }
            set
            {
                if(distanceUnitViewModel != null && distanceUnitViewModel.Equals(value))
                {
                    return;
                }

                distanceUnitViewModel = value;
                UnitSettingsChanged();
                NotifyOfPropertyChange("DistanceUnit");
            }
        }

        /// <summary>
        /// Gets the available distance units.
        /// </summary>
        public IEnumerable<UnitViewModel<LinearUnit>> DistanceUnits
        {
            get
            {
                return UnitViewModel.LinearUnits;
            }
        }

        public bool IsPropertyGridVisible
        {
            get
            {
                // A visibility that is not yet known reads as false.
#if OTHER_DOMAIN_VERSION
                return (gnssManagerContext.DockPaneManager?.IsVisible(PaneIds.PropertyGrid)).GetValueOrDefault();
#endif
#if !OTHER_DOMAIN_VERSION
                return default;
#endif
            }
            set
            {
                // The pane manager does not notify back through this property, so the change is
                // raised here directly.
#if OTHER_DOMAIN_VERSION
                gnssManagerContext.DockPaneManager?.SetPaneVisibility(PaneIds.PropertyGrid, value, true);
#endif
                NotifyOfPropertyChange("IsPropertyGridVisible");
            }
        }

        public UnitViewModel<AngularUnit> LatLonUnit
        {
            get
            {
                return latLonUnitViewModel;
            }
            set
            {
                if(latLonUnitViewModel != null && latLonUnitViewModel.Equals(value))
                {
                    return;
                }

                latLonUnitViewModel = value;
                UnitSettingsChanged();
                NotifyOfPropertyChange("LatLonUnit");
            }
        }

        /// <summary>
        /// Gets the available latitude and longitude units.
        /// </summary>
        public IEnumerable<UnitViewModel<AngularUnit>> LatLonUnits
        {
            get
            {
                return UnitViewModel.LatLongUnits;
            }
        }

        /// <summary>
        /// Called when activating.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();

            // Subscribing on each activation and unsubscribing on each deactivation keeps messages
            // to the times the footer is active.
            eventAggregator.Subscribe(this);
            // The units are re-read from settings on every activation, so any picks made in the
            // footer are replaced by the stored settings.
            InitializeUnits();
        }

        /// <summary>
        /// Called when deactivating.
        /// </summary>
        /// <param name="close"><c>True</c> if the block is closing otherwise <c>false</c>.</param>
        protected override void OnDeactivate(bool close)
        {
            eventAggregator.Unsubscribe(this);

            base.OnDeactivate(close);
        }

        private void InitializeUnits()
        {
            var settings = (IUnitSettings)gnssManagerContext.UnitSettings;
            // FirstOrDefault, like the two lookups below, leaves the field null if no distance unit
            // matches both the saved unit and its precision.
            distanceUnitViewModel = DistanceUnits.FirstOrDefault
                    (i =>
                        {
                            return i.Unit.Equals(settings.DistanceUnit) && i.Precision == settings.DistanceUnitPrecision;
                        });
            // The backing fields are set directly rather than through the setters, so
            // UnitSettingsChanged runs once after all three are set instead of three times.
            NotifyOfPropertyChange("DistanceUnit");

            // FirstOrDefault leaves the field null when nothing matches, and UnitSettingsChanged
            // then keeps the converter's previous angular values.
            angularUnitViewModel = AngularUnits.FirstOrDefault
                    (i =>
                        {
                            return i.Unit.Equals(settings.AngularUnit) && i.Precision == settings.AngularUnitPrecision;
                        });
            NotifyOfPropertyChange("AngularUnit");

            latLonUnitViewModel = LatLonUnits.FirstOrDefault
                    (i =>
                        {
                            return i.Unit.Equals(settings.LatLongUnit) && i.Precision == settings.LatLongUnitPrecision;
                        });
            NotifyOfPropertyChange("LatLonUnit");

            UnitSettingsChanged();
        }

        private void OnPaneStateChanged(object sender, EventArgs e)
        {
            var args = e as PaneStateChangedEventArgs;
            if(args == null)
            {
                return;
            }

            // Other panes changing state are ignored. Only the property grid affects the footer
            // toggle.
#if OTHER_DOMAIN_VERSION
            if(string.Equals(args.PaneKey, PaneIds.PropertyGrid))
            {
                NotifyOfPropertyChange("IsPropertyGridVisible");
            }
#endif
        }

        private void UnitSettingsChanged()
        {
            // One parameter object is created lazily and reused. Its GroupId is set only once, at
            // creation.
            if(unitConverterParameter == null)
            {
                unitConverterParameter = new UnitConverterParameter
                {
                    GroupId = gnssManagerContext.UnitConverterParameterGroupId
                };
            }

            // A null selection leaves that unit and its precision as they were last set, so a
            // partial refresh never clears the other units.
            if(distanceUnitViewModel != null)
            {
                unitConverterParameter.LinearUnit = distanceUnitViewModel.Unit;
                unitConverterParameter.LinearUnitPrecision = distanceUnitViewModel.Precision;
            }

            if(angularUnitViewModel != null)
            {
                unitConverterParameter.AngularUnit = angularUnitViewModel.Unit;
                unitConverterParameter.AngularUnitPrecision = angularUnitViewModel.Precision;
            }

            if(latLonUnitViewModel != null)
            {
                unitConverterParameter.LatitudeLongitudeUnit = latLonUnitViewModel.Unit;
                unitConverterParameter.LatitudeLongitudeUnitPrecision = latLonUnitViewModel.Precision;
            }

            gnssManagerContext.RefreshUnits(unitConverterParameter);
        }
    }
}
