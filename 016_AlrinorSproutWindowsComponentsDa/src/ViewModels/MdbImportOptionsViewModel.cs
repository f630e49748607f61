/*
 * Holds MDB import choices and builds an MdbImportOptions from them: two booleans, a bit-flag data
 * filter and a start and end time. The constructor starts a background task that restores the two
 * booleans from settings saved under "MdbImportOptions" and then calls Refresh. CreateOptions
 * passes the booleans to SaveSetting under that key. It then adds the filter kind, and the time
 * range only when the DateTime flag is set.
 */
using System;
using System.Threading.Tasks;
using Alrinor.Sprout.Dom.Data;

namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    public sealed class MdbImportOptionsViewModel : DataOptionViewModelBase, IDataImportOptionViewModel
    {
        /// <summary>
        /// Bit flags that start at the enum's zero value. FilterByDateTime reads and toggles only
        /// the DateTime bit and leaves any other bits as they are.
        /// </summary>
        private DataFilterKind dataFilterKind;
        /// <summary>
        /// LoadOptions restores neither time, so both start at DateTime.MinValue in each new
        /// instance until they are set.
        /// </summary>
        private DateTime endTime;
        private bool importDeletedPoints;
        private bool mergeIntervals;
        private DateTime startTime;

        public MdbImportOptionsViewModel()
        {
            Task.Factory.StartNew(() =>
            {
                LoadOptions();
                Refresh();
            });
        }

        public bool CanShowGeneralImportOptions => true;

        public DateTime EndTime
        {
            get { return endTime; }
            set
            {
                if (endTime == value)
                {
                    return;
                }
                endTime = value;
                NotifyOfPropertyChange(() => EndTime);
            }
        }

        public bool FilterByDateTime
        {
            get { return (dataFilterKind & DataFilterKind.DateTime) == DataFilterKind.DateTime; }
            // Unlike the other setters, this one raises the change notification even when the
            // value does not change.
            set
            {
                if (value)
                {
                    dataFilterKind |= DataFilterKind.DateTime;
                }
                else
                {
                    dataFilterKind &= ~DataFilterKind.DateTime;
                }
                NotifyOfPropertyChange(() => FilterByDateTime);
            }
        }

        public bool ImportDeletedPoints
        {
            get
            {
                return importDeletedPoints;
            }
            set
            {
                if (Equals(importDeletedPoints, value))
                {
                    return;
                }

                importDeletedPoints = value;
                NotifyOfPropertyChange(() => ImportDeletedPoints);
            }
        }

        public bool MergeIntervals
        {
            get
            {
                return mergeIntervals;
            }
            set
            {
                if (Equals(mergeIntervals, value))
                {
                    return;
                }

                mergeIntervals = value;
                NotifyOfPropertyChange(() => MergeIntervals);
            }
        }

        public DateTime StartTime
        {
            get { return startTime; }
            set
            {
                if (Equals(startTime, value))
                {
                    return;
                }

                startTime = value;
                NotifyOfPropertyChange(() => StartTime);
            }
        }

        public override IDataOptions CreateOptions()
        {
            var importOptions = new MdbImportOptions
            {
                ImportDeletedPoints = importDeletedPoints,
                MergeIntervals = mergeIntervals
            };

            // SaveSetting is called while the object holds only the two booleans; DataFilterKind
            // and the dates are assigned after this call.
            this.SaveSetting(importOptions, "MdbImportOptions");

            importOptions.DataFilterKind = dataFilterKind;

            // When the DateTime bit is clear, StartDateTime and EndDateTime keep whatever values a
            // new MdbImportOptions starts with, even if times were entered.
            if ((dataFilterKind & DataFilterKind.DateTime) == DataFilterKind.DateTime)
            {
                importOptions.StartDateTime = StartTime;
                importOptions.EndDateTime = EndTime;
            }
            
            return importOptions;
        }

        /// <summary>
        /// Writes the fields directly rather than through the properties, so no per-property change
        /// notifications are raised here; Refresh is called right after on the same task.
        /// </summary>
        private void LoadOptions()
        {
            MdbImportOptions importOptions = LoadSettings<MdbImportOptions>("MdbImportOptions") ?? new MdbImportOptions();
            importDeletedPoints = importOptions.ImportDeletedPoints;
            mergeIntervals = importOptions.MergeIntervals;
        }
    }
}
