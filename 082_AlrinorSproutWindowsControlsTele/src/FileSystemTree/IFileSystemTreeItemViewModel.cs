/*
 * Describes a file system tree node: display data, edit flags, expansion, parent and child links,
 * and reloading.
 */
namespace Alrinor.Sprout.Windows.Controls.Telerik.FileSystemTree
{
	using System.Collections.Generic;

	internal interface IFileSystemTreeItemViewModel
	{
		IEnumerable<IFileSystemTreeItemViewModel> Children { get; }

		double IconOpacity { get; }

		string Image { get; }

		bool IsEditable { get; }

		bool IsExpanded { get; set; }

		bool IsReadOnly { get; }

		string Name { get; }

		IFileSystemTreeItemViewModel Parent { get; }

		string ToolTip { get; }

		string TreePath { get; }

		void Reload();
	}
}
