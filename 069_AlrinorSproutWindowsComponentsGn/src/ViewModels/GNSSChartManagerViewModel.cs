/*
 * Hosts a collection of chart screens, with one of them active at a time, and exposes which chart
 * is currently selected. Each screen passed to Add gets a PropertyChanged handler, and Remove
 * detaches it. An IsSelected change on a GNSSChartViewModel is relayed as a change of
 * SelectedGNSSChartViewModel. While active, the conductor is subscribed to the event aggregator,
 * and it closes itself when a project-deactivating message arrives.
 */
using System.ComponentModel;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Windows.Components.Gnss.ViewModels
{
    public sealed partial class GNSSChartManagerViewModel : Conductor<Screen>.Collection.OneActive, IHandle<ProjectDeactivatingEventArgs>
    {
        #region Fields

        private readonly IEventAggregator eventAggregator;

        #endregion

        #region Properties

        public GNSSChartViewModel SelectedGNSSChartViewModel
        {
            get
            {
                // Screens that are not charts are skipped, and the result is null when no chart is
                // selected.
                return Items.OfType<GNSSChartViewModel>().FirstOrDefault(i => i.IsSelected);
            }
        }

        #endregion

        #region Methods

        public void Add(Screen screen)
        {
            // Add accepts any Screen, but the handler reacts only to chart view models.
            screen.PropertyChanged += OnGNSSChartPropertyChanged;

            Items.Add(screen);
        }

        public void Handle(ProjectDeactivatingEventArgs message)
        {
            TryClose();
        }

        public void Remove(GNSSChartViewModel gnssChartViewModel)
        {
            Items.Remove(gnssChartViewModel);

            // The handler is detached so that a removed chart no longer raises selection
            // notifications here.
            gnssChartViewModel.PropertyChanged -= OnGNSSChartPropertyChanged;
        }

        #endregion

        #region Overrides of ScreenConductor<Screen>.Collection.OneActive

        protected override void OnActivate()
        {
            base.OnActivate();

            // Messages are handled only between activation and deactivation.
            this.eventAggregator.Subscribe(this);
        }

        protected override void OnDeactivate(bool close)
        {
            this.eventAggregator.Unsubscribe(this);

            base.OnDeactivate(close);
        }

        #endregion

        #region Methods

        private void OnGNSSChartPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var chartViewModel = sender as GNSSChartViewModel;

            if (chartViewModel == null)
            {
                return;
            }

            // Changes to other properties do not affect the selection.
            if (!string.Equals(e.PropertyName, "IsSelected"))
            {
                return;
            }

            NotifyOfPropertyChange("SelectedGNSSChartViewModel");
        }

        #endregion
    }
}
