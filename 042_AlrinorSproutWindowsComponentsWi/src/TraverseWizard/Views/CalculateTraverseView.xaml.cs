/*
 * WPF code-behind whose only work is loading this control's XAML markup at construction.
 */
namespace Alrinor.Sprout.Windows.Components.Wizards.TraverseWizard.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for CalculateTraverseView.xaml
    /// </summary>
    public partial class CalculateTraverseView : UserControl
    {
        public CalculateTraverseView()
        {
            // Without this call the XAML-declared content is never built.
            this.InitializeComponent();
        }
    }
}
