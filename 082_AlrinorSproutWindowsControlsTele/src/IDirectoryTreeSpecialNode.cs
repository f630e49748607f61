/*
 * Describes a special directory tree node: path, subdirectories, group header with view and view
 * model, image key and recent-list hiding.
 */
namespace Alrinor.Sprout.Windows.Controls.Telerik
{
	using System.IO;
	using System.Windows;

	using Caliburn.Micro;

	public interface IDirectoryTreeSpecialNode
	{
		string CompletePath { get; }

		DirectoryInfo[] Directories { get; }

		string GroupHeader { get; }

		FrameworkElement GroupView { get; }

		PropertyChangedBase GroupViewModel { get; }

		bool HideFromRecent { get; }

		string HideFromRecentBasePath { get; }

		string ImageKey { get; }

		string SpecialDirectoryKey { get; }
	}
}
