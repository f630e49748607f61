using System;
using System.IO;

namespace Alrinor.Sprout.Windows.Controls.Telerik.FileSystemTree
{
	/// <summary>
	/// This level of the tree shows machines in the Windows Network.
	/// </summary>
	internal sealed class UncHostViewModel : DirectoryViewModel
	{
		/// <summary>
		/// Only the host part of this URI is used: for \\server\share it gives Name and TreePath
		/// "server" and CompletePath "\\server".
		/// </summary>
		private readonly Uri uncPath;

		/// <summary>
		/// Initializes an instance of this class.
		/// </summary>
		/// <param name="parent">The parent group.</param>
		/// <param name="uncPath">The full directory path.</param>
		public UncHostViewModel(GroupViewModel parent, Uri uncPath)
			: base(parent, new DirectoryInfo(Path.GetPathRoot(uncPath.OriginalString)), false)
		{
			this.uncPath = uncPath;

			Image = "DirectoryTreeDriveTypeNetworkImage";
			IsReady = true;
			IconOpacity = 0.3;
		}

		/// <summary>
		/// Returns "\\" + <see cref="UncHostViewModel.Name"/>.
		/// </summary>
		public override string CompletePath => @"\\" + Name;

		/// <summary>
		/// Returns the machine name within the Windows Network, i.e. //Machine-Name.
		/// </summary>
		public override string Name => uncPath.Host;

		/// <summary>
		/// Returns the machine name within the Windows Network, i.e. //Machine-Name.
		/// </summary>
		public override string TreePath => Name;
	}
}
