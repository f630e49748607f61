namespace Alrinor.Sprout.Windows.Components.Flyouts.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// The interaction logic of EditLevelStaffCorrectionFlyoutView.xaml.
    /// </summary>
    public partial class EditLevelStaffCorrectionFlyoutView : UserControl
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the EditLevelStaffCorrectionFlyoutView class.
        /// </summary>
        public EditLevelStaffCorrectionFlyoutView()
        {
            // InitializeComponent loads the compiled XAML and wires its named elements and
            // handlers; nothing in the markup exists until it runs.
            this.InitializeComponent();
        }

        #endregion
    }
}
