// Stand-in for the Esri ArcGIS Runtime SDK (not served on NuGet here): only the members that this repository
// calls. It holds no map engine and reaches no ArcGIS server: loading, querying and sign-in answer with nothing.
using System.Collections.Generic;

namespace Esri.ArcGISRuntime.Portal
{
    /// <summary>A page of portal search results, the count of all matches and the parameters of the next page (null on the last).</summary>
    public class PortalQueryResultSet<T>
    {
        public PortalQueryResultSet(IEnumerable<T> results, int totalResultsCount, PortalQueryParameters nextQueryParameters)
        {
            this.Results = results;
            this.TotalResultsCount = totalResultsCount;
            this.NextQueryParameters = nextQueryParameters;
        }

        public IEnumerable<T> Results { get; }

        public int TotalResultsCount { get; }

        public PortalQueryParameters NextQueryParameters { get; }
    }
}
