using System.Windows;
using System.Windows.Controls;

using Caliburn.Micro;

using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geomatics.Contracts.Tps;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Windows.Components.Wizards.SetsOfAnglesWizard.Views;
using Alrinor.Sprout.Windows.UserControls;
using Alrinor.Sprout.Windows.UserControls.Wizard;

using NLog;

namespace Alrinor.Sprout.Windows.Components.Wizards.SetsOfAnglesWizard.ViewModels
{
    /// <summary>
    /// Observation review view model.
    /// </summary>
    internal sealed partial class ObsReviewViewModel : WizardPageViewModelBase
    {
    }
}
