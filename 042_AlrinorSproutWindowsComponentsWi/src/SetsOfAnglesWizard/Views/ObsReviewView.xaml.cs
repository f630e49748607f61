using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Wizards.SetsOfAnglesWizard.Views
{
    /// <summary>
    /// Interaction logic for ObsReviewView.xaml
    /// </summary>
    public partial class ObsReviewView : UserControl
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ObsReviewView"/> class.
        /// </summary>
        public ObsReviewView()
        {
            // Loads the markup; the grid in the XAML is empty, so this view shows nothing by
            // itself.
            InitializeComponent();
        }
        #endregion
    }
}
