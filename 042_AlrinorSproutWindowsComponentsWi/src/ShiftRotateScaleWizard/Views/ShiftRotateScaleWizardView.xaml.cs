/*
 * Code-behind for a WPF user control whose layout and bindings are declared entirely in XAML; the
 * constructor only loads that markup.
 */
#region Using Directives

using Alrinor.Sprout.Windows.Controls.Behaviors;
using System.Windows;
using System.Windows.Controls;

#endregion

namespace Alrinor.Sprout.Windows.Components.Wizards.ShiftRotateScaleWizard.Views
{
    /// <summary>
    /// Interaction logic for ShiftRotateScaleWizardView.xaml
    /// </summary>
    public partial class ShiftRotateScaleWizardView : UserControl
    {
        #region Constructions

        public ShiftRotateScaleWizardView()
        {
            // Builds the elements declared in the XAML, so named elements stay null until this
            // call returns.
            InitializeComponent();
        }
        #endregion
    }
}
