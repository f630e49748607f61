using Alrinor.Sprout.Utility.Comparer;

namespace Alrinor.Sprout.Windows.Controls.Telerik
{
    /// <summary>
    /// A generic file system sorting property for sorting strings.
    /// For example to sort by the file name in a file system explorer.
    /// </summary>
    public class FileSystemName : FileSystemSortingProperty<string>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FileSystemName"/> class.
        /// </summary>
        public FileSystemName(object viewModel, bool isFolder, IFileSortingSource source, System.Func<object, string> attributeGetter, System.Func<object, string> nameGetter)
            : base(viewModel, isFolder, source, attributeGetter, nameGetter, NaturalStringComparer.DefaultInstance)
        {
        }
    }
}
