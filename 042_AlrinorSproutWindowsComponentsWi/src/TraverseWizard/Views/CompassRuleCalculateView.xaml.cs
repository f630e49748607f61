/*
 * WPF code-behind for the compass rule calculate view, adding no behaviour beyond loading its
 * markup.
 */
namespace Alrinor.Sprout.Windows.Components.Wizards.TraverseWizard.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for CompassRuleCalculateView.xaml
    /// </summary>
    public partial class CompassRuleCalculateView : UserControl
    {
        public CompassRuleCalculateView()
        {
            // Builds the elements declared in the matching XAML file.
            this.InitializeComponent();
        }
    }
}
