/*
 * Holds the user's two RINEX import switches for intervals. The constructor loads the last saved
 * values from the "RinexImportOptions" setting in a background task and then calls Refresh.
 * CreateOptions copies the switches into a RinexImportOptions, saves it under that same key and
 * returns it.
 */
using System;
using System.Threading.Tasks;
using Alrinor.Sprout.Dom.Data;

namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    public sealed class RinexImportOptionsViewModel : DataOptionViewModelBase, IDataImportOptionViewModel
    {
        #region Fields
        private bool connectIntervalsToMixedTracks;

        private bool mergeIntervals;
        #endregion

        #region Constructors
        public RinexImportOptionsViewModel()
        {
            // Runs after the constructor returns; both switches read false until the load task has
            // assigned them.
            Task.Factory.StartNew(() => {
                this.LoadOptions();
                this.Refresh();
            });
        }
        #endregion

        public bool CanShowGeneralImportOptions
        {
            get
            {
                // Constant true; this view model never hides the general import options.
                return true;
            }
        }

        public bool ConnectIntervalsToMixedTracks
        {
            get
            {
                return this.connectIntervalsToMixedTracks;
            }

            set
            {
                if (this.connectIntervalsToMixedTracks == value) return;

                this.connectIntervalsToMixedTracks = value;
                this.NotifyOfPropertyChange("ConnectIntervalsToMixedTracks");
            }
        }

        public bool MergeIntervals
        {
            get
            {
                return this.mergeIntervals;
            }

            set
            {
                // Assigning the current value returns early, so no change notification is raised.
                if (this.mergeIntervals.Equals(value)) return;

                this.mergeIntervals = value;
                this.NotifyOfPropertyChange("MergeIntervals");
            }
        }           

        public override IDataOptions CreateOptions()
        {
            var result = new RinexImportOptions {
                                                    MergeIntervals = this.mergeIntervals,
                                                    ConnectIntervalsToMixedTracks = this.connectIntervalsToMixedTracks
                                                };

            // Same key LoadOptions reads, so the next instance starts with these values.
            this.SaveSetting(result, "RinexImportOptions");
            return result;
        }

        private void LoadOptions()
        {
            // With nothing saved, a default RinexImportOptions supplies the values.
            var options = this.LoadSettings<RinexImportOptions>("RinexImportOptions") ?? new RinexImportOptions();

            this.mergeIntervals = options.MergeIntervals;
            this.connectIntervalsToMixedTracks = options.ConnectIntervalsToMixedTracks;
        }
    }
}
