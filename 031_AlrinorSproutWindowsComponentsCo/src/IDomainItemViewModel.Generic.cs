/*
 * Adds a typed Value of type T to the domain item view model contract, so a consumer can read the
 * item without casting.
 */
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Model;
using System.ComponentModel;

namespace Alrinor.Sprout.Windows.Components.Contracts
{
    public interface IDomainItemViewModel<T> : IDomainItemViewModel, IBaseViewModel, INotifyPropertyChanged, IDomainObjectContainer, Identifyable
    {
        T Value { get; }
    }
}
