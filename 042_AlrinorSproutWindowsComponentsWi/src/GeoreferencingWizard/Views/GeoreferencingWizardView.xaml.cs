namespace Alrinor.Sprout.Windows.Components.Wizards.GeoreferencingWizard.Views
{
    /// <summary>
    /// Interaction logic for GeoreferencingWizardView.xaml.
    /// </summary>
    public partial class GeoreferencingWizardView
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GeoreferencingWizardView"/> class.
        /// </summary>
        public GeoreferencingWizardView()
        {
            // Loads the view defined in the matching XAML; the control has no content until this
            // call.
            this.InitializeComponent();
        }

        #endregion
    }
}
