namespace Alrinor.Sprout.Dom.Persistence.KeyValue
{
    /// <summary>
    /// Names in the entity fragment table of a project store.
    /// </summary>
    internal static class ProjectEntityFragmentEntityBindings
    {
        /// <summary>
        /// The start of the vector column's element (cell id 2) in the fragment schemas; adding the column to a table
        /// of an older layout puts the column's generation in its place.
        /// </summary>
        public const string CellIdColumnName = "<ColumnFamily id=\"2\"";
    }
}
