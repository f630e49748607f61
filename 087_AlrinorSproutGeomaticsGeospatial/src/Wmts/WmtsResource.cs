using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts
{
    /// <summary>
    /// Resource class definition.
    /// </summary>
    public sealed class WmtsResource
    {
        /// <summary>
        /// Field represents the hash set of the keyword names.
        /// </summary>
        private static readonly HashSet<string> KeyWords = new HashSet<string> { "TileMatrix", "TileCol", "TileRow", "Time"/*!<time parameter if dimensions exist*/ , "Style", "Layer", "TileMatrixSet" };

        /// <summary>
        /// The parameterless constructor leaves the format and template null and the kind at its
        /// enum default until the properties are set.
        /// </summary>
        private string format;

        private WmtsResourceKind resourceKind;

        private string template;

        /// <summary>
        /// Constructor
        /// </summary>
        public WmtsResource()
        { }

        /// <summary>
        /// Constructor.
        /// </summary>
        public WmtsResource(string format, WmtsResourceKind kind, string template)
        {
            // The values are assigned through the properties without any checks, so null or empty
            // strings are accepted.
            this.Format = format;
            this.ResourceKind = kind;
            this.Template = template;
        }

        /// <summary>
        /// Template keyword names.
        /// </summary>
        public static HashSet<string> TemplateNames => KeyWords;

        /// <summary>
        /// Format string.
        /// </summary>
        public string Format
        {
            get
            {
                return this.format;
            }

            set
            {
                this.format = value;
            }
        }

        /// <summary>
        /// Type of the resource.
        /// </summary>
        public WmtsResourceKind ResourceKind
        {
            get
            {
                return this.resourceKind;
            }

            set
            {
                this.resourceKind = value;
            }
        }

        /// <summary>
        /// Template string.
        /// </summary>
        public string Template
        {
            get
            {
                return this.template;
            }

            set
            {
                this.template = value;
            }
        }
    }
}
