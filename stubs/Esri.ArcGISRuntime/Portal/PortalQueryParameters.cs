// Stand-in for the Esri ArcGIS Runtime SDK (not served on NuGet here): only the members that this repository
// calls. A portal search: the query text, how many results from which (1-based) position, and the sort field.
namespace Esri.ArcGISRuntime.Portal
{
    public class PortalQueryParameters
    {
        public PortalQueryParameters(string query)
        {
            this.Query = query;
            this.Limit = 10;
            this.StartIndex = 1;
        }

        public string Query { get; }

        public int Limit { get; set; }

        public int StartIndex { get; set; }

        public string SortField { get; set; }
    }
}
