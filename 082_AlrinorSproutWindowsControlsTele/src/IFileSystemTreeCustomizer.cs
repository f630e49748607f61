// ReSharper disable MemberCanBePrivate.Global
// ReSharper disable UnusedMemberInSuper.Global

namespace Alrinor.Sprout.Windows.Controls.Telerik
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// Customizes a file system tree with special nodes, a startup directory and index, and
	/// favorite, recent and library entries. It raises events when favorites or recent entries
	/// change and persists them through Save.
	/// </summary>
	public interface IFileSystemTreeCustomizer
	{
		event EventHandler FavoriteEntryChanged;

		event EventHandler RecentEntriesChanged;

		IDirectoryTreeSpecialNode[] SpecialNodes { get; }

		// ReSharper disable once MemberCanBeInternal
		string StartupDirectory { get; set; }

		Tuple<int, int> StartupIndex { get; set; }

		void AddRecentEntry(string entry);

		IEnumerable<string> GetFavoriteEntries();

		IEnumerable<string> GetLibraryEntries();

		IEnumerable<string> GetRecentEntries();

		bool IsFavorite(string entry);

		void RemoveFavoriteEntry(string entry);

		void RemoveRecentEntry(string entry);

		void Save();

		void ToogleFavoriteEntry(string entry);
	}
}
