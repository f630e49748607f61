namespace Alrinor.Sprout.Windows.Components.Flyouts.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// EditSpecialCodeExpressionFlyoutView
    /// </summary>
    public partial class EditSpecialCodeExpressionFlyoutView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EditSpecialCodeExpressionFlyoutView"/> class.
        /// </summary>
        public EditSpecialCodeExpressionFlyoutView()
        {
            // Loads the markup for the expression editor; code touching named elements is only
            // valid after this line.
            this.InitializeComponent();
        }
    }
}
