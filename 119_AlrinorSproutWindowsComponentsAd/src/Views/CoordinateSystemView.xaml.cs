using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Adjustment.Views
{
    /// <summary>
    ///     Interaction logic for CoordinateSystemView.xaml
    /// </summary>
    public partial class CoordinateSystemView : UserControl
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="CoordinateSystemView"/> class.
        /// </summary>
        public CoordinateSystemView()
        {
            // Loads the compiled layout for this view; the named elements declared in it stay
            // unset until this call has run.
            InitializeComponent();
        }
    }
}
