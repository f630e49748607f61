using System;
using System.Windows.Controls;
using System.Windows.Input;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Commands
{
    public class CompactPathCopyCommand : ICommand
	{
	    /// <summary>
	    /// The empty handler keeps the event non-null. It is raised when the text box selection
	    /// changes, so CanExecute is requeried.
	    /// </summary>
	    public event EventHandler CanExecuteChanged = (sender, args) => { };

		private readonly TextBox textBox;

		internal CompactPathCopyCommand(TextBox textBox)
		{
			this.textBox = textBox;
			this.textBox.SelectionChanged += (sender, args) => this.CanExecuteChanged(this, EventArgs.Empty);
		}

		public bool CanExecute(object parameter)
		{
			return this.textBox.SelectionLength > 0;
		}

		public void Execute(object parameter)
		{
			// When everything is selected, the ToolTip content is copied instead of the visible
			// text.
			if (this.textBox.SelectionLength == this.textBox.Text.Length)
			{
				System.Windows.Clipboard.SetDataObject(this.textBox.ToolTip);
			}
			else
			{
				System.Windows.Clipboard.SetText(this.textBox.SelectedText);
			}
		}
	}
}
