/*
 * Tracks which local and WGS84 position display kinds are available and which one of each is
 * active, for data binding. Callers fill the two bindable collections, and each active property
 * falls back to the first entry of its list when nothing has been chosen. Setting an active kind
 * to a new value raises a property-change notification and then that list's changed event.
 */
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Persistence;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Alrinor.Sprout.Dom.Windows
{
    public sealed class CoordinateDisplayManager : PropertyChangedBase
    {
        public event EventHandler LocalDisplayChanged;
        public event EventHandler WGS84DisplayChanged;

        public enum LocalPositionDisplayKind { Grid, Cartesian, Geodetic }
        public enum WGS84PositionDisplayKind { Geodetic, Cartesian, /* Names that 016 (Components.Data) uses. */ None, DoNotExport }

        private EnumValue activeLocalPositionDisplayKind;
        private EnumValue activeWGS84PositionDisplayKind;

        private bool createPointCrsSetValue;

        private readonly BindableCollection<EnumValue> localPositionDisplayKinds;
        private readonly BindableCollection<EnumValue> wgs84PositionDisplayKinds;

        public CoordinateDisplayManager()
        {
            // The no-op handlers keep both events non-null, so the setters can invoke them without
            // a null check.
            LocalDisplayChanged += (sender, e) => { };
            WGS84DisplayChanged += (sender, e) => { };
            localPositionDisplayKinds = new BindableCollection<EnumValue>();
            wgs84PositionDisplayKinds = new BindableCollection<EnumValue>();
        }


        public bool HasMultipleLocalDisplays
        {
            // False for an empty list as well as for a single entry.
            get { return LocalPositionDisplayKinds.Count > 1; }
        }

        public EnumValue ActiveLocalPositionDisplayKind
        {
            // Picks and caches the first listed kind when none is chosen. With an empty list it
            // returns null and tries again on the next read. The cached choice is not cleared if
            // the list changes later.
            get { return this.activeLocalPositionDisplayKind ?? (this.activeLocalPositionDisplayKind = LocalPositionDisplayKinds.FirstOrDefault()); }
            set
            {
                // The static Equals handles null on either side, so assigning the current value
                // again raises no notification and no event.
                if (!Equals(this.activeLocalPositionDisplayKind, value))
                {
                    this.activeLocalPositionDisplayKind = value;
                    NotifyOfPropertyChange(() => this.ActiveLocalPositionDisplayKind);
                    // Handlers run on a thread-pool task, possibly after the setter returns and on
                    // another thread.
                    Task.Run(() => { LocalDisplayChanged(this, EventArgs.Empty); });
                }
            }
        }


        /// <summary>
        /// Plain flag without change notification, so bound views are not told when it changes.
        /// </summary>
        public bool IsCreatePointCrsSet
        {
            get { return createPointCrsSetValue; }
            set
            {
                createPointCrsSetValue = value;
            }
        }

        public BindableCollection<EnumValue> LocalPositionDisplayKinds
        {
            get { return localPositionDisplayKinds; }
        }

        public bool HasWGS84Display
        {
            get { return WGS84PositionDisplayKinds.Any(); }
        }

        public bool HasMultipleWGS84Displays { get { return WGS84PositionDisplayKinds.Count() > 1; } }

        public EnumValue ActiveWGS84PositionDisplayKind
        {
            get { return this.activeWGS84PositionDisplayKind ?? (this.activeWGS84PositionDisplayKind = WGS84PositionDisplayKinds.FirstOrDefault()); }
            set
            {
                if (!Equals(this.activeWGS84PositionDisplayKind, value))
                {
                    this.activeWGS84PositionDisplayKind = value;
                    NotifyOfPropertyChange(() => this.ActiveWGS84PositionDisplayKind);
                    // Unlike the local setter, handlers run synchronously on the caller's thread
                    // before the setter returns.
                    WGS84DisplayChanged(this, EventArgs.Empty);
                }
            }
        }


        public BindableCollection<EnumValue> WGS84PositionDisplayKinds
        {
            get
            {
                return wgs84PositionDisplayKinds;
            }
        }
    }
}
