/*
 * Code-behind for a ribbon bar user control whose constructor only loads its XAML-defined content;
 * it holds no state or logic.
 */
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Gnss.Views
{
    /// <summary>
    /// Interaction logic for RibbonBarStrategyParametersView.xaml
    /// </summary>
    public partial class RibbonBarStrategyParametersView : UserControl
    {
        public RibbonBarStrategyParametersView()
        {
            InitializeComponent();
        }
    }
}
