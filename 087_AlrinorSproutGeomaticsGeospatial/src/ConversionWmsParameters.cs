/*
 * Holds the fixed keys, values, protocol versions, capabilities root names and format placeholders
 * that WMS request strings and checks are built from. All members are compile-time constants of
 * the partial Conversion class, so they share no state and need no call order.
 */
namespace Alrinor.Sprout.Geomatics.Geospatial
{
    /// <summary>
    /// The names and values of the OGC web map service (WMS) request parameters. The placeholders are the
    /// composite format items that a request format is filled with: {0}-{3} the bounding box, {4} the width,
    /// {5} the height, {6} and {7} the pixel position of a feature info request.
    /// </summary>
    public abstract partial class Conversion
    {
        /// <summary>
        /// SERVICE=WMS is the key and value pair that names the protocol of every request.
        /// </summary>
        internal const string Service = "SERVICE";
        internal const string Wms = "WMS";
        internal const string Version = "VERSION";
        /// <summary>
        /// The value of REQUEST is one of the four operation names that follow.
        /// </summary>
        internal const string Request = "REQUEST";
        internal const string GetCapabilities = "GetCapabilities";
        internal const string GetMap = "GetMap";
        internal const string GetFeatureInfo = "GetFeatureInfo";
        internal const string GetLegendGraphic = "GetLegendGraphic";
        /// <summary>
        /// LAYER takes a single layer name, as a GetLegendGraphic request does, while LAYERS and
        /// QUERY_LAYERS take names joined with CommaSeparator.
        /// </summary>
        internal const string Layer = "LAYER";
        internal const string Layers = "LAYERS";
        internal const string QueryLayers = "QUERY_LAYERS";
        internal const string Styles = "STYLES";
        /// <summary>
        /// SRS is the reference system key up to WMS 1.1.1, and version 1.3.0 uses CRS in its
        /// place.
        /// </summary>
        internal const string Srs = "SRS";
        internal const string Crs = "CRS";
        internal const string BoundingBox = "BBOX";
        internal const string Width = "WIDTH";
        internal const string Height = "HEIGHT";
        internal const string Format = "FORMAT";
        internal const string InfoFormat = "INFO_FORMAT";
        internal const string Transparent = "TRANSPARENT";
        internal const string True = "TRUE";
        internal const string X = "X";
        internal const string Y = "Y";
        internal const string I = "I";
        internal const string J = "J";
        internal const string SldVersion = "SLD_VERSION";
        internal const string TokenKey = "token";
        internal const string ImagePng = "image/png";
        /// <summary>
        /// Has the same text as ImagePng, but it is a separate constant, so changing one leaves the
        /// other as it is.
        /// </summary>
        internal const string HttpHeaderImagePng = "image/png";
        /// <summary>
        /// Matches the start of any image MIME type, such as image/png or image/jpeg.
        /// </summary>
        internal const string ImageMimeTypePrefix = "image/";
        internal const string CommaSeparator = ",";
        internal const string Version100 = "1.0.0";
        internal const string Version107 = "1.0.7";
        internal const string Version110 = "1.1.0";
        internal const string Version111 = "1.1.1";
        internal const string Version130 = "1.3.0";
        /// <summary>
        /// Root element name of capabilities documents before WMS 1.3.0, while WMS_Capabilities is
        /// the root name for 1.3.0.
        /// </summary>
        internal const string WmtMsCapabilities = "WMT_MS_Capabilities";
        internal const string WmsCapabilities = "WMS_Capabilities";
        /// <summary>
        /// When string.Format fills it with arguments -10, 40, 5 and 55, it yields -10,40,5,55. The
        /// number text follows the format provider passed, so a culture with a decimal comma would
        /// mix with the separating commas.
        /// </summary>
        internal const string BoundingBoxPlaceholder = "{0},{1},{2},{3}";
        internal const string WidthPlaceholder = "{4}";
        internal const string HeightPlaceholder = "{5}";
        internal const string XPlaceholder = "{6}";
        internal const string YPlaceholder = "{7}";
    }
}
