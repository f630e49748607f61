/*
 * Code-behind for the wizard's result page. Construction only calls InitializeComponent to build
 * the XAML-declared controls, leaving layout and bindings to the markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Wizards.LevelLineProcessingWizard.Views
{
    /// <summary>
    /// Interaction logic for WizardPageResultView.xaml
    /// </summary>
    public partial class WizardPageResultView : UserControl
    {
        #region Constructors

        /// <summary>
        /// WizardPageResultView
        /// </summary>
        public WizardPageResultView()
        {
            this.InitializeComponent();
        }

        #endregion Constructors
    }
}
