// Stand-in for the Esri ArcGIS Runtime SDK (not served on NuGet here): only the members that this repository
// calls. It holds no map engine and reaches no ArcGIS server: loading, querying and sign-in answer with nothing.
// A mobile geodatabase is an Esri storage format read by the runtime's native engine, which is not here: opening one refuses.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Esri.ArcGISRuntime.Data
{
    public class Geodatabase
    {
        private Geodatabase()
        {
        }

        public IReadOnlyList<GeodatabaseFeatureTable> GeodatabaseFeatureTables { get; } = new GeodatabaseFeatureTable[0];

        public static Task<Geodatabase> OpenAsync(string path)
        {
            throw new NotSupportedException("The ArcGIS Runtime stand-in has no mobile geodatabase engine: " + path);
        }

        public void Close()
        {
        }
    }

    public class GeodatabaseFeatureTable : ArcGISFeatureTable
    {
    }
}
