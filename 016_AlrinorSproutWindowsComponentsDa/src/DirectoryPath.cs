using System;

namespace Alrinor.Sprout.Windows.Components.Data {
    /// <summary>
    /// Designed to contain a directory path. Despite the name, this actually contains the full
    /// absolute path to the directory.
    /// Instances are compared by their path, so that tree view virtualization can match
    /// items that wrap the same directory.
    /// </summary>
    [Serializable]
    internal class DirectoryPath {
        /// <summary>
        /// Changing this while the instance sits in a hash-based collection changes its hash code,
        /// so the entry can no longer be found.
        /// </summary>
        private string _fullPath;

        public DirectoryPath() {
        }

        public DirectoryPath(string fullPath) {
            FullPath = fullPath;
        }

        public string FullPath {
            get {
                return _fullPath;
            }
            set {
                _fullPath = value;
            }
        }

        /// <summary>
        /// Compares the paths of two directories.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Equals(DirectoryPath other) {
            // Uses ordinal, case-sensitive comparison, so "C:\Data" and "c:\data" are different
            // paths. Two instances with null paths are equal.
            return !ReferenceEquals(other, null) && string.Equals(FullPath, other.FullPath);
        }

        #region Overrides

        /// <summary>
        /// Compares by path, so that virtualization of views works consistently.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj) {
            // Requires the exact type, so an instance of a derived class never equals a
            // DirectoryPath.
            return obj != null && obj.GetType() == typeof(DirectoryPath) && Equals((DirectoryPath)obj);
        }

        /// <summary>
        /// The hash code is based on the wrapped path.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode() {
            // Must agree with Equals: equal paths give equal hashes, and a null path hashes to 0.
            return FullPath == null ? 0 : FullPath.GetHashCode();
        }

        #endregion
    }
}
