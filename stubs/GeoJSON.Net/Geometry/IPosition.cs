// Stands in for GeoJSON.Net's IPosition: one GeoJSON position.
namespace GeoJSON.Net.Geometry
{
    public interface IPosition
    {
        double? Altitude { get; }

        double Latitude { get; }

        double Longitude { get; }
    }
}
