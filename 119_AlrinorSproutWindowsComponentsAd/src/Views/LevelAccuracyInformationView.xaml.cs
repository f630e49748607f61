using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Adjustment.Views
{
    /// <summary>
    ///     Interaction logic for LevelAccuracyInformationView.xaml
    /// </summary>
    public partial class LevelAccuracyInformationView : UserControl
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="LevelAccuracyInformationView"/> class.
        /// </summary>
        public LevelAccuracyInformationView()
        {
            // Builds the levelling accuracy layout from its compiled markup; the named elements
            // are unset until this call returns.
            InitializeComponent();
        }
    }
}
