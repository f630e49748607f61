/*
 * Code-behind for a WPF user control with no logic of its own; everything it shows and binds comes
 * from its XAML.
 */
#region Using Directives

using Alrinor.Sprout.Windows.Controls.Primitives;
using System.Windows.Controls;

#endregion

namespace Alrinor.Sprout.Windows.Components.Wizards.ShiftRotateScaleWizard.Views
{
    /// <summary>
    /// Interaction logic for WizardPageMatchPointsView.xaml
    /// </summary>
    public partial class WizardPageMatchPointsView : UserControl
    {
        #region Constructors

        public WizardPageMatchPointsView()
        {
            // Loads the XAML markup into this instance; any code added to the constructor must
            // come after this call.
            InitializeComponent();
        }

        #endregion
    }
}
