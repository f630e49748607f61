// Stands in for GeoJSON.Net's MultiPoint geometry.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace GeoJSON.Net.Geometry
{
    public class MultiPoint : IGeometryObject
    {
        public MultiPoint(IList<Point> coordinates)
        {
            Coordinates = new ReadOnlyCollection<Point>(coordinates);
        }

        public ReadOnlyCollection<Point> Coordinates { get; }
    }
}
