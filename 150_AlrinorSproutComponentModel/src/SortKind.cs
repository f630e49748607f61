namespace Alrinor.Sprout.ComponentModel;

/// <summary>
/// Sort modes; each key comes as an ascending value followed by its descending counterpart.
/// </summary>
public enum SortKind
{
    /// <summary>
    ///     Don't sort.
    /// </summary>
    None = 0,

    /// <summary>
    ///     Undefined sort kind.
    /// </summary>
    Undefined,

    /// <summary>
    ///     Sort ascending using DateTime.
    /// </summary>
    DateTime,

    /// <summary>
    ///     Sort descending using DateTime.
    /// </summary>
    DateTimeDescending,

    /// <summary>
    ///     Sort ascending using file name.
    /// </summary>
    Name,

    /// <summary>
    ///     Sort descending using file name.
    /// </summary>
    NameDescending,

    /// <summary>
    ///     Sort ascending using file size.
    /// </summary>
    Size,

    /// <summary>
    ///     Sort descending using file size.
    /// </summary>
    SizeDescending,

    /// <summary>
    ///     Sort ascending using the index value.
    /// </summary>
    Index,

    /// <summary>
    ///     Sort descending using the index value.
    /// </summary>
    IndexDescending,

    /// <summary>
    ///     Sort ascending using the given comparer.
    /// </summary>
    Comparer,

    /// <summary>
    ///     Sort descending using the given comparer.
    /// </summary>
    ComparerDescending,
    // Names that 122 (Alrinor.Sprout.Windows.Components.Tools) uses.
    Ascending,
    Descending,
    UserTypes
}
