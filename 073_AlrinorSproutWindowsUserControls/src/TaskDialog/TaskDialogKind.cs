namespace Alrinor.Sprout.Windows.UserControls.TaskDialog
{
	/// <summary>
	/// Specifies the kind of image to show in the TaskDialogExt.
	/// </summary>
	/// <seealso cref="T:Alrinor.Sprout.Windows.UserControls.TaskDialog.TaskDialogResult" />
	public enum TaskDialogKind
	{
		Error = 0,
		Question = 1,
		Warning = 2,
		/// <summary>
		/// Values are not contiguous: 3 is unused and Info is 4.
		/// </summary>
		Info = 4,

		// Names that 097 (Alrinor.Sprout.Windows.Components) uses.
		Ok = 5,
		YesNo = 6,
		YesNoCancel = 7,
		// Names that 122 (Alrinor.Sprout.Windows.Components.Tools) uses.
		WarningOkCancel = 8
	}
}
