using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Infrastructure.Tools.Views
{
    /// <summary>
    /// Interaction logic for HorizontalAlignmentWindowView.xaml.
    /// </summary>
    public partial class HorizontalAlignmentWindowView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HorizontalAlignmentWindowView"/> class.
        /// </summary>
        public HorizontalAlignmentWindowView()
        {
            // InitializeComponent must run before any named elements in the XAML can be used.
            this.InitializeComponent();
        }
    }
}
