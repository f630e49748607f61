using System.ComponentModel;
using System.Windows.Input;

namespace Alrinor.Sprout.Windows.Components.Data
{
  /// <summary>
  /// Interface for custom user interface elements in the import service.
  /// A typical use case is to generate preview files and offer them as an action to be executed.
  /// </summary>
  public interface ISpecialImportAction : INotifyPropertyChanged
  {
    /// <summary>
    /// Runs the action, for example opening a generated preview file.
    /// </summary>
    ICommand Command { get; }
    /// <summary>
    /// Label shown for the action; change notifications let the UI refresh it.
    /// </summary>
    string Text { get; }
  }
}
