using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Caliburn.Micro;
using Alrinor.Sprout.Windows.Commands;
using Alrinor.Sprout.Windows.Environment;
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
        }

        public ReportViewModel SelectedReportViewModel
        {
            get
            {
                return null;
            }
        }

        public void Add(Screen screen)
        {
        }

        public void Remove(ReportViewModel reportViewModel)
        {
        }

        public void ChangeHeader()
        {
        }

        /// <summary>
        /// Called only for ProjectDeactivatingEventArgs published on an event aggregator this
        /// instance is subscribed to.
        /// </summary>
        public void Handle(ProjectDeactivatingEventArgs message)
        {
        }

        public void Print()
        {
        }

        public void ResetHeader()
        {
        }

        public void Save()
        {
        }

        public void ViewInBrowser()
        {
        }

        protected override void OnActivate()
        {
        }

        /// <summary>
        /// When close is true the conductor is being closed, not just deactivated.
        /// </summary>
        protected override void OnDeactivate(bool close)
        {
        }

        private void OnReportPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }
    }
}
