/*
 * Contract for a dockable Caliburn.Micro screen that states its initial DockPosition.
 */
using System.ComponentModel;
using Caliburn.Micro;

namespace Alrinor.Sprout.ComponentModel;

public interface IDockableProvider : IScreen, IHaveDisplayName, IHaveImageKey, IActivate, IDeactivate, IGuardClose, IClose,
    INotifyPropertyChangedEx, INotifyPropertyChanged, IViewAware
{
    DockPosition InitialPosition { get; }
}
