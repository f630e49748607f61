namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    using Caliburn.Micro;
    using Alrinor.Sprout.Dom.Data;
    using Alrinor.Sprout.Windows.Components.Data.Properties;
    using Alrinor.Sprout.Reporting;
    using Alrinor.Sprout.Windows.Components;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    /// <summary>
    ///     Defines the general import options.
    /// </summary>
    public sealed class GeneralImportOptionsViewModel : DataOptionViewModelBase
    {
        /// <summary>
        ///     Contains all available report descriptions.
        /// </summary>
        private List<ReportDescription> reportDescriptions;

        /// <summary>
        ///     Defines the selected report descriptions.
        /// </summary>
        private ReportDescription selectedReportDescription;

        /// <summary>
        ///     Control if the data source report will be displayed.
        /// </summary>
        private bool showDataSourceReport;

        /// <summary>
        ///     Initializes a new instance of the <see cref="GeneralImportOptionsViewModel" /> class.
        /// </summary>
        public GeneralImportOptionsViewModel()
        {
            // Settings and report descriptions load on a background task, so the properties read
            // their defaults until LoadOptions finishes and calls Refresh.
            Task.Factory.StartNew(this.LoadOptions);
        }

        /// <summary>
        ///     Gets a list of the report descriptions.
        /// </summary>
        public List<ReportDescription> ReportDescriptions
        {
            get
            {
                return this.reportDescriptions;
            }
        }

        /// <summary>
        ///     Get the flag that indicates whether the report selection UI has multiple reports upon which to select.
        /// </summary>
        public bool HasMultipleReports
        {
            get
            {
                // With the summary report off, the selector is hidden regardless of how many
                // reports exist.
                if (!this.showDataSourceReport)
                {
                    return false;
                }

                // Returns false if reportDescriptions was never filled, for example before loading
                // completes or when no descriptions were found and the list stayed null.
                return this.reportDescriptions != null && this.reportDescriptions.Count() > 1;
            }
        }

        /// <summary>
        ///     Gets or sets the selected report description.
        /// </summary>
        public ReportDescription SelectedReportDescription
        {
            get
            {
                return this.selectedReportDescription;
            }

            set
            {
                if (Equals(this.selectedReportDescription, value))
                {
                    return;
                }

                this.selectedReportDescription = value;
                this.NotifyOfPropertyChange(Resources.ImportReportSelectionViewModelSelectedReportDescription);
            }
        }

        /// <summary>
        ///     Gets or sets the flag that indicates whether the data source summary report will be included.
        /// </summary>
        public bool ShowDataSourceReport
        {
            get
            {
                return this.showDataSourceReport;
            }

            set
            {
                if (Equals(this.showDataSourceReport, value))
                {
                    return;
                }

                this.showDataSourceReport = value;
                this.NotifyOfPropertyChange(() => this.ShowDataSourceReport);
                // HasMultipleReports depends on ShowDataSourceReport, so its binding must be
                // refreshed too.
                this.NotifyOfPropertyChange(Resources.ImportOptionsViewModelHasMultipleReports);
            }
        }

        /// <summary>
        ///     The create options.
        /// </summary>
        /// <returns>
        ///     The <see cref="IDataOptions" />.
        /// </returns>
        public override IDataOptions CreateOptions()
        {
            var options = new GeneralImportOptions { ShowDataSourceReport = this.ShowDataSourceReport };
            // Saving here persists the user's choice whenever options are created, which is what
            // LoadOptions reads back in a later session.
            this.SaveSetting(options, Resources.ImportOptionsSettingsKey);

            return options;
        }

        /// <summary>
        ///     Loads all the import options.
        /// </summary>
        private void LoadOptions()
        {
            // Falls back to default options when nothing was saved under the settings key yet.
            GeneralImportOptions generalOptions = this.LoadSettings<GeneralImportOptions>(Resources.ImportOptionsSettingsKey) ?? new GeneralImportOptions();

            // Assigned through the property so change notification fires for both dependent
            // properties.
            this.ShowDataSourceReport = generalOptions.ShowDataSourceReport;

            if (ReportDirectory.Instance.TryGetReportDescriptions(Resources.ImportReportsNamingkey, out this.reportDescriptions))
            {
                // The field is set directly, so no notification fires here; the Refresh below
                // updates all bindings at once.
                this.selectedReportDescription = this.reportDescriptions.FirstOrDefault();
            }

            this.Refresh();
        }
    }
}
