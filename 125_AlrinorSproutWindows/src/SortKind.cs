namespace Alrinor.Sprout.Windows
{
    /// <summary>
    /// The SortKind enumeration represents different the name of these is self explaining
    /// </summary>
    public enum SortKind
    {
        /// <summary>
        /// Default SortKind no
        /// </summary>
        None,

        /// <summary>
        /// Undefined sort kind.
        /// </summary>
        Undefined,

        /// <summary>
        /// Sorts the by creation dateascending order.
        /// </summary>
        DateTime,

        /// <summary>
        /// Sorts the by creation datein descending order.
        /// </summary>
        DateTimeDescending,

        /// <summary>
        /// Sorts the by namein ascending order.
        /// </summary>
        Name,

        /// <summary>
        /// Sorts the by namein descending order.
        /// </summary>
        NameDescending,

        /// <summary>
        /// Sorts the by size in byteas ascending.
        /// </summary>
        Size,

        /// <summary>
        /// Sorts the by size in byteas descending.
        /// </summary>
        SizeDescending,

        /// <summary>
        /// Sorts the by index
        /// </summary>
        Index,

        /// <summary>
        /// Sorts the by index descending
        /// </summary>
        IndexDescending,

        /// <summary>
        /// Sorts the by comparer.
        /// </summary>
        Comparer,

        /// <summary>
        /// Sorts the by a custom comparer descending.
        /// </summary>
        ComparerDescending,

        Created,

        CreatedDescending,

        Custom,

        CustomDescending,

        /// <summary>
        /// Custom comparer order without the slower checks of Custom.
        /// </summary>
        CustomFast,

        /// <summary>
        /// Children ordered by the Sorting value of their value view models.
        /// </summary>
        ValueSorted,
    }
}
