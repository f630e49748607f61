/*
 * WPF user control whose code-behind only loads its XAML layout.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Data.Views
{
    /// <summary>
    /// Interaction logic for Bricsys247ImportNodeView.xaml
    /// </summary>
    public partial class Bricsys247ImportNodeView : UserControl
    {
        public Bricsys247ImportNodeView()
        {
            // Builds the elements declared in XAML; the constructor adds no further logic.
            InitializeComponent();
        }
    }
}
