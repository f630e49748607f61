// Stand-in for the Esri ArcGIS Runtime SDK (not served on NuGet here): only the members that this repository
// calls. It holds no map engine and reaches no ArcGIS server: loading, querying and sign-in answer with nothing.
namespace Esri.ArcGISRuntime.Portal
{
    public enum PortalItemType
    {
        Unknown,
        WebMap,
        FeatureService,
        MapService,
        ImageService,
        VectorTileService
    }
}
