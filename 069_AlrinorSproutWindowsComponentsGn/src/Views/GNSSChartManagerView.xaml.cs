/*
 * Code-behind for a user control that loads its XAML-defined content, then hands its docking
 * manager element to a shared provider during initialization.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Alrinor.Sprout.Windows;

namespace Alrinor.Sprout.Windows.Components.Gnss.Views
{
    /// <summary>
    /// Interaction logic for GNSSChartManagerView.xaml
    /// </summary>
    public partial class GNSSChartManagerView : UserControl
    {
        public GNSSChartManagerView()
        {
            InitializeComponent();
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            // Called after base initialization, when the named docking manager field is set, so it
            // is registered under the key "GNSSChart".
            DockPaneManagerProvider.Instance.RegisterDocking(GNSSChartDockingManager, "GNSSChart");
        }
    }
}
