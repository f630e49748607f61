using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Infrastructure.Tools.Views
{
    /// <summary>
    /// Interaction logic for VerticalAlignmentWindowView.xaml.
    /// </summary>
    public partial class VerticalAlignmentWindowView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VerticalAlignmentWindowView"/> class.
        /// </summary>
        public VerticalAlignmentWindowView()
        {
            // InitializeComponent must run before any named elements in the XAML can be used.
            this.InitializeComponent();
        }
    }
}
