/*
 * Edits a code table's properties by forwarding each one to the wrapped CodeTableViewModel and
 * validating them through the IDataErrorInfo indexer. Each indexer read stores its result in
 * _errors through ValidateAndNotify, which raises ErrorsChanged only when a column's message
 * actually changes. CanApply is derived from that dictionary and re-announced after every other
 * property change. Apply and Cancel close the screen with true or false.
 */
namespace Alrinor.Sprout.Windows.Components.Tools.CodeManager {
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Text.RegularExpressions;
  using Caliburn.Micro;
  using Alrinor.Sprout.Windows.Components.Coding.ViewModels;

  public class CodeTablePropertiesViewModel : Screen, System.ComponentModel.INotifyDataErrorInfo, IDataErrorInfo {
    private readonly CodeTableViewModel _codeTableViewModel;
    private readonly Dictionary<string, string> _errors;

    /// <summary>
    /// Names that count as taken. A match is decided by the set's own comparer.
    /// </summary>
    private readonly ISet<string> _existingNames;

    private EventHandler<System.ComponentModel.DataErrorsChangedEventArgs> _innerErrorsChanged;

    public CodeTablePropertiesViewModel(CodeTableViewModel boxedViewModel, ISet<string> existingNames) {
      if(boxedViewModel == null)
        throw new ArgumentNullException("boxedViewModel");
      if(existingNames == null)
        throw new ArgumentNullException("existingNames");
      this._errors = new Dictionary<string, string>();
      this._codeTableViewModel = boxedViewModel;
      this._existingNames = existingNames;
      // Re-raising CanApply on each change keeps the Apply button in step with the errors the
      // indexer has recorded.
      this.PropertyChanged += this.CodeTablePropertiesViewModelPropertyChanged;
    }

    public event EventHandler<System.ComponentModel.DataErrorsChangedEventArgs> ErrorsChanged {
      add { this._innerErrorsChanged += value; }
      remove { this._innerErrorsChanged -= value; }
    }

    /// <summary>
    /// Errors are recorded only when the indexer is read, so this reflects the columns the binding
    /// has validated so far.
    /// </summary>
    public bool CanApply {
      get { return !this.HasErrors; }
    }

    public string CodeTableName {
      get { return this._codeTableViewModel.Name; }
      set { this._codeTableViewModel.Name = value; }
    }

    public DateTime Created {
      get { return this._codeTableViewModel.Created; }
      set { this._codeTableViewModel.Created = value; }
    }

    public string CreatedDate {
      get { return this._codeTableViewModel.CreatedDate; }
    }

    public string CreatorName {
      get { return this._codeTableViewModel.CreatorName; }
      set { this._codeTableViewModel.CreatorName = value; }
    }

    public string Description {
      get { return this._codeTableViewModel.Description; }
      set { this._codeTableViewModel.Description = value; }
    }

    public string Error {
      get { return "TODO: Beschreibung was hier rein soll"; }
    }

    public bool HasErrors {
      get { return this._errors.Count > 0; }
    }

    public string this[string columnName] {
      get {
        string result = null;
        switch(columnName) {
          case "CodeTableName":
            // The checks run in order: blank, then already existing, then the format pattern. A
            // blank name reports only the empty message, and a taken name reports the duplicate
            // message even if it also breaks the format.
            result = string.IsNullOrWhiteSpace(this.CodeTableName) ? "Code-Tablle Name darf nicht leer sein" :
                     this._existingNames.Contains(this.CodeTableName) ? "Code-Tabelle existiert bereits" :
                     Regex.IsMatch(this.CodeTableName, CodeTableViewModel.CODETABLE_NAME_FORMAT) ? null : "Code-Tabelle hat ein ungültiges Format";
            break;
          case "CreatorName":
            result = string.IsNullOrWhiteSpace(this.CreatorName) ? "Code-Tablle Ersteller darf nicht leer sein" : null;
            break;
          case "Description":
            result = string.IsNullOrWhiteSpace(this.Description) ? "Code-Tablle Beschreibung darf nicht leer sein" : null;
            break;
        }
        // Column names outside the switch give null here, so they never add an error.
        this.ValidateAndNotify(columnName, result);
        return result;
      }
    }

    public void Apply() {
      this.TryClose(true);
    }

    public void Cancel() {
      this.TryClose(false);
    }

    /// <summary>
    /// Yields at most one message. A null property name yields nothing, so no error is reported for
    /// the object as a whole.
    /// </summary>
    public IEnumerable GetErrors(string propertyName) {
      string error;
      if(propertyName != null && this._errors.TryGetValue(propertyName, out error))
        yield return error;
    }

    private void CodeTablePropertiesViewModelPropertyChanged(object sender, PropertyChangedEventArgs e) {
      // Without this guard, notifying CanApply would raise PropertyChanged for CanApply again and
      // recurse without end.
      if(e.PropertyName != "CanApply")
        this.NotifyOfPropertyChange(() => this.CanApply);
    }

    /// <summary>
    /// Tracing the cases: an entry with a null message is removed and the event fires; an entry
    /// with the same message sets already, so nothing fires; a new text replaces the entry and the
    /// event fires; no entry and no message fires nothing; no entry with a message adds it and the
    /// event fires.
    /// </summary>
    private void ValidateAndNotify(string columnName, string errorMessage) {
      if(columnName == null)
        return;

      var already = false;

      var hasError = this._errors.ContainsKey(columnName);
      if(hasError) {
        if(string.IsNullOrEmpty(errorMessage))
          this._errors.Remove(columnName);
        else {
          already = this._errors[columnName] == errorMessage;
          this._errors[columnName] = errorMessage;
        }
      }
      else if(string.IsNullOrEmpty(errorMessage))
        already = true;
      else
        this._errors[columnName] = errorMessage;

      if(!already) {
        var handler = this._innerErrorsChanged;
        if(handler != null)
          handler(this, new Telerik.Windows.Data.DataErrorsChangedEventArgs(columnName));
      }
    }
  }
}
