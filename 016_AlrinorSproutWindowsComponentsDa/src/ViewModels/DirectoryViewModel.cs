using System;
using System.Collections.Generic;
using System.IO;
using Alrinor.Sprout.Windows.Controls.Telerik;
using Alrinor.Sprout.Windows.Controls.Telerik.Behaviors;

namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
	/// <summary>
	/// Represents a directory in a TreeView.
	/// </summary>
	internal partial class DirectoryViewModel : FileSystemItemViewModel, IGroupSelectionItem
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="DirectoryViewModel"/> class.
		/// </summary>
		/// <param name="directoryInfo">The directory info.</param>
		/// <param name="name">The name of the <see cref="DirectoryViewModel"/>.</param>
		/// <param name="fileSortingSource">The file sorting source of the directory.</param>
		public DirectoryViewModel(DirectoryInfo directoryInfo, string name, IFileSortingSource fileSortingSource)
			: this(directoryInfo, fileSortingSource)
		{
			this.name = name;
			// The prefix is set after the chained constructor has run, so this constructor builds
			// keys as "#DIRECTORY" followed by the upper-case name.
			keyPrefix = "#DIRECTORY";
		}

		#endregion

		#region Public Properties
		
		/// <summary>
		/// Gets the name of the current file system item.
		/// </summary>
		/// <value>The name of the current file system item.</value>
		public override string Name
		{
			get { return name; }
		}

		/// <summary>
		/// Gets the extension.
		/// </summary>
		/// <value>The extension.</value>
		public override string Extension
		{
			get { return string.Empty; }
		}

		/// <summary>
		/// Gets the size of the file.
		/// </summary>
		/// <value>The size of the file.</value>
		public override long FileSize
		{
			// Folders have no size, so -1 is returned.
			get { return -1; }
		}

		/// <summary>
		/// Gets the key.
		/// </summary>
		/// <value>The key.</value>
		public override string Key
		{
			// The key is built once and cached, and later changes cannot alter it because name and
			// keyPrefix are readonly. For example, the name "Raw" gives "#DIRECTORYRAW".
			get { return key ?? (key = keyPrefix + name.ToUpperInvariant()); }
		}

		/// <summary>
		/// Gets the date modified.
		/// </summary>
		/// <value>The date modified.</value>
		public override DateTime? DateModified
		{
			get { return dateModified; }
		}

		/// <summary>
		/// Gets the format.
		/// </summary>
		/// <value>The format.</value>
		public override string Format
		{
			get { return format; }
		}

		/// <summary>
		/// Gets the full name.
		/// </summary>
		/// <value>The full name.</value>
		public string FullName
		{
			get { return directoryInfo.FullName; }
		}

		/// <summary>
		/// Gets a value indicating whether this instance is selectable.
		/// </summary>
		/// <value><c>true</c> if this instance is selectable; otherwise, <c>false</c>.</value>
		public override bool Selectable
		{
			get { return true; }
		}

		/// <summary>
		/// Gets the relative source.
		/// </summary>
		/// <value>The relative source.</value>
		public override string RelativeSource
		{
			get { return null; }
		}

		/// <summary>
		/// Gets the file details.
		/// </summary>
		/// <value>The file details.</value>
		public Dictionary<string, string> FileDetails
		{
			get
			{
				// A new dictionary is built on every read, so changes made by a caller are not
				// kept.
				var details = new Dictionary<string, string>();
				// The entry shows the original folder name, which can differ from the name shown
				// in the tree.
				details.Add(Properties.Resources.DirectoryViewModel_FileDetails_Name, originalName);
				return details;
			}
		}

		/// <summary>
		/// Gets the selection group.
		/// </summary>
		/// <value>
		/// The selection group.
		/// </value>
		public string SelectionGroup
		{
			get { return selectionGroup; }
		}
		#endregion

		#region Internal Properties

		/// <summary>
		/// Gets the original name of the folder.
		/// </summary>
		/// <value>
		/// The original name of the folder.
		/// </value>
		internal string OriginalName
		{
			get { return originalName; }
		}
		#endregion

		#region Fields

		private readonly DateTime? dateModified;

		private readonly DirectoryInfo directoryInfo;

		private readonly string format;

		private readonly string keyPrefix;

		private readonly string name;

		private readonly string originalName;

		private readonly string selectionGroup;

		private string key;

		#endregion
	}
}
