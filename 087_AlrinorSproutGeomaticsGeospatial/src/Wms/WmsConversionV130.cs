/*
 * Turns a parsed WMS 1.3.0 capabilities object into a tree of WmsLayer objects. The entry method
 * first finds the GetMap URL in the request section, then walks the root layer recursively and
 * gives every layer that same URL along with its bounding box, queryable flag and CRS codes. CRS
 * codes flow downward, since each child gets its parent's codes when it is attached, and a parent
 * without codes borrows them from an only child. A missing link on the way to the URL or the root
 * layer yields null instead of an exception.
 */
using Alrinor.Sprout.Geomatics.Geospatial.Wms.V130;
using System.Collections.Generic;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wms
{
    internal abstract class WmsConversionV130
    {
        internal static WmsLayer CreateWmsLayer(object wmsCapabilities)
        {
            // Anything other than a WMS_Capabilities instance, or one without a Capability
            // section, ends in null.
            var capa = wmsCapabilities is WMS_Capabilities ? (Capability)((WMS_Capabilities)wmsCapabilities).Capability : null;

            if (capa == null)
                return null;

            var getMapAdress = GetMapAdress(capa.Request);

            // Without a GetMap URL no layer could request tiles, so no tree is built at all.
            if (string.IsNullOrEmpty(getMapAdress))
                return null;

            var layer = capa.Layer;

            if (layer != null)
                return CreateWmsLayer(layer, getMapAdress);

            return null;
        }

        private static GeographicBoundingBox CreateWmsGeographicBoundingBox(object geographicBoundingBox)
        {
            // A missing source box still yields a new, unset box rather than null.
            var bb = new GeographicBoundingBox();

            if (geographicBoundingBox == null)
                return bb;

            var exGeoBB = (EX_GeographicBoundingBox)geographicBoundingBox;
            bb.EastBoundLongitude = exGeoBB.eastBoundLongitude;
            bb.WestBoundLongitude = exGeoBB.westBoundLongitude;
            bb.NorthBoundLatitude = exGeoBB.northBoundLatitude;
            bb.SouthBoundLatitude = exGeoBB.southBoundLatitude;

            return bb;
        }

        private static WmsLayer CreateWmsLayer(object layer, object getMapAdress)
        {
            WmsLayer wmsLayer;

            if (layer == null)
                return null;

            if (string.IsNullOrEmpty((string)getMapAdress))
                return null;

            var l = (Layer)layer;
            var name = l.Name;

            // A layer without a Name uses its Title as its identifier. If both are empty, the
            // parent's AddLayer drops it.
            if (string.IsNullOrEmpty(name))
            {
                wmsLayer = new WmsLayer(l.Title, (string)getMapAdress)
                {
                    Title = l.Title,
                    Description = l.Abstract,
                    GeographicBoundingBox = CreateWmsGeographicBoundingBox(l.EX_GeographicBoundingBox),
                    IsQueryable = l.queryable
                };
            }
            else
			{
				wmsLayer = new WmsLayer(l.Name, (string)getMapAdress)
				{
					Title = l.Title,
					Description = l.Abstract,
					GeographicBoundingBox = CreateWmsGeographicBoundingBox(l.EX_GeographicBoundingBox),
					IsQueryable = l.queryable
				};
			}

            var crsArr = l.CRS;

            // The set collapses duplicate codes. The codes go in before the children are built so
            // that AddLayer can copy them into each child.
            if (crsArr != null)
                wmsLayer.AddCrsCodes(new HashSet<string>(crsArr));

            var childLayers = l.Layer1;

            if (childLayers != null)
            {
                // Each child is built recursively with the same GetMap URL. AddLayer silently
                // discards null results, nameless layers and repeats of a sibling's name.
                for (int i = 0; i < childLayers.Length; i++)
                {
                    var childLayer = childLayers[i];
                    wmsLayer.AddLayer(CreateWmsLayer(childLayer, getMapAdress));
                }
            }

            //if the layer has exactly one child and no CRS codes of its own, the codes of that child will be used
            if (wmsLayer.Layers.Count == 1 && wmsLayer.CrsCodes.Count == 0)
                wmsLayer.AddCrsCodes(wmsLayer.Layers[0].CrsCodes);

            return wmsLayer;
        }

        private static string GetMapAdress(object request)
        {
            // The lookup follows Request, GetMap, the first DCPType, HTTP, Get, OnlineResource and
            // then href. A null at any step, or an empty href, returns null, and later DCPType
            // entries are never examined.
            var operationType = request is Request ? ((Request)request).GetMap : null;

            if (operationType == null)
                return null;

            var dcpTypeArr = operationType.DCPType;

            if (dcpTypeArr == null || dcpTypeArr.Length == 0)
                return null;

            var dcpType = System.Linq.Enumerable.FirstOrDefault(dcpTypeArr);

            var http = dcpType == null ? null : dcpType.HTTP;

            if (http == null)
                return null;

            var get = http.Get;

            if (get == null)
                return null;

            var resource = get.OnlineResource;

            if (resource == null)
                return null;

            var href = (string)resource.href;

            if (!string.IsNullOrEmpty(href))
                return href;

            return null;
        }
    }
}
