/*
 * A named flyout item built on the Caliburn.Micro screen lifecycle (activate, deactivate, guard
 * close, close). It adds OK and cancel callbacks and an Apply operation.
 */
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;

namespace Alrinor.Sprout.Windows.Components.Contracts
{
    public interface IFlyoutItemViewModel : IFlyoutViewModel, IScreen, IHaveDisplayName, IHaveImageKey, IActivate, IDeactivate, IGuardClose, IClose, INotifyPropertyChangedEx
    {
        string Name { get; }

        void Apply();
    }
}
