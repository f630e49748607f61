namespace Alrinor.Sprout.Windows.Shell.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for EditProjectInformationView.xaml
    /// </summary>
    public partial class EditProjectInformationView : UserControl
    {
        /// <summary>
        /// CTOR
        /// </summary>
        public EditProjectInformationView()
        {
            // Loads the XAML layout; named elements stay null until this call has returned.
            this.InitializeComponent();
        }
    }
}
