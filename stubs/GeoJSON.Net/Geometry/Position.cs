// Stands in for GeoJSON.Net's Position: a GeoJSON position array [longitude, latitude, altitude?].
namespace GeoJSON.Net.Geometry
{
    public class Position : IPosition
    {
        public Position(double latitude, double longitude, double? altitude = null)
        {
            Latitude = latitude;
            Longitude = longitude;
            Altitude = altitude;
        }

        public double? Altitude { get; }

        public double Latitude { get; }

        public double Longitude { get; }
    }
}
