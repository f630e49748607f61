using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Windows.Events;
using System;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.Views
{
    /// <summary>
    ///     Interaction logic for GNSSManagerDockingView.xaml
    /// </summary>
    public partial class GNSSManagerDockingView
    {
        #region Constructors

        /// <summary>
        /// Registers the docking control under its key for saving and restoring, then waits for a
        /// layout load before registering panes, because the panes are registered only from that
        /// handler.
        /// </summary>
        public GNSSManagerDockingView()
        {
            InitializeComponent();

            // Register the docking manager with the assembly window persistence. 
#if OTHER_DOMAIN_VERSION
            Assembly.WindowPersistence.Register(this.GNSSManagerDocking, Constants.GNSSManagerDockingKey);
#endif
            // Subscribe after registering, so the load that follows registration reaches this
            // handler.
            Assembly.WindowPersistence.DockingLayoutLoaded += OnDockingLayoutLoaded;
        }

        #endregion Constructors

        /// <summary>
        /// Registers both panes at most once per load, then unsubscribes. An empty key means the
        /// default layout is being used, and panes are registered then too.
        /// </summary>
        private void OnDockingLayoutLoaded(object sender, DockingLayoutLoadedEventArgs e)
        {
            // If the empty string is returned, that is fine. It just means we are reverting to the default config. 
            if (string.IsNullOrEmpty(e.DockingKey))
            {
                // Register the Property Grid pane.
#if OTHER_DOMAIN_VERSION
                DockPaneManagerProvider.Instance.RegisterPane(
                    this.GNSSManagerPropertyGrid, Constants.GNSSManagerPropertyGridKey, false, false);
#endif

                // Register the Tool pane.
#if OTHER_DOMAIN_VERSION
                DockPaneManagerProvider.Instance.RegisterPane(
                    this.GNSSManagerToolViewModel, Constants.GNSSManagerToolViewkey, false, false);
#endif

                // Unsubscribe the handler since we registered what we needed when there is no config. 
                Assembly.WindowPersistence.DockingLayoutLoaded -= OnDockingLayoutLoaded;
            }
            else
            {
                // Only respond to the Docking Layout that we formatted and for the correct manager if the docking key given was not empty. 
                if (!string.Equals(e.DockingKey, Constants.GNSSManagerDockingKey))
                {
                    // A layout for another docking key leaves the handler subscribed, so a later
                    // load of this manager's layout can still register the panes.
                    return;
                }

                // Register the Property Grid pane.
#if OTHER_DOMAIN_VERSION
                DockPaneManagerProvider.Instance.RegisterPane(
                    this.GNSSManagerPropertyGrid, Constants.GNSSManagerPropertyGridKey, false, false);
#endif

                // Register the Tool pane.
#if OTHER_DOMAIN_VERSION
                DockPaneManagerProvider.Instance.RegisterPane(
                    this.GNSSManagerToolViewModel, Constants.GNSSManagerToolViewkey, false, false);
#endif

                // Unsubscribe the handler since we registered what we needed. 
                Assembly.WindowPersistence.DockingLayoutLoaded -= OnDockingLayoutLoaded;
            }
        }
    }
}
