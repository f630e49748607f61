/*
 * Contract for a flyout view model that exposes accept and cancellation commands and a HasErrors
 * flag.
 */
using System.Windows.Input;

namespace Alrinor.Sprout.Windows.Components.Contracts
{
    public interface IConditionalAcceptFlyoutViewModel
    {
        ICommand AcceptCommand { get; }

        ICommand CancellationCommand { get; }

        bool HasErrors { get; }
    }
}
