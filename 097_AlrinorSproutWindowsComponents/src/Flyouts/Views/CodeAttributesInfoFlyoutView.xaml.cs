namespace Alrinor.Sprout.Windows.Components.Flyouts.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// A CodeAttributesInfoFlyoutView
    /// </summary>
    public partial class CodeAttributesInfoFlyoutView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CodeAttributesInfoFlyoutView"/> class.
        /// </summary>
        public CodeAttributesInfoFlyoutView()
        {
            // Loads this panel's layout from XAML; named elements are null before this call
            // returns.
            InitializeComponent();
        }
    }
}
