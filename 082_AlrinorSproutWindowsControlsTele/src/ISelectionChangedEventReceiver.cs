namespace Alrinor.Sprout.Windows.Controls.Telerik
{
	using System.Collections.Generic;

	/// <summary>
	///     Interface to capture events of FileDialog Multiselection.
	/// </summary>
	public interface ISelectionChangedEventReceiver
	{
		/// <summary>
		/// Receives the full current list of selected file names.
		/// </summary>
		void OnSelectionChanged(IList<string> selectedFiles);
	}
}
