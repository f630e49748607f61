using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Caliburn.Micro;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Reporting;
using Alrinor.Sprout.Windows.Reporting.Properties;
using Alrinor.Sprout.Workspace.Project;
using Microsoft.Win32;

namespace Alrinor.Sprout.Windows.Reporting
{
    /// <summary>
    /// Conducts a collection of screens with exactly one active at a time. It also implements
    /// IHandle so it can receive project deactivation messages.
    /// </summary>
    public sealed class ReportManagerViewModel : Conductor<Screen>.Collection.OneActive, IHandle<ProjectDeactivatingEventArgs>
    {
        private readonly IEventAggregator eventAggregator;

        public ReportManagerViewModel()
        {
            this.eventAggregator = ServiceProvider.Current.GetExport<IEventAggregator>().Value;
        }

        public ReportViewModel SelectedReportViewModel
        {
            get
            {
                return ActiveItem as ReportViewModel;
            }
        }

        /// <summary>
        /// Opens a report of <paramref name="reportDescription"/> over <paramref name="dataContext"/> as a new tab, showing the
        /// report window when it isn't open; the caller activates the report returned.
        /// </summary>
        public ReportViewModel OpenReport(ReportDescription reportDescription, DataContext dataContext, IDictionary<string, object> parameters)
        {
            var reportViewModel = new ReportViewModel(reportDescription, dataContext, parameters);
            reportViewModel.PropertyChanged += OnReportPropertyChanged;
            Add(reportViewModel);
            if (!IsActive)
                ServiceProvider.Current.GetExport<IWindowManager>().Value.ShowWindow(this);
            return reportViewModel;
        }

        /// <summary>
        /// Opens one report per description; gives the last one opened, or null when there was none.
        /// </summary>
        public ReportViewModel OpenReport(IEnumerable<ReportDescription> reportDescriptions, DataContext dataContext, IDictionary<string, object> parameters)
        {
            return reportDescriptions.Select(d => OpenReport(d, dataContext, parameters)).ToList().LastOrDefault();
        }

        public void Add(Screen screen)
        {
            Items.Add(screen);
        }

        public void Remove(ReportViewModel reportViewModel)
        {
            reportViewModel.PropertyChanged -= OnReportPropertyChanged;
            DeactivateItem(reportViewModel, true);
        }

        public void ChangeHeader()
        {
            SelectedReportViewModel?.ChangeHeader();
        }

        /// <summary>
        /// Called only for ProjectDeactivatingEventArgs published on an event aggregator this
        /// instance is subscribed to.
        /// </summary>
        public void Handle(ProjectDeactivatingEventArgs message)
        {
            // The reports show the data of the project that closes.
            foreach (var report in Items.OfType<ReportViewModel>().ToList())
                Remove(report);
            TryClose();
        }

        public void Print()
        {
            SelectedReportViewModel?.Print();
        }

        public void ResetHeader()
        {
            SelectedReportViewModel?.ResetHeader();
        }

        public void Save()
        {
            SelectedReportViewModel?.Save();
        }

        public void ViewInBrowser()
        {
            SelectedReportViewModel?.ViewInBrowser();
        }

        protected override void OnActivate()
        {
            base.OnActivate();
            eventAggregator.Subscribe(this);
        }

        /// <summary>
        /// When close is true the conductor is being closed, not just deactivated.
        /// </summary>
        protected override void OnDeactivate(bool close)
        {
            base.OnDeactivate(close);
            if (close)
                eventAggregator.Unsubscribe(this);
        }

        private void OnReportPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A regenerated report of the selected tab changes what the window's commands act on.
            if (sender == SelectedReportViewModel)
                NotifyOfPropertyChange(() => SelectedReportViewModel);
        }
    }
}
