/*
 * Code-behind for the wizard's calculation page. The constructor builds the XAML layout through
 * InitializeComponent, so controls and bindings are defined in the markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Wizards.LevelLineProcessingWizard.Views
{
    /// <summary>
    /// Interaction logic for WizardPageCalculationView.xaml
    /// </summary>
    public partial class WizardPageCalculationView : UserControl
    {
        #region Constructors

        /// <summary>
        /// WizardPageCalculationView
        /// </summary>
        public WizardPageCalculationView()
        {
            this.InitializeComponent();
        }

        #endregion Constructors
    }
}
