using System.Collections.Generic;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs
{
    /// <summary>
    /// A feature type offered by a <see cref="WfsServer"/>.
    /// </summary>
    public class WfsFeature
    {
        private readonly List<string> crsCodes = new List<string>();

        private string defaultCrs;

        /// <summary>
        /// Initializes a new instance of the <see cref="WfsFeature"/> class.
        /// </summary>
        /// <param name="name">The name of the feature type.</param>
        public WfsFeature(string name)
        {
            this.Name = name;
        }

        /// <summary>Gets the name of the feature type.</summary>
        public string Name { get; }

        /// <summary>Gets or sets the title.</summary>
        public string Title { get; set; }

        /// <summary>Gets or sets the description.</summary>
        public string Description { get; set; }

        /// <summary>Gets or sets a value indicating whether the service gives WGS84 coordinates in inversed axis order.</summary>
        public bool InversedWGS84AxisOrder { get; set; }

        /// <summary>Gets the coordinate reference systems the feature type is offered in.</summary>
        public IReadOnlyList<string> CrsCodes => this.crsCodes;

        /// <summary>
        /// Adds a coordinate reference system the feature type is offered in.
        /// </summary>
        /// <param name="crs">The name of the coordinate reference system.</param>
        /// <param name="isDefault">Whether it is the feature type's default one.</param>
        public void AddCrs(string crs, bool isDefault)
        {
            if (string.IsNullOrEmpty(crs))
            {
                return;
            }

            if (!this.crsCodes.Contains(crs))
            {
                this.crsCodes.Add(crs);
            }

            if (isDefault)
            {
                this.defaultCrs = crs;
            }
        }

        /// <summary>
        /// Gets the name of the coordinate reference system to request the features in: the default one, else the
        /// first one added, else null.
        /// </summary>
        public string GetSrsName()
        {
            return this.defaultCrs ?? (this.crsCodes.Count > 0 ? this.crsCodes[0] : null);
        }

        /// <summary>
        /// Gets the converter from the feature's default coordinate system to WGS84 (EPSG 4326); null when that system
        /// names no EPSG code or the code is unknown.
        /// </summary>
        public Converter Converter
        {
            get
            {
                if (!Conversion.TryParseEpsgCode(this.GetSrsName(), out int epsgCode))
                {
                    return null;
                }

                var converter = new Converter(epsgCode, 4326);
                return converter.IsValid ? converter : null;
            }
        }
    }
}
