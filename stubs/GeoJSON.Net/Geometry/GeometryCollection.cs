// Stands in for GeoJSON.Net's GeometryCollection.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace GeoJSON.Net.Geometry
{
    public class GeometryCollection : IGeometryObject
    {
        public GeometryCollection(IList<IGeometryObject> geometries)
        {
            Geometries = new ReadOnlyCollection<IGeometryObject>(geometries);
        }

        public ReadOnlyCollection<IGeometryObject> Geometries { get; }
    }
}
