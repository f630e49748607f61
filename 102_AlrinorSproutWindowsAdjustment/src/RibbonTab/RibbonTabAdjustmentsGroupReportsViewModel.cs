/*
 * Defines the second group, at position 20, of the "Adjustments" ribbon tab. It is exported as a
 * RibbonGroupViewModel and declared as a Caliburn.Micro handler of project activation and
 * deactivation messages. Its constructor keeps the injected event aggregator, and CanCreateReport
 * reports true whatever value is set.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Configuration;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Interactivity.Events;
using Alrinor.Sprout.Persistence;
using NLog;
using System.ComponentModel.Composition;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Adjustment.RibbonTab
{
    [SproutExport(typeof(RibbonGroupViewModel))]
    [RibbonGroupPosition(GroupPosition = 20, TabName = "Adjustments")]
    public class RibbonTabAdjustmentsGroupReportsViewModel : RibbonGroupViewModel, IHandle<ProjectActivatedEventArgs>, IHandle<ProjectDeactivatedEventArgs>
    {
        private readonly IEventAggregator eventAggregator;
        private ProjectPerspective currentPerspective;
        private bool canCreateReport;
        private AdjustmentResult currentAdjustmentResult;

        /// <summary>
        /// MEF invokes this with the event aggregator during composition. Nothing else is set here,
        /// so currentPerspective and currentAdjustmentResult start as null and canCreateReport as
        /// false.
        /// </summary>
        [ImportingConstructor]
        public RibbonTabAdjustmentsGroupReportsViewModel(IEventAggregator eventAggregator)
        {
            this.eventAggregator = eventAggregator;
        }

        /// <summary>
        /// Unlike the adjustment group's properties, this setter is public. The getter still
        /// ignores the canCreateReport field and returns true.
        /// </summary>
        public bool CanCreateReport
        {
            get { return true; }
            set { }
        }

        public void Handle(ProjectDeactivatedEventArgs message)
        {
        }

        public void Handle(ModelChangedEventArgs message)
        {
        }

        public void Handle(ProjectActivatedEventArgs message)
        {
        }

        public void OpenReportDialog()
        {
        }

        private void CanCreateReportChanged()
        {
        }

        private void OnProjectSelectionChanged(object o, SelectionChangedEventArgs v)
        {
        }
    }
}
