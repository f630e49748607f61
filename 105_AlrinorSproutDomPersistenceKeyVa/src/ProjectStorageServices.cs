namespace Alrinor.Sprout.Dom.Persistence.KeyValue
{
    /// <summary>
    /// Storage layout of project stores.
    /// </summary>
    internal static class ProjectStorageServices
    {
        /// <summary>The schema of a project store's entity fragment table: its entity column (id 1) and its vector column (id 2).</summary>
        internal static string GetFragmentSchemaXml()
        {
            return "<Schema><AccessGroup name=\"default\"><ColumnFamily id=\"1\"><Name>Entity</Name></ColumnFamily>"
                + ProjectEntityFragmentEntityBindings.CellIdColumnName + "><Name>" + EntityFragmentEntityBindings.VectorColumnName + "</Name></ColumnFamily></AccessGroup></Schema>";
        }
    }
}
