namespace Alrinor.Sprout.Windows.Controls.Telerik.FileSystemTree
{
	/// <summary>
	/// Kind of user question or message raised by file system operations.
	/// </summary>
	public enum UserFeedbackKind
	{
		AskForDelete,

		AskForOverwrite,

		Error,

		ErrorWithoutException
	}
}
