/*
 * Code-behind for a WPF user control; it only loads the content declared in its XAML.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;


namespace Alrinor.Sprout.Windows.Components.Data.Views
{
    /// <summary>
    /// Interaction logic for ProgressView.xaml
    /// </summary>
    public partial class ProgressView : UserControl
    {
        public ProgressView()
        {
            // Without this call, the content declared in the XAML is never created.
            InitializeComponent();
        }
    }
}
