/*
 * Links the docking control to the assembly's window persistence under the manager's display name.
 * Whenever a docking layout loads for that key, or for no key, it registers the property grid and
 * the two field-file panes with the dock pane manager. The constructor subscribes to layout loads,
 * Loaded resubscribes, and Unloaded unsubscribes, so the handler stays attached only while the
 * view is loaded.
 */
#region

using Alrinor.Sprout.Windows.Events;
using System.Windows.Controls;

#endregion

namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager.Views
{
    /// <summary>
    ///     Interaction logic for CoordinateSystemManagerDockingView.xaml
    /// </summary>
    public partial class CoordinateSystemManagerDockingView
    {
        public CoordinateSystemManagerDockingView()
        {
            // This must run first: it creates the named elements such as
            // CoordinateSystemManagerDocking, which are passed to Register and RegisterPane.
            this.InitializeComponent();

            Assembly.WindowPersistence.Register(this.CoordinateSystemManagerDocking,
                Alrinor.Sprout.Windows.Components.Tools.Properties.Resources.CSysManager_DisplayName);

            (Assembly.WindowPersistence as IWindowPersistence).DockingLayoutLoaded += this.OnDockingLayoutLoaded;

            // The handler is removed before it is added because the constructor already
            // subscribed. Without the removal, the first load would attach it twice and the panes
            // would be registered twice for each layout load.
            this.Loaded += (s, args) =>
            {
                (Assembly.WindowPersistence as IWindowPersistence).DockingLayoutLoaded -= this.OnDockingLayoutLoaded;
                (Assembly.WindowPersistence as IWindowPersistence).DockingLayoutLoaded += this.OnDockingLayoutLoaded;
            };
            this.Unloaded += (s, args) =>
                (Assembly.WindowPersistence as IWindowPersistence).DockingLayoutLoaded -= this.OnDockingLayoutLoaded;
        }

        private void OnDockingLayoutLoaded(object sender, DockingLayoutLoadedEventArgs e)
        {
            // An empty key counts as a load for every window. Otherwise the key must equal the
            // display name passed to Register above; a layout loaded under any other key skips the
            // registration.
            if (string.IsNullOrEmpty(e.DockingKey) ||
                string.Equals(e.DockingKey, Alrinor.Sprout.Windows.Components.Tools.Properties.Resources.CSysManager_DisplayName))
            {
                DockPaneManagerProvider.Instance.RegisterPane(this.CsysMgrPropertyGrid,
                    Alrinor.Sprout.Windows.Components.Tools.Properties.Resources.CSysManager_PropertyGrid, false, false);

                DockPaneManagerProvider.Instance.RegisterPane(this.CreateGeoidFieldFile,
                    Alrinor.Sprout.Windows.Components.Tools.Properties.Resources.DockPane_GeoidFieldFilePane, false, false);
                DockPaneManagerProvider.Instance.RegisterPane(this.CreateCscsFieldFile,
                    Alrinor.Sprout.Windows.Components.Tools.Properties.Resources.DockPane_CscsFieldFilePane, false, false);
            }
        }
    }
}
