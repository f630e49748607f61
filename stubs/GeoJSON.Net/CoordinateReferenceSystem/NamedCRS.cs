// Stands in for GeoJSON.Net's NamedCRS: a "crs" of type "name" whose properties hold the name.
using System.Collections.Generic;

namespace GeoJSON.Net.CoordinateReferenceSystem
{
    public class NamedCRS : ICRSObject
    {
        public NamedCRS(IDictionary<string, object> properties)
        {
            Properties = properties ?? new Dictionary<string, object>();
        }

        public IDictionary<string, object> Properties { get; }
    }
}
