/*
 * Describes one WMTS dimension: its name, title, description, default and list of allowed values.
 * The values list is created once and exposed without a setter, so callers fill it in place.
 */
using System.Collections.Generic;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts
{
    public sealed class WmtsDimension
    {
        private readonly IList<string> values;

        private string defaultValue_;

        private string description_;

        private string identifier_;

        private string title_;

        public string Default
        {
            get
            {
                return defaultValue_;
            }
            set
            {
                defaultValue_ = value;
            }
        }

        public string Description
        {
            get
            {
                return description_;
            }
            set
            {
                description_ = value;
            }
        }

        /// <summary>
        /// Name reads and writes the identifier_ field, and there is no separate name field.
        /// </summary>
        public string Name
        {
            get
            {
                return identifier_;
            }
            set
            {
                identifier_ = value;
            }
        }

        public string Title
        {
            get
            {
                return title_;
            }
            set
            {
                title_ = value;
            }
        }

        /// <summary>
        /// Returns the same list each time, because the readonly field is assigned only in the
        /// constructor. Default is not checked against it.
        /// </summary>
        public IList<string> Values => values;

        public WmtsDimension()
        {
            values = new List<string>();
        }
    }
}
