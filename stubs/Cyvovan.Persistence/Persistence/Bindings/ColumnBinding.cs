// Stand-in for the Cyvovan.Persistence column binding of an entity type: the column its entities are stored in.
namespace Cyvovan.Persistence.Bindings
{
    public sealed class ColumnBinding
    {
        public ColumnBinding(string columnFamily, string columnQualifier)
        {
            this.ColumnFamily = columnFamily;
            this.ColumnQualifier = columnQualifier;
        }

        public string ColumnFamily { get; }

        /// <summary>Null for the whole column family.</summary>
        public string ColumnQualifier { get; }
    }
}
