using System.Collections.Generic;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wms
{
    public sealed partial class WmsLayer
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WmsLayer"/> class.
        /// </summary>
        /// <param name="name">The name of the layer.</param>
        /// <param name="address">The GetMap address of the layer's server.</param>
        public WmsLayer(string name, string address)
        {
            this.name = name;
            this.address = address;
            this.crsCodes = new HashSet<string>();
            this.layers = new List<WmsLayer>();
        }
    }
}
