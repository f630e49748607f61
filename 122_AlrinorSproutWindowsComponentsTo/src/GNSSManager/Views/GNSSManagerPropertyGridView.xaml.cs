/*
 * Code-behind whose constructor only builds the elements declared in the view's XAML. This partial
 * class adds no behavior of its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.Views
{
    /// <summary>
    ///     Interaction logic for GNSSManagerPropertyGridView.xaml
    /// </summary>
    public partial class GNSSManagerPropertyGridView
    {
        public GNSSManagerPropertyGridView()
        {
            InitializeComponent();
        }
    }
}
