namespace Alrinor.Sprout.Windows.UserControls.TaskDialog
{
	/// <summary>
	/// Specifies the dialog result of the TaskDialogExt.
	/// </summary>
	/// <seealso cref="T:Alrinor.Sprout.Windows.UserControls.TaskDialog.TaskDialogKind" />
	public enum TaskDialogResult
	{
		None = 0,
		Ok = 1,
		Cancel = 2,
		Retry = 4,
		/// <summary>
		/// Values skip 3 and 5, so a cast from a plain integer can yield an unnamed result.
		/// </summary>
		Yes = 6,
		No = 7,
		Close = 8
	}
}
