namespace Alrinor.Sprout.Windows.Controls.Telerik.FileSystemTree
{
    using System.Collections.Generic;

    internal static class FileSystemTreeItemExtensions
    {
        /// <summary>
        /// The item's path in the tree: the tree paths from its group down to it, joined by backslashes.
        /// </summary>
        public static string CompleteTreePath(this IFileSystemTreeItemViewModel item)
        {
            var parts = new List<string>();
            for (var current = item; current != null; current = current.Parent)
            {
                parts.Insert(0, current.TreePath);
            }

            return string.Join("\\", parts);
        }
    }
}
