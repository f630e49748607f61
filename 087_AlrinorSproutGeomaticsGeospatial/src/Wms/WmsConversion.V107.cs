/*
 * Turns a deserialized WMS 1.0.7 capabilities object into a tree of WmsLayer objects. The entry
 * CreateWmsLayer(object) walks from the Capability to its Request list and finds the first Map
 * request. GetMapAdress then follows that request to an HTTP Get online resource href. That URL
 * goes, with the root Layer, into the recursive CreateWmsLayer(object, object), which copies each
 * layer's fields and rebuilds the child hierarchy. Every layer in the tree shares the same GetMap
 * address, and a null or empty step on the address path makes the whole conversion return null.
 */
using System.Globalization;
using System.Linq;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wms
{
    /// <summary>
    /// Converts WMS 1.0.7 capabilities into WMS layers
    /// </summary>
    internal abstract class WmsConversionV107
    {

        #region -- private functions --

        /// <summary>
        /// Returns null if the capabilities, Capability, Request list, GetMap address or root Layer
        /// is missing, and otherwise returns the root of the layer tree. The argument must be a
        /// WMT_MS_Capabilities, or the cast throws.
        /// </summary>
        internal static WmsLayer CreateWmsLayer(object wmsCapabilities)
        {
            if (wmsCapabilities == null)
            {
                return null;
            }

            Alrinor.Sprout.Geomatics.Geospatial.Wms.V107.Capability wmsCapability = ((Alrinor.Sprout.Geomatics.Geospatial.Wms.V107.WMT_MS_Capabilities)wmsCapabilities).Capability;

            if (wmsCapability == null)
            {
                return null;
            }

            object[] capabilityRequests = wmsCapability.Request;

            if (capabilityRequests == null)
            {
                return null;
            }

            // Request holds mixed request kinds, so OfType keeps only Map entries and the first
            // one is used. With no Map entry, a null map reaches GetMapAdress, which returns null.
            string getMapAdress = GetMapAdress(capabilityRequests.OfType<Alrinor.Sprout.Geomatics.Geospatial.Wms.V107.Map>().FirstOrDefault());

            if (string.IsNullOrEmpty(getMapAdress))
            {
                return null;
            }

            Alrinor.Sprout.Geomatics.Geospatial.Wms.V107.Layer wmsLayer = wmsCapability.Layer;

            if (wmsLayer == null)
            {
                return null;
            }

            return CreateWmsLayer(wmsLayer, getMapAdress);
        }

        /// <summary>
        /// Creates a geographic bounding box for winsWmsV107 layer
        /// </summary>
        private static GeographicBoundingBox CreateGeographicBoundingBox(object latLonBoundingBox)
        {
            // The box is created before the null check, so a layer without LatLonBoundingBox still
            // receives a box left at its constructed defaults.
            GeographicBoundingBox box = new GeographicBoundingBox();

            if (latLonBoundingBox != null)
            {
                double minx = 0.0;
                double miny = 0.0;
                double maxx = 0.0;
                double maxy = 0.0;
                // Parsing uses the invariant culture, so dot-decimal values such as "-180.5" are
                // read the same on every machine.
                if (double.TryParse(((Alrinor.Sprout.Geomatics.Geospatial.Wms.V107.LatLonBoundingBox)latLonBoundingBox).minx, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out minx))
                {
                    box.WestBoundLongitude = minx;
                }

                // Each side is parsed on its own, so one unparsable value leaves only that side at
                // its default. AllowThousands lets "1,000.5" parse as 1000.5.
                if (double.TryParse(((Alrinor.Sprout.Geomatics.Geospatial.Wms.V107.LatLonBoundingBox)latLonBoundingBox).miny, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out miny))
                {
                    box.SouthBoundLatitude = miny;
                }

                if (double.TryParse(((Alrinor.Sprout.Geomatics.Geospatial.Wms.V107.LatLonBoundingBox)latLonBoundingBox).maxx, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out maxx))
                {
                    box.EastBoundLongitude = maxx;
                }

                if (double.TryParse(((Alrinor.Sprout.Geomatics.Geospatial.Wms.V107.LatLonBoundingBox)latLonBoundingBox).maxy, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out maxy))
                {
                    box.NorthBoundLatitude = maxy;
                }
            }

            return box;
        }

        /// <summary>
        /// The address arrives as object and is cast to string. The same value is handed unchanged
        /// to every descendant.
        /// </summary>
        private static WmsLayer CreateWmsLayer(object layer, object getMapAdress)
        {
            if (layer == null)
            {
                return null;
            }

            if (string.IsNullOrEmpty((string)getMapAdress))
            {
                return null;
            }

            Alrinor.Sprout.Geomatics.Geospatial.Wms.V107.Layer[] layers = ((Alrinor.Sprout.Geomatics.Geospatial.Wms.V107.Layer)layer).Layer1;

            // The layer identifier is Name when that is non-empty and falls back to Title
            // otherwise. For example, a grouping layer with no Name and Title "Roads" gets the
            // identifier "Roads".
            WmsLayer result = new WmsLayer(!string.IsNullOrEmpty(((Alrinor.Sprout.Geomatics.Geospatial.Wms.V107.Layer)layer).Name) ? ((Alrinor.Sprout.Geomatics.Geospatial.Wms.V107.Layer)layer).Name : ((Alrinor.Sprout.Geomatics.Geospatial.Wms.V107.Layer)layer).Title, (string)getMapAdress);
            result.Title = ((Alrinor.Sprout.Geomatics.Geospatial.Wms.V107.Layer)layer).Title;
            result.Description = ((Alrinor.Sprout.Geomatics.Geospatial.Wms.V107.Layer)layer).Abstract;

            result.GeographicBoundingBox = CreateGeographicBoundingBox(((Alrinor.Sprout.Geomatics.Geospatial.Wms.V107.Layer)layer).LatLonBoundingBox);

            if (!string.IsNullOrEmpty(((Alrinor.Sprout.Geomatics.Geospatial.Wms.V107.Layer)layer).SRS))
            {
                // The SRS string is added whole as one CRS code, without being split.
                result.AddCrsCode((string)((Alrinor.Sprout.Geomatics.Geospatial.Wms.V107.Layer)layer).SRS);
            }

            // Only LayerQueryable.Item1 marks a layer as queryable, and any other value gives
            // false.
            result.IsQueryable = ((Alrinor.Sprout.Geomatics.Geospatial.Wms.V107.Layer)layer).queryable == Alrinor.Sprout.Geomatics.Geospatial.Wms.V107.LayerQueryable.Item1;

            if (layers != null)
            {
                for (int i = 0; i < layers.Length; i++)
                {
                    Alrinor.Sprout.Geomatics.Geospatial.Wms.V107.Layer layerTemp = layers[i];
                    // Recursion depth follows the nesting of Layer elements. A null array entry
                    // yields null, which is passed to AddLayer as is.
                    result.AddLayer(CreateWmsLayer(layerTemp, getMapAdress));
                }
            }

            return result;
        }

        /// <summary>
        /// Follows the first DCPType, then the first Get entry among its HTTP items, then that
        /// entry's OnlineResource href. Any null or empty link along the way returns null.
        /// </summary>
        private static string GetMapAdress(object map)
        {
            if (map == null)
            {
                return null;
            }


            Alrinor.Sprout.Geomatics.Geospatial.Wms.V107.DCPType[] dcpTypes = ((Alrinor.Sprout.Geomatics.Geospatial.Wms.V107.Map)map).DCPType;

            if (dcpTypes == null)
            {
                return null;
            }

            // An empty array is rejected here, before FirstOrDefault would return null for it.
            if (dcpTypes.Length == 0)
            {
                return null;
            }

            Alrinor.Sprout.Geomatics.Geospatial.Wms.V107.DCPType dcpType = dcpTypes.FirstOrDefault();

            if (dcpType == null)
            {
                return null;
            }

            object[] httpFormats = dcpType.HTTP;

            if (httpFormats == null)
            {
                return null;
            }

            // HTTP may hold other kinds of entry besides Get, and OfType filters them out.
            Alrinor.Sprout.Geomatics.Geospatial.Wms.V107.Get getFormat = httpFormats.OfType<Alrinor.Sprout.Geomatics.Geospatial.Wms.V107.Get>().FirstOrDefault();

            if (getFormat == null)
            {
                return null;
            }

            Alrinor.Sprout.Geomatics.Geospatial.Wms.V107.OnlineResource onlineResource = getFormat.OnlineResource;

            if (onlineResource == null)
            {
                return null;
            }

            string url = onlineResource.href;

            // An empty href counts the same as a missing one, so the caller's IsNullOrEmpty check
            // stops the whole conversion.
            if (string.IsNullOrEmpty(url))
            {
                return null;
            }

            return url;
        }

        #endregion

    }
}
