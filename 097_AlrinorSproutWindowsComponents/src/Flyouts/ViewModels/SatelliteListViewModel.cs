/*
 * Shows the satellites of one system, each with a usage flag, and keeps a tri-state "use all"
 * value in step with those flags. Each SatelliteUsage raises a change event when IsUsed changes,
 * and while the screen is active the view model listens and recomputes the tri-state. Setting
 * UseAllSatellites pushes the value to every item and suppresses that recomputation during the
 * loop. UpdateSatellites refills the list passed to the constructor in place, so the caller's list
 * changes too.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Windows.Components.Contracts;
using System.ComponentModel;

namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
    public sealed class SatelliteListViewModel : Screen, IFlyoutItemViewModel
    {
        public string ImageKey { get; set; }

        /// <summary>
        /// Set only inside UpdateUseAll, so per-item events during a bulk change do not recompute
        /// the tri-state partway through the loop.
        /// </summary>
        private bool ignoreSatelliteUsageChanges;
        /// <summary>
        /// True when every satellite is used, false when none is (including an empty list), null
        /// when mixed.
        /// </summary>
        private bool? useAllSatellites;
        private string satelliteSystemName;
        private readonly List<SatelliteUsage> satellites;
        /// <summary>
        /// Engineering Satellite Usage Wrapper that also implements <see cref="INotifyPropertyChanged"/>
        /// so that UI may display changes.
        /// </summary>
        public class SatelliteUsage : PropertyChangedBase
        {
            private bool isUsed;
            private GNSSSatelliteId satelliteId;
            public SatelliteUsage(GNSSSatelliteId satelliteId, bool isUsed)
            {
                SatelliteId = satelliteId;
                IsUsed = isUsed;
            }

            public GNSSSatelliteId SatelliteId
            {
                get =>
            satelliteId;
                set =>
            satelliteId = value;
            }

            public bool IsUsed
            {
                get =>
            isUsed;
                set
                {
                    // Ignoring writes that change nothing means a bulk update only raises events
                    // for items that actually flip.
                    if (value == isUsed)
                        return;
                    isUsed = value;
                    NotifyOfPropertyChange("IsUsed");
                }
            }

            public string SatelliteLabel =>
            SatelliteId.ToString();
        }
        public SatelliteListViewModel(List<SatelliteUsage> satellites, string satelliteSystem)
        {
            this.satellites = satellites;
            // UpdateUseAllState calls Any on the list, so satellites must be non-null here.
            UpdateUseAllState();
            SatelliteSystemName = satelliteSystem;
        }

        public bool? UseAllSatellites
        {
            get =>
        useAllSatellites;
            set
            {
                if (this.useAllSatellites == value)
                    return;

                useAllSatellites = value;

                // Null marks a mixed state for display only, so setting it changes no item.
                if (value.HasValue)
                {
                    UpdateUseAll(value.Value);
                }

                NotifyOfPropertyChange("UseAllSatellites");
            }
        }
        public string SatelliteSystemName
        {
            get =>
        satelliteSystemName;
            set =>
        satelliteSystemName = value;
        }
        public List<SatelliteUsage> AvailableSatellites =>
        satellites;

        public bool HasSatellites =>
        AvailableSatellites != null && AvailableSatellites.Count > 0;

        /// <summary>
        /// Returns the display name for this instance.
        /// </summary>
        /// <returns>
        /// The display name.
        /// </returns>
        public string Name =>
        SatelliteSystemName;

        public void OnCancel()
        {
        }

        public void OnOk()
        {
        }

        public void Apply()
        {
        }

        public void UpdateSatellites(IEnumerable<SatelliteUsage> satelites)
        {
            if (AvailableSatellites != null)
            {
                // Removal works with a new delegate because delegates with the same target and
                // method compare equal, and it stops Initialize from subscribing each item twice.
                foreach (var satellite in AvailableSatellites)
                    satellite.PropertyChanged -= new PropertyChangedEventHandler(OnUsageChanged);

                AvailableSatellites.Clear();
                // Replacement items are sorted by satellite id with GNSSSatelliteIdComparer before
                // they are stored.
                AvailableSatellites.AddRange(satelites.OrderBy(s => s.SatelliteId, GNSSSatelliteIdComparer.Instance));
                // update handlers
                Initialize();

                UpdateUseAllState();
            }

            // Runs even when the list is null, so bound views still refresh.
            Refresh();
        }

        /// <summary>
        /// Called when an activation of the view model has occurred.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();
            // Handlers exist only between activation and deactivation, and DeInitialize removes
            // them.
            Initialize();
        }

        /// <summary>
        /// Called when a deactivation of the view model has occurred.
        /// </summary>
        protected override void OnDeactivate(bool close)
        {
            base.OnDeactivate(close);
            DeInitialize();
        }

        private void Initialize()
        {
            foreach (var item in AvailableSatellites)
                item.PropertyChanged += new PropertyChangedEventHandler(OnUsageChanged);

            UpdateUseAllState();
        }

        private void DeInitialize()
        {
            foreach (var item in AvailableSatellites)
                item.PropertyChanged -= new PropertyChangedEventHandler(OnUsageChanged);
        }

        private void OnUsageChanged(object sender, PropertyChangedEventArgs e)
        {
            if (string.Equals(e.PropertyName, "IsUsed") && !ignoreSatelliteUsageChanges)
                UpdateUseAllState();
        }

        private void UpdateUseAllState()
        {
            // Example: flags [used, unused] make both Any checks true, giving null, while an empty
            // list gives false. The field is written directly, so the setter does not rewrite the
            // items.
            if (!AvailableSatellites.Any(s => s.IsUsed))
                useAllSatellites = false;
            else if (!AvailableSatellites.Any(s => !s.IsUsed))
                useAllSatellites = true;
            else
                useAllSatellites = null;

            Refresh();
        }

        private void UpdateUseAll(bool value)
        {
            ignoreSatelliteUsageChanges = true;

            foreach (var item in AvailableSatellites)
                item.IsUsed = value;

            // Refresh runs while the flag is still set, so UI updates see the final state before
            // item events are handled again.
            Refresh();
            ignoreSatelliteUsageChanges = false;
        }
    }
}
