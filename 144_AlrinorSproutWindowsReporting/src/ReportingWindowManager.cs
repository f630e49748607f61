/*
 * Opens reports through one report manager view model that is created on first use. Overloads
 * without an owner pass the application's main window, and a single description is wrapped in a
 * one-element array. The final overload sends a single description to the single-report OpenReport
 * call and several descriptions to the multi-report call, then activates the returned view model.
 */
namespace Alrinor.Sprout.Windows.Reporting
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using CommonServiceLocator;
    using Alrinor.Sprout.Data;
    using Alrinor.Sprout.Reporting;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Telerik.Windows.Controls;

    public sealed class ReportingWindowManager : IReportingWindowManager
    {
        /// <summary>
        /// Lazy&lt;T&gt; built from a factory uses thread-safe, run-once initialization, so every
        /// call shares the same manager instance.
        /// </summary>
        private readonly Lazy<ReportManagerViewModel> reportManager = new Lazy<ReportManagerViewModel>(() => new ReportManagerViewModel());

        private ReportManagerViewModel ReportManagerViewModel
        {
            get { return this.reportManager.Value; }
        }

        public void ShowReportWindow(ReportDescription reportDescription, DataContext dataContext, IDictionary<string, object> parameters)
        {
            this.ShowReportWindow(reportDescription, dataContext, parameters, Application.Current.MainWindow);
        }

        public void ShowReportWindow(ReportDescription reportDescription, DataContext dataContext, IDictionary<string, object> parameters, Window owner)
        {
            this.ShowReportWindow(new ReportDescription[] { reportDescription }, dataContext, parameters, owner);
        }

        public void ShowReportWindow(IEnumerable<ReportDescription> reportDescriptions, DataContext dataContext, IDictionary<string, object> parameters)
        {
            this.ShowReportWindow(reportDescriptions, dataContext, parameters, Application.Current.MainWindow);
        }

        public void ShowReportWindow(IEnumerable<ReportDescription> reportDescriptions, DataContext dataContext, IDictionary<string, object> parameters, Window owner)
        {
            // When IsSingle holds, the lone description is taken with Single() and opened on its
            // own; otherwise the whole sequence is passed to the multi-report call.
            var reportViewModel = reportDescriptions.IsSingle() ? this.ReportManagerViewModel.OpenReport(reportDescriptions.Single(), dataContext, parameters) : this.ReportManagerViewModel.OpenReport(reportDescriptions, dataContext, parameters);

            // A null result is skipped, and nothing is activated.
            if (reportViewModel != null)
            {
                reportViewModel.Activate();
            }
        }
    }
}
