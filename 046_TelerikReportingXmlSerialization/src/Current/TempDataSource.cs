/*
 * Holds only a data source name read from XML, until ResolveDataSources replaces it with the real
 * data source.
 */
namespace Telerik.Reporting.XmlSerialization.Current
{
    class TempDataSource : IDataSource
    {
        public string Name { get; set; }

        public TempDataSource(string name)
        {
            this.Name = name;
        }
    }
}
