using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Alrinor.Sprout.Extensions;
using NLog;
namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts
{
    /// <summary>
    /// Describes the static layer of a Wmts map.
    /// </summary>
    public sealed class WmtsLayer : IServiceLayer
    {

        /// <summary>
        /// The collection fields are created in the constructor and never reassigned, so they are
        /// never null. Callers fill them through the properties or the Add methods.
        /// </summary>
        private readonly IDictionary<string, WmtsDimension> dimensions;
        private readonly string name;
        private readonly IList<WmtsResource> resources;
        private readonly IDictionary<string, WmtsStyle> styles;
        private readonly IDictionary<WmtsOperationEncoding, string> supportedEncodings;
        private readonly IDictionary<string, WmtsTileMatrixSet> tileMatrixSet;
        private GeographicBoundingBox geographicBoundingBox;
        private string description;
        private string title;

        /// <summary>
        /// Constructor.
        /// </summary>
        public WmtsLayer(string name, IDictionary<WmtsOperationEncoding, string> supportedEncodings)
        {
            this.dimensions = new Dictionary<string, WmtsDimension>();
            this.resources = new List<WmtsResource>();
            this.styles = new Dictionary<string, WmtsStyle>();
            this.tileMatrixSet = new Dictionary<string, WmtsTileMatrixSet>();
            // The box starts as an empty instance rather than null, so readers can use it before
            // any value is assigned.
            this.geographicBoundingBox = new GeographicBoundingBox();

            this.name = name;
            // The caller's dictionary is stored as given, so the Encoding property returns that
            // same instance. A null argument stays null.
            this.supportedEncodings = supportedEncodings;
        }

        /// <summary>
        /// Gets or sets the description of the layer.
        /// </summary>
        public string Description
        {
            get
            {
                return this.description;
            }

            set
            {
                this.description = value;
            }
        }

        /// <summary>
        /// Gets a dictionary of wmts dimensions for the layer.
        /// </summary>
        public IDictionary<string, WmtsDimension> Dimensions => this.dimensions;

        /// <summary>
        /// Gets a dictionary of supported encodings and there operation URLs for the layer.
        /// </summary>
        public IDictionary<WmtsOperationEncoding, string> Encoding => this.supportedEncodings;

        /// <summary>
        /// Gets or sets the geographicboundingbox of the layer.
        /// </summary>
        public GeographicBoundingBox GeographicBoundingBox
        {
            get
            {
                return this.geographicBoundingBox;
            }

            set
            {
                this.geographicBoundingBox = value;
            }
        }

        /// <summary>
        /// Gets the unique layer identification string.
        /// </summary>
        public string Name => this.name;

        /// <summary>
        /// Gets a list of resources for the layer.
        /// </summary>
        public IList<WmtsResource> Resources => this.resources;

        /// <summary>
        /// Gets a dictionary of styles available for the layer.
        /// </summary>
        public IDictionary<string, WmtsStyle> Styles => this.styles;

        /// <summary>
        /// Gets a dictionary of tile matrix sets available for the layer.
        /// </summary>
        public IDictionary<string, WmtsTileMatrixSet> TileMatrixSet => this.tileMatrixSet;

        /// <summary>
        /// Gets or sets the user readable title for the layer.
        /// </summary>
        public string Title
        {
            get
            {
                return this.title;
            }

            set
            {
                this.title = value;
            }
        }

        /// <summary>
        /// Gets the proper style key.
        /// </summary>
        /// <param name="wmtsLayer">The layer to get the style key.</param>
        /// <param name="wmtsStyle">The style to get the style key.</param>
        /// <returns>The style key string identifier.</returns>
        public static string GetLayerStyleKey(WmtsLayer wmtsLayer, WmtsStyle wmtsStyle)
        {
            if (wmtsLayer == null)
            {
                throw new ArgumentNullException("wmtsLayer");
            }

            // A style is chosen in this order: the style whose name matches the requested one,
            // then the style marked as default, then the first style enumerated. Dictionary
            // enumeration order is not guaranteed, so the last fallback may vary.
            var style = default(WmtsStyle);
            if (wmtsStyle != null)
            {
                // string.Equals compares ordinally and is case sensitive, so "Night" does not
                // match "night".
                style = wmtsLayer.Styles.Values.FirstOrDefault(s => string.Equals(s.Name, wmtsStyle.Name));
            }

            if (style == null)
            {
                style = wmtsLayer.Styles.Values.FirstOrDefault(style2 => style2.IsDefault);
            }

            if (style == null)
            {
                style = wmtsLayer.Styles.Values.FirstOrDefault();
            }

            // The title is preferred and the name is used only when the title is null or empty.
            // For example, title "Roads" with style "Night" gives "Roads$Night". A layer with no
            // styles gives just "Roads".
            var key = string.IsNullOrEmpty(wmtsLayer.Title) ? wmtsLayer.Name : wmtsLayer.Title;
            if (style != null)
            {
                key = $"{key}$" + $"{style?.Name}";
            }

            return key;
        }

        /// <summary>
        /// Gets a layer map request.
        /// </summary>
        /// <param name="wmtsLayer">The layer the get the map request.</param>
        /// <param name="wmtsOperationEncoding">The encoding to use.</param>
        /// <param name="mapRequestFormat">The format template.</param>
        /// <param name="zoomLevel">The zoom level index.</param>
        /// <param name="tilePositionX">The tile's position x coordinate.</param>
        /// <param name="tilePositionY">The tile's position y coordinate.</param>
        public static string GetMapRequest(WmtsLayer wmtsLayer, WmtsOperationEncoding wmtsOperationEncoding, string mapRequestFormat, int zoomLevel, int tilePositionX, int tilePositionY)
        {
            // This uses the first tile matrix set that supports the EPSG 4326 code. If no set
            // supports it, Value is null and the overload below returns null.
            return GetMapRequest(wmtsLayer, wmtsLayer.TileMatrixSet.FirstOrDefault(kv => kv.Value.SupportsCrsCode(Epsg4326SpatialReference.DefaultInstance.Name)).Value, wmtsOperationEncoding, mapRequestFormat, zoomLevel, tilePositionX, tilePositionY);
        }

        /// <summary>
        /// Gets a layer map request.
        /// </summary>
        /// <param name="wmtsLayer">The layer the get the map request.</param>
        /// <param name="wmtsTileMatrixSet">The tile matrix.</param>
        /// <param name="wmtsOperationEncoding">The encoding to use.</param>
        /// <param name="mapRequestFormat">The format template.</param>
        /// <param name="zoomLevel">The zoom level index.</param>
        /// <param name="tilePositionX">The tile's position x coordinate.</param>
        /// <param name="tilePositionY">The tile's position y coordinate.</param>
        public static string GetMapRequest(WmtsLayer wmtsLayer, WmtsTileMatrixSet wmtsTileMatrixSet, WmtsOperationEncoding wmtsOperationEncoding, string mapRequestFormat, int zoomLevel, int tilePositionX, int tilePositionY)
        {
            if (wmtsLayer == null)
            {
                throw new ArgumentNullException("wmtsLayer");
            }

            if (string.IsNullOrEmpty(mapRequestFormat))
            {
                return null;
            }

            if (wmtsTileMatrixSet == null)
            {
                return null;
            }

            // Zoom levels are indexes into TileMatrices. With 3 matrices, only 0 to 2 pass this
            // check. A negative value is not caught here and reaches ElementAt, which throws.
            if (zoomLevel > wmtsTileMatrixSet.TileMatrices.Count - 1)
            {
                return null;
            }

            // The zoom level is a position in enumeration order, not a key lookup.
            var tileMatrix = wmtsTileMatrixSet.TileMatrices.ElementAt(zoomLevel);
            if (tileMatrix.Value == null)
            {
                return null;
            }

            // The template receives {0} set name, {1} matrix name, {2} tile row (Y) and {3} tile
            // column (X). Row comes before column, so swapping the arguments transposes the tiles.
            // The invariant culture keeps the numbers free of culture-specific formatting.
            return string.Format(CultureInfo.InvariantCulture, mapRequestFormat, wmtsTileMatrixSet.Name, tileMatrix.Value.Name, tilePositionY, tilePositionX);
        }

        /// <summary>
        /// Adds a new WMTS dimension to the dictionary if the key does not already exist.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="wmtsDimension">The WMTS dimension.</param>
        public void AddWmtsDimension(string key, WmtsDimension wmtsDimension) => this.Dimensions.TryAdd(key, wmtsDimension);

        /// <summary>
        /// Adds a new WMTS style to the dictionary if the key does not already exist.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="wmtsStyle">The WMTS style.</param>
        public void AddWmtsStyle(string key, WmtsStyle wmtsStyle) => this.Styles.TryAdd(key, wmtsStyle);

        /// <summary>
        /// Adds a new WMTS tile matrix set to the dictionary if the key does not already exist.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="wmtsTileMatrixSet">The WMTS tile matrix set.</param>
        public void AddWmtsTileMatrixSet(string key, WmtsTileMatrixSet wmtsTileMatrixSet) => this.TileMatrixSet.TryAdd(key, wmtsTileMatrixSet);
    }
}
