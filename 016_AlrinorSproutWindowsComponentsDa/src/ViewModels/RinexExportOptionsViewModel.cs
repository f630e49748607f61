/*
 * Holds the user's RINEX export choices: output version, per-track files, the ignore-windows
 * switch and a bitmask of satellite systems. The constructor loads the last saved options in a
 * background task, then calls Refresh. CreateOptions packs the current fields into a
 * RinexExportOptions, saves it under the same "RinexOptions" key that loading reads, and returns
 * it. The five Use… properties are views over the single selectedSatelliteSystems bitmask, and
 * each one toggles just its own flag.
 */
using System;
using System.Threading.Tasks;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Gnss;

namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    public sealed class RinexExportOptionsViewModel : DataOptionViewModelBase
    {
        #region Fields
        /// <summary>
        /// Created only in LoadOptions, so ExportVersions returns null until the background load
        /// has run.
        /// </summary>
        private EnumViewModel exportVersions;

        private RinexVersions exportVersionsSelection;

        private bool ignoreWindows;

        /// <summary>
        /// Bitmask of SatelliteSystem flags; SelectedSatelliteSystems and the five Use… properties
        /// all read and write this one field.
        /// </summary>
        private SatelliteSystem selectedSatelliteSystems;

        private bool separateFilesForTracks;
        #endregion

        #region Constructors
        public RinexExportOptionsViewModel()
        {
            // Loading runs as a task, so the constructor returns before the fields hold saved
            // values, and until then they keep their defaults. Refresh is called only after every
            // field has been assigned.
            Task.Factory.StartNew(() => {
                LoadOptions();
                Refresh();
            });
        }
        #endregion

        #region Methods
        public EnumViewModel ExportVersions
        {
            get
            {
                return this.exportVersions;
            }
        }

        public RinexVersions ExportVersionsSelection
        {
            get
            {
                return this.exportVersionsSelection;
            }

            set
            {
                // Assigning the current value returns early, so no change notification is raised.
                if (this.exportVersionsSelection == value) return;

                this.exportVersionsSelection = value;
                this.NotifyOfPropertyChange();
            }
        }

        public bool IgnoreWindows
        {
            get
            {
                return this.ignoreWindows;
            }

            set
            {
                if (this.ignoreWindows.Equals(value)) return;

                this.ignoreWindows = value;
                this.NotifyOfPropertyChange();
            }
        }

        public SatelliteSystem SelectedSatelliteSystems
        {
            get
            {
                return this.selectedSatelliteSystems;
            }

            set
            {
                if (this.selectedSatelliteSystems == value) return;

                this.selectedSatelliteSystems = value;
                this.NotifyOfPropertyChange();
            }
        }

        public bool SeparateFilesForTracks
        {
            get
            {
                return this.separateFilesForTracks;
            }

            set
            {
                if (this.separateFilesForTracks.Equals(value)) return;

                this.separateFilesForTracks = value;
                this.NotifyOfPropertyChange();
            }
        }

        /// <summary>
        /// Reads the Beidou bit of the bitmask. The setter returns when the bit already matches, so
        /// toggling the flag afterwards is the same as setting it to value. For example, with
        /// GPS|Glonass selected, UseBeidou = true adds Beidou, and a second true changes nothing.
        /// </summary>
        public bool UseBeidou
        {
            get
            {
                return this.selectedSatelliteSystems.HasFlag(SatelliteSystem.Beidou);
            }

            set
            {
                if (value == this.UseBeidou) return;

                this.InvertSatelliteSystemFlag(SatelliteSystem.Beidou);
                this.NotifyOfPropertyChange();
            }
        }

        public bool UseGalileo
        {
            get
            {
                return this.selectedSatelliteSystems.HasFlag(SatelliteSystem.Galileo);
            }

            set
            {
                if (value == this.UseGalileo) return;

                this.InvertSatelliteSystemFlag(SatelliteSystem.Galileo);
                this.NotifyOfPropertyChange();
            }
        }

        public bool UseGlonass
        {
            get
            {
                return this.selectedSatelliteSystems.HasFlag(SatelliteSystem.Glonass);
            }

            set
            {
                if (value == this.UseGlonass) return;

                this.InvertSatelliteSystemFlag(SatelliteSystem.Glonass);
                this.NotifyOfPropertyChange();
            }
        }

        public bool UseGps
        {
            get
            {
                return this.selectedSatelliteSystems.HasFlag(SatelliteSystem.GPS);
            }

            set
            {
                if (value == this.UseGps) return;

                this.InvertSatelliteSystemFlag(SatelliteSystem.GPS);
                this.NotifyOfPropertyChange();
            }
        }

        public bool UseQZSS
        {
            get
            {
                return this.selectedSatelliteSystems.HasFlag(SatelliteSystem.QZSS);
            }

            set
            {
                if (value == this.UseQZSS) return;

                this.InvertSatelliteSystemFlag(SatelliteSystem.QZSS);
                this.NotifyOfPropertyChange();
            }
        }

        public override IDataOptions CreateOptions()
        {
            // Built from the backing fields as they stand at the time of the call.
            var result = new RinexExportOptions {
                                                    Version = this.exportVersionsSelection,
                                                    SeparateFilesForTracks = this.separateFilesForTracks,
                                                    IgnoreWindows = this.ignoreWindows,
                                                    SatelliteSystems = this.selectedSatelliteSystems
                                                };

            // Saved under the same key LoadOptions reads, so the next view model of this type
            // starts from the options created last.
            this.SaveSetting(result, "RinexOptions");
            return result;
        }

        public bool FilterRinexVersions(object o)
        {
            // Unboxing cast: o must be a boxed RinexVersions, or an InvalidCastException is
            // thrown.
            var file = (RinexVersions) o;

            // Filter out invalid versions
            switch (file)
            {
                case RinexVersions.V211_APE:
                case RinexVersions.V211_APN:
                case RinexVersions.V211_MET:
                case RinexVersions.V211_MRN:
                case RinexVersions.V212_gMAP:
                case RinexVersions.V212_TAR:
                case RinexVersions.V212_TRA:
                case RinexVersions.V220_Navigation:
                    {
                        // These eight versions are rejected. LoadOptions passes this method to
                        // EnumViewModel as its filter.
                        return false;
                    }
                // Unknown gets the same result as any version not listed here: it is accepted.
                case RinexVersions.Unknown:
                    {
                        return true;
                    }
            }

            return true;
        }

        private void InvertSatelliteSystemFlag(SatelliteSystem satelliteSystem)
        {
            // HasFlag needs every bit of satelliteSystem to be set. For a single-flag value, this
            // clears the flag when present and sets it when absent.
            if (this.selectedSatelliteSystems.HasFlag(satelliteSystem))
            {
                this.selectedSatelliteSystems &= ~satelliteSystem;
            }
            else
            {
                this.selectedSatelliteSystems |= satelliteSystem;
            }
        }

        private void LoadOptions()
        {
            // A null result, when nothing is saved, falls back to a default RinexExportOptions, so
            // the fields below are always assigned.
            var options = this.LoadSettings<RinexExportOptions>("RinexOptions") ?? new RinexExportOptions();

            this.exportVersionsSelection = options.Version;
            // Built after exportVersionsSelection is set, so the enum view starts with the loaded
            // version.
            this.exportVersions = new EnumViewModel(typeof(RinexVersions), this.exportVersionsSelection, this.FilterRinexVersions);
            this.separateFilesForTracks = options.SeparateFilesForTracks;

            this.ignoreWindows = options.IgnoreWindows;
            this.selectedSatelliteSystems = options.SatelliteSystems;
        }
        #endregion
    }
}
