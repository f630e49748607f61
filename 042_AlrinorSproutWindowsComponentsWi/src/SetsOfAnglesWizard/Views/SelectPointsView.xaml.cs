using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Wizards.SetsOfAnglesWizard.Views
{
    /// <summary>
    /// Interaction logic for SelectPointsView.xaml
    /// </summary>
    public partial class SelectPointsView : UserControl
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectPointsView"/> class.
        /// </summary>
        public SelectPointsView()
        {
            // Loads the markup, which names the setup presenter and the points grid as fields for
            // the view model binding.
            InitializeComponent();
        }
        #endregion
    }
}
