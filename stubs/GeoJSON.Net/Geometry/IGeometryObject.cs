// Stands in for GeoJSON.Net's IGeometryObject: any GeoJSON geometry.
namespace GeoJSON.Net.Geometry
{
    public interface IGeometryObject
    {
    }
}
