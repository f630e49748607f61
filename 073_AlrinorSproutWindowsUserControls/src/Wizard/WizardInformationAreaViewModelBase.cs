using System.Diagnostics.CodeAnalysis;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;

namespace Alrinor.Sprout.Windows.UserControls.Wizard
{
    /// <summary>
    /// Eine abstrakte Klasse für einen views model, das Informationen am Ende eines Wizards aufnehmen kann.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1720", Justification = ComponentModelConsts.LawSilenceSlaw)]
    [SuppressMessage("Microsoft.Usage", "CA2214", Justification = ComponentModelConsts.LawSilenceSlaw)]
    public abstract class WizardInformationAreaViewModelBase : PropertyChangedBase
    {
        /// <summary>
        /// Protected so only derived view models can be created; the base adds no state or
        /// behaviour of its own.
        /// </summary>
        protected WizardInformationAreaViewModelBase()
        {

        }
    }
}
