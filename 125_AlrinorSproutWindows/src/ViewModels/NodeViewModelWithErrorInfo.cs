using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;




namespace Alrinor.Sprout.Windows.ViewModels
{

  /// <summary>
  /// A node view model that is able to show information about currently contained errors
  /// of the value view model.
  /// </summary>
  /// <typeparam name="T">
  /// The type of the <see cref="IBaseViewModel"/> that should be surrounded with the TreeView functions provided.
  /// The <see cref="IBaseViewModel"/> provided must implement the <see cref="INotifyDataErrorInfo"/>
  /// interface to be able to keep track about the latest errors.
  /// </typeparam>
  public class NodeViewModelWithErrorInfo<T> : NodeViewModel<T>, INotifyDataErrorInfo where T : class, IBaseViewModel
  {

    /// <summary>
    /// The <see cref="INotifyDataErrorInfo"/> implementation of the current <see cref="IBaseViewModel.ValueViewModel"/>.
    /// </summary>
    private INotifyDataErrorInfo valueViewModelAsErrorProvider;

    /// <summary>
    /// Event raised when errors occur.
    /// </summary>
    public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="id"></param>
    /// <param name="valueViewModel"></param>
    /// <param name="childrenSortKind"></param>
    /// <param name="dataTemplateKeys"></param>
    public NodeViewModelWithErrorInfo(string id, T valueViewModel, SortKind childrenSortKind, params string[] dataTemplateKeys)
      : base(id, valueViewModel, childrenSortKind, dataTemplateKeys)
    {
      // Each constructor hooks the error events of the initial value view model; null or a type
      // without INotifyDataErrorInfo leaves error tracking off.
      this.RegisterErrorEvents(valueViewModel);
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="valueViewModel"></param>
    /// <param name="dataTemplateKeys"></param>
    public NodeViewModelWithErrorInfo(T valueViewModel, params string[] dataTemplateKeys)
      : base(valueViewModel, dataTemplateKeys)
    {
      this.RegisterErrorEvents(valueViewModel);
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="valueViewModel"></param>
    /// <param name="sortKind"></param>
    /// <param name="dataTemplateKeys"></param>
    public NodeViewModelWithErrorInfo(T valueViewModel, SortKind sortKind, params string[] dataTemplateKeys)
      : base(valueViewModel, sortKind, dataTemplateKeys)
    {
      this.RegisterErrorEvents(valueViewModel);
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="id"></param>
    /// <param name="valueViewModel"></param>
    /// <param name="dataTemplateKeys"></param>
    public NodeViewModelWithErrorInfo(string id, T valueViewModel, params string[] dataTemplateKeys)
      : base(id, valueViewModel, dataTemplateKeys)
    {
      this.RegisterErrorEvents(valueViewModel);
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="valueViewModel"></param>
    /// <param name="childrenSortKind"></param>
    /// <param name="comparer"></param>
    /// <param name="dataTemplateKeys"></param>
    public NodeViewModelWithErrorInfo(T valueViewModel, SortKind childrenSortKind, IComparer<IBaseViewModel> comparer, params string[] dataTemplateKeys)
      : base(valueViewModel, childrenSortKind, comparer, dataTemplateKeys)
    {
      this.RegisterErrorEvents(valueViewModel);
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="id"></param>
    /// <param name="valueViewModel"></param>
    /// <param name="childrenSortKind"></param>
    /// <param name="comparer"></param>
    /// <param name="dataTemplateKeys"></param>
    public NodeViewModelWithErrorInfo(string id, T valueViewModel, SortKind childrenSortKind, IComparer<IBaseViewModel> comparer, params string[] dataTemplateKeys)
      : base(id, valueViewModel, childrenSortKind, comparer, dataTemplateKeys)
    {
      this.RegisterErrorEvents(valueViewModel);
    }

    /// <summary>
    /// Determines whether the current <see cref="IBaseViewModel.ValueViewModel"/> has any errors.
    /// </summary>
    public bool HasErrors
    {
      // With no error provider the node reports no errors, and GetErrors returns null.
      get { return (this.valueViewModelAsErrorProvider != null ? this.valueViewModelAsErrorProvider.HasErrors : false); }
    }

    #region INotifyDataErrorInfo

    /// <summary>
    /// Gets the errors for the current <see cref="IBaseViewModel.ValueViewModel"/>.
    /// </summary>
    /// <param name="propertyName"></param>
    /// <returns></returns>
    public IEnumerable GetErrors(string propertyName)
    {
      return (this.valueViewModelAsErrorProvider != null ? this.valueViewModelAsErrorProvider.GetErrors(propertyName) : null);
    }

    #endregion

    protected override void OnValueViewModelChanged(IBaseViewModel oldVm, IBaseViewModel newVm)
    {
      // The base runs first, and only then does the node switch its error subscription to newVm.
      base.OnValueViewModelChanged(oldVm, newVm);
      
      // Register to events again.
      this.RegisterErrorEvents(newVm);
    }

    /// <summary>
    /// Registers the error events for the given <paramref name="baseViewModel"/>.
    /// </summary>
    /// <param name="baseViewModel"></param>
    private void RegisterErrorEvents(IBaseViewModel baseViewModel)
    {
      // The old provider is unhooked first so a replaced view model no longer forwards errors
      // through this node.
      if (this.valueViewModelAsErrorProvider != null)
      {
        // Unregister from the old one.
        this.valueViewModelAsErrorProvider.ErrorsChanged -= this.OnViewModelErrorChanged;
      }
      // Register events.
      this.valueViewModelAsErrorProvider = baseViewModel as INotifyDataErrorInfo;
      if (this.valueViewModelAsErrorProvider == null)
      {
        return;
      }
      this.valueViewModelAsErrorProvider.ErrorsChanged += this.OnViewModelErrorChanged;
      // Signals with an empty property name so bindings read the errors of the new view model
      // again.
      this.ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(string.Empty));
    }

    private void OnViewModelErrorChanged(object sender, DataErrorsChangedEventArgs e)
    {
      // Passes on the inner property name, so bindings on this node ask GetErrors with that same
      // name.
      this.ErrorsChanged?.Invoke(this, e);
    }
  }
}
