/*
 * Declares clipboard copy, cut and insert operations on grid rows.
 */
namespace Alrinor.Sprout.Windows.Controls.Telerik.Behaviors
{
	public interface ICopyPastOperationBehaviorTarget
	{
		void CopyRowsToClipboard();

		void CutRowsAndCopyToClipboard();

		void InsertRowFromClipboard();
	}
}
