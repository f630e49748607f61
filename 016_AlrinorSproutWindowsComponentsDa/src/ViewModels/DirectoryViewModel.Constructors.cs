using System;
using System.IO;
using Alrinor.Sprout.Windows.Controls.Telerik;

namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
	/// <summary>
	/// The main constructor of <see cref="DirectoryViewModel"/>: a sub folder of the listed
	/// directory, shown under its own name.
	/// </summary>
	internal partial class DirectoryViewModel
	{
		public DirectoryViewModel(DirectoryInfo directoryInfo, IFileSortingSource fileSortingSource)
			: base(fileSortingSource, true, "folder")
		{
			this.directoryInfo = directoryInfo ?? throw new ArgumentNullException(nameof(directoryInfo));
			this.name = directoryInfo.Name;
			this.originalName = directoryInfo.Name;
			this.keyPrefix = "#FOLDER";
			this.dateModified = directoryInfo.Exists ? directoryInfo.LastWriteTime : (DateTime?)null;
			this.format = string.Empty;
			this.selectionGroup = "#DIRECTORY";
		}
	}
}
