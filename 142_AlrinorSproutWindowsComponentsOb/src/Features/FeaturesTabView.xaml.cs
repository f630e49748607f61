/*
 * Code-behind for a WPF user control whose constructor only loads the layout defined in its XAML
 * through the generated InitializeComponent call.
 */
using Alrinor.Sprout.Windows.Components.Comparer;
using Alrinor.Sprout.Model;
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Features
{
    /// <summary>
    /// Interaction logic for FeaturesTabView.xaml
    /// </summary>
    public partial class FeaturesTabView : UserControl
    {
        public FeaturesTabView()
        {
            InitializeComponent();
        }
    }
}
