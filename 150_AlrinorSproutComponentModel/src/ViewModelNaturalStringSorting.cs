using System.Diagnostics.CodeAnalysis;

namespace Alrinor.Sprout.ComponentModel
{
    using System;

    using Alrinor.Sprout.Utility.Comparer;

    /// <summary>
    /// Represents a ViewModelNaturalStringSorting objects.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
    internal sealed class ViewModelNaturalStringSorting : IComparable
    {
        private readonly int sortingGroup;

        private readonly string stringValue;

        /// <summary>
        /// Initializes a new instance of the <see cref="ViewModelNaturalStringSorting"/> class.
        /// </summary>
        /// <param name="stringValue">The natural string value.</param>
        public ViewModelNaturalStringSorting(string stringValue)
        {
            // This constructor leaves sortingGroup at 0, so these keys sort together with those
            // given group 0 explicitly.
            this.stringValue = stringValue;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ViewModelNaturalStringSorting"/> class.
        /// </summary>
        /// <param name="sortingGroup">The sorting group.</param>
        /// <param name="stringValue">The natural string value.</param>
        public ViewModelNaturalStringSorting(int sortingGroup, string stringValue)
        {
            this.stringValue = stringValue;
            this.sortingGroup = sortingGroup;
        }

        /// <summary>
        /// <p class="description">
        ///     Compares the sorting groups first and then the string values by using the
        ///         <see cref="NaturalStringComparer"/>.
        /// </p>
        /// <p class="description">
        /// This method must be called with an ViewModelNaturalStringSorting instance. Any other instance
        ///     yields 0.
        ///     </p>
        /// <p class="description">
        ///     This method exspectd not to fail it has no error handling.
        ///         </p>
        /// </summary>
        /// <param name="obj">The instance that implements <see cref="IComparable"/> interface.</param>
        /// <returns>
        /// Integer that indicates the sorting order from the caller instance compared to the parameter obj instance.
        ///     </returns>
        public int CompareTo(object obj)
        {
            ViewModelNaturalStringSorting natural = obj as ViewModelNaturalStringSorting;
            // Null and foreign objects compare as equal instead of throwing, which can make
            // sorting unstable when types are mixed.
            if (natural == null)
            {
                return 0;
            }

            // Group decides first, for example group 1 with "a10" sorts before group 2 with "a2"
            // whatever the strings are.
            int result = sortingGroup.CompareTo(natural.sortingGroup);
            if (result != 0)
            {
                return result;
            }

            // The natural comparer orders embedded numbers by value, so "a2" is meant to come
            // before "a10" within the same group.
            return NaturalStringComparer.DefaultInstance.Compare(stringValue, natural.stringValue);
        }
    }
}
