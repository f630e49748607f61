/*
 * Backs a file-picker tree with per-picker favorites, a recent list, standard library folders and
 * an optional project folder node. The constructor reads both lists from the active session's
 * user-settings catalog, under keys prefixed with "Favorites.". It adds a project node when the
 * active project's database folder holds a known project subdirectory. Edits change only the
 * in-memory lists and raise the change events; nothing reaches the catalog until Save runs.
 * StartupDirectory and SetProjectDirectoryAsStartup turn a path or folder name into either a plain
 * directory or a position inside the project node.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Controls.Telerik;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Alrinor.Sprout.Windows.Components
{
    public sealed class FileSystemTreeCustomizer : IFileSystemTreeCustomizer
    {
        /// <summary>
        /// Holds the full catalog key, with the "Favorites." prefix already added.
        /// </summary>
        private readonly string favoriteKey;
        /// <summary>
        /// Compared case-insensitively, so "C:\Data" and "c:\data" count as the same favorite.
        /// </summary>
        private readonly HashSet<string> favorites;
        private readonly string recentKey;
        /// <summary>
        /// Newest entry first; AddRecentEntry caps the list at ten and removes duplicates by
        /// itself, since a List does not.
        /// </summary>
        private readonly List<string> recents;
        /// <summary>
        /// Stays null unless the constructor finds a project folder or a caller assigns the
        /// property.
        /// </summary>
        private IDirectoryTreeSpecialNode[] specialNodes;
        private string startupDirectory;

        /// <summary>
        /// Keeps the favorites of one picker kind under its key, and its recent entries under that key with "Recent" appended.
        /// </summary>
        public FileSystemTreeCustomizer(string key)
            : this(key, key + "Recent")
        {
        }

        public FileSystemTreeCustomizer(string favoriteKey, string recentKey)
        {
            // The empty handlers let the methods below raise both events without a null check.
            FavoriteEntryChanged += (sender, e) => { };
            RecentEntriesChanged += (sender, e) => { };

            // An empty key is rejected like a null one; both throw ArgumentNullException.
            if (string.IsNullOrEmpty(favoriteKey))
            {
                throw new ArgumentNullException("favoriteKey");
            }

            if (string.IsNullOrEmpty(recentKey))
            {
                throw new ArgumentNullException("recentKey");
            }

            this.favoriteKey = "Favorites." + favoriteKey;
            this.recentKey = "Favorites." + recentKey;

            GenericSettings favoriteSettings;
            GenericSettings recentSettings;

            // Throws when no session is active, so a customizer can only be built inside a
            // session.
            var session = SessionManager.Instance.ActiveSession ?? throw new ActiveSessionRequiredException();
            var catalog = (ICatalogOperationUnitProvider)((Perspective<IGlobalCatalog>)session[GlobalCatalogId.UserSettings]).Catalog;

            // The read unit is disposed before the lists are built; only the fetched settings
            // objects are used after that.
            using (var unit = (ICatalogOperationUnit)catalog.BeginRead())
            {
                favoriteSettings = unit.Get<GenericSettings, string>(this.favoriteKey);
                recentSettings = unit.Get<GenericSettings, string>(this.recentKey);
            }

            // Both records keep their list under the property "Favorites", the recent record
            // included. A missing record or property gives an empty collection.
            favorites = favoriteSettings != null && favoriteSettings.Properties.ContainsKey("Favorites")
                ? ((IEnumerable<string>)favoriteSettings.Properties["Favorites"]).ToHashSet(StringComparer.OrdinalIgnoreCase)
                : new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            // Recents load in their stored order with no duplicate check.
            recents = recentSettings != null && recentSettings.Properties.ContainsKey("Favorites")
                ? ((IEnumerable<string>)recentSettings.Properties["Favorites"]).ToList()
                : new List<string>();

            if (ProjectPerspective.HasActiveProject)
            {
                // The project folder is the directory that contains the project's local database
                // file.
                var projectDirectory = Path.GetDirectoryName(ProjectPerspective.ActiveProject.Catalog.Storage.LocalDatabasePath());

                if (!string.IsNullOrEmpty(projectDirectory) && Directory.Exists(projectDirectory))
                {
                    var projectDirectories = new DirectoryInfo(projectDirectory).GetDirectories();

                    // Child folder names are matched case-sensitively, and one match is enough to
                    // add the project node.
                    if (projectDirectories.Any(d => NewProjectDirectoryStructure.Subdirectories.Any(dd => d.Name == dd)))
                    {
                        specialNodes = new IDirectoryTreeSpecialNode[] { new ProjectFolderNode() };
                    }
                }
            }
        }

        public event EventHandler FavoriteEntryChanged;

        public event EventHandler RecentEntriesChanged;

        public IDirectoryTreeSpecialNode[] SpecialNodes
        {
            get
            {
                return specialNodes;
            }

            set
            {
                specialNodes = value;
            }
        }

        public string StartupDirectory
        {
            get
            {
                return startupDirectory;
            }

            set
            {
                // Setting the current value again returns early and leaves StartupIndex as it is.
                if (startupDirectory == value)
                {
                    return;
                }

                // A null or empty value clears both the directory and the index.
                if (string.IsNullOrEmpty(value))
                {
                    startupDirectory = null;
                    StartupIndex = null;
                    return;
                }

                var directoryInfo = new DirectoryInfo(value);
                // Only the first special node is checked, and only when it is a ProjectFolderNode.
                var projectFolderSpecialNode = (specialNodes?.FirstOrDefault()) as ProjectFolderNode;

                if (projectFolderSpecialNode == null)
                {
                    startupDirectory = directoryInfo.FullName;
                    StartupIndex = null;
                    return;
                }

                // Full paths are compared ordinally and case-sensitively. If the value equals
                // Directories[2].FullName, StartupIndex becomes (0, 2), the 0 being the node's
                // slot in SpecialNodes, and startupDirectory is cleared.
                for (var i = 0; i < projectFolderSpecialNode.Directories.Length; i++)
                {
                    if (!string.Equals(projectFolderSpecialNode.Directories[i].FullName, directoryInfo.FullName))
                    {
                        continue;
                    }

                    startupDirectory = null;
                    StartupIndex = new Tuple<int, int>(0, i);
                    return;
                }

                // With no match the normalized full path is kept, so a relative value turns into
                // an absolute one.
                startupDirectory = directoryInfo.FullName;
                StartupIndex = null;
            }
        }

        /// <summary>
        /// Also set directly by SetProjectDirectoryAsStartup, which leaves startupDirectory
        /// untouched.
        /// </summary>
        public Tuple<int, int> StartupIndex { get; set; }

        public void AddRecentEntry(string entry)
        {
            // An entry under the base path of a node marked HideFromRecent is dropped, by a
            // case-insensitive prefix test, without raising RecentEntriesChanged.
            if (specialNodes != null)
            {
                foreach (var specialNode in specialNodes)
                {
                    if (!specialNode.HideFromRecent)
                    {
                        continue;
                    }

                    if (string.IsNullOrEmpty(specialNode.HideFromRecentBasePath))
                    {
                        continue;
                    }

                    if (entry.StartsWith(specialNode.HideFromRecentBasePath, StringComparison.OrdinalIgnoreCase))
                    {
                        return;
                    }
                }
            }

            // Moves the entry to the front: with [A, B, C], adding "b" gives [b, A, C], keeping
            // the new casing.
            var existingEntry = recents.FirstOrDefault(r => string.Equals(r, entry, StringComparison.OrdinalIgnoreCase));

            if (existingEntry != null)
            {
                recents.Remove(existingEntry);
            }

            recents.Insert(0, entry);

            // Adding an eleventh entry removes the oldest one from the end.
            while (recents.Count > 10)
            {
                recents.Remove(recents.Last());
            }

            RecentEntriesChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Returns the live set, so callers see later toggles.
        /// </summary>
        public IEnumerable<string> GetFavoriteEntries()
        {
            return favorites;
        }

        /// <summary>
        /// Results are produced lazily; Downloads is checked each time the sequence is enumerated,
        /// while the other three are always returned.
        /// </summary>
        public IEnumerable<string> GetLibraryEntries()
        {
            yield return EnvironmentPath.MyDocuments;
            yield return EnvironmentPath.CommonDocuments;
            yield return EnvironmentPath.Desktop;

            var value = Path.Combine(EnvironmentPath.UserProfile, "Downloads");

            if (Directory.Exists(value))
            {
                yield return value;
            }
        }

        public IEnumerable<string> GetRecentEntries()
        {
            return recents;
        }

        public bool IsFavorite(string entry)
        {
            return favorites.Contains(entry);
        }

        /// <summary>
        /// The event is raised even when the entry was not a favorite.
        /// </summary>
        public void RemoveFavoriteEntry(string entry)
        {
            favorites.Remove(entry);
            FavoriteEntryChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// The match is case-insensitive, and the event is raised even when nothing was removed.
        /// </summary>
        public void RemoveRecentEntry(string entry)
        {
            var existingEntry = recents.FirstOrDefault(r => string.Equals(r, entry, StringComparison.OrdinalIgnoreCase));

            if (existingEntry != null)
            {
                recents.Remove(existingEntry);
            }

            RecentEntriesChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Writes both lists within one read-write unit, each under the property "Favorites".
        /// </summary>
        public void Save()
        {
            var session = SessionManager.Instance.ActiveSession ?? throw new ActiveSessionRequiredException();
            var catalog = (ICatalogOperationUnitProvider)((Perspective<IGlobalCatalog>)session[GlobalCatalogId.UserSettings]).Catalog;
            using (var unit = (ICatalogOperationUnit)catalog.BeginReadWrite())
            {
                Save(unit, favoriteKey, propertyKey: "Favorites", favorites);
                Save(unit, recentKey, "Favorites", recents);
            }
        }

        /// <summary>
        /// Matches folder names case-insensitively; with no match or no project node, StartupIndex
        /// keeps its previous value.
        /// </summary>
        public void SetProjectDirectoryAsStartup(string directoryName)
        {
            if (specialNodes == null)
            {
                return;
            }

            if (specialNodes.Length == 0)
            {
                return;
            }

            if (!(specialNodes[0] is ProjectFolderNode projectFolderSpecialNode))
            {
                return;
            }

            for (var i = 0; i < specialNodes[0].Directories.Length; i++)
            {
                if (!string.Equals(projectFolderSpecialNode.Directories[i].Name, directoryName, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                StartupIndex = new Tuple<int, int>(0, i);
                break;
            }
        }

        /// <summary>
        /// Remove returns false when the entry is absent, and it is then added. The event is posted
        /// to the UI thread, so unlike the other events it is raised later, not before this method
        /// returns.
        /// </summary>
        public void ToogleFavoriteEntry(string entry)
        {
            if (!favorites.Remove(entry))
            {
                favorites.Add(entry);
            }

            Execute.BeginOnUIThread(() => FavoriteEntryChanged(this, EventArgs.Empty));
        }

        /// <summary>
        /// The existing properties are cleared, so the record keeps only this one property. A new
        /// record is Put and an existing one is Updated, and the items are copied into a fresh list
        /// first.
        /// </summary>
        private static void Save(object unit, object settingsKey, object propertyKey, IEnumerable<string> items)
        {
            var settings = ((ICatalogOperationUnit)unit).Get<GenericSettings, string>((string)settingsKey);
            var isNew = false;

            if (settings == null)
            {
                settings = new GenericSettings((string)settingsKey);
                isNew = true;
            }

            if (settings.Properties == null)
            {
                settings.Properties = new Dictionary<string, object>();
            }
            else
            {
                settings.Properties.Clear();
            }

            settings.Properties[(string)propertyKey] = items.ToList();

            if (isNew)
            {
                ((ICatalogOperationUnit)unit).Put(settings, false);
            }
            else
            {
                ((ICatalogOperationUnit)unit).Update(settings);
            }
        }
    }
}
