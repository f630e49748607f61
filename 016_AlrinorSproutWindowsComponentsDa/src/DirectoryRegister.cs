using System.Collections.Generic;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Windows.Components.Data.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Data {
    /// <summary>
    /// Manages a dictionary that maps watched directories to the associated 
    /// FolderViewModels.
    /// </summary>
    public class DirectoryRegister {
        /// <summary>
        /// Keyed by the parent directory of each folder, not the folder's own path.
        /// </summary>
        private readonly Dictionary<string, HashSet<FolderViewModel>> _referenceMap;

        internal DirectoryRegister() {
            _referenceMap = new Dictionary<string, HashSet<FolderViewModel>>();
        }

        /// <summary>
        /// Gets a collection of FolderViewModels associated with this absolute directory path.
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        internal FolderViewModel[] GetFolders(string d) {
            // Throws KeyNotFoundException if no folder was ever added under this path. Returns a
            // copy, so callers can iterate while the register changes.
            return _referenceMap[d].ToArray();
        }

        /// <summary>Adds view model to hashset based on value's parent path.</summary>
        /// <param name="d"></param>
        internal void AddFolder(FolderViewModel d) {
            // For "C:\Data\Logs" the key is "C:\Data". A drive root has no parent, so this yields
            // null and the dictionary rejects it.
            var parentPath = Path.GetDirectoryName(d.FullPath);
            if (_referenceMap.ContainsKey(parentPath)) {
                // The HashSet ignores a view model that is already registered.
                _referenceMap[parentPath].Add(d);
            } else {
                _referenceMap.Add(parentPath, new HashSet<FolderViewModel> { d });
            }
        }

        /// <summary>Removes view model from the hashset of value's parent path.</summary>
        /// <param name="d"></param>
        internal void RemoveFolder(FolderViewModel d) {
            var parentPath = Path.GetDirectoryName(d.FullPath);
            // Throws if nothing was ever added under this parent. An emptied set stays in the map.
            _referenceMap[parentPath].Remove(d);
        }
    }
}
