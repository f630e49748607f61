namespace Alrinor.Sprout.Dom.Persistence.KeyValue
{
    internal sealed partial class UniversalEntityBindings
    {
        public const string KeyColumnName = "Key";

        public const string VectorColumnName = EntityFragmentEntityBindings.VectorColumnName;

        /// <summary>The schema of the entity fragment table of a universal store: its key column (id 1) and its vector column (id 2).</summary>
        public const string TableSchemaXml = "<Schema><AccessGroup name=\"default\"><ColumnFamily id=\"1\"><Name>" + KeyColumnName + "</Name></ColumnFamily>"
            + ProjectEntityFragmentEntityBindings.CellIdColumnName + "><Name>" + VectorColumnName + "</Name></ColumnFamily></AccessGroup></Schema>";
    }
}
