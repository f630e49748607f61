/*
 * Code-behind for a ribbon group whose content is declared in its paired markup; the constructor
 * only loads that markup.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Windows.Components.Infrastructure.Tools.ViewModels;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Infrastructure.RibbonTabs
{
    /// <summary>
    /// Interaction logic for RibbonTabAlignmentGroupView.xaml
    /// </summary>
    public partial class RibbonTabAlignmentGroupView
    {
        public RibbonTabAlignmentGroupView()
        {
            // The generated InitializeComponent builds the markup's elements; without it the view
            // stays empty.
            InitializeComponent();
        }
    }
}
