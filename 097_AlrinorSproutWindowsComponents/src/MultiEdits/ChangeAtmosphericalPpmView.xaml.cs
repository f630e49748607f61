/*
 * Code-behind for a WPF view; the constructor loads its XAML-defined content through the generated
 * InitializeComponent method.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.MultiEdits
{
    /// <summary>
    /// Interaction logic for ChangeAtmosphericalPpmView.xaml
    /// </summary>
    public partial class ChangeAtmosphericalPpmView
    {
        public ChangeAtmosphericalPpmView()
        {
            this.InitializeComponent();
        }
    }
}
