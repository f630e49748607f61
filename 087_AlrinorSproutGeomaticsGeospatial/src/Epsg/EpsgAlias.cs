namespace Alrinor.Sprout.Geomatics.Geospatial.Epsg
{
    /// <summary>
    /// One alias record for a coordinate reference system object, holding the alias text, the
    /// object it names and the naming system it belongs to.
    /// </summary>
    public sealed partial class EpsgAlias
    {
        /// <summary>
        /// Gets or sets the alias.
        /// </summary>
        /// <value>
        /// The alias.
        /// </value>
        public string Alias { get; set; }

        /// <summary>
        /// Gets or sets the alias code.
        /// </summary>
        /// <value>
        /// The alias code.
        /// </value>
        public int AliasCode { get; set; }

        /// <summary>
        /// Gets or sets the naming system code.
        /// </summary>
        /// <value>
        /// The naming system code.
        /// </value>
        public int NamingSystemCode { get; set; }

        /// <summary>
        /// Gets or sets the object code.
        /// </summary>
        /// <value>
        /// The object code.
        /// </value>
        public int ObjectCode { get; set; }

        /// <summary>
        /// Gets or sets the name of the object table.
        /// </summary>
        /// <value>
        /// The name of the object table.
        /// </value>
        public string ObjectTableName { get; set; }

        /// <summary>
        /// Gets or sets the remarks.
        /// </summary>
        /// <value>
        /// The remarks.
        /// </value>
        public string Remarks { get; set; }
    }
}
