namespace Alrinor.Sprout.Windows.Components.Geospatial
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Linq;
    using System.Security;
    using Alrinor.Sprout.Geomatics.Geospatial;

    /// <summary>
    /// Provides a class for providing a URI Template WMS map source capable of rendering map tiles.
    /// </summary>
    public sealed class TemplateMapSource : BaseMapSource
    {
        /// <summary>
        /// Contains the default UriTemplate keywords.
        /// </summary>
        private static readonly HashSet<string> KeyWords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "x", "y", "zoom"
        };

        /// <summary>
        /// Contains the Name of the constructed WMS Map Source.
        /// </summary>
        private readonly string name;

        /// <summary>
        /// Contains the TemplateUri prepared for rendering.
        /// </summary>
        private readonly string tileRequestFormat;

        /// <summary>
        /// Initializes a new instance of the <see cref="TemplateMapSource" /> class.
        /// </summary>
        /// <param name="userName">A <see cref="string"/> used as the username for basic authentication.</param>
        /// <param name="password">A <see cref="SecureString"/> used as the password for basic authentication.</param>
        /// <param name="template">A <see cref="string"/> containing a UriTemplate value.</param>
        /// <param name="name">A <see cref="string"/> containing the Name used to display the Map Source in a UI.</param>
        /// <param name="minZoomLevel">The minimum <see cref="int">tile level</see> supported by the map source.</param>
        /// <param name="maxZoomLevel">The maximum <see cref="int">tile level</see> supported by the map source.</param>
        /// <param name="tileWidth">The width of a tile in pixels.</param>
        /// <param name="tileHeight">The height of a tile in pixels.</param>
        public TemplateMapSource(string userName, SecureString password, string template, string name, int minZoomLevel, int maxZoomLevel, int tileWidth, int tileHeight)
            : base(userName, password, minZoomLevel, maxZoomLevel, tileWidth, tileHeight)
        {
            // An empty name is rejected as well as null, with the same exception type.
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }

            if (string.IsNullOrEmpty(template))
            {
                throw new ArgumentNullException("template");
            }

            this.name = name;
            // Throws UriFormatException if the template is not an absolute URI. A null result here
            // means the template is not supported.
            this.tileRequestFormat = GetTileRequestFormat(template);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TemplateMapSource" /> class.
        /// </summary>
        /// <param name="userName">A <see cref="string"/> used as the username for basic authentication.</param>
        /// <param name="password">A <see cref="SecureString"/> used as the password for basic authentication.</param>
        /// <param name="template">A <see cref="string"/> containing a UriTemplate value.</param>
        /// <param name="name">A <see cref="string"/> containing the Name used to display the Map Source in a UI.</param>
        public TemplateMapSource(string userName, SecureString password, string template, string name)
            : this(userName, password, template, name, 1, 20, 256, 256)
        {
        }

        /// <summary>
        /// Gets the bounding box of the map source.
        /// </summary>
        public override GeographicBoundingBox GeographicBoundingBox
        {
            get { return GeographicBoundingBox.Default; }
        }

        /// <summary>
        /// Gets the Name of the Map Source.
        /// </summary>
        public override string Name
        {
            get { return this.name; }
        }

        /// <summary>
        /// Gets the Tile Request Format (TRF) used to request tiles using this Map Source.
        /// </summary>
        /// <remarks>If the TRF is not supported by the Map Source, a null string will be returned.</remarks>
        public override string TileRequestFormat
        {
            get { return this.tileRequestFormat; }
        }

        /// <summary>
        /// Gets the tile with the specified indices from the map source.
        /// </summary>
        /// <remarks>
        /// <para>If the method returns null, the requested tile will not be rendered.</para>
        /// <para>In case the method cannot determine the url of the requested tile, 
        /// but needs to download the tile, data can be requested and returned as a stream 
        /// through the ExternalProvider of the TileDownloader object.</para>
        /// </remarks>
        /// <param name="tileLevel">The level of the tile.</param>
        /// <param name="tilePositionX">The x index of the tile.</param>
        /// <param name="tilePositionY">The y index of the tile.</param>
        /// <returns>The <see cref="Uri"/> of the tile or null.</returns>
        protected override Uri GetTile(int tileLevel, int tilePositionX, int tilePositionY)
        {
            // The argument positions must match the {0}, {1} and {2} indices that
            // GetTileRequestFormat writes into the format.
            if (this.TileRequestFormat == null)
            {
                return null;
            }

            return new Uri(string.Format(this.TileRequestFormat, tilePositionX, tilePositionY, this.ConvertTileToZoomLevel(tileLevel)));
        }

        /// <summary>
        /// Method that builds the TRF.
        /// </summary>
        /// <param name="template">The UriTemplate to parse.</param>
        /// <returns>A Tile Request Format...</returns>
        private static string GetTileRequestFormat(object template)
        {
            // Now Make Sure this is in a format that can be used for us and that we know how to make.
            Uri templateUri = new Uri(template as string);
            // Only the path of the template is parsed, so its query string and fragment are
            // dropped. The scheme and host are added back from the authority further down.
            UriTemplate uriTemplate = new UriTemplate(templateUri.LocalPath);
            // A template with no path variables cannot address tiles, so it is reported as
            // unsupported by returning null.
            if (uriTemplate.PathSegmentVariableNames.Count == 0)
            {
                return null;
            }

            // Only {x}, {y} and {zoom} are accepted.
            bool variableNameIncluded = uriTemplate.PathSegmentVariableNames.Any(pathSegmentVariableName => !KeyWords.Contains(pathSegmentVariableName));
            // Any variable outside x, y and zoom would be left unbound, so such templates are
            // rejected as unsupported.
            if (variableNameIncluded)
            {
                return null;
            }

            // Add the query parameters that are required based on the TRF
            NameValueCollection parameters = new NameValueCollection();

            // Each keyword is bound to a fixed composite-format index, so every keyword that
            // appears becomes a string.Format placeholder in the result.
            if (uriTemplate.PathSegmentVariableNames.Contains("x", StringComparer.OrdinalIgnoreCase))
            {
                parameters.Add("x", "{0}");
            }

            if (uriTemplate.PathSegmentVariableNames.Contains("y", StringComparer.OrdinalIgnoreCase))
            {
                parameters.Add("y", "{1}");
            }

            if (uriTemplate.PathSegmentVariableNames.Contains("zoom", StringComparer.OrdinalIgnoreCase))
            {
                parameters.Add("zoom", "{2}");
            }

            // Ok, if we got this far, then we have no other runtime params we need to worry about
            Uri authority = new Uri(templateUri.GetLeftPart(UriPartial.Authority));
            // Binding onto the bare authority puts scheme and host back in front of the path. The
            // result is then used as a string.Format pattern.
            return uriTemplate.BindByName(authority, parameters).ToString();
        }
    }
}
