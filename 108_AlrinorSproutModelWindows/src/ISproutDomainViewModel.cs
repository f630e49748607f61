using System;
using System.ComponentModel;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Model.Windows;

/// <summary>
/// Base type of all viewmodels directly backed by data that should be
/// copyable, but not directly shared, across the boxing datacontext
/// boundaries.
/// </summary>
public interface ISproutDomainViewModel : IMetadataProvider, INotifyPropertyChanged, IDataValidator, INotifyDataErrorInfoEx, INotifyDataErrorInfo, IValidationAggregator
{
    /// <summary>
    /// Gets the unboxed, local original object; for simple ViewModels, this is the
    /// boxing provider ActualObject, otherwise it is typically the editing provider
    /// target.
    /// </summary>
    IDomainObject OriginalObject { get; }

    /// <summary>
    /// Gets or sets the local object this ViewModel is bound to.
    /// </summary>
    IDomainObject BoxedObject { get; set; }

    /// <summary>
    /// Gets or sets the boxing context this ViewModel belongs to.
    /// </summary>
    BoxingContext BoxingContext { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether this instance is notifying.
    /// </summary>
    /// <value>true if this instance is notifying; false, otherwise.</value>
    bool IsNotifying { get; set; }

    /// <summary>
    /// Gets a value indicating whether this instance is dirty.
    /// </summary>
    /// <value>true if this instance is dirty; false, otherwise.</value>
    bool IsDirty { get; }

    /// <summary>
    /// Reverts this instance to its initial state.
    /// </summary>
    void Revert();

    /// <summary>
    /// Refreshes after box context re-assignment.
    /// </summary>
    void Refresh();

    /// <summary>
    /// Commits any user changes.
    /// </summary>
    void Commit();

    /// <summary>
    /// Uses the current value set to create a new, disconnected, ViewModel
    /// instance that can be used to extend the lifetime of the current object,
    /// in a typically vested, simpleObject-less way.
    /// This disconnected ViewModel instance should be considered an ephemeral..
    /// </summary>
    /// <param name="simpleObject">Simple object.</param>
    /// <returns>An instance to the boxed ViewModel.</returns>
    ISproutDomainViewModel? BoxAdditional(IDomainObject simpleObject);

    /// <summary>
    /// Uses the current value set to create a new, disconnected, ViewModel
    /// instance that can be used to extend the lifetime of the current object,
    /// in a typically vested, simpleObject-less way.
    /// This disconnected ViewModel instance should be considered an ephemeral..
    /// </summary>
    /// <typeparam name="T">Type of ViewModel to return.</typeparam>
    /// <param name="simpleObject">Simple object.</param>
    /// <returns>An instance to the boxed ViewModel.</returns>
    T? TryBoxAdditional<T>(object simpleObject) where T : class;

    /// <summary>
    /// Tries to unbox an editing provider ViewModel into its actual object,
    /// that is, the simple object provider.
    /// </summary>
    /// <typeparam name="T">Type of ViewModel to unbox into.</typeparam>
    /// <returns>An instance to the unboxed ViewModel.</returns>
    T? TryUnbox<T>() where T : class;
}
