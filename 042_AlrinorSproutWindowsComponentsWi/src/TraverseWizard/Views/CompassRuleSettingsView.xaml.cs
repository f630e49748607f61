using System.Windows;
using System.Windows.Controls;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Windows.Components.Wizards.TraverseWizard.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Wizards.TraverseWizard.Views
{
    /// <summary>
    /// The compass rule settings view.
    /// </summary>
    public partial class CompassRuleSettingsView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CompassRuleSettingsView"/> class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CompassRuleSettingsView() 
        { }
    }
}
