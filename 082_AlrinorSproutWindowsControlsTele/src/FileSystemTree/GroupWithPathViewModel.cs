using System;
using IDirectoryTreeSpecialNode = Alrinor.Sprout.Windows.Controls.Telerik.IDirectoryTreeSpecialNode;

namespace Alrinor.Sprout.Windows.Controls.Telerik.FileSystemTree
{
	/// <summary>
	/// Represents a group, that have a path, i.e. favourites or recents.
	/// </summary>
	internal class GroupWithPathViewModel : GroupViewModel, IHaveCompletePath
	{
		/// <summary>
		/// Initializes a new instance of this class.
		/// </summary>
		/// <param name="specialNode">The configuration.</param>
		public GroupWithPathViewModel(IDirectoryTreeSpecialNode specialNode)
			: base(specialNode)
		{
			if (specialNode == null)
			{
				throw new ArgumentNullException(nameof(specialNode));
			}

			// An empty path is rejected like null. nameof gives "CompletePath", so CompletePath is
			// never null or empty afterwards.
			if (string.IsNullOrEmpty(specialNode.CompletePath))
			{
				throw new ArgumentNullException(nameof(specialNode.CompletePath));
			}

			CompletePath = specialNode.CompletePath;
		}

		/// <summary>
		/// Gets the completepath.
		/// </summary>
		public string CompletePath { get; }
	}
}
