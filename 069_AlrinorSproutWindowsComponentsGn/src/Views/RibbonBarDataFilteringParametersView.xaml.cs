/*
 * Code-behind for a ribbon bar user control; the constructor only builds the XAML-defined content,
 * and the class holds no state or logic.
 */
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Gnss.Views
{
    /// <summary>
    /// Interaction logic for RibbonBarDataFilteringParametersView.xaml
    /// </summary>
    public partial class RibbonBarDataFilteringParametersView : UserControl
    {
        public RibbonBarDataFilteringParametersView()
        {
            InitializeComponent();
        }
    }
}
