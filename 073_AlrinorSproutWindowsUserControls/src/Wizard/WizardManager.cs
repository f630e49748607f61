using System.Diagnostics.CodeAnalysis;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Contracts;

namespace Alrinor.Sprout.Windows.UserControls.Wizard
{
    /// <summary>
    /// Verwaltet die Anzeige assistentgeführter Abläufe (=Wizard).
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1060", Justification = ComponentModelConsts.LawSilenceSlaw)]
    public abstract class WizardManager
    {
        /// <summary>
        /// Zeigt einen Wizard an.
        /// </summary>
        /// <param name="model">ViewModel über das der Wizard gerendert werden soll.</param>
        public static void Show(WizardViewModelBase model)
        {
            // The window manager is resolved from the IoC container on each call; it must be
            // registered before any wizard is shown, or IoC.Get fails.
            IoC.Get<ComponentModel.Contracts.ISproutWindowManager>().ShowRadWindow(model, ComponentModel.DialogStyle.Default, null, true);
        }
    }
}
