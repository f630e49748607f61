/*
 * Translates field names to their configured aliases through a DataFieldMappingCollection lookup.
 */
namespace Telerik.Reporting.Processing.Data
{
    internal class CubeSchemaMapping : ICubeSchemaMapping
    {
        public DataFieldMappingCollection Mappings { get; private set; }

        public CubeSchemaMapping(DataFieldMappingCollection mappings)
        {
            this.Mappings = mappings;
        }

        public string GetAlias(string name)
        {
            // A name with no mapping, where the indexer yields null, is returned unchanged.
            var mapping = this.Mappings[name];
            return mapping != null ? mapping.Alias : name;
        }
    }
}
