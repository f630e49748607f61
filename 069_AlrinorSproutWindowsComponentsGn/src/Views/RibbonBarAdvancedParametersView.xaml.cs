/*
 * Code-behind for a ribbon bar user control whose constructor only loads its XAML-defined content,
 * adding no state or logic.
 */
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Gnss.Views
{
    /// <summary>
    /// Interaction logic for RibbonBarAdvancedParametersView.xaml
    /// </summary>
    public partial class RibbonBarAdvancedParametersView : UserControl
    {
        public RibbonBarAdvancedParametersView()
        {
            InitializeComponent();
        }
    }
}
