/*
 * Converts a deserialized WMS 1.1.0 capabilities document into a tree of WmsLayer objects. The
 * public entry point first finds the HTTP GET address for GetMap in the request section. It then
 * recursively builds the root layer and its sublayers, handing that one address to each of them. A
 * missing capability section, address or root layer yields null rather than a partial result.
 */
namespace Alrinor.Sprout.Geomatics.Geospatial.Wms
{
    using System.Globalization;
    using System.Linq;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geomatics.Geospatial.Wms.V110;
    
    internal abstract class WmsConversionV110
    {
        internal static WmsLayer CreateWmsLayer(
            WMT_MS_Capabilities wmsCapabilities)
        {
            string getMapAddress;
            V110.Layer layer;
            var capability = wmsCapabilities?.Capability;
            if (capability == null)
            {
                return null;
            }

            // The address is resolved once and shared by every layer in the tree, and no layer is
            // built without it.
            getMapAddress = GetMapAdress(capability.Request);
            if (string.IsNullOrEmpty(getMapAddress))
            {
                return null;
            }

            layer = capability.Layer;
            return layer == null ? null : CreateWmsLayer(layer, getMapAddress);
        }

        private static GeographicBoundingBox CreateGeographicBoundingBox(V110.LatLonBoundingBox latLonBoundingBox)
        {
            var boundingBox = new GeographicBoundingBox();
            if (latLonBoundingBox != null)
            {
                // Parsing uses the invariant culture, so "-10.5" becomes -10.5 whatever the
                // current culture's decimal separator is. Here maxx becomes the east bound, minx
                // the west, maxy the north and miny the south. A value that fails to parse leaves
                // that bound at whatever the new GeographicBoundingBox holds.
                if (double.TryParse(latLonBoundingBox.maxx, NumberStyles.Float, CultureInfo.InvariantCulture, out var pointEast))
                {
                    boundingBox.EastBoundLongitude = pointEast;
                }

                if (double.TryParse(latLonBoundingBox.minx, NumberStyles.Float, CultureInfo.InvariantCulture, out var pointWest))
                {
                    boundingBox.WestBoundLongitude = pointWest;
                }

                if (double.TryParse(latLonBoundingBox.maxy, NumberStyles.Float, CultureInfo.InvariantCulture, out var pointNorth))
                {
                    boundingBox.NorthBoundLatitude = pointNorth;
                }

                if (double.TryParse(latLonBoundingBox.miny, NumberStyles.Float, CultureInfo.InvariantCulture, out var pointSouth))
                {
                    boundingBox.SouthBoundLatitude = pointSouth;
                }
            }

            return boundingBox;
        }

        private static WmsLayer CreateWmsLayer(V110.Layer layer, string getMapAdress)
        {
            WmsLayer wmsLayer = null;

            if (layer != null)
            {
                if (!string.IsNullOrEmpty(getMapAdress))
                {
                    // A layer with no Name takes its Title instead, so Name "" and Title "Roads"
                    // gives the name "Roads".
                    var name = string.IsNullOrEmpty(layer.Name) ? layer.Title : layer.Name;
                    var srs = layer.SRS;
                    // Both branches build the same layer. The only difference is that a non-empty
                    // SRS string is registered unchanged, as a single code, through AddCrsCode.
                    if (string.IsNullOrEmpty(srs))
                    {
                        wmsLayer = new WmsLayer(name, getMapAdress)
                        {
                            Title = layer.Title,
                            Description = layer.Abstract,
                            GeographicBoundingBox = CreateGeographicBoundingBox(layer.LatLonBoundingBox),
                            IsQueryable = layer.queryable == LayerQueryable.Item1
                        };
                    }
                    else
                    {
                        var crsCode = srs;

                        wmsLayer = new WmsLayer(name, getMapAdress)
                        {
                            Title = layer.Title,
                            Description = layer.Abstract,
                            GeographicBoundingBox = CreateGeographicBoundingBox(layer.LatLonBoundingBox),
                            IsQueryable = layer.queryable == LayerQueryable.Item1
                        };
                        wmsLayer.AddCrsCode(crsCode);
                    }

                    if (layer.Layer1 != null)
                    {
                        // Each sublayer is converted with the same GetMap address. A null entry
                        // yields null from the recursive call, and that null is passed to AddLayer
                        // as it is.
                        foreach (var sublayer in layer.Layer1)
                        {
                            if (wmsLayer != null)
                            {
                                wmsLayer.AddLayer(CreateWmsLayer(sublayer, getMapAdress));
                            }
                        }
                    }
                }
            }

            return wmsLayer;
        }

        private static string GetMapAdress(Request request)
        {
            var getMapDCPTypes = request?.GetMap?.DCPType;

            if (getMapDCPTypes == null || getMapDCPTypes.Length == 0)
            {
                return null;
            }

            // Only the first DCPType entry is considered, so if it is null, later entries are not
            // searched.
            var dcpType = getMapDCPTypes.FirstOrDefault();
            if (dcpType == null)
            {
                return null;
            }

            var objects = dcpType.HTTP;
            if (objects == null)
            {
                return null;
            }

            // HTTP holds objects of mixed types, and the href comes from the first Get element
            // among them.
            var getService = objects.OfType<Get>().FirstOrDefault();
            if (getService == null)
            {
                return null;
            }

            var address = getService.OnlineResource?.href;
            // An empty href is turned into null, which makes the caller reject it just as it
            // rejects a missing one.
            return string.IsNullOrEmpty(address) ? null : address;
        }
    }
}
