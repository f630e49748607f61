// Stands in for GeoJSON.Net's Point geometry.
namespace GeoJSON.Net.Geometry
{
    public class Point : IGeometryObject
    {
        public Point(IPosition coordinates)
        {
            Coordinates = coordinates;
        }

        public IPosition Coordinates { get; }
    }
}
