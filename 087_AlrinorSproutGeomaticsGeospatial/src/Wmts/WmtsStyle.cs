namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts
{
    /// <summary>
    /// Represents the stylesheet to be applied to a web map tile service (WMTS) e.g. a WMTS layer.
    /// </summary>
    public sealed class WmtsStyle
    {
        private string description;	     /**<The description.**/
        /// <summary>
        /// Only one style per layer is expected to carry this flag, but nothing here enforces that.
        /// </summary>
        private bool isDefault;			   /**<True if default is to be set.**/
        private string name;			      /**<The name.**/
        private string title;			      /**<The title.**/
        /// <summary>
        /// This is stored as plain text and is not parsed or checked as a URL.
        /// </summary>
        private string legendUrl;          /**<The JPEG or image file URL of the symbols/legend.**/

        /// <summary>
        /// Constructor to create a new instance of the web map tile service style class based on a style name.
        /// </summary>
        /// <param name="name">The style name to use for this new instance.</param>
        public WmtsStyle(string name)
        {
            // The name is set through the property, so a null or empty name is stored as given and
            // is not checked.
            Name = name;
        }

        /// <summary>
        /// Gets or sets the description for this stylesheet.
        /// </summary>
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        /// <summary>
        /// Determines whether this stylesheet is set to be the default stylesheet for a given web map tile service (WMTS) instance.
        /// </summary>
        public bool IsDefault
        {
            get { return isDefault; }
            set { isDefault = value; }
        }

        /// <summary>
        /// Gets or sets the name of the stylesheet.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Gets or sets the title of the stylesheet.
        /// </summary>
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        /// <summary>
        /// Gets or sets the JPEG or image file URL of the symbols/legend.
        /// </summary>
        public string LegendUrl
        {
            get { return legendUrl; }
            set { legendUrl = value; }
        }
    }
}
