// Stands in for GeoJSON.Net's LineString geometry (also a polygon ring).
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace GeoJSON.Net.Geometry
{
    public class LineString : IGeometryObject
    {
        public LineString(IList<IPosition> coordinates)
        {
            Coordinates = new ReadOnlyCollection<IPosition>(coordinates);
        }

        public ReadOnlyCollection<IPosition> Coordinates { get; }
    }
}
