using System;
using System.Windows;
using System.Windows.Input;

namespace Alrinor.Sprout.Windows.ViewModels
{
  public partial class ContextMenuItemViewModel
  {
    /// <summary>
    /// An item whose command and parameter are asked of the providers when read.
    /// </summary>
    public ContextMenuItemViewModel(string text, string automationId, string imageKey, Func<ContextMenuItemViewModel, ICommand> commandProvider, Func<ContextMenuItemViewModel, object> commandParameterProvider, IInputElement commandTarget = null)
      : this(text, automationId, imageKey, (ICommand)null, null, commandTarget)
    {
      this.commandProvider = commandProvider;
      this.commandParameterProvider = commandParameterProvider;
    }
  }
}
