/*
 * Code-behind for a WPF UserControl; the paired XAML supplies all of its visual content.
 */
#region Namespaces

using System.Windows.Controls;

#endregion

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Tools.Views
{
    /// <summary>
    /// Interaction logic for CreateCrossSectionTemplateView.xaml
    /// </summary>
    public partial class CreateCrossSectionTemplateView : UserControl
    {
        public CreateCrossSectionTemplateView()
        {
            // Loads that XAML so the control is not empty when shown.
            InitializeComponent();
        }
    }
}
