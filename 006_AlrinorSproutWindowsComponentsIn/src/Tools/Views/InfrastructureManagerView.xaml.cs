/*
 * Code-behind for a WPF user control that registers its docking manager with two registries under
 * one fixed name.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Infrastructure.Tools.Views
{
    public partial class InfrastructureManagerView : UserControl
    {
        private const string DockingName = "InfrastructureManager";

        public InfrastructureManagerView()
        {
            // Runs first, so the XAML content is loaded before InfrastructureDockingManager is
            // registered below.
            InitializeComponent();
            Assembly.WindowPersistence.Register(InfrastructureDockingManager, DockingName);
            DockPaneManagerProvider.Instance.RegisterDocking(InfrastructureDockingManager, DockingName);
        }
    }
}
