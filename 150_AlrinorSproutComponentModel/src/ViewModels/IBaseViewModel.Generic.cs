/*
 * Generic view model adding a read-only Value; T is covariant, declared out.
 */
using System.ComponentModel;

namespace Alrinor.Sprout.ComponentModel.ViewModels;

public interface IBaseViewModel<out T> : IBaseViewModel, INotifyPropertyChanged
{
    T Value { get; }
}
