/*
 * Code-behind for a WPF UserControl whose layout comes from its XAML markup.
 */
#region Namespaces

using System.Windows.Controls;

#endregion

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Tools.Views
{
    /// <summary>
    /// Interaction logic for CreateAlignmentView.xaml
    /// </summary>
    public partial class CreateAlignmentView : UserControl
    {
        public CreateAlignmentView()
        {
            // Loads the XAML content; without it the control would be empty.
            InitializeComponent();
        }
    }
}
