namespace Alrinor.Sprout.Dom.Data
{
    /// <summary>
    /// Defines the kinds of data sorting.
    /// </summary>
    public enum DataSortKind
    {
        /// <summary>
        /// The sorting is undefined.
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// The data is sorted by name.
        /// </summary>
        Name = 1,

        /// <summary>
        /// The data is sorted by date and time.
        /// </summary>
        DateTime = 2,
        // Names that 016 (Alrinor.Sprout.Windows.Components.Data) uses.
        PointId = 3
    }
}
