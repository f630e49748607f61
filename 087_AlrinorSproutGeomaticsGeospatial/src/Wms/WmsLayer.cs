/*
 * Represents one WMS layer with its GetMap address, its identifier, descriptive metadata, a set of
 * CRS codes and its child layers, and builds GetMap URLs for single map tiles. Children are
 * attached through AddLayer, which filters out null, nameless and duplicate-named layers. AddLayer
 * also copies the parent's current CRS codes into the child, so codes added to the parent later do
 * not reach children that are already attached. The tile request gets bounds from a spatial
 * reference and fills them into a format string supplied by the caller.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wms
{
    public sealed partial class WmsLayer: IServiceLayer
    {
        /// <summary>
        /// Because this is a set, adding a code twice keeps one copy. CrsCodes hands out this same
        /// instance.
        /// </summary>
        private readonly HashSet<string> crsCodes;
        private readonly string address;
        private string description;
        private bool isQueryable;
        private readonly IList<WmsLayer> layers;
        private readonly string name;
        private string title;
        private GeographicBoundingBox geographicBoundingBox;

        public string Address
        {
            get { return address; }
        }

        public HashSet<string> CrsCodes
        {
            get { return crsCodes; }
        }

        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
            }
        }

        public bool IsQueryable
        {
            get
            {
                return isQueryable;
            }
            internal set
            {
                isQueryable = value;
            }
        }

        public IList<WmsLayer> Layers
        {
            get { return layers; }
        }

        public string Name
        {
            get { return name; }
        }


        public string Title
        {
            get { return title; }
            set
            {
                title = value;
            }
        }

        public GeographicBoundingBox GeographicBoundingBox
		{
			get
			{
                return geographicBoundingBox;
			}
			set
			{
                geographicBoundingBox = value;
			}
		}

        /// <summary>
        /// Computes the tile bounds in EPSG:3857, the reference system of the base-map tiles.
        /// </summary>
        public static string GetMapRequest(WmsLayer wmsLayer, WmsVersion wmsVersion, string mapRequestFormat, int tileSize, int zoomLevel, int tilePositionX, int tilePositionY)
        {
            return GetMapRequest(wmsLayer, wmsVersion, mapRequestFormat, tileSize, zoomLevel, tilePositionX, tilePositionY, Epsg3857SpatialReference.DefaultInstance);
        }

        public void AddCrsCode(string epsgCode)
        {
            // Null or empty codes are ignored, so the set never holds them.
            if (string.IsNullOrEmpty(epsgCode))
                return;

            crsCodes.Add(epsgCode);
        }

        public void AddCrsCodes(HashSet<string> epsgCodes)
        {
            if (epsgCodes == null)
                return;

            foreach (var epgsCode in epsgCodes)
            {
                AddCrsCode(epgsCode);
            }
        }

        public void AddLayer(WmsLayer layer)
        {
            if (layer == null)
                return;

            var name = layer.Name;

            if (string.IsNullOrEmpty(name))
                return;

            // Names are compared ordinally and case-sensitively. A later layer that shares a
            // sibling's name is dropped, and the first one is kept.
            if (Layers.Any((l) => string.Equals(l.Name, layer.Name)))
                return;

            // The child receives the parent's current codes in its own set. Codes added to either
            // set later do not carry over.
            layer.AddCrsCodes(crsCodes);

            Layers.Add(layer);
        }

        public void AddLayers(IList<WmsLayer> newlayers)
        {
            if (newlayers == null || newlayers.Count == 0)
                return;

            foreach (var l in newlayers)
            {
                AddLayer(l);
            }
        }

        internal static string GetMapRequest(object wmsLayer, WmsVersion wmsVersion, object mapRequestFormat, int tileSize, int zoomLevel, int tilePositionX, int tilePositionY, object spatialReference)
        {
            if (wmsLayer == null)
                throw new System.ArgumentNullException("GetMapRequest.mapRequestFormat");

            // An unknown version yields null instead of a URL.
            if (wmsVersion == WmsVersion.Unknown)
                return null;

            var tileBounds = ((ISpatialReference)spatialReference).GetTileBounds(tilePositionX, tilePositionY, zoomLevel);

            // Placeholders {0}-{3} in the format string receive the bounds, and {4} receives the
            // tile size. Version 1.3.0, or bounds that are not geodetic, get MinX, MinY, MaxX,
            // MaxY. Any other version with geodetic bounds gets each pair swapped to MinY, MinX,
            // MaxY, MaxX.
            if (wmsVersion == WmsVersion.Version130 || !tileBounds.IsGeodetic)
            {
                // The invariant culture keeps the decimal separator a dot, whatever the machine's
                // locale.
                return string.Format(CultureInfo.InvariantCulture, (string)mapRequestFormat, tileBounds.MinX, tileBounds.MinY, tileBounds.MaxX, tileBounds.MaxY, tileSize);
            }

            return string.Format(CultureInfo.InvariantCulture, (string)mapRequestFormat, tileBounds.MinY, tileBounds.MinX, tileBounds.MaxY, tileBounds.MaxX, tileSize);
        }
    }
}
