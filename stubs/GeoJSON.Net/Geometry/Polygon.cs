// Stands in for GeoJSON.Net's Polygon geometry: its rings as line strings.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace GeoJSON.Net.Geometry
{
    public class Polygon : IGeometryObject
    {
        public Polygon(IList<LineString> coordinates)
        {
            Coordinates = new ReadOnlyCollection<LineString>(coordinates);
        }

        public ReadOnlyCollection<LineString> Coordinates { get; }
    }
}
