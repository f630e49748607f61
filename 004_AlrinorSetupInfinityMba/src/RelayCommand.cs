using System;
using System.Windows.Input;

namespace Alrinor.Setup.Infinity.Mba
{
	/// <summary>
	/// Command that runs a delegate; CanExecute is re-queried whenever WPF suggests it, which
	/// PropertyNotifyBase triggers on every property change.
	/// </summary>
	internal class RelayCommand : ICommand
	{
		private readonly Action<object> execute;
		private readonly Predicate<object> canExecute;

		public RelayCommand(Action<object> execute, Predicate<object> canExecute = null)
		{
			this.execute = execute ?? throw new ArgumentNullException(nameof(execute));
			this.canExecute = canExecute;
		}

		public event EventHandler CanExecuteChanged
		{
			add { CommandManager.RequerySuggested += value; }
			remove { CommandManager.RequerySuggested -= value; }
		}

		public bool CanExecute(object parameter)
		{
			return canExecute?.Invoke(parameter) ?? true;
		}

		public void Execute(object parameter)
		{
			execute(parameter);
		}
	}
}
