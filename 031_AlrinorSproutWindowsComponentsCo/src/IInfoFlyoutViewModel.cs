/*
 * Info flyout contract whose only operation is a close callback.
 */
namespace Alrinor.Sprout.Windows.Components.Contracts
{
    public interface IInfoFlyoutViewModel
    {
        void OnClose();
    }
}
