using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Wizards.MeasureForesightWizard.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Wizards.MeasureForesightWizard.Views
{
    /// <summary>Interaction logic for WizardPageSettingsView.xaml</summary>
    public partial class WizardPageSettingsView : UserControl
    {
        /// <summary>Initializes a new instance of the <see cref="WizardPageSettingsView" /> class.</summary>
        public WizardPageSettingsView()
        {
            // Builds the elements declared in the XAML, including TPSInstrumentSetup and the two
            // foresight buttons. Anything that touches those named elements has to run after this
            // call, or it will find them null.
            InitializeComponent();
        }
    }
    //end of class
}
//end of namespace
