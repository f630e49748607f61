using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Wizards.SetsOfAnglesWizard.Views
{
    /// <summary>
    /// Interaction logic for ResultsView.xaml
    /// </summary>
    public partial class ResultsView : UserControl
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ResultsView"/> class.
        /// </summary>
        public ResultsView()
        {
            // Loads the markup; the XAML holds only an empty grid, so no results appear until
            // content is added.
            InitializeComponent();
        }
        #endregion
    }
}
