// Stand-in for the Esri ArcGIS Runtime SDK (not served on NuGet here): only the members that this repository
// calls. It holds no map engine and reaches no ArcGIS server: loading, querying and sign-in answer with nothing.
using Esri.ArcGISRuntime.Data;

namespace Esri.ArcGISRuntime.Mapping
{
    public class FeatureLayer : Layer
    {
        public FeatureLayer(FeatureTable featureTable)
        {
            this.FeatureTable = featureTable;
            if (featureTable != null)
            {
                featureTable.FeatureLayer = this;
            }
        }

        public FeatureTable FeatureTable { get; }

        public Esri.ArcGISRuntime.Symbology.Renderer Renderer { get; set; }
    }
}
