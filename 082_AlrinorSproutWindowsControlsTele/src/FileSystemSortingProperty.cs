/*
 * Wraps one row's view model as a sort key that list sorting can compare through IComparable.
 * CompareTo puts the ".." parent entry first and folders before files. It then compares the values
 * read by attributeGetter, with null values first, using the optional comparer when one was given
 * (FileSystemName passes a natural string comparer) and T's own CompareTo otherwise.
 */
using System;
using System.Collections;

namespace Alrinor.Sprout.Windows.Controls.Telerik
{
    /// <summary>
    /// A generic file system sorting property.
    /// For example to sort by the creation date in a file system explorer.
    /// </summary>
    public class FileSystemSortingProperty<T> : IComparable where T : IComparable
    {
        private readonly Func<object, T> attributeGetter;
        /// <summary>
        /// Null unless the internal constructor was used, in which case it replaces T.CompareTo for
        /// the final step.
        /// </summary>
        private readonly IComparer comparer;
        private readonly bool isFolder;
        private readonly Func<object, string> nameGetter;
        private readonly IFileSortingSource source;
        private readonly object viewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="FileSystemSortingProperty{T}"/> class.
        /// </summary>
        public FileSystemSortingProperty(object viewModel, bool isFolder, IFileSortingSource source, Func<object, T> attributeGetter, Func<object, string> nameGetter)
        {
            this.viewModel = viewModel;
            this.isFolder = isFolder;
            this.source = source;
            this.attributeGetter = attributeGetter;
            this.nameGetter = nameGetter;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FileSystemSortingProperty{T}"/> class.
        /// </summary>
        internal FileSystemSortingProperty(object viewModel, bool isFolder, IFileSortingSource source, Func<object, T> attributeGetter, Func<object, string> nameGetter, IComparer comparer)
            : this(viewModel, isFolder, source, attributeGetter, nameGetter)
        {
            this.comparer = comparer;
        }

        /// <inheritDoc />
        public int CompareTo(object obj)
        {
            // A null argument sorts after this item.
            if (obj == null)
            {
                return -1;
            }

            var value = (FileSystemSortingProperty<T>)obj;
            object other = value.viewModel;

            // These rank rules return a sign that flips with source.Asc: -1 when ascending and 1
            // when descending for the item that should lead. A sort that reverses results in
            // descending order therefore still keeps the parent entry and folders on top. The
            // parent check runs before the folder checks, so it wins when both apply.
            if (this.nameGetter(this.viewModel) == "..") // first always the parent item
            {
                return this.source.Asc ? -1 : 1;
            }

            if (this.nameGetter(other) == "..")
            {
                return this.source.Asc ? 1 : -1;
            }

            if (this.isFolder && !value.isFolder) // folders always on top
            {
                return this.source.Asc ? -1 : 1;
            }

            if (!this.isFolder && value.isFolder) // folders always on top
            {
                return this.source.Asc ? 1 : -1;
            }

            T valueA = this.attributeGetter(this.viewModel);
            T valueB = this.attributeGetter(other);

            // Null attribute values sort first, and Asc does not flip them; two nulls compare
            // equal. Value types skip these checks because they cannot be null.
            if (!typeof(T).IsValueType)
            {
                if (valueA == null && valueB == null)
                {
                    return 0;
                }

                if (valueA == null)
                {
                    return -1;
                }

                if (valueB == null)
                {
                    return 1;
                }
            }

            if (this.comparer != null)
            {
                return this.comparer.Compare(valueA, valueB);
            }

            return valueA.CompareTo(valueB);
        }
    }
}
