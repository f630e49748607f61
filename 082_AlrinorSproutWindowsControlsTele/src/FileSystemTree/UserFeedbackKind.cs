/*
 * Kinds of user feedback: two confirmations, two error kinds and a warning.
 */
namespace Alrinor.Sprout.Windows.Controls.Telerik.FileSystemTree
{
	public enum UserFeedbackKind
	{
		AskForDelete,

		AskForOverwrite,

		Error,

		ErrorWithoutException,

		// Name that 073 (Alrinor.Sprout.Windows.UserControls) uses.
		Warning
	}
}
