/*
 * Minimal flyout contract with one callback for cancel and one for OK.
 */
namespace Alrinor.Sprout.Windows.Components.Contracts
{
    public interface IFlyoutViewModel
    {
        void OnCancel();

        void OnOk();
    }
}
