/*
 * Code-behind for a WPF user control that only loads its XAML; the markup carries all of its
 * content.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Wizards.ShiftRotateScaleWizard.Views
{
    /// <summary>
    ///     Interaction logic for WizardPageResultsView.xaml
    /// </summary>
    public partial class WizardPageResultsView : UserControl
    {
        #region Constructors

        public WizardPageResultsView()
        {
            // Creates the element tree the XAML declares.
            InitializeComponent();
        }

        #endregion
    }
}
