/*
 * Code-behind for a WPF user control whose only logic is loading its XAML layout.
 */
namespace Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.ForwardIntersection.Views
{
    using Caliburn.Micro;
    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.ForwardIntersection.ViewModels;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for ComputeForwardIntersectionWindowView.xaml
    /// </summary>
    public partial class ComputeForwardIntersectionWindowView : UserControl
    {
        public ComputeForwardIntersectionWindowView()
            : base()
        {
            // Builds the visual tree declared in the XAML; without this call the view stays empty.
            InitializeComponent();
        }
    }
}
