namespace Alrinor.Sprout.Windows.Controls.Telerik
{
	using System;

	/// <summary>
	///     Interface of the filedialog navigation event.
	/// </summary>
	public interface INavigateToPathEmitter
	{
		/// <summary>
		/// Raised when the dialog should navigate to the path in the event arguments.
		/// </summary>
		event EventHandler<NavigateToPathEventArgs> NavigateToPathRequested;
	}
}
