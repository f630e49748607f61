/*
 * Wizard page with a settable validity flag and calls to activate and deactivate it.
 */
namespace Alrinor.Sprout.Windows.Components.Contracts
{
    public interface IWizardScreen
    {
        bool IsPageValid { get; set; }

        void Activate();

        void Deactivate();
    }
}
