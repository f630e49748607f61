/*
 * Code-behind for a WPF user control; its only code is a constructor that loads the paired XAML
 * markup.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Wizards.TraverseWizard.Views
{
    /// <summary>
    /// Helmert2DCalculateView.xaml 的交互逻辑
    /// </summary>
    public partial class Helmert2DCalculateView : UserControl
    {
        public Helmert2DCalculateView()
        {
            this.InitializeComponent();
        }
    }
}
