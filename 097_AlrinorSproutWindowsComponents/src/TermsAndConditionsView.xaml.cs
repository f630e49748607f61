namespace Alrinor.Sprout.Windows.Components
{
    /// <summary>
    /// Interaction logic for TermsAndConditionsView.xaml
    /// </summary>
    public partial class TermsAndConditionsView
    {
        public TermsAndConditionsView()
        {
            // Caliburn.Micro binds the Accept and Deny buttons to view-model methods by name.
            this.InitializeComponent();
        }
    }
}
