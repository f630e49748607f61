using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Adjustment.Views
{
    /// <summary>
    ///     Interaction logic for GeneralSettingsView.xaml
    /// </summary>
    public partial class GeneralSettingsView : UserControl
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="GeneralSettingsView"/> class.
        /// </summary>
        public GeneralSettingsView()
        {
            // Loads the compiled layout for this view; the named controls declared in it are only
            // usable once this call has run.
            InitializeComponent();
        }
    }
}
