namespace Alrinor.Sprout.Windows.Components.Tools.CodeManager
{
	/// <summary>
	/// The built-in code table file export (listed last among the exporters, and called by 048's code manager tool).
	/// </summary>
	public sealed partial class CodeManagerViewModel
	{
		/// <summary>
		/// Exports the current code table to a code table file that the user names.
		/// </summary>
		public void ExportCodeTableFile()
		{
			string directory = null;
			string fileName = context.CurrentCodeTable.Name + InfinityCodeTableFile.Default.Extension;
			new WpfFileWindowService().OpenSaveAsDialog(ref directory, ref fileName, InfinityCodeTableFile.Default.FileTypeFilter);
			if (directory == null)
			{
				return;
			}

			using (var attendant = new ExportFolderAttendant(directory))
			{
				ExportCodeTableToLict(fileName, attendant, context.CurrentCodeTable);
			}
		}
	}
}
