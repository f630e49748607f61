/*
 * Code-behind for the road ribbon group; all its content comes from the paired markup, loaded in
 * the constructor.
 */
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Windows.Components.Infrastructure.Tools.ViewModels;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Geomatics.Infrastructure;

namespace Alrinor.Sprout.Windows.Components.Infrastructure.RibbonTabs
{
    /// <summary>
    /// Interaction logic for RibbonTabRoadGroupView.xaml
    /// </summary>
    public partial class RibbonTabRoadGroupView
    {
        public RibbonTabRoadGroupView()
        {
            // Must run in the constructor, or the markup's controls and bindings are never
            // created.
            InitializeComponent();
        }
    }
}
