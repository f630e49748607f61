/*
 * Item that can open a wizard, with a settable CanOpenWizard flag.
 */
namespace Alrinor.Sprout.Windows.Components.Contracts
{
    public interface IWizardItem
    {
        bool CanOpenWizard { get; set; }

        void OpenWizard();
    }
}
