/*
 * Tab control screen contract with a bindable collection of tab view models and a settable
 * selected tab.
 */
using System.ComponentModel;
using Caliburn.Micro;

namespace Alrinor.Sprout.ComponentModel.ViewModels;

public interface ITabControlViewModel : IScreen, IHaveDisplayName, IHaveImageKey, IActivate, IDeactivate, IGuardClose,
    IClose, INotifyPropertyChangedEx, INotifyPropertyChanged
{
    ITabItemViewModel SelectedTab { get; set; }

    BindableCollection<ITabItemViewModel> Tabs { get; }
}
