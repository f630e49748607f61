using Caliburn.Micro;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.Tools.GNSSManager.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.ViewModels
{
    /// <summary>
    /// Conductor for the GNSS Manager docking panes. AllActive keeps the object inspector, property
    /// grid and activity view active together, so all three follow this screen's activation.
    /// </summary>
    public sealed class GNSSManagerDockingViewModel : Conductor<Screen>.Collection.AllActive
    {
        private readonly Screen gnssManagerObjectInspectorViewModel;
        private readonly Screen gnssManagerPropertyGridViewModel;
        private Screen gnssManagerToolViewModel;

        internal GNSSManagerDockingViewModel(GNSSManagerContext gnssManagerContext)
        {
            gnssManagerObjectInspectorViewModel = new GNSSManagerObjectInspectorViewModel(gnssManagerContext);
            gnssManagerPropertyGridViewModel = new GNSSManagerPropertyGridViewModel(gnssManagerContext);
            GNSSManagerToolViewModel = new GNSSManagerActivityToolViewModel(gnssManagerContext);

            this.Items.Add(GNSSManagerObjectInspector);
            this.Items.Add(GNSSManagerPropertyGrid);
            // Adding to Items is what lets the conductor activate and deactivate each pane along
            // with this one.
            this.Items.Add(GNSSManagerToolViewModel);
        }

        public Screen GNSSManagerObjectInspector
        {
            get
            {
                return gnssManagerObjectInspectorViewModel;
            }
        }

        public Screen GNSSManagerPropertyGrid
        {
            get
            {
                return gnssManagerPropertyGridViewModel;
            }
        }

        public Screen GNSSManagerToolViewModel
        {
            get
            {
                return gnssManagerToolViewModel;
            }
            set
            {
                gnssManagerToolViewModel = value;
            }
        }

        protected override void OnActivate()
        {
            base.OnActivate();

#if OTHER_DOMAIN_VERSION
            ((IWindowPersistence)Assembly.WindowPersistence).LoadDockingLayout(WindowPersistenceIds.GlobalNavSatDockingPanes);
#endif
        }

        protected override void OnDeactivate(bool close)
        {
            // The property grid is hidden silently before the layout is saved, so it is stored as
            // hidden and does not reappear when another screen restores the layout.
#if OTHER_DOMAIN_VERSION
            DockPaneManagerProvider.Instance.SetSilentPaneVisibility(PaneIds.PropertyGrid, false);
#endif
#if OTHER_DOMAIN_VERSION
            ((IWindowPersistence)Assembly.WindowPersistence).SaveDockingLayout(WindowPersistenceIds.GlobalNavSatDockingPanes);
#endif

            // Base deactivation runs last, after the layout is saved, so the panes are still
            // conducted while their state is captured.
            base.OnDeactivate(close);
        }
    }
}
