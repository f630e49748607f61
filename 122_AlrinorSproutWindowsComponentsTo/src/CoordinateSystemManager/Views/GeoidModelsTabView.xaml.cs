/*
 * Code-behind for a tab view whose constructor only loads the layout declared in its XAML.
 */
namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager.Views
{
    using System.Windows.Controls;

    public partial class GeoidModelsTabView
    {
        public GeoidModelsTabView()
        {
            // Required to initialize variables
            InitializeComponent();
        }
    }
}
