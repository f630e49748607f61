using Caliburn.Micro;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Windows.Components.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
    /// <summary>
    /// Defines the view model for the GNSS rtk rover info flyout view.
    /// </summary>
    public sealed class GNSSRtkRoverInfoFlyoutViewModel : Screen, IInfoFlyoutViewModel
    {
        private readonly IGNSSRtkRoverInfo gnssRtkRoverInfo;

        /// <summary>
        /// The value is null until the first activation outside design mode.
        /// </summary>
        private GNSSRtkRoverInfoGridViewModel gnssRtkRoverInfoGridViewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSRtkRoverInfoFlyoutViewModel"/> class.
        /// </summary>
        /// <param name="gnssRtkRoverInfo">The GNSS rtk rover information.</param>
        public GNSSRtkRoverInfoFlyoutViewModel(IGNSSRtkRoverInfo gnssRtkRoverInfo)
        {
            this.gnssRtkRoverInfo = gnssRtkRoverInfo;
        }

        /// <summary>
        /// Gets the GNSS rtk rover info grid view model.
        /// </summary>
        public GNSSRtkRoverInfoGridViewModel GNSSRtkRoverInfoGridViewModel => this.gnssRtkRoverInfoGridViewModel;

        /// <summary>
        /// This method is called when it gets closed.
        /// </summary>
        void IInfoFlyoutViewModel.OnClose()
        {
        }

        /// <summary>
        /// On activation handler.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();

            // do not use the using keyword!
            // do not introduce a using statement in this statement block!
            BusyTicket busyTicket = BusyManager.Instance.GetTicket(this.GetType(), Properties.Resources.EnteringRTKOverview);
            // The try/finally disposes the busy ticket even when Initialize throws, and the
            // null-conditional call tolerates GetTicket returning null.
            try
            {
                this.Initialize();
            }
            finally
            {
                // do not introduce a using statement!
                busyTicket?.Dispose();
            }
        }

        private void Initialize()
        {
            // At design time no grid view model is created, so GNSSRtkRoverInfoGridViewModel stays
            // null for the designer.
            if (Execute.InDesignMode)
            {
                return;
            }

            // A new grid view model is built on every activation, replacing any earlier one. The
            // notification lets the view rebind to the new instance.
            this.gnssRtkRoverInfoGridViewModel = new GNSSRtkRoverInfoGridViewModel(this.gnssRtkRoverInfo);
            this.NotifyOfPropertyChange("GNSSRtkRoverInfoGridViewModel");
        }
    }
}
