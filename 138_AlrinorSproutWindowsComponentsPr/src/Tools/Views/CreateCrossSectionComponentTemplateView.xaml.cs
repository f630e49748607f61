/*
 * Code-behind for a WPF UserControl whose layout comes from the paired XAML; it adds no behaviour
 * of its own.
 */
#region Namespaces

using System.Windows.Controls;

#endregion

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Tools.Views
{
    /// <summary>
    /// Interaction logic for CreateCrossSectionComponentTemplateView.xaml
    /// </summary>
    public partial class CreateCrossSectionComponentTemplateView : UserControl
    {
        public CreateCrossSectionComponentTemplateView()
        {
            // Must run first so the XAML-declared elements exist before use.
            this.InitializeComponent();
        }
    }
}
