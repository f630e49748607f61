// Stand-in for the Esri ArcGIS Runtime SDK (not served on NuGet here): only the members that this repository
// calls. It holds no map engine and reaches no ArcGIS server: loading, querying and sign-in answer with nothing.
namespace Esri.ArcGISRuntime.Data
{
    public enum FieldType
    {
        Unknown,
        Int16,
        Int32,
        Guid,
        Float32,
        Float64,
        Date,
        Text,
        Oid,
        GlobalId,
        Blob,
        Geometry,
        Raster,
        Xml
    }
}
