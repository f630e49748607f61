using System;
using System.ComponentModel;

namespace Alrinor.Sprout.Windows.ViewModels
{
    /// <summary>
    /// Contract for any ViewModel
    /// </summary>
    public interface IBaseViewModel : ISelectable, INotifyPropertyChanged
    {
        /// <summary>
        /// FilterName and SortableName have only getters, so implementations derive them from other
        /// state instead of having them assigned.
        /// </summary>
        string FilterName { get; }
        string ImageKey { get; set; }
        bool IsEnabled { get; set; }
        string Name { get; set; }
        string SortableName { get; }
        DateTime Timestamp { get; set; }
        string ToolTip { get; set; }
    }

    /// <summary>
    /// Contract for any BaseViewModel that has a assigned but abstracted Value
    /// </summary>
    /// <typeparam name="T">Type of of assigned value object</typeparam>
    public interface IBaseViewModel<T> : IBaseViewModel
    {
        /// <summary>
        /// The generic form adds the wrapped value on top of the non-generic contract, so callers
        /// can work with the base interface without knowing T.
        /// </summary>
        T Value { get; set; }
    }

    /// <summary>
    /// Not part of IBaseViewModel, so a view model has an Id only when it implements this interface
    /// as well.
    /// </summary>
    public interface IIdentifiable
    {
        string Id { get; }
    }

    /// <summary>
    /// Contract for the ViewModel selection state
    /// </summary>
    public interface ISelectable
    {
        bool IsSelected { get; set; }
    }
}
