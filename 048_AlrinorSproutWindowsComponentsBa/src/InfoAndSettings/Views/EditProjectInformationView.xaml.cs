namespace Alrinor.Sprout.Windows.Components.Backstage.InfoAndSettings.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for EditProjectInformationView.xaml
    /// </summary>
    public partial class EditProjectInformationView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EditProjectInformationView"/> class.
        /// </summary>
        public EditProjectInformationView()
        {
            // Loads the XAML layout; the view holds no code-behind logic, so bindings and
            // behaviour come from the markup and its data context.
            this.InitializeComponent();
        }
    }
}
