using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.MultiEdits
{
    /// <summary>
    /// Interaction logic for ChangeOffsetView.xaml
    /// </summary>
    public partial class ChangeOffsetView
    {
        /// <summary>Initializes a new instance of the <see cref="ChangeOffsetView"/> class.
        /// </summary>
        public ChangeOffsetView()
        {
            // Loads the XAML, which declares the markup for this view.
            this.InitializeComponent();
        }
    }
}
