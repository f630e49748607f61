/*
 * Code-behind for a user control whose constructor only builds the content declared in its XAML
 * markup.
 */
namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager.Views
{
    using System.Windows.Controls;

    public partial class CreateCscsFieldFileView : UserControl
    {
        public CreateCscsFieldFileView()
        {
            // Required to initialize variables
            InitializeComponent();
        }
    }
}
