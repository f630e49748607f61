/*
 * Code-behind for the wizard's root view. Its constructor only builds the XAML-defined content
 * through InitializeComponent, so any behaviour comes from that markup.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Wizards.LevelLineProcessingWizard.Views
{
    /// <summary>
    /// Class LevelLineProcessingWizardView.
    /// </summary>
    public partial class LevelLineProcessingWizardView : UserControl
    {
        #region Constructors

        /// <summary>
        /// LevelLineProcessingWizardView
        /// </summary>
        public LevelLineProcessingWizardView()
        {
            InitializeComponent();
        }

        #endregion Constructors
    }
}
