/*
 * Collects the LandXML import choices from the UI and turns them into a LandXmlImportOptions
 * object. The date filter is kept as one bit in dataFilterKind: FilterByDateTime sets or clears
 * that bit, and CreateOptions copies the start and end times only while the bit is set.
 * SetSelection fills StartTime and EndTime from the selected files' details, taking the earliest
 * start and latest end that parse as dates.
 */
namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    using Alrinor.Sprout.Dom.Data;
    using Alrinor.Sprout.Windows.Components.Data.Properties;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    public sealed class LandXmlImportOptionsViewModel : DataOptionViewModelBase, IDataImportOptionViewModel
    {
        /// <summary>
        /// Flag set; only the DateTime bit is changed here, and any other bits pass unchanged into
        /// CreateOptions.
        /// </summary>
        private DataFilterKind dataFilterKind;

        private DateTime endTime;
        private DateTime startTime;

        public bool CanShowGeneralImportOptions
        {
            get
            {
                return true;
            }
        }

        public DateTime EndTime
        {
            get
            {
                return this.endTime;
            }

            set
            {
                if (!Equals(this.endTime, value))
                {
                    this.endTime = value;
                    this.NotifyOfPropertyChange(Resources.LandXmlImportOptionEndDateTime);
                }
            }
        }

        public bool FilterByDateTime
        {
            get
            {
                return (this.dataFilterKind & DataFilterKind.DateTime) == DataFilterKind.DateTime;
            }

            set
            {
                if (value)
                {
                    this.dataFilterKind |= DataFilterKind.DateTime;
                }
                else
                {
                    // AND with the complement clears just the DateTime bit and keeps the rest.
                    this.dataFilterKind &= ~DataFilterKind.DateTime;
                }

                this.NotifyOfPropertyChange(Resources.LandXmlImportOptionFilterByDateTime);
            }
        }

        public DateTime StartTime
        {
            get
            {
                return this.startTime;
            }

            set
            {
                if (!Equals(this.startTime, value))
                {
                    this.startTime = value;
                    this.NotifyOfPropertyChange(Resources.LandXmlImportOptionStartDateTime);
                }
            }
        }

        public override IDataOptions CreateOptions()
        {
            var option = new LandXmlImportOptions { DataFilterKind = this.dataFilterKind };

            // With the filter off, StartDateTime and EndDateTime are left at whatever
            // LandXmlImportOptions initializes them to.
            if ((this.dataFilterKind & DataFilterKind.DateTime) == DataFilterKind.DateTime)
            {
                option.StartDateTime = this.StartTime;
                option.EndDateTime = this.EndTime;
            }

            return option;
        }

        public override void SetSelection(IList<FileSystemItemViewModel> selectedFileSystemItems)
        {
            base.SetSelection(selectedFileSystemItems);

            // Sentinels chosen so any parsed date replaces them; if nothing parses, the checks
            // below leave the current times as they were.
            var minStartTime = DateTime.MaxValue;
            var maxEndTime = DateTime.MinValue;

            foreach (var file in selectedFileSystemItems.OfType<FileViewModel>().Where(f => f.FileDetails != null))
            {
                var startTimeLine = file.FileDetails.FirstOrDefault(fileDetail => fileDetail.OriginalKey == Resources.LandXmlReportKeyStartDateTime);
                if (startTimeLine != null && DateTime.TryParse(startTimeLine.OriginalValue, out var fileStartTime))
                {
                    // Keeps the smaller tick count; for files starting at 09:00 and 08:00 on the
                    // same day, the result is 08:00.
                    minStartTime = new DateTime(Math.Min(minStartTime.Ticks, fileStartTime.Ticks));
                }

                var endTimeLine = file.FileDetails.FirstOrDefault(fileDetail => fileDetail.OriginalKey == Resources.LandXmlReportKeyEndDateTime);
                // fileStartTime is reused here to hold the parsed end time.
                if (endTimeLine != null && DateTime.TryParse(endTimeLine.OriginalValue, out fileStartTime))
                {
                    maxEndTime = new DateTime(Math.Max(maxEndTime.Ticks, fileStartTime.Ticks));
                }
            }

            // Still equal to MaxValue means no file had a parseable start time.
            if (minStartTime < DateTime.MaxValue)
            {
                this.StartTime = minStartTime;
            }

            if (maxEndTime > DateTime.MinValue)
            {
                this.EndTime = maxEndTime;
            }
        }
    }
}
