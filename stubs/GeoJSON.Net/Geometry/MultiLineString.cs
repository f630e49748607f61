// Stands in for GeoJSON.Net's MultiLineString geometry.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace GeoJSON.Net.Geometry
{
    public class MultiLineString : IGeometryObject
    {
        public MultiLineString(IList<LineString> coordinates)
        {
            Coordinates = new ReadOnlyCollection<LineString>(coordinates);
        }

        public ReadOnlyCollection<LineString> Coordinates { get; }
    }
}
