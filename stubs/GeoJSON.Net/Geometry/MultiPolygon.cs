// Stands in for GeoJSON.Net's MultiPolygon geometry.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace GeoJSON.Net.Geometry
{
    public class MultiPolygon : IGeometryObject
    {
        public MultiPolygon(IList<Polygon> coordinates)
        {
            Coordinates = new ReadOnlyCollection<Polygon>(coordinates);
        }

        public ReadOnlyCollection<Polygon> Coordinates { get; }
    }
}
