namespace Alrinor.Sprout.Dom.Persistence.KeyValue
{
    /// <summary>
    /// Names in the entity fragment table, which holds pieces of entities apart from their rows.
    /// </summary>
    internal static class EntityFragmentEntityBindings
    {
        /// <summary>The column family of the fragments' vectors; tables of an older layout lack it.</summary>
        public const string VectorColumnName = "Vector";
    }
}
