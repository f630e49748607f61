/*
 * Converts a deserialized WMS 1.0.0 capabilities object into a tree of WmsLayer objects. The entry
 * method finds the first Map request and takes its HTTP GET online resource as the GetMap address.
 * It then builds layers recursively from the root Layer, and every layer in the tree shares that
 * one address. If the request, the address or the root layer is missing, the result is null rather
 * than a partial tree.
 */
using System.Linq;
using Alrinor.Sprout.Geomatics.Geospatial.Wms.V100;
using System.Globalization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wms
{
    internal abstract class WmsConversionV100
    {
        /// <summary>
        /// Each missing piece ends the conversion with null. The cast throws if the argument is not
        /// a WMT_MS_Capabilities instance.
        /// </summary>
        internal static WmsLayer CreateWmsLayer(object wmsCapabilities)
        {
            if (wmsCapabilities == null)
                return null;

            var capability = ((WMT_MS_Capabilities)wmsCapabilities).Capability;
            if (capability == null || capability.Request == null)
                return null;

            var maps = capability.Request.OfType<Map>().ToArray();
            // Only the first Map request is used. With none, FirstOrDefault gives null,
            // GetMapAdress returns null, and so does this method.
            string getMapAddress = GetMapAdress(maps.FirstOrDefault());
            if (string.IsNullOrEmpty(getMapAddress))
                return null;

            var layer = capability.Layer;
            if (layer == null)
                return null;

            return CreateWmsLayer(layer, getMapAddress);
        }

        private static GeographicBoundingBox CreateGeographicBoundingBox(LatLonBoundingBox latLonBoundingBox)
        {
            GeographicBoundingBox result = new GeographicBoundingBox();

            if (latLonBoundingBox == null)
                return result;

            double west, south, east, north;

            // Invariant culture makes "12.5" parse the same on any machine locale. A bound that
            // fails to parse keeps the GeographicBoundingBox default for that side.
            if (double.TryParse(latLonBoundingBox.maxx, NumberStyles.Float, CultureInfo.InvariantCulture, out east))
                result.EastBoundLongitude = east;

            if (double.TryParse(latLonBoundingBox.minx, NumberStyles.Float, CultureInfo.InvariantCulture, out west))
                result.WestBoundLongitude = west;

            if (double.TryParse(latLonBoundingBox.maxy, NumberStyles.Float, CultureInfo.InvariantCulture, out north))
                result.NorthBoundLatitude = north;

            if (double.TryParse(latLonBoundingBox.miny, NumberStyles.Float, CultureInfo.InvariantCulture, out south))
                result.SouthBoundLatitude = south;

            return result;
        }

        /// <summary>
        /// The address arrives as object and is cast to string on each use, so a non-string value
        /// would throw here.
        /// </summary>
        private static WmsLayer CreateWmsLayer(Layer layer, object getMapAdress)
        {
            WmsLayer result = null;

            if (layer != null && !string.IsNullOrEmpty((string)getMapAdress))
            {
                // A layer with an empty Name, such as a grouping layer, is named by its Title
                // instead.
                var name = !string.IsNullOrEmpty(layer.Name) ? layer.Name : layer.Title;

                result = new WmsLayer(name, (string)getMapAdress);
               
                result.Title = layer.Title;

                result.Description = layer.Abstract;

                result.GeographicBoundingBox = CreateGeographicBoundingBox(layer.LatLonBoundingBox);

                // The layer is queryable only when the value is Item1; any other value leaves it
                // false.
                result.IsQueryable = layer.queryable == LayerQueryable.Item1;


                // The SRS string is added as one code, without splitting.
                if (!string.IsNullOrEmpty(layer.SRS))
                    result.AddCrsCode(layer.SRS);
                
                var children = layer.Layer1;

                if (children != null)
                {

                    // Each child is converted through this same method with the same address, so
                    // the recursion goes as deep as the layer nesting.
                    for (int i = 0; i < children.Length; i++)
                    {
                        var child = children[i];

                        result.AddLayer(CreateWmsLayer(child, getMapAdress));
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// The address comes from Map, then its first DCPType, then the first Get entry among its
        /// HTTP items, then onlineResource. Null is returned at the first missing step, and an
        /// empty address also becomes null.
        /// </summary>
        private static string GetMapAdress(Map map)
        {
            if (map == null)
                return null;

            var httpProtocols = map.DCPType;

            if (httpProtocols == null || httpProtocols.Length == 0)
                return null;

            var protocol = httpProtocols.FirstOrDefault();

            if (protocol == null || protocol.HTTP == null)
                return null;

            var getProtocol = protocol.HTTP.OfType<Get>().FirstOrDefault();
            if (getProtocol == null)
                return null;

            string toReturn = getProtocol.onlineResource;

            if (string.IsNullOrEmpty(toReturn))
                return null;

            return toReturn;
        }
    }
}
